/*
 * Reads and writes a small XML record for one forwarded file. The record has a single FileInfo
 * root whose child elements hold the file name, author ID, destination type, destination,
 * forwarding time and mail body. The typed properties go through GetSimpleNodeText and
 * SetSimpleNodeText, which address children as "/FileInfo" plus a relative path and create missing
 * children under the root. Save and SaveForEmailFtp first build the root and fill the fields from
 * a work item, then pick a free dated file name and write it with retries. LoadFromManageFile
 * parses a saved record back, and its overload maps the record onto a new WorkItemProperties. Lock
 * and Unlock guard the record's file with a named mutex derived from its path.
 */
namespace DSS.DictationXMLLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Threading;
    using DSS;
    using DSS.DictationLib;
    using DSS.FileOperationLib.Log;
    using DSS.GUIResourceLib;
    using DSS.FileOperationLib;

    /// <summary>
    /// ログファイルのクラス
    /// </summary>
    internal class LogXML
    {
        #region Definition

        /// <summary>クラス名</summary>
        protected const string className = "LogXML";

        /// <summary>格納されているフォルダのパス</summary>
        protected string folderPath;
        
        /// <summary>mutex</summary>
        protected Mutex mutexObject;

        /// <summary>送信型</summary>
        public enum ForwardedType
        {
            /// <summary>フォルダ</summary>
            Folder = 0,

            /// <summary>メール</summary>
            Mail = 1,

            /// <summary>FTP</summary>
            FTP = 2
        }

        #region const

        /// <summary>ログファイル情報</summary>
        private const string XTAG_LOG_FILE_INFO = "FileInfo";

        /// <summary>ログファイル情報 (相対パス）</summary>
        private const string XPATH_LOG_FILE_INFO = "/FileInfo";

        /// <summary>対象ファイル名</summary>
        private const string XTAG_LOG_TARGET_NAME = "FileName";

        /// <summary>ファイル名のパス (相対パス)</summary>
        private const string XPATH_LOG_TARGET_NAME = "/FileName";

        /// <summary>AuthorID</summary>
        private const string XTAG_LOG_AUTHOR_ID = "AuthorID";

        /// <summary>AuthorIDのパス (相対パス)</summary>
        private const string XPATH_LOG_AUTHOR_ID = "/AuthorID";

        /// <summary>送信先種別</summary>
        private const string XTAG_LOG_DESTINATION_TYPE = "DestinationType";

        /// <summary>送信先種別 (相対パス)</summary>
        private const string XPATH_LOG_DESTINATION_TYPE = "/DestinationType";

        /// <summary>送信先</summary>
        private const string XTAG_LOG_DESTINATION = "Destination";

        /// <summary>送信先URL (相対パス)</summary>
        private const string XPATH_LOG_DESTINATION = "/Destination";

        /// <summary>送信日時</summary>
        private const string XTAG_LOG_FORWARDED_DATE = "ForwardedDate";

        /// <summary>送信日時 (相対パス)</summary>
        private const string XPATH_LOG_FORWARDED_DATE = "/ForwardedDate";

        /// <summary>メール本文</summary>
        private const string XTAG_LOG_MAIL_BODY = "MailBody";

        /// <summary>メール本文 (相対パス)</summary>
        private const string XPATH_LOG_MAIL_BODY = "/MailBody";

        // XMLファイルから回復できない場合もあるかもしれないので多めに時間をとっておく

        /// <summary>XMLファイルに関する待ち時間</summary>
        private const int XML_RETRY_WAIT_TIME = 100;

        /// <summary>XML リトライ回数</summary>
        private const int XML_RETRY_MAX_COUNT = 6;
        #endregion

        /// <summary>このオブジェクトのファイル名</summary>
        internal readonly string myFileName;

        /// <summary>このオブジェクトで扱うドキュメント</summary>
        private XmlDocument myXmlDocument;

        #endregion

        /// <summary>
        /// mutex取得
        /// </summary>
        public void Lock()
        {
            // 260文字以上に成ると作成に失敗するので、修正
            string name = this.myFileName.Replace(Path.DirectorySeparatorChar, '_');
            // The mutex name is the full file path with its directory separators turned into '_',
            // so each file gets its own system-wide mutex and the separators never reach the name.
            if (name.Length > 260)
            {
                // Because long names are cut here, paths that agree in their first 260 characters
                // (after that replacement) share one mutex.
                name = name.Substring(0, 260);
            }

            // A new named Mutex object, not initially owned, is created on each call and kept so
            // Unlock can release it; every process opening the same name shares the same system
            // mutex.
            this.mutexObject = new Mutex(false, name);
            // Blocks until this thread owns the mutex. Each Lock must be paired with an Unlock on
            // the same thread, since only the owning thread may release a mutex.
            this.mutexObject.WaitOne();
        }

        /// <summary>
        /// mutex解放
        /// </summary>
        public void Unlock()
        {
            // Requires a preceding Lock on this thread, because ReleaseMutex throws if the calling
            // thread does not own the mutex.
            this.mutexObject.ReleaseMutex();
            // The field is cleared, so the next Unlock needs a new Lock first.
            this.mutexObject = null;
        }

        /// <summary>
        /// ワークアイテムプロパティの種類を取得／設定する。
        /// 派生クラスが持つべき情報であるので、分離してプロパティにすると
        /// かえって実装効率が悪くなるので、プロパティ化しました。
        /// </summary>
        public WorkItemKind ObjectKind
        {
            get { return objectKind; }
            set { objectKind = value; }
        }

        /// <summary>
        /// Defaults to Log. The parameterless constructor and each successful load set it to Log
        /// again.
        /// </summary>
        protected WorkItemKind objectKind = WorkItemKind.Log;

        /// <summary>
        /// AuthorIDを取得／設定します。
        /// </summary>
        public string AuthorID
        {
            // Reads and writes the AuthorID child of the root. The getter returns null when no
            // document is loaded or the element is missing.
            get { return GetSimpleNodeText(LogXML.XPATH_LOG_AUTHOR_ID); }
            set { this.SetSimpleNodeText(LogXML.XPATH_LOG_AUTHOR_ID, value); }
        }

        /// <summary>
        /// 当該ログのファイル名を取得／設定する。
        /// </summary>
        public string FileName
        {
            get { return GetSimpleNodeText(LogXML.XPATH_LOG_TARGET_NAME); }
            set { this.SetSimpleNodeText(LogXML.XPATH_LOG_TARGET_NAME, value); }
        }

        /// <summary>
        /// 配置先種別を取得／設定する。
        /// </summary>
        /// <remarks>
        /// 0:フォルダ
        /// 1:E-mail
        /// 2:FTP
        /// </remarks>
        public ForwardedType DestinationType
        {
            get
            {
                String dt = this.GetSimpleNodeText(LogXML.XPATH_LOG_DESTINATION_TYPE);
                int type = 0;
                // A missing or non-numeric value leaves type at 0, so the record reads as Folder;
                // for example, the text "2" yields FTP. TryParse also accepts numbers outside the
                // enum, and the cast passes them through unchanged.
                int.TryParse(dt, out type);
                return (ForwardedType)type;
            }

            set
            {
                int type = (int)value;
                // Stored as the enum's number (Mail becomes "1"), which is the form the getter
                // parses.
                this.SetSimpleNodeText(LogXML.XPATH_LOG_DESTINATION_TYPE, type.ToString());
            }
        }

        /// <summary>
        /// 配信先を取得／設定する。
        /// </summary>
        public string Destination
        {
            get { return GetSimpleNodeText(LogXML.XPATH_LOG_DESTINATION); }
            set { this.SetSimpleNodeText(LogXML.XPATH_LOG_DESTINATION, value); }
        }

        /// <summary>
        /// 配信日時を取得／設定する。
        /// </summary>
        public DateTime ForwardDate
        {
            get
            {
                string val = this.GetSimpleNodeText(LogXML.XPATH_LOG_FORWARDED_DATE);
                // Text in the form written by DateTimeToString is parsed back. Empty, missing or
                // malformed text gives DateTime.MinValue.
                return this.StringToDateTime(val);
            }

            // MinValue is turned into null instead of a date string, so it is never written as a
            // date.
            set { this.SetSimpleNodeText(LogXML.XPATH_LOG_FORWARDED_DATE, this.DateTimeToString(value)); }
        }

        /// <summary>
        /// メール本文を取得／設定する。
        /// </summary>
        public string MailBody
        {
            get { return GetSimpleNodeText(LogXML.XPATH_LOG_MAIL_BODY); }
            set { this.SetSimpleNodeText(LogXML.XPATH_LOG_MAIL_BODY, value); }
        }

        /// <summary>
        /// xmlファイルを読んで口述ログを開くコンストラクタ
        /// </summary>
        /// <param name="targetFileName"></param>
        internal LogXML(string targetFileName)
        {
            // folderPath is everything before the last backslash, so targetFileName must contain
            // one; with none, LastIndexOf returns -1 and Substring throws. This constructor
            // creates no XmlDocument, so until LoadFromManageFile succeeds the getters return null
            // and both save methods return false.
            folderPath = targetFileName.Substring(0, targetFileName.LastIndexOf('\\'));
            myFileName = targetFileName;
        }

        /// <summary>
        /// 空の口述ログを作るコンストラクタ
        /// </summary>
        internal LogXML()
        {
            // The document starts empty, with no FileInfo root, and the setters fail until Save or
            // SaveForEmailFtp appends the root. myFileName stays null here, so IsExist returns
            // false for such an instance.
            if (this.myXmlDocument == null)
            {
                this.myXmlDocument = new XmlDocument();
            }

            this.ObjectKind = WorkItemKind.Log;
        }

        /// <summary>
        /// 指定されたノードの値をを取得する
        /// </summary>
        /// <param name="targetPath">単純ノードの相対パス</param>
        /// <returns>見つかった文字値。見つからないと null。</returns>
        private string GetSimpleNodeText(string targetPath)
        {
            // Every failure case (no document, an empty path or no matching element) ends in null
            // rather than an exception.
            if (this.myXmlDocument == null)
            {
                return null;
            }

            if (targetPath == null || targetPath == "")
            {
                return null;
            }

            XmlNode node = this.GetSimpleNode(targetPath);

            if (node == null || node.InnerText == null)
            {
                return null;
            }

            return node.InnerText;
        }

        /// <summary>
        /// 指定されたノードを取得する
        /// </summary>
        /// <param name="targetPath">単純ノードの相対パス</param>
        /// <returns>見つかったノード。見つからないと null。</returns>
        private XmlNode GetSimpleNode(string targetPath)
        {
            if (this.myXmlDocument == null)
            {
                return null;
            }

            // 検索パスの作成
            StringBuilder sb = new StringBuilder(LogXML.XPATH_LOG_FILE_INFO);
            // The relative path is appended to "/FileInfo", so "/AuthorID" becomes
            // "/FileInfo/AuthorID" and only direct children of the root element are addressed.
            sb.Append(targetPath);
            string targetXpath = sb.ToString();

            XmlNode node = null;

            try
            {
                // SelectSingleNode returns the first match or null. An XPath error is logged and
                // also ends in null.
                node = this.myXmlDocument.SelectSingleNode(targetXpath);
            }
            catch (Exception ex)
            {
                Logging.Error(className, "GetSimpleNode", targetXpath, ex);
            }

            return node;
        }

        /// <summary>
        /// 時刻：文字形式(xml)＞時刻型に型変換する
        /// </summary>
        /// <param name="dateTime">時刻（文字形式）</param>
        /// <returns>時刻(指定された日時が解析に失敗すると MinValue を返却する)</returns>
        private DateTime StringToDateTime(string dateTime)
        {
            // Expects "yyyy-MM-ddTHH:mm:ss.fff" as produced by DateTimeToString. Empty input maps
            // to MinValue, the same value that DateTimeToString turns into null.
            if (dateTime == null || dateTime == "")
            {
                return DateTime.MinValue;
            }

            // 型変換を行う
            List<string> dateTimeSplit = new List<string>(dateTime.Replace('T', '-').Split('-'));

            // ハイフンで分割された文字列群が要素数４になっているかチェックを行う
            // 時刻(時分秒)はハイフン分解の対象外
            if (dateTimeSplit.Count != 4)
            {
                // Replacing 'T' with '-' lets one split yield year, month, day and the time part.
                // Any other count of parts means the text is not in that form.
                return DateTime.MinValue;
            }

            // コロン(:)を分割元とし文字列配列に格納する
            List<string> hourMinuteScnds = new List<string>(dateTimeSplit[3].Split(':'));

            // コロンで分割された文字列群が要素数３になっているかチェックを行う
            // 時刻(時分秒)もコロンで区切られたもの。
            if (hourMinuteScnds.Count != 3)
            {
                return DateTime.MinValue;
            }

            // 秒とミリ秒あたり
            String afterDot = hourMinuteScnds[2].Substring(hourMinuteScnds[2].LastIndexOf('.') + 1);
            // The last '.' separates seconds from milliseconds, so a time part of "12:34:56.789"
            // splits by ':' into 12, 34 and "56.789", and then into second 56 and millisecond 789.
            hourMinuteScnds[2] = hourMinuteScnds[2].Substring(0, hourMinuteScnds[2].LastIndexOf('.'));

            DateTime returnValue = DateTime.MinValue;
            // A non-numeric part or an out-of-range value such as month 13 throws inside the try;
            // the error is logged and MinValue is returned.
            try
            {
                int year = int.Parse(dateTimeSplit[0]);
                int month = int.Parse(dateTimeSplit[1]);
                int day = int.Parse(dateTimeSplit[2]);
                int hour = int.Parse(hourMinuteScnds[0]);
                int minute = int.Parse(hourMinuteScnds[1]);
                int second = int.Parse(hourMinuteScnds[2]);
                int millisecond = int.Parse(afterDot);

                returnValue = new DateTime(year, month, day, hour, minute, second, millisecond);
            }
            catch (Exception ex)
            {
                Logging.Error(className, "StringToDateTime", dateTime, ex);
            }

            return returnValue;
        }

        /// <summary>
        /// 時刻：時刻型＞時刻型(xml)に型変換する
        /// </summary>
        /// <param name="dateTime">時刻（時刻型）</param>
        /// <returns>m秒も含めた文字形式の時刻</returns>
        private string DateTimeToString(DateTime dateTime)
        {
            // MinValueの場合はnullを返却
            if (dateTime == DateTime.MinValue)
            {
                return null;
            }

            // The "s" format gives the sortable form yyyy-MM-ddTHH:mm:ss, and milliseconds are
            // appended zero-padded to three digits. For example, 7 ms becomes ".007", which
            // StringToDateTime parses back to 7. Ticks below one millisecond are dropped.
            StringBuilder dateString = new StringBuilder(dateTime.ToString("s"));
            dateString.Append('.');
            dateString.Append(string.Format("{0:D03}", dateTime.Millisecond));

            return dateString.ToString();
        }

        /// <summary>
        /// ファイルの有無を返す
        /// </summary>
        /// <returns>ファイルの存在有無</returns>
        public bool IsExist()
        {
            // A record made with the parameterless constructor has no file name and counts as
            // absent.
            if (string.IsNullOrEmpty(this.myFileName))
            {
                return false;
            }

            return File.Exists(this.myFileName);
        }

        /// <summary>
        /// ファイルから読み込む。
        /// </summary>
        /// <returns>
        /// 読み込んだならば true。
        /// 読み込めなかったならば false を返却する。
        /// </returns>
        public bool LoadFromManageFile()
        {
            // A missing file returns false without touching the current document.
            if (!this.IsExist())
            {
                return false;
            }

            if (this.myXmlDocument == null)
            {
                this.myXmlDocument = new XmlDocument();
            }

            try
            {
                // With no resolver, Load does not fetch external resources such as DTDs or
                // entities referenced by the file.
                this.myXmlDocument.XmlResolver = null;
                this.myXmlDocument.Load(myFileName);
            }
            catch (Exception ex)
            {
                Logging.Error(className, "LoadFromManageFile", (this.myFileName), ex);
                // On a read or parse failure the document is dropped. Afterwards the getters
                // return null and both save methods return false until a load succeeds.
                this.myXmlDocument = null;
                return false;
            }

            // 種別をLogに応じた内容にする
            this.ObjectKind = WorkItemKind.Log;

            return true;
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        /// <param name="workItem">ファイル情報が格納されるオブジェクト</param>
        /// <returns>
        /// 成功可否のステータスを反映した列挙型
        /// trueなら成功で、falseなら失敗。
        /// </returns>
        public bool LoadFromManageFile(out WorkItemProperties workItem)
        {
            // workItem is null whenever false is returned.
            workItem = null;

            if (!this.LoadFromManageFile())
            {
                return false;
            }

            // The work item is built from the parsed fields: ForwardDate fills both ForwardDate
            // and LastMovedDate, and the process and status are set to the send-reserved pair
            // whatever the record contains.
            workItem = new WorkItemProperties(this.ObjectKind);
            workItem.ReceiveInfo = new Delivery();
            workItem.OriginalLocation = this.FileName;
            workItem.AuthorID = this.AuthorID;
            workItem.ForwardDate = this.ForwardDate;
            workItem.LastMovedDate = this.ForwardDate;
            workItem.DictationProcess = DictationProcess.SendReserved;
            workItem.DictationStatus = DictationStatus.ReservationReserved;
            // Only Mail gets an EMailData carrying the stored body, and FTP gets an empty FTPData.
            // Folder, and any other number, leaves both null.
            if (this.DestinationType == ForwardedType.Mail)
            {
                workItem.ReceiveInfo.EMail = new EMailData();
                workItem.ReceiveInfo.EMail.Body = this.MailBody;
            }
            else if (this.DestinationType == ForwardedType.FTP)
            {
                workItem.ReceiveInfo.FTP = new FTPData();
            }
            else
            {
                // Do nothing.
            }

            // The stored Destination goes to SourceFolderPath for every type, so for mail and FTP
            // it holds the receiver text built by GetReceiverString.
            workItem.ReceiveInfo.SourceFolderPath = this.Destination;

            return true;
        }

        /// <summary>
        /// ログファイルを指定フォルダに保存する。
        /// </summary>
        /// <param name="folderFullPath">保存先ディレクトリのパス</param>
        /// <param name="workItem">ログ情報の属するワークアイテム</param>
        /// <param name="retry">保存リトライ時はtrue、今回初めて保存を行う際はfalseで指定</param>
        /// <returns>保存に成功したらtrue</returns>
        internal bool Save(string folderFullPath, WorkItemProperties workItem, bool retry)
        {
            // Needs a document, which only the parameterless constructor or a successful load
            // provides.
            if (this.myXmlDocument == null)
            {
                return false;
            }

            string saveFileFullPath;
            if (retry == false)
            {
                // On a first save the FileInfo root is created and appended before any field is
                // set, because SetSimpleNodeText can only add children under an existing root.
                XmlElement rootNode = this.myXmlDocument.CreateElement(XTAG_LOG_FILE_INFO);
                if (rootNode == null)
                {
                    // 口述ログの生成に失敗しました。
                    return false;
                }

                this.myXmlDocument.AppendChild(rootNode);

                // 各項目を更新
                this.FileName = workItem.FileName;
                this.AuthorID = workItem.AuthorID;
                // This path records a folder destination, using the work item's folder path and an
                // empty mail body.
                this.DestinationType = ForwardedType.Folder;
                this.Destination = workItem.FolderPath;
                // LastMovedDate becomes ForwardDate, which also decides the date in the file name
                // below.
                this.ForwardDate = workItem.LastMovedDate;
                this.MailBody = "";
            }

            // リトライ時はForwardDateフィールドに正しい値が格納されているので、使いまわす
            saveFileFullPath = CreateSaveFileName(folderFullPath, this.ForwardDate);
            // A null name means the folder is missing or the name search failed, and nothing is
            // written then.
            if (string.IsNullOrEmpty(saveFileFullPath))
            {
                // 口述ログを保存するファイル名を取得できません。
                return false;
            }

            // With retry true the document is not rebuilt; the fields from the earlier call,
            // including ForwardDate, are written again under the first free name found now.
            return this.SaveRetry(saveFileFullPath);
        }

        /// <summary>
        /// ログファイルを指定フォルダに保存する。
        /// </summary>
        /// <param name="folderFullPath">保存先フォルダのパス</param>
        /// <param name="workItem">ログ情報の属するワークアイテム</param>
        /// <returns>保存に成功したらtrue</returns>
        internal bool SaveForEmailFtp(string folderFullPath, WorkItemProperties workItem)
        {
            if (this.myXmlDocument == null)
            {
                return false;
            }

            // SendReservationInfo supplies the type, receivers and body; without it nothing is
            // built or saved.
            if (workItem.SendReservationInfo == null)
            {
                Logging.Error(className, "Save(E-mail/FTP)", "workItem.SendReservationInfoがnull");
                return false;
            }

            string saveFileFullPath;
            try
            {
                XmlElement rootNode = this.myXmlDocument.CreateElement(XTAG_LOG_FILE_INFO);
                if (rootNode == null)
                {
                    // 口述ログの生成に失敗しました。
                    return false;
                }

                this.myXmlDocument.AppendChild(rootNode);
            }
            catch (Exception ex)
            {
                // A failure creating or appending the root is only logged. The setters below then
                // return false for fields they cannot place, and the save still runs.
                Logging.Error(className, "Save(E-mail/FTP)", "myXmlDocument.AppendChild", ex);
            }

            // 各項目を更新
            this.FileName = workItem.FileName;
            this.AuthorID = workItem.AuthorID;
            // EMail wins when both are set. When neither is set, no DestinationType element is
            // written, and the record later reads as Folder.
            if (workItem.SendReservationInfo.EMail != null)
            {
                this.DestinationType = ForwardedType.Mail;
            }
            else if (workItem.SendReservationInfo.FTP != null)
            {
                this.DestinationType = ForwardedType.FTP;
            }

            // For these types Destination holds the receiver summary text, not a folder path.
            this.Destination = this.GetReceiverString(workItem.SendReservationInfo);
            // The current local time becomes the forwarding time and also decides the date in the
            // file name.
            this.ForwardDate = DateTime.Now;
            this.MailBody = this.GetMailBodyString(workItem.SendReservationInfo);

            saveFileFullPath = CreateSaveFileName(folderFullPath, this.ForwardDate);
            if (string.IsNullOrEmpty(saveFileFullPath))
            {
                // 口述ログを保存するファイル名を取得できません。
                return false;
            }

            return this.SaveRetry(saveFileFullPath);
        }

        /// <summary>
        /// 送信先取得
        /// </summary>
        /// <param name="delivery">送信情報</param>
        /// <returns>送信先(E-mailの場合「To:」「Cc:」「Bcc:」を付与する)</returns>
        private string GetReceiverString(Delivery delivery)
        {
            String returnString = "";

            // A null delivery gives an empty string, as does one with neither EMail nor FTP set.
            if (delivery == null)
            {
                return "";
            }

            if (delivery.EMail != null)
            {
                StringBuilder receiverStringBuilder = new StringBuilder();
                if (delivery.EMail.To != null && delivery.EMail.To.Count > 0)
                {
                    // Each non-empty address list becomes a section made of a glossary label, a
                    // colon and the addresses joined by ", ". For example, To [a, b] gives the
                    // label followed by ":a, b".
                    receiverStringBuilder.Append(Glossary.GetString(1691));
                    receiverStringBuilder.Append(":");

                    for (int index = 0; index < delivery.EMail.To.Count; index++)
                    {
                        receiverStringBuilder.Append(delivery.EMail.To[index]);
                        // Breaking after the last address keeps a separator from trailing the
                        // list.
                        if (index >= (delivery.EMail.To.Count - 1))
                        {
                            break;
                        }

                        receiverStringBuilder.Append(", ");
                    }
                }

                if (delivery.EMail.Cc != null && delivery.EMail.Cc.Count > 0)
                {
                    // The Cc and Bcc sections start with "; " even when To is empty, so such a
                    // string begins with "; ".
                    receiverStringBuilder.Append("; ");
                    receiverStringBuilder.Append(Glossary.GetString(1699));
                    receiverStringBuilder.Append(":");

                    for (int index = 0; index < delivery.EMail.Cc.Count; index++)
                    {
                        receiverStringBuilder.Append(delivery.EMail.Cc[index]);
                        if (index >= (delivery.EMail.Cc.Count - 1))
                        {
                            break;
                        }

                        receiverStringBuilder.Append(", ");
                    }
                }

                if (delivery.EMail.Bcc != null && delivery.EMail.Bcc.Count > 0)
                {
                    receiverStringBuilder.Append("; ");
                    receiverStringBuilder.Append(Glossary.GetString(1700));
                    receiverStringBuilder.Append(":");

                    for (int index = 0; index < delivery.EMail.Bcc.Count; index++)
                    {
                        receiverStringBuilder.Append(delivery.EMail.Bcc[index]);
                        if (index >= (delivery.EMail.Bcc.Count - 1))
                        {
                            break;
                        }

                        receiverStringBuilder.Append(", ");
                    }
                }

                returnString = receiverStringBuilder.ToString();
            }
            else if (delivery.FTP != null)
            {
                // For FTP the profile names are joined with ", ", and no labels are added.
                List<string> resultNames = delivery.FTP.Profiles.Names();
                StringBuilder returnStringBuilder = new StringBuilder();
                for (int index = 0; index < resultNames.Count; index++)
                {
                    if (index != 0)
                    {
                        returnStringBuilder.Append(", ");
                    }

                    returnStringBuilder.Append(resultNames[index]);
                }

                returnString = returnStringBuilder.ToString();
            }

            return returnString;
        }

        /// <summary>
        /// メール本文取得
        /// </summary>
        /// <param name="delivery">送信情報</param>
        /// <returns>メール本文</returns>
        private string GetMailBodyString(Delivery delivery)
        {
            if (delivery == null)
            {
                return "";
            }

            // Only mail deliveries carry a body. FTP deliveries and missing bodies give an empty
            // string, so the MailBody element is still written, but empty.
            if (delivery.EMail != null && delivery.EMail.Body != null)
            {
                return delivery.EMail.Body;
            }

            return "";
        }

        /// <summary>
        /// 口述ログを開いて保存する際の保存ファイル名を生成する
        /// </summary>
        /// <param name="folderFullPath">口述ファイルを保存するフォルダのパス</param>
        /// <param name="dt">ファイル名に盛り込む、操作された日時</param>
        /// <returns>決定したフルパスのファイル名</returns>
        private string CreateSaveFileName(string folderFullPath, DateTime dt)
        {
            // Returns null for an empty path or a folder that does not exist, and both save
            // methods treat that as failure.
            if (string.IsNullOrEmpty(folderFullPath))
            {
                return null;
            }

            if (Directory.Exists(folderFullPath) == false)
            {
                return null;
            }

            // 末尾に'\'がなければつなげる
            string basePath = folderFullPath;
            // A backslash is appended only when missing, so "C:\logs" and "C:\logs\" give the same
            // base.
            if (folderFullPath[folderFullPath.Length - 1] != '\\')
            {
                basePath += '\\';
            }

            // The name is the year, two-digit month and two-digit day of dt, then a counter. The
            // counter starts at 1 and rises until File.Exists finds no such file, so with "-1.log"
            // and "-2.log" already present for that day the result ends in "-3.log".
            string tmpString = string.Format("{0}-{1:D02}-{2:D02}", dt.Year, dt.Month, dt.Day);
            string fileName = string.Empty;
            int fileNumber = 1;
            try
            {
                do
                {
                    fileName = string.Format("{0}-{1}.log", tmpString, fileNumber++);
                } while (File.Exists(basePath + fileName));
            }
            catch (Exception)
            {
                // Any exception during the search is logged with the last name tried and reported
                // as null.
                Logging.Error(className, "CreateSaveFileName", string.Format("ファイル名生成中の例外：[{0}]", basePath + fileName));
                return null;
            }

            basePath += fileName;
            return basePath;
        }

        /// <summary>
        /// 保存のリトライ
        /// </summary>
        /// <param name="saveFileFullPath">保存先ファイルのパス</param>
        /// <returns>保存に成功したらtrue</returns>
        private bool SaveRetry(string saveFileFullPath)
        {
            if (this.myXmlDocument == null)
            {
                return false;
            }

            bool ifErrorHappens = false;
            int retryCount = 0;

            // At most XML_RETRY_MAX_COUNT writes are tried. Each failure is logged as a warning,
            // counted and followed by an XML_RETRY_WAIT_TIME ms pause, so six failures take six
            // attempts and about 600 ms before giving up.
            do
            {
                try
                {
                    this.myXmlDocument.Save(saveFileFullPath);
                    ifErrorHappens = false;
                }
                catch (Exception ex)
                {
                    Logging.Warn(className, "SaveRetry", string.Format("{0} の保存に失敗しました.リトライします.", saveFileFullPath), ex);
                    ifErrorHappens = true;
                    retryCount++;
                    Thread.Sleep(LogXML.XML_RETRY_WAIT_TIME);
                }
            }
            while (ifErrorHappens && retryCount < XML_RETRY_MAX_COUNT);

            // リトライの結果がどっちだったのかで最終判断
            bool retValue = false;
            // Only the final outcome counts: success on any attempt returns true, and only using
            // up every attempt logs an error.
            if (ifErrorHappens == true)
            {
                Logging.Error(className, "SaveRetry", string.Format("{0} の保存に失敗しました.", saveFileFullPath));
                retValue = false;
            }
            else
            {
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// 指定したノードに値をセットする
        /// </summary>
        /// <param name="targetPath">単純ノードの相対パス</param>
        /// <param name="value">セットしようとしている値</param>
        /// <returns>成功可否</returns>
        private bool SetSimpleNodeText(string targetPath, string value)
        {
            if (this.myXmlDocument == null)
            {
                return false;
            }

            // An empty path counts as success without any change.
            if (targetPath == null || targetPath == "")
            {
                return true;
            }

            // The element is looked up under the root first, and it is created as a new child of
            // FileInfo only when absent.
            XmlNode node = this.GetSimpleNode(targetPath);
            if (node == null)
            {
                XmlNode infoNode = null;
                try
                {
                    infoNode = this.myXmlDocument.SelectSingleNode(LogXML.XPATH_LOG_FILE_INFO);
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "SetSimpleNodeText", targetPath, ex);
                }

                // Without a FileInfo root, as happens before a save builds it, MakeNewNode returns
                // null and the value is dropped with false.
                node = this.MakeNewNode(infoNode, targetPath);
                if (node == null)
                {
                    return false;
                }
            }

            node.InnerText = value;
            return true;
        }

        /// <summary>
        /// 子ノードを作る
        /// </summary>
        /// <param name="parentNode">親になるノード</param>
        /// <param name="targetName">タグ名</param>
        /// <returns>作成された新しいノード。作成できないと null。</returns>
        private XmlNode MakeNewNode(XmlNode parentNode, string targetName)
        {
            if (parentNode == null)
            {
                return null;
            }

            if (this.myXmlDocument == null)
            {
                return null;
            }

            XmlNode oldNode = null;
            try
            {
                // targetName carries a leading '/', which Substring(1) strips, so "/MailBody"
                // becomes the element name "MailBody". An existing child with that name is looked
                // up first.
                oldNode = parentNode.SelectSingleNode(targetName.Substring(1));
            }
            catch (Exception ex)
            {
                Logging.Error(className, "MakeNewNode", targetName, ex);
            }

            XmlNode newNode = this.myXmlDocument.CreateElement(targetName.Substring(1));
            if (newNode != null)
            {
                // An existing child is swapped for the new empty element, which keeps one element
                // per name; otherwise the new element is appended at the end.
                if (oldNode != null)
                {
                    parentNode.ReplaceChild(newNode, oldNode);
                }
                else
                {
                    parentNode.AppendChild(newNode);
                }
            }

            return newNode;
        }
    }
}
