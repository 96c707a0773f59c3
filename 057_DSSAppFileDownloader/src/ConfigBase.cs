/*
 * Base for the downloader's XML settings, where each public property maps to one element or
 * attribute found by an absolute XPath. Reads go through GetSingleNodeText and writes through
 * SetSingleNodeText, both on the ConfigXmlDoc that a subclass fills in its Load override.
 * Load(bool) drives startup: it loads the document, optionally runs the version migration in
 * Update, caches the first DORVETRO and UserFolder Folder nodes, and saves only if something
 * changed. Flags are stored as the strings Yes and No. Folder lookups walk FolderNodeList by Type
 * text or ID attribute, with FoloderTypeTable translating the FolderType enum into Type text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DSS.App.FileDownloader
{
    public abstract class ConfigBase
    {
        #region Xml Path
        protected const string DefaultFileName = "DefaultConfig.xml";
        protected const string FileName = "Config.xml";

        /// <summary>
        /// Token inside stored folder paths that GetFolderPathWithMyDocumentReplacer swaps for the
        /// user's Documents folder.
        /// </summary>
        private const string MyDocumentReplacer = "[MyDocument]";

        /// <summary>
        /// Exact, case-sensitive spellings of stored flags; see IsTrue.
        /// </summary>
        private const string Yes = "Yes";
        private const string No = "No";

        private const int CustomFolderStartedID = 1001;
        private const int RootFolderID = 0;

        private const string Version_1_0 = "1.0";
        private const string Version_1_2 = "1.2";

        /// <summary>
        /// Type element texts a Folder node can carry. FoloderTypeTable maps enum values to them,
        /// and GetXmlNode matches them against each node's Type while ignoring case.
        /// </summary>
        internal const string FolderTypeDownloadTray = "DownloadTray";//ダウンロード専用トレイ
        internal const string FolderTypeFolderA = "FolderA";//複製品業者
        internal const string FolderTypeFolderB = "FolderB";//取次事業者
        internal const string FolderTypeFolderC = "FolderC";//顧客
        internal const string FolderTypeFolderD = "FolderD";//再入力専用
        internal const string FolderTypeFolderE = "FolderE";//文字起し入力
        internal const string FolderTypeFolderF = "FolderF";
        internal const string FolderTypeFolderG = "FolderG";
        internal const string FolderTypeCustom = "CustomFolder";//手動保管フォルダ
        internal const string FolderTypeSub = "SubFolder";//文字起し入力の枝配下

        protected const string ApplicationNameXPath = "/ConfigurationInfo/ConfigurationFileInfo/ApplicationName";
        protected const string ConfigFileVersionXPath = "/ConfigurationInfo/ConfigurationFileInfo/FileVersion";

        protected const string DebugLogBalloonTipIntervalXPath = "/ConfigurationInfo/GeneralInfo/DebugLogInfo/BalloonTipInterval";
        protected const string DebugLogBalloonTipDisplayTimeXPath = "/ConfigurationInfo/GeneralInfo/DebugLogInfo/BalloonTipDisplayTime";

        protected const string LanguageXPath = "/ConfigurationInfo/OptionSetting/Language";
        protected const string AutoDownloadXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload";
        protected const string AutoDownloadDORVETROFolderXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder";
        protected const string AutoDownloadDORVETROFolderEnablesXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Enables";
        protected const string AutoDownloadDORVETROFolderSelectFolderXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/SelectFolder";
        protected const string AutoDownloadDestinationFolderInfoXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Folder";
        /// <summary>
        /// SelectSingleNode returns only the first match. With several Folder nodes under
        /// DORVETROFolder, these properties read and write the first one only.
        /// </summary>
        protected const string AutoDownloadDestinationFolderIDXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Folder/@ID";
        protected const string AutoDownloadDestinationFolderParentIDXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Folder/@ParentID";
        protected const string AutoDownloadDestinationFolderPathXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Folder/Path";
        protected const string AutoDownloadDestinationFolderNameXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Folder/Name";
        protected const string AutoDownloadDestinationFolderTypeXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/DORVETROFolder/Folder/Type";

        protected const string AutoDownloadUserFolderXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/UserFolder";
        protected const string AutoDownloadUserFolderEnablesXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/UserFolder/Enables";
        /// <summary>
        /// Like the DORVETRO paths, these address only the first Folder under UserFolder.
        /// </summary>
        protected const string AutoDownloadUserFolderInfoXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/UserFolder/Folder";
        protected const string AutoDownloadUserFolderPathXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/UserFolder/Folder/Path";
        protected const string AutoDownloadUserFolderNameXPath = "/ConfigurationInfo/OptionSetting/AutomaticDownload/UserFolder/Folder/Name";
        protected const string OriginalFileDeletionEnablesXPath = "/ConfigurationInfo/OptionSetting/OriginalFileDeletion/Enables";

        protected const string DownloadLogEnablesXPath = "/ConfigurationInfo/OptionSetting/Logging/DownloadLog/Enables";
        protected const string DownloadLogFolderPathXPath = "/ConfigurationInfo/OptionSetting/Logging/DownloadLog/Path";

        protected const string FolderElementName = "Folder";//Folder名
        protected const string FolderTypeXPath = "Type";//Folderタイプ
        protected const string FolderNameXPath = "Name";//別名
        protected const string FolderPathXPath = "Path";//パス
        protected const string EnablesElementNameXPath = "Enables";//フォルダを指定可能かどうか
        protected const string IDAttribute = "@ID";//ID属性
        protected const string ParentIDAttribute = "@ParentID";//親ID属性

        protected const string strTypeXPath = "/Folder/@type";
        protected const string strPathXPath = "/Folder/Path";
        #endregion

        /// <summary>
        /// Static, so the mode is shared by every ConfigBase instance in the process rather than
        /// kept per instance or in the XML.
        /// </summary>
        private static InstallMode installMode;

        public static InstallMode CurrentMode
        {
            get { return ConfigBase.installMode; }
            set { ConfigBase.installMode = value; }
        }

        /// <summary>
        /// Separate from Activator.InstallMode, whose second value is Enterprise rather than
        /// Workgroup.
        /// </summary>
        public enum InstallMode
        {
            /// <summary>Standalone</summary> 
            Standalone = 0,

            /// <summary>Workgroup</summary> 
            Workgroup = 1,
        }

        #region Construct/Destruct
        /// <summary>
        /// The type table is filled here, before the subclass constructor calls Load, so folder
        /// lookups work as soon as the instance exists.
        /// </summary>
        protected ConfigBase()
        {
            this.FoloderTypeTable = new Dictionary<DictationFolder.FolderType, string>();
            this.InitializeFolderTypeTable();
        }

        /// <summary>
        /// Always builds a ConfigXml. The ConfigXml constructor calls Load(false), so no migration
        /// or save runs during creation whatever isInitialize is.
        /// </summary>
        public static ConfigBase CreateInstance(bool isInitialize = true)
        {
            return new ConfigXml(isInitialize);
        }
        #endregion

        /// <summary>
        /// Maps every FolderType except Unspecified to its Type text. Clear runs first, so calling
        /// this again does not make Dictionary.Add throw on duplicate keys.
        /// </summary>
        private void InitializeFolderTypeTable()
        {
            this.FoloderTypeTable.Clear();
            this.FoloderTypeTable.Add(DictationFolder.FolderType.DownloadTray, FolderTypeDownloadTray);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderA, FolderTypeFolderA);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderB, FolderTypeFolderB);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderC, FolderTypeFolderC);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderD, FolderTypeFolderD);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderE, FolderTypeFolderE);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderF, FolderTypeFolderF);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.FolderG, FolderTypeFolderG);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.CustomFolder, FolderTypeCustom);
            this.FoloderTypeTable.Add(DictationFolder.FolderType.SubFolder, FolderTypeSub);
        }

        /// <summary>
        /// The defaults file lives in the install folder, read from the registry, unlike the
        /// per-user Config.xml.
        /// </summary>
        protected string GetDefaultFilePath()
        {
            return Path.Combine(RegistryAccesser.GetInstallFolderPath(), DefaultFileName);
        }

        #region protected method
        /// <summary>
        /// Order matters here. The document must be loaded before Update reads ConfigVersion, and
        /// the folder nodes are cached after Update so they come from the migrated document. With
        /// isInitialize false only the load and the caching run, so nothing is written back.
        /// </summary>
        protected void Load(bool isInitialize)
        {
            // Default XMLファイルを元に Config ファイルを読み込む
            this.Load();

            bool existsUpdateElement = false;
            // 必要に応じて更新する
            if (isInitialize && Update())
            {
                existsUpdateElement = true;
            }

            // SelectSingleNode keeps only the first Folder under each parent and gives null when
            // the element is missing. These cached references belong to the current ConfigXmlDoc
            // and are refreshed each time Load runs.
            this.DORVETROFolderNode = this.ConfigXmlDoc.SelectSingleNode(AutoDownloadDestinationFolderInfoXPath);
            this.UserFolderNode = this.ConfigXmlDoc.SelectSingleNode(AutoDownloadUserFolderInfoXPath);

            // アプリケーションフォルダ情報を更新
            if (isInitialize)
            {
                //Config更新
                if (this.InitializeFolderPath())
                {
                    existsUpdateElement = true;
                }
            }

            //requireSave == trueならすぐにSaveしてConfigPath変換を反映する
            if (existsUpdateElement)
            {
                // Saving happens only when migration or folder-path setup reported a change, so an
                // up-to-date file is not rewritten at startup.
                this.Save();
            }
        }

        protected abstract void Load();
        public abstract void Save();
        #endregion

        #region Properities
        /// <summary>
        /// Set by the subclass Load. Every get and set helper dereferences it, so property access
        /// before Load throws NullReferenceException.
        /// </summary>
        protected XmlDocument ConfigXmlDoc { get; set; }

        protected XmlNodeList FolderNodeList { get; set; }

        protected XmlNode DORVETROFolderNode { get; set; }
        protected XmlNode UserFolderNode { get; set; }

        /// <summary>
        /// Lookup from FolderType to Type text, used by GetXmlNode(FolderType).
        /// </summary>
        private Dictionary<DictationFolder.FolderType, string> FoloderTypeTable { get; set; }
       
        public string ApplicationName
        {
            get { return GetSingleNodeText(ApplicationNameXPath); }
            protected set { SetSingleNodeText(ApplicationNameXPath, value); }
        }

        protected string ConfigVersion
        {
            get { return GetSingleNodeText(ConfigFileVersionXPath); }
            set { SetSingleNodeText(ConfigFileVersionXPath, value); }
        }

        protected string DebugLogBalloonTipIntervalText
        {
            get { return GetSingleNodeText(DebugLogBalloonTipIntervalXPath); }
            set { SetSingleNodeText(DebugLogBalloonTipIntervalXPath, value); }
        }
        /// <summary>
        /// Int32.Parse on the element text. A missing element yields an empty string, so this
        /// getter throws FormatException instead of returning a default.
        /// </summary>
        public int DebugLogBalloonTipInterval
        {
            get { return Int32.Parse(this.DebugLogBalloonTipIntervalText); }
        }

        protected string DebugLogBalloonTipDisplayTimeText
        {
            get { return GetSingleNodeText(DebugLogBalloonTipDisplayTimeXPath); }
            set { SetSingleNodeText(DebugLogBalloonTipDisplayTimeXPath, value); }
        }
        public int DebugLogBalloonTipDisplayTime
        {
            get { return Int32.Parse(this.DebugLogBalloonTipDisplayTimeText); }
        }

        public string Language
        {
            get 
            {
                // An absent or empty Language element falls back to the default language ID from
                // Glossary; the setter still needs the element to exist.
                string languageID = GetSingleNodeText(LanguageXPath);
                if(String.IsNullOrEmpty(languageID))
                {
                    languageID = Glossary.GetDefaultLanguageID();
                }
                return languageID;
            }
            set { SetSingleNodeText(LanguageXPath, value); }
        }

        protected string EnablesOriginalFileDeleteText
        {
            get { return GetSingleNodeText(OriginalFileDeletionEnablesXPath); }
            set { SetSingleNodeText(OriginalFileDeletionEnablesXPath, value); }
        }
        /// <summary>
        /// Stored as Yes or No; any other text, including the empty result for a missing element,
        /// reads as false.
        /// </summary>
        public bool EnablesOriginalFileDelete
        {
            get { return IsTrue(EnablesOriginalFileDeleteText); }
            set
            {
                var txt = ToYesNoText(value);
                EnablesOriginalFileDeleteText = txt;
            }
        }

        #region DORVETRO 自動ダウンロードフォルダ
        protected string EnableAutoDownloadDORVETROFolderText
        {
            get { return GetSingleNodeText(AutoDownloadDORVETROFolderEnablesXPath); }
            set { SetSingleNodeText(AutoDownloadDORVETROFolderEnablesXPath, value); }
        }

        public bool EnableAutoDownloadDORVETROFolder
        {
            get { return IsTrue(EnableAutoDownloadDORVETROFolderText); }
            set
            {
                var txt = ToYesNoText(value);
                EnableAutoDownloadDORVETROFolderText = txt;
            }
        }

        protected string EnableAutoDownloadDORVETROSelectFolderText
        {
            get { return GetSingleNodeText(AutoDownloadDORVETROFolderSelectFolderXPath); }
            set { SetSingleNodeText(AutoDownloadDORVETROFolderSelectFolderXPath, value); }
        }
        public bool EnableAutoDownloadDORVETROSelectFolder
        {
            get
            {
                return IsTrue(EnableAutoDownloadDORVETROSelectFolderText);
            }
            set
            {
                var txt = ToYesNoText(value);
                EnableAutoDownloadDORVETROSelectFolderText = txt;
            }
        }
        
        /// <summary>
        /// These Text properties query the document on every access, with no caching, so they
        /// always reflect the current XML node.
        /// </summary>
        protected string DORVETROFolderIDText
        {
            get { return GetSingleNodeText(AutoDownloadDestinationFolderIDXPath); }
            set { SetSingleNodeText(AutoDownloadDestinationFolderIDXPath, value); }
        }
        /// <summary>
        /// Public wrappers over the Text properties: reads give an empty string for a missing node,
        /// while writes throw.
        /// </summary>
        public string DORVETROFolderID 
        {
            get { return this.DORVETROFolderIDText; }
            set { this.DORVETROFolderIDText = value; }
        }

        protected string DORVETROFolderParentIDText
        {
            get { return GetSingleNodeText(AutoDownloadDestinationFolderParentIDXPath); }
            set { SetSingleNodeText(AutoDownloadDestinationFolderParentIDXPath, value); }
        }
        public string DORVETROFolderParentID 
        {
            get { return this.DORVETROFolderParentIDText; }
            set { this.DORVETROFolderParentIDText = value; }
        }

        protected string DORVETROFolderPathText
        {
            get { return GetSingleNodeText(AutoDownloadDestinationFolderPathXPath); }
            set { SetSingleNodeText(AutoDownloadDestinationFolderPathXPath, value); }
        }
        public string DORVETROFolderPath 
        {
            get { return this.DORVETROFolderPathText; }
            set { this.DORVETROFolderPathText = value; }
        }

        protected string DORVETROFolderNameText
        {
            get { return GetSingleNodeText(AutoDownloadDestinationFolderNameXPath); }
            set { SetSingleNodeText(AutoDownloadDestinationFolderNameXPath, value); }
        }
        public string DORVETROFolderName 
        {
            get { return this.DORVETROFolderNameText; }
            set { this.DORVETROFolderNameText = value; }
        }

        protected string DORVETROFolderTypeText
        {
            get { return GetSingleNodeText(AutoDownloadDestinationFolderTypeXPath); }
            set { SetSingleNodeText(AutoDownloadDestinationFolderTypeXPath, value); }
        }
        public string DORVETROFolderType 
        {
            get { return this.DORVETROFolderTypeText; }
            set { this.DORVETROFolderTypeText = value; }
        }
        #endregion

        #region ユーザー管理の自動ダウンロードフォルダ
        protected string EnableAutoDownloadUserFolderText
        {
            get { return GetSingleNodeText(AutoDownloadUserFolderEnablesXPath); }
            set { SetSingleNodeText(AutoDownloadUserFolderEnablesXPath, value); }
        }

        public bool EnableAutoDownloadUserFolder
        {
            get { return IsTrue(EnableAutoDownloadUserFolderText); }
            set
            {
                var txt = ToYesNoText(value);
                EnableAutoDownloadUserFolderText = txt;
            }
        }

        protected string UserFolderPathText
        {
            get { return GetSingleNodeText(AutoDownloadUserFolderPathXPath); }
            set { SetSingleNodeText(AutoDownloadUserFolderPathXPath, value); }
        }

        public string UserFolderPath
        {
            get { return this.UserFolderPathText; }
            set { this.UserFolderPathText = value; }
        }

        protected string UserFolderNameText
        {
            get { return GetSingleNodeText(AutoDownloadUserFolderNameXPath); }
            set { SetSingleNodeText(AutoDownloadUserFolderNameXPath, value); }
        }
        public string UserFolderName
        {
            get { return this.UserFolderNameText; }
            set { this.UserFolderNameText = value; }
        }
        #endregion
        #endregion

        #region Utility
        /// <summary>
        /// Case-sensitive exact match, so "Yes" is true and "yes", "No", "" or any other text is
        /// false. A null argument throws NullReferenceException, but GetSingleNodeText never
        /// returns null, so document values do not reach that case.
        /// </summary>
        public static bool IsTrue(string boolText)
        {
            // ""Yes"" is true, "No" is not true.
            if (boolText.Equals(Yes))
            {
                return true;
            }
            return false;
        }

        public static string ToYesNoText(bool isTrue)
        {
            if (isTrue)
            {
                return Yes;
            }
            return No;
        }
        #endregion

        #region Get/Set Xml Element text
        #region Get/Set SingleNode text
        /// <summary>
        /// An absent node logs a warning and reads as an empty string, so missing settings behave
        /// as blank or false instead of failing.
        /// </summary>
        private string GetSingleNodeText(string xPath)
        {
            XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);
            if (node == null)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "XmlNode[{0}] is null", xPath);
                return String.Empty;
            }
            return node.InnerText;
        }

        /// <summary>
        /// Unlike the getter, a missing node is an error. No element is ever created, so a setter
        /// works only if the element already exists in the loaded file.
        /// </summary>
        private void SetSingleNodeText(string xPath, string innerText)
        {
            XmlNode node = this.ConfigXmlDoc.SelectSingleNode(xPath);
            if (node == null)
            {
                throw new ApplicationException("SelectSingleNode is null. XPath = " + xPath);
            }
            node.InnerText = innerText;
        }
        #endregion
        #endregion

        /// <summary>
        /// Always reports no change, so it never triggers the save in Load.
        /// </summary>
        protected bool InitializeFolderPath()
        {
            return false;
        }

        /// <summary>
        /// Only the cached first DORVETRO Folder node is compared, not the whole folder list.
        /// </summary>
        public bool CompareFolderID(DictationFolder.FolderType type)
        {
            bool isSame = false;
            FolderInfoXml xmlInfo = new FolderInfoXml(this.DORVETROFolderNode);
            if (type == xmlInfo.GetFolderType())
            {
                isSame = true;
            }
            return isSame;
        }

        /// <summary>
        /// Returns an empty string when no Folder node has the requested Type. Unspecified, or a
        /// type missing from the table, throws from GetXmlNode.
        /// </summary>
        public string GetFolderID(DictationFolder.FolderType type)
        {
            var folderInfoXml = CreateFolderInfo(type);
            if (folderInfoXml == null)
            {
                return String.Empty;
            }
            return folderInfoXml.GetFolderID();
        }

        /// <summary>
        /// Builds a slash-separated alias path from the leaf upward. Each call prepends the node's
        /// alias name and recurses to the parent while the node is a SubFolder. Example: a
        /// SubFolder "Mail" whose ParentID names a FolderA node "Inbox" gives "Mail", then
        /// "Inbox/Mail", and stops at the FolderA node. A ParentID with no matching node throws
        /// from GetXmlNode.
        /// </summary>
        private void GetAliasFolderPath(string id, ref string aliasFolderPath)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Invalid argument.", "id");
            }
            FolderInfoXml folderInfoXml = new FolderInfoXml(GetXmlNode(id));
            string tempFolderName = folderInfoXml.GetAliasFolderName();
            if (string.IsNullOrEmpty(aliasFolderPath))
                aliasFolderPath = tempFolderName;
            else
                aliasFolderPath = tempFolderName + "/" + aliasFolderPath;

            if (folderInfoXml.GetFolderType() == DictationFolder.FolderType.SubFolder)
            {
                string parentID = folderInfoXml.GetParentFolderID();
                GetAliasFolderPath(parentID, ref aliasFolderPath);
            }
        }

        public FolderInfoXml CreateFolderInfo(DictationFolder.FolderType type)
        {
            XmlNode node = GetXmlNode(type);
            if (node == null)
            {
                return null;
            }
            return new FolderInfoXml(node);
        }

        /// <summary>
        /// An empty ID throws ArgumentException and an unknown ID throws ApplicationException from
        /// GetXmlNode(string), rather than producing null.
        /// </summary>
        public FolderInfoXml CreateFolderInfo(string folderID)
        {
            XmlNode node = GetXmlNode(folderID);
            if (node == null)
            {
                return null;
            }
            return new FolderInfoXml(node);
        }

        /// <summary>
        /// Linear scan of FolderNodeList, which must be set before calling. The first node whose
        /// Type child text equals the mapped name, ignoring case, wins; null means no node matched.
        /// </summary>
        private XmlNode GetXmlNode(DictationFolder.FolderType type)
        {
            if (type == DictationFolder.FolderType.Unspecified)
            {
                throw new ArgumentException("Invalid argument.", "type");
            }
            string xmlTypeString;
            if (!this.FoloderTypeTable.TryGetValue(type, out xmlTypeString))
            {
                throw new ApplicationException("this.foloderTypeTable.TryGetValue is false. type = " + type.ToString());
            }
            XmlNode matchNode = null;
            foreach (XmlNode fNode in this.FolderNodeList)
            {
                XmlNode typeAttribute = fNode.SelectSingleNode(FolderTypeXPath);
                if (typeAttribute != null &&
                    xmlTypeString.Equals(typeAttribute.InnerText, StringComparison.CurrentCultureIgnoreCase))
                {
                    matchNode = fNode;
                    break;
                }
            }
            return matchNode;

        }

        private XmlNode GetXmlNode(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentException("Invalid argument.", "id");
            }
            XmlNode matchNode = null;
            foreach (XmlNode fNode in this.FolderNodeList)
            {
                // The Attributes indexer takes the bare name, so the leading @ of the XPath form
                // is stripped to get ID.
                XmlAttribute idAttribute = fNode.Attributes[IDAttribute.TrimStart('@')];
                if (idAttribute == null)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "idAttribute = null (Processing can not occur)", (Exception)null);
                    continue;
                }

                // Ordinal, case-sensitive comparison of the ID text; if IDs repeat, the first node
                // carrying the ID is returned.
                if (id.Equals(idAttribute.InnerText))
                {
                    matchNode = fNode;
                    break;
                }
            }
            if (matchNode == null)
            {
                throw new ApplicationException("matchNode is null.");
            }
            return matchNode;
        }

        #region Update
        /// <summary>
        /// Applies migration steps one after another until ConfigVersion is no longer an older
        /// known version. Example: "1.0" is rewritten to "1.2" and isUpdated becomes true; the next
        /// pass sees "1.2" and stops. Any other value, including empty, returns false with no
        /// change. Changes stay in memory until Load saves them.
        /// </summary>
        protected bool Update()
        {
            try
            {
                bool isUpdated = false;
                // バージョンアップ対応
                bool exitsUpdateStep = true;
                while (exitsUpdateStep)
                {
                    if (ConfigVersion == Version_1_0)
                    {
                        Update_1_0_To_1_2();
                        isUpdated = true;
                    }
                    else
                    {
                        exitsUpdateStep = false;
                    }
                }
                return isUpdated;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Update_1_0_To_1_2()
        {
            try
            {
                // This step only bumps the version text, and it throws ApplicationException if the
                // FileVersion element is missing.
                ConfigVersion = Version_1_2;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Replaces every occurrence of the [MyDocument] token with the current user's Documents
        /// folder. Example: "[MyDocument]\Audio" becomes "&lt;Documents folder&gt;\Audio". A path
        /// without the token comes back unchanged, and null throws.
        /// </summary>
        public static string GetFolderPathWithMyDocumentReplacer(string folderPath)
        {
            string rtn = folderPath;
            if (rtn.IndexOf(MyDocumentReplacer) != -1)
            {
                string myDocumentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                rtn = rtn.Replace(MyDocumentReplacer, myDocumentFolderPath);
            }
            return rtn;
        }

        /// <summary>
        /// Returns the last path segment, so "C:\Work\Audio" gives "Audio". For a root such as
        /// "D:\" Path.GetFileName returns empty, so the first character "D" is used instead. An
        /// empty input makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        protected string GetAliasFolderName(string folderPath)
        {
            string rtn = Path.GetFileName(folderPath);
            if (String.IsNullOrEmpty(rtn))
            {
                rtn = folderPath.Substring(0, 1);
            }
            return rtn;
        }
    }
}
