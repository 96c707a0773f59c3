/*
 * Keeps the downloader's settings in an XML document and exposes them as typed properties, folder
 * records and lists of rename and routing rules. CreateInstance picks a subclass from the static
 * CurrentMode. That subclass's Load() must fill ConfigXmlDoc. Load(bool) then migrates older file
 * versions, caches the Folder elements in FolderNodeList, fills empty default folder paths, and
 * saves once if anything changed. Scalar properties go through GetSingleNodeText and
 * SetSingleNodeText, which convert Yes/No text, numbers and enum names using lookup tables built
 * in the constructor. Folder methods read, append and remove Folder elements and refresh
 * FolderNodeList after each change; apart from loading and the empty log path case, edits stay in
 * memory until Save is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DSS.App.FileDownloader
{
    using FolderType = DictationFolder.FolderType;

    public abstract class ConfigBase
    {
        #region Constant
        /// <summary>
        /// GetDefaultFilePath joins this name to the install folder to give the location of the
        /// settings file.
        /// </summary>
        protected const string FileName = "Config.xml";

        /// <summary>
        /// Placeholder token inside stored paths. GetFolderPathWithMyDocumentReplacer swaps every
        /// occurrence for the current user's Documents folder, so "[MyDocument]\Dictations" becomes
        /// "&lt;Documents&gt;\Dictations".
        /// </summary>
        private const string MyDocumentReplacer = "[MyDocument]";

        /// <summary>
        /// Stored text of the routing rule. Both strings equal the AdvancedDownloadRoutingRuleType
        /// member names. The setter writes value.ToString() and the getter looks the text back up,
        /// so the round trip works only while the two stay equal.
        /// </summary>
        private const string AdvancedDownloadRoutingRuleSpecificFolder = "SpecificFolder";
        private const string AdvancedDownloadRoutingRuleSpecificRules  = "SpecificRules";

        public const string DSSProEncryptionFormatStandard = "Standard";
        public const string DSSProEncryptionFormatHigh     = "High";

        /// <summary>
        /// IsTrue treats only the exact, case-sensitive "Yes" as true; "yes", "True", "No" and
        /// empty text all read as false.
        /// </summary>
        private const string Yes = "Yes";
        private const string No  = "No";

        /// <summary>
        /// Starting points for new folder IDs. Custom folders are numbered upward from 1001 and
        /// subfolders from 10001. Top-level custom folders record 0 as their ParentID.
        /// CreateFolderUniqueID takes the first free number at or above the start.
        /// </summary>
        private const int CustomFolderStartedID = 1001;
        private const int SubFolderStartedID    = 10001;
        private const int RootFolderID          = 0;

        /// <summary>
        /// Versions walked by Update. No 1.1 step exists, so a "1.0" file moves straight to "1.2"
        /// and then to "1.3".
        /// </summary>
        private const string Version_1_0 = "1.0";
        private const string Version_1_2 = "1.2";
        private const string Version_1_3 = "1.3"; 

        /// <summary>
        /// Values of the Format attribute on FormatItem. Each string equals its RenameFormat member
        /// name, because SetFileRenameFormatList writes Format.ToString() and GetRenameFormat reads
        /// the text back through StringToRenameFormatTable; renaming either side breaks reading a
        /// saved file.
        /// </summary>
        private const string RenameFormatFileName       = "FileName";
        private const string RenameFormatAuthorID       = "AuthorID";
        private const string RenameFormatWorktypeID     = "WorktypeID";
        private const string RenameFormatJobNumber      = "JobNumber";
        private const string RenameFormatPriority       = "Priority";
        private const string RenameFormatPriorityLevel  = "PriorityLevel";
        private const string RenameFormatCreatedDate    = "CreatedDate";
        private const string RenameFormatCompletedDate  = "CompletedDate";
        private const string RenameFormatDownloadedDate = "DownloadedDate";
        private const string RenameFormatOptionItem1    = "OptionItem1";
        private const string RenameFormatOptionItem2    = "OptionItem2";
        private const string RenameFormatOptionItem3    = "OptionItem3";
        private const string RenameFormatOptionItem4    = "OptionItem4";
        private const string RenameFormatOptionItem5    = "OptionItem5";
        private const string RenameFormatOptionItem6    = "OptionItem6";
        private const string RenameFormatOptionItem7    = "OptionItem7";
        private const string RenameFormatOptionItem8    = "OptionItem8";
        private const string RenameFormatOptionItem9    = "OptionItem9";
        private const string RenameFormatOptionItem10   = "OptionItem10";
        private const string RenameFormatComment        = "Comment";

        /// <summary>
        /// Stored Separator text. Each string equals a RenameSeparator member name, so the
        /// FileRenameSeparator setter's ToString output is always a key the getter can look up.
        /// </summary>
        private const string RenameSeparatorNone       = "None";
        private const string RenameSeparatorSpace      = "Space";
        private const string RenameSeparatorHyphen     = "Hyphen";
        private const string RenameSeparatorPeriod     = "Period";
        private const string RenameSeparatorUnderscore = "Underscore";

        /// <summary>
        /// Text of a Folder's Type element for each FolderType. GetXmlNode(FolderType) matches a
        /// folder by this text, ignoring case. AppendCustomFolder and AppendSubFolder write
        /// "CustomFolder" and "SubFolder" from here.
        /// </summary>
        internal const string FolderTypeDownloadTray = "DownloadTray";
        internal const string FolderTypeFolderA      = "FolderA";
        internal const string FolderTypeFolderB      = "FolderB";
        internal const string FolderTypeFolderC      = "FolderC";
        internal const string FolderTypeFolderD      = "FolderD";
        internal const string FolderTypeFolderE      = "FolderE";
        internal const string FolderTypeFolderF      = "FolderF";
        internal const string FolderTypeFolderG      = "FolderG";
        internal const string FolderTypeCustom       = "CustomFolder";
        internal const string FolderTypeSub          = "SubFolder";
        #endregion
        #region XPath
        /// <summary>
        /// Absolute XPaths into the settings document. Each scalar property reads and writes the
        /// single node at its path.
        /// </summary>
        protected const string ApplicationNameXPath = "/ConfigurationInfo/ConfigurationFileInfo/ApplicationName";

        protected const string ConfigFileVersionXPath = "/ConfigurationInfo/ConfigurationFileInfo/FileVersion";

        protected const string DictationRootFolderPathXPath = "/ConfigurationInfo/GeneralInfo/FolderInfo/DictationRootFolderPath";
        protected const string DownloadTrayFolderNameXPath  = "/ConfigurationInfo/GeneralInfo/FolderInfo/DownloadTrayFolderName";
        protected const string OfflineFolderNameXPath       = "/ConfigurationInfo/GeneralInfo/FolderInfo/OfflineFolderName";
        protected const string LogFolderNameXPath           = "/ConfigurationInfo/GeneralInfo/FolderInfo/LogFolderName";
        protected const string TempFolderPathXPath          = "/ConfigurationInfo/GeneralInfo/FolderInfo/TempFolderPath";

        protected const string OfflineFolderMoniteringIntervalXPath = "/ConfigurationInfo/GeneralInfo/OfflineToRegularFoler/MoniteringInterval";

        protected const string DebugLogBalloonTipIntervalXPath     = "/ConfigurationInfo/GeneralInfo/DebugLogInfo/BalloonTipInterval";
        protected const string DebugLogBalloonTipDisplayTimeXPath = "/ConfigurationInfo/GeneralInfo/DebugLogInfo/BalloonTipDisplayTime";

        protected const string LanguageXPath     = "/ConfigurationInfo/OptionSetting/Language";
        protected const string SelectsFileInAutoDownloadXPath = "/ConfigurationInfo/OptionSetting/SelectsFileInAutoDownload";
        protected const string DownloadViaWCSXPath            = "/ConfigurationInfo/OptionSetting/DownloadViaWCS";

        protected const string OriginalFileDeletionEnablesXPath = "/ConfigurationInfo/OptionSetting/OriginalFileDeletion/Enables";
        protected const string OriginalFileDeletionConfirmsXPath = "/ConfigurationInfo/OptionSetting/OriginalFileDeletion/Confirms";
        protected const string OriginalFileDeletionDeletesLockedFileXPath = "/ConfigurationInfo/OptionSetting/OriginalFileDeletion/DeletesLockedFile";

        protected const string RenameInfoEnablesXPath    = "/ConfigurationInfo/OptionSetting/RenameInfo/Enables";
        protected const string RenameInfoFormatListXPath = "/ConfigurationInfo/OptionSetting/RenameInfo/FormatList";
        /// <summary>
        /// Selects every FormatItem under FormatList. Each one carries Format, Priority and Enables
        /// attributes, for example &lt;FormatItem Format="AuthorID" Priority="2" Enables="Yes"
        /// /&gt;.
        /// </summary>
        protected const string RenameInfoFormatItemXPath = "/ConfigurationInfo/OptionSetting/RenameInfo/FormatList/FormatItem";
        protected const string RenameInfoFormatItemElementName = "FormatItem";
        protected const string RenameInfoFormatItemFormatAttribute = "Format";
        protected const string RenameInfoFormatItemPriorityAttribute = "Priority";
        protected const string RenameInfoFormatItemEnablesAttribute = "Enables";
        protected const string RenameInfoSeparatorXPath                = "/ConfigurationInfo/OptionSetting/RenameInfo/Separator";

        protected const string AdvancedDownloadXPath                = "/ConfigurationInfo/OptionSetting/AdvancedDownloadInfo/";
        protected const string AdvancedDownloadEnablesXPath         = "/ConfigurationInfo/OptionSetting/AdvancedDownloadInfo/Enables";
        protected const string AdvancedDownloadRoutnigRuleXPath     = "/ConfigurationInfo/OptionSetting/AdvancedDownloadInfo/RoutnigRule";
        protected const string AdvancedDownloadSpecificFolderXPath  = "/ConfigurationInfo/OptionSetting/AdvancedDownloadInfo/SpecificFolder";
        protected const string AdvancedDownloadSpecificRulesXPath   = "/ConfigurationInfo/OptionSetting/AdvancedDownloadInfo/SpecificRules";
        /// <summary>
        /// Selects every SpecificRule. Each carries Priority, AuthorID, WorktypeID and
        /// SpecificFolder attributes, and SpecificFolder holds a folder ID.
        /// </summary>
        protected const string AdvancedDownloadSpecificRuleXPath    = "/ConfigurationInfo/OptionSetting/AdvancedDownloadInfo/SpecificRules/SpecificRule";
        protected const string AdvancedDownloadSpecificRuleElementName   = "SpecificRule";
        protected const string AdvancedDownloadSpecificRulePriorityAttribute      = "Priority";
        protected const string AdvancedDownloadSpecificRuleAuthorIDAttribute      = "AuthorID";
        protected const string AdvancedDownloadSpecificRuleWorktypeIDAttribute    = "WorktypeID";
        protected const string AdvancedDownloadSpecificRuleSpecificFolderAttribute = "SpecificFolder";

        protected const string DownloadLogEnablesXPath      = "/ConfigurationInfo/OptionSetting/Logging/DownloadLog/Enables";
        protected const string DownloadLogFolderPathXPath   = "/ConfigurationInfo/OptionSetting/Logging/DownloadLog/Path";

        protected const string FolderSettingXPath = "/ConfigurationInfo/FolderSetting";

        /// <summary>
        /// FolderXPath selects all Folder elements. The names that follow (Type, Name, Path,
        /// Enables and so on) are child element names relative to one Folder node, not absolute
        /// paths.
        /// </summary>
        protected const string FolderXPath             = "/ConfigurationInfo/FolderSetting/Folder";
        protected const string FolderElementName       = "Folder";
        protected const string FolderTypeXPath         = "Type";
        protected const string FolderNameXPath         = "Name";
        protected const string FolderPathXPath         = "Path";
        protected const string SynchronizeFolderNameXPath = "SynchronizeFolderName";

        protected const string EnablesElementNameXPath = "Enables";

        protected const string AutoDownloadXPath = "AutoDownload";

        protected const string EncryptionXPath               = "Encryption";
        protected const string EncryptionPasswordXPath       = "Password";
        protected const string EncryptionFormatXPath         = "DssProFormat";

        protected const string FormatConversionXPath                 = "FormatConversion";
        protected const string FormatConversionAttributeIDXPath      = "FormatAttributeID";
        protected const string FormatConversionDeletesOriginalFileXPath = "DeletesOriginalFile";

        /// <summary>
        /// Attributes on each Folder element. ID is numeric text unique among folders. ParentID is
        /// the owning folder's ID, or 0 for a top-level custom folder.
        /// </summary>
        protected const string IDAttribute       = "ID";
        protected const string ParentIDAttribute = "ParentID";
        #endregion
        #region enum
        /// <summary>
        /// Stored in the DownloadViaWCS element as decimal text, "0" or "1".
        /// </summary>
        public enum DS9500DownloadDestination : uint
        {
            Dest_DownloadFD  = 0,
            Dest_DownloadWCS = 1,
        }

        public enum AdvancedDownloadRoutingRuleType
        {
            SpecificFolder,
            SpecificRules,
        }

        //Replace order
        public enum RenameFormat 
        {
            FileName = 0,
            AuthorID,
            WorktypeID,
            JobNumber,
            Priority,
            PriorityLevel,
            CreatedDate,
            CompletedDate,
            DownloadedDate,
            OptionItem1,
            OptionItem2,
            OptionItem3,
            OptionItem4,
            OptionItem5,
            OptionItem6,
            OptionItem7,
            OptionItem8,
            OptionItem9,
            OptionItem10,
            Comment,
        }

        public enum RenameSeparator
        {
            None,
            Space,
            Hyphen,
            Period,
            Underscore,
        }

        /// <summary>
        /// CreateInstance builds ConfigDB for Workgroup and ConfigXml for every other value.
        /// </summary>
        public enum InstallMode
        {
            Standalone, //スタンドアローン型：
            Workgroup,  //ワークグループ型：
        }
        #endregion
        #region struct
        /// <summary>
        /// Value-type copy of one FormatItem. Lists of these are read and written whole, so
        /// changing an item in a list returned by FileRenameRoutingRuleList does not touch the
        /// document until the list is assigned back.
        /// </summary>
        public struct RenameFormatInfo
        {
            public RenameFormat Format;
            public int          Priority;
            public bool         Enables;
        }
        /// <summary>
        /// Value-type copy of one SpecificRule. CreateFolderUniqueID also reserves the numbers held
        /// in SpecificFolderID, so new folders never reuse them.
        /// </summary>
        public struct RoutingRuleInfo
        {
            public int    Priority;
            public string AuthorID;
            public string WorktypeID;
            public string SpecificFolderID;
        }
        #endregion
        #region property
        /// <summary>
        /// Static and shared by all instances, so it must be set before CreateInstance. Until set
        /// it is Standalone, the default value of the enum field.
        /// </summary>
        public static InstallMode CurrentMode {
            get { return installMode; }
            set { installMode = value; }
        }
        /// <summary>
        /// Filled by the subclass's Load(). Every property and folder method reads through it, so
        /// it must be non-null before any of them runs.
        /// </summary>
        protected System.Xml.XmlDocument ConfigXmlDoc { get; set; }

        /// <summary>
        /// Cached result of selecting all Folder elements. It is reassigned after loading and after
        /// each append or remove, so lookups and ID generation see the current set. Any new code
        /// that adds or removes Folder elements must refresh it the same way.
        /// </summary>
        protected System.Xml.XmlNodeList FolderNodeList { get; set; }

        /// <summary>
        /// Lookup tables filled once in the constructor; they convert stored text to enums and
        /// FolderType to stored text.
        /// </summary>
        private Dictionary<string, AdvancedDownloadRoutingRuleType> StringToRoutingRuleTable { get; set; }
        private Dictionary<string, RenameFormat> StringToRenameFormatTable { get; set; }
        private Dictionary<string, RenameSeparator> StringToRenameSeparatorTable { get; set; }
        private Dictionary<DictationFolder.FolderType, string> FoloderTypeTable { get; set; }

        #region XPath Properties
        public string ApplicationName {
            get { return GetSingleNodeText(ApplicationNameXPath); }
            protected set { SetSingleNodeText(ApplicationNameXPath, value); }
        }

        protected string ConfigVersion {
            get { return GetSingleNodeText(ConfigFileVersionXPath); }
            set { SetSingleNodeText(ConfigFileVersionXPath, value); }
        }

        protected string DictationRootFolderPath {
            get { return GetSingleNodeText(DictationRootFolderPathXPath); }
            set { SetSingleNodeText(DictationRootFolderPathXPath, value); }
        }

        protected string DownloadTrayFolderName {
            get { return GetSingleNodeText(DownloadTrayFolderNameXPath); }
            set { SetSingleNodeText(DownloadTrayFolderNameXPath, value); }
        }
        /// <summary>
        /// Joins the root path and tray name as stored; root "D:\Dictations" with name
        /// "DownloadTray" gives "D:\Dictations\DownloadTray". Unlike OfflineFolderPath, no
        /// placeholder replacement is applied.
        /// </summary>
        public string DownloadTrayFolderPath {
            get { return Path.Combine(this.DictationRootFolderPath, this.DownloadTrayFolderName); }
        }

        protected string TempFolderPlainPath {
            get { return GetSingleNodeText(TempFolderPathXPath); }
            set { SetSingleNodeText(TempFolderPathXPath, value); }
        }
        /// <summary>
        /// Expands %VARIABLE% references through the environment. A [MyDocument] token is not
        /// replaced here.
        /// </summary>
        public string TempFolderPath {
            get { return this.GetFolderPathWithEnvironment(TempFolderPathXPath); }
        }

        protected string OfflineFolderName {
            get { return GetSingleNodeText(OfflineFolderNameXPath); }
            set { SetSingleNodeText(OfflineFolderNameXPath, value); }
        }
        /// <summary>
        /// Joins first and then replaces the placeholder. So a root of "[MyDocument]\Dictations"
        /// with name "Offline" becomes "&lt;Documents&gt;\Dictations\Offline".
        /// </summary>
        public string OfflineFolderPath {
            get { return GetFolderPathWithMyDocumentReplacer(Path.Combine(this.DictationRootFolderPath, this.OfflineFolderName)); }
        }

        protected string OfflineFolderMonitoringIntervalText {
            get { return GetSingleNodeText(OfflineFolderMoniteringIntervalXPath); }
            set { SetSingleNodeText(OfflineFolderMoniteringIntervalXPath, value); }
        }
        /// <summary>
        /// Int32.Parse throws FormatException when the node is missing (read as empty) or holds
        /// non-numeric text. The two balloon-tip values below behave the same way.
        /// </summary>
        public int OfflineFolderMonitoringInterval {
            get { return Int32.Parse(this.OfflineFolderMonitoringIntervalText); }
        }

        protected string DebugLogBalloonTipIntervalText {
            get { return GetSingleNodeText(DebugLogBalloonTipIntervalXPath); }
            set { SetSingleNodeText(DebugLogBalloonTipIntervalXPath, value); }
        }
        public int DebugLogBalloonTipInterval {
            get { return Int32.Parse(this.DebugLogBalloonTipIntervalText); }
        }

        protected string DebugLogBalloonTipDisplayTimeText {
            get { return GetSingleNodeText(DebugLogBalloonTipDisplayTimeXPath); }
            set { SetSingleNodeText(DebugLogBalloonTipDisplayTimeXPath, value); }
        }
        public int DebugLogBalloonTipDisplayTime {
            get { return Int32.Parse(this.DebugLogBalloonTipDisplayTimeText); }
        }

        /// <summary>
        /// Missing or empty text falls back to Glossary's default language ID. Writing still needs
        /// the node to exist, because SetSingleNodeText throws otherwise.
        /// </summary>
        public string Language {
            get
            {
                string value = GetSingleNodeText(LanguageXPath);
                if (string.IsNullOrEmpty(value))
                {
                    value = Glossary.GetDefaultLanguageID();
                }
                return value;
            }
            set { SetSingleNodeText(LanguageXPath, value); }
        }

        protected string EnablesOriginalFileDeleteText {
            get { return GetSingleNodeText(OriginalFileDeletionEnablesXPath); }
            set { SetSingleNodeText(OriginalFileDeletionEnablesXPath, value); }
        }
        /// <summary>
        /// All Yes/No flags follow this pattern: read through IsTrue, write "Yes" or "No". A
        /// missing node reads as false but makes the setter throw.
        /// </summary>
        public bool EnablesOriginalFileDelete {
            get { return (IsTrue(this.EnablesOriginalFileDeleteText)); }
            set
            {
                string yesNo = (value) ? Yes : No;
                this.EnablesOriginalFileDeleteText = yesNo; 
            }
        }

        protected string ConfirmsOriginalFileDeleteText {
            get { return GetSingleNodeText(OriginalFileDeletionConfirmsXPath); }
            set { SetSingleNodeText(OriginalFileDeletionConfirmsXPath, value); }
        }
        public bool ConfirmsOriginalFileDelete {
            get { return (IsTrue(this.ConfirmsOriginalFileDeleteText)); }
            set
            {
                string yesNo = (value) ? Yes : No;
                this.ConfirmsOriginalFileDeleteText = yesNo;
            }
        }
        protected string DeletesLockedOriginalFileText {
            get { return GetSingleNodeText(OriginalFileDeletionDeletesLockedFileXPath); }
            set { SetSingleNodeText(OriginalFileDeletionDeletesLockedFileXPath, value); }
        }
        public bool DeletesLockedOriginalFile {
            get { return (IsTrue(this.DeletesLockedOriginalFileText)); }
            set
            {
                string yesNo = (value) ? Yes : No;
                this.DeletesLockedOriginalFileText = yesNo;
            }
        }

        protected string EnablesFileSelectionInAutoDownloadText {
            get { return GetSingleNodeText(SelectsFileInAutoDownloadXPath); }
            set { SetSingleNodeText(SelectsFileInAutoDownloadXPath, value); }
        }
        public bool EnablesFileSelectionInAutoDownload {
            get { return IsTrue(this.EnablesFileSelectionInAutoDownloadText); }
            set
            {
                string yesNo = (value) ? Yes : No;
                this.EnablesFileSelectionInAutoDownloadText = yesNo;
            }
        }

        protected virtual string DownloadViaWCSText {
            get { return GetSingleNodeText(DownloadViaWCSXPath); }
            set { SetSingleNodeText(DownloadViaWCSXPath, value); }
        }
        /// <summary>
        /// Only text that parses to 1 selects WCS. "0", "2", empty or "abc" all give
        /// Dest_DownloadFD. The setter writes the numeric value, "0" or "1".
        /// </summary>
        public DS9500DownloadDestination DownloadViaWCS {
            get
            {
                uint value;
                if (UInt32.TryParse(this.DownloadViaWCSText, out value)) {
                    if (value == (uint) DS9500DownloadDestination.Dest_DownloadWCS) {
                        return DS9500DownloadDestination.Dest_DownloadWCS;
                    } else {
                        return DS9500DownloadDestination.Dest_DownloadFD;
                    }
                } else {
                    return DS9500DownloadDestination.Dest_DownloadFD;
                }
            }
            set { this.DownloadViaWCSText = ((uint) value).ToString(); }
        }

        protected string EnablesFileRenameText {
            get { return GetSingleNodeText(RenameInfoEnablesXPath); }
            set { SetSingleNodeText(RenameInfoEnablesXPath, value); }
        }
        public bool EnablesFileRename {
            get { return IsTrue(this.EnablesFileRenameText); }
            set
            {
                string yesNo = (value) ? Yes : No;
                this.EnablesFileRenameText = yesNo;
            }
        }

        /// <summary>
        /// The getter rebuilds a new list from the XML on each call. The setter replaces every
        /// FormatItem under FormatList with the items given.
        /// </summary>
        public List<RenameFormatInfo> FileRenameRoutingRuleList
        {
            get { return GetFileRenameFormatList(); }
            set { SetFileRenameFormatList(value); }
        }
        protected string FileRenameSeparatorText {
            get { return GetSingleNodeText(RenameInfoSeparatorXPath); }
            set { SetSingleNodeText(RenameInfoSeparatorXPath, value); }
        }
        /// <summary>
        /// Unknown or empty separator text throws ApplicationException instead of falling back to a
        /// default. The setter writes the enum name, which is always a key in the table.
        /// </summary>
        public RenameSeparator FileRenameSeparator {
            get
            {
                RenameSeparator value;
                if (!StringToRenameSeparatorTable.TryGetValue(this.FileRenameSeparatorText, out value)) {
                    throw new ApplicationException("this.stringToRenameSeparatorTable.TryGetValue is false. key = " + this.FileRenameSeparatorText);
                }
                return value;
            }
            set { this.FileRenameSeparatorText = value.ToString(); }
        }

        protected string EnablesAdvancedDownloadText {
            get { return GetSingleNodeText(AdvancedDownloadEnablesXPath); }
            set { SetSingleNodeText(AdvancedDownloadEnablesXPath, value); }
        }
        public bool EnablesAdvancedDownload {
            get { return IsTrue(this.EnablesAdvancedDownloadText); }

            set
            {
                string yesNo = (value) ? Yes : No;
                this.EnablesAdvancedDownloadText = yesNo;
            }
        }

        protected string AdvancedDownloadRoutingRuleText {
            get { return GetSingleNodeText(AdvancedDownloadRoutnigRuleXPath); }
            set { SetSingleNodeText(AdvancedDownloadRoutnigRuleXPath, value); }
        }
        /// <summary>
        /// Like the separator, text that is not exactly "SpecificFolder" or "SpecificRules" throws
        /// ApplicationException. A missing node gives empty text, so it throws too.
        /// </summary>
        public AdvancedDownloadRoutingRuleType AdvancedDownloadRoutingRule {
            get
            {
                AdvancedDownloadRoutingRuleType value;
                if (!StringToRoutingRuleTable.TryGetValue(this.AdvancedDownloadRoutingRuleText, out value)) {
                    throw new ApplicationException("this.stringToRoutingRuleTable.TryGetValue is false. key = " + this.AdvancedDownloadRoutingRuleText);
                }
                return value;
            }
            set { this.AdvancedDownloadRoutingRuleText = value.ToString(); }
        }
        /// <summary>
        /// Raw folder ID text of the single-folder routing target. CreateFolderUniqueID also reads
        /// it so that new folders never take this ID.
        /// </summary>
        public string AdvancedDownlaodSpecificFolderID {
            get { return GetSingleNodeText(AdvancedDownloadSpecificFolderXPath); }
            set { SetSingleNodeText(AdvancedDownloadSpecificFolderXPath, value); }
        }

        /// <summary>
        /// Like FileRenameRoutingRuleList, each get parses a fresh list and each set rewrites all
        /// SpecificRule elements.
        /// </summary>
        public List<RoutingRuleInfo> AdvancedDownlaodRoutingRuleList
        {
            get { return GetAdvancedDownloadSpecificRules(); }
            set { this.SetAdvancedDownloadSpecificRules(value);} 
        }

        protected string OutputsDownloadLogText {
            get { return GetSingleNodeText(DownloadLogEnablesXPath); }
            set { SetSingleNodeText(DownloadLogEnablesXPath, value); }
        }
        public bool OutputsDownloadLog {
            get { return IsTrue(this.OutputsDownloadLogText); }
            set
            {
                string yesNo = (value) ? Yes : No;
                this.OutputsDownloadLogText = yesNo;
            }
        }

        protected string DownloadLogFolderName {
            get { return GetSingleNodeText(LogFolderNameXPath); }
            set { SetSingleNodeText(LogFolderNameXPath, value); }
        }
        /// <summary>
        /// Reading may write to the document and save it (see GetDownloadLogRootPath). Writing sets
        /// the Logging Path element, not LogFolderName.
        /// </summary>
        public string DownloadLogRootPath {
            get { return GetDownloadLogRootPath(); }
            set { SetSingleNodeText(DownloadLogFolderPathXPath, value); }
        }
        #endregion
        #endregion
        #region constructor
        /// <summary>
        /// Builds the four lookup tables. The base constructor finishes before any subclass
        /// constructor body runs, so the tables exist before a subclass loads.
        /// InitializeStringToFoloderTypeTable fills StringToRoutingRuleTable, and
        /// InitializeFolderTypeTable fills FoloderTypeTable.
        /// </summary>
        protected ConfigBase()
        {
            this.StringToRoutingRuleTable = new Dictionary<string, AdvancedDownloadRoutingRuleType>();
            this.StringToRenameFormatTable = new Dictionary<string, RenameFormat>();
            this.StringToRenameSeparatorTable = new Dictionary<string, RenameSeparator>();
            this.FoloderTypeTable = new Dictionary<DictationFolder.FolderType, string>();

            InitializeStringToFoloderTypeTable();
            InitializeStringToRenameFormatTable();
            InitializeStringToRenameSeparatorTable();
            InitializeFolderTypeTable();
        }
        #endregion
        #region public method
        /// <summary>
        /// Picks the storage subclass from the static CurrentMode and passes isInitialize to its
        /// constructor.
        /// </summary>
        public static ConfigBase CreateInstance(bool isInitialize = true)
        {
            if (CurrentMode == InstallMode.Workgroup)
            {
                return new ConfigDB(isInitialize);
            }
            else
            {
                return new ConfigXml(isInitialize);
            }
        }

        public abstract void Save();
        #endregion
        #region private method
        /// <summary>
        /// Gets the install folder through RegistryAccesser and joins it with "Config.xml".
        /// </summary>
        protected string GetDefaultFilePath()
        {
            var dir = RegistryAccesser.GetInstallFolderPath();
            return Path.Combine(dir, FileName);
        }

        /// <summary>
        /// Load sequence shared by subclasses. Load() must fill ConfigXmlDoc, because every later
        /// step reads it. When isInitialize is false, nothing is migrated or saved and only
        /// FolderNodeList is cached.
        /// </summary>
        protected void Load(bool isInitialize)
        {
            this.Load();

            bool isSave = false;

            // Migration runs before the Folder nodes are cached, so the cache reflects the
            // upgraded document.
            if (isInitialize) {
                if (this.Update()) {
                    isSave = true;
                }
            }

            // Has to come after Update and before InitializeFolderPath, which walks this list.
            this.FolderNodeList = this.ConfigXmlDoc.SelectNodes(FolderXPath);

            if (isInitialize) {
                //バージョン1.0に存在しなかったFolderタグの初期化
                if (this.InitializeFolderPath()) {
                    isSave = true;
                }
            }

            // Writes to storage once, only when migration or default-path filling changed
            // something.
            if (isSave) {
                this.Save();
            }
        }

        /// <summary>
        /// Clear before Add so that a second call does not throw on duplicate keys. The same holds
        /// for the three other initializers.
        /// </summary>
        private void InitializeStringToFoloderTypeTable()
        {
            this.StringToRoutingRuleTable.Clear();
            this.StringToRoutingRuleTable.Add(AdvancedDownloadRoutingRuleSpecificFolder, AdvancedDownloadRoutingRuleType.SpecificFolder);
            this.StringToRoutingRuleTable.Add(AdvancedDownloadRoutingRuleSpecificRules, AdvancedDownloadRoutingRuleType.SpecificRules);
        }

        private void InitializeStringToRenameFormatTable()
        {
            this.StringToRenameFormatTable.Clear();
            this.StringToRenameFormatTable.Add(RenameFormatFileName, RenameFormat.FileName);
            this.StringToRenameFormatTable.Add(RenameFormatAuthorID, RenameFormat.AuthorID);
            this.StringToRenameFormatTable.Add(RenameFormatWorktypeID, RenameFormat.WorktypeID);
            this.StringToRenameFormatTable.Add(RenameFormatJobNumber, RenameFormat.JobNumber);
            this.StringToRenameFormatTable.Add(RenameFormatPriority, RenameFormat.Priority);
            this.StringToRenameFormatTable.Add(RenameFormatPriorityLevel, RenameFormat.PriorityLevel);
            this.StringToRenameFormatTable.Add(RenameFormatCreatedDate, RenameFormat.CreatedDate);
            this.StringToRenameFormatTable.Add(RenameFormatCompletedDate, RenameFormat.CompletedDate);
            this.StringToRenameFormatTable.Add(RenameFormatDownloadedDate, RenameFormat.DownloadedDate);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem1, RenameFormat.OptionItem1);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem2, RenameFormat.OptionItem2);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem3, RenameFormat.OptionItem3);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem4, RenameFormat.OptionItem4);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem5, RenameFormat.OptionItem5);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem6, RenameFormat.OptionItem6);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem7, RenameFormat.OptionItem7);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem8, RenameFormat.OptionItem8);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem9, RenameFormat.OptionItem9);
            this.StringToRenameFormatTable.Add(RenameFormatOptionItem10, RenameFormat.OptionItem10);
            this.StringToRenameFormatTable.Add(RenameFormatComment, RenameFormat.Comment);
        }

        private void InitializeStringToRenameSeparatorTable()
        {
            this.StringToRenameSeparatorTable.Clear();
            this.StringToRenameSeparatorTable.Add(RenameSeparatorNone, RenameSeparator.None);
            this.StringToRenameSeparatorTable.Add(RenameSeparatorSpace, RenameSeparator.Space);
            this.StringToRenameSeparatorTable.Add(RenameSeparatorHyphen, RenameSeparator.Hyphen);
            this.StringToRenameSeparatorTable.Add(RenameSeparatorPeriod, RenameSeparator.Period);
            this.StringToRenameSeparatorTable.Add(RenameSeparatorUnderscore, RenameSeparator.Underscore);
        }

        /// <summary>
        /// FolderType.None has no entry. GetXmlNode(FolderType) rejects None with ArgumentException
        /// before it would look it up here.
        /// </summary>
        private void InitializeFolderTypeTable()
        {
            this.FoloderTypeTable.Clear();
            //DictationFolderInfo.FolderTypeのGetStringメソッドの処理から文字列を変更する場合は上記定数を修正してください。
            this.FoloderTypeTable.Add(FolderType.DownloadTray, FolderTypeDownloadTray);
            this.FoloderTypeTable.Add(FolderType.FolderA,      FolderTypeFolderA);
            this.FoloderTypeTable.Add(FolderType.FolderB,      FolderTypeFolderB);
            this.FoloderTypeTable.Add(FolderType.FolderC,      FolderTypeFolderC);
            this.FoloderTypeTable.Add(FolderType.FolderD,      FolderTypeFolderD);
            this.FoloderTypeTable.Add(FolderType.FolderE,      FolderTypeFolderE);
            this.FoloderTypeTable.Add(FolderType.FolderF,      FolderTypeFolderF);
            this.FoloderTypeTable.Add(FolderType.FolderG,      FolderTypeFolderG);
            this.FoloderTypeTable.Add(FolderType.CustomFolder, FolderTypeCustom);
            this.FoloderTypeTable.Add(FolderType.SubFolder, FolderTypeSub);
        }

        #region 値のString変換
        /// <summary>
        /// Uses exact ordinal equality with "Yes", so letter case and surrounding spaces count.
        /// </summary>
        public static bool IsTrue(string boolText)
        {
            if (boolText.Equals(Yes)) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Inverse of IsTrue, used whenever a bool is written to XML.
        /// </summary>
        public static string ToYesNoText(bool isTrue)
        {
            if (isTrue) {
                return Yes;
            } else {
                return No;
            }
        }
        /// <summary>
        /// High maps to "High"; every other format value maps to "Standard".
        /// </summary>
        public static string EncryptionFormatToString(Encrypter.DssProEncryptionFormat value)
        {
            if (value == Encrypter.DssProEncryptionFormat.High) {
                return DSSProEncryptionFormatHigh;
            } else {
                return DSSProEncryptionFormatStandard;
            }
        }
        #endregion
        #region XmlNode
        /// <summary>
        /// Lenient read: a missing node is logged as a warning and returned as empty text. Callers
        /// therefore cannot tell a missing node from an empty one.
        /// </summary>
        private string GetSingleNodeText(string xPath)
        {
            System.Xml.XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);
            if (node == null) {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "XmlNode[{0}] is null", xPath);
                return string.Empty;
            } else {
                return node.InnerText;
            }
        }
        /// <summary>
        /// Strict write: a missing node throws ApplicationException. This method never creates
        /// nodes; AddSingleNodeText is used for that.
        /// </summary>
        private void SetSingleNodeText(string xPath, string innerText)
        {
            System.Xml.XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);
            if (node == null) {
                throw new ApplicationException("SelectSingleNode is null. XPath = " + xPath);
            }
            node.InnerText = innerText;
        }
        /// <summary>
        /// Appends a new child element holding text under the node at xPath. It does not check for
        /// an existing child of the same name, so calling it twice leaves two elements.
        /// </summary>
        private void AddSingleNodeText(string xPath, string element, string innerText)
        {
            System.Xml.XmlNode parentNode = this.ConfigXmlDoc.SelectSingleNode(xPath);
            System.Xml.XmlNode node = this.ConfigXmlDoc.CreateElement(element);
            node.AppendChild(this.ConfigXmlDoc.CreateTextNode(innerText));
            parentNode.AppendChild(node);
        }

        private string GetFolderPathWithEnvironment(string xPath)
        {
            // %ERROR_MESSAGE% 等の文字列を、システム環境変数の実際の値に置き換える
            return Environment.ExpandEnvironmentVariables(this.GetSingleNodeText(xPath));
        }
        #region リネームフォーマットの取得
        /// <summary>
        /// Returns the items in document order, not sorted by Priority. An item missing any
        /// attribute is logged and skipped. An unknown Format or a non-numeric Priority throws
        /// inside the try, is logged, and that item is skipped too. No items gives an empty list.
        /// </summary>
        private List<RenameFormatInfo> GetFileRenameFormatList()
        {
            System.Xml.XmlNodeList nodeList = this.ConfigXmlDoc.SelectNodes(RenameInfoFormatItemXPath);
            List<RenameFormatInfo> formatInfoList = new List<RenameFormatInfo>();
            foreach (System.Xml.XmlNode node in nodeList) {
                try {
                    RenameFormatInfo formatInfo = new RenameFormatInfo();
                    System.Xml.XmlAttribute formatAttribute = node.Attributes[RenameInfoFormatItemFormatAttribute];
                    if (formatAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "formatAttribute = null (Processing can not occur)");
                        continue;
                    }

                    // Throws for text not in StringToRenameFormatTable; the catch below handles
                    // it.
                    formatInfo.Format = this.GetRenameFormat(formatAttribute.InnerText);

                    System.Xml.XmlAttribute priorityAttribute = node.Attributes[RenameInfoFormatItemPriorityAttribute];
                    if (priorityAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "priorityAttribute = null (Processing can not occur)");
                        continue;
                    }
                    formatInfo.Priority = Int32.Parse(priorityAttribute.InnerText);

                    System.Xml.XmlAttribute enablesAttribute = node.Attributes[RenameInfoFormatItemEnablesAttribute];
                    if (enablesAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "enablesAttribute = null (Processing can not occur)");
                        continue;
                    }
                    formatInfo.Enables = IsTrue(enablesAttribute.InnerText);

                    formatInfoList.Add(formatInfo);
                } catch (Exception e) {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
                }
            }

            return formatInfoList;
        }

        /// <summary>
        /// Strict lookup. Any text that is not exactly one of the twenty format names throws
        /// ApplicationException.
        /// </summary>
        protected RenameFormat GetRenameFormat(string renameFormatString)
        {
            RenameFormat format;
            if (!this.StringToRenameFormatTable.TryGetValue(renameFormatString, out format)) {
                throw new ApplicationException("this.stringToRenameFormatTable.TryGetValue is false. key = " + renameFormatString);
            }
            return format;
        }
        #endregion
        #region リネームフォーマットの設定
        /// <summary>
        /// RemoveAll clears all children and attributes of FormatList. New FormatItem elements are
        /// then appended in list order, so an empty list leaves FormatList empty.
        /// </summary>
        private void SetFileRenameFormatList(List<RenameFormatInfo> formatList)
        {
            System.Xml.XmlNode rootNode = this.ConfigXmlDoc.SelectSingleNode(RenameInfoFormatListXPath);
            rootNode.RemoveAll();
            foreach (RenameFormatInfo formatInfo in formatList) {
                RenameFormatInfo info = formatInfo;
                XmlElement formatItem = ConfigXmlDoc.CreateElement(RenameInfoFormatItemElementName);

                System.Xml.XmlAttribute formatAttribute = this.ConfigXmlDoc.CreateAttribute(RenameInfoFormatItemFormatAttribute);
                formatAttribute.Value = info.Format.ToString();

                System.Xml.XmlAttribute priorityAttribute = this.ConfigXmlDoc.CreateAttribute(RenameInfoFormatItemPriorityAttribute);
                priorityAttribute.Value = info.Priority.ToString();

                System.Xml.XmlAttribute enablesAttribute = this.ConfigXmlDoc.CreateAttribute(RenameInfoFormatItemEnablesAttribute);
                enablesAttribute.Value = ToYesNoText(info.Enables);

                formatItem.Attributes.Append(formatAttribute);
                formatItem.Attributes.Append(priorityAttribute);
                formatItem.Attributes.Append(enablesAttribute);

                rootNode.AppendChild(formatItem);
            }
        }
        #endregion
        #region アドバンスドダウンロードで指定フォルダに自動的に保存する
        /// <summary>
        /// Same rules as the rename list: document order, items missing an attribute skipped, parse
        /// failures logged and skipped. AuthorID, WorktypeID and SpecificFolderID are kept as raw
        /// text.
        /// </summary>
        private List<RoutingRuleInfo> GetAdvancedDownloadSpecificRules()
        {
            System.Xml.XmlNodeList nodeList = this.ConfigXmlDoc.SelectNodes(AdvancedDownloadSpecificRuleXPath);
            List<RoutingRuleInfo> ruleInfoList = new List<RoutingRuleInfo>();
            foreach (System.Xml.XmlNode node in nodeList) {
                try {
                    RoutingRuleInfo ruleInfo = new RoutingRuleInfo();
                    System.Xml.XmlAttribute priorityAttribute = node.Attributes[AdvancedDownloadSpecificRulePriorityAttribute];
                    if (priorityAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "priorityAttribute = null (Processing can not occur)");
                        continue;
                    }
                    ruleInfo.Priority = Int32.Parse(priorityAttribute.InnerText);

                    System.Xml.XmlAttribute authorIDAttribute = node.Attributes[AdvancedDownloadSpecificRuleAuthorIDAttribute];
                    if (authorIDAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "authorIDAttribute = null (Processing can not occur)");
                        continue;
                    }
                    ruleInfo.AuthorID = authorIDAttribute.InnerText;

                    System.Xml.XmlAttribute worktypeIDAttribute = node.Attributes[AdvancedDownloadSpecificRuleWorktypeIDAttribute];
                    if (worktypeIDAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "worktypeIDAttribute = null (Processing can not occur)");
                        continue;
                    }
                    ruleInfo.WorktypeID = worktypeIDAttribute.InnerText;

                    System.Xml.XmlAttribute specificFolderAttribute = node.Attributes[AdvancedDownloadSpecificRuleSpecificFolderAttribute];
                    if (specificFolderAttribute == null) {
                        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "specificFolderAttribute = null (Processing can not occur)");
                        continue;
                    }
                    ruleInfo.SpecificFolderID = specificFolderAttribute.InnerText;

                    ruleInfoList.Add(ruleInfo);
                } catch (Exception e) {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
                }
            }
            return ruleInfoList;
        }
        #endregion
        /// <summary>
        /// Clears SpecificRules and rebuilds one SpecificRule per list entry in list order, writing
        /// Priority as decimal text.
        /// </summary>
        private void SetAdvancedDownloadSpecificRules(List<RoutingRuleInfo> rules)
        {
            System.Xml.XmlNode rootNode = this.ConfigXmlDoc.SelectSingleNode(AdvancedDownloadSpecificRulesXPath);
            rootNode.RemoveAll();
            foreach (RoutingRuleInfo rule in rules) {
                XmlElement ruleElement = this.ConfigXmlDoc.CreateElement(AdvancedDownloadSpecificRuleElementName);

                XmlAttribute priorityAttribute = this.ConfigXmlDoc.CreateAttribute(AdvancedDownloadSpecificRulePriorityAttribute);
                priorityAttribute.Value = rule.Priority.ToString();

                XmlAttribute authorIDAttribute = this.ConfigXmlDoc.CreateAttribute(AdvancedDownloadSpecificRuleAuthorIDAttribute);
                authorIDAttribute.Value = rule.AuthorID;

                XmlAttribute worktypeIDAttribute = this.ConfigXmlDoc.CreateAttribute(AdvancedDownloadSpecificRuleWorktypeIDAttribute);
                worktypeIDAttribute.Value = rule.WorktypeID;

                XmlAttribute specificFolderAttribute = this.ConfigXmlDoc.CreateAttribute(AdvancedDownloadSpecificRuleSpecificFolderAttribute);
                specificFolderAttribute.Value = rule.SpecificFolderID;

                ruleElement.Attributes.Append(priorityAttribute);
                ruleElement.Attributes.Append(authorIDAttribute);
                ruleElement.Attributes.Append(worktypeIDAttribute);
                ruleElement.Attributes.Append(specificFolderAttribute);

                rootNode.AppendChild(ruleElement);
            }
        }
        #region ログフォルダの取得
        /// <summary>
        /// Throws when the Logging Path element is missing. When it is present but empty, it builds
        /// a default path, stores it and saves, so this getter can write to storage.
        /// </summary>
        private string GetDownloadLogRootPath()
        {
            System.Xml.XmlNode node = this.ConfigXmlDoc.SelectSingleNode(DownloadLogFolderPathXPath);
            if (node == null) {
                throw new ApplicationException("SelectSingleNode is null. XPath = " + DownloadLogFolderPathXPath);
            }

            //ログフォルダが空の場合は[DictationRootFolder]\Logsを既定のログフォルダとする
            if (string.IsNullOrEmpty(node.InnerText)) {
                //[DictationRootFolder]\Logsをフルパスにする
                string fileName = this.DownloadLogFolderName;
                // For example, root "[MyDocument]\Dictations" and LogFolderName "Logs" give
                // "[MyDocument]\Dictations\Logs". That text is stored with the placeholder kept.
                string rawFolderPath = Path.Combine(this.DictationRootFolderPath, fileName);
                node.InnerText = rawFolderPath;
                // Saves at once, so the default path is written out even if the caller never
                // saves.
                this.Save();
            }

            // The stored text keeps the placeholder; only the returned value has the Documents
            // folder swapped in.
            return GetFolderPathWithMyDocumentReplacer(node.InnerText);
        }
        #endregion

        /// <summary>
        /// Fills an empty Path only for folders of types A through G, using DictationFolder's
        /// default raw path. Custom folders and subfolders with empty paths are left alone. Returns
        /// true if any path was set, which makes Load save.
        /// </summary>
        protected bool InitializeFolderPath()
        {
            bool isUpdated = false;
            foreach (object folderNode in this.FolderNodeList) {
                FolderInfoXml info = new FolderInfoXml((System.Xml.XmlNode) folderNode);
                if (string.IsNullOrEmpty(info.GetRawFolderPath())) {
                    FolderType type = info.GetFolderType();
                    if (DictationFolder.IsFolderAToG(type)) {
                        string path = DictationFolder.GetRawDefaultFolderPath(type);
                        info.SetFolderPath(path);
                        isUpdated = true;
                    }
                }
            }
            return isUpdated;
        }

        /// <summary>
        /// Builds a DictationTrayFolder for each Folder node and skips nulls from CreateInstance.
        /// It drops subfolders whose directory no longer exists, sorts by numeric ID, then links
        /// children.
        /// </summary>
        public List<DictationTrayFolder> GetAllDictationTrayFolder()
        {
            List<DictationTrayFolder> folderList = new List<DictationTrayFolder>();

            foreach (object folderNode in this.FolderNodeList) {
                FolderInfoXml info = new FolderInfoXml((System.Xml.XmlNode) folderNode);
                DictationTrayFolder folder = DictationTrayFolder.CreateInstance(this, info);

                if (folder != null) {
                    // A subfolder whose directory is gone is removed from the in-memory document
                    // and left out of the result. Nothing here saves that removal.
                    if (folder.Type == FolderType.SubFolder && !Directory.Exists(folder.FolderPath)) {
                        // subfolder が 404 error となる ⇒ 自動的に削除する
                        RemoveFolderInfo(folder.FolderID);
                        continue;
                    }
                    folderList.Add(folder);
                }
            }
            // Sorts by numeric value, not by string: IDs "0", "1001", "10001" stay in that order,
            // whereas string order would put "10001" before "1001". A non-numeric FolderID makes
            // Int32.Parse throw.
            folderList.Sort((x, y) => Int32.Parse(x.FolderID).CompareTo(Int32.Parse(y.FolderID)));
            // Each folder receives the whole sorted list, so links are set only after every folder
            // exists.
            foreach (DictationTrayFolder f in folderList) {
                f.SetChildFolder(folderList);
            }
            return folderList;
        }

        /// <summary>
        /// Returns the ID of the first folder of the given type, or empty text when the document
        /// has none.
        /// </summary>
        public string GetFolderID(FolderType type)
        {
            FolderInfoXml info = CreateFolderInfo(type);
            if (info == null) {
                return string.Empty;
            }
            return info.GetFolderID();
        }

        public string GetAliasFolderPath(string folderID)
        {
            string aliasFolderPath = string.Empty;
            this.GetAliasFolderPath(folderID, ref aliasFolderPath);
            return aliasFolderPath;
        }

        /// <summary>
        /// Builds a slash-separated alias path by walking up through parents. A subfolder "sub2"
        /// whose parent is custom folder "tmp" gives "tmp/sub2". An empty id, or one that matches
        /// no folder, throws.
        /// </summary>
        private void GetAliasFolderPath(string id, ref string aliasFolderPath)
        {
            if (string.IsNullOrEmpty(id)) {
                throw new ArgumentException("Invalid argument.", "id");
            }
            FolderInfoXml info = new FolderInfoXml(this.GetXmlNode(id));
            string name = info.GetAliasFolderName();

            // Each step puts the current folder's name in front, so names collect from root to
            // leaf.
            if (string.IsNullOrEmpty(aliasFolderPath)) {
                aliasFolderPath = name;
            } else {
                aliasFolderPath = name + "/" + aliasFolderPath;
            }

            // Recursion continues only through subfolders and stops at the first folder of any
            // other type.
            if (info.GetFolderType() == FolderType.SubFolder) {
                string parentFolderID = info.GetParentFolderID();
                GetAliasFolderPath(parentFolderID, ref aliasFolderPath);
            }
        }

        private string CreateCustomFolderUniqueID()
        {
            return this.CreateFolderUniqueID(CustomFolderStartedID, FolderType.CustomFolder);
        }

        private string CreateSubFolderUniqueID()
        {
            return this.CreateFolderUniqueID(SubFolderStartedID, FolderType.SubFolder);
        }

        /// <summary>
        /// Finds the lowest free ID at or above startedID. Taken IDs are those of existing folders
        /// of the same type plus every advanced-download target ID. Entries that fail to parse are
        /// logged and ignored.
        /// </summary>
        private string CreateFolderUniqueID(int startedID, FolderType type)
        {
            #region IDのリストを作成
            //IDのリストを作成
            List<int> currentIDList = new List<int>();

            //Folderタグから現在のリストを作る
            foreach (System.Xml.XmlNode node in this.FolderNodeList) {
                try {
                    FolderInfoXml curInfo = new FolderInfoXml(node);
                    // Only folders of the requested type count here, so custom and subfolder IDs
                    // are checked separately within their own ranges.
                    if (curInfo.GetFolderType() != type) {
                        continue;
                    }
                    int id = Int32.Parse(curInfo.GetFolderID());
                    currentIDList.Add(id);
                } catch (Exception e) {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
                }
            }

            //アドバンスドダウンロードのIDも保存する
            try {
                // An empty or non-numeric SpecificFolder value makes Parse throw; it is logged and
                // skipped.
                int id = Int32.Parse(this.AdvancedDownlaodSpecificFolderID);
                currentIDList.Add(id);
            } catch (Exception e) {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
            }

            //アドバンスドダウンロードのIDも保存する
            foreach (RoutingRuleInfo rule in this.AdvancedDownlaodRoutingRuleList) {
                try {
                    int id = Int32.Parse(rule.SpecificFolderID);
                    currentIDList.Add(id);
                } catch (Exception e) {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", e);
                }
            }

            // Example: custom IDs 1001, 1002, 1004 and an advanced target 1003 sort to
            // [1001,1002,1003,1004]. The candidate steps from 1001 to 1005, the first number not
            // found.
            int[] ids = currentIDList.ToArray();
            Array.Sort(ids);

            int uniqueIDCandidate = startedID;
            while (Array.BinarySearch(ids, uniqueIDCandidate) >= 0) {
                uniqueIDCandidate++;
            }
            return uniqueIDCandidate.ToString();
            #endregion
        }

        /// <summary>
        /// Returns the first folder of that type, or null if none exists. None, or a type not in
        /// FoloderTypeTable, throws instead.
        /// </summary>
        public FolderInfoXml CreateFolderInfo(FolderType type)
        {
            System.Xml.XmlNode node = this.GetXmlNode(type);
            if (node == null) {
                return null;
            }
            return new FolderInfoXml(node);
        }

        /// <summary>
        /// GetXmlNode(string) throws ApplicationException when no folder has this ID, and
        /// ArgumentException for empty text.
        /// </summary>
        public FolderInfoXml CreateFolderInfo(string folderID)
        {
            System.Xml.XmlNode node = this.GetXmlNode(folderID);
            if (node == null) {
                return null;
            }
            return new FolderInfoXml(node);
        }

        /// <summary>
        /// Appends a new top-level custom folder with fixed defaults: enabled, no auto download, no
        /// encryption, no format conversion. It adds the folder to FolderSetting, refreshes
        /// FolderNodeList and returns a wrapper for the new element. It does not save.
        /// </summary>
        public FolderInfoXml AppendCustomFolder(string folderPath)
        {
            //<Folder ID="1" ParentID="0">
            XmlElement folderElement = ConfigXmlDoc.CreateElement(FolderElementName);
            XmlAttribute idAttribute = ConfigXmlDoc.CreateAttribute(IDAttribute);
            // The ID is computed before the new element joins the document, so the scan sees only
            // existing folders.
            idAttribute.Value = this.CreateCustomFolderUniqueID();
            XmlAttribute parentIDAttribute = ConfigXmlDoc.CreateAttribute(ParentIDAttribute);
            parentIDAttribute.Value = RootFolderID.ToString();

            //  <Type>CustomFolder</Type>
            string folderType;
            FoloderTypeTable.TryGetValue(FolderType.CustomFolder, out folderType);
            XmlElement typeElement = ConfigXmlDoc.CreateElement(FolderTypeXPath);
            typeElement.InnerText = folderType;

            //  <Name>custom2</Name>
            XmlElement nameElement = ConfigXmlDoc.CreateElement(FolderNameXPath);
            // The name is the last path segment, or the drive letter for a bare root such as
            // "D:\".
            nameElement.InnerText = GetAliasFolderName(folderPath);

            //  <Path>C:\Users\user\Documents\VoiceTrans\Dictations\tmp</Path>
            XmlElement pathElement = ConfigXmlDoc.CreateElement(FolderPathXPath);
            pathElement.InnerText = folderPath;

            // <SynchronizeFolderName>No</SynchronizeFolderName>
            XmlElement synchronizeFolderNameElement = ConfigXmlDoc.CreateElement(SynchronizeFolderNameXPath);
            synchronizeFolderNameElement.InnerText = ToYesNoText(false);

            //  <Enables>Yes</Enables>
            XmlElement enablesElement = ConfigXmlDoc.CreateElement(EnablesElementNameXPath);
            enablesElement.InnerText = ToYesNoText(true);

            //<AutoDownload>No</AutoDownload>
            XmlElement autoDownloadElement = ConfigXmlDoc.CreateElement(AutoDownloadXPath);
            autoDownloadElement.InnerText = ToYesNoText(false);

            //  <Encryption>
            XmlElement encryptionElement = ConfigXmlDoc.CreateElement(EncryptionXPath);

            //      <Enables>No</Enables>
            XmlElement enablesEncryptionElement = ConfigXmlDoc.CreateElement(EnablesElementNameXPath);
            enablesEncryptionElement.InnerText = ToYesNoText(false);

            //      <Password />
            XmlElement passwordElement = ConfigXmlDoc.CreateElement(EncryptionPasswordXPath);

            //      <DssProFormat>Standard</DssProFormat>
            XmlElement formatElement = ConfigXmlDoc.CreateElement(EncryptionFormatXPath);
            formatElement.InnerText = EncryptionFormatToString(Encrypter.DssProEncryptionFormat.Standard);

            //  </Encryption>

            //  <FormatConversion>
            XmlElement formatConversionElement = ConfigXmlDoc.CreateElement(FormatConversionXPath);

            // <Enables>No</Enables>
            XmlElement enablesFormatConversionElement = ConfigXmlDoc.CreateElement(EnablesElementNameXPath);
            enablesFormatConversionElement.InnerText = ToYesNoText(false);

            // <FormatAttributeID>1</FormatAttributeID>
            const int dsVoiceExchDSS = 1;
            XmlElement formatAttributeIdElement = ConfigXmlDoc.CreateElement(FormatConversionAttributeIDXPath);
            formatAttributeIdElement.InnerText = dsVoiceExchDSS.ToString();

            //      <DeletesOriginalFile>No</DeletesOriginalFile>
            XmlElement deletesOriginalFileElement = ConfigXmlDoc.CreateElement(FormatConversionDeletesOriginalFileXPath);
            deletesOriginalFileElement.InnerText = ToYesNoText(false);

            //    </FormatConversion>

            folderElement.Attributes.Append(idAttribute);
            folderElement.Attributes.Append(parentIDAttribute);
            folderElement.AppendChild(typeElement);
            folderElement.AppendChild(nameElement);
            folderElement.AppendChild(pathElement);
            folderElement.AppendChild(synchronizeFolderNameElement);
            folderElement.AppendChild(enablesElement);
            folderElement.AppendChild(autoDownloadElement);
            folderElement.AppendChild(encryptionElement);
            folderElement.AppendChild(formatConversionElement);

            encryptionElement.AppendChild(enablesEncryptionElement);
            encryptionElement.AppendChild(passwordElement);
            encryptionElement.AppendChild(formatElement);

            formatConversionElement.AppendChild(enablesFormatConversionElement);
            formatConversionElement.AppendChild(formatAttributeIdElement);
            formatConversionElement.AppendChild(deletesOriginalFileElement);

            // Refreshing the cached list right after appending lets the next ID generation or
            // lookup see this folder.
            this.ConfigXmlDoc.SelectSingleNode(FolderSettingXPath).AppendChild(folderElement);
            this.FolderNodeList = this.ConfigXmlDoc.SelectNodes(FolderXPath);
            return new FolderInfoXml(folderElement);
        }

        /// <summary>
        /// Appends a subfolder that copies the parent's enabled, auto-download, encryption
        /// (including password) and format-conversion values. A null parent returns null and adds
        /// nothing. It does not save.
        /// </summary>
        public FolderInfoXml AppendSubFolder(string folderPath, FolderInfoXml parentFolder)
        {
            FolderInfoXml info = parentFolder;
            if (info == null) {
                return null;
            }

            //<Folder ID="10004" ParentID="1">
            XmlElement folderElement = this.ConfigXmlDoc.CreateElement(FolderElementName);
            XmlAttribute idAttribute = this.ConfigXmlDoc.CreateAttribute(IDAttribute);
            idAttribute.Value = this.CreateSubFolderUniqueID();
            XmlAttribute parentIDAttribute = this.ConfigXmlDoc.CreateAttribute(ParentIDAttribute);
            // Links the child to its parent by the parent's ID. GetAliasFolderPath follows this
            // link upward.
            parentIDAttribute.Value = info.GetFolderID();

            // <SynchronizeFolderName>Yes</SynchronizeFolderName>
            XmlElement synchronizeFolderNameElement = this.ConfigXmlDoc.CreateElement(SynchronizeFolderNameXPath);
            synchronizeFolderNameElement.InnerText = ToYesNoText(true);

            //  <Type>SubFolder</Type>
            string folderType;
            this.FoloderTypeTable.TryGetValue(FolderType.SubFolder, out folderType);
            XmlElement typeElement = this.ConfigXmlDoc.CreateElement(FolderTypeXPath);
            typeElement.InnerText = folderType;

            //  <Name>sub2</Name>
            XmlElement nameElement = this.ConfigXmlDoc.CreateElement(FolderNameXPath);
            // Uses Path.GetFileName directly, so unlike custom folders a path ending in a
            // separator gives an empty name.
            nameElement.InnerText = System.IO.Path.GetFileName(folderPath);

            //  <Path>C:\Users\user\Documents\VoiceTrans\Dictations\tmp\sub2</Path>
            XmlElement pathElement = this.ConfigXmlDoc.CreateElement(FolderPathXPath);
            pathElement.InnerText = folderPath;

            //  <Enables />
            XmlElement enablesElement = this.ConfigXmlDoc.CreateElement(EnablesElementNameXPath);
            // These values are copied once when the subfolder is created. Later changes to the
            // parent are not carried over by this method.
            enablesElement.InnerText = info.GetEnabledFolderValue();

            //  <AutoDownload />
            XmlElement autoDownloadElement = this.ConfigXmlDoc.CreateElement(AutoDownloadXPath);
            autoDownloadElement.InnerText = info.GetEnabledAutoDownloadValue();

            //  <Encryption />
            XmlElement encryptionElement = this.ConfigXmlDoc.CreateElement(EncryptionXPath);

            //      <Enables />
            XmlElement enablesEncryptionElement = this.ConfigXmlDoc.CreateElement(EnablesElementNameXPath);
            enablesEncryptionElement.InnerText = info.GetEnabledEncryptionValue();

            //      <Password />
            XmlElement passwordElement = ConfigXmlDoc.CreateElement(EncryptionPasswordXPath);
            passwordElement.InnerText = info.GetRawEncryptionPassword();

            //      <DssProFormat />
            XmlElement formatElement = this.ConfigXmlDoc.CreateElement(EncryptionFormatXPath);
            formatElement.InnerText = info.GetEncryptionFormatValue();

            //  <FormatConversion />
            XmlElement formatConversionElement = this.ConfigXmlDoc.CreateElement(FormatConversionXPath);

            //      <Enables />
            XmlElement enablesFormatConversionElement = this.ConfigXmlDoc.CreateElement(EnablesElementNameXPath);
            enablesFormatConversionElement.InnerText = info.GetEnabledFormatConvartValue();

            //      <FormatAttributeID />
            XmlElement formatAttributedIDElement = this.ConfigXmlDoc.CreateElement(FormatConversionAttributeIDXPath);
            formatAttributedIDElement.InnerText = info.GetConversionFomatAttributeValue();

            //      <DeletesOriginalFile />
            XmlElement deletesOriginalFileElement = this.ConfigXmlDoc.CreateElement(FormatConversionDeletesOriginalFileXPath);
            deletesOriginalFileElement.InnerText = info.GetDeletedOriginalFileInFormatConversionValue();

            folderElement.Attributes.Append(idAttribute);
            folderElement.Attributes.Append(parentIDAttribute);
            folderElement.AppendChild(typeElement);
            folderElement.AppendChild(nameElement);
            folderElement.AppendChild(pathElement);
            folderElement.AppendChild(synchronizeFolderNameElement);
            folderElement.AppendChild(enablesElement);
            folderElement.AppendChild(autoDownloadElement);
            folderElement.AppendChild(encryptionElement);
            folderElement.AppendChild(formatConversionElement);

            encryptionElement.AppendChild(enablesEncryptionElement);
            encryptionElement.AppendChild(passwordElement);
            encryptionElement.AppendChild(formatElement);

            formatConversionElement.AppendChild(enablesFormatConversionElement);
            formatConversionElement.AppendChild(formatAttributedIDElement);
            formatConversionElement.AppendChild(deletesOriginalFileElement);

            this.ConfigXmlDoc.SelectSingleNode(FolderSettingXPath).AppendChild(folderElement);
            this.FolderNodeList = this.ConfigXmlDoc.SelectNodes(FolderXPath);
            return new FolderInfoXml(folderElement);
        }

        /// <summary>
        /// Removes only the first Folder whose ID text equals removedFolderID exactly, then
        /// refreshes FolderNodeList. Returns false and changes nothing when no ID matches. The
        /// change stays in memory until Save.
        /// </summary>
        public bool RemoveFolderInfo(string removedFolderID)
        {
            bool isRemoved = false;
            foreach (System.Xml.XmlNode node in this.FolderNodeList) {
                FolderInfoXml info = new FolderInfoXml(node);
                string iD = info.GetFolderID();

                if (removedFolderID.Equals(iD)) {
                    this.ConfigXmlDoc.SelectSingleNode(FolderSettingXPath).RemoveChild(node);
                    isRemoved = true;
                    break;
                }
            }

            if (isRemoved) {
                this.FolderNodeList = this.ConfigXmlDoc.SelectNodes(FolderXPath);
            }
            return isRemoved;
        }

        /// <summary>
        /// Finds the first Folder whose Type text matches the table entry for type, ignoring case.
        /// Returns null when none matches.
        /// </summary>
        private System.Xml.XmlNode GetXmlNode(FolderType type)
        {
            if (type == FolderType.None) {
                throw new ArgumentException("Invalid argument.", "type");
            }

            string innerText;
            if (!this.FoloderTypeTable.TryGetValue(type, out innerText)) {
                throw new ApplicationException("this.foloderTypeTable.TryGetValue is false. type = " + type.ToString());
            }

            System.Xml.XmlNode matchNode = null;
            foreach (System.Xml.XmlNode node in this.FolderNodeList) {
                System.Xml.XmlNode typeNode = node.SelectSingleNode("Type");
                // Compares case-insensitively, so a stored "downloadtray" still matches
                // DownloadTray.
                if ((typeNode != null) && innerText.Equals(typeNode.InnerText, StringComparison.CurrentCultureIgnoreCase)) {
                    matchNode = node;
                    break;
                }
            }
            return matchNode;
        }

        /// <summary>
        /// Finds the Folder whose ID attribute equals id. Nodes without an ID are logged and
        /// skipped. Unlike the type overload, no match throws instead of returning null.
        /// </summary>
        private System.Xml.XmlNode GetXmlNode(string id)
        {
            if (string.IsNullOrEmpty(id)) {
                throw new ArgumentException("Invalid argument.", "id");
            }

            System.Xml.XmlNode matchNode = null;
            foreach (System.Xml.XmlNode node in this.FolderNodeList) {
                System.Xml.XmlAttribute idAttribute = node.Attributes[IDAttribute];
                if (idAttribute == null) {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "idAttribute = null (Processing can not occur)");
                    continue;
                }

                // Plain string equality, so "01001" does not match "1001".
                if (id.Equals(idAttribute.InnerText)) {
                    matchNode = node;
                    break;
                }
            }

            if (matchNode == null) {
                throw new ApplicationException("matchNode is null.");
            }

            return matchNode;
        }
        #endregion
        #region Update
        /// <summary>
        /// Applies version steps in a loop until the version is not a known old one. Each step must
        /// set ConfigVersion to a new value, or the loop would never end. Returns true if any step
        /// ran.
        /// </summary>
        protected bool Update()
        {
            try {
                bool isUpdated = false;

                bool isContinue = true;
                while (isContinue) {
                    // Trace: "1.0" runs the first step and becomes "1.2". The next pass runs the
                    // second step and it becomes "1.3". The third pass hits default and stops.
                    // Empty or unknown versions stop at once, returning false.
                    switch (this.ConfigVersion) {
                        case Version_1_0:
                            //ファイル名変更の書式にダウンロード日時を追加する
                            this.Update_1_0_To_1_2();
                            isUpdated = true;
                            break;
                        case Version_1_2:
                            this.Update_1_2_To_1_3();
                            isUpdated = true;
                            break;
                        default:
                            isContinue = false;
                            break;
                    }
                }
                return isUpdated;
            } catch (Exception e) {
                throw e;
            }
        }
        /// <summary>
        /// The version is raised only after the rename format is appended. If the append throws,
        /// the version stays at 1.0.
        /// </summary>
        private void Update_1_0_To_1_2()
        {
            try {
                //ファイル名変更の書式にダウンロード日時を追加する
                //次のバージョンに上げても問題ないようにするため
                //のちにバージョンを1.2にするのを忘れないように
                this.AppendDownloadedDateRenameFormat();
                // Changing the version makes the next pass in Update's loop take the 1.2 step.
                this.ConfigVersion = Version_1_2;
            } catch (Exception e) {
                throw e;
            }
        }
        private void Update_1_2_To_1_3()
        {
            try {
                this.AppendDownloadViaWCS();
                this.ConfigVersion = Version_1_3;
            } catch (Exception e) {
                throw e;
            }
        }
        /// <summary>
        /// Adds a disabled DownloadedDate rename item with a priority above every existing one. It
        /// does nothing if the item is already there.
        /// </summary>
        private void AppendDownloadedDateRenameFormat()
        {
            try {
                List<RenameFormatInfo> currentInfoList = this.FileRenameRoutingRuleList;
                int maxPriority = 1;
                foreach (RenameFormatInfo curInfo in currentInfoList) {
                    if (curInfo.Format == RenameFormat.DownloadedDate) {
                        //すでにダウンロード日時が追加されていたら抜ける・・・
                        return;
                    }

                    // Example: priorities 1, 3, 2 move maxPriority from 1 to 2, then to 4, and 2
                    // leaves it at 4. The new item gets priority 4. An empty list gives priority
                    // 1.
                    if (curInfo.Priority >= maxPriority) {
                        maxPriority = curInfo.Priority + 1;
                    }
                }

                RenameFormatInfo downloadedDateInfo = new RenameFormatInfo();
                downloadedDateInfo.Format = RenameFormat.DownloadedDate;
                downloadedDateInfo.Priority = maxPriority;
                // Added disabled, so existing rename output does not change until the item is
                // enabled.
                downloadedDateInfo.Enables = false;
                currentInfoList.Add(downloadedDateInfo);

                // Writing back replaces the whole FormatList, because the list read earlier is a
                // separate copy.
                this.FileRenameRoutingRuleList = currentInfoList;
            } catch (Exception e) {
                throw e;
            }

        }
        /// <summary>
        /// Splits the XPath at its last "/" into parent "/ConfigurationInfo/OptionSetting" and
        /// element name "DownloadViaWCS". It then appends that element with "0" (Dest_DownloadFD).
        /// It does not check for an existing element.
        /// </summary>
        private void AppendDownloadViaWCS()
        {
            this.AddSingleNodeText(
                DownloadViaWCSXPath.Substring(0, DownloadViaWCSXPath.LastIndexOf("/")),
                DownloadViaWCSXPath.Substring((DownloadViaWCSXPath.LastIndexOf("/") + 1)),
                ((uint) DS9500DownloadDestination.Dest_DownloadFD).ToString());
        }
        #endregion
        #region 各種フォルダに関するfunction
        /// <summary>
        /// Replaces every "[MyDocument]" with the current user's Documents folder path. Text
        /// without the token comes back unchanged.
        /// </summary>
        public static string GetFolderPathWithMyDocumentReplacer(string folderPath)
        {
            string rawFolderPath = folderPath;
            if (rawFolderPath.IndexOf(MyDocumentReplacer) != -1) {
                string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                rawFolderPath = rawFolderPath.Replace(MyDocumentReplacer, myDocument);
            }
            return rawFolderPath;
        }

        /// <summary>
        /// "D:\Dictations\tmp" gives "tmp". A bare root such as "D:\" has an empty file name, so
        /// its first character, "D", is used. The path must be non-empty, or Substring throws.
        /// </summary>
        protected string GetAliasFolderName(string folderPath)
        {
            string name = Path.GetFileName(folderPath);
            if (string.IsNullOrEmpty(name)) {
                name = folderPath.Substring(0, 1);
            }
            return name;
        }
        #endregion

        /// <summary>
        /// Backing field for CurrentMode. Being static, one setting covers every instance in the
        /// process.
        /// </summary>
        private static InstallMode installMode;
        #endregion
        #region abstract method
        /// <summary>
        /// Implemented by each storage subclass. It must leave ConfigXmlDoc filled with the
        /// settings document, because Load(bool) and every property read it.
        /// </summary>
        protected abstract void Load();
        #endregion
    }
}
