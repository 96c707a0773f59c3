/*
 * Keeps the properties of one dictation work item in an XML side file at the same path plus
 * ".xml", and converts between that file and a WorkItemProperties object. A caller usually takes
 * Lock, then calls LoadFromManageFileEx, which parses the file, checks the root element and builds
 * a work item through ToWorkItem. The caller then changes properties, calls Save or SaveAll, and
 * finally calls Unlock. All properties read and write the one XmlDocument held in myXmlDocument: a
 * getter returns a default when its element is missing, and a setter replaces its element or
 * removes it when given null. SaveAll throws the held document away and rebuilds every element
 * from a work item through FromWorkItem, while Save writes whatever the held document holds,
 * retrying a few times with a short pause.
 */
namespace DSS.DictationXMLLib
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Xml;
    using DSS;
    using DSS.DictationLib;
    using DSS.DssFormat;
    using DSS.FileOperationLib.Log;

    /// <summary>
    /// 管理ファイルのクラス
    /// The manage file of a dictation or document: the file's path with ".xml" appended (for
    /// example "A0001.DS2.xml"), an XML document with one element under the root for each
    /// property of the work item. Lock and Unlock take a named mutex of the manage file, so one
    /// writer at a time loads, changes and saves it.
    /// </summary>
    public class DictationXML
    {
        #region Definition

        /// <summary>管理ファイルの拡張子</summary>
        public const string MANAGE_FILE_EXT = ".xml";

        /// <summary>
        /// What LoadFromManageFileEx found: a manage file it read, none, or a file that is not a
        /// manage file it can read
        /// </summary>
        public enum LoadXMLFileType
        {
            /// <summary>
            /// The file parsed and had the DictationInfo root; the held document was replaced and a
            /// work item was built from it.
            /// </summary>
            Applicable,
            /// <summary>
            /// There is no file at the manage file path, or the path is empty; nothing was read and
            /// the held document is unchanged.
            /// </summary>
            NotExist,
            /// <summary>
            /// Covers both a file that XmlDocument.Load could not parse and a parsed file whose
            /// root element is not DictationInfo; in both cases the held document is left as it
            /// was.
            /// </summary>
            NotApplicable,
        }

        /// <summary>クラス名</summary>
        private const string className = "DictationXML";

        /// <summary>ルートのタグ</summary>
        private const string XTAG_ROOT = "DictationInfo";

        /// <summary>XMLファイルに関する待ち時間</summary>
        private const int XML_RETRY_WAIT_TIME = 100;

        /// <summary>XML リトライ回数</summary>
        private const int XML_RETRY_MAX_COUNT = 6;

        /// <summary>日時の書式 (ミリ秒を含む)</summary>
        private const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss.fff";

        /// <summary>管理ファイルのパス</summary>
        private readonly string myFileName;

        /// <summary>管理対象ファイルのパス</summary>
        private readonly string targetFilePath;

        /// <summary>新しい管理ファイルの種類</summary>
        private readonly WorkItemKind myObjectKind;

        /// <summary>このオブジェクトで扱うドキュメント</summary>
        private XmlDocument myXmlDocument;

        /// <summary>mutex</summary>
        private Mutex mutexObject;

        #endregion

        /// <summary>
        /// 口述ファイルの管理ファイルを扱うコンストラクタ
        /// </summary>
        /// <param name="targetFilePath">管理対象ファイルのパス</param>
        public DictationXML(string targetFilePath) : this(targetFilePath, WorkItemKind.Dictation)
        {
        }

        /// <summary>
        /// 管理ファイルを扱うコンストラクタ
        /// </summary>
        /// <param name="targetFilePath">管理対象ファイルのパス</param>
        /// <param name="objectKind">管理ファイルがまだ無い時のワークアイテムの種類</param>
        public DictationXML(string targetFilePath, WorkItemKind objectKind)
        {
            // Only the paths and the fallback kind are stored; nothing is read from disk until a
            // Load call, so a fresh object holds no document and every getter returns its default.
            this.targetFilePath = targetFilePath;
            // The manage file is always the target path plus ".xml", so "A0001.DS2" is managed by
            // "A0001.DS2.xml"; the target path itself is kept only so that ValidateDictationXML
            // can fill in a missing file name or folder.
            this.myFileName = GetManagementFileName(targetFilePath);
            // The kind is only a fallback: ObjectKind returns it while the document has no
            // ObjectKind element, so ToWorkItem builds its work item with this kind in that case.
            this.myObjectKind = objectKind;
        }

        /// <summary>
        /// 管理ファイルのパスを取得する
        /// </summary>
        /// <param name="filePath">管理対象ファイルのパス</param>
        /// <returns>管理ファイルのパス</returns>
        public static string GetManagementFileName(string filePath)
        {
            // The extension is appended with no check or normalisation, so a path that already
            // ends in ".xml", such as "a.xml", gives "a.xml.xml".
            return filePath + MANAGE_FILE_EXT;
        }

        #region Lock

        /// <summary>
        /// mutex取得
        /// </summary>
        public void Lock()
        {
            // The name is the manage file's path with its separators replaced, cut to 260
            // characters, so every instance and thread of this process that locks the same manage
            // file waits on the same mutex.
            string name = this.myFileName.Replace('\\', '_').Replace('/', '_');
            // The replacements above turn both kinds of separator into underscores, because
            // Windows treats a backslash in a kernel object name as a namespace separator;
            // "Work\A0001.DS2.xml" becomes "Work_A0001.DS2.xml". Names longer than 260 characters
            // are then cut, so two paths that share their first 260 characters share one mutex.
            if (name.Length > 260)
            {
                name = name.Substring(0, 260);
            }
            // initiallyOwned is false, so creating or opening the named mutex takes no ownership;
            // ownership comes only from WaitOne below, and each Lock opens a new handle on the
            // same named mutex.
            this.mutexObject = new Mutex(false, name);
            try
            {
                // WaitOne has no timeout, so Lock blocks until the current holder calls Unlock or
                // ends.
                this.mutexObject.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // The holder ended without releasing it; the mutex is ours now.
            }
        }

        /// <summary>
        /// mutex解放
        /// </summary>
        public void Unlock()
        {
            // Unlock without a prior Lock, or a second Unlock, does nothing because the field is
            // null then.
            if (this.mutexObject != null)
            {
                // ReleaseMutex throws when the calling thread does not own the mutex, so Unlock
                // must run on the same thread that called Lock.
                this.mutexObject.ReleaseMutex();
                // Close releases only this handle; the named mutex stays in existence while any
                // other handle to it is open.
                this.mutexObject.Close();
                // Clearing the field makes a repeated Unlock a no-op and lets a later Lock open a
                // fresh handle.
                this.mutexObject = null;
            }
        }

        #endregion

        #region Load / Save

        /// <summary>
        /// ファイルの有無を返す
        /// </summary>
        public bool IsExist()
        {
            // Only the manage file is checked; the target file itself is not looked at.
            return !string.IsNullOrEmpty(this.myFileName) && File.Exists(this.myFileName);
        }

        /// <summary>
        /// ファイルから読み込む。
        /// </summary>
        /// <returns>読み込んだならば true。読み込めなかったならば false。</returns>
        public bool LoadFromManageFile()
        {
            // The parsed work item is discarded; only the held document is kept for later property
            // reads.
            WorkItemProperties workItem;
            return this.LoadFromManageFileEx(out workItem) == LoadXMLFileType.Applicable;
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        /// <param name="workItem">ファイル情報が格納されるオブジェクト (失敗時は null)</param>
        /// <returns>読み込んだならば true</returns>
        public bool LoadFromManageFile(out WorkItemProperties workItem)
        {
            // NotExist and NotApplicable both become false here, and workItem is null in both
            // cases.
            return this.LoadFromManageFileEx(out workItem) == LoadXMLFileType.Applicable;
        }

        /// <summary>
        /// ファイルから読み込み、読み込めたかどうかの種別を返す
        /// </summary>
        /// <param name="workItem">ファイル情報が格納されるオブジェクト (失敗時は null)</param>
        /// <returns>読み込み結果の種別</returns>
        public LoadXMLFileType LoadFromManageFileEx(out WorkItemProperties workItem)
        {
            // Set first so that every early return hands back null.
            workItem = null;
            // A missing file is reported before any parsing and without a log entry.
            if (!this.IsExist())
            {
                return LoadXMLFileType.NotExist;
            }

            // The file is parsed into a local document and assigned to the field only after the
            // root check, so a failed load never replaces what the object already holds.
            XmlDocument document = new XmlDocument();
            try
            {
                // Clearing the resolver stops Load from fetching external DTDs or entities.
                document.XmlResolver = null;
                document.Load(this.myFileName);
            }
            catch (Exception ex)
            {
                // Any exception from opening or parsing, such as a malformed file or one opened
                // exclusively by another process, is logged and reported as NotApplicable; loading
                // is not retried, unlike saving.
                Logging.Error(className, "LoadFromManageFile", this.myFileName, ex);
                return LoadXMLFileType.NotApplicable;
            }
            // A well-formed XML file with another root element is rejected as well, so an
            // unrelated ".xml" file at this path is not read as a manage file.
            if (document.DocumentElement == null || document.DocumentElement.Name != XTAG_ROOT)
            {
                Logging.Error(className, "LoadFromManageFile", this.myFileName + " is not a manage file");
                return LoadXMLFileType.NotApplicable;
            }

            // From here on every property getter and setter works on this document.
            this.myXmlDocument = document;
            // ToWorkItem reads through the properties, which look at myXmlDocument, so it must run
            // after the assignment above.
            workItem = this.ToWorkItem();
            return LoadXMLFileType.Applicable;
        }

        /// <summary>
        /// 読み込んだ (または設定した) 内容を管理ファイルに保存する
        /// </summary>
        /// <returns>保存に成功したら true</returns>
        public bool Save()
        {
            // GetRoot is called for its side effect: when nothing has been loaded or set, it
            // creates a document with a declaration and an empty DictationInfo root, so SaveRetry
            // never meets a null document and an empty manage file is written.
            this.GetRoot();
            return this.SaveRetry();
        }

        /// <summary>
        /// 読み込んだ内容を保存する。まだ何も読み込んでも設定してもいなければ、ワークアイテムの全情報を保存する。
        /// </summary>
        /// <param name="workItem">管理ファイルの属するワークアイテム</param>
        /// <returns>保存に成功したら true</returns>
        public bool Save(WorkItemProperties workItem)
        {
            // With no document held, a plain Save would write only an empty root, so the whole
            // work item is written instead; once a document is held, only its loaded and set
            // elements are written and workItem is ignored.
            if (this.myXmlDocument == null)
            {
                return this.SaveAll(workItem);
            }
            return this.Save();
        }

        /// <summary>
        /// ワークアイテムの全情報で管理ファイルを作り直して保存する
        /// </summary>
        /// <param name="workItem">管理ファイルの属するワークアイテム</param>
        /// <returns>保存に成功したら true</returns>
        public bool SaveAll(WorkItemProperties workItem)
        {
            // A null work item returns false before the held document is touched, so the previous
            // content stays in memory.
            if (workItem == null)
            {
                return false;
            }
            // Dropping the document makes FromWorkItem start from a fresh root, so elements that
            // exist only in the old file are not carried over and the element order follows
            // FromWorkItem.
            this.myXmlDocument = null;
            this.FromWorkItem(workItem);
            return this.SaveRetry();
        }

        /// <summary>
        /// 保存前に内容を確認する。ファイル名とフォルダが無ければ管理対象ファイルのパスから補う。
        /// </summary>
        /// <param name="caller">呼び出し元 (ログ用)</param>
        /// <returns>保存できる内容なら true</returns>
        public bool ValidateDictationXML(string caller)
        {
            // Nothing can be repaired without a document, so the result is false and no element is
            // created.
            if (this.myXmlDocument == null || this.myXmlDocument.DocumentElement == null)
            {
                Logging.Error(className, "ValidateDictationXML", string.Format("{0}: {1} has no content", caller, this.myFileName));
                return false;
            }
            // Only an empty or missing FileName is filled; a value that differs from the target
            // path is kept as it is.
            if (string.IsNullOrEmpty(this.FileName))
            {
                Logging.Warn(className, "ValidateDictationXML", string.Format("{0}: {1} has no file name", caller, this.myFileName));
                // For a target path "Work\A0001.DS2" this sets "A0001.DS2"; a missing element is
                // appended at the end of the root, and the change stays in memory until Save is
                // called.
                this.FileName = GetFileNamePart(this.targetFilePath);
            }
            if (string.IsNullOrEmpty(this.FolderPath))
            {
                Logging.Warn(className, "ValidateDictationXML", string.Format("{0}: {1} has no folder", caller, this.myFileName));
                // For the same path this sets "Work"; a target path without any separator gives an
                // empty folder, which SetText stores as an empty element.
                this.FolderPath = GetFolderPart(this.targetFilePath);
            }
            // The warnings above do not make the result false; true only says that a document with
            // a root exists.
            return true;
        }

        /// <summary>
        /// 保存のリトライ
        /// </summary>
        private bool SaveRetry()
        {
            // There are up to XML_RETRY_MAX_COUNT (6) attempts, and the pause follows every
            // failure including the last, so a save that always fails returns after about 6 × 100
            // ms of waiting.
            for (int retryCount = 0; retryCount < XML_RETRY_MAX_COUNT; retryCount++)
            {
                try
                {
                    // XmlDocument.Save overwrites the whole file from the held document; an
                    // exception, such as the file being opened by another process, leads to
                    // another attempt.
                    this.myXmlDocument.Save(this.myFileName);
                    return true;
                }
                catch (Exception ex)
                {
                    Logging.Warn(className, "SaveRetry", string.Format("{0} の保存に失敗しました.リトライします.", this.myFileName), ex);
                    Thread.Sleep(XML_RETRY_WAIT_TIME);
                }
            }
            // Only the final failure is logged as an error; each failed attempt before it was
            // logged as a warning with its exception.
            Logging.Error(className, "SaveRetry", string.Format("{0} の保存に失敗しました.", this.myFileName));
            return false;
        }

        #endregion

        #region Properties

        public WorkItemKind ObjectKind
        {
            // Without an ObjectKind element, or with a name that does not parse, the getter
            // returns the kind given to the constructor (Dictation for the one-argument
            // constructor).
            get { return this.GetEnum("ObjectKind", this.myObjectKind); }
            // Enum values are stored by member name via ToString and read back case-insensitively
            // by ParseEnum.
            set { this.SetText("ObjectKind", value.ToString()); }
        }

        public string FileName
        {
            // GetText returns null for a missing element and an empty string for an empty one;
            // ValidateDictationXML treats both as missing.
            get { return this.GetText("FileName"); }
            // Assigning null removes the element rather than writing an empty one.
            set { this.SetText("FileName", value); }
        }

        public string FolderPath
        {
            get { return this.GetText("FolderPath"); }
            set { this.SetText("FolderPath", value); }
        }

        public DssFileFormat FileFormat
        {
            // A missing or unreadable value becomes DssFileFormat.Unknown.
            get { return this.GetEnum("FileFormat", DssFileFormat.Unknown); }
            set { this.SetText("FileFormat", value.ToString()); }
        }

        public Guid GUID
        {
            get
            {
                Guid guid;
                // A missing or unreadable GUID reads as Guid.Empty; the setter writes the "D"
                // form, 32 hex digits separated by hyphens.
                return Guid.TryParse(this.GetText("GUID"), out guid) ? guid : Guid.Empty;
            }
            set { this.SetText("GUID", value.ToString("D")); }
        }

        public int PriorityLevel
        {
            // Integers are written and read with the invariant culture; a missing or non-numeric
            // value reads as 0.
            get { return this.GetInt("PriorityLevel"); }
            set { this.SetInt("PriorityLevel", value); }
        }

        public DssPriorityStatus PriorityStatus
        {
            get { return this.GetEnum("PriorityStatus", DssPriorityStatus.Normal); }
            set { this.SetText("PriorityStatus", value.ToString()); }
        }

        public bool VoiceRecognition
        {
            // A missing or unreadable flag reads as false; the setter writes lowercase "true" or
            // "false".
            get { return this.GetBool("VoiceRecognition"); }
            set { this.SetBool("VoiceRecognition", value); }
        }

        public Delivery SendReservationInfo
        {
            // Each delivery is an element with child elements, built by SetDelivery and read by
            // GetDelivery; null means there is no element.
            get { return this.GetDelivery("SendReservationInfo"); }
            set { this.SetDelivery("SendReservationInfo", value); }
        }

        public Delivery LastSentInfo
        {
            get { return this.GetDelivery("LastSentInfo"); }
            set { this.SetDelivery("LastSentInfo", value); }
        }

        public Delivery ReceiveInfo
        {
            get { return this.GetDelivery("ReceiveInfo"); }
            set { this.SetDelivery("ReceiveInfo", value); }
        }

        public bool IsEncrypted
        {
            get { return this.GetBool("IsEncrypted"); }
            set { this.SetBool("IsEncrypted", value); }
        }

        public string InstructionCommentName
        {
            get { return this.GetText("InstructionCommentName"); }
            set { this.SetText("InstructionCommentName", value); }
        }

        public string WorkTypeID
        {
            get { return this.GetText("WorkTypeID"); }
            set { this.SetText("WorkTypeID", value); }
        }

        public DateTime CreatedDate
        {
            // Dates use DATE_FORMAT; a missing, empty or unreadable date reads as
            // DateTime.MinValue, and MinValue is written as an empty element.
            get { return this.GetDate("CreatedDate"); }
            set { this.SetDate("CreatedDate", value); }
        }

        public DateTime CompletedDate
        {
            get { return this.GetDate("CompletedDate"); }
            set { this.SetDate("CompletedDate", value); }
        }

        public DateTime DownloadDate
        {
            get { return this.GetDate("DownloadDate"); }
            set { this.SetDate("DownloadDate", value); }
        }

        public DateTime DeletedDate
        {
            get { return this.GetDate("DeletedDate"); }
            set { this.SetDate("DeletedDate", value); }
        }

        public DateTime BackupDate
        {
            get { return this.GetDate("BackupDate"); }
            set { this.SetDate("BackupDate", value); }
        }

        public DictationProcess DictationProcess
        {
            get { return this.GetEnum("DictationProcess", DictationProcess.Unknown); }
            set { this.SetText("DictationProcess", value.ToString()); }
        }

        public DictationStatus DictationStatus
        {
            get { return this.GetEnum("DictationStatus", DictationStatus.Unknown); }
            set { this.SetText("DictationStatus", value.ToString()); }
        }

        public int RecordingTime
        {
            get { return this.GetInt("RecordingTime"); }
            set { this.SetInt("RecordingTime", value); }
        }

        public long FileSize
        {
            get
            {
                long size;
                // A long is parsed, so sizes beyond the int range survive; missing or non-numeric
                // text reads as 0.
                return long.TryParse(this.GetText("FileSize"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size) ? size : 0;
            }
            set { this.SetText("FileSize", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public Queue<DssOptionItem> OptionItemData
        {
            get
            {
                // The getter tells apart no element (null) and an element without items (an empty
                // queue); items come back in document order, which is the order they were enqueued
                // when written.
                XmlNode node = this.GetNode("OptionItemData");
                if (node == null)
                {
                    return null;
                }
                Queue<DssOptionItem> items = new Queue<DssOptionItem>();
                foreach (XmlNode item in node.SelectNodes("Item"))
                {
                    // A missing Name or Id child gives null for that field.
                    items.Enqueue(new DssOptionItem(ChildText(item, "Name"), ChildText(item, "Id")));
                }
                return items;
            }
            set
            {
                // The whole element is rebuilt on each set, so old items are dropped; a null queue
                // removes the element.
                XmlElement node = this.NewNode("OptionItemData", value != null);
                if (node != null)
                {
                    foreach (DssOptionItem item in value)
                    {
                        // Item starts empty and gets Name and Id as children; a null Name or Id
                        // leaves an empty child, which reads back as an empty string rather than
                        // null.
                        XmlElement itemNode = AddChild(node, "Item", null);
                        AddChild(itemNode, "Name", item.Name);
                        AddChild(itemNode, "Id", item.Id);
                    }
                }
            }
        }

        public List<int> IndexMark
        {
            get
            {
                XmlNode node = this.GetNode("IndexMark");
                if (node == null)
                {
                    return null;
                }
                List<int> marks = new List<int>();
                foreach (XmlNode mark in node.SelectNodes("Mark"))
                {
                    // A mark that is not an integer reads as 0 instead of being skipped, so the
                    // number of marks is kept.
                    marks.Add(ParseInt(mark.InnerText));
                }
                return marks;
            }
            set
            {
                XmlElement node = this.NewNode("IndexMark", value != null);
                if (node != null)
                {
                    foreach (int mark in value)
                    {
                        // Each mark becomes one Mark element, in list order.
                        AddChild(node, "Mark", mark.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        public DateTime TranscriptionStartedDate
        {
            get { return this.GetDate("TranscriptionStartedDate"); }
            set { this.SetDate("TranscriptionStartedDate", value); }
        }

        public DateTime TranscriptionCompletedDate
        {
            get { return this.GetDate("TranscriptionCompletedDate"); }
            set { this.SetDate("TranscriptionCompletedDate", value); }
        }

        public DateTime ForwardDate
        {
            get { return this.GetDate("ForwardDate"); }
            set { this.SetDate("ForwardDate", value); }
        }

        public DateTime LastMovedDate
        {
            get { return this.GetDate("LastMovedDate"); }
            set { this.SetDate("LastMovedDate", value); }
        }

        public int JobNumber
        {
            get { return this.GetInt("JobNumber"); }
            set { this.SetInt("JobNumber", value); }
        }

        public List<DssVerbalComment> VerbalComment
        {
            get
            {
                XmlNode node = this.GetNode("VerbalComment");
                if (node == null)
                {
                    return null;
                }
                List<DssVerbalComment> comments = new List<DssVerbalComment>();
                foreach (XmlNode comment in node.SelectNodes("Comment"))
                {
                    // StartTime and EndTime are read as integers, 0 when missing or unreadable.
                    comments.Add(new DssVerbalComment(ParseInt(ChildText(comment, "StartTime")), ParseInt(ChildText(comment, "EndTime"))));
                }
                return comments;
            }
            set
            {
                XmlElement node = this.NewNode("VerbalComment", value != null);
                if (node != null)
                {
                    foreach (DssVerbalComment comment in value)
                    {
                        XmlElement commentNode = AddChild(node, "Comment", null);
                        AddChild(commentNode, "StartTime", comment.StartTime.ToString(CultureInfo.InvariantCulture));
                        AddChild(commentNode, "EndTime", comment.EndTime.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        public LocationStatus Location
        {
            // A missing or unreadable location reads as LocalItem.
            get { return this.GetEnum("Location", LocationStatus.LocalItem); }
            set { this.SetText("Location", value.ToString()); }
        }

        public string LinkFilePath
        {
            get { return this.GetText("LinkFilePath"); }
            set { this.SetText("LinkFilePath", value); }
        }

        public string VRWorkDoc
        {
            get { return this.GetText("VRWorkDoc"); }
            set { this.SetText("VRWorkDoc", value); }
        }

        public UserInfo Author
        {
            // ReadUserInfo gives null when there is no Author element; on set, NewNode removes the
            // element for null, and WriteUserInfo adds HostName and UserName children.
            get { return ReadUserInfo(this.GetNode("Author")); }
            set { WriteUserInfo(this.NewNode("Author", value != null), value); }
        }

        public UserInfo Transcriptionist
        {
            get { return ReadUserInfo(this.GetNode("Transcriptionist")); }
            set { WriteUserInfo(this.NewNode("Transcriptionist", value != null), value); }
        }

        public Queue<EditJobHistory> EditHistory
        {
            get
            {
                XmlNode node = this.GetNode("EditHistory");
                if (node == null)
                {
                    return null;
                }
                Queue<EditJobHistory> histories = new Queue<EditJobHistory>();
                foreach (XmlNode historyNode in node.SelectNodes("History"))
                {
                    EditJobHistory history = new EditJobHistory();
                    // Kinds and categories that are missing or unreadable fall back to Unknown;
                    // Editor is null when the History element has no Editor child.
                    history.Kind = ParseEnum(ChildText(historyNode, "Kind"), EditJobHistory.JobKind.Unknown);
                    history.Category = ParseEnum(ChildText(historyNode, "Category"), EditJobHistory.HistoryKind.Unknown);
                    history.Editor = ReadUserInfo(historyNode.SelectSingleNode("Editor"));
                    history.EditDate = ParseDate(ChildText(historyNode, "EditDate"));
                    // ReadValue restores each value's type from the type attribute written by
                    // WriteValue; a missing child reads as null.
                    history.OriginalValue = ReadValue(historyNode.SelectSingleNode("OriginalValue"));
                    history.AfterValue = ReadValue(historyNode.SelectSingleNode("AfterValue"));
                    history.AdditionalValue = ReadValue(historyNode.SelectSingleNode("AdditionalValue"));
                    histories.Enqueue(history);
                }
                return histories;
            }
            set
            {
                XmlElement node = this.NewNode("EditHistory", value != null);
                if (node != null)
                {
                    foreach (EditJobHistory history in value)
                    {
                        XmlElement historyNode = AddChild(node, "History", null);
                        AddChild(historyNode, "Kind", history.Kind.ToString());
                        AddChild(historyNode, "Category", history.Category.ToString());
                        // A null editor writes no Editor child, which reads back as null.
                        if (history.Editor != null)
                        {
                            WriteUserInfo(AddChild(historyNode, "Editor", null), history.Editor);
                        }
                        // A MinValue edit date is written empty and reads back as MinValue.
                        AddChild(historyNode, "EditDate", FormatDate(history.EditDate));
                        // WriteValue writes nothing for a null value, so a null value round-trips
                        // as a missing child.
                        WriteValue(historyNode, "OriginalValue", history.OriginalValue);
                        WriteValue(historyNode, "AfterValue", history.AfterValue);
                        WriteValue(historyNode, "AdditionalValue", history.AdditionalValue);
                    }
                }
            }
        }

        public DssLicenseID LicenseID
        {
            // A missing or unreadable license reads as DssLicenseID.Unknown.
            get { return this.GetEnum("LicenseID", DssLicenseID.Unknown); }
            set { this.SetText("LicenseID", value.ToString()); }
        }

        public string AuthorID
        {
            get { return this.GetText("AuthorID"); }
            set { this.SetText("AuthorID", value); }
        }

        public DssObjectWord ObjectWord
        {
            get { return this.GetEnum("ObjectWord", DssObjectWord.Unknown); }
            set { this.SetText("ObjectWord", value.ToString()); }
        }

        public string OriginalLocation
        {
            get { return this.GetText("OriginalLocation"); }
            set { this.SetText("OriginalLocation", value); }
        }

        public bool IsLocked
        {
            get { return this.GetBool("IsLocked"); }
            set { this.SetBool("IsLocked", value); }
        }

        public string TypistID
        {
            get { return this.GetText("TypistID"); }
            set { this.SetText("TypistID", value); }
        }

        public DssQualityDetail QualityDetail
        {
            get
            {
                // The getter never returns null: a missing element gives a freshly constructed
                // DssQualityDetail with that type's own defaults.
                DssQualityDetail detail = new DssQualityDetail();
                XmlNode node = this.GetNode("QualityDetail");
                if (node != null)
                {
                    detail.Quality = ParseEnum(ChildText(node, "Quality"), DssQuality.Unknown);
                    detail.Channels = ParseInt(ChildText(node, "Channels"));
                    detail.SamplesPerSec = ParseInt(ChildText(node, "SamplesPerSec"));
                    detail.BitsPerSec = ParseInt(ChildText(node, "BitsPerSec"));
                    detail.BitsPerSample = ParseInt(ChildText(node, "BitsPerSample"));
                }
                return detail;
            }
            set
            {
                // create is always true here, so this element is always written, unlike the other
                // structured properties.
                XmlElement node = this.NewNode("QualityDetail", true);
                AddChild(node, "Quality", value.Quality.ToString());
                AddChild(node, "Channels", value.Channels.ToString(CultureInfo.InvariantCulture));
                AddChild(node, "SamplesPerSec", value.SamplesPerSec.ToString(CultureInfo.InvariantCulture));
                AddChild(node, "BitsPerSec", value.BitsPerSec.ToString(CultureInfo.InvariantCulture));
                AddChild(node, "BitsPerSample", value.BitsPerSample.ToString(CultureInfo.InvariantCulture));
            }
        }

        public string Notes
        {
            get { return this.GetText("Notes"); }
            set { this.SetText("Notes", value); }
        }

        public int PlaybackPosition
        {
            get { return this.GetInt("PlaybackPosition"); }
            set { this.SetInt("PlaybackPosition", value); }
        }

        public bool RecognitionDone
        {
            get { return this.GetBool("RecognitionDone"); }
            set { this.SetBool("RecognitionDone", value); }
        }

        public bool IsAdaptationData
        {
            get { return this.GetBool("IsAdaptationData"); }
            set { this.SetBool("IsAdaptationData", value); }
        }

        public uint TranscriptionDuration
        {
            get
            {
                uint duration;
                // Negative or non-numeric text does not parse as uint and reads as 0.
                return uint.TryParse(this.GetText("TranscriptionDuration"), NumberStyles.Integer, CultureInfo.InvariantCulture, out duration) ? duration : 0;
            }
            set { this.SetText("TranscriptionDuration", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// 返信時の暗号化の設定 (無ければ null)
        /// </summary>
        public ReplyEncryption RoutingAttribute
        {
            get
            {
                XmlNode node = this.GetNode("RoutingAttribute");
                if (node == null)
                {
                    return null;
                }
                // EncryptionType falls back to NoUse when missing or unreadable; Password is null
                // when its child is missing and empty when the child is empty.
                return new ReplyEncryption(ParseEnum(ChildText(node, "EncryptionType"), ReplyEncryption.EncryptionPlace.NoUse), ChildText(node, "Password"));
            }
            set
            {
                // A null value removes the element, so reading it back gives null.
                XmlElement node = this.NewNode("RoutingAttribute", value != null);
                if (node != null)
                {
                    AddChild(node, "EncryptionType", value.EncryptionType.ToString());
                    AddChild(node, "Password", value.Password);
                }
            }
        }

        public string EncryptedLocation
        {
            get { return this.GetText("EncryptedLocation"); }
            set { this.SetText("EncryptedLocation", value); }
        }

        public int RebuildManagefile
        {
            get { return this.GetInt("RebuildManagefile"); }
            set { this.SetInt("RebuildManagefile", value); }
        }

        #endregion

        #region WorkItem

        /// <summary>
        /// 管理ファイルの内容からワークアイテムを作る (管理ファイルに無い項目は既定値のまま)
        /// </summary>
        private WorkItemProperties ToWorkItem()
        {
            // The work item is created with ObjectKind, which falls back to the constructor's kind
            // when the file has no such element.
            WorkItemProperties workItem = new WorkItemProperties(this.ObjectKind);
            // Each value is copied only when its element exists, because the getters return 0,
            // false, null or MinValue for a missing element, which would overwrite the defaults
            // WorkItemProperties gives itself.
            if (this.GetNode("FolderPath") != null) workItem.FolderPath = this.FolderPath;
            if (this.GetNode("FileName") != null) workItem.FileName = this.FileName;
            if (this.GetNode("FileFormat") != null) workItem.FileFormat = this.FileFormat;
            if (this.GetNode("GUID") != null) workItem.GUID = this.GUID;
            if (this.GetNode("PriorityLevel") != null) workItem.PriorityLevel = this.PriorityLevel;
            if (this.GetNode("PriorityStatus") != null) workItem.PriorityStatus = this.PriorityStatus;
            if (this.GetNode("VoiceRecognition") != null) workItem.VoiceRecognition = this.VoiceRecognition;
            // The three deliveries exclude each other in the work item, so only the one stored
            // is set.
            if (this.GetNode("SendReservationInfo") != null) workItem.SendReservationInfo = this.SendReservationInfo;
            if (this.GetNode("LastSentInfo") != null) workItem.LastSentInfo = this.LastSentInfo;
            if (this.GetNode("ReceiveInfo") != null) workItem.ReceiveInfo = this.ReceiveInfo;
            if (this.GetNode("IsEncrypted") != null) workItem.IsEncrypted = this.IsEncrypted;
            if (this.GetNode("InstructionCommentName") != null) workItem.InstructionCommentName = this.InstructionCommentName;
            if (this.GetNode("WorkTypeID") != null) workItem.WorkTypeID = this.WorkTypeID;
            if (this.GetNode("CreatedDate") != null) workItem.CreatedDate = this.CreatedDate;
            if (this.GetNode("CompletedDate") != null) workItem.CompletedDate = this.CompletedDate;
            if (this.GetNode("DownloadDate") != null) workItem.DownloadDate = this.DownloadDate;
            if (this.GetNode("DeletedDate") != null) workItem.DeletedDate = this.DeletedDate;
            if (this.GetNode("BackupDate") != null) workItem.BackupDate = this.BackupDate;
            if (this.GetNode("DictationProcess") != null) workItem.DictationProcess = this.DictationProcess;
            if (this.GetNode("DictationStatus") != null) workItem.DictationStatus = this.DictationStatus;
            if (this.GetNode("RecordingTime") != null) workItem.RecordingTime = this.RecordingTime;
            if (this.GetNode("FileSize") != null) workItem.FileSize = this.FileSize;
            if (this.GetNode("OptionItemData") != null) workItem.OptionItemData = this.OptionItemData;
            if (this.GetNode("IndexMark") != null) workItem.IndexMark = this.IndexMark;
            if (this.GetNode("TranscriptionStartedDate") != null) workItem.TranscriptionStartedDate = this.TranscriptionStartedDate;
            if (this.GetNode("TranscriptionCompletedDate") != null) workItem.TranscriptionCompletedDate = this.TranscriptionCompletedDate;
            if (this.GetNode("ForwardDate") != null) workItem.ForwardDate = this.ForwardDate;
            if (this.GetNode("LastMovedDate") != null) workItem.LastMovedDate = this.LastMovedDate;
            if (this.GetNode("JobNumber") != null) workItem.JobNumber = this.JobNumber;
            if (this.GetNode("VerbalComment") != null) workItem.VerbalComment = this.VerbalComment;
            if (this.GetNode("Location") != null) workItem.Location = this.Location;
            if (this.GetNode("LinkFilePath") != null) workItem.LinkFilePath = this.LinkFilePath;
            if (this.GetNode("VRWorkDoc") != null) workItem.VRWorkDoc = this.VRWorkDoc;
            if (this.GetNode("Author") != null) workItem.Author = this.Author;
            if (this.GetNode("Transcriptionist") != null) workItem.Transcriptionist = this.Transcriptionist;
            if (this.GetNode("EditHistory") != null) workItem.EditHistory = this.EditHistory;
            if (this.GetNode("LicenseID") != null) workItem.LicenseID = this.LicenseID;
            if (this.GetNode("AuthorID") != null) workItem.AuthorID = this.AuthorID;
            if (this.GetNode("ObjectWord") != null) workItem.ObjectWord = this.ObjectWord;
            if (this.GetNode("OriginalLocation") != null) workItem.OriginalLocation = this.OriginalLocation;
            if (this.GetNode("IsLocked") != null) workItem.IsLocked = this.IsLocked;
            if (this.GetNode("TypistID") != null) workItem.TypistID = this.TypistID;
            if (this.GetNode("QualityDetail") != null) workItem.QualityDetail = this.QualityDetail;
            if (this.GetNode("Notes") != null) workItem.Notes = this.Notes;
            if (this.GetNode("PlaybackPosition") != null) workItem.PlaybackPosition = this.PlaybackPosition;
            if (this.GetNode("RecognitionDone") != null) workItem.RecognitionDone = this.RecognitionDone;
            if (this.GetNode("IsAdaptationData") != null) workItem.IsAdaptationData = this.IsAdaptationData;
            if (this.GetNode("TranscriptionDuration") != null) workItem.TranscriptionDuration = this.TranscriptionDuration;
            // The XML name RoutingAttribute maps to the work item's ReplyEncryption; FromWorkItem
            // maps it back the same way.
            if (this.GetNode("RoutingAttribute") != null) workItem.ReplyEncryption = this.RoutingAttribute;
            if (this.GetNode("EncryptedLocation") != null) workItem.EncryptedLocation = this.EncryptedLocation;
            if (this.GetNode("RebuildManagefile") != null) workItem.RebuildManagefile = this.RebuildManagefile;
            return workItem;
        }

        /// <summary>
        /// ワークアイテムの全情報を書き込む
        /// </summary>
        private void FromWorkItem(WorkItemProperties workItem)
        {
            // Every property is written; reference values that are null remove their element, so a
            // null field in the work item leaves no element and is skipped by ToWorkItem on the
            // next load.
            this.ObjectKind = workItem.ObjectKind;
            // Each setter goes through NewNode, which creates the document and root on first use
            // through GetRoot, so the element order in a rebuilt file follows this sequence.
            this.FolderPath = workItem.FolderPath;
            this.FileName = workItem.FileName;
            this.FileFormat = workItem.FileFormat;
            this.GUID = workItem.GUID;
            this.PriorityLevel = workItem.PriorityLevel;
            this.PriorityStatus = workItem.PriorityStatus;
            this.VoiceRecognition = workItem.VoiceRecognition;
            // All three deliveries are assigned; the ones that are null leave no element.
            this.SendReservationInfo = workItem.SendReservationInfo;
            this.LastSentInfo = workItem.LastSentInfo;
            this.ReceiveInfo = workItem.ReceiveInfo;
            this.IsEncrypted = workItem.IsEncrypted;
            this.InstructionCommentName = workItem.InstructionCommentName;
            this.WorkTypeID = workItem.WorkTypeID;
            this.CreatedDate = workItem.CreatedDate;
            this.CompletedDate = workItem.CompletedDate;
            this.DownloadDate = workItem.DownloadDate;
            this.DeletedDate = workItem.DeletedDate;
            this.BackupDate = workItem.BackupDate;
            this.DictationProcess = workItem.DictationProcess;
            this.DictationStatus = workItem.DictationStatus;
            this.RecordingTime = workItem.RecordingTime;
            this.FileSize = workItem.FileSize;
            this.OptionItemData = workItem.OptionItemData;
            this.IndexMark = workItem.IndexMark;
            this.TranscriptionStartedDate = workItem.TranscriptionStartedDate;
            this.TranscriptionCompletedDate = workItem.TranscriptionCompletedDate;
            this.ForwardDate = workItem.ForwardDate;
            this.LastMovedDate = workItem.LastMovedDate;
            this.JobNumber = workItem.JobNumber;
            this.VerbalComment = workItem.VerbalComment;
            this.Location = workItem.Location;
            this.LinkFilePath = workItem.LinkFilePath;
            this.VRWorkDoc = workItem.VRWorkDoc;
            this.Author = workItem.Author;
            this.Transcriptionist = workItem.Transcriptionist;
            this.EditHistory = workItem.EditHistory;
            this.LicenseID = workItem.LicenseID;
            this.AuthorID = workItem.AuthorID;
            this.ObjectWord = workItem.ObjectWord;
            this.OriginalLocation = workItem.OriginalLocation;
            this.IsLocked = workItem.IsLocked;
            this.TypistID = workItem.TypistID;
            // QualityDetail is always written, whatever its content.
            this.QualityDetail = workItem.QualityDetail;
            this.Notes = workItem.Notes;
            this.PlaybackPosition = workItem.PlaybackPosition;
            this.RecognitionDone = workItem.RecognitionDone;
            this.IsAdaptationData = workItem.IsAdaptationData;
            this.TranscriptionDuration = workItem.TranscriptionDuration;
            this.RoutingAttribute = workItem.ReplyEncryption;
            this.EncryptedLocation = workItem.EncryptedLocation;
            this.RebuildManagefile = workItem.RebuildManagefile;
        }

        #endregion

        #region Nodes

        /// <summary>
        /// ルートノードを取得する (ドキュメントが無ければ作る)
        /// </summary>
        private XmlElement GetRoot()
        {
            // A missing document, or one without a root, is replaced whole with a new one carrying
            // a UTF-8 XML declaration and an empty DictationInfo root.
            if (this.myXmlDocument == null || this.myXmlDocument.DocumentElement == null)
            {
                this.myXmlDocument = new XmlDocument();
                this.myXmlDocument.AppendChild(this.myXmlDocument.CreateXmlDeclaration("1.0", "utf-8", null));
                this.myXmlDocument.AppendChild(this.myXmlDocument.CreateElement(XTAG_ROOT));
            }
            // Never null after the branch above.
            return this.myXmlDocument.DocumentElement;
        }

        private XmlNode GetNode(string name)
        {
            // Unlike GetRoot this never creates a document, so reading properties of a fresh
            // object has no side effect.
            if (this.myXmlDocument == null || this.myXmlDocument.DocumentElement == null)
            {
                return null;
            }
            // The name is used as a relative XPath, so only a direct child of the root with that
            // name is found, and the first one wins when there are duplicates.
            return this.myXmlDocument.DocumentElement.SelectSingleNode(name);
        }

        /// <summary>
        /// 指定した項目を空のノードで作り直す。create が false なら項目を取り除いて null を返す。
        /// </summary>
        private XmlElement NewNode(string name, bool create)
        {
            // GetRoot may create the document here, so even a removal on a fresh object leaves an
            // empty root behind.
            XmlElement root = this.GetRoot();
            XmlNode oldNode = root.SelectSingleNode(name);
            XmlElement newNode = create ? this.myXmlDocument.CreateElement(name) : null;
            // Replacing in place keeps the element's position among its siblings: with children A,
            // B, C, setting B puts the new B in the middle, where removing and appending would
            // give A, C, B.
            if (oldNode != null && newNode != null)
            {
                root.ReplaceChild(newNode, oldNode);
            }
            else if (oldNode != null)
            {
                // With create false an existing element is removed; when neither an old nor a new
                // element exists nothing changes.
                root.RemoveChild(oldNode);
            }
            else if (newNode != null)
            {
                // A new element with no previous one goes to the end of the root.
                root.AppendChild(newNode);
            }
            // The returned element is empty for the caller to fill with text or children; null
            // means the item is now absent.
            return newNode;
        }

        private static XmlElement AddChild(XmlNode parent, string name, string text)
        {
            // The child is created through the parent's owner document so that it belongs to the
            // same document and can be appended.
            XmlElement child = parent.OwnerDocument.CreateElement(name);
            // Null text leaves the element empty, and ChildText reads it back as an empty string,
            // not null.
            if (text != null)
            {
                child.InnerText = text;
            }
            parent.AppendChild(child);
            return child;
        }

        private static string ChildText(XmlNode parent, string name)
        {
            XmlNode child = parent.SelectSingleNode(name);
            // Null only when the child is missing; an empty child gives an empty string.
            return child == null ? null : child.InnerText;
        }

        /// <summary>
        /// 項目の文字値 (項目が無ければ null)
        /// </summary>
        private string GetText(string name)
        {
            XmlNode node = this.GetNode(name);
            // Null for a missing element; for an element with children, InnerText joins the text
            // of all descendants.
            return node == null ? null : node.InnerText;
        }

        /// <summary>
        /// 項目の文字値を設定する (null なら項目を取り除く)
        /// </summary>
        private void SetText(string name, string value)
        {
            // Null removes the item; any other value, an empty string included, rewrites it as a
            // single text element.
            XmlElement node = this.NewNode(name, value != null);
            if (node != null)
            {
                node.InnerText = value;
            }
        }

        private int GetInt(string name)
        {
            // A missing element gives ParseInt(null), which is 0.
            return ParseInt(this.GetText(name));
        }

        private void SetInt(string name, int value)
        {
            this.SetText(name, value.ToString(CultureInfo.InvariantCulture));
        }

        private bool GetBool(string name)
        {
            bool value;
            // bool.TryParse accepts "true" or "false" in any case with surrounding white space;
            // anything else, or a missing element, gives false.
            return bool.TryParse(this.GetText(name), out value) && value;
        }

        private void SetBool(string name, bool value)
        {
            // Lowercase literals, which are what GetDelivery's Failed check compares against.
            this.SetText(name, value ? "true" : "false");
        }

        private DateTime GetDate(string name)
        {
            return ParseDate(this.GetText(name));
        }

        private void SetDate(string name, DateTime value)
        {
            // MinValue becomes an empty string, so the element is kept but left empty.
            this.SetText(name, FormatDate(value));
        }

        private T GetEnum<T>(string name, T defaultValue) where T : struct
        {
            return ParseEnum(this.GetText(name), defaultValue);
        }

        private Delivery GetDelivery(string name)
        {
            // A delivery written as null has no element and reads back as null.
            XmlNode node = this.GetNode(name);
            if (node == null)
            {
                return null;
            }
            Delivery delivery = new Delivery();
            // A missing or empty DelivDate gives MinValue.
            delivery.DelivDate = ParseDate(ChildText(node, "DelivDate"));
            delivery.SourceFolderPath = ChildText(node, "SourceFolderPath");
            // Only the exact text "true", which SetDelivery writes, counts; a missing child or any
            // other text gives false.
            delivery.Failed = ChildText(node, "Failed") == "true";
            XmlNode mailNode = node.SelectSingleNode("EMail");
            if (mailNode != null)
            {
                EMailData mail = new EMailData();
                // ProfileID is parsed as an int and cast to uint; a missing or unreadable value
                // gives 0.
                mail.ProfileID = (uint)ParseInt(ChildText(mailNode, "ProfileID"));
                mail.Profile = ChildText(mailNode, "Profile");
                // Missing address lists become empty strings before splitting, so SplitString is
                // never given null.
                mail.To = EMailAddressList.SplitString(ChildText(mailNode, "To") ?? string.Empty);
                mail.Cc = EMailAddressList.SplitString(ChildText(mailNode, "Cc") ?? string.Empty);
                mail.Bcc = EMailAddressList.SplitString(ChildText(mailNode, "Bcc") ?? string.Empty);
                mail.From = ChildText(mailNode, "From");
                mail.Subject = ChildText(mailNode, "Subject");
                mail.Body = ChildText(mailNode, "Body");
                Guid guid;
                // A missing or unreadable mail Guid gives Guid.Empty.
                mail.Guid = Guid.TryParse(ChildText(mailNode, "Guid"), out guid) ? guid : Guid.Empty;
                delivery.EMail = mail;
            }
            XmlNode ftpNode = node.SelectSingleNode("FTP");
            if (ftpNode != null)
            {
                FTPData ftp = new FTPData();
                // A new profile list is always created and filled from the ';'-separated Profiles
                // text.
                ftp.Profiles = new FTPProfileList();
                ftp.Profiles.SplitString(';', ChildText(ftpNode, "Profiles") ?? string.Empty);
                // ProfileID is read only when at least one profile was parsed; otherwise it keeps
                // the value a new FTPData starts with.
                if (ftp.Profiles.Count > 0)
                {
                    ftp.ProfileID = (uint)ParseInt(ChildText(ftpNode, "ProfileID"));
                }
                delivery.FTP = ftp;
            }
            return delivery;
        }

        private void SetDelivery(string name, Delivery value)
        {
            // A null delivery removes the element and writes nothing else.
            XmlElement node = this.NewNode(name, value != null);
            if (node == null)
            {
                return;
            }
            // The children are written in a fixed order, and GetDelivery finds them by name.
            AddChild(node, "DelivDate", FormatDate(value.DelivDate));
            AddChild(node, "SourceFolderPath", value.SourceFolderPath);
            AddChild(node, "Failed", value.Failed ? "true" : "false");
            if (value.EMail != null)
            {
                XmlElement mailNode = AddChild(node, "EMail", null);
                AddChild(mailNode, "ProfileID", value.EMail.ProfileID.ToString(CultureInfo.InvariantCulture));
                AddChild(mailNode, "Profile", value.EMail.Profile);
                // Address lists are serialised by their own SaveXML, and a null list gives an
                // empty child, which GetDelivery reads back as an empty string before splitting.
                AddChild(mailNode, "To", value.EMail.To == null ? null : value.EMail.To.SaveXML());
                AddChild(mailNode, "Cc", value.EMail.Cc == null ? null : value.EMail.Cc.SaveXML());
                AddChild(mailNode, "Bcc", value.EMail.Bcc == null ? null : value.EMail.Bcc.SaveXML());
                AddChild(mailNode, "From", value.EMail.From);
                AddChild(mailNode, "Subject", value.EMail.Subject);
                AddChild(mailNode, "Body", value.EMail.Body);
                // The mail Guid is written in the "D" form, matching the Guid.TryParse above.
                AddChild(mailNode, "Guid", value.EMail.Guid.ToString("D"));
            }
            if (value.FTP != null)
            {
                XmlElement ftpNode = AddChild(node, "FTP", null);
                AddChild(ftpNode, "ProfileID", value.FTP.ProfileID.ToString(CultureInfo.InvariantCulture));
                // ProfileID is written whenever FTP is present, but GetDelivery reads it back only
                // when the profile list is not empty.
                AddChild(ftpNode, "Profiles", value.FTP.Profiles == null ? null : value.FTP.Profiles.SaveXML());
            }
        }

        private static UserInfo ReadUserInfo(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            // A missing HostName or UserName child gives null for that part.
            return new UserInfo(ChildText(node, "HostName"), ChildText(node, "UserName"));
        }

        private static void WriteUserInfo(XmlElement node, UserInfo value)
        {
            // NewNode returns null for a null user, and EditHistory creates an Editor element only
            // for a non-null editor, so either check alone would skip a missing element.
            if (node != null && value != null)
            {
                AddChild(node, "HostName", value.HostName);
                AddChild(node, "UserName", value.UserName);
            }
        }

        /// <summary>
        /// 編集履歴の値を書き込む: 型の名前 (数値・文字列・日時などの型、または列挙型) と文字値
        /// </summary>
        private static void WriteValue(XmlElement parent, string name, object value)
        {
            // A null value writes nothing, and ReadValue returns null for the missing child.
            if (value == null)
            {
                return;
            }
            Type type = value.GetType();
            // A DateTime uses FormatDate so that it round-trips through ParseDate; other values go
            // through Convert.ToString with the invariant culture, so 1.5 gives "1.5" in every
            // locale.
            string text = (value is DateTime) ? FormatDate((DateTime)value) : Convert.ToString(value, CultureInfo.InvariantCulture);
            XmlElement node = AddChild(parent, name, text);
            // The type attribute is an enum's full name, or else the TypeCode name: 5 gives text
            // "5" and type "Int32", a string gives "String", and a Guid, whose TypeCode is Object,
            // gives "Object".
            node.SetAttribute("type", type.IsEnum ? type.FullName : Type.GetTypeCode(type).ToString());
        }

        /// <summary>
        /// 編集履歴の値を読む。列挙型はこのライブラリの列挙型に限り、それ以外の型は文字値のまま。
        /// </summary>
        private static object ReadValue(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            string text = node.InnerText;
            // A missing type attribute is treated as a string.
            string typeName = node.Attributes["type"] == null ? null : node.Attributes["type"].Value;
            TypeCode typeCode;
            // Strings and untyped values come back as text unchanged.
            if (typeName == null || typeName == TypeCode.String.ToString())
            {
                return text;
            }
            // DateTime is checked before the general TypeCode branch so that the value is parsed
            // with DATE_FORMAT; empty text gives MinValue.
            if (typeName == TypeCode.DateTime.ToString())
            {
                return ParseDate(text);
            }
            // A TypeCode name such as "Int32" or "Boolean" is converted with ChangeType; Object,
            // DBNull and Empty are excluded, so "Object" falls through to the type lookup below.
            if (Enum.TryParse(typeName, out typeCode) && typeCode != TypeCode.Object && typeCode != TypeCode.DBNull && typeCode != TypeCode.Empty)
            {
                try
                {
                    return Convert.ChangeType(text, typeCode, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // Text that does not fit its type, for example "abc" typed Int32, comes back
                    // as the raw string instead of throwing.
                    return text;
                }
            }
            // Any other type name is looked up only in this class's own assembly, so an enum from
            // another assembly is not found and its value stays text.
            Type enumType = typeof(DictationXML).Assembly.GetType(typeName);
            if (enumType != null && enumType.IsEnum)
            {
                try
                {
                    // Member names are matched ignoring case; if parsing fails, the value falls
                    // through to plain text.
                    return Enum.Parse(enumType, text, true);
                }
                catch (Exception)
                {
                }
            }
            // This is the last fallback, the raw text, reached for example by a value typed
            // "Object" such as a Guid.
            return text;
        }

        #endregion

        #region Conversion

        private static int ParseInt(string text)
        {
            int value;
            // Null, empty, non-numeric or out-of-range text gives 0, so "12" gives 12 but
            // "3000000000" gives 0.
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static T ParseEnum<T>(string text, T defaultValue) where T : struct
        {
            T value;
            // Names match case-insensitively, and Enum.TryParse also accepts numeric text, so "2"
            // yields the value 2 even when no member has that value; null or empty text gives
            // defaultValue.
            return (!string.IsNullOrEmpty(text) && Enum.TryParse(text, true, out value)) ? value : defaultValue;
        }

        /// <summary>
        /// 時刻：時刻型＞文字形式(xml) (MinValue は空文字)
        /// </summary>
        private static string FormatDate(DateTime dateTime)
        {
            // The format keeps milliseconds but no time zone or Kind, so a local and a UTC time
            // with the same clock reading are written the same.
            return dateTime == DateTime.MinValue ? string.Empty : dateTime.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 時刻：文字形式(xml)＞時刻型 (解析できなければ MinValue)
        /// </summary>
        private static DateTime ParseDate(string text)
        {
            DateTime value;
            // Only text in exactly DATE_FORMAT is accepted, so a value without milliseconds
            // becomes MinValue; a parsed value has Kind Unspecified.
            return DateTime.TryParseExact(text, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
        }

        private static string GetFileNamePart(string path)
        {
            // The last separator of either kind counts, so "Work/Sub\A0001.DS2" splits at the
            // backslash.
            int index = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            // With no separator the index is -1, and the whole path is returned as the file name.
            return path.Substring(index + 1);
        }

        private static string GetFolderPart(string path)
        {
            int index = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            // Without a separator the folder is empty; the trailing separator is left out, so
            // "Work\A0001.DS2" gives "Work".
            return index < 0 ? string.Empty : path.Substring(0, index);
        }

        #endregion
    }
}
