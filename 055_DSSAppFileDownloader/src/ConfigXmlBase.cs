/*
 * Keeps one per-user configuration XML file under the roaming application-data folder and exposes
 * it as an XmlDocument that subclasses read and write by XPath. Load fills that document. When the
 * file is missing, Load first seeds it from the Config.bak backup, then from a custom-mode copy,
 * then from the install folder. If parsing fails, it retries once after restoring the backup. Save
 * copies the current file to the backup before writing, so the backup holds the file as it was
 * before the last save, and that is the copy Load falls back on. Both run under one static lock,
 * so loads and saves from every instance in the process are serialized.
 */
using System;
using System.IO;
using System.Xml;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// Config.xmlファイル情報の抽象クラス.
	/// </summary>
	public abstract class ConfigXmlBase
	{
		#region 具象化している必要のあるクラスから参照できるもののみ

		 /// <summary>
		 /// Text forms of booleans and encryption formats as they are stored in the XML. IsTrue and
		 /// the format converters compare against these with exact, case-sensitive equality.
		 /// </summary>
		 protected const string Yes = "Yes";
        protected const string No = "No";
        protected const string DSSProEncryptionFormatStandard = "Standard";
        protected const string DSSProEncryptionFormatHigh = "High";

        #endregion

		#region private Member

        /// <summary>
        /// Config.xmlのファイル名を保持します.
        /// </summary>
        private const string FileName = "Config.xml";

        /// <summary>
        /// Config.xmlのバックアップファイル名を保持します.
        /// </summary>
        private const string BackupFileName = "Config.bak";

        /// <summary>
        /// FileDownloaderの内部保存フォルダを保持します.
        /// </summary>
        private const string SubFolderPath = @"Minoza\FileDownloader";

        /// <summary>
        /// Config.xmlファイルとバックアップのアクセス同期オブジェクトを保持します.
        /// </summary>
        private static object fileAccessSynchronizer = new object();

        /// <summary>
        /// フォルダパスを置き換える文字列を保持します.
        /// </summary>
        private const string MyDocumentReplacer = "[MyDocument]";

        /// <summary>
        /// Folder type strings as they appear in a folder's Type node. FolderInfoXml maps each one
        /// to a DictationFolder.FolderType value, so these must stay in step with that lookup
        /// table.
        /// </summary>
        protected const string FolderTypeDownloadTray = "DownloadTray";

        protected const string FolderTypeFolderA = "FolderA";

        protected const string FolderTypeFolderB = "FolderB";

        protected const string FolderTypeFolderC = "FolderC";

        protected const string FolderTypeFolderD = "FolderD";

        protected const string FolderTypeFolderE = "FolderE";

        protected const string FolderTypeFolderF = "FolderF";

        protected const string FolderTypeFolderG = "FolderG";

        protected const string FolderTypeCustom = "CustomFolder";

        protected const string FolderTypeSub = "SubFolder";

        #endregion
		#region public Property

        /// <summary>
        /// ファイルパスを取得します.
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            protected set { filePath = value; }
        }

        /// <summary>
        /// XmlDocumentオブジェクトを取得します.
        /// </summary>
        public XmlDocument ConfigXmlDoc
        {
            // Subclasses read and write settings through this document. It starts as an empty
            // XmlDocument and holds the file's content only after Load succeeds.
            get { return configXmlDoc; }
            protected set { configXmlDoc = value; }
        }

        #endregion

        #region Field

        /// <summary>
        /// Config.xmlファイルのファイルパスを保持します.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// Config.xmlファイルのXmlDocumentオブジェクトを保持します.
        /// </summary>
        private XmlDocument configXmlDoc = new XmlDocument();

        #endregion

        #region Constructor

        /// <summary>
        /// Only the path is fixed here. The file is not touched until a subclass calls Load.
        /// </summary>
        protected ConfigXmlBase()
		{
            this.filePath = GetFilePath();
        }

        #endregion

        /// <summary>
        /// Config.xmlファイルをロードします.
        /// </summary>
        protected void Load()
        {
            // The lock object is static, so this blocks Save and Load on every other instance in
            // the process while the file and its backup are being swapped.
            lock (fileAccessSynchronizer)
            {
                //Config.xmlファイルがなならバックアップファイルをロードする
                if (!File.Exists(this.filePath))
                {
                    string backupFilePath = GetBackupFilePath();

                    if (File.Exists(backupFilePath))
                    {
                        // Copying without overwrite is enough here, because the target was just
                        // found to be missing.
                        this.Copy(backupFilePath, this.filePath, false);
                    }
                }

                //バックアップファイルもなければ、カスタムモードのConfig.xmlファイルをコピーする
                if (!File.Exists(this.filePath))
                {
                    CustomConfigXml customXml = new CustomConfigXml();
                    // This is the second fallback. Its return value decides whether the
                    // install-folder copy below is needed.
                    bool isCopied = customXml.CopyToConfig();

                    //カスタムモードのフォルダにConfig.xmlファイルがなければ、インストールフォルダからロードする
                    if (!isCopied)
                    {
                        string installFolderPath = RegistryAccesser.GetInstallFolderPath();
                        string installFilePath = Path.Combine(installFolderPath, FileName);

                        // A missing install file is only logged. The Copy that follows then throws
                        // FileNotFoundException out of Load.
                        if (!File.Exists(installFilePath))
                        {
                            DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(),
                                "[{0}] is not exist", installFilePath);
                        }

                        // インストールフォルダからコピー
                        this.Copy(installFilePath, this.filePath, false);
                    }
                }

                // lastLoadException keeps the first parse failure, so the caller sees the error
                // from the real config file rather than from the retry. isReloaded limits the
                // backup restore to a single attempt.
                Exception lastLoadException = null;
                bool isReloaded = false;

                // Trace: the first Load fails, the backup is copied over the file with overwrite,
                // and the loop runs again. A second failure finds isReloaded true and rethrows the
                // first exception. Without a backup, the first exception is rethrown at once.
                while (true)
                {
                    try
                    {
                        // 内部保存フォルダからファイルをロード
                        this.configXmlDoc.Load(this.filePath);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Every throw inside this try, including a failing backup copy, lands in
                        // the inner catch below. That catch rethrows the first load exception,
                        // which is always set by then.
                        try
                        {
                            if (lastLoadException == null)
                            {
                                lastLoadException = ex;
                            }

                            //1度 だけ リトライする
                            if (!isReloaded)
                            {
                                isReloaded = true;

                                //フォルダからロードに失敗したらバックアップファイルをロードする
                                string backupFilePath = GetBackupFilePath();

                                if (File.Exists(backupFilePath))
                                {
                                    // Overwrite is required here because the unreadable config
                                    // file still exists.
                                    this.Copy(backupFilePath, this.filePath, true);

                                    //2度目のLoad
                                    //(例外が発生しなければループを抜ける / 発生したらcatchで例外処理される)
                                    continue;
                                }
                                else
                                {
                                    //バックアップファイルがない場合
                                    throw lastLoadException;
                                }        

                            }
                            else
                            {
                                throw lastLoadException;
                            }
                        }
                        catch (Exception)
                        {
                            // どちらの場合でも最初に発生した例外を投げる
                            if (lastLoadException != null)
                            {
                                throw lastLoadException;
                            }
                            else
                            {
                                throw ex;                                
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
		/// フォルダパスにCustomConfigXmlのMyDocumentReplacerが付属している場合は、
		/// その文字列を実際のパスに置き換えます.
		/// </summary>
		/// <param name="folderPath">置き換える前のフォルダパス</param>
		/// <returns>置き換えた後のフォルダパス</returns>
		public static string GetFolderPathWithMyDocumentReplacer(string folderPath)
        {
            string pathWithReplace = folderPath;

            // For example, "[MyDocument]\Dictation" becomes the Personal special folder followed
            // by "\Dictation". Every occurrence of the marker is replaced, and a path without the
            // marker is returned unchanged.
            if (pathWithReplace.IndexOf(MyDocumentReplacer) != -1)
            {
                string myDocumentPath = System.Environment.GetFolderPath(
                Environment.SpecialFolder.Personal);

                pathWithReplace = pathWithReplace.Replace(
                    MyDocumentReplacer, myDocumentPath);
            }

            return pathWithReplace;
        }

         /// <summary>
        /// 単一のノードのInnerTextをBool型で取得します.
        /// </summary>
        /// <param name="xPath">xPath</param>
        /// <returns>ノードの入れ子<see cref="System.Xml.XmlDocument"/></returns>
        protected bool IsTrueFromSingleNode(string xPath)
        {
            bool isTrue = false;

            // A missing node yields false rather than an error, the same result as any text other
            // than exactly "Yes".
            XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);
            if (node != null)
            {
                isTrue = IsTrue(node.InnerText);
            }

            return isTrue;
        }

        /// <summary>
        /// 指定した値がYesならtrue、違うならfalseを返却します.
        /// </summary>
        /// <param name="boolText">文字列</param>
        /// <returns>Yesならtrue、違うならfalse</returns>
        protected bool IsTrue(string boolText)
        {
            // Exact, case-sensitive match: "yes" or "YES" gives false.
            if (boolText.Equals(Yes))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定したBoolの値がtrueならYesを、falseならNoを取得する
        /// </summary>
        /// <param name="isTrue">文字列</param>
        /// <returns>isTrueがtrueならYes、違うならNo</returns>
        protected string ToYesNoText(bool isTrue)
        {
            if (isTrue)
            {
                return Yes;
            }

            return No;
        }

        /// <summary>
        /// <see cref="Encrypter.DssProEncryptionFormat"/>のEnumから文字列に変換します.
        /// </summary>
        /// <param name="value"><see cref="Encrypter.DssProEncryptionFormat"/></param>
        /// <returns>DssProの形式を表した文字列</returns>
        public string EncryptionFormatToString(Encrypter.DssProEncryptionFormat value)
        {
            // Any value other than High, including a value outside the enum, is written as
            // "Standard".
            if (value == Encrypter.DssProEncryptionFormat.High)
            {
                return DSSProEncryptionFormatHigh;
            }

            return DSSProEncryptionFormatStandard;
        }

		private void Copy(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            // Creates the destination folder first, because on first run the per-user folder may
            // not exist and File.Copy does not create folders. DirectoryInfo.Create also creates
            // any missing parent folders.
            DirectoryInfo folderInfo = new DirectoryInfo(Path.GetDirectoryName(
                destinationFilePath));

            if (!folderInfo.Exists)
            {
                folderInfo.Create();
            }

            File.Copy(sourceFilePath, destinationFilePath, overwrite);
        }

		/// <summary>
        /// 単一のノードのInnerTextを文字列型で取得します.
        /// </summary>
        /// <param name="xPath">xPath</param>
        /// <returns>ノードの入れ子<see cref="System.Xml.XmlDocument"/></returns>
        protected string GetSingleNodeText(string xPath)
        {
            XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);

            // Reading tolerates a missing node by logging it and returning an empty string. The
            // setters below throw for a missing node instead.
            if (node == null)
            {
                DebugLogWritter.Warn(
                    System.Reflection.MethodBase.GetCurrentMethod(),
                    "XmlNode[{0}] is null", xPath);
                return string.Empty;
            }

            return node.InnerText;
        }
        
        /// <summary>
        /// 単一のノードのInnerTextに文字列型で値をセットします.
        /// </summary>
        /// <param name="xPath">xPath</param>
        /// <param name="innerText">ノードのInnerText</param>
        /// <returns>ノードの入れ子<see cref="System.Xml.XmlDocument"/></returns>
        protected void SetSingleNodeText(string xPath, string innerText)
        {
            XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);

            // Throws rather than creating the node, so only elements already present in the loaded
            // file can be written.
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = " + xPath);
            }

            node.InnerText = innerText;
        }

        /// <summary>
        /// 単一のノードのInnerTextにBool用の文字列型で値をセットします.
        /// </summary>
        /// <param name="xPath">xPath</param>
        /// <param name="isTrue">ノードのInnerTextに設定する値</param>
        /// <returns>ノードの入れ子<see cref="System.Xml.XmlDocument"/></returns>
        protected void SetSingleNodeText(string xPath, bool isTrue)
        {
            XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = " + xPath);
            }

            // Stored as "Yes" or "No" so that IsTrue reads it back as the same bool.
            string boolText = this.ToYesNoText(isTrue);
            node.InnerText = boolText;            
        }
        /// <summary>
        /// Config.xmlファイルのファイルパスを取得します.
        /// </summary>
        /// <returns>ファイルパス</returns>
        public static string GetFilePath()
        {
            // With ApplicationData at %APPDATA%, the result is %APPDATA% followed by SubFolderPath
            // and Config.xml. The method is static so other code can find the file without an
            // instance.
            string[] filePathElement = new string[]
                {
                    System.Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData),
                    SubFolderPath,
                    FileName
                };

            return Path.Combine(filePathElement);
        }

        /// <summary>
        /// Config.xmlのバックアップファイルのファイルパスを取得します.
        /// </summary>
        /// <returns>ファイルパス</returns>
        protected string GetBackupFilePath()
        {
            // The backup sits next to the config file as Config.bak, so it follows whatever
            // filePath a subclass has set.
            string folderPath = Path.GetDirectoryName(this.filePath);
            string backFilePath = Path.Combine(folderPath, BackupFileName);
            return backFilePath;
        }
        
        
		/// <summary>
		/// Config.xmlファイルを保存します.
		/// このメソッドは、FileDownloaderサービスが呼び出すためpublicになっています.
		/// </summary>
		public void Save()
		{
            lock (fileAccessSynchronizer)
            {
                //フォルダにバックアップファイルを作る
                string backuFilePath = this.GetBackupFilePath();
                // The existing file becomes the backup before anything is written. A failed write
                // can then be undone, and Load has an earlier copy to fall back on.
                File.Copy(this.filePath, backuFilePath, true);

                // 内部保存フォルダに保存
                try
                {
                    this.configXmlDoc.Save(this.filePath);
                }
                catch (Exception ex)
                {
                    // 内部保存に失敗している時点でXML項目に設定されている値が不正のことがある
                    //（設定項目外が入っていたり、空で保存できないルールだったり、等）
                    // 内部保存ファイルがされなかったら、バックアップファイルから戻す
                    try
                    {
                        // Restoring the backup undoes a partly written file. A failure while
                        // restoring is swallowed so that the original save error is the one
                        // thrown.
                        File.Copy(backuFilePath, this.filePath, true);
                    }
                    catch (Exception)
                    {                        
                    }
                    throw ex;                   
                }
            }
		}
	}
}
