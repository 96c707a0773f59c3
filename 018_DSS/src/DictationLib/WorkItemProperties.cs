/*
 * Holds the attributes of one work item (file location, format, priority, delivery records,
 * encryption, dates, users, audio quality and recognition flags) as fields behind read/write
 * properties, and the class is serializable. The copy constructor rebuilds an item by passing each
 * source property through the setters. It then joins folder and file name into an identifier
 * string and stores that string's hash as the object ID. CompairItemsToManagedItem checks two
 * instances attribute by attribute and reports whether any compared one differs. Some setters
 * carry side rules: the three delivery records exclude one another, FileName resets the edited
 * name, VRWorkDoc is rewritten into UNC form through the Windows shell and network APIs, and
 * IsLocked and IsEncrypted map onto kind-specific or enum-backed fields.
 */
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace DSS.DictationLib
{
    /// <summary>
    /// ファイル属性
    /// </summary>
    [Serializable]
    public class WorkItemProperties : IWorkItem
    {
        /// <summary>
        /// ファイル作成、更新日時
        /// </summary>
        [Serializable]
        public struct DSS_FILETIME
        {
            /// <summary>
            /// 最終更新日時（上位ビット）
            /// </summary>
            public int dwHighDateTime;
            /// <summary>
            /// 最終更新日時（下位ビット）
            /// </summary>
            public int dwLowDateTime;
        };
        #region field

        /// <summary>
        /// XMLライブラリ
        /// </summary>
        protected string xml;

        /// <summary>
        /// 操作対象の種類
        /// </summary>
        protected readonly WorkItemKind objectKind = WorkItemKind.Dictation;

        /// <summary>
        /// Hash of idString. It is assigned only in the copy constructor, so items built with the
        /// other two constructors keep 0, and so does a copy whose folder or file name is empty.
        /// </summary>
        private int objectID;

        /// <summary>
        /// Folder path and file name joined by GetHashKey. It is assigned only in the copy
        /// constructor and is null there when either part is empty. Two different items can share
        /// the same hash in objectID, but never this string.
        /// </summary>
        private string idString;

        /// <summary>
        /// 最終更新日時
        /// </summary>
        protected DSS_FILETIME lastWriteTimeOfFile;

        /// <summary>
        /// 管理ファイルの最終更新日時
        /// </summary>
        protected DSS_FILETIME lastWriteTimeOfManagedFile;

        /// <summary>
        /// ファイル名
        /// </summary>
        protected string fileName;

        /// <summary>
        /// フォルダパス
        /// </summary>
        protected string folderPath;

        /// <summary>
        /// フォーマット
        /// </summary>
        protected DssFileFormat fileFormat;

        /// <summary>
        /// GUID
        /// </summary>
        protected Guid myGUID;

        /// <summary>
        /// 優先ナンバー
        /// </summary>
        protected int priorityLevel;

        /// <summary>
        /// 通常、急ぎ、大至急
        /// </summary>
        protected DssPriorityStatus priorityStatus;

        /// <summary>
        /// 音声認識
        /// </summary>
        protected bool voiceRecognition;

        /// <summary>
        /// Operation only: 送信予約情報
        /// </summary>
        protected Delivery sendReservationInfo;

        /// <summary>
        /// Operation only: 最終送信情報
        /// </summary>
        protected Delivery lastSentInfo;

        /// <summary>
        /// 受信情報
        /// </summary>
        protected Delivery receiveInfo;

        /// <summary>
        /// 受信暗号情報
        /// </summary>
        protected ReplyEncryption routingAttribute = new ReplyEncryption();

        /// <summary>
        /// 暗号状態
        /// </summary>
        protected DssEncryptStatus encryptedStatus;

        /// <summary>
        /// 暗号化パスワード
        /// </summary>
        protected string encryptionPassword;

        /// <summary>
        /// インストラクション、コメント
        /// </summary>
        protected string instructionCommentName;

        /// <summary>
        /// 標準業務コード
        /// </summary>
        protected string workTypeID;

        /// <summary>
        /// 作成日時
        /// </summary>
        protected DateTime createdDate;

        /// <summary>
        /// 完了日付
        /// </summary>
        protected DateTime completedDate;

        /// <summary>
        /// ダウンロード日時
        /// </summary>
        protected DateTime downloadDate;

        /// <summary>
        /// ゴミバケツに入れた日時
        /// </summary>
        protected DateTime deletedDate;

        /// <summary>
        /// バックアップした日時
        /// </summary>
        protected DateTime backupDate;

        /// <summary>
        /// 検聴処理	
        /// </summary>
        protected DictationProcess dictationProcess = DictationProcess.Unknown;

        /// <summary>
        /// 検聴状態
        /// </summary>
        protected DictationStatus dictationStatus = DictationStatus.Unknown;

        /// <summary>
        /// 録音時間（ミリ秒）
        /// </summary>
        protected int recordingTime;

        /// <summary>
        /// ファイルサイズ（バイト）
        /// </summary>
        protected long fileSize;

        /// <summary>
        /// オプション項目
        /// </summary>
        protected Queue<DssOptionItem> optioinItem;

        /// <summary>
        /// インデックスマーク
        /// </summary>
        protected List<int> indexMark;

        /// <summary>
        /// タイピスト作業開始日時
        /// </summary>
        protected DateTime transcriptionStartedDate;

        /// <summary>
        /// タイピスト作業終了日時
        /// </summary>
        protected DateTime transcriptionCompletedDate;

        /// <summary>
        /// リンクファイルパス
        /// </summary>
        protected string linkFilePath;

        /// <summary>
        /// VR作業ドキュメント
        /// </summary>
        protected string vrWorkDoc;

        /// <summary>
        /// 録音者
        /// </summary>
        protected UserInfo author;

        /// <summary>
        /// タイピスト
        /// </summary>
        protected UserInfo transcriptionist;

        /// <summary>
        /// 編集履歴
        /// </summary>
        protected Queue<EditJobHistory> editHistory;

        /// <summary>
        /// 口述ライセンスID
        /// </summary>
        protected DssLicenseID licenseID;

        /// <summary>
        /// 録音者ライセンスID
        /// </summary>
        protected string authorID;

        /// <summary>
        /// オブジェクトタイプを表すワード
        /// </summary>
        protected DssObjectWord objectWord;

        /// <summary>
        /// 代理録音した場合の元の格納場所
        /// </summary>
        protected string originalLocation;

        /// <summary>
        /// 作業禁止フラグ
        /// </summary>
        protected DssAttributeFlag attributeFlag;

        /// <summary>
        /// 読み取り専用
        /// </summary>
        protected bool readOnly;

        /// <summary>
        /// タイピストライセンスID
        /// </summary>
        protected string typistID;

        /// <summary>
        /// 音声品質
        /// </summary>
        protected DssQualityDetail qualityDetail;

        /// <summary>
        /// 備考
        /// </summary>
        protected string notes;

        /// <summary>
        /// 再生位置
        /// </summary>
        protected int playbackPosition;

        /// <summary>
        /// オフライン処理用タイピスト
        /// </summary>
        protected UserInfo offlineTranscriptionist;

        /// <summary>
        /// 転送起動日時
        /// </summary>
        protected DateTime forwardDate;

        /// <summary>
        /// 最終移動日時
        /// </summary>
        protected DateTime lastMovedDate;

        /// <summary>
        /// ジョブ番号
        /// </summary>
        protected int jobNumber;

        /// <summary>
        /// 再生位置ごとのコメントのリスト
        /// </summary>
        public List<DssVerbalComment> verbalComment;

        /// <summary>
        /// オブジェクトの所属（Operation only）
        /// </summary>
        protected LocationStatus locationStatus;

        /// <summary>
        /// 本体から読み込めなかったオブジェクト
        /// </summary>
        protected bool overdue = false;


        /// <summary>
        /// Counter exposed through RebuildManagefile. It starts at 0, the copy constructor copies
        /// it, and CompairItemsToManagedItem ignores it.
        /// </summary>
        protected int rebuildManagefile = 0;

        /// <summary>
        /// Starts as an empty string rather than null. It is copied by the copy constructor but not
        /// checked by CompairItemsToManagedItem.
        /// </summary>
        protected string encryptedLocation = string.Empty;

        /// <summary>
        /// 認識変換済みかどうか
        /// </summary>
        protected bool recognitionDone;

        /// <summary>
        /// 、認識用データかどうか(音声認識)
        /// </summary>
        protected bool adaptationData;

        /// <summary>
        /// 編集後のファイル名。編集されていない時はnull。
        /// </summary>
        protected string editedFileName = string.Empty;

        /// <summary>
        /// 自動音声認識処理を行うかどうか。
        /// </summary>
        private bool enablesAutoVoiceRecognition = true;
        #endregion

        /// <summary>
        /// 指し示す先が共有ドライブのパスかどうか
        /// </summary>
        /// <param name="pszPath">パス名</param>
        /// <returns>TRUE: 共有ドライブの中　FALSE: 共有ドライブの中ではない</returns>
        [DllImport("shlwapi.dll",
            CharSet = CharSet.Auto,
            SetLastError = true)]
        private static extern bool PathIsNetworkPath(
            [MarshalAs(UnmanagedType.LPTStr)] string pszPath);
        /// <summary>
        /// ネットワークのパスを取得
        /// </summary>
        /// <param name="localName">ドライブ名</param>
        /// <param name="remoteName">割り当てたUNC名</param>
        /// <param name="length">remoteNameのバイト</param>
        /// <returns>0:成功</returns>
        [DllImport("mpr.dll",
            CharSet = CharSet.Auto)]
        private static extern int WNetGetConnection(
            [MarshalAs(UnmanagedType.LPTStr)] string localName,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
            ref int length);
        /// <summary>
        /// XMLライブラリ
        /// </summary>
        public System.Xml.XmlDocument XmlDoc
        {
            // Parses the stored text into a new document on every read. Changes made to the
            // returned document do not affect this item until the document is assigned back. A
            // null or empty string yields null, and malformed text makes LoadXml throw an
            // XmlException.
            get
            {
                XmlDocument ret = null;
                if (string.IsNullOrEmpty(xml) == false)
                {
                    ret = new System.Xml.XmlDocument();
                    ret.LoadXml(xml);
                }
                return ret;
            }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the stored text.
                // Otherwise only the document's InnerXml string is kept, not the document object.
                if (value != null)
                {
                    xml = value.InnerXml;
                }
            }
        }

        /// <summary>
        /// Converts a path on a mapped drive into its UNC form, then passes the result, converted
        /// or not, through FolderPathPlastic. Example: for "Z:\work\a.doc" with Z: mapped to
        /// "\\host\share", the drive "Z:" is looked up, a separator is appended, and the first
        /// three characters "Z:\" are removed from the rest. That gives "\\host\share\work\a.doc".
        /// A path that PathIsNetworkPath rejects keeps its text up to the final call.
        /// </summary>
        private string GetUNCPath(string NetworkPath)
        {
            string _ret = NetworkPath;

            try
            {
                if (PathIsNetworkPath(_ret))
                {
                    // Keeps the drive letter and colon. The Remove(0, 3) below drops exactly three
                    // characters, so the code expects a "X:\" prefix.
                    string _drive = NetworkPath.Substring(0, 2);
                    StringBuilder _sb = new StringBuilder(1024);
                    int _length = 1024;
                    // Success is judged by whether the buffer received any text; the return code
                    // is not read. A 1024-character buffer and length are passed together.
                    WNetGetConnection(_drive, _sb, ref _length);
                    if (_sb.Length != 0)
                    {
                        // The separator is appended here because the removed prefix included the
                        // backslash after the colon.
                        _sb.Append(System.IO.Path.DirectorySeparatorChar);
                        _sb.Append(NetworkPath.Remove(0, 3));

                        _ret = _sb.ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the API calls or the string slicing, such as
                // ArgumentOutOfRangeException from Remove on a too-short path, is logged. The
                // unconverted path then goes on to the final step.
                Logging.Error("WorkItemProperties", "GetFolderFromPath_UNC", (ResultCode.LogicError).ToString());
            }

            // Runs on every path, including those the UNC step left unchanged or failed on.
            _ret = FolderDesignFacade.FolderPathPlastic(_ret);

            return _ret;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkItemProperties()
        {
            // Leaves objectKind at its Dictation initializer, so IsLocked uses attributeFlag.
            // objectID stays 0 and idString stays null.
            TranscriptionDuration = 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objectKind">オブジェクトの種類</param>
        internal WorkItemProperties(WorkItemKind objectKind)
        {
            // A readonly field can still be assigned in a constructor, and this overrides the
            // Dictation initializer. The kind is then fixed for the object's life, so IsLocked
            // always reaches the same backing field for a given instance.
            this.objectKind = objectKind;
            TranscriptionDuration = 0;
        }

        /// <summary>
        /// 指定された値で初期化する
        /// </summary>
        /// <param name="srcItem">初期化元情報</param>
        internal WorkItemProperties(WorkItemProperties srcItem)
            : this(srcItem.ObjectKind)
        {
            try
            {
                // The chained constructor has already set ObjectKind before this body runs, and
                // the IsLocked setter below relies on that to choose its field. XML is copied by
                // reparsing the source text. If the source has none, its getter yields null, the
                // setter ignores it and xml stays null.
                this.XmlDoc = srcItem.XmlDoc;
                this.LastWriteTimeOfFile = srcItem.LastWriteTimeOfFile;
                this.LastWriteTimeOfManagedFile = srcItem.LastWriteTimeOfManagedFile;
                // The FileName setter also overwrites editedFileName. EditedFileName must
                // therefore be assigned after this line, as it is further down, or the source's
                // edited name would be replaced by the plain file name.
                this.FileName = srcItem.FileName;
                this.FolderPath = srcItem.FolderPath;
                this.FileFormat = srcItem.FileFormat;
                this.GUID = srcItem.GUID;
                this.PriorityLevel = srcItem.PriorityLevel;
                this.PriorityStatus = srcItem.PriorityStatus;
                this.VoiceRecognition = srcItem.VoiceRecognition;
                this.RecognitionDone = srcItem.RecognitionDone;
                this.IsAdaptationData = srcItem.IsAdaptationData;
                // Each delivery setter clears the other two only when given a non-null value, and
                // assigning null clears nothing. A source holding at most one non-null record
                // therefore arrives intact in this order. For example, a source with only
                // ReceiveInfo set copies null, null, then the receive record.
                this.SendReservationInfo = srcItem.SendReservationInfo;
                this.LastSentInfo = srcItem.LastSentInfo;
                this.ReceiveInfo = srcItem.ReceiveInfo;
                this.ReplyEncryption = srcItem.ReplyEncryption;
                // Goes through the boolean view. A source status of Encrypted stays Encrypted, and
                // every other status arrives as Decrypted.
                this.IsEncrypted = srcItem.IsEncrypted;
                this.encryptionPassword = srcItem.encryptionPassword;
                this.InstructionCommentName = srcItem.InstructionCommentName;
                this.WorkTypeID = srcItem.WorkTypeID;
                this.CreatedDate = srcItem.CreatedDate;
                this.CompletedDate = srcItem.CompletedDate;
                this.DownloadDate = srcItem.DownloadDate;
                this.DeletedDate = srcItem.DeletedDate;
                this.BackupDate = srcItem.BackupDate;
                this.DictationProcess = srcItem.DictationProcess;
                this.DictationStatus = srcItem.DictationStatus;
                this.RecordingTime = srcItem.RecordingTime;
                this.FileSize = srcItem.FileSize;
                // Queues and lists are stored by reference. The new item therefore shares
                // OptionItemData, IndexMark, VerbalComment and EditHistory with the source, and
                // changing the contents of one changes the other.
                this.OptionItemData = srcItem.OptionItemData;
                this.IndexMark = srcItem.IndexMark;
                this.TranscriptionStartedDate = srcItem.TranscriptionStartedDate;
                this.TranscriptionCompletedDate = srcItem.TranscriptionCompletedDate;
                this.TranscriptionDuration = srcItem.TranscriptionDuration;
                this.ForwardDate = srcItem.ForwardDate;
                this.LastMovedDate = srcItem.LastMovedDate;
                this.JobNumber = srcItem.JobNumber;
                this.VerbalComment = srcItem.VerbalComment;
                this.Location = srcItem.Location;
                this.LinkFilePath = srcItem.LinkFilePath;
                // The VRWorkDoc setter runs GetUNCPath again on the source's already converted
                // value, including the FolderPathPlastic step.
                this.VRWorkDoc = srcItem.VRWorkDoc;
                this.Author = srcItem.Author;
                this.Transcriptionist = srcItem.Transcriptionist;
                this.EditHistory = srcItem.EditHistory;
                this.LicenseID = srcItem.LicenseID;
                this.AuthorID = srcItem.AuthorID;
                this.ObjectWord = srcItem.ObjectWord;
                this.OriginalLocation = srcItem.OriginalLocation;
                // Both objects have the same kind, so this reads and writes the same kind-specific
                // lock field on each side.
                this.IsLocked = srcItem.IsLocked;
                this.TypistID = srcItem.TypistID;
                this.QualityDetail = srcItem.QualityDetail;
                this.Notes = srcItem.Notes;
                this.PlaybackPosition = srcItem.PlaybackPosition;
                this.EncryptedLocation = srcItem.EncryptedLocation;
                this.Overdue = srcItem.Overdue;
                this.RebuildManagefile = srcItem.RebuildManagefile;
                this.EditedFileName = srcItem.EditedFileName;
                this.EnablesAutoVoiceRecognition = srcItem.EnablesAutoVoiceRecognition;

                // The identity is derived only after FolderPath and FileName have been copied. An
                // empty part gives a null key, and objectID then keeps 0.
                idString = GetHashKey();
                if (string.IsNullOrEmpty(idString) == false)
                {
                    objectID = idString.GetHashCode();
                }
            }
            catch (Exception ex)
            {

                // Any failure during copying is logged with whatever file name was copied so far,
                // possibly null. The partly filled object is still returned to the caller.
                Logging.Error("WorkItemProperties", "Constructor", fileName, ex);
            }
        }

        /// <summary>
        /// 識別子文字列を取得する
        /// </summary>
        /// <returns>識別子文字列</returns>
        internal string GetHashKey()
        {
            // Both parts must be non-empty. Otherwise the method returns null, which the copy
            // constructor treats as "no identity".
            if (string.IsNullOrEmpty(FolderPath) || string.IsNullOrEmpty(FileName))
            {
                return null;
            }
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(this.FolderPath);
            // Adds a backslash only when the folder does not already end in one. "C:\Dict" and
            // "C:\Dict\" with file "f1" both give "C:\Dict\f1". Only '\\' is checked, so a folder
            // ending in '/' still gets a backslash appended.
            if (FolderPath[FolderPath.Length - 1] != '\\')
            {
                stringBuilder.Append("\\");
            }
            stringBuilder.Append(this.FileName);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 管理ファイルと未管理ファイルのプロパティ情報を比較する
        /// </summary>
        /// <param name="managedItem">管理ファイルのプロパティ</param>
        /// <param name="rawItem">未管理ファイルのプロパティ</param>
        /// <returns>true：管理ファイルと未管理ファイルが異なる場合</returns>
        internal static bool CompairItemsToManagedItem(
            WorkItemProperties managedItem, WorkItemProperties rawItem)
        {
            // Returns true at the first attribute that differs and false only when every compared
            // attribute matches. The raw XML, encryption password, link path and VR document are
            // compared case-sensitively. AuthorID, InstructionCommentName, Notes, TypistID and
            // WorkTypeID ignore case, and with string.Compare a null string differs from an empty
            // one. File name, folder, GUID, write times, delivery records, author and
            // transcriptionist records, location, original location, Overdue and the rebuild
            // counter are not compared.
            if (string.Compare(managedItem.xml, rawItem.xml) != 0) { return true; }
            if (string.Compare(managedItem.AuthorID, rawItem.AuthorID, true) != 0) { return true; }
            // DateTime.CompareTo compares ticks only. Two values with equal ticks but a different
            // Kind therefore count as equal.
            if (managedItem.BackupDate.CompareTo(rawItem.BackupDate) != 0) { return true; }
            if (managedItem.CompletedDate.CompareTo(rawItem.CompletedDate) != 0) { return true; }
            if (managedItem.CreatedDate.CompareTo(rawItem.CreatedDate) != 0) { return true; }
            if (managedItem.DeletedDate.CompareTo(rawItem.DeletedDate) != 0) { return true; }
            if (managedItem.DictationProcess != rawItem.DictationProcess) { return true; }
            if (managedItem.DictationStatus != rawItem.DictationStatus) { return true; }
            if (managedItem.DownloadDate.CompareTo(rawItem.DownloadDate) != 0) { return true; }
            // Collection comparisons are handed to FileOperationUtilities helpers. Their handling
            // of null or reordered entries decides the result here.
            if (FileOperationUtilities.IsEditHistoryChanged(managedItem.EditHistory, rawItem.EditHistory)) { return true; }
            if (managedItem.FileFormat != rawItem.FileFormat) { return true; }
            if (managedItem.FileSize != rawItem.FileSize) { return true; }
            if (managedItem.ForwardDate.CompareTo(rawItem.ForwardDate) != 0) { return true; }
            if (managedItem.LastMovedDate.CompareTo(rawItem.LastMovedDate) != 0) { return true; }
            if (FileOperationUtilities.IsIndexMarkChanged(managedItem.IndexMark, rawItem.IndexMark)) { return true; }
            if (string.Compare(managedItem.InstructionCommentName, rawItem.InstructionCommentName, true) != 0) { return true; }
            if (managedItem.IsEncrypted != rawItem.IsEncrypted) { return true; }
            if (managedItem.encryptionPassword != rawItem.encryptionPassword) { return true; }
            if (managedItem.IsLocked != rawItem.IsLocked) { return true; }
            if (managedItem.JobNumber != rawItem.JobNumber) { return true; }
            if (managedItem.LicenseID != rawItem.LicenseID) { return true; }
            if (managedItem.linkFilePath != rawItem.linkFilePath) { return true; }
            if (managedItem.vrWorkDoc != rawItem.vrWorkDoc) { return true; }
            if (string.Compare(managedItem.Notes, rawItem.Notes, true) != 0) { return true; }
            if (managedItem.ObjectWord != rawItem.ObjectWord) { return true; }
            if (FileOperationUtilities.IsOptionItemChanged(managedItem.OptionItemData, rawItem.OptionItemData)) { return true; }
            if (managedItem.PlaybackPosition != rawItem.PlaybackPosition) { return true; }
            if (managedItem.PriorityLevel != rawItem.PriorityLevel) { return true; }
            if (managedItem.PriorityStatus != rawItem.PriorityStatus) { return true; }
            // Audio quality is compared member by member, across five members, rather than as one
            // value.
            if (managedItem.QualityDetail.BitsPerSample != rawItem.QualityDetail.BitsPerSample) { return true; }
            if (managedItem.QualityDetail.BitsPerSec != rawItem.QualityDetail.BitsPerSec) { return true; }
            if (managedItem.QualityDetail.Channels != rawItem.QualityDetail.Channels) { return true; }
            if (managedItem.QualityDetail.Quality != rawItem.QualityDetail.Quality) {return true;}
            if (managedItem.QualityDetail.SamplesPerSec != rawItem.QualityDetail.SamplesPerSec) { return true; }
            if (managedItem.RecordingTime != rawItem.RecordingTime) { return true; }
            if (managedItem.TranscriptionCompletedDate.CompareTo(rawItem.TranscriptionCompletedDate) != 0) { return true; }
            if (managedItem.TranscriptionStartedDate.CompareTo(rawItem.TranscriptionStartedDate) != 0) { return true; }
            // A uint comparison. Both sides start at 0 from the constructors, so unset durations
            // match.
            if (managedItem.TranscriptionDuration.CompareTo(rawItem.TranscriptionDuration) != 0) { return true; }
            if (string.Compare(managedItem.TypistID, rawItem.TypistID, true) != 0) { return true; }
            if (FileOperationUtilities.IsVerbalCommentChanged(managedItem.VerbalComment, rawItem.VerbalComment)) { return true; }
            if (managedItem.VoiceRecognition != rawItem.VoiceRecognition) { return true; }
            if (string.Compare(managedItem.WorkTypeID, rawItem.WorkTypeID, true) != 0) { return true; }
            if (managedItem.RecognitionDone != rawItem.RecognitionDone) { return true; }
            if (managedItem.IsAdaptationData != rawItem.IsAdaptationData) { return true; }

            return false;
        }

        #region プロパティ

        /// <summary>
        /// 操作対象の種類
        /// </summary>
        [IgnoreDataMember]
        public WorkItemKind ObjectKind
        {
            get { return objectKind; }
        }

        /// <summary>
        /// オブジェクトID（識別子文字列のハッシュ値）
        /// </summary>
        [IgnoreDataMember]
        public int ObjectID { get { return objectID; } }

        /// <summary>
        /// ワークアイテムの外部リファレンス用の文字列を表す System.String
        /// </summary>
        [IgnoreDataMember]
        public string IDString { get { return idString; } }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        [IgnoreDataMember]
        public DSS_FILETIME LastWriteTimeOfFile
        {
            // DSS_FILETIME is a struct, so this returns a copy. A member cannot be changed through
            // the property; assign a whole new value instead. Each half is a signed int, so
            // rebuilding the 64-bit time means treating dwLowDateTime as unsigned.
            get { return lastWriteTimeOfFile; }
            set { lastWriteTimeOfFile = value; }
        }

        /// <summary>
        /// 管理ファイルの最終更新日時
        /// </summary>
        [IgnoreDataMember]
        public DSS_FILETIME LastWriteTimeOfManagedFile
        {
            get { return lastWriteTimeOfManagedFile; }
            set { lastWriteTimeOfManagedFile = value; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        [IgnoreDataMember]
        public string FileName
        {
            get { return fileName; }
            set
            {
                // Setting the file name also resets the edited name to the same value and discards
                // any earlier EditedFileName. Set EditedFileName after this to keep a separate
                // edited name.
                fileName = value;
                editedFileName = value;
            }
        }

        /// <summary>
        /// 編集後のファイル名
        /// </summary>
        [IgnoreDataMember]
        public string EditedFileName
        {
            get
            {
                // Falls back to fileName only when the edited name is null. The field starts as an
                // empty string, so before either FileName or EditedFileName is assigned, this
                // returns an empty string, not fileName.
                if (editedFileName != null)
                {
                    return editedFileName;
                }
                else
                {
                    return fileName;
                }
            }
            set { editedFileName = value; }
        }

        /// <summary>
        /// フォルダパス
        /// </summary>
        [IgnoreDataMember]
        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        /// <summary>
        /// ファイルパス
        /// </summary>
        [IgnoreDataMember]
        public string FilePath
        {
            // Recomputed on every read from the current folder and file name, so it follows later
            // changes to either. EditedFileName plays no part in it.
            get { return DSS.FileOperationLib.Path2.Combine(this.FolderPath, this.FileName); }
        }

        /// <summary>
        /// フォーマット
        /// </summary>
        [IgnoreDataMember]
        public DssFileFormat FileFormat
        {
            get { return fileFormat; }
            set { fileFormat = value; }
        }

        /// <summary>
        /// GUID
        /// </summary>
        [IgnoreDataMember]
        public Guid GUID
        {
            get { return myGUID; }
            set { myGUID = value; }
        }

        /// <summary>
        /// 優先ナンバー
        /// </summary>
        [IgnoreDataMember]
        public int PriorityLevel
        {
            get { return priorityLevel; }
            set { priorityLevel = value; }
        }

        /// <summary>
        /// 通常、急ぎ、大至急
        /// </summary>
        [IgnoreDataMember]
        public DssPriorityStatus PriorityStatus
        {
            get { return priorityStatus; }
            set { priorityStatus = value; }
        }

        /// <summary>
        /// 音声認識
        /// </summary>
        [IgnoreDataMember]
        public bool VoiceRecognition
        {
            get { return voiceRecognition; }
            set { voiceRecognition = value; }
        }

        /// <summary>
        /// Operation only: 送信予約情報
        /// </summary>
        [IgnoreDataMember]
        public Delivery SendReservationInfo
        {
            get { return sendReservationInfo; }
            set
            {
                // The three delivery records exclude one another. A non-null value here clears
                // LastSentInfo and ReceiveInfo, while null clears only this record. Example: after
                // ReceiveInfo = r and then SendReservationInfo = s, only s remains and ReceiveInfo
                // reads null.
                sendReservationInfo = value;
                if (sendReservationInfo != null)
                {
                    lastSentInfo = null;
                    receiveInfo = null;
                }
            }
        }

        /// <summary>
        /// Operation only: 最終送信情報
        /// </summary>
        [IgnoreDataMember]
        public Delivery LastSentInfo
        {
            get { return lastSentInfo; }
            set
            {
                // Same exclusion rule: a non-null last-sent record drops any pending reservation
                // and any receive record.
                lastSentInfo = value;
                if (lastSentInfo != null)
                {
                    sendReservationInfo = null;
                    receiveInfo = null;
                }
            }
        }

        /// <summary>
        /// 受信情報
        /// </summary>
        [IgnoreDataMember]
        public Delivery ReceiveInfo
        {
            get { return receiveInfo; }
            set
            {
                // Same exclusion rule: a non-null receive record drops the reservation and the
                // last-sent record.
                receiveInfo = value;
                if (receiveInfo != null)
                {
                    lastSentInfo = null;
                    sendReservationInfo = null;
                }
            }
        }

        /// <summary>
        /// 受信暗号情報
        /// </summary>
        [IgnoreDataMember]
        public ReplyEncryption ReplyEncryption
        {
            // Backed by the routingAttribute field. Its initializer supplies a fresh instance,
            // which any assignment replaces; null is stored as given.
            get { return routingAttribute; }
            set { routingAttribute = value; }
        }

        /// <summary>
        /// Encrypt read only
        /// </summary>
        [IgnoreDataMember]
        public bool IsEncrypted
        {
            // Derived from encryptedStatus, which has no other accessor in this class. Any status
            // other than Encrypted reads as false, and writing false stores Decrypted, so other
            // status values cannot be written back through here.
            get { return this.encryptedStatus == DssEncryptStatus.Encrypted; }
            set { this.encryptedStatus = value ? DssEncryptStatus.Encrypted : DssEncryptStatus.Decrypted; }
        }

        /// <summary>
        /// 暗号化パスワード
        /// </summary>
        [IgnoreDataMember]
        public string EncryptionPassword
        {
            get { return encryptionPassword; }
            set { encryptionPassword = value; }
        }


        /// <summary>
        /// インストラクション、コメント
        /// </summary>
        [IgnoreDataMember]
        public string InstructionCommentName
        {
            get { return instructionCommentName; }
            set { instructionCommentName = value; }
        }

        /// <summary>
        /// 標準業務コード
        /// </summary>
        [IgnoreDataMember]
        public string WorkTypeID
        {
            get { return workTypeID; }
            set { workTypeID = value; }
        }

        /// <summary>
        /// 作成日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        /// <summary>
        /// 完了日付
        /// </summary>
        [IgnoreDataMember]
        public DateTime CompletedDate
        {
            get { return completedDate; }
            set { completedDate = value; }
        }

        /// <summary>
        /// ダウンロード日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime DownloadDate
        {
            get { return downloadDate; }
            set { downloadDate = value; }
        }

        /// <summary>
        /// ゴミバケツに入れた日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime DeletedDate
        {
            get { return deletedDate; }
            set { deletedDate = value; }
        }

        /// <summary>
        /// バックアップした日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime BackupDate
        {
            get
            {
                return backupDate;
            }
            set
            {
                backupDate = value;
            }
        }

        /// <summary>
        /// 検聴処理	
        /// </summary>
        [IgnoreDataMember]
        public DictationProcess DictationProcess
        {
            get { return dictationProcess; }
            set { dictationProcess = value; }
        }

        /// <summary>
        /// 検聴状態
        /// </summary>
        [IgnoreDataMember]
        public DictationStatus DictationStatus
        {
            get { return dictationStatus; }
            set { dictationStatus = value; }
        }


        /// <summary>
        /// 録音時間（ミリ秒）
        /// </summary>
        [IgnoreDataMember]
        public int RecordingTime
        {
            // Milliseconds, as the field comment states. An int holds up to 2,147,483,647 ms,
            // which is about 24.8 days.
            get { return recordingTime; }
            set { recordingTime = value; }
        }

        /// <summary>
        /// ファイルサイズ（バイト）
        /// </summary>
        [IgnoreDataMember]
        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        /// <summary>
        /// オプション項目
        /// </summary>
        [IgnoreDataMember]
        public Queue<DssOptionItem> OptionItemData
        {
            // Stored and returned by reference, with no copy taken. Modifying the returned queue
            // modifies this item's data.
            get { return optioinItem; }
            set { optioinItem = value; }
        }

        /// <summary>
        /// インデックスマーク
        /// </summary>
        [IgnoreDataMember]
        public List<int> IndexMark
        {
            get { return indexMark; }
            set { indexMark = value; }
        }


        /// <summary>
        /// タイピスト作業開始日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime TranscriptionStartedDate
        {
            get { return transcriptionStartedDate; }
            set { transcriptionStartedDate = value; }
        }

        /// <summary>
        /// タイピスト作業終了日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime TranscriptionCompletedDate
        {
            get { return transcriptionCompletedDate; }
            set { transcriptionCompletedDate = value; }
        }

        /// <summary>
        /// 転送起動日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime ForwardDate
        {
            get { return forwardDate; }
            set { forwardDate = value; }
        }

        /// <summary>
        /// 最終移動日時
        /// </summary>
        [IgnoreDataMember]
        public DateTime LastMovedDate
        {
            get { return lastMovedDate; }
            set { lastMovedDate = value; }
        }

        /// <summary>
        /// ジョブ番号
        /// </summary>
        [IgnoreDataMember]
        public int JobNumber
        {
            get { return jobNumber; }
            set { jobNumber = value; }
        }

        /// <summary>
        /// 再生位置ごとのコメントのリスト
        /// </summary>
        [IgnoreDataMember]
        public List<DssVerbalComment> VerbalComment
        {
            // The backing field verbalComment is public as well. Code can replace the list either
            // directly or through this property, and both routes hold the same reference.
            get { return verbalComment; }
            set { verbalComment = value; }
        }

        /// <summary>
        /// オブジェクトの所属（Operation only）
        /// </summary>
        [IgnoreDataMember]
        public LocationStatus Location
        {
            get { return locationStatus; }
            set { locationStatus = value; }
        }

        /// <summary>
        /// リンクファイル格納場所
        /// </summary>
        [IgnoreDataMember]
        public string LinkFilePath
        {
            get { return linkFilePath; }
            set { linkFilePath = value; }
        }

        /// <summary>
        /// VR作業ドキュメント
        /// </summary>
        [IgnoreDataMember]
        public string VRWorkDoc
        {
            get { return vrWorkDoc; }
            // The value is converted by GetUNCPath before it is stored. Reading back can therefore
            // return the UNC form of a mapped-drive path after FolderPathPlastic, not the value
            // assigned.
            set { vrWorkDoc = GetUNCPath(value); }
        }

        /// <summary>
        /// 録音者
        /// </summary>
        [IgnoreDataMember]
        public UserInfo Author
        {
            get { return author; }
            set { author = value; }
        }

        /// <summary>
        /// タイピスト
        /// </summary>
        [IgnoreDataMember]
        public UserInfo Transcriptionist
        {
            get { return transcriptionist; }
            set { transcriptionist = value; }
        }

        /// <summary>
        /// 編集履歴
        /// </summary>
        [IgnoreDataMember]
        public Queue<EditJobHistory> EditHistory
        {
            get { return editHistory; }
            set { editHistory = value; }
        }

        /// <summary>
        /// 口述ライセンスID
        /// </summary>
        [IgnoreDataMember]
        public DssLicenseID LicenseID
        {
            get { return licenseID; }
            set { licenseID = value; }
        }

        /// <summary>
        /// 録音者ライセンスID
        /// </summary>
        [IgnoreDataMember]
        public string AuthorID
        {
            get { return authorID; }
            set { authorID = value; }
        }

        /// <summary>
        /// オブジェクトタイプを表すワード
        /// </summary>
        [IgnoreDataMember]
        public DssObjectWord ObjectWord
        {
            get { return objectWord; }
            set { objectWord = value; }
        }

        /// <summary>
        /// 代理録音した場合の元の格納場所
        /// </summary>
        [IgnoreDataMember]
        public string OriginalLocation
        {
            get { return originalLocation; }
            set { originalLocation = value; }
        }

        /// <summary>
        /// 作業禁止フラグ
        /// </summary>
        [IgnoreDataMember]
        public bool IsLocked
        {
            get
            {
                // Dictation items keep the lock state in attributeFlag, and other kinds keep it in
                // readOnly. The two fields are independent, and because the kind is fixed at
                // construction, each instance only ever uses one of them.
                if (ObjectKind == WorkItemKind.Dictation)
                {
                    return this.attributeFlag == DssAttributeFlag.AttributeOn;
                }
                return this.readOnly;
            }
            set
            {
                if (ObjectKind == WorkItemKind.Dictation)
                {
                    // Returns early, so readOnly is left untouched for dictation items.
                    this.attributeFlag = value ? DssAttributeFlag.AttributeOn : DssAttributeFlag.AttributeOff;
                    return;
                }
                this.readOnly = value;
            }
        }

        /// <summary>
        /// タイピストライセンスID
        /// </summary>
        [IgnoreDataMember]
        public string TypistID
        {
            get { return typistID; }
            set { typistID = value; }
        }

        /// <summary>
        /// 音声品質
        /// </summary>
        [IgnoreDataMember]
        public DssQualityDetail QualityDetail
        {
            get { return qualityDetail; }
            set { qualityDetail = value; }
        }

        /// <summary>
        /// 備考
        /// </summary>
        [IgnoreDataMember]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// 再生位置
        /// </summary>
        [IgnoreDataMember]
        public int PlaybackPosition
        {
            get { return playbackPosition; }
            set { playbackPosition = value; }
        }

        /// <summary>
        /// 暗号化ファイル格納場所
        /// </summary>
        [IgnoreDataMember]
        public string EncryptedLocation
        {
            get { return encryptedLocation; }
            set { encryptedLocation = value; }
        }


        /// <summary>
        /// 本体から読み込めなかったオブジェクト
        /// </summary>
        [IgnoreDataMember]
        public bool Overdue
        {
            // Plain flag with a false default. It is copied between items but not compared by
            // CompairItemsToManagedItem.
            get { return overdue; }
            set { overdue = value; }
        }

        /// <summary>
        /// 管理ファイル再作成カウンタ
        /// </summary>
        [IgnoreDataMember]
        public int RebuildManagefile
        {
            get { return rebuildManagefile; }
            set { rebuildManagefile = value; }
        }

        /// <summary>
        /// 認識変換済
        /// </summary>
        [IgnoreDataMember]
        public bool RecognitionDone
        {
            get { return recognitionDone; }
            set { recognitionDone = value; }
        }

        /// <summary>
        /// 認識用データ
        /// </summary>
        [IgnoreDataMember]
        public bool IsAdaptationData
        {
            get { return adaptationData; }
            set { adaptationData = value; }
        }

        /// <summary>
        /// 自動音声認識処理を行うかどうかを設定する。
        /// </summary>
        [IgnoreDataMember]
        public bool EnablesAutoVoiceRecognition
        {
            // Defaults to true through the field initializer. It is copied by the copy constructor
            // but not checked when items are compared.
            get { return enablesAutoVoiceRecognition; }
            set { enablesAutoVoiceRecognition = value; }
        }

        /// <summary>
        /// Auto-property with a compiler-generated backing field. Both base constructors set it to
        /// 0, the copy constructor copies it, and CompairItemsToManagedItem checks it.
        /// </summary>
        [IgnoreDataMember]
        public uint TranscriptionDuration { get; set; }

        #endregion

    }

}
