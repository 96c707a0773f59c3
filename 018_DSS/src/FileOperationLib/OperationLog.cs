/*
 * Records user operations on dictation and document files as tab-separated lines in monthly log
 * files. The constructor reads up to two logging configurations from the option manager into
 * LogSetting entries. It resolves their alias paths, creates their folders, and switches off any
 * configuration whose folder cannot be used. Each public method first checks that some log is
 * enabled. It then picks a template by the item's kind, turns folder objects into readable labels
 * through GetFolderPath, and hands the result to Write. Write stamps the line with date, time and
 * user, and renames each setting's file when the month changes. It appends the line once per
 * distinct file and drops IO errors. ManualEncrypted follows a separate path: it appends
 * two-column lines to a single fixed file for each setting that enables it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OptionManagement;
using DSS.UtilityLib;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DeviceOperation;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Shares its settings list across every logging call. Write mutates each setting's LogDate and
    /// LogPath as months pass, so one instance tracks the current monthly file for each
    /// configuration.
    /// </summary>
    internal class OperationLog
    {
        // Variable -----------------------------------------------

        private static string msgFileHeader1 = "#Software: DORVETRO R8 DM/TM";
        /// <summary>
        /// Both header lines are written only when a log file is first created. The second names
        /// the five tab-separated columns that Write fills in the same order: date, time, user,
        /// file name and the formatted message.
        /// </summary>
        private static string msgFileHeader2 = "Date\tTime\tUser\tFile\tDescription";

        /// <summary>
        /// Start and end templates take the application version as {0}. They are logged with
        /// msgNoneFile in the file column, because these events concern no file.
        /// </summary>
        private static string msgDictationStart = "Dictation Module (Ver {0}) was started.";
        private static string msgDictationEnd = "Dictation Module (Ver {0}) was closed.";
        private static string msgTranscriptionStart = "Transcription Module (Ver {0}) was started.";
        private static string msgTranscriptionEnd = "Transcription Module (Ver {0}) was closed.";

        // Dictation file
        private static string msgDictationCreated = "Dictation was created -> [{0}].";
        /// <summary>
        /// Write passes a template to string.Format only when arguments are given. A template with
        /// placeholders must therefore receive at least as many arguments as its highest index
        /// requires, because string.Format throws otherwise and Write does not catch that.
        /// </summary>
        private static string msgDictationEdited = "Dictation was edited.";
        /// <summary>
        /// The real-time voice recognition variants exist only for dictations and are used by
        /// ItemCreatedWithVRE and ItemEditedWithVRE.
        /// </summary>
        private static string msgDictationCreatedWithVRE = "Dictation was created (Real-time Voice Recognition) -> [{0}].";
        private static string msgDictationEditedWithVRE = "Dictation was edited (Real-time Voice Recognition).";

        /// <summary>
        /// The bracketed values are folder labels from GetFolderPath, source first and destination
        /// second. For a download, the source label is built from the device path stored in the
        /// item.
        /// </summary>
        private static string msgDictationDownloaded = "Dictation was downloaded: [{0}] -> [{1}].";
        private static string msgDictationImported = "Dictation was imported -> [{0}].";
        private static string msgDictationExported = "Dictation was exported.";

        private static string msgDictationBackuped = "Dictation was backuped: [{0}] -> [{1}].";
        private static string msgDictationRestored = "Dictation was restored: [{0}] -> [{1}].";

        /// <summary>
        /// Unlike the move and copy templates, the convert, split and join templates receive plain
        /// file names from the caller rather than folder labels.
        /// </summary>
        private static string msgDictationConverted = "Dictation was converted ==> [{0}].";
        private static string msgDictationSplitted = "Dictation was splitted ==> [{0}], [{1}].";
        private static string msgDictationJoined = "Dictation was joined ==> [{0}].";

        private static string msgDictationEncrypted = "Dictation was encrypted.";
        private static string msgDictationDecrypted = "Dictation was decrypted.";

        private static string msgDictationMoved = "Dictation was moved: [{0}] -> [{1}].";
        private static string msgDictationRenamed = "Dictation was renamed ==> [{0}].";
        private static string msgDictationDeleted = "Dictation was deleted.";

        private static string msgDictationLocked = "Dictation was locked.";
        private static string msgDictationUnlocked = "Dictation was unlocked.";

        /// <summary>
        /// Receiver text comes from GetReceiverName. The received template takes the destination
        /// folder label as {0} and the sender from GetSenderName as {1}.
        /// </summary>
        private static string msgDictationSent = "Dictation was sent. Receiver: [{0}].";
        private static string msgDictationTransferred = "Dictation was transferred. Receiver: [{0}].";
        private static string msgDictationReceived = "Dictation was received -> [{0}]. Sender: [{1}].";

        // Document file
        private static string msgDocumentCreated = "Document was created -> [{0}].";
        /// <summary>
        /// Document templates mirror the dictation ones, but there is no document variant for
        /// download, backup, restore, convert, split, join, transfer, edit or voice recognition.
        /// Those operations log nothing when the item is a document.
        /// </summary>
        private static string msgDocumentImported = "Document was imported -> [{0}].";
        private static string msgDocumentExported = "Document was exported.";

        private static string msgDocumentEncrypted = "Document was encrypted.";
        private static string msgDocumentDecrypted = "Document was decrypted.";

        private static string msgDocumentMoved = "Document was moved: [{0}] -> [{1}].";
        private static string msgDocumentRenamed = "Document was renamed ==> [{0}].";
        private static string msgDocumentDeleted = "Document was deleted.";

        private static string msgDocumentLocked = "Document was locked.";
        private static string msgDocumentUnlocked = "Document was unlocked.";

        private static string msgDocumentSent = "Document was sent. Receiver: [{0}].";
        private static string msgDocumentReceived = "Document was received -> [{0}]. Sender: [{1}].";


        // Common
        private static string msgNoneFile = "-";

        // Folder
        private static string msgDownloadTray = "Download Tray";
        /// <summary>
        /// These labels replace raw paths in log lines. GetDeviceFolderPath and GetPcFolderPath
        /// join them with msgFolderSeparator: for example, Download Tray, the separator and Folder
        /// A give Download Tray\Folder A.
        /// </summary>
        private static string msgFolderA = "Folder A";
        private static string msgFolderB = "Folder B";
        private static string msgFolderC = "Folder C";
        private static string msgFolderD = "Folder D";
        private static string msgFolderE = "Folder E";
        private static string msgFolderF = "Folder F";
        private static string msgFolderG = "Folder G";
        private static string msgRecordingTary = "Recording Tary";
        private static string msgOutBox = "Outbox";
        private static string msgInBox = "Inbox";
        private static string msgEMail = "E-mail";
        private static string msgFTP = "FTP";
        private static string msgSentItem = "Sent Item";
        private static string msgForwarded = "Forwarded";
        private static string msgFinished = "Finished";
        private static string msgBackup = "Backup";
        private static string msgRecycleBox = "Recycle Box";
        private static string msgDocumentTray = "Document Tray";
        private static string msgMyDocument = "My Document";

        // Folder separator
        private static string msgFolderSeparator = "\\";

        // Log setting
        private class LogSetting
        {
            /// <summary>
            /// enable gates the monthly operation log and encEnable gates the fixed encryption log.
            /// Both start false, and CheckLogSetting can turn either off again when its folder
            /// cannot be created.
            /// </summary>
            private bool enable = false;
            private bool encEnable = false;

            public bool Enable
            {
                get { return enable; }
                set { enable = value; }
            }

            private string folderPath = string.Empty;
            /// <summary>
            /// Every string setter trims its value and turns null into an empty string. Write and
            /// WriteEncrypted can therefore call ToLower on these paths without checking for null.
            /// </summary>
            public string FolderPath
            {
                get { return folderPath; }
                set { folderPath = (value != null) ? value.Trim() : string.Empty; }
            }

            private string logPath = string.Empty;
            /// <summary>
            /// LogPath is never read from the configuration. Write builds it from FolderPath,
            /// Prefix, the machine name, the year and month, and Suffix whenever LogDate falls in
            /// another month.
            /// </summary>
            public string LogPath
            {
                get { return logPath; }
                set { logPath = (value != null) ? value.Trim() : string.Empty; }
            }

            private string prefix = string.Empty;
            public string Prefix
            {
                get { return prefix; }
                set { prefix = (value != null) ? value.Trim() : string.Empty; }
            }

            private string suffix = string.Empty;
            public string Suffix
            {
                get { return suffix; }
                set { suffix = (value != null) ? value.Trim() : string.Empty; }
            }

            public bool EncryptLogEnable
            {
                get { return encEnable; }
                set { encEnable = value; }
            }

            private string encLogPath = string.Empty;
            /// <summary>
            /// EncryptLogPath names a file rather than a folder, so CheckLogSetting creates only
            /// its directory part.
            /// </summary>
            public string EncryptLogPath
            {
                get { return encLogPath; }
                set { encLogPath = (value != null) ? value.Trim() : string.Empty; }
            }

            /// <summary>
            /// DateTime.MinValue can never match the current year and month, so the first Write for
            /// a setting always computes LogPath.
            /// </summary>
            private DateTime logDate = DateTime.MinValue;
            public DateTime LogDate
            {
                get { return logDate; }
                set { logDate = value; }
            }
        }

        // Folder names on the device.
        private const string deviceFolderA = "DSS_FLDA";
        /// <summary>
        /// All device folder names have the same length. GetDeviceFolderPath and CreateDeviceFolder
        /// use deviceFolderA.Length as the length of each of them, so any new name must keep that
        /// length. They are const so that CreateDeviceFolder can use them as switch case labels.
        /// </summary>
        private const string deviceFolderB = "DSS_FLDB";
        private const string deviceFolderC = "DSS_FLDC";
        private const string deviceFolderD = "DSS_FLDD";
        private const string deviceFolderE = "DSS_FLDE";
        private const string deviceFolderF = "DSS_FLDF";
        private const string deviceFolderG = "DSS_FLDG";

        /// <summary>
        /// Holds at most two settings in the order the constructor adds them. Write and
        /// WriteEncrypted visit them in that order, so when two settings share a path, the first
        /// enabled one writes to it.
        /// </summary>
        private List<LogSetting> logSettings = new List<LogSetting>();

        /// <summary>
        /// Both names are read once, in the constructor. userName fills the User column of every
        /// line, and computerName becomes part of every monthly file name.
        /// </summary>
        private string userName;
        private string computerName;

        // Method -------------------------------------------------

        internal OperationLog(OptionManager option)
        {
            // With a null option manager no settings are added, so IsEnableLog and
            // IsEnableEncryptLog stay false and every public method returns at once.
            userName = Environment.UserName;
            computerName = Environment.MachineName;

            if ( option != null )
            {
                // Each configuration is enabled only when uiUserOperation equals 1; any other
                // value leaves it off. Its output is then routed through PathFromOption and
                // checked by CheckLogSetting before it joins the list.
                CfgWfLogging cfgWfLog = null;
                ((IOptionManager)option).GetCfgWfLogging(out cfgWfLog);
                if ( cfgWfLog != null )
                {
                    LogSetting setting = new LogSetting();
                    setting.Enable = ((cfgWfLog.uiUserOperation == 1) ? true : false);
                    // A location from the options may be an alias. PathFromOption resolves it to a
                    // directory before the setter trims it.
                    setting.FolderPath = PathFromOption(option, cfgWfLog.strLocation);
                    setting.Prefix = cfgWfLog.strFileNamePrefix;
                    setting.Suffix = cfgWfLog.strFileNameSuffix;
                    // CheckLogSetting runs before the setting is added, so the list never holds an
                    // enabled setting whose folder could not be created at construction time.
                    CheckLogSetting(setting);
                    logSettings.Add(setting);
                }

                // Only this second configuration carries encryption fields. For the first one,
                // EncryptLogEnable keeps its false default, so CheckLogSetting leaves it off.
                CfgMnLogging cfgMnLog = null;
                ((IOptionManager)option).GetCfgMnLogging(out cfgMnLog);
                if ( cfgMnLog != null )
                {
                    LogSetting setting = new LogSetting();
                    setting.Enable = ((cfgMnLog.uiUserOperation == 1) ? true : false);
                    setting.EncryptLogEnable = ((cfgMnLog.uiEncryption == 1) ? true : false);
                    setting.FolderPath = PathFromOption(option, cfgMnLog.strLocation);
                    setting.Prefix = cfgMnLog.strFileNamePrefix;
                    setting.Suffix = cfgMnLog.strFileNameSuffix;
                    // strLogFile becomes the full path of a single file. strLocation, by contrast,
                    // becomes the folder that holds the monthly logs.
                    setting.EncryptLogPath = PathFromOption(option, cfgMnLog.strLogFile);
                    CheckLogSetting(setting);
                    logSettings.Add(setting);
                }
            }
        }

        /// <summary>
        /// Writes the start line only for the dictation and transcription modules; any other
        /// component type logs nothing. msgNoneFile gives the file column a non-empty value, so
        /// Write does not skip the line.
        /// </summary>
        internal void ApplicationStarted()
        {
            if ( !IsEnableLog )
            {
                return;
            }

            ComponentType component = AppEnvironment.GetComponentType();

            if ( component == ComponentType.DictationModule )
            {
                Write(msgNoneFile, msgDictationStart, AppEnvironment.GetApplicationVersion());
            }
            else if ( component == ComponentType.TranscriptionModule )
            {
                Write(msgNoneFile, msgTranscriptionStart, AppEnvironment.GetApplicationVersion());
            }
        }

        /// <summary>
        /// Counterpart of ApplicationStarted for closing, with the same component check and version
        /// argument.
        /// </summary>
        internal void ApplicationEnd()
        {
            if ( !IsEnableLog )
            {
                return;
            }

            ComponentType component = AppEnvironment.GetComponentType();

            if ( component == ComponentType.DictationModule )
            {
                Write(msgNoneFile, msgDictationEnd, AppEnvironment.GetApplicationVersion());
            }
            else if ( component == ComponentType.TranscriptionModule )
            {
                Write(msgNoneFile, msgTranscriptionEnd, AppEnvironment.GetApplicationVersion());
            }
        }

        /// <summary>
        /// The Item methods share one pattern. They return when no log is enabled or a required
        /// argument is null, choose the dictation or document template by ObjectKind, and pass
        /// item.FileName to Write. Kinds other than Dictation and Document write nothing, and Write
        /// also skips an item whose FileName is null or empty.
        /// </summary>
        internal void ItemCreated(WorkItemProperties item, FolderLib.Folder folder)
        {
            if ( !IsEnableLog || item == null || folder == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationCreated, GetFolderPath(folder));
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentCreated, GetFolderPath(folder));
            }
        }

        /// <summary>
        /// Only dictations have a voice recognition variant, so a document passed here produces no
        /// line.
        /// </summary>
        internal void ItemCreatedWithVRE(WorkItemProperties item, FolderLib.Folder folder)
        {
            if ( !IsEnableLog || item == null || folder == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述（リアルタイム音声認識付き）
                Write(item.FileName, msgDictationCreatedWithVRE, GetFolderPath(folder));
            }
        }

        /// <summary>
        /// Edits are logged for dictations only; a document item is ignored.
        /// </summary>
        internal void ItemEdited(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationEdited);
            }
        }

        /// <summary>
        /// Same as ItemEdited, but with the voice recognition template.
        /// </summary>
        internal void ItemEditedWithVRE(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述（リアルタイム音声認識付き）
                Write(item.FileName, msgDictationEditedWithVRE);
            }
        }

        /// <summary>
        /// The item carries only a path on the device, so a folder object is built from it to
        /// obtain the source label. If the path after its root is shorter than a device folder
        /// name, CreateDeviceFolder returns null and the source appears as empty brackets.
        /// </summary>
        internal void ItemDownloaded(WorkItemProperties item, FolderLib.Folder destFolder)
        {
            if ( !IsEnableLog || item == null || destFolder == null )
            {
                return;
            }

            // デバイスルートフォルダ
            FolderLib.Folder srcFolder = CreateDeviceFolder(item.FolderPath);

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationDownloaded, GetFolderPath(srcFolder), GetFolderPath(destFolder));
            }
        }

        /// <summary>
        /// Imports are logged for both kinds, with the destination folder label as the only
        /// argument.
        /// </summary>
        internal void ItemImported(WorkItemProperties item, FolderLib.Folder folder)
        {
            if ( !IsEnableLog || item == null || folder == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationImported, GetFolderPath(folder));
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentImported, GetFolderPath(folder));
            }
        }

        /// <summary>
        /// Exports take no folder argument and log the bare template for either kind.
        /// </summary>
        internal void ItemExported(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationExported);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentExported);
            }
        }

        /// <summary>
        /// Backup and restore are logged for dictations only. Both folders must be non-null here,
        /// although GetFolderPath itself would accept null.
        /// </summary>
        internal void ItemBackuped(WorkItemProperties item, FolderLib.Folder srcFolder, FolderLib.Folder destFolder)
        {
            if ( !IsEnableLog || item == null || srcFolder == null || destFolder == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationBackuped, GetFolderPath(srcFolder), GetFolderPath(destFolder));
            }
        }

        internal void ItemRestored(WorkItemProperties item, FolderLib.Folder srcFolder, FolderLib.Folder destFolder)
        {
            if ( !IsEnableLog || item == null || srcFolder == null || destFolder == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationRestored, GetFolderPath(srcFolder), GetFolderPath(destFolder));
            }
        }

        /// <summary>
        /// destFilename is logged as given. A null name suppresses the line, but an empty one is
        /// still written as empty brackets, because Write checks only the file name and the
        /// template.
        /// </summary>
        internal void ItemConverted(WorkItemProperties item, string destFilename)
        {
            if ( !IsEnableLog || item == null || destFilename == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationConverted, destFilename);
            }
        }

        /// <summary>
        /// Both result names are required. The original file name fills the File column, and the
        /// two results fill {0} and {1} in the order given.
        /// </summary>
        internal void ItemSplitted(WorkItemProperties item, string destFilename1, string destFilename2)
        {
            if ( !IsEnableLog || item == null || destFilename1 == null || destFilename2 == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationSplitted, destFilename1, destFilename2);
            }
        }

        /// <summary>
        /// Joining logs the name of the single resulting file; the File column keeps the item's own
        /// name.
        /// </summary>
        internal void ItemJoined(WorkItemProperties item, string destFilename)
        {
            if ( !IsEnableLog || item == null || destFilename == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationJoined, destFilename);
            }
        }

        /// <summary>
        /// Encryption of a work item goes to the monthly operation log like any other event; only
        /// ManualEncrypted uses the separate encryption log.
        /// </summary>
        internal void ItemEncrypted(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationEncrypted);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentEncrypted);
            }
        }

        /// <summary>
        /// Counterpart of ItemEncrypted, covering both kinds.
        /// </summary>
        internal void ItemDecrypted(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationDecrypted);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentDecrypted);
            }
        }

        /// <summary>
        /// Gated by IsEnableEncryptLog rather than IsEnableLog. It can therefore write while every
        /// monthly log is disabled, and it writes nothing while only monthly logs are enabled.
        /// </summary>
        internal void ManualEncrypted(string filename, string password)
        {
            if ( !IsEnableEncryptLog || filename == null || password == null )
            {
                return;
            }

            WriteEncrypted(filename, password);
        }

        /// <summary>
        /// Moves are logged for both kinds, with source and destination labels in that order.
        /// </summary>
        internal void ItemMoved(WorkItemProperties item, FolderLib.Folder srcFolder, FolderLib.Folder destFolder)
        {
            if ( !IsEnableLog || item == null || srcFolder == null || destFolder == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationMoved, GetFolderPath(srcFolder), GetFolderPath(destFolder));
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentMoved, GetFolderPath(srcFolder), GetFolderPath(destFolder));
            }
        }

        /// <summary>
        /// The File column takes item.FileName and the new name goes into the message. The log line
        /// therefore shows the old name only if the item still holds it when this is called.
        /// </summary>
        internal void ItemRenamed(WorkItemProperties item, string newFilename)
        {
            if ( !IsEnableLog || item == null || newFilename == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationRenamed, newFilename);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentRenamed, newFilename);
            }
        }

        /// <summary>
        /// Deletion is logged with no arguments for either kind.
        /// </summary>
        internal void ItemDeleted(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationDeleted);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentDeleted);
            }
        }

        /// <summary>
        /// Locking and unlocking log bare templates for either kind.
        /// </summary>
        internal void ItemLocked(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationLocked);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentLocked);
            }
        }

        internal void ItemUnlocked(WorkItemProperties item)
        {
            if ( !IsEnableLog || item == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationUnlocked);
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentUnlocked);
            }
        }

        /// <summary>
        /// GetReceiverName gives the e-mail receiver when EMail is set, otherwise the FTP profile,
        /// otherwise an empty string.
        /// </summary>
        internal void ItemSent(WorkItemProperties item, Delivery receiver)
        {
            if ( !IsEnableLog || item == null || receiver == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationSent, GetReceiverName(receiver));
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentSent, GetReceiverName(receiver));
            }
        }

        /// <summary>
        /// Transfers are logged for dictations only.
        /// </summary>
        internal void ItemTransferred(WorkItemProperties item, Delivery receiver)
        {
            if ( !IsEnableLog || item == null || receiver == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationTransferred, GetReceiverName(receiver));
            }
        }

        /// <summary>
        /// Unlike the other methods, this one does not check folder for null. GetFolderPath returns
        /// an empty string for a null folder, so the line is still written with empty brackets for
        /// the destination.
        /// </summary>
        internal void ItemReceived(WorkItemProperties item, FolderLib.Folder folder, Delivery receiver)
        {
            if ( !IsEnableLog || item == null || receiver == null )
            {
                return;
            }

            if ( item.ObjectKind == WorkItemKind.Dictation )
            {
                // 口述
                Write(item.FileName, msgDictationReceived, GetFolderPath(folder), GetSenderName(receiver));
            }
            else if ( item.ObjectKind == WorkItemKind.Document )
            {
                // テキスト
                Write(item.FileName, msgDocumentReceived, GetFolderPath(folder), GetSenderName(receiver));
            }
        }

        /// <summary>
        /// Builds one line and appends it to the current monthly file of every enabled setting, at
        /// most once per distinct path. It returns without writing when either the file name or the
        /// template is null or empty.
        /// </summary>
        private void Write(string fileName, string message, params object[] args)
        {
            if ( string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(message) )
            {
                return;
            }

            string logData = string.Empty;
            // One timestamp serves both the Date and Time columns and the month check below, so a
            // single call cannot split a line across two monthly files.
            DateTime now = DateTime.Now;

            // Only the template goes through string.Format, and only when arguments exist. User
            // and file names are arguments of the outer call, so braces in them are not treated as
            // format items. For example, msgDictationMoved with Folder A and Finished gives
            // "Dictation was moved: [Folder A] -> [Finished]."
            if ( args.Length > 0 )
            {
                logData = string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                                        now.ToString("yyyy/MM/dd"), now.ToString("HH:mm:ss"), userName, fileName, string.Format(message, args));
            }
            else
            {
                logData = string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                                        now.ToString("yyyy/MM/dd"), now.ToString("HH:mm:ss"), userName, fileName, message);
            }

            // Two settings may resolve to the same file. Paths already handled in this call are
            // kept in lower case, so a second setting whose path differs only in letter case does
            // not duplicate the line.
            List<string> outputedFilePathList = new List<string>();

            foreach ( LogSetting setting in logSettings )
            {
                if ( setting.Enable )
                {
                    // Rolls over when the year or month differs; the day is ignored. With prefix
                    // op_, machine PC01 and an empty suffix, the file name has the form
                    // op_PC01_yyyy-MM.log inside FolderPath, so each month starts a new file.
                    if ( setting.LogDate.Year != now.Year || setting.LogDate.Month != now.Month )
                    {
                        setting.LogDate = now.Date;
                        string file = string.Format("{0}{1}_{2}-{3}{4}.log", setting.Prefix, computerName,
                                                    setting.LogDate.ToString("yyyy"), setting.LogDate.ToString("MM"), setting.Suffix);
                        setting.LogPath = Path.Combine(setting.FolderPath, file);
                    }

                    if ( !outputedFilePathList.Contains(setting.LogPath.ToLower()) )
                    {
                        try
                        {
                            // File.CreateText would replace an existing file, so this existence
                            // check is what preserves earlier entries. A new file gets both header
                            // lines before its first entry, while an existing one receives only
                            // the entry.
                            if ( !File.Exists(setting.LogPath) )
                            {
                                using ( StreamWriter sw = File.CreateText(setting.LogPath) )
                                {
                                    sw.WriteLine(msgFileHeader1);
                                    sw.WriteLine(msgFileHeader2);
                                    sw.WriteLine(logData);
                                    sw.Close();
                                }
                            }
                            else
                            {
                                using ( StreamWriter sw = File.AppendText(setting.LogPath) )
                                {
                                    sw.WriteLine(logData);
                                    sw.Close();
                                }
                            }
                        }
                        catch ( Exception )
                        {
                        }

                        // The path is recorded even when the write failed. A failing file is
                        // therefore not tried again by a later setting in the same call, and IO
                        // errors never reach the caller.
                        outputedFilePathList.Add(setting.LogPath.ToLower());
                    }
                }
            }
        }

        /// <summary>
        /// Writes its two arguments as one tab-separated line to EncryptLogPath for each setting
        /// that enables it, and returns when either argument is null or empty. It follows Write's
        /// pattern of a header on creation and one write per lower-cased path. Unlike Write, it
        /// uses one fixed file, with no timestamp, user or monthly rollover.
        /// </summary>
        private void WriteEncrypted(string fileName, string password)
        {
            if ( string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(password) )
            {
                return;
            }

            string logData = fileName + "\t" + password;
            List<string> outputedFilePathList = new List<string>();

            foreach ( LogSetting setting in logSettings )
            {
                if ( setting.EncryptLogEnable && !outputedFilePathList.Contains(setting.EncryptLogPath.ToLower()) )
                {
                    try
                    {
                        if ( !File.Exists(setting.EncryptLogPath) )
                        {
                            using ( StreamWriter sw = File.CreateText(setting.EncryptLogPath) )
                            {
                                sw.WriteLine(msgFileHeader1);
                                sw.WriteLine(logData);
                                sw.Close();
                            }
                        }
                        else
                        {
                            using ( StreamWriter sw = File.AppendText(setting.EncryptLogPath) )
                            {
                                sw.WriteLine(logData);
                                sw.Close();
                            }
                        }
                    }
                    catch ( Exception )
                    {
                    }

                    outputedFilePathList.Add(setting.EncryptLogPath.ToLower());
                }
            }
        }

        /// <summary>
        /// Becomes true as soon as any setting has Enable set, and is false for an empty list.
        /// Public methods test it before any other work, so no folder labels are computed when
        /// nothing would be written.
        /// </summary>
        private bool IsEnableLog
        {
            get
            {
                bool result = false;

                foreach ( LogSetting setting in logSettings )
                {
                    if ( setting.Enable )
                    {
                        result = true;
                        break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same scan as IsEnableLog, but over EncryptLogEnable. Only the second configuration can
        /// set it.
        /// </summary>
        private bool IsEnableEncryptLog
        {
            get
            {
                bool result = false;

                foreach ( LogSetting setting in logSettings )
                {
                    if ( setting.EncryptLogEnable )
                    {
                        result = true;
                        break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Enable survives only when FolderPath is non-empty and its directory exists or can be
        /// created. EncryptLogEnable survives only when EncryptLogPath is non-empty and its
        /// directory part can be created. Directory.CreateDirectory does nothing for an existing
        /// directory, so an existing folder passes.
        /// </summary>
        private void CheckLogSetting(LogSetting setting)
        {
            if ( setting.Enable && !string.IsNullOrEmpty(setting.FolderPath) )
            {
                try
                {
                    Directory.CreateDirectory(setting.FolderPath);
                }
                catch ( Exception )
                {
                    setting.Enable = false;
                }
            }
            else
            {
                setting.Enable = false;
            }

            if ( setting.EncryptLogEnable && !string.IsNullOrEmpty(setting.EncryptLogPath) )
            {
                try
                {
                    // For a bare file name, GetDirectoryName returns an empty string and
                    // CreateDirectory throws. Such a path therefore also switches the encryption
                    // log off.
                    Directory.CreateDirectory(Path.GetDirectoryName(setting.EncryptLogPath));
                }
                catch ( Exception )
                {
                    setting.EncryptLogEnable = false;
                }
            }
            else
            {
                setting.EncryptLogEnable = false;
            }
        }

        /// <summary>
        /// Turns a folder into the label shown in log lines. If the processor maps the root of the
        /// folder's target to a Device, GetDeviceFolderPath describes it; otherwise GetPcFolderPath
        /// does. A null folder or null target yields an empty string, which appears as empty
        /// brackets.
        /// </summary>
        private string GetFolderPath(FolderLib.Folder folder)
        {
            if ( folder == null )
            {
                return string.Empty;
            }

            string target = folder.TargetPath;
            if ( target == null )
            {
                return string.Empty;
            }

            string path = string.Empty;

            Device device = FileOperation.Instance.Processor.GetDeviceFromDrive(Path.GetPathRoot(target));

            if ( device != null )
            {
                // デバイス
                path = GetDeviceFolderPath(folder, device);
            }
            else
            {
                // PC
                path = GetPcFolderPath(folder);
            }

            return path;
        }

        /// <summary>
        /// Builds the device model name, followed by a folder A to G label and the remainder of the
        /// path below the device folder. Any failure yields an empty string or whatever text was
        /// built before the failure.
        /// </summary>
        private string GetDeviceFolderPath(FolderLib.Folder folder, Device device)
        {
            if ( folder == null || device == null )
            {
                return string.Empty;
            }

            string path = string.Empty;

            try
            {
                string target = folder.TargetPath;
                string drv = string.Empty;

                // The model name is read inside AutoCriticalSection on the device. If the section
                // reports that it is not enabled, the label is empty and the path is never
                // examined.
                using ( AutoCriticalSection cs = new AutoCriticalSection(device) )
                {
                    if ( !cs.IsEnable() )
                    {
                        return string.Empty;
                    }

                    device.GetModelName(out drv);
                }

                // Example: target E:\DSS_FLDB\Sub loses its root, leaving DSS_FLDB\Sub, then its
                // first deviceFolderA.Length characters, leaving \Sub. FolderB then adds \Folder B
                // in front, and the model name goes before that, giving model\Folder B\Sub.
                path = target.Remove(0, Path.GetPathRoot(target).Length);
                path = path.TrimStart('\\', '/');

                // The leading segment is removed by length alone, without comparing its text. A
                // remainder shorter than that length is kept whole.
                if ( path.Length >= deviceFolderA.Length )
                {
                    path = path.Remove(0, deviceFolderA.Length);
                }

                // Folder types other than A to G add no label, so the remaining path follows the
                // model name directly.
                switch ( folder.MyFolderType )
                {
                    case FolderType.FolderA:
                        path = path.Insert(0, msgFolderSeparator + msgFolderA);
                        break;
                    case FolderType.FolderB:
                        path = path.Insert(0, msgFolderSeparator + msgFolderB);
                        break;
                    case FolderType.FolderC:
                        path = path.Insert(0, msgFolderSeparator + msgFolderC);
                        break;
                    case FolderType.FolderD:
                        path = path.Insert(0, msgFolderSeparator + msgFolderD);
                        break;
                    case FolderType.FolderE:
                        path = path.Insert(0, msgFolderSeparator + msgFolderE);
                        break;
                    case FolderType.FolderF:
                        path = path.Insert(0, msgFolderSeparator + msgFolderF);
                        break;
                    case FolderType.FolderG:
                        path = path.Insert(0, msgFolderSeparator + msgFolderG);
                        break;
                }

                path = path.Insert(0, drv);
            }
            catch ( Exception )
            {
            }

            // After an exception, the method returns whatever text was built before it was thrown.
            return path;
        }

        /// <summary>
        /// Builds a label from fixed names for tray and box types, prefixed to the chain of names
        /// of any custom or sub folders below them. Unlisted types give an empty label.
        /// </summary>
        private string GetPcFolderPath(FolderLib.Folder folder)
        {
            if ( folder == null )
            {
                return string.Empty;
            }

            string path = string.Empty;

            // The walk over parent links and folder types happens while holding PCFolderRootSync.
            // The return inside the lock releases it on the way out.
            lock ( FileOperation.Instance.Processor.PCFolderRootSync )
            {
                try
                {
                    FolderType ft = folder.MyFolderType;

                    // Custom and sub folders have no fixed label, so their names are collected
                    // upward: each step prepends a separator and the last part of TargetPath.
                    // Example: custom folder Reports under sub folder Archive under Finished gives
                    // \Archive\Reports, and the switch then prefixes Finished to make
                    // Finished\Archive\Reports.
                    if ( ft == FolderType.CustomFolder || ft == FolderType.SubFolder )
                    {
                        FolderLib.Folder parent = folder.ParentFolder;

                        path = path.Insert(0, msgFolderSeparator + Path.GetFileName(folder.TargetPath));

                        while ( parent != null )
                        {
                            ft = parent.MyFolderType;

                            // The walk stops at the first ancestor with a fixed type, and ft then
                            // holds that ancestor's type for the switch. If the chain ends at a
                            // null parent, ft stays custom or sub, the switch matches nothing, and
                            // the label begins with a separator.
                            if ( ft != FolderType.CustomFolder && ft != FolderType.SubFolder )
                            {
                                break;
                            }

                            path = path.Insert(0, msgFolderSeparator + Path.GetFileName(parent.TargetPath));
                            parent = parent.ParentFolder;
                        }
                    }

                    // Types not listed leave path unchanged, which means an empty label for a
                    // folder whose own type is unlisted.
                    switch ( ft )
                    {
                        case FolderType.DownloadTray:
                            path = path.Insert(0, msgDownloadTray);
                            break;
                        case FolderType.FolderA:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderA);
                            break;
                        case FolderType.FolderB:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderB);
                            break;
                        case FolderType.FolderC:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderC);
                            break;
                        case FolderType.FolderD:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderD);
                            break;
                        case FolderType.FolderE:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderE);
                            break;
                        case FolderType.FolderF:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderF);
                            break;
                        case FolderType.FolderG:
                            path = path.Insert(0, msgDownloadTray + msgFolderSeparator + msgFolderG);
                            break;
                        case FolderType.RecordingTray:
                            path = path.Insert(0, msgRecordingTary);
                            break;
                        case FolderType.DictationInbox:
                            path = path.Insert(0, msgInBox);
                            break;
                        case FolderType.DictationOutBox:
                            path = path.Insert(0, msgOutBox);
                            break;
                        case FolderType.DictationEmail:
                            path = path.Insert(0, msgOutBox + msgFolderSeparator + msgEMail);
                            break;
                        case FolderType.DictationFTP:
                            path = path.Insert(0, msgOutBox + msgFolderSeparator + msgFTP);
                            break;
                        case FolderType.SentItem:
                            // The same SentItem type is labelled at the top level in the dictation
                            // module and under Document Tray in any other module.
                            if ( FileOperation.Instance.Processor.MyModuleType == ModuleType.Dictation )
                            {
                                // Dictation
                                path = path.Insert(0, msgSentItem);
                            }
                            else
                            {
                                // Transcription
                                path = path.Insert(0, msgDocumentTray + msgFolderSeparator + msgSentItem);
                            }
                            break;
                        case FolderType.Forwarded:
                            path = path.Insert(0, msgForwarded);
                            break;
                        case FolderType.Finished:
                            path = path.Insert(0, msgFinished);
                            break;
                        case FolderType.Backup:
                            path = path.Insert(0, msgBackup);
                            break;
                        case FolderType.RecycleBox:
                            path = path.Insert(0, msgRecycleBox);
                            break;
                        case FolderType.DocumentTray:
                            path = path.Insert(0, msgDocumentTray);
                            break;
                        case FolderType.MyDocument:
                            path = path.Insert(0, msgDocumentTray + msgFolderSeparator + msgMyDocument);
                            break;
                        case FolderType.DocumentOutBox:
                            path = path.Insert(0, msgDocumentTray + msgFolderSeparator + msgOutBox);
                            break;
                        case FolderType.DocumentEMail:
                            path = path.Insert(0, msgDocumentTray + msgFolderSeparator + msgOutBox + msgFolderSeparator + msgEMail);
                            break;
                        case FolderType.DocumentFTP:
                            path = path.Insert(0, msgDocumentTray + msgFolderSeparator + msgOutBox + msgFolderSeparator + msgFTP);
                            break;
                    }
                }
                catch ( Exception )
                {
                }

                return path;
            }
        }

        /// <summary>
        /// Builds a parentless Dictation folder from a device path so that GetFolderPath can label
        /// the source of a download. It returns null for a null path, or for one whose text after
        /// the root and leading separators is shorter than a device folder name.
        /// </summary>
        private FolderLib.Folder CreateDeviceFolder(string folderPath)
        {
            if ( folderPath == null )
            {
                return null;
            }

            FolderLib.Folder folder = null;

            string path = folderPath.Remove(0, Path.GetPathRoot(folderPath).Length);
            path = path.TrimStart('\\', '/');

            if ( path.Length >= deviceFolderA.Length )
            {
                FolderType ft = FolderType.Unknown;

                // Only the leading characters, up to the length of a device folder name, decide
                // the type. The match is exact and case-sensitive. A prefix that matches no name
                // leaves FolderType.Unknown, but a folder is still created.
                path = path.Substring(0, deviceFolderA.Length);

                switch ( path )
                {
                    case deviceFolderA:
                        ft = FolderType.FolderA;
                        break;
                    case deviceFolderB:
                        ft = FolderType.FolderB;
                        break;
                    case deviceFolderC:
                        ft = FolderType.FolderC;
                        break;
                    case deviceFolderD:
                        ft = FolderType.FolderD;
                        break;
                    case deviceFolderE:
                        ft = FolderType.FolderE;
                        break;
                    case deviceFolderF:
                        ft = FolderType.FolderF;
                        break;
                    case deviceFolderG:
                        ft = FolderType.FolderG;
                        break;
                }

                // The full original path stays as the target, so GetFolderPath can later find the
                // device from its root.
                folder = new FolderLib.Folder(null, folderPath, FoldersTargetFile.Dictation, ft);
            }

            return folder;
        }

        /// <summary>
        /// delivery is not null-checked here, because both callers return early when the receiver
        /// is null. E-mail takes precedence when both EMail and FTP are set.
        /// </summary>
        private string GetReceiverName(Delivery delivery)
        {
            string receiver = string.Empty;

            if ( delivery.EMail != null )
            {
                // E-mail
                receiver = delivery.EMail.GetReceiverName();
            }
            else if ( delivery.FTP != null )
            {
                // FTP
                if ( delivery.FTP.Profile != null )
                {
                    receiver = delivery.FTP.Profile;
                }
            }

            return receiver;
        }

        /// <summary>
        /// When EMail is set but its From is null, the else branch still tries the FTP profile. If
        /// neither source gives a value, the sender is an empty string.
        /// </summary>
        private string GetSenderName(Delivery delivery)
        {
            string sender = string.Empty;

            if ( delivery.EMail != null && delivery.EMail.From != null )
            {
                // E-mail
                sender += delivery.EMail.From;
            }
            else if ( delivery.FTP != null )
            {
                // FTP
                if ( delivery.FTP.Profile != null )
                {
                    sender = delivery.FTP.Profile;
                }
            }

            return sender;
        }

        /// <summary>
        /// A null path returns null, which the LogSetting setters turn into an empty string, so
        /// CheckLogSetting switches that log off. A path that Alias2Dir cannot resolve is used
        /// unchanged; alias is reset after a failed call because the out argument may have been
        /// overwritten.
        /// </summary>
        private string PathFromOption(OptionManager option, string path)
        {
            if ( path == null )
            {
                return null;
            }

            if ( option == null )
            {
                return path;
            }

            string alias = path;
            if ( !option.Alias2Dir(path, out alias) )
            {
                alias = path;
            }

            return alias;
        }
    }
}
