/*
 * Reads option settings stored in the Windows registry under the dictation or transcription
 * module's key and loads them into the option manager's cache. The constructor picks the module's
 * registry home, builds every subkey path from it, reads the install mode and calls
 * GetConvertFlag, which turns registry values and a marker file into the isConvertCurrentUser and
 * isConvertAllUsers flags. The protected Get methods check those flags and fill shared setting
 * objects held in fields. SetAllDataToXML passes each object to R4OptionWriteXML and then applies
 * the cache. SetApplyFlag records that the step ran so a later GetConvertFlag skips it, and
 * Dispose deletes the cache.
 */
using System;

using System.Xml;
using OptionManagement;
using DSS.DSSLogger;
using Microsoft.Win32;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// All paths, flags and collected setting objects are protected fields shared by the methods
    /// below, so the methods depend on the order in which they run. Apart from the constructor and
    /// the nested enum, Dispose is the only public member.
    /// </summary>
    internal class R4OptionConverter : IDisposable
    {
        #region 変数
        /// <summary>
        /// Parent key of R4OptionApply; GetConvertFlag opens it for writing under the current-user
        /// hive to create that subkey when it is missing.
        /// </summary>
        protected const string RegkeyRegHome = @"SOFTWARE\Minoza\DSSPlayerPro";
        /// <summary>
        /// Read from the local-machine hive in both the constructor (InstallMode) and
        /// GetConvertFlag (ConfigManagementMode).
        /// </summary>
        private const string RegkeyInstall = @"SOFTWARE\Minoza\DSSPlayerPro\Install";
        /// <summary>
        /// Current-user key holding one DWORD per module, TranscriptionModule and DictationModule.
        /// The value 0 means the settings have not been carried over yet, and 1 means they have.
        /// SetApplyFlag writes the 1.
        /// </summary>
        protected const string RegkeyR4OptionApply = @"SOFTWARE\Minoza\DSSPlayerPro\R4OptionApply";

        /// <summary>
        /// Current-user relative path picked in the constructor. Every Regkey and RegKey path field
        /// below is this string plus a fixed suffix, so they are only valid when it was found.
        /// </summary>
        protected string RegkeyModeleHome;
        protected string RegkeyDownload;
        protected string RegkeyReceive;
        protected string RegkeyDocuments;
        protected string RegkeyDownloadRename;
        /// <summary>
        /// The mail and FTP paths differ by module: transcription keeps them under DownLoad\Address
        /// and DownLoad\Mail, dictation under DownLoad\SendMail.
        /// </summary>
        protected string RegkeyMailFtpFtpDefault;
        protected string RegkeyMailFtpFtpProfile;
        protected string RegkeyDictTreeViewSetting;
        protected string RegkeyGeneral;
        protected string RegkeyJobDataSetting;
        protected string RegkeyRemoteDirectrec;
        protected string RegkeyAddressEmail;
        protected string RegkeyUserFolderSetting;
        protected string RegkeyAnotherSetting;
        protected string RegkeyMailFtpMailDefault;
        protected string RegkeyMailFtpMailProfile;

        /// <summary>
        /// These three paths are appended to the current-user home but can be opened under other
        /// hives. RegKeyUserSetting, for example, is read from the local-machine hive in
        /// GetConvertFlag.
        /// </summary>
        protected string RegKeyInstallSetting;
        protected string RegKeyBackupSetting;
        protected string RegKeyUserSetting;

        /// <summary>
        /// Manager passed to the constructor. Its cache is created there, committed by ApplyCache
        /// in SetAllDataToXML and removed by DeleteCache in Dispose.
        /// </summary>
        private OptionManager optionManagerData;
        /// <summary>
        /// Filled by CreateCache through a ref argument. It stays null when no manager was passed,
        /// and GetUsedCustomFolderList and every write in SetAllDataToXML use it.
        /// </summary>
        protected CacheOptionManager cacheOptionManagerData;
        protected ModuleType moduleType;

        /// <summary>
        /// Declaration order gives StandaloneSystem 0, WorkgroupSystem 1 and CentralSystem 2, the
        /// integers the InstallMode registry value is unboxed into.
        /// </summary>
        public enum InstallMode
        {
            StandaloneSystem,
            WorkgroupSystem,
            CentralSystem,
        };
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Sets up logging, picks the registry home, builds the key paths, reads the install mode,
        /// runs GetConvertFlag, selects the hive for all-user settings and creates the cache, in
        /// that order. Later steps depend on earlier ones.
        /// </summary>
        public R4OptionConverter(OptionManager optionManager, ModuleType mType)
        {
            moduleType = mType;
            // Only the dictation and transcription modules get a file logger. For any other module
            // type dssLog is null, and every logging helper calls through it.
            if (moduleType == ModuleType.Dictation)
            {
                dssLog = LogManager.GetFileLogger(ComponentType.DictationModule);
            }
            else if (moduleType == ModuleType.Transcription)
            {
                dssLog = LogManager.GetFileLogger(ComponentType.TranscriptionModule);
            }
            else
            {
                dssLog = null;
            }
            // Sets the class and function names that the following WriteLogMessage calls report
            // until WriteLogMessageEnd resets them.
            WriteLogMessageStart("R4OptionConvert", "R4OptionConverter");

            object tmpValue = null;

            RegistryKey hCUKey = Registry.CurrentUser;
            RegistryKey hKey = null;

            // The key with the R4Option suffix is tried first and the plain module key is used as
            // a fallback. Each opened key is closed right away because only the path string is
            // kept.
            if (moduleType == ModuleType.Transcription)
            {
                hKey = hCUKey.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Transcription ModuleR4Option");
                if (hKey != null)
                {
                    WriteLogMessage("RegkeyModeleHome = Transcription ModuleR4Option");
                    RegkeyModeleHome = @"Software\Minoza\DSSPlayerPro\Transcription ModuleR4Option";
                    hKey.Close();
                }
                else
                {
                    WriteLogMessageNoRegKey(@"Software\Minoza\DSSPlayerPro\Transcription ModuleR4Option");
                    hKey = hCUKey.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Transcription Module");
                    if (hKey != null)
                    {
                        WriteLogMessage("RegkeyModeleHome = Transcription Module");
                        RegkeyModeleHome = @"Software\Minoza\DSSPlayerPro\Transcription Module";
                        hKey.Close();
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(@"Software\Minoza\DSSPlayerPro\Transcription Module");
                        RegkeyModeleHome = null;
                    }
                }
            }
            else if (moduleType == ModuleType.Dictation)
            {
                hKey = hCUKey.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Dictation ModuleR4Option");
                if (hKey != null)
                {
                    WriteLogMessage("RegkeyModeleHome = Dictation ModuleR4Option");
                    RegkeyModeleHome = @"Software\Minoza\DSSPlayerPro\Dictation ModuleR4Option";
                    hKey.Close();
                }
                else
                {
                    WriteLogMessageNoRegKey(@"Software\Minoza\DSSPlayerPro\Dictation ModuleR4Option");
                    hKey = hCUKey.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Dictation Module");
                    if (hKey != null)
                    {
                        WriteLogMessage("RegkeyModeleHome = Dictation Module");
                        RegkeyModeleHome = @"Software\Minoza\DSSPlayerPro\Dictation Module";
                        hKey.Close();
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(@"Software\Minoza\DSSPlayerPro\Dictation Module");
                        RegkeyModeleHome = null;
                    }
                }
            }
            else
            {
                RegkeyModeleHome = null;
            }
            // The current-user root is closed after use. Later code reopens hives through the
            // static Registry properties and the CommonRegKey fields.
            hCUKey.Close();

            // With no home path the constructor returns before building paths, reading the install
            // mode, running GetConvertFlag or creating the cache. The convert flags stay false, so
            // every Get method that checks them stops at once, and cacheOptionManagerData stays
            // null.
            if (string.IsNullOrEmpty(RegkeyModeleHome))
            {
                WriteLogMessage("レジストリ情報の取得に失敗");
                WriteLogMessageEnd();
                return;
            }

            // Example for dictation with the plain key: RegkeyAddressEmail becomes
            // Software\...\Dictation Module\DownLoad\SendMail\E-Mail\Address. For transcription
            // the same field ends in DownLoad\Address\E-Mail.
            if (moduleType == ModuleType.Transcription)
            {
                RegkeyAddressEmail = RegkeyModeleHome + @"\DownLoad\Address\E-Mail";
                RegkeyMailFtpFtpDefault = RegkeyModeleHome + @"\DownLoad\Mail\FTP";
                RegkeyMailFtpFtpProfile = RegkeyModeleHome + @"\DownLoad\Address\FTP";

                RegkeyMailFtpMailDefault = RegkeyModeleHome + @"\DownLoad\Mail";
                RegkeyMailFtpMailProfile = RegkeyModeleHome + @"\DownLoad\Mail";
            }
            else
            {
                RegkeyAddressEmail = RegkeyModeleHome + @"\DownLoad\SendMail\E-Mail\Address";
                RegkeyMailFtpFtpDefault = RegkeyModeleHome + @"\DownLoad\SendMail\FTP";
                RegkeyMailFtpFtpProfile = RegkeyModeleHome + @"\DownLoad\SendMail\FTP\Address";

                RegkeyMailFtpMailDefault = RegkeyModeleHome + @"\DownLoad\SendMail";
                RegkeyMailFtpMailProfile = RegkeyModeleHome + @"\DownLoad\SendMail";
            }
            // Some suffixes use Download and others DownLoad. Registry key names are
            // case-insensitive, so both spellings open the same subkey.
            RegkeyAnotherSetting = RegkeyModeleHome + @"\Download\AnotherSetting";
            RegkeyUserFolderSetting = RegkeyModeleHome + @"\Download\UserFolderSetting";
            RegkeyDownload = RegkeyModeleHome + @"\DownLoad\DownLoad";
            RegkeyReceive = RegkeyModeleHome + @"\DownLoad\Receive";
            RegkeyReceive = RegkeyModeleHome + @"\DownLoad\Receive";
            RegkeyDocuments = RegkeyModeleHome + @"\DownLoad\Documents";
            RegkeyGeneral = RegkeyModeleHome + @"\Download\General";

            RegkeyDownloadRename = RegkeyModeleHome + @"\DownLoad\DownLoad\Rename";
            RegkeyDictTreeViewSetting = RegkeyModeleHome + @"\DownLoad\DictTreeViewSetting";
            RegkeyJobDataSetting = RegkeyModeleHome + @"\DownLoad\JobDataSetting";
            RegkeyRemoteDirectrec = RegkeyModeleHome + @"\DownLoad\RemoteDirectrec";
            RegKeyInstallSetting = RegkeyModeleHome + @"\DownLoad\InstallSetting";
            RegKeyBackupSetting = RegkeyModeleHome + @"\DownLoad\BackupSetting";
            // UserSetting sits directly under the home key, not under DownLoad. GetConvertFlag
            // reads its AllUserSetFunction value from the local-machine hive.
            RegKeyUserSetting = RegkeyModeleHome + @"\UserSetting";

            // InstallMode comes from the local-machine hive. If the key or value is missing,
            // installMode keeps its default of StandaloneSystem (0).
            RegistryKey hLMKey = Registry.LocalMachine.OpenSubKey(RegkeyInstall);
            if (hLMKey != null)
            {
                tmpValue = hLMKey.GetValue("InstallMode");
                if (tmpValue != null)
                {
                    // The boxed registry DWORD is unboxed straight into the enum. A stored 2, for
                    // example, gives CentralSystem.
                    installMode = (InstallMode)tmpValue;
                    hLMKey.Close();
                }
                else
                {
                    WriteLogMessage("InstallMode取得失敗");
                }
            }
            else
            {
                WriteLogMessageNoRegKey(RegkeyInstall);
            }
            // This call must come after installMode and RegKeyUserSetting are set, because
            // GetConvertFlag reads both. It also sets R4configManagMode, which the next block
            // checks.
            GetConvertFlag();


            // R4configManagMode picks the hive that CommonRegKey2 points at, and every all-user
            // read goes through it. The value 0 uses the current user. The value 1 uses the local
            // machine only when the OS major version is 5, and the current user otherwise.
            if (R4configManagMode == 0)
            {
                CommonRegKey2 = Registry.CurrentUser;
                WriteLogMessage("R4configManagMode = Individual Settings");
            }
            else if (R4configManagMode == 1)
            {
                // Major version 5 is the 2000/XP family, as the log text says. Any later version
                // falls back to the current-user hive.
                if (Environment.OSVersion.Version.Major == 5)
                {
                    CommonRegKey2 = Registry.LocalMachine;
                    WriteLogMessage("R4configManagMode = All User Settings(2000/XP)");
                }
                else
                {
                    CommonRegKey2 = Registry.CurrentUser;
                    WriteLogMessage("R4configManagMode = All User Settings(Vista)");
                }
            }
            else
            {
                // Any mode other than 0 or 1 clears the home path and leaves CommonRegKey2 on its
                // initial current-user hive. The path fields built above keep their values.
                RegkeyModeleHome = null;
                WriteLogMessage("R4configManagMode = null");
            }

            // The reference is kept even when it is null, so SetAllDataToXML can report false and
            // Dispose can skip DeleteCache.
            optionManagerData = optionManager;
            if (optionManagerData != null)
            {
                optionManagerData.CreateCache(ref cacheOptionManagerData);
                WriteLogMessage("CreateCache:成功");
            }
            else
            {
                WriteLogMessage("CreateCache:失敗");
            }


            WriteLogMessageEnd();
        }
        #endregion

        #region インストールモード
        /// <summary>
        /// These objects are created by field initializers before the constructor body runs, so
        /// they exist even after an early return. The Get methods replace several of them, and
        /// SetAllDataToXML writes whichever instances are current.
        /// </summary>
        protected WorkflowAuthorInfo workflowAuthor = new WorkflowAuthorInfo();
        protected WorkflowDirectRecordingInfo workflowDirectRecording = new WorkflowDirectRecordingInfo();
        protected WorkflowDownloadInfo workflowDownload = new WorkflowDownloadInfo();
        protected WorkflowGeneralInfo workflowGeneral = new WorkflowGeneralInfo();
        protected WorkflowNotificationInfo workflowNotification = new WorkflowNotificationInfo();
        protected WorkflowReceiveInfo workflowReceive = new WorkflowReceiveInfo();
        protected WorkflowTranscriptionInfo workflowTranscription = new WorkflowTranscriptionInfo();
        protected WorkflowWorkTypeInfo workflowWorkType = new WorkflowWorkTypeInfo();
        protected FolderDesignFolderList folderDesignFolderList = new FolderDesignFolderList();
        protected UserSetting userSetting = new UserSetting();
        protected MailFtpFTP mailFtpFTP = new MailFtpFTP();
        protected MailFtpEmail mailFtpEmail = new MailFtpEmail();
        protected MailFtpPopSmtpAddress mailFtpPopSmtpAddress = new MailFtpPopSmtpAddress();
        protected MailFtpSendReceive mailFtpSendReceive = new MailFtpSendReceive();
        /// <summary>
        /// Working list of custom folders. GetCustomFolderInfo clears it and fills it from the
        /// cache and the registry, and GetFolderType searches it for names with the USER: prefix.
        /// </summary>
        protected CustomFolderList tempCustomFolderList = new CustomFolderList();
        /// <summary>
        /// -1 means the value has not been read. GetConvertFlag resets both values to -1 and
        /// overwrites them only when the registry value exists.
        /// </summary>
        protected int R4configManagMode = -1;
        protected int R5configManagMode = -1;
        /// <summary>
        /// CommonRegKey is the hive used for per-user reads and starts at the current user.
        /// CommonRegKey2 is the hive used for all-user reads and is chosen in the constructor from
        /// R4configManagMode.
        /// </summary>
        protected RegistryKey CommonRegKey = Registry.CurrentUser;
        protected RegistryKey CommonRegKey2 = Registry.CurrentUser;

        protected InstallMode installMode;

        /// <summary>
        /// Set only by GetConvertFlag. isConvertCurrentUser gates the per-user Get methods, and
        /// isConvertAllUsers gates the all-user part of GetWorkflowDownload. Both stay false until
        /// GetConvertFlag sets them.
        /// </summary>
        protected bool isConvertCurrentUser;
        protected bool isConvertAllUsers;
        /// <summary>
        /// isLocalMachineSettingApplied is true when the module's marker file exists, and
        /// isCurrentUserSettingApplied mirrors the R4OptionApply DWORD. Both feed the decision
        /// table at the end of GetConvertFlag.
        /// </summary>
        protected bool isLocalMachineSettingApplied;
        protected bool isCurrentUserSettingApplied;


        #endregion


        #region メソッド

        #region ロギング処理関連
        /// <summary>
        /// Chosen in the constructor from the module type and null for any other type. Every helper
        /// below dereferences it.
        /// </summary>
        protected DSS.DSSLogger.IDssLog dssLog;

        /// <summary>
        /// Set by WriteLogMessageStart and reset to R4OptionConvert by WriteLogMessageEnd. Only one
        /// pair is kept, so after a nested method ends, the caller's remaining messages are
        /// reported under the reset names.
        /// </summary>
        private string logClassName;

        private string logFuncName;

        /// <summary>
        /// ログメッセージ書き込み処理
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected void WriteLogMessage(string message)
        {
            // Reports under the names from the most recent WriteLogMessageStart. Inside
            // GetWorkflowDownload, for example, messages after the GetFolderType call report the
            // function as R4OptionConvert.
            dssLog.Info(logClassName, logFuncName, message);
        }

        /// <summary>
        /// The start message always uses the fixed class name R4OptionConvert. The className
        /// argument only affects the later WriteLogMessage calls.
        /// </summary>
        protected void WriteLogMessageStart(string className, string funcName)
        {
                logClassName = className;
                logFuncName = funcName;
                dssLog.Info("R4OptionConvert", logFuncName, "処理開始");
        }

        /// <summary>
        /// Writes the end message under the current function name first and only then resets both
        /// names. Swapping the two steps would make every end message report R4OptionConvert.
        /// </summary>
        protected void WriteLogMessageEnd()
        {
            dssLog.Info("R4OptionConvert", logFuncName, "処理終了");
            logClassName = "R4OptionConvert";
            logFuncName = "R4OptionConvert";
        }

        /// <summary>
        /// Formats the key path into a fixed failure message so each missing-key branch logs which
        /// path could not be opened.
        /// </summary>
        protected void WriteLogMessageNoRegKey(string RegKeyName)
        {
            string message = string.Format("レジストリキーの取得に失敗：{0}", RegKeyName);
            WriteLogMessage(message);
        }
        #endregion

        /// <summary>
        /// Decides whether per-user and all-user settings should be carried over. It reads two
        /// management modes from the local machine, a marker file under common application data and
        /// the per-module flag under the current user, then applies a table keyed on installMode.
        /// It always returns 0.
        /// </summary>
        protected int GetConvertFlag()
        {
            WriteLogMessageStart("R4OptionConvert", "GetConvertFlag");

            RegistryKey hLMKey = null;

            // Both modes are reset, so a missing value is seen below as -1 and matches no branch
            // of the table.
            R4configManagMode = -1;
            R5configManagMode = -1;

            hLMKey = Registry.LocalMachine.OpenSubKey(RegKeyUserSetting);
            if (hLMKey != null)
            {
                object tmpValue = hLMKey.GetValue("AllUserSetFunction");
                if (tmpValue != null)
                {
                    // AllUserSetFunction must be a DWORD for this unboxing. It only affects the
                    // hive choice in the constructor and the marker file in SetApplyFlag.
                    R4configManagMode = (int)tmpValue;
                    hLMKey.Close();
                }
            }
            else
            {
                WriteLogMessageNoRegKey(RegKeyUserSetting);
                WriteLogMessage("取得失敗:AllUserSetFunction");
            }

            hLMKey = Registry.LocalMachine.OpenSubKey(RegkeyInstall);
            if (hLMKey != null)
            {
                object tmpValue = hLMKey.GetValue("ConfigManagementMode");
                if (tmpValue != null)
                {
                    // ConfigManagementMode selects the table row below. Standalone accepts 0 or 1,
                    // Workgroup accepts 10, and Central ignores it.
                    R5configManagMode = (int)tmpValue;
                    hLMKey.Close();
                    WriteLogMessage("取得成功:ConfigManagementMode");
                }
                else
                {
                    WriteLogMessage("取得失敗:ConfigManagementMode");
                }
            }
            else
            {
                WriteLogMessageNoRegKey(RegkeyInstall);
            }

            // The marker file is only checked when ConfigManagementMode is 1. In every other case
            // isLocalMachineSettingApplied stays false.
            isLocalMachineSettingApplied = false;
            if (R5configManagMode == 1)
            {
                string commonAppDataRootPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                WriteLogMessage("DEBUG_INFO2");
                string strR4OptionApplyPath = null;
                if (ModuleType.Dictation == moduleType)
                {
                    strR4OptionApplyPath = System.IO.Path.Combine(commonAppDataRootPath, @"Minoza\DSSPlayerProR5\R4OptionApplyDM");
                    WriteLogMessage("DEBUG_INFO3");
                }
                else if (ModuleType.Transcription == moduleType)
                {
                    strR4OptionApplyPath = System.IO.Path.Combine(commonAppDataRootPath, @"Minoza\DSSPlayerProR5\R4OptionApplyTM");
                    WriteLogMessage("DEBUG_INFO4");
                }
                else
                {
                    strR4OptionApplyPath = null;
                }
                
                WriteLogMessage("ファイルの存在を確認");
                // File.Exists returns false for a null path, so a module type other than dictation
                // or transcription reads as "no marker file".
                bool flagR4OptionApply  = System.IO.File.Exists(strR4OptionApplyPath);

                if (flagR4OptionApply == false)
                {
                    isLocalMachineSettingApplied = false;
                    WriteLogMessage("ファイルが存在しないので継承処理を行なう");
                }
                else
                {
                    isLocalMachineSettingApplied = true;
                    WriteLogMessage("ファイルが存在するので継承処理を行なわない");
                }
            }
            // The per-module flags live under the current user. When the key is missing it is
            // created and both modules start at 0, meaning not yet carried over.
            RegistryKey hCUKey = Registry.CurrentUser.OpenSubKey(RegkeyR4OptionApply);
            if (hCUKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyR4OptionApply);
                hCUKey = Registry.CurrentUser.OpenSubKey(RegkeyRegHome, true);
                // CreateSubKey is called on the writable parent, and the new key is then reopened
                // writable so the two SetValue calls can store the initial zeros.
                hCUKey.CreateSubKey("R4OptionApply");
                hCUKey = Registry.CurrentUser.OpenSubKey(RegkeyR4OptionApply, true);
                hCUKey.SetValue("TranscriptionModule", 0);
                hCUKey.SetValue("DictationModule", 0);
                WriteLogMessage("DEBUG_INFO8");
            }
            else
            {
                string message = string.Format("取得失敗：{0}", RegkeyR4OptionApply);
                WriteLogMessage(message);
            }

            // -1 remains only for module types other than dictation or transcription, and then
            // neither branch below changes isCurrentUserSettingApplied.
            int ApplyFlag = -1;
            WriteLogMessage("ApplyFlagを取得する");
            if (moduleType == ModuleType.Transcription)
            {
                // The default of 0 means a key that exists without this module's value is treated
                // as not yet carried over.
                object tmpObjectValue = hCUKey.GetValue("TranscriptionModule", 0);
                ApplyFlag = (int)tmpObjectValue;
                WriteLogMessage("TranscriptionModule");
            }
            else if (moduleType == ModuleType.Dictation)
            {
                object tmpObjectValue = hCUKey.GetValue("DictationModule", 0);
                ApplyFlag = (int)tmpObjectValue;
                WriteLogMessage("DictationModule");
            }

            // Only 0 and 1 are mapped. Any other stored number leaves isCurrentUserSettingApplied
            // at its previous value, which is false on first use.
            if (ApplyFlag == 0)
            {
                isCurrentUserSettingApplied = false;
                WriteLogMessage("ユーザ情報を継承する");
            }
            else if (ApplyFlag == 1)
            {
                isCurrentUserSettingApplied = true;
                WriteLogMessage("ユーザー情報を継承しない");
            }



            WriteLogMessage("InstallModeの判定");
            // Table: Standalone with mode 0 converts unless the per-user flag is 1, Standalone
            // with mode 1 converts unless the marker file exists, and Standalone with any other
            // mode converts nothing. The two convert flags are always set together here.
            if (installMode == InstallMode.StandaloneSystem)
            {
                WriteLogMessage("InstallMode.StandaloneSystem");
                if (R5configManagMode == 0)
                {
                    WriteLogMessage("R5 Individual Settings");

                    if (isCurrentUserSettingApplied)
                    {
                        isConvertAllUsers = false;
                        isConvertCurrentUser = false;
                        WriteLogMessage("個人＆共有情報を継承しない");
                    }
                    else
                    {
                        isConvertAllUsers = true;
                        isConvertCurrentUser = true;
                        WriteLogMessage("個人＆共有情報を継承する");
                    }
                }
                else if (R5configManagMode == 1)
                {
                    WriteLogMessage("R5 All User Settings");

                    if (isLocalMachineSettingApplied)
                    {
                        isConvertAllUsers = false;
                        isConvertCurrentUser = false;
                        WriteLogMessage("個人＆共有情報を継承しない");
                    }
                    else
                    {
                        isConvertAllUsers = true;
                        isConvertCurrentUser = true;
                        WriteLogMessage("個人＆共有情報を継承する");
                    }
                }
                else
                {
                    isConvertAllUsers = false;
                    isConvertCurrentUser = false;
                    WriteLogMessage("不正");
                }
            }
            else if (installMode == InstallMode.WorkgroupSystem)
            {
                WriteLogMessage("InstallMode.WorkgroupSystem");
                // Workgroup converts only when ConfigManagementMode is 10 and the per-user flag is
                // not set. Any other mode, including a missing value of -1, turns both flags off.
                if (R5configManagMode == 10)
                {
                    WriteLogMessage("DEBUG_INFO20");

                    if (isCurrentUserSettingApplied)
                    {
                        isConvertAllUsers = false;
                        isConvertCurrentUser = false;
                        WriteLogMessage("個人＆共有情報を継承しない");
                    }
                    else
                    {
                        isConvertAllUsers = true;
                        isConvertCurrentUser = true;
                        WriteLogMessage("個人＆共有情報を継承する");
                    }
                }
                else
                {
                    isConvertAllUsers = false;
                    isConvertCurrentUser = false;
                    WriteLogMessage("不正");
                }
            }
            else if (installMode == InstallMode.CentralSystem)
            {
                // Central ignores ConfigManagementMode and the marker file and only checks the
                // per-user flag. For an installMode outside the three enum values, no branch runs
                // and both flags keep their earlier values.
                WriteLogMessage("InstallMode.CentralSystem");

                if (isCurrentUserSettingApplied)
                {
                    isConvertAllUsers = false;
                    isConvertCurrentUser = false;
                    WriteLogMessage("個人＆共有情報を継承しない");
                }
                else
                {
                    isConvertAllUsers = true;
                    isConvertCurrentUser = true;
                    WriteLogMessage("個人＆共有情報を継承する");
                }
            }

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Returns true when either convert flag is set. Because GetConvertFlag sets both together,
        /// in practice this reports whether any conversion is planned.
        /// </summary>
        protected bool IsExec()
        {
            WriteLogMessageStart("R4OptionConvert", "IsExec");
            bool bRet = false;

            if (isConvertCurrentUser )
            {
                WriteLogMessage("個人情報を継承");
                bRet = true;
            }
            if (isConvertAllUsers)
            {
                WriteLogMessage("共有情報を継承");
                bRet = true;
            }

            WriteLogMessageEnd();
            return bRet;
        }

        /// <summary>
        /// Marks the conversion as done so the next GetConvertFlag skips it. It writes 1 to this
        /// module's DWORD and, when R4configManagMode is 1, creates the module's marker file. The
        /// ApplyFlag argument is not read, and the method always returns 0.
        /// </summary>
        protected int SetApplyFlag(int ApplyFlag)
        {
            WriteLogMessageStart("R4OptionConvert", "SetApplyFlag");

            // Opens the key writable and relies on it existing, which GetConvertFlag ensures by
            // creating it when missing.
            RegistryKey hCUKey = Registry.CurrentUser.OpenSubKey(RegkeyR4OptionApply, true);
            if (moduleType == ModuleType.Transcription)
            {
                hCUKey.SetValue("TranscriptionModule", 1);
                WriteLogMessage("TranscriptionModule = 1");
            }
            else if (moduleType == ModuleType.Dictation)
            {
                hCUKey.SetValue("DictationModule", 1);
                WriteLogMessage("DictationModule = 1");
            }

            // The marker file is created when R4configManagMode is 1, while GetConvertFlag checks
            // for it only when R5configManagMode is 1. The file names are the same per module in
            // both methods.
            if (R4configManagMode == 1)
            {
                WriteLogMessage("All User settingsの実行確認");
                string commonAppDataRootPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // ファイルの保存先
                string file;
                if (ModuleType.Dictation == moduleType)
                {
                    file = System.IO.Path.Combine(commonAppDataRootPath, @"Minoza\DSSPlayerProR5\R4OptionApplyDM");
                }
                else if (ModuleType.Transcription == moduleType)
                {
                    file = System.IO.Path.Combine(commonAppDataRootPath, @"Minoza\DSSPlayerProR5\R4OptionApplyTM");
                }
                else
                {
                    file = null;
                }

                // File.Create makes an empty file, or truncates an existing one, and the stream is
                // closed at once because only the file's existence matters.
                System.IO.FileStream stream = System.IO.File.Create(file);
                stream.Close();

            }
            WriteLogMessageEnd();
            return 0;
        }


        /// <summary>
        /// Collects each subkey of the e-mail address key as a MailAddress entry. Returns 0 when
        /// the per-user flag is off, -1 when the key is missing and 0 after reading.
        /// </summary>
        protected int GetMailFtpPopSmtpAddress()
        {
            WriteLogMessageStart("R4OptionConvert", "GetMailFtpPopSmtpAddress");

            if (!isConvertCurrentUser)
            {
                WriteLogMessage("実行フラグがOFFです。");
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return 0;
            }

            RegistryKey hKey = null;

            // A fresh object and list are created on each run, so a second call does not duplicate
            // entries. The MailAddress created on the next line is replaced inside the loop.
            mailFtpPopSmtpAddress = new MailFtpPopSmtpAddress();
            mailFtpPopSmtpAddress.mailAddressList = new System.Collections.ArrayList();
            MailAddress mailAddressInfo = new MailAddress();

            hKey = CommonRegKey.OpenSubKey(RegkeyAddressEmail, false);
            if (hKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyAddressEmail);
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return -1;
            }

            // Each subkey name becomes the entry's name. A subkey named Office with Address set to
            // a mailbox string, for example, gives one entry with both fields set.
            string[] SubKeyNameList = hKey.GetSubKeyNames();

            foreach (string SubKeyName in SubKeyNameList)
            {
                RegistryKey nodeKey = null;

                nodeKey = hKey.OpenSubKey(SubKeyName);
                if (nodeKey != null)
                {
                    mailAddressInfo = new MailAddress();
                    mailAddressInfo.name = SubKeyName;
                    // When the Address value is missing, the entry is still added with its address
                    // left at its default.
                    object tmpValue = nodeKey.GetValue("Address");
                    if (tmpValue != null)
                    {
                        mailAddressInfo.address = (string)tmpValue;
                    }

                    mailFtpPopSmtpAddress.mailAddressList.Add(mailAddressInfo);
                    WriteLogMessage("DEBUG_INFO30");
                }
                else
                {
                    WriteLogMessageNoRegKey(SubKeyName);
                }
            }


            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Copies the custom folders already stored in the option manager's cache into
        /// tempCustomFolderList as type, name and path. This needs the cache from the constructor,
        /// and it returns 0 whether or not folders exist.
        /// </summary>
        protected int GetUsedCustomFolderList()
        {
            WriteLogMessageStart("R4OptionConvert", "GetUsedCustomFolderList");

            // カスタムフォルダ件数を取得

            int customFolderNum = ((IOptionManager)cacheOptionManagerData).GetCfgFdCustomFolderCount();
            // A count of 0 skips the list call entirely, so the working list holds only the
            // registry folders added later.
            if(customFolderNum == 0)
            {
                WriteLogMessage("R5のカスタムフォルダの件数は0件です。");
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return 0;

            }
            System.Collections.ArrayList customFolderArrayList = null;


            ((IOptionManager)cacheOptionManagerData).GetCfgFdCustomFolderList(out customFolderArrayList);
            // The list elements are cast to CfgFdFolder as they are read. SetCustomFolder gets the
            // stored type, so these folders keep the ids they already have.
            foreach (OptionManagement.CfgFdFolder customFolderInfo in customFolderArrayList)
            {
                tempCustomFolderList.SetCustomFolder(customFolderInfo.uiType, customFolderInfo.strName, customFolderInfo.strPath);
                WriteLogMessage("DEBUG_INFO31");
            }



            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Builds the full custom folder list before folder names are resolved. It starts with the
        /// cache entries and then adds every value under UserFolderSetting in the all-user hive
        /// through SetNewCustomFolder.
        /// </summary>
        protected int GetCustomFolderInfo()
        {
            WriteLogMessageStart("R4OptionConvert", "GetCustomFolderInfo");

            // Clearing first makes repeated calls rebuild the list instead of appending
            // duplicates. The cache folders are loaded before the registry ones.
            tempCustomFolderList.customFolderList.Clear();
            GetUsedCustomFolderList();


            RegistryKey hKey = null;

            hKey = CommonRegKey2.OpenSubKey(RegkeyUserFolderSetting, false);
            if (hKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyUserFolderSetting);
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return -1;
            }

            string[] ValueNameList = null;

            ValueNameList = hKey.GetValueNames();
            // Each value name goes to SetNewCustomFolder together with its string data. A missing
            // or empty value becomes an empty folder name because of the "" default.
            foreach (string tmpValueName in ValueNameList)
            {
                object tmpValue = hKey.GetValue(tmpValueName, "");
                string tmpFolderName = (string)tmpValue;

                tempCustomFolderList.SetNewCustomFolder(tmpValueName, tmpFolderName);
                WriteLogMessage("DEBUG_INFO32");
            }

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Maps a stored folder name to a numeric folder type for the current module. The letters A
        /// to G and INBOX map to fixed types; anything else is looked up as USER:name among the
        /// custom folders. It returns 0 when nothing matches.
        /// </summary>
        protected uint GetFolderType(string FolderName)
        {
            WriteLogMessageStart("R4OptionConvert", "GetFolderType");

            uint FolderType = 0;

            // string.Compare with no options is case-sensitive, so "a" does not match "A" and
            // falls through to the custom-folder search.
            if (string.Compare(FolderName, "A") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.Secretary;
                    WriteLogMessage("DEBUG_INFO33");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.User;
                    WriteLogMessage("DEBUG_INFO34");
                }
            }
            else if (string.Compare(FolderName, "B") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryInbox;
                    WriteLogMessage("DEBUG_INFO35");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.UserInbox;
                    WriteLogMessage("DEBUG_INFO36");
                }
            }
            else if (string.Compare(FolderName, "C") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryUnfinished;
                    WriteLogMessage("DEBUG_INFO37");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.UserUnfinished;
                    WriteLogMessage("DEBUG_INFO38");
                }
            }
            else if (string.Compare(FolderName, "D") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryWaiting;
                    WriteLogMessage("DEBUG_INFO39");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.UserWaiting;
                    WriteLogMessage("DEBUG_INFO40");
                }
            }
            else if (string.Compare(FolderName, "E") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryFinished;
                    WriteLogMessage("DEBUG_INFO41");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.UserFinished;
                    WriteLogMessage("DEBUG_INFO42");
                }
            }
            else if (string.Compare(FolderName, "F") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryCheckedOut;
                    WriteLogMessage("DEBUG_INFO43");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.UserCheckedOut;
                    WriteLogMessage("DEBUG_INFO44");
                }
            }
            else if (string.Compare(FolderName, "G") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryTransfered;
                    WriteLogMessage("DEBUG_INFO45");
                }
                else
                {
                    FolderType = (uint)OptionManagement.FolderType.UserTransfered;
                    WriteLogMessage("DEBUG_INFO46");
                }
            }
            else if (string.Compare(FolderName, "INBOX") == 0)
            {
                if (moduleType == ModuleType.Transcription)
                {
                    FolderType = (uint)OptionManagement.FolderType.SecretaryCheckedIn;
                    WriteLogMessage("DEBUG_INFO47");
                }
                else
                {
                    FolderType = 0;
                    WriteLogMessage("DEBUG_INFO48");
                }
            }
            else
            {
                // Example: the name USER:Archive matches a custom folder whose name is Archive and
                // returns its id. The loop stops at the first match, so with duplicate names the
                // earlier entry wins.
                foreach (CustomFolder tmpCustomFolder in tempCustomFolderList.customFolderList)
                {
                    string strCustumFolderName;
                    WriteLogMessage("DEBUG_INFO49");
                    strCustumFolderName = string.Format("{0}{1}", "USER:", tmpCustomFolder.name);
                    if (string.Compare(FolderName, strCustumFolderName) == 0)
                    {
                        FolderType = tmpCustomFolder.id;
                        WriteLogMessage("DEBUG_INFO50");
                        break;
                    }
                }
            }

            WriteLogMessageEnd();
            return FolderType;
        }

        /// <summary>
        /// Fills the enabled flag, display name and path of one folder entry from the registry,
        /// keyed by its folder type. Each of the three switches picks its own key and hive, and a
        /// missing key only logs and leaves that field as it was. It always returns 0.
        /// </summary>
        protected int GetFolderAttribute(ref FolderList folderList)
        {
            WriteLogMessageStart("R4OptionConvert", "GetFolderAttribute");

            RegistryKey hKey = null;

            // The numeric folderType is cast to the enum, so a value with no named member goes to
            // the default branch of every switch.
            OptionManagement.FolderType targetFolderType = (OptionManagement.FolderType)folderList.folderType;

            // The enabled flag is read from the per-user hive. Tree folders use
            // DictTreeViewSetting and Backup uses BackupSetting.
            switch (targetFolderType)
            {
                case OptionManagement.FolderType.UserRoot:
                case OptionManagement.FolderType.User:
                case OptionManagement.FolderType.UserInbox:
                case OptionManagement.FolderType.UserUnfinished:
                case OptionManagement.FolderType.UserWaiting:
                case OptionManagement.FolderType.UserFinished:
                case OptionManagement.FolderType.UserCheckedOut:
                case OptionManagement.FolderType.UserTransfered:
                case OptionManagement.FolderType.SelectiveUpload:
                case OptionManagement.FolderType.Priority:
                case OptionManagement.FolderType.JobType:
                case OptionManagement.FolderType.SecretaryRoot:
                case OptionManagement.FolderType.Secretary:
                case OptionManagement.FolderType.SecretaryInbox:
                case OptionManagement.FolderType.SecretaryUnfinished:
                case OptionManagement.FolderType.SecretaryWaiting:
                case OptionManagement.FolderType.SecretaryFinished:
                case OptionManagement.FolderType.SecretaryCheckedOut:
                case OptionManagement.FolderType.SecretaryTransfered:
                case OptionManagement.FolderType.SecretaryCheckedIn:
                case OptionManagement.FolderType.AuthorAll:
                case OptionManagement.FolderType.UserDemo:
                    WriteLogMessage("DEBUG_INFO51");
                    hKey = CommonRegKey.OpenSubKey(RegkeyDictTreeViewSetting);
                    if (hKey != null)
                    {
                        // A missing value defaults to 1, so a folder without a stored setting is
                        // treated as enabled.
                        object tmpValue = hKey.GetValue(folderList.keyFolderEnable, 1);
                        folderList.attributesEnabled = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO52");
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegkeyDictTreeViewSetting);
                    }
                    break;
                case OptionManagement.FolderType.Backup:
                    hKey = CommonRegKey.OpenSubKey(RegKeyBackupSetting);
                    if (hKey != null)
                    {
                        object tmpValue = hKey.GetValue(folderList.keyFolderEnable, 1);
                        folderList.attributesEnabled = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO53");
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegKeyBackupSetting);
                    }
                    break;
                default:
                    break;
            }


            // Only the user and secretary subfolders carry a stored display name, read from the
            // all-user hive. Every other type keeps attributesName unchanged.
            hKey = null;
            switch (targetFolderType)
            {
                case OptionManagement.FolderType.Secretary:
                case OptionManagement.FolderType.SecretaryInbox:
                case OptionManagement.FolderType.SecretaryUnfinished:
                case OptionManagement.FolderType.SecretaryWaiting:
                case OptionManagement.FolderType.SecretaryFinished:
                case OptionManagement.FolderType.SecretaryCheckedOut:
                case OptionManagement.FolderType.SecretaryTransfered:
                case OptionManagement.FolderType.User:
                case OptionManagement.FolderType.UserInbox:
                case OptionManagement.FolderType.UserUnfinished:
                case OptionManagement.FolderType.UserWaiting:
                case OptionManagement.FolderType.UserFinished:
                case OptionManagement.FolderType.UserCheckedOut:
                case OptionManagement.FolderType.UserTransfered:
                    hKey = CommonRegKey2.OpenSubKey(RegkeyDictTreeViewSetting);
                    if (hKey != null)
                    {
                        object tmpValue = hKey.GetValue(folderList.keyFolderName, "");
                        folderList.attributesName = (string)tmpValue;
                        WriteLogMessage("DEBUG_INFO54");
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegkeyDictTreeViewSetting);
                    }
                    break;
                default:
                    WriteLogMessage("DEBUG_INFO55");
                    break;
            }

            hKey = null;
            // The path source depends on the type. Tree subfolders use DictTreeViewSetting in the
            // all-user hive, shared types use InstallSetting in the all-user hive, the types
            // listed next use InstallSetting in the per-user hive, and Backup uses BackupSetting
            // in the all-user hive.
            switch (targetFolderType)
            {
                case OptionManagement.FolderType.Secretary:
                case OptionManagement.FolderType.SecretaryInbox:
                case OptionManagement.FolderType.SecretaryUnfinished:
                case OptionManagement.FolderType.SecretaryWaiting:
                case OptionManagement.FolderType.SecretaryFinished:
                case OptionManagement.FolderType.SecretaryCheckedOut:
                case OptionManagement.FolderType.SecretaryTransfered:
                case OptionManagement.FolderType.User:
                case OptionManagement.FolderType.UserInbox:
                case OptionManagement.FolderType.UserUnfinished:
                case OptionManagement.FolderType.UserWaiting:
                case OptionManagement.FolderType.UserFinished:
                case OptionManagement.FolderType.UserCheckedOut:
                case OptionManagement.FolderType.UserTransfered:
                    hKey = CommonRegKey2.OpenSubKey(RegkeyDictTreeViewSetting);
                    if (hKey != null)
                    {
                        object tmpValue = hKey.GetValue(folderList.keyFolderPath, "");
                        folderList.attributesPath = (string)tmpValue;
                        WriteLogMessage("DEBUG_INFO56");
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegkeyDictTreeViewSetting);
                    }
                    break;
                case OptionManagement.FolderType.Template:
                case OptionManagement.FolderType.Priority:
                case OptionManagement.FolderType.JobType:
                case OptionManagement.FolderType.JobAll:
                case OptionManagement.FolderType.WorktypeAll:
                case OptionManagement.FolderType.AuthorAll:
                    hKey = CommonRegKey2.OpenSubKey(RegKeyInstallSetting);
                    if (hKey != null)
                    {
                        object tmpValue = hKey.GetValue(folderList.keyFolderPath, "");
                        folderList.attributesPath = (string)tmpValue;
                        WriteLogMessage("DEBUG_INFO57");
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegKeyInstallSetting);
                    }
                    break;
                // These types read InstallSetting from the per-user hive rather than
                // CommonRegKey2, unlike the group above.
                case OptionManagement.FolderType.Dictations:
                case OptionManagement.FolderType.SelectiveUpload:
                case OptionManagement.FolderType.SecretaryCheckedIn:
                case OptionManagement.FolderType.UserDemo:
                    hKey = CommonRegKey.OpenSubKey(RegKeyInstallSetting);
                    if (hKey != null)
                    {
                        object tmpValue = hKey.GetValue(folderList.keyFolderPath, "");
                        folderList.attributesPath = (string)tmpValue;
                        WriteLogMessage("DEBUG_INFO58");
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegKeyInstallSetting);
                    }
                    break;
                case OptionManagement.FolderType.Backup:
                    hKey = CommonRegKey2.OpenSubKey(RegKeyBackupSetting);
                    if (hKey != null)
                    {
                        object tmpValue = hKey.GetValue(folderList.keyFolderPath, "");
                        folderList.attributesPath = (string)tmpValue;
                    }
                    else
                    {
                        WriteLogMessageNoRegKey(RegKeyBackupSetting);
                    }
                    break;
                default:
                    WriteLogMessage("DEBUG_INFO59");
                    break;
            }

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Reports whether FolderAttr.xml in the given folder contains /root/attribute/cryptical.
        /// It returns 1 when the element exists, -1 when the XML cannot be parsed, and 0 when the
        /// element is absent, the file is missing or any other exception occurs.
        /// </summary>
        protected int GetFolderListEncriptyon(string strFolderPath)
        {
            WriteLogMessageStart("R4OptionConvert", "GetFolderListEncriptyon");
            int ret = 0;

            // The file name is appended with its own backslash. C:\Work\Inbox, for example,
            // becomes C:\Work\Inbox\FolderAttr.xml.
            string xmlFilePath = string.Format("{0}{1}", strFolderPath, "\\FolderAttr.xml");

            try
            {
                XmlDocument resultDoc = new XmlDocument();
                // With a null resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                resultDoc.XmlResolver = null;
                resultDoc.Load(xmlFilePath);
                XmlElement root = resultDoc.DocumentElement;
                // The XPath is absolute, so the element must sit under a root element named root.
                // Any other root element gives 0.
                XmlNode tempNode = root.SelectSingleNode("/root/attribute/cryptical");
                if (tempNode != null)
                {
                    ret = 1;
                    WriteLogMessage("DEBUG_INFO60");
                }
            }
            catch (XmlException ex)
            {
                string sMessage = ex.Message;
                // Malformed XML gives -1, which callers can tell apart from a missing file (0). A
                // missing directory raises DirectoryNotFoundException and ends in the general
                // handler, which also returns 0.
                ret = -1;
                WriteLogMessage("DEBUG_INFO61");
            }
            catch (System.IO.FileNotFoundException ex)
            {
                string sMessage = ex.Message;
                ret = 0;
                WriteLogMessage("DEBUG_INFO62");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Abort TranscriptionModule");
                System.Diagnostics.Trace.WriteLine(ex);
                ret = 0;
                WriteLogMessage("DEBUG_INFO63");
            }

            WriteLogMessageEnd();
            return ret;
        }

        /// <summary>
        /// Same as GetFolderListEncriptyon but tests for /root/attribute/confidential. The return
        /// codes are the same: 1 when found, -1 for bad XML, 0 otherwise.
        /// </summary>
        protected int GetFolderListOwnership(string strFolderPath)
        {
            WriteLogMessageStart("R4OptionConvert", "GetFolderListOwnership");
            int ret = 0;

            string xmlFilePath = string.Format("{0}{1}", strFolderPath, "\\FolderAttr.xml");

            try
            {
                XmlDocument resultDoc = new XmlDocument();
                resultDoc.XmlResolver = null;
                resultDoc.Load(xmlFilePath);
                XmlElement root = resultDoc.DocumentElement;
                XmlNode tempNode = root.SelectSingleNode("/root/attribute/confidential");
                if (tempNode != null)
                {
                    ret = 1;
                    WriteLogMessage("DEBUG_INFO64");
                }
            }
            catch (XmlException ex)
            {
                string sMessage = ex.Message;
                ret = -1;
                WriteLogMessage("DEBUG_INFO65");
            }
            catch (System.IO.FileNotFoundException ex)
            {
                string sMessage = ex.Message;
                ret = 0;
                WriteLogMessage("DEBUG_INFO66");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Abort TranscriptionModule");
                System.Diagnostics.Trace.WriteLine(ex);
                ret = 0;
                WriteLogMessage("DEBUG_INFO67");
            }

            WriteLogMessageEnd();
            return ret;
        }

        /// <summary>
        /// Rebuilds mailFtpEmail.profileList from the mail key. Every SMTP subkey becomes one
        /// profile, the MAPI key gives at most one, and NOTES gives at most one. It returns -1 when
        /// the key is missing and 0 otherwise, even when no profiles were read.
        /// </summary>
        protected int GetMailFtpMail()
        {
            WriteLogMessageStart("R4OptionConvert", "GetMailFtpMail");
            if (!isConvertCurrentUser)
            {
                WriteLogMessage("実行フラグがOFFです。");
                WriteLogMessageEnd();
                return 0;
            }

            // The object and list are replaced before any check that can fail, so an early return
            // leaves an empty profile list for SetAllDataToXML.
            mailFtpEmail = new MailFtpEmail();
            mailFtpEmail.profileList = new System.Collections.ArrayList();

            RegistryKey hKey = null;
            object tmpValue = null;

            hKey = CommonRegKey.OpenSubKey(RegkeyMailFtpMailProfile, false);
            if (hKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyMailFtpMailProfile);
                WriteLogMessageEnd();
                return -1;
            }
            // MailType names the default protocol subkey, for example SMTP. Without it the method
            // stops here with an empty list.
            tmpValue = hKey.GetValue("MailType");
            if (tmpValue == null)
            {
                WriteLogMessage("デフォルトメールプロトコルが取得できませんでした。");
                WriteLogMessageEnd();
                return 0;
            }

            WriteLogMessage("DEBUG_INFO68");
            string DefaultMailType = (string)tmpValue;

            string DefaultMailProfile = null;
            RegistryKey nKey = null;
            // The default subkey's Profile value names the default profile. If the subkey or value
            // is missing, DefaultMailProfile stays null and no SMTP profile can match it.
            nKey = hKey.OpenSubKey(DefaultMailType);
            if (nKey != null)
            {
                WriteLogMessage("DEBUG_INFO69");
                tmpValue = nKey.GetValue("Profile");
                if (tmpValue != null)
                {
                    DefaultMailProfile = (string)tmpValue;
                    WriteLogMessage("DEBUG_INFO70");
                }
            }
            else
            {
                WriteLogMessageNoRegKey(DefaultMailType);
            }
            if (nKey != null)
            {
                nKey.Close();
                WriteLogMessage("DEBUG_INFO71");
            }
            else
            {
                WriteLogMessage("DEBUG_INFO72");
            }
            // Ids are assigned from 1 in reading order across SMTP, MAPI and NOTES. A MAPI entry
            // skipped for having no name still uses up its id, so two SMTP profiles followed by a
            // skipped MAPI entry and NOTES give the ids 1, 2 and 4.
            int id = 1;
            nKey = hKey.OpenSubKey("SMTP");
            if (nKey != null)
            {
                WriteLogMessage("DEBUG_INFO73");
                string[] ChildKeyList = nKey.GetSubKeyNames();
                foreach (string ChileKeyName in ChildKeyList)
                {
                    WriteLogMessage("DEBUG_INFO74");
                    RegistryKey tKey = null;

                    tKey = nKey.OpenSubKey(ChileKeyName);
                    if (tKey == null)
                    {
                        // A subkey that cannot be opened closes the SMTP key and stops the loop.
                        // Profiles read before it stay in the list.
                        nKey.Close();
                        WriteLogMessageNoRegKey(ChileKeyName);
                        break;
                    }
                    MailProfile tmpMailProfile = new MailProfile();
                    object nTmpValue = null;
                    tmpMailProfile.id = id++;
                    // Protocol 1 marks SMTP profiles, 3 and 6 mark the two MAPI variants, and 5
                    // marks NOTES.
                    tmpMailProfile.protocol = 1;
                    tmpMailProfile.profileName = ChileKeyName;
                    // A profile is the default only when the default protocol is SMTP and its
                    // subkey name equals the stored Profile. The string == comparison is ordinal
                    // and case-sensitive.
                    if (DefaultMailType == "SMTP" && DefaultMailProfile == ChileKeyName)
                    {
                        tmpMailProfile.defaultMail = 1;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    else
                    {
                        tmpMailProfile.defaultMail = 0;
                        WriteLogMessage("DEBUG_INFO");
                    }

                    nTmpValue = tKey.GetValue("User Name", "");
                    tmpMailProfile.userName = (string)nTmpValue;
                    nTmpValue = tKey.GetValue("E-Mail Address", "");
                    tmpMailProfile.address = (string)nTmpValue;
                    nTmpValue = tKey.GetValue("POP3", "");
                    tmpMailProfile.POP3 = (string)nTmpValue;
                    nTmpValue = tKey.GetValue("SMTP", "");
                    tmpMailProfile.SMTP = (string)nTmpValue;
                    nTmpValue = tKey.GetValue("Account Name", "");
                    tmpMailProfile.accountName = (string)nTmpValue;

                    // Passwords are stored as binary values and decrypted by GetDecryptPassword. A
                    // missing value gives an empty password rather than null.
                    nTmpValue = tKey.GetValue("Password");
                    if (nTmpValue != null)
                    {
                        byte[] byEncryptPass = (byte[])nTmpValue;
                        string DecryptPass = null;
                        GetDecryptPassword(byEncryptPass, out DecryptPass);
                        tmpMailProfile.password = DecryptPass;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    else
                    {
                        WriteLogMessage("DEBUG_INFO");
                        tmpMailProfile.password = "";
                    }

                    nTmpValue = tKey.GetValue("Dialup Connection");
                    if (nTmpValue != null)
                    {
                        tmpMailProfile.dialupConnection = (int)nTmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    nTmpValue = tKey.GetValue("Dialup Connection Name", "");
                    tmpMailProfile.dialupConnectionName = (string)nTmpValue;
                    nTmpValue = tKey.GetValue("SMTPAuth");
                    if (nTmpValue != null)
                    {
                        tmpMailProfile.SMTPAuth = (int)nTmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    // The stored auth type is shifted up by one (0→1, 1→2, 2→3), and any other
                    // number maps to 1. The default of 0 means a missing value also gives 1.
                    nTmpValue = tKey.GetValue("SMTPAuth Type", 0);
                    if (nTmpValue != null)
                    {
                        WriteLogMessage("DEBUG_INFO");
                        //種類が変化します。
                        if ((int)nTmpValue == 0)
                        {
                            tmpMailProfile.SMTPAuthType = 1;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else if ((int)nTmpValue == 1)
                        {
                            tmpMailProfile.SMTPAuthType = 2;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else if ((int)nTmpValue == 2)
                        {
                            tmpMailProfile.SMTPAuthType = 3;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            tmpMailProfile.SMTPAuthType = 1;
                            WriteLogMessage("DEBUG_INFO");
                        }
                    }



                    nTmpValue = tKey.GetValue("SMTPAuth Account Name", "");
                    if (nTmpValue != null)
                    {
                        tmpMailProfile.SMTPAuthAccountName = (string)nTmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    nTmpValue = tKey.GetValue("SMTPAuth Password");
                    if (nTmpValue != null)
                    {
                        byte[] byEncryptPass = (byte[])nTmpValue;
                        string DecryptPass = null;
                        GetDecryptPassword(byEncryptPass, out DecryptPass);
                        tmpMailProfile.SMTPAuthPassword = DecryptPass;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    else
                    {
                        tmpMailProfile.SMTPAuthPassword = "";
                        WriteLogMessage("DEBUG_INFO");
                    }
                    nTmpValue = tKey.GetValue("Delivery");
                    if (nTmpValue != null)
                    {
                        tmpMailProfile.delivery = (int)nTmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    nTmpValue = tKey.GetValue("SMTPPortNumber");
                    if (nTmpValue != null)
                    {
                        tmpMailProfile.SMTPPortNumber = (int)nTmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    nTmpValue = tKey.GetValue("POPPortNumber");
                    if (nTmpValue != null)
                    {
                        tmpMailProfile.POPPortNumber = (int)nTmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }


                    mailFtpEmail.profileList.Add(tmpMailProfile);
                    WriteLogMessage("DEBUG_INFO");
                }
                if (nKey != null)
                {
                    nKey.Close();
                    WriteLogMessage("DEBUG_INFO");
                }
            }

            // At most one MAPI profile is read. It is added only when its Profile value is a
            // non-empty string, and it is the default only when MailType is MAPI.
            nKey = hKey.OpenSubKey("MAPI");
            if (nKey != null)
            {
                WriteLogMessage("DEBUG_INFO");
                MailProfile tmpMailProfile = new MailProfile();
                tmpMailProfile.id = id++;
                tmpValue = null;
                tmpValue = nKey.GetValue("Profile");
                if (tmpValue != null)
                {
                    tmpMailProfile.profileName = (string)tmpValue;
                    WriteLogMessage("DEBUG_INFO");
                }
                // A flag value of 1 under MAPI selects protocol 6. Any other value, or a missing
                // one through the default 0, selects protocol 3.
                tmpValue = nKey.GetValue("Outlook", 0);
                if ((int)tmpValue == 1)
                {
                    tmpMailProfile.protocol = 6;
                    WriteLogMessage("DEBUG_INFO");
                }
                else
                {
                    tmpMailProfile.protocol = 3;
                    WriteLogMessage("DEBUG_INFO");
                }
                if (DefaultMailType == "MAPI")
                {
                    tmpMailProfile.defaultMail = 1;
                    WriteLogMessage("DEBUG_INFO");
                }
                else
                {
                    tmpMailProfile.defaultMail = 0;
                    WriteLogMessage("DEBUG_INFO");
                }
                if (string.IsNullOrEmpty(tmpMailProfile.profileName) == false)
                {
                    mailFtpEmail.profileList.Add(tmpMailProfile);
                    WriteLogMessage("DEBUG_INFO");
                }
                nKey.Close();
                WriteLogMessage("DEBUG_INFO");
            }

            nKey = hKey.OpenSubKey("NOTES");
            // The NOTES entry is added when its subkey exists or when it is the default type, so a
            // default of NOTES creates the entry even without the key. Its profile name is always
            // the fixed string below.
            if ((nKey != null) || (DefaultMailType == "NOTES"))
            {
                WriteLogMessage("DEBUG_INFO");
                MailProfile tmpMailProfile = new MailProfile();
                tmpMailProfile.profileName = "Lotus Notes";
                tmpMailProfile.id = id++;
                tmpMailProfile.protocol = 5;
                if (DefaultMailType == "NOTES")
                {
                    tmpMailProfile.defaultMail = 1;
                    WriteLogMessage("DEBUG_INFO");
                }
                else
                {
                    tmpMailProfile.defaultMail = 0;
                    WriteLogMessage("DEBUG_INFO");
                }
                mailFtpEmail.profileList.Add(tmpMailProfile);
                WriteLogMessage("DEBUG_INFO");
                if (nKey != null)
                {
                    nKey.Close();
                    WriteLogMessage("DEBUG_INFO");
                }
            }

            // hKey is never null at this point because the method returned earlier when the open
            // failed. The check only guards the Close.
            if (hKey != null)
            {
                hKey.Close();
            }
            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Rebuilds mailFtpFTP.profileList from the FTP profile key, one profile per subkey with
        /// ids from 1. The default key must exist or the method returns -1, although its Profile
        /// value is only read here and not stored.
        /// </summary>
        protected int GetMailFtpFTP()
        {
            WriteLogMessageStart("R4OptionConvert", "GetMailFtpFTP");
            if (!isConvertCurrentUser)
            {
                WriteLogMessage("実行フラグがOFFです。");
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return 0;
            }

            mailFtpFTP = new MailFtpFTP();
            mailFtpFTP.profileList = new System.Collections.ArrayList();

            RegistryKey hKey = null;
            object tmpValue = null;

            hKey = CommonRegKey.OpenSubKey(RegkeyMailFtpFtpDefault, false);
            if (hKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyMailFtpFtpDefault);
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return -1;
            }
            tmpValue = hKey.GetValue("Profile");
            if (tmpValue != null)
            {
                string DefaultProfile = (string)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }


            int id = 1;
            // hKey is reassigned to the profile key here, so the default key opened above is not
            // referenced again.
            hKey = CommonRegKey.OpenSubKey(RegkeyMailFtpFtpProfile, false);
            if (hKey != null)
            {
                string[] ChildKeyList = hKey.GetSubKeyNames();
                foreach (string ChileKeyName in ChildKeyList)
                {
                    WriteLogMessage("DEBUG_INFO");
                    RegistryKey nKey = null;

                    nKey = hKey.OpenSubKey(ChileKeyName);
                    if (nKey == null)
                    {
                        hKey.Close();
                        WriteLogMessageNoRegKey(ChileKeyName);
                    }
                    else
                    {
                        FtpProfile tmpftpProfile = new FtpProfile();

                        tmpftpProfile.id = id++;
                        // useReceive is set to 1 for every imported profile, whatever the registry
                        // holds.
                        tmpftpProfile.useReceive = 1;
                        tmpftpProfile.profileName = ChileKeyName;

                        tmpValue = nKey.GetValue("UserID");
                        if (tmpValue != null)
                        {
                            tmpftpProfile.ftpUserID = (string)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        // The two modules store the same settings under different value names.
                        // Transcription uses Password, AudioFolder and DocumentFolder, and
                        // dictation uses FTPPassword, Audio Folder and Document Folder.
                        if (moduleType == ModuleType.Transcription)
                        {
                            tmpValue = nKey.GetValue("Password");
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            tmpValue = nKey.GetValue("FTPPassword");
                            WriteLogMessage("DEBUG_INFO");
                        }
                        // The binary password is decrypted. A missing value gives an empty string,
                        // the same as the mail profiles.
                        if (tmpValue != null)
                        {
                            byte[] byEncryptPass = (byte[])tmpValue;
                            string DecryptPass = null;
                            GetDecryptPassword(byEncryptPass, out DecryptPass);
                            tmpftpProfile.ftpPassword = DecryptPass;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            tmpftpProfile.ftpPassword = "";
                            WriteLogMessage("DEBUG_INFO");
                        }
                        tmpValue = nKey.GetValue("FTPAddress");
                        if (tmpValue != null)
                        {
                            tmpftpProfile.ftpAddress = (string)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        tmpValue = nKey.GetValue("FTPPortNumber");
                        if (tmpValue != null)
                        {
                            tmpftpProfile.ftpPortNumber = (int)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        if (moduleType == ModuleType.Transcription)
                        {
                            tmpValue = nKey.GetValue("AudioFolder");
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            tmpValue = nKey.GetValue("Audio Folder");
                            WriteLogMessage("DEBUG_INFO");
                        }
                        if (tmpValue != null)
                        {
                            tmpftpProfile.audioFolder = (string)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        if (moduleType == ModuleType.Transcription)
                        {
                            tmpValue = nKey.GetValue("DocumentFolder");
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            tmpValue = nKey.GetValue("Document Folder");
                            WriteLogMessage("DEBUG_INFO");
                        }
                        if (tmpValue != null)
                        {
                            tmpftpProfile.documentFolder = (string)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        tmpValue = nKey.GetValue("Delete Audio File");
                        if (tmpValue != null)
                        {
                            tmpftpProfile.deleteAudioFile = (int)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }

                        mailFtpFTP.profileList.Add(tmpftpProfile);
                        WriteLogMessage("DEBUG_INFO");
                    }
                }
                WriteLogMessage("DEBUG_INFO");
            }
            if (hKey != null)
            {
                hKey.Close();
                WriteLogMessage("DEBUG_INFO");
            }

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Fills workflowGeneral from the General key in the per-user hive. It returns 0 when the
        /// per-user flag is off, -1 when the key is missing and 0 after reading.
        /// </summary>
        protected int GetWorkflowGeneral()
        {
            WriteLogMessageStart("R4OptionConvert", "GetWorkflowGeneral");
            if (!isConvertCurrentUser)
            {
                WriteLogMessage("実行フラグがOFFです。");
                WriteLogMessageEnd();
                return 0;
            }


            workflowGeneral = new WorkflowGeneralInfo();
            RegistryKey hKey = null;
            object tmpValue = null;

            hKey = CommonRegKey.OpenSubKey(RegkeyGeneral, false);
            if (hKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyGeneral);
                WriteLogMessageEnd();
                return -1;
            }

            // WindowsTrash defaults to 1, and 1 becomes delete option 1. Every other stored number
            // becomes 2, so 0 and 5 both give 2.
            tmpValue = hKey.GetValue("WindowsTrash", 1);
            if ((int)tmpValue == 1)
            {
                workflowGeneral.deleteOptionValue = 1;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                workflowGeneral.deleteOptionValue = 2;
                WriteLogMessage("DEBUG_INFO");
            }

            // AutoDate is read only for dictation and is -1 when missing. For transcription
            // synchronizeTimeEnable keeps the value the new object starts with.
            if (moduleType == ModuleType.Dictation)
            {
                tmpValue = hKey.GetValue("AutoDate");
                if (tmpValue != null)
                {
                    workflowGeneral.synchronizeTimeEnable = (int)tmpValue;
                    WriteLogMessage("DEBUG_INFO");
                }
                else
                {
                    workflowGeneral.synchronizeTimeEnable = -1;
                    WriteLogMessage("DEBUG_INFO");
                }
            }
            

            // Because of the default argument, GetValue with a default never returns null here, so
            // a missing Refresh value gives 1.
            tmpValue = hKey.GetValue("Refresh", 1);
            if (tmpValue != null)
            {
                workflowGeneral.refreshIntervalEnable = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }
            // The value name Refersh Time is looked up exactly as written. A missing value gives
            // -1 for the interval.
            tmpValue = hKey.GetValue("Refersh Time");
            if (tmpValue != null)
            {
                workflowGeneral.refreshIntervalInterval = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                workflowGeneral.refreshIntervalInterval = -1;
                WriteLogMessage("DEBUG_INFO");
            }

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Reads download settings in two independent parts. The per-user part replaces
        /// workflowDownload, and the all-user part adds advanced-folder fields to whatever object
        /// is current. It always returns 0.
        /// </summary>
        protected int GetWorkflowDownload()
        {
            WriteLogMessageStart("R4OptionConvert", "GetWorkflowDownload");
            RegistryKey hKey = null;
            object tmpValue;
            if (isConvertCurrentUser)
            {
                // Replacing the object here drops any fields written earlier, so
                // GetWorkflowDownloadRename, which writes into the same object, must run after
                // this method.
                workflowDownload = new WorkflowDownloadInfo();
                hKey = CommonRegKey.OpenSubKey(RegkeyDownload, false);

                if (hKey != null)
                {
                    if (moduleType == ModuleType.Dictation)
                    {
                        tmpValue = hKey.GetValue("HideMainWindow");
                        if (tmpValue != null)
                        {
                            workflowDownload.autoDownloadOptionDoNotDisplayTheMainWindow = (int)tmpValue;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            workflowDownload.autoDownloadOptionDoNotDisplayTheMainWindow = -1;
                            WriteLogMessage("DEBUG_INFO");
                        }
                    }

                    // JobDataSet and Delete default to 1 and DeleteConfirm to 0, so those fields
                    // are always set when the key opens. DeleteLockedFile and HideMainWindow
                    // become -1 when missing.
                    tmpValue = hKey.GetValue("JobDataSet", 1);
                    if (tmpValue != null)
                    {
                        workflowDownload.jobDataSettingPromptForDataEveryTimeAFileIsDownload = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    tmpValue = hKey.GetValue("Delete", 1);
                    if (tmpValue != null)
                    {
                        workflowDownload.deleteOriginal = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    tmpValue = hKey.GetValue("DeleteConfirm", 0);
                    if (tmpValue != null)
                    {
                        workflowDownload.displayConfirmationDialog = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    tmpValue = hKey.GetValue("DeleteLockedFile");
                    if (tmpValue != null)
                    {
                        workflowDownload.deleteLockedDSSFile = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    else
                    {
                        workflowDownload.deleteLockedDSSFile = -1;
                        WriteLogMessage("DEBUG_INFO");
                    }

                    hKey.Close();
                }
            }

            // Runs even when the per-user part was skipped. In that case the fields land in the
            // instance from the field initializer, or in whatever object an earlier call left.
            if (isConvertAllUsers)
            {
                hKey = null;
                tmpValue = null;

                hKey = CommonRegKey2.OpenSubKey(RegkeyDownload, false);
                if (hKey != null)
                {
                    WriteLogMessage("DEBUG_INFO");
                    tmpValue = hKey.GetValue("DownloadFolderSpecify", 0);
                    if (tmpValue != null)
                    {
                        workflowDownload.advancedDownloadAllDictation = (int)tmpValue;
                        WriteLogMessage("DEBUG_INFO");
                    }

                    // The advanced download value is only set to 1. A DownloadFolderSpecify of 0
                    // leaves advancedDownloadValue as it was.
                    if (workflowDownload.advancedDownloadAllDictation == 1)
                    {
                        workflowDownload.advancedDownloadValue = 1;
                        WriteLogMessage("DEBUG_INFO");
                    }

                    tmpValue = hKey.GetValue("DownloadFolderName");
                    if (tmpValue != null)
                    {
                        WriteLogMessage("DEBUG_INFO");
                        string folderName = (string)tmpValue;
                        WriteLogMessage("DEBUG_INFO");
                        // The folder name is turned into a numeric type and stored as its decimal
                        // string. Custom USER: names resolve only if GetCustomFolderInfo has
                        // filled the list before this call; otherwise they give 0 and nothing is
                        // stored.
                        uint ft = GetFolderType(folderName);
                        WriteLogMessage("DEBUG_INFO");
                        if (ft > 0)
                        {
                            workflowDownload.advancedDownloadFolder = ft.ToString();
                        }
                        WriteLogMessage("DEBUG_INFO");


                    }
                    hKey.Close();
                    WriteLogMessage("DEBUG_INFO");
                }
            }
            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Reads the rename settings into the current workflowDownload object and builds the
        /// 19-entry rename format list. It returns 0 when the per-user flag is off, -1 when the
        /// Rename key is missing and 0 after reading.
        /// </summary>
        protected int GetWorkflowDownloadRename()
        {
            WriteLogMessageStart("R4OptionConvert", "GetWorkflowDownloadRename");
            if (!isConvertCurrentUser)
            {
                WriteLogMessage("実行フラグがOFFです。");
                WriteLogMessageEnd();
                return 0;
            }

            RegistryKey hKey = null;
            object tmpValue = null;
            hKey = CommonRegKey.OpenSubKey(RegkeyDownloadRename, false);
            if (hKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyDownloadRename);
                WriteLogMessageEnd();
                return -1;
            }

            // The default 0 means a missing Rename value turns renaming off.
            tmpValue = hKey.GetValue("Rename", 0);
            if (tmpValue != null)
            {
                workflowDownload.renameEnable = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }

            // The value name Separetor is looked up as written. The stored index is shifted up by
            // one (0→1 up to 3→4), other numbers map to 0, and a missing value gives -1.
            tmpValue = hKey.GetValue("Separetor");
            if (tmpValue != null)
            {
                WriteLogMessage("DEBUG_INFO");
                int tmpint = (int)tmpValue;
                if (tmpint == 0)
                {
                    workflowDownload.separator = 1;
                    WriteLogMessage("DEBUG_INFO");
                }
                else if (tmpint == 1)
                {
                    workflowDownload.separator = 2;
                    WriteLogMessage("DEBUG_INFO");
                }
                else if (tmpint == 2)
                {
                    workflowDownload.separator = 3;
                    WriteLogMessage("DEBUG_INFO");
                }
                else if (tmpint == 3)
                {
                    workflowDownload.separator = 4;
                    WriteLogMessage("DEBUG_INFO");
                }
                else
                {
                    workflowDownload.separator = 0;
                    WriteLogMessage("DEBUG_INFO");
                }
            }
            else
            {
                workflowDownload.separator = -1;
                WriteLogMessage("DEBUG_INFO");
            }



            // Each entry holds a fixed id, the value name holding its enable flag and the value
            // name holding its position. Entries 6 and 12 to 18 use the same order value name,
            // which is looked up like any other.
            System.Collections.ArrayList tmpFormatList = new System.Collections.ArrayList();


            tmpFormatList.Add(new RenameFormatInfo(1, "FileName", "FileName Number"));
            tmpFormatList.Add(new RenameFormatInfo(2, "AuthorID", "AuthorID Number"));
            tmpFormatList.Add(new RenameFormatInfo(3, "WorkTypeID", "WorkTypeID Number"));
            tmpFormatList.Add(new RenameFormatInfo(4, "JobNumber", "JobNumber Number"));
            tmpFormatList.Add(new RenameFormatInfo(5, "Priority", "PriorityNumber"));
            tmpFormatList.Add(new RenameFormatInfo(6, "PriorityLevel", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(7, "Created", "CreatedNumber"));
            tmpFormatList.Add(new RenameFormatInfo(8, "Completed", "CompletedNumber"));
            tmpFormatList.Add(new RenameFormatInfo(9, "Optionitem1", "Optionitem1Number"));
            tmpFormatList.Add(new RenameFormatInfo(10, "Optionitem2", "Optionitem2Number"));
            tmpFormatList.Add(new RenameFormatInfo(11, "Optionitem3", "Optionitem3Number"));
            tmpFormatList.Add(new RenameFormatInfo(12, "Optionitem4", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(13, "Optionitem5", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(14, "Optionitem6", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(15, "Optionitem7", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(16, "Optionitem8", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(17, "Optionitem9", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(18, "Optionitem10", "未使用"));
            tmpFormatList.Add(new RenameFormatInfo(19, "Comment", "CommentNumber"));


            // The first pass reads the enable flag and order for every entry and tracks the
            // largest order found. Entries without a stored value keep what the constructor gave
            // them.
            int maxOrder = 0;
            foreach (RenameFormatInfo tmpRenameFormatInfo in tmpFormatList)
            {
                WriteLogMessage("DEBUG_INFO");
                tmpValue = hKey.GetValue(tmpRenameFormatInfo.keyEnable);
                if (tmpValue != null)
                {
                    tmpRenameFormatInfo.formatEnable = (int)tmpValue;
                    WriteLogMessage("DEBUG_INFO");
                }
                tmpValue = hKey.GetValue(tmpRenameFormatInfo.keyOrder);
                if (tmpValue != null)
                {
                    WriteLogMessage("DEBUG_INFO");
                    tmpRenameFormatInfo.order = (int)tmpValue;
                    if (maxOrder < tmpRenameFormatInfo.order)
                    {
                        maxOrder = tmpRenameFormatInfo.order;
                        WriteLogMessage("DEBUG_INFO");
                    }
                }
            }



            // The capacity of 19 matches the number of entries added to tmpFormatList above.
            workflowDownload.renameFormatList = new System.Collections.ArrayList(19);

            foreach (RenameFormatInfo tmpRenameFormatInfo in tmpFormatList)
            {
                // An entry whose order is still -1 is switched off and placed after all the read
                // ones. If the highest stored order is 5 and two entries have -1, they get 6 and 7
                // in list order.
                if (tmpRenameFormatInfo.order == -1)
                {
                    maxOrder++;
                    tmpRenameFormatInfo.formatEnable = 0;
                    tmpRenameFormatInfo.order = maxOrder;
                    WriteLogMessage("DEBUG_INFO");
                }
                workflowDownload.renameFormatList.Add(tmpRenameFormatInfo);
                WriteLogMessage("DEBUG_INFO");
            }

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Fills userSetting from AnotherSetting. It returns 0 when the per-user flag is off, -1
        /// when the key is missing and 0 after reading.
        /// </summary>
        protected int GetUserSetting()
        {
            WriteLogMessageStart("R4OptionConvert", "GetUserSetting");
            if (!isConvertCurrentUser)
            {
                WriteLogMessage("実行フラグがOFFです。");
                WriteLogMessageEnd();
                return 0;
            }

            object tmpValue = null;


            // This key is opened from the current-user hive directly, not through CommonRegKey.
            RegistryKey hCUKey = Registry.CurrentUser.OpenSubKey(RegkeyAnotherSetting, false);
            if (hCUKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyAnotherSetting);
                WriteLogMessageEnd();
                return -1;
            }

            userSetting = new UserSetting();

            // ENABLE_FUNCTION_KEYS equal to 8 gives 1 and any other number gives 0. With the
            // default of 8, a missing value also turns the keys on.
            tmpValue = hCUKey.GetValue("ENABLE_FUNCTION_KEYS", 8);
            int tmpIntValue = (int)tmpValue;
            if (tmpIntValue == 8)
            {
                userSetting.ENABLE_FUNCTION_KEYS = 1;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                userSetting.ENABLE_FUNCTION_KEYS = 0;
                WriteLogMessage("DEBUG_INFO");
            }

            tmpValue = hCUKey.GetValue("FUNCTION_KEY_REW");
            if (tmpValue != null)
            {
                userSetting.FUNCTION_KEY_REW = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }

            tmpValue = hCUKey.GetValue("FUNCTION_KEY_FF");
            if (tmpValue != null)
            {
                userSetting.FUNCTION_KEY_FF = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }

            tmpValue = hCUKey.GetValue("FUNCTION_KEY_PLAY_STOP");
            if (tmpValue != null)
            {
                userSetting.FUNCTION_KEY_PLAY_STOP = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }

            tmpValue = hCUKey.GetValue("FUNCTION_KEY_VOLUME");
            if (tmpValue != null)
            {
                userSetting.FUNCTION_KEY_VOLUME = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }

            tmpValue = hCUKey.GetValue("FUNCTION_KEY_SPEED");
            if (tmpValue != null)
            {
                userSetting.FUNCTION_KEY_SPEED = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }

            tmpValue = hCUKey.GetValue("FUNCTION_KEY_DISABLE");
            if (tmpValue != null)
            {
                userSetting.FUNCTION_KEY_DISABLE = (int)tmpValue;
                WriteLogMessage("DEBUG_INFO");
            }
            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Decrypts a stored password into a string and always returns 0. An empty array gives an
        /// empty string, and a nonzero result from PasswordDecrypt also gives an empty string, so
        /// callers never get null. Callers only pass non-null arrays.
        /// </summary>
        protected int GetDecryptPassword(byte[] byEncryptPass, out string DecryptPass)
        {
            WriteLogMessageStart("R4OptionConvert", "GetDecryptPassword");
            if (byEncryptPass.Length == 0)
            {
                DecryptPass = "";
                //パスワードブランクは正常処理
                WriteLogMessage("パスワード未設定");
                WriteLogMessageEnd();
                return 0;
            }

            string DecryptPassL = null;
            PasswordDecrypt PassClass = new PasswordDecrypt();
            // Decrypt signals success with 0. Only then is its output used.
            int rt = PassClass.Decrypt(byEncryptPass, out DecryptPassL);
            if (rt == 0)
            {
                DecryptPass = DecryptPassL;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                DecryptPass = "";
                WriteLogMessage("DEBUG_INFO");
            }
            PassClass = null;

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// Passes each collected object to its R4OptionWriteXML writer against the cache, then
        /// commits the cache with ApplyCache. A failing writer sets the result to false, but the
        /// remaining writers still run and the cache is still applied.
        /// </summary>
        protected bool SetAllDataToXML()
        {
            WriteLogMessageStart("R4OptionConvert", "SetAllDataToXML");

            #region 各項目のXML登録
            bool retBool = true;

            // Success and NoWriteData both count as completed, so an object with nothing to write
            // does not fail the whole run. Any other result code sets retBool to false.
            switch (R4OptionWriteXML.WriteMailFtpEmail(mailFtpEmail, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteMailFtpEmail");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteMailFtpEmail");
                    break;
            }


            switch (R4OptionWriteXML.WriteMailFtpFTP(mailFtpFTP, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteMailFtpFTP");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteMailFtpFTP");
                    break;
            }


            // This writer takes no installMode argument, unlike the mail and FTP writers around
            // it.
            switch (R4OptionWriteXML.WriteMailFtpPopSmtpAddress(mailFtpPopSmtpAddress, cacheOptionManagerData))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteMailFtpPopSmtpAddress");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteMailFtpPopSmtpAddress");
                    break;
            }



            switch (R4OptionWriteXML.WriteMailFtpSendReceive(mailFtpSendReceive, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteMailFtpSendReceive");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteMailFtpSendReceive");
                    break;
            }


            // The folder list and receive writers also get the module type, since their layout
            // differs between dictation and transcription.
            switch (R4OptionWriteXML.WriteFolderDesignFolderList(folderDesignFolderList, cacheOptionManagerData, this.moduleType, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteFolderDesignFolderList");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteFolderDesignFolderList");
                    break;
            }


            switch (R4OptionWriteXML.WriteWorkflowGeneralInfo(workflowGeneral, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowGeneralInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowGeneralInfo");
                    break;
            }

            switch (R4OptionWriteXML.WriteWorkflowDownloadInfo(workflowDownload, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowDownloadInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowDownloadInfo");
                    break;
            }

            switch (R4OptionWriteXML.WriteWorkflowAuthorInfo(workflowAuthor, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowAuthorInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowAuthorInfo");
                    break;
            }

            switch (R4OptionWriteXML.WriteWorkflowWorkTypeInfo(workflowWorkType, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowWorkTypeInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowWorkTypeInfo");
                    break;
            }


            switch (R4OptionWriteXML.WriteWorkflowDirectRecordingInfo(workflowDirectRecording, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowDirectRecordingInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowDirectRecordingInfo");
                    break;
            }



            switch (R4OptionWriteXML.WriteWorkflowNotificationInfo(workflowNotification, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowNotificationInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowNotificationInfo");
                    break;
            }



            switch (R4OptionWriteXML.WriteWorkflowReceiveInfo(workflowReceive, cacheOptionManagerData, moduleType, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowReceiveInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowReceiveInfo");
                    break;
            }


            switch (R4OptionWriteXML.WriteWorkflowTranscriptionInfo(workflowTranscription, cacheOptionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteWorkflowTranscriptionInfo");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteWorkflowTranscriptionInfo");
                    break;
            }




            // The user-setting writer gets both the cache and the option manager itself.
            switch (R4OptionWriteXML.WriteUserSetting(userSetting, cacheOptionManagerData, optionManagerData, installMode))
            {
                case R4OptionWriteXML.ResultR4OptionWriteXML.Success:
                case R4OptionWriteXML.ResultR4OptionWriteXML.NoWriteData:
                    WriteLogMessage("書き込み完了：WriteUserSetting");
                    break;
                default:
                    retBool = false;
                    WriteLogMessage("書き込みエラー：WriteUserSetting");
                    break;
            }




            #endregion

            #region データ反映 


            // Nothing written above becomes effective until ApplyCache succeeds. A missing
            // manager, or a result other than SUCCESS, makes the method return false.
            if (optionManagerData != null)
            {
                OptionManagement.Return tmpRet = optionManagerData.ApplyCache();
                if (tmpRet != OptionManagement.Return.SUCCESS)
                {
                    retBool = false;
                    WriteLogMessage("書き込みエラー：this.optionManagerData.ApplyCache();");
                }
                else
                {
                    WriteLogMessage("書き込み完了：this.optionManagerData.ApplyCache();");
                }
            }
            else
            {
                retBool = false;
                WriteLogMessage("this.optionManagerData == null");
            }

            #endregion




            WriteLogMessageEnd();
            return retBool;
        }


        /// <summary>
        /// Releases the cache created in the constructor through DeleteCache. It does nothing to
        /// the cache when no manager was passed.
        /// </summary>
        public void Dispose()
        {
            WriteLogMessageStart("R4OptionConvert", "Dispose");

            if (optionManagerData != null)
            {
                optionManagerData.DeleteCache();
            }
  
            WriteLogMessageEnd();
        }

        #endregion

    }
}
