/*
 * Builds work-item properties for dictation and document files, and deletes leftover dictation
 * files recorded in a trash list. It also declares nested data types used by the processor: device
 * info, folder names, enums, Win32 interop structs and a snapshot of earlier dictation attributes.
 * The trash list is saved as XML under the user's application-data folder. CleanTrash tries one
 * entry at once and appends it to the saved list if deletion does not succeed.
 * CleanRecordedTrashFiles reloads the list, retries every entry and saves back only those not
 * removed. Both take one static lock, and each attempt goes through CleanFunc, which probes the
 * folder with a three-second limit before deleting anything.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

using DSS.FileOperationLib.Log;//Log
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;

using DSS.DeviceOperation;


namespace DSS.FileOperationLib
{
    /// <summary>
    /// Processor
    /// </summary>
    internal partial class FileOperationProcessor
    {

        #region Consts

        /// <summary>
        /// Support music file info(for FWD/ADAPTIVE MIC)
        /// </summary>
        private static readonly string[] DEFAULT_SUPPORT_EXT = new String[] { ".DSS", ".DS2", ".WAV", ".WMA", ".MP3", ".DRA", ".$DSS", ".$WAV", ".$WMA", ".$MP3" };

        /// <summary>
        /// Support music file info(for ADAPTAION MIC)
        /// </summary>
        private static readonly string ADAPTATION_FWD_SUPPORT_EXT = ".LOG";
        #endregion

        #region fields
        /// <summary>
        /// Device Info (new edition)
        /// </summary>
        internal class FileOperationDeviceInfo
        {
            /// <summary>
            ///  Device
            /// </summary>
            internal DSS.DeviceOperation.Device targetDevice;



            /// <summary>
            /// Folder No(old edition)
            /// </summary>
            internal class OldDeviceInfo {
                /// <summary>
                /// Number of the folder
                /// </summary>
                internal int folderNum;

                /// <summary>
                /// Foeder name list
                /// </summary>
                internal List<String> folderNameList = new List<string>();

            }

            /// <summary>
            /// Folder No(old edition)
            /// </summary>
            internal OldDeviceInfo oldDevicePropertyInfo;


            /// <summary>
            /// device property info
            /// </summary>
            internal FolderPropertyList devicePropertyInfo;


            /// <summary>
            /// device properties
            /// </summary>
            internal WorkTypeList workTypeList;


            /// <summary>
            /// avtivce drive number
            /// </summary>
            internal int activeDriveNo;

            /// <summary>
            /// DRIVER NO (0-9)
            /// </summary>
            internal List<String> driveList = new List<string>();

            /// <summary>
            /// Per-device management ID, an int that stays 0 until assigned; it is separate from
            /// the processor's static field of the same name.
            /// </summary>
            internal int managementDeviceID;
        }
        #endregion
        #region private static const field

        /// <summary>
        /// Invalid value of some handle
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = (System.IntPtr)(-1);

        /// <summary>
        /// Device folder id
        /// </summary>
        private static int deviceFolderId = 10000;


        // ローカル環境で管理用DeviceIDを持っておく
        private static int managementDeviceID = 0;
        #endregion

        #region Management class for device


        /// <summary>
        /// Name info of the folder in a device
        /// </summary>
        private struct DEVICE_FOLDER_NAMES
        {
            /// <summary>
            /// Folder no
            /// </summary>
            public DeviceVoiceFolderNo folderNo;

            /// <summary>
            /// Folder name
            /// </summary>
            public String folderName;

            /// <summary>
            /// Folder type
            /// </summary>
            public FolderType folderType;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="folderNo">Folder no</param>
            /// <param name="folderName">Folder name</param>
            /// <param name="folderType">Folder type</param>
            public DEVICE_FOLDER_NAMES(DeviceVoiceFolderNo folderNo, String folderName, FolderType folderType)
            {

                // A struct constructor must assign every field before it returns, so all three
                // values are taken from the arguments.
                this.folderNo = folderNo;
                this.folderName = folderName;
                this.folderType = folderType;
            }
        }

        #endregion // struct


        /// <summary>
        /// Device info
        /// Key:Device ID(Serial no.)
        /// </summary>
        private static Dictionary<String, FileOperationDeviceInfo> myDeviceInfo = new Dictionary<String, FileOperationDeviceInfo>();



        #region Method

        /// <summary>
        /// Searches the folder's cached work items one by one and returns the first whose FilePath
        /// equals filePath, ignoring case; returns null on a null argument or when nothing matches.
        /// </summary>
        internal static WorkItemProperties GetWorkItemPropertiesFromCache(Folder folder, string filePath)
        {
            // A null argument is logged as an ARGUMENT error but returns the same null as a cache
            // miss, so callers cannot tell the two apart.
            if (folder == null || filePath == null) {
                Logging.Error(CLASSNAME, "GetWorkItemPropertiesFromCache", ResultCode.ARGUMENT.ToString());
                return null;
            }

            WorkItemProperties result = null;
            // Holding folder.workItemSync keeps other holders of the same lock from changing
            // WorkItems during the foreach; a change during enumeration would make the enumerator
            // throw InvalidOperationException.
            lock (folder.workItemSync) {
                foreach (KeyValuePair<string, WorkItemProperties> wip in folder.WorkItems) {
                    // Both sides are upper-cased, so "C:\Dict\a.dss" matches "c:\dict\A.DSS";
                    // paths are not normalised, so "C:\x\..\a.dss" would not match "C:\a.dss".
                    // Null entries are skipped.
                    if (wip.Value != null && wip.Value.FilePath.ToUpper() == filePath.ToUpper()) {
                        result = wip.Value;
                        // Stopping at the first hit means that if two keys hold the same path, the
                        // one enumerated first wins.
                        break;
                    }
                }
            }

            // Still null here when no entry matched.
            return result;

        }
        // Diff 管理ファイルを伴わないオリジナルファイルから作成(1ファイル分Workitem)
        public static bool MakeNewWorkItemPropertyFromOriginalFile(String targetFilePath, FoldersTargetFile targetType, List<string> extentions, out WorkItemProperties targetitem, bool option, bool isUpdateDownloadDate=false)
        {
            // The option argument is passed through as the header-error flag, and the management
            // file is always written.
            return MakeNewWorkItemPropertyFromOriginalFile(targetFilePath, targetType, extentions, true, out targetitem, option, isUpdateDownloadDate);
        }

        public static bool MakeNewWorkItemPropertyFromOriginalFile(String targetFilePath, FoldersTargetFile targetType, List<string> extentions, out WorkItemProperties targetitem)
        {
            // Shortest form: writes the management file, marks no header error and does not update
            // the download date.
            return MakeNewWorkItemPropertyFromOriginalFile(targetFilePath, targetType, extentions, true, out targetitem);
        }

        public static bool MakeNewWorkItemPropertyFromOriginalFile(String targetFilePath, FoldersTargetFile targetType, List<string> extentions, bool outputManageFile, out WorkItemProperties targetitem)
        {
            // Supplies false for the header-error flag.
            return MakeNewWorkItemPropertyFromOriginalFile(targetFilePath, targetType, extentions, outputManageFile, out targetitem, false/*ヘッダ不正フラグのデフォルト値*/);
        }
        public static bool MakeNewWorkItemPropertyFromOriginalFile(string targetFilePath, FoldersTargetFile targetType, List<string> extentions, bool outputManageFile, out WorkItemProperties targetitem, bool isHeaderError, bool isUpdateDownloadDate = false)
        {
            // Overloads without a license check use DSSLicenseIDCheck.MinozaOnly.
            return MakeNewWorkItemPropertyFromOriginalFile(targetFilePath, targetType, extentions, outputManageFile, out targetitem, isHeaderError, DSSLicenseIDCheck.MinozaOnly, isUpdateDownloadDate);
        }

        /// <summary>
        /// ファイルから属性を作成
        /// </summary>
        /// <param name="targetFilePath">ファイルパス</param>
        /// <param name="targetType">フォルダタイプ</param>
        /// <param name="extentions">前方一致が要求される拡張子</param>
        /// <param name="outputManageFile">管理ファイルを出力するか</param>
        /// <param name="targetitem">属性情報</param>
        /// <param name="isHeaderError">ヘッダ不良があるか</param>
        /// <returns></returns>
        public static bool MakeNewWorkItemPropertyFromOriginalFile(string targetFilePath, FoldersTargetFile targetType, List<string> extentions, bool outputManageFile, out WorkItemProperties targetitem, bool isHeaderError, DSSLicenseIDCheck licenseIDCheck, bool isUpdateDownloadDate = false)
        {
            // An out parameter must be set before any return, so it starts as null and every early
            // false return leaves it null.
            targetitem = null;
            // 拡張子一覧に前方一致するか確認
            // ロールオーバー機能を防止
            StringBuilder checkResvFile = new StringBuilder(targetFilePath);
            // The reservation name is the full path with the reservation extension appended, e.g.
            // "a.dss" plus that extension; if such a file exists beside the target, no item is
            // built.
            checkResvFile.Append(FileOperationUtilities.MANAGE_RESEVATION_EXT);
            if (File.Exists(checkResvFile.ToString()))
            {
                Logging.Warn(CLASSNAME, "MakeNewWorkItemPropertyFromOriginalFile", "Exist reserve file");
                return false;
            }
            // Path.GetExtension keeps the dot and returns an empty string when there is none. The
            // upper-cased value must equal a list entry exactly: "rec.dss" gives ".DSS" and
            // matches an entry ".DSS", while "rec.dss.bak" gives ".BAK" and is rejected.
            string tooLongExt = Path.GetExtension(targetFilePath);
            if (!extentions.Contains(tooLongExt.ToUpper()))
            {
                Logging.Debug(CLASSNAME, "MakeNewWorkItemPropertyFromOriginalFile", "no match extention");
                return false;
            }

            FileInfo item = null;
            try
            {
                // The FileInfo constructor throws for malformed or over-long paths; that is logged
                // and reported as false.
                item = new FileInfo(targetFilePath);
            }
            catch (Exception ex) {
                Logging.Error(CLASSNAME, "MakeNewWorkItemPropertyFromOriginalFile", string.Empty, ex);
                return false;
            }
            // Exists is false for a missing file and also for a path that names a directory.
            if (!item.Exists)
            {
                Logging.Error(CLASSNAME, "MakeNewWorkItemPropertyFromOriginalFile", ResultCode.FILE_NOT_EXIST.ToString());
                return false;
            }

            // In the dictation branch, the boolean from MakeNewDictationProperty does not change
            // this method's result, so true means only that the checks above passed.
            if (targetType == FoldersTargetFile.Dictation)
            {
                if (MakeNewDictationProperty(item, out targetitem, outputManageFile, isHeaderError, licenseIDCheck, isUpdateDownloadDate)) { }
            }
            else
            {
                //ドキュメントの拡張子をチェック
                if (!CheckManagementFileSuffix(item.Name))
                    return false;
                // Documents must pass the management-file suffix check on the file name first. The
                // build result is not checked either, and true is returned afterwards.
                MakeNewDocumentProperty(item, out targetitem,outputManageFile);
            }
            return true;
        }

        /// <summary>
        /// 元ファイルが存在しない管理ファイルから属性を作成
        /// </summary>
        /// <param name="filePath">管理ファイルのファイルパス</param>
        /// <param name="targetType">フォルダタイプ</param>
        /// <param name="targetitem">属性情報</param>
        /// <returns></returns>
        public static bool MakeNewWorkItemPropertyFromManageInfo(String filePath, FoldersTargetFile targetType, out WorkItemProperties targetitem)
        {
			
			
            // Set before any return because it is an out parameter.
            targetitem = null;
			
            //ISPRC-165 P-STATION PROを表示しない。
            if (FileOperation.Instance.Processor.IsDeviceFolder(filePath))
            {
                // Device-folder paths always return false, since targetitem is still null at this
                // point.
                return targetitem != null;
            }

            try
            {
                // Any exception from building FileInfo or from the builders is logged in the catch
                // below instead of reaching the caller.
                FileInfo item = new FileInfo(filePath);

                if (targetType == FoldersTargetFile.Dictation)
                {
                    MakeNewDictationPropertyFromManageInfo(item, out targetitem);
                }
                else
                {
                    MakeNewDocumentPropertyFromManageInfo(item, out targetitem);
                }
                // An item whose kind disagrees with the requested folder type is discarded; for
                // example, a management file that describes a Document, read for a Dictation
                // folder, gives false.
                if (targetitem == null ||
                    (targetitem.ObjectKind == WorkItemKind.Dictation && targetType != FoldersTargetFile.Dictation)||
                    (targetitem.ObjectKind == WorkItemKind.Document && targetType != FoldersTargetFile.Document)
                    )
                {
                    targetitem = null;
                }
            }
            catch (Exception ex) {
                Logging.Error(CLASSNAME, "MakeNewWorkItemPropertyFromManageInfo", string.Empty, ex);
            }
            // True only when an item of the matching kind was built.
            return targetitem != null;
        }

        #region enum
        /// <summary>
        /// Set item of dictation
        /// </summary>
        internal enum ItemParam : uint
        {
            /// <summary>
            /// Item dictation
            /// </summary>
            ITEM_DICTATION = 1,

            /// <summary>
            /// Item document
            /// </summary>
            ITEM_DOCUMENT = 2,

            /// <summary>
            /// Item dictation and document
            /// </summary>
            ITEM_ALL = ITEM_DICTATION | ITEM_DOCUMENT

        }


        /// <summary>
        /// CHECK
        /// </summary>
        private enum CHECK : uint
        {
            /// <summary>
            /// Over due
            /// </summary>
            OVERDUE = 5
        }



        /// <summary>
        /// BootType
        /// </summary>
        enum BootType : int
        {
            /// <summary>
            /// none
            /// </summary>
            None = 0,

            /// <summary>
            /// On exist a file of the same name, link-in the folder
            /// </summary>
            LinkedFile = 1,

            /// <summary>
            /// Template
            /// </summary>
            Template = 2,

            /// <summary>
            /// Application
            /// </summary>
            Application = 3
        }




        /// <summary>
        /// NotifyType
        /// </summary>
        enum NotifyType : int
        {

            /// <summary>
            /// Add
            /// </summary>
            Add = 0,

            /// <summary>
            /// Delete
            /// </summary>
            Delete = 1,

            /// <summary>
            /// Change
            /// </summary>
            Change = 2

        }


        /// <summary>
        /// To, Cc, Bcc
        /// </summary>
        enum EMailType : int
        {
            /// <summary>
            /// To
            /// </summary>
            eTo = 0,

            /// <summary>
            /// Cc
            /// </summary>
            eCc = 1,

            /// <summary>
            /// Bcc
            /// </summary>
            eBcc = 2
        }


        /// <summary>
        /// Result code of search a specified directory by via PLAYER/RECORDER 
        /// </summary>
        enum ResultDirectryFind : int
        {
            /// <summary>
            /// Result of success
            /// </summary>
            SuccessFound = 0,
            /// <summary>
            /// Alias with the same value 0 as SuccessFound, so the two names compare equal, and
            /// ToString on 0 may return either name.
            /// </summary>
            Found = SuccessFound,

            /// <summary>
            /// Error of invalid the directory path or device safety function
            /// </summary>
            ErrorInvalid = 1,

            /// <summary>
            /// Error of nonexistent the directory path
            /// </summary>
            ErrorNotfound = 2,

            /// <summary>
            /// Error was canceled by user
            /// </summary>
            ErrorCanceled = 3,

            /// <summary>
            /// Error of device safety function
            /// </summary>
            ErrorCertification = 4
        }

        #endregion

        #region structures for targetfilemanage

        /// <summary>
        /// Pairs a folder-configuration change operation with the folder settings before and after
        /// it, so the two can be compared.
        /// </summary>
        private struct UPDATEFOLDER
        {
            public OptionManagement.OptionManagerEventArgs.ChangeOperation Operation;
            public OptionManagement.CfgFdFolder FolderBefore;
            public OptionManagement.CfgFdFolder FolderAfter;
        }

        /// <summary>
        /// Contain a information of address
        /// </summary>
        private class AddressInformation
        {
            /// <summary>
            /// Addressee
            /// </summary>
            internal String Name = String.Empty;

            /// <summary>
            /// Address
            /// </summary>
            internal String addressName = String.Empty;

            /// <summary>
            ///  Classification of profile kind
            /// </summary>
            internal OptionManagement.AuthorRuleSendType profileType;

            /// <summary>
            /// widh Id
            /// </summary>
            internal uint profileID;

            /// <summary>
            /// Type of address
            /// </summary>
            internal AddressTypeNum addressType;

            /// <summary>
            /// Notes
            /// </summary>
            internal String notesAddressBook = String.Empty;

            /// <summary>
            /// Specify at send
            /// </summary>
            internal uint notesID;

            /// <summary>
            /// Entry Id
            /// </summary>
            internal string entryID = String.Empty;

            /// <summary>
            /// Classification of address kind
            /// </summary>
            internal enum AddressTypeNum : int
            {
                /// <summary>
                /// To
                /// </summary>
                To = 1,

                /// <summary>
                /// Cc
                /// </summary>
                Cc = 2,

                /// <summary>
                /// Bcc
                /// </summary>
                Bcc = 3
            }
        }


        #endregion


        /// <summary>
        /// Mirrors the Win32 NETRESOURCE layout. Sequential layout and this field order must match
        /// the native struct; with CharSet.Auto the strings are marshalled as Unicode on NT-based
        /// Windows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NETRESOURCE
        {
            public uint dwScope;
            public uint dwType;
            public uint dwDisplayType;
            public uint dwUsage;
            /// <summary>
            /// Each string field is marshalled as a pointer to a character string, not as inline
            /// characters.
            /// </summary>
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        /// <summary>
        /// Find data of a file
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct WIN32_FIND_DATA
        {
            /// <summary>
            /// Mirrors the Win32 WIN32_FIND_DATA layout, so the field order and the fixed character
            /// buffers must stay exactly as declared.
            /// </summary>
            public uint dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            /// <summary>
            /// The 64-bit file size is split in two: size = (nFileSizeHigh &lt;&lt; 32) |
            /// nFileSizeLow; for example, high 1 and low 0 give 4294967296 bytes.
            /// </summary>
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            /// <summary>
            /// ByValTStr embeds 260 characters (Win32 MAX_PATH) inside the struct rather than a
            /// pointer; the alternate 8.3 name below gets 14.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternateFileName;
        }

        #region 前回までの属性情報を保持する基底構造体

        /// <summary>
        /// Holds a copy of selected dictation attributes taken from a work item when the object is
        /// built; later changes to the work item's value fields are not reflected here.
        /// </summary>
        internal class PreviousDictationInfo
        {
			/// <summary>
			/// Leaves every field at its initial value: empty strings, DateTime.MinValue dates and
			/// -1 for process and status.
			/// </summary>
			internal PreviousDictationInfo() { }

            /// <summary>
            /// A null work item keeps those initial values, so such an object still reports Process
            /// and Status as -1.
            /// </summary>
            internal PreviousDictationInfo(WorkItemProperties workItem) {
                if (workItem != null) {
                    FileName = workItem.FileName;
                    // The enum casts keep the numeric value as is; nothing checks it against the
                    // defined members.
                    Process = (DictationProcess)workItem.DictationProcess;
                    Status = (DictationStatus)workItem.DictationStatus;
                    CreatedDate = workItem.CreatedDate;
                    CompletedDate = workItem.CompletedDate;
                    TranscriptionStartedDate = workItem.TranscriptionStartedDate;
                    TranscriptionCompletedDate = workItem.TranscriptionCompletedDate;
                    Transcriptionist = workItem.Transcriptionist;
                    // Unlike FileName, these setters store null exactly as given.
                    TypistID = workItem.TypistID;
                    LinkFilePath = workItem.LinkFilePath;
                    VRWorkDoc = workItem.VRWorkDoc;
                }
            }

			private String filename = String.Empty;
            internal String FileName
            {
                get { return this.filename; }
                // Null is turned into an empty string, so FileName never returns null.
                set { this.filename = (value == null) ? String.Empty : value; }
            }

            /// <summary>
            /// -1 is the starting value, kept until a work item or setter supplies one.
            /// </summary>
            private DictationProcess process = (DictationProcess)(-1);
            internal DictationProcess Process
            {
                get { return this.process; }
                set { this.process = value; }
            }

            private DictationStatus status = (DictationStatus)(-1);
            internal DictationStatus Status
            {
                get { return this.status; }
                set { this.status = value; }
            }

            /// <summary>
            /// DateTime.MinValue stands for a date that was never copied in; the other three dates
            /// follow the same rule.
            /// </summary>
            private DateTime created = DateTime.MinValue;
            internal DateTime CreatedDate
            {
                get { return this.created; }
                set { this.created = value; }
            }

            private DateTime completed = DateTime.MinValue;
            internal DateTime CompletedDate
            {
                get { return this.completed; }
                set { this.completed = value; }
            }

            private DateTime transStarted = DateTime.MinValue;
            internal DateTime TranscriptionStartedDate
            {
                get { return this.transStarted; }
                set { this.transStarted = value; }
            }

            private DateTime transCompleted = DateTime.MinValue;
            internal DateTime TranscriptionCompletedDate
            {
                get { return this.transCompleted; }
                set { this.transCompleted = value; }
            }

            private UserInfo transcriptionist;
            internal UserInfo Transcriptionist
            {
                get { return this.transcriptionist; }
                set { this.transcriptionist = value; }
            }

            private string typistID = String.Empty;
            internal string TypistID
            {
                get { return this.typistID; }
                set { this.typistID = value; }
            }

            private string linkFilePath = String.Empty;
            internal string LinkFilePath
            {
                get { return this.linkFilePath; }
                set { this.linkFilePath = value; }
            }

            private string vrWorkDoc = String.Empty;
            internal string VRWorkDoc
            {
                get { return this.vrWorkDoc; }
                set { this.vrWorkDoc = value; }
            }
        }

        #endregion
        #endregion
    }
    #region structure for IOManager
    /// <summary>
    /// Contain a information of dictation file
    /// </summary>
    public class TrashDictationInfo
    {
        /// <summary>
        /// Record Date
        /// </summary>
        public DateTime RecordDate;

        /// <summary>
        /// Folder Path
        /// </summary>
        public string FolderPath;

        /// <summary>
        /// Dictation File Name
        /// </summary>
        public string DictationFileName;

        /// <summary>
        /// 音声指示コメントファイル名
        /// </summary>
        public string InstructionCommentName;

        /// <summary>
        /// VR作業フォルダ
        /// </summary>
        public string VRWorkDocName;
    }
    #endregion
    #region ゴミ処理

    /// <summary>
    /// Keeps the list of dictation leftovers that could not be deleted, and retries them; all
    /// access to the saved list goes through the lock below.
    /// </summary>
    internal static class FileOperationTrashCleaner
    {
        /// <summary>
        /// Tag passed as the class name to every Logging call here.
        /// </summary>
        private const string CLASSNAME = "FileOperationCleaner";
        #region データ保存処理
        /// <summary>
        /// データ保存処理
        /// </summary>
        /// <param name="alTrashDictationInfo">ゴミファイルリスト</param>
        private static void SaveTrashData(ArrayList alTrashDictationInfo)
        {
            string funcName = "SaveTrashData";

            Logging.Info(CLASSNAME, funcName, "----- 処理開始 -----");

            try
            {
                // An untyped ArrayList holds its elements as object, so XmlSerializer must be told
                // the element type up front or Serialize throws for TrashDictationInfo items.
                Type[] types = { typeof(TrashDictationInfo) };

                XmlSerializer serial = new XmlSerializer(typeof(ArrayList), types);

                // FileMode.Create replaces any earlier contents, so the file always holds exactly
                // the list passed in, not an appended one; errors are logged and swallowed, so the
                // caller cannot see a failed save.
                FileStream stream = new FileStream(GetTrashDataFilePath(), FileMode.Create);

                serial.Serialize(stream, alTrashDictationInfo);

                stream.Close();
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, funcName, string.Empty, ex);
            }

            Logging.Info(CLASSNAME, funcName, "----- 処理終了 -----");
        }
        #endregion
        #region データ読み込み
        /// <summary>
        /// データ読み込み処理
        /// </summary>
        /// <returns>ゴミファイルリスト</returns>
        private static ArrayList LoadTrashData()
        {
            // Returns an empty list when the data file is missing and also when reading or
            // deserialising fails, so a damaged file looks like no recorded trash.
            string funcName = "LoadTrashData";

            Logging.Info(CLASSNAME, funcName, "----- 処理開始 -----");

            ArrayList alTrashDictationInfo = new ArrayList();

            try
            {

                string dataFilePath = GetTrashDataFilePath();
                if (File.Exists(dataFilePath))
                {
                    Type[] types = { typeof(TrashDictationInfo) };

                    // The same extra type is needed to read the elements back as
                    // TrashDictationInfo; the foreach casts in CleanRecordedTrashFiles depend on
                    // that.
                    XmlSerializer serial = new XmlSerializer(typeof(ArrayList), types);

                    FileStream stream = new FileStream(dataFilePath, FileMode.Open);

                    alTrashDictationInfo = (ArrayList)serial.Deserialize(stream);

                    stream.Close();
                }
                else
                {
                    Logging.Info(CLASSNAME, funcName, "ゴミ情報ファイルが無い : " + dataFilePath);
                }
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, funcName, string.Empty, ex);
            }

            Logging.Info(CLASSNAME, funcName, "----- 処理終了 -----");

            return alTrashDictationInfo;
        }
        #endregion
        #region ファイルパス取得
        /// <summary>
        /// ファイルパス取得
        /// </summary>
        /// <returns></returns>
        private static string GetTrashDataFilePath()
        {
            // The data file sits at a fixed relative path under the current user's roaming
            // application-data folder; nothing here creates the folders on that path.
            string dataFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Minoza\ODMSR8\DMTM\Clean.dat");

            Logging.Info(CLASSNAME, "GetTrashDataFilePath", "ゴミ情報データファイル : " + dataFilePath);

            return dataFilePath;
        }
        #endregion
        #region オブジェクトロック
        /// <summary>
        /// Shared by both entry points so the load, change and save steps of one call cannot
        /// interleave with the other's within this process.
        /// </summary>
        private static object objLock = new object();
        #endregion

        #region 起動時に実行するゴミの削除
        /// <summary>
        /// 起動時に実行するゴミの削除処理
        /// </summary>
        internal static void CleanRecordedTrashFiles()
        {
            string funcName = "CleanRecordedTrashFiles";

            try
            {
                Logging.Info(CLASSNAME, funcName, "ゴミの全件削除処理-開始");

                lock (objLock)
                {
                    // 失敗したドライブを保持
                    ArrayList alFailedDrve = new ArrayList();

                    // データ読み込み
                    ArrayList alTrashDictationInfo = LoadTrashData();

                    // 残すゴミ情報
                    ArrayList alRemainTrash = (ArrayList)alTrashDictationInfo.Clone();

                    // Used only for the progress numbers written to the log.
                    int total = alTrashDictationInfo.Count;
                    int recordNo = 1;

                    // Loops over the loaded list while removing from its clone, because removing
                    // from the list being enumerated would make the foreach throw. The clone then
                    // holds the entries that failed or were skipped, and it is saved back after
                    // the loop.
                    foreach (TrashDictationInfo info in alTrashDictationInfo)
                    {
                        Logging.Info(CLASSNAME, funcName, string.Format("削除処理 No.{0}/Total:{1}", recordNo++, total));

                        // Lower-cased root of the folder, e.g. "D:\Dict" gives "d:\", and a UNC
                        // path "\\srv\share\x" gives "\\srv\share".
                        string driveLetter = Path.GetPathRoot(info.FolderPath).ToLower();

                        // Once a root has failed the access probe, later entries on that root are
                        // skipped without probing, saving a three-second timeout for each.
                        if (alFailedDrve.Contains(driveLetter))
                        {
                            // recordNo was already incremented when the progress line was logged, so
                            // the number shown here and in the messages below is one higher than
                            // that record's position.
                            Logging.Info(CLASSNAME, funcName, string.Format("アクセス出来ない可能性があるためスキップ : No.{0}", recordNo));
                            continue;
                        }

                        // A new CleanFunc for each entry; it keeps no state between calls.
                        CleanFunc func = new CleanFunc();

                        CleanResult cleanResult = func.Clean(info);

                        if (cleanResult == CleanResult.Success)
                        {
                            Logging.Info(CLASSNAME, funcName, string.Format("削除成功 : No.{0}", recordNo));

                            // ArrayList.Remove compares with Equals. Since the clone shares the
                            // same object references, the exact loaded entry is removed.
                            alRemainTrash.Remove(info);
                        }
                        else if (cleanResult == CleanResult.AccessFailed)
                        {
                            // The entry stays in the list for the next run, and its root is noted
                            // so the remaining entries on it are skipped.
                            Logging.Info(CLASSNAME, funcName, string.Format("アクセス出来なかった : No.{0}", recordNo));

                            if (!alFailedDrve.Contains(driveLetter))
                            {
                                alFailedDrve.Add(driveLetter);
                            }
                        }
                        else if (cleanResult == CleanResult.Fail)
                        {
                            // A delete failure keeps the entry but does not mark the root, so
                            // other entries on the same root are still tried.
                            Logging.Info(CLASSNAME, funcName, string.Format("削除失敗 : No.{0}", recordNo));
                        }

                    }

                    // 保存処理
                    SaveTrashData(alRemainTrash);
                }

                Logging.Info(CLASSNAME, funcName, "ゴミの全件削除処理-終了");
            }
            catch (Exception exception)
            {
                // An exception before the save leaves the data file unchanged, so every entry is
                // kept for the next run.
                Logging.Error(CLASSNAME, funcName, "ゴミの全件削除処理", exception);
            }
        }
        #endregion

        #region 任意のファイルをゴミ削除
        /// <summary>
        /// 任意のファイルをゴミ削除
        /// </summary>
        /// <param name="trash"></param>
        /// <returns></returns>
        internal static bool CleanTrash(TrashDictationInfo trash)
        {
            string funcName = "CleanTrash";

            try
            {
                lock (objLock)
                {
                    // A blank folder path returns false at once without adding the entry to the
                    // saved list, so such an entry is never retried.
                    if (string.IsNullOrWhiteSpace(trash.FolderPath))
                    {
                        Logging.Error(CLASSNAME, funcName, "フォルダパスが設定されていないので処理しない");
                        return false;
                    }

                    Logging.Info(CLASSNAME, funcName, "----- 処理開始 -----");

                    CleanFunc func = new CleanFunc();

                    // First, immediate attempt; the saved list is touched only if this does not
                    // succeed.
                    CleanResult cleanResult = func.Clean(trash);

                    // Starts false, so both Fail and AccessFailed lead to re-recording below; only
                    // Success sets it true.
                    bool bRes = false;

                    switch (cleanResult)
                    {
                        case CleanResult.Success:
                            bRes = true;
                            Logging.Info(CLASSNAME, funcName, "削除成功");
                            break;

                        case CleanResult.Fail:
                            Logging.Info(CLASSNAME, funcName, "削除失敗");
                            break;

                        case CleanResult.AccessFailed:
                            Logging.Info(CLASSNAME, funcName, "アクセスできない");
                            break;
                    }

                    // 削除失敗した時
                    if (!bRes)
                    {
                        // データを再取得
                        ArrayList alTrashDictationInfo = LoadTrashData();

                        // 1件加える
                        alTrashDictationInfo.Add(trash);

                        // 1件加えたデータを保存
                        SaveTrashData(alTrashDictationInfo);
                    }

                    Logging.Info(CLASSNAME, funcName, "----- 処理終了 -----");

                    // True only when every file of the entry was removed or already absent.
                    return bRes;
                }
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, funcName, "ゴミの全件削除処理", ex);
                // Exceptions, including a null trash argument failing on its FolderPath, are
                // logged and reported as false without recording anything.
                return false;
            }
        }
        #endregion
    }
    #endregion

    #region ゴミ削除処理

    /// <summary>
    /// Checks that the trash folder can be reached, then deletes the entry's files; a new instance
    /// is made for each entry.
    /// </summary>
    internal class CleanFunc
    {
        /// <summary>
        /// Tag passed as the class name to the Logging calls in this class.
        /// </summary>
        private string CLASSNAME = "CleanCore";

        #region 列挙

        private enum AccessResult
        {
            Success = 0,
            Fail = 1,
            NotFound = 2
        };

        #endregion

        #region デリゲート型

        //そのデリゲート型
        private delegate AccessResult AccessCheckCoreDelegate(string folderPath);

        #endregion

        /// <summary>
        /// ファイル除去メソッド
        /// </summary>
        /// <param name="trash">除去対象の情報</param>
        /// <returns>実行結果</returns>
        internal CleanResult Clean(TrashDictationInfo trash)
        {
            // アクセスできるかチェック
            AccessResult accessResult = AccessCheck(trash);

            // Maps the access probe result to a cleaning result: only a reachable folder leads to
            // file deletion.
            switch (accessResult)
            {
                case AccessResult.Success:
                    return CleanCore(trash);

                case AccessResult.Fail:
                    return CleanResult.AccessFailed;

                case AccessResult.NotFound:
                    // A missing folder means there is nothing left to delete, so the entry counts
                    // as cleaned and is dropped from the list.
                    return CleanResult.Success;

                default:
                    // Reached only for a value outside the three declared members.
                    return CleanCore(trash);
            }
        }


        #region ディレクトリ接続チェック
        /// <summary>
        /// ディレクトリチェック 
        /// </summary>
        /// <param name="trash">除去対象の情報</param>
        /// <returns>アクセス結果</returns>
        private AccessResult AccessCheck(TrashDictationInfo trash)
        {
            string funcName = "AccessCheck";

            // 非同期実行
            AccessCheckCoreDelegate access = new AccessCheckCoreDelegate(AccessCheckCore);
            // BeginInvoke runs AccessCheckCore on a thread-pool thread; asynchronous delegate
            // invocation works on .NET Framework but throws PlatformNotSupportedException on .NET
            // Core.
            IAsyncResult result = access.BeginInvoke(trash.FolderPath, null, null);

            // ３秒で返ってこなかったら呼出し元は処理中断（呼出し元ではスレッド中断していない限り処理を続行）
            result.AsyncWaitHandle.WaitOne(3000, false);

            AccessResult ar = AccessResult.Fail;

            // If the probe has not finished within 3000 ms, the folder is treated as unreachable;
            // the probe is not stopped and keeps running, and its result is discarded.
            if (result.IsCompleted)
            {
                // AccessCheckCore catches its own exceptions, so EndInvoke returns one of the
                // three results instead of rethrowing.
                ar = access.EndInvoke(result);

                Logging.Info(CLASSNAME, funcName, "時間内にアクセスチェック終了 : " + ar.ToString());
            }
            else
            {
                ar = AccessResult.Fail;

                Logging.Info(CLASSNAME, funcName, "タイムアウト : " + ar.ToString());
            }

            return ar;
        }

        /// <summary>
        /// ディレクトリチェック 
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <returns>アクセス結果</returns>
        private AccessResult AccessCheckCore(string folderPath)
        {
            string funcName = "AccessCheckCore";

            // Only whether the call throws matters; its result is never enumerated and the search
            // pattern is just a fixed name.
            try
            {
                // フォルダにファイルがあるかどうかで調べる
                Directory.EnumerateFiles(folderPath, "DummyDORVETRO");
            }
            catch (ThreadAbortException)
            {
                // 別のスレッドから中止要求を受け付けた場合
                Logging.Warn(CLASSNAME, funcName, "スレッドの中止要求により中断(フォルダへのアクセスチェック)");
                // Reported as Fail so an aborted probe is treated like an unreachable folder.
                return AccessResult.Fail;
            }
            catch (DirectoryNotFoundException ex)
            {
                // フォルダが存在しない場合
                Logging.Warn(CLASSNAME, funcName, "フォルダが存在しない", ex);
                // DirectoryNotFoundException derives from IOException, so this catch must come
                // before the IOException one or a missing folder would be reported as Fail.
                return AccessResult.NotFound;
            }
            catch (IOException ioex)
            {
                // ドライブが認識できない 等
                Logging.Warn(CLASSNAME, funcName, "ゴミファイルのあるフォルダへのアクセスに失敗", ioex);
                // For example, a drive or network share that cannot be reached.
                return AccessResult.Fail;
            }
            catch (Exception ex)
            {
                // ドライブが認識できない 等
                Logging.Warn(CLASSNAME, funcName, "ゴミファイルのあるフォルダへのアクセスに失敗", ex);
                // Any other error, such as denied access, is also treated as unreachable.
                return AccessResult.Fail;
            }

            return AccessResult.Success;
        }
        #endregion

        # region クリーン処理
        /// <summary>
        /// Deletes in a fixed order: instruction comment, VR work document, then the dictation file
        /// with its attribute file. Each is followed by its reservation file, and the method stops
        /// at the first result that is not Success.
        /// </summary>
        private CleanResult CleanCore(TrashDictationInfo trash)
        {
            string funcName = "CleanCore";

            #region 削除処理
            // Overwritten by every branch; if all three names are blank, nothing is deleted and
            // Success is returned.
            CleanResult cleanResult = CleanResult.Fail;

            // 予約ファイルを必ず削除する

            //音声指示コメントファイル名
            if (!string.IsNullOrWhiteSpace(trash.InstructionCommentName))
            {
                // If the name is itself a rooted path, Path.Combine returns it unchanged and
                // FolderPath is ignored.
                string filePath = Path.Combine(trash.FolderPath, trash.InstructionCommentName);

                // 指示コメントファイル
                cleanResult = CleanFile(filePath);

                // Returning early leaves the later files for the next run; files already deleted
                // are then missing, which CleanFile treats as success, so retries can move
                // forward.
                if (cleanResult != CleanResult.Success)
                    return cleanResult;

                // 予約ファイル
                string filePath_reserve = FileOperationUtilities.GetManagementResvFileName(filePath);

                // The reservation file is deleted as well, so no reservation is left behind for
                // the removed file.
                cleanResult = CleanFile(filePath_reserve);

                if (cleanResult != CleanResult.Success)
                    return cleanResult;
            }

            //VR作業フォルダ
            if (!string.IsNullOrWhiteSpace(trash.VRWorkDocName))
            {
                string filePath = Path.Combine(trash.FolderPath, trash.VRWorkDocName);

                // VR作業フォルダ
                // The record names the VR work document, a file; a folder of that name is not
                // this trash and is left alone, so the record is not retried forever.
                cleanResult = Directory.Exists(filePath) ? CleanResult.Success : CleanFile(filePath);

                if (cleanResult != CleanResult.Success)
                    return cleanResult;

                // 予約ファイル
                string filePath_reserve = FileOperationUtilities.GetManagementResvFileName(filePath);

                // Same reservation cleanup as for the instruction comment, using the VR work
                // document's path.
                cleanResult = CleanFile(filePath_reserve);

                if (cleanResult != CleanResult.Success)
                    return cleanResult;
            }

            // 音声ファイル
            if (!string.IsNullOrWhiteSpace(trash.DictationFileName))
            {
                // The dictation file goes last, after the comment and VR work document entries
                // have been handled.
                string filePath = Path.Combine(trash.FolderPath, trash.DictationFileName);

                // 音声ファイル
                cleanResult = CleanFile(filePath);

                if (cleanResult != CleanResult.Success)
                    return cleanResult;

                // 予約ファイル
                string filePath_reserve = FileOperationUtilities.GetManagementResvFileName(filePath);

                cleanResult = CleanFile(filePath_reserve);

                if (cleanResult != CleanResult.Success)
                    return cleanResult;

                // 属性ファイル
                string filePath_xml = filePath + ".xml";

                // The attribute file name is the dictation path plus ".xml", e.g. "D:\Dict\a.dss"
                // gives "D:\Dict\a.dss.xml".
                cleanResult = CleanFile(filePath_xml);

                if (cleanResult != CleanResult.Success)
                    return cleanResult;
            }

            #endregion

            Logging.Info(CLASSNAME, funcName, "ゴミファイルを削除しました");

            // Reached only when every named file and its companions were deleted or already
            // absent.
            return CleanResult.Success;
        }

        /// <summary>
        /// ファイルを削除する。発生したエラーを記録する。
        /// </summary>
        /// <param name="file">削除するファイルパス</param>
        /// <returns>実行結果。ファイルが存在しない場合も成功。</returns>
        private CleanResult CleanFile(string file)
        {
            string funcName = "CleanFile(string file)";

            try
            {
                Logging.Info(CLASSNAME, funcName, "FileInfo作成 : " + file);

                // The constructor does not touch the disk; a malformed path throws here and is
                // reported as Fail.
                FileInfo fi = new FileInfo(file);

                Logging.Info(CLASSNAME, funcName, "ファイルの削除実施");

                //属性を一時コピー
                FileAttributes tempAttributes = fi.Attributes;
                // A read-only file cannot be deleted (Delete throws UnauthorizedAccessException),
                // so the flag is cleared first.
                if ((tempAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {  //読み取り専用のファイルの場合
                    //属性の変更処理で使用するファイル属性からこのファイル属性を除く
                    tempAttributes = tempAttributes & ~FileAttributes.ReadOnly;
                }
                // Reading Attributes for a missing file raises FileNotFoundException, which the
                // catch below maps to Success.
                fi.Attributes = tempAttributes;

                fi.Delete();

            }
            catch (FileNotFoundException)
            {
                // A file that is already gone counts as deleted.
                Logging.Warn(CLASSNAME, funcName, "ファイルが存在しない");

                // ファイルが存在しない場合
                return CleanResult.Success;
            }
            catch (Exception ex)
            {
                // Other failures, such as a locked file or denied access, give Fail, so the trash
                // entry stays in the list.
                Logging.Error(CLASSNAME, funcName, string.Empty, ex);

                // その他エラー
                return CleanResult.Fail;
            }
            Logging.Info(CLASSNAME, funcName, "ファイルを削除しました");

            return CleanResult.Success;
        }

        #endregion
    }

    #endregion
}
