/*
 * Loads, upgrades and saves a user's option settings held as XML. There is a profile document in
 * odProfileData, written to strProfileName_, a preference document in odAppliData, written to
 * _strUserFileName, and default documents read from the module's install folder. Initialize must
 * run first. It maps the module type, reads install values from the registry and moves old profile
 * files. It then chooses and loads the profile by management type, falling back to a backup or
 * default file, loads preferences and runs the version-upgrade chains. Most setters call the base
 * implementation, save the whole document and raise evtDataChangeEvent; a detached cache can
 * instead be committed with ApplyCache.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using DSS.DSSLogger;
using OptionXML;

namespace OptionManagement
{
    /// <summary>
    /// OptionManager is a class for managing user setting this is an interface for DSS Player Pro upper layer software.<br></br>
    /// OptionManagerは利用者設定を管理するクラスでDSS Player Pro上位層ソフト群のインタフェース部です。
    /// </summary>
    public class OptionManager : IOptionManager
    {
        /// <summary>DELEGATE EVENT HANDLER<br></br>
        /// デリゲートイベントハンドラ</summary>
        public delegate void DataChangeEventHandler(object sender, OptionManagerEventArgs e);
        /// <summary> DELEGATE NAME EVENT<br></br>
        /// デリゲート名イベント</summary>
        public event DataChangeEventHandler evtDataChangeEvent;

        #region 定数

        /// <summary>
        /// Attribute-suffix XPath fragments. Appending one to an element path selects that
        /// element's group, fixed, transferLock or transferValue attribute rather than the element
        /// itself.
        /// </summary>
        private const string cstrAttribeFind_Group = "/@group";
        private const string cstrAttribeFind_Fixed = "/@fixed";
        private const string cstrAttribeFind_TransferLock = "/@transferLock";
        private const string cstrAttribeFind_TransferValue = "/@transferValue";
        private const string strUsrMainWindowXPath = "/root/module[@type={0}]/window_configuration/main_window";
        private const string strUsrVREditorXPath = "/root/module[@type={0}]/window_configuration/VREditor";
        private const string strUsrTCWXPath = "/root/module[@type={0}]/window_configuration/TextCorrectionWindow";
        private const string strUsrTranscribeBarXPath = "/root/module[@type={0}]/window_configuration/transcribe_bar";
        private const string strUsrPlaybackControlWindowXPath = "/root/module[@type={0}]/window_configuration/playback_control_window";
        private const string strUsrDirectrecordingWindowXPath = "/root/module[@type={0}]/window_configuration/directrecording_window";
        private const string strUsrNotificationWindowXPath = "/root/module[@type={0}]/window_configuration/notification_window";
        private const string strUsrOtherSettingsXPath = "/root/module[@type={0}]/other_settings";
        /// <summary>
        /// Profile, identifier and viewable-option XPath templates. Their {0} placeholder receives
        /// one of the element names declared just below, such as the author or transcription
        /// information element, or the dictation or transcription module element.
        /// </summary>
        private const string cstrProfileUserTopXPath = "/Profile/{0}";
        private const string cstrAuthorInfo = "AuthorInformation";
        private const string cstrTranscInfo = "TranscriptionInformation";
        private const string cstrIdTopXPath = "/Profile/IdInformation/Property/{0}";
        private const string cstrAuthor = "Author";
        private const string cstrTransc = "Transcriptionist";
        private const string cstrViewableOptionsTopXPath = "/Profile/IdInformation/Management/ViewableOptions/{0}";
        private const string cstrDM = "DictationModule";
        private const string cstrTM = "TranscriptionModule";
        private const string cstrCheckForTheUpdate = "CheckForTheUpdateAutomatically";
        private const string cstrEnableVoiceRecognition = "EnableVoiceRecognition";
        private const string cstrNewButton = "NewButton";
        /// <summary>
        /// Registry-style paths below the DNS node of the profile, for user mode, active profile
        /// and map. The active-profile path is completed by appending cstrActiveProfileAuthorID.
        /// </summary>
        private const string cstrUserMode = "/DNS/UserMode";
        private const string cstrActiveProfile = "/DNS/ActiveProfile";
        private const string cstrActiveProfileAuthorID = "/AuthorID";
        private const string cstrDNSMap = "/DNS/Map";
        /// <summary>
        /// Passed as the flags argument of WNetUseConnection in ShowLogin, so the system may prompt
        /// interactively for credentials when connecting to a network path.
        /// </summary>
        private const int CONNECT_INTERACTIVE = 8;
        /// <summary>
        /// Relative folder under the system temp path. Terminate creates a SAVE subfolder below it
        /// and stages a copy of the user configuration there in SCP mode.
        /// </summary>
        private const string scpTempFolderName = "Minoza\\SCP";
        private const string strVideoConferenceRecordingXPath = "/root/module[@type={0}]/window_configuration/video_conference_recording";
        /// <summary>
        /// Fixed file names, each joined to the install Path value read from the module's registry
        /// key. DefaultConfig is the current default profile. The two Updater files are the older
        /// default sets that UpdateProfile feeds to early upgrade steps.
        /// </summary>
        private const string cstrRedirectFile = "redirect.xml";
        private const string cstrDefaultConfigFile = "DefaultConfig.xml";
        private const string cstrR6DefaultConfigFile = "DefaultConfigR5Updater.xml";
        private const string cstrR7DefaultConfigFile = "DefaultConfigR6Updater.xml";
        private const string cstrCustomConfigFile = "CustomConfig.xml";
        /// <summary>
        /// Preference.xml sits in the roaming profile folder. DefaultPreference.xml sits in the
        /// module's install folder and is copied over the user's file when no preference file
        /// exists or it cannot be loaded.
        /// </summary>
        private const string cstrPreferenceFile = "Preference.xml";
        private const string cstrDefaultPreferenceFile = "DefaultPreference.xml";
        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE that holds the Language, InstallMode, InstallDate and
        /// ConfigManagementMode values, plus the MajorUpgrade value read by IsR5Upgrade. Most
        /// registry reads in this class start here.
        /// </summary>
        private const string cstrRegKeyDSSPlayerProInstall = "SOFTWARE\\Minoza\\ODMSR8\\Install";
        private const string cstrRegValLanguage = "Language";
        private const string cstrRegValInstallMode = "InstallMode";
        private const string cstrRegValInstallDate = "InstallDate";
        private const string cstrRegValConfigManagementMode = "ConfigManagementMode";
        private const string cstrRegValRepositoryPath = "RepositoryPath";
        /// <summary>
        /// Per-module install keys. Their Path value is the folder holding DefaultConfig.xml,
        /// CustomConfig.xml, DefaultPreference.xml and the updater defaults. Only the dictation or
        /// transcription key is opened, depending on emSysMode_.
        /// </summary>
        private const string cstrRegKeyDSSPlayerDictationModuleInstall = "SOFTWARE\\Minoza\\ODMSR8\\Dictation Module\\Install";
        private const string cstrRegKeyDSSPlayerTranscriptionModuleInstall = "SOFTWARE\\Minoza\\ODMSR8\\Transcription Module\\Install";
        private const string cstrRegValPath = "Path";
        /// <summary>
        /// Key that remembers when CustomConfig.xml was last applied, under its ApplyDate value.
        /// SelectCustomConfigFile opens it under HKEY_LOCAL_MACHINE in the all-user modes and under
        /// HKEY_CURRENT_USER in the individual modes.
        /// </summary>
        private const string cstrHKLMRegKeyDSSPlayerCustomConfig = "SOFTWARE\\Minoza\\ODMSR8\\CustomConfig";
        private const string cstrHKCURegKeyDSSPlayerCustomConfig = "SOFTWARE\\Minoza\\ODMSR8\\CustomConfig";
        private const string cstrRegValApplyDate = "ApplyDate";
        /// <summary>
        /// Per-user key holding OLEType. CreateOdSystemInfo creates it, with a linked OLE type, the
        /// first time it is missing.
        /// </summary>
        private const string cstrRegKeyDSSOLE = "Software\\Minoza\\DSSOLE";
        private const string cstrRegValOLEType = "OLEType";
        private const string cstrRegKeyWindowsCurrentVersion = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion";
        private const string cstrRegValMediaPathUnexpande = "MediaPathUnexpanded";
        private const string cstrRegKeyUserShellFolders = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\User Shell Folders";
        private const string cstrRegValCommonDocuments = "Common Documents";
        private const string cstrRegKeyR5OptionApply = "SOFTWARE\\Minoza\\ODMSR6\\R5OptionApply";
        private const string cstrRegValR5OptionApply = "Apply";
        /// <summary>
        /// Appended directly to a special-folder path. It begins and ends with a backslash, so the
        /// machine or user file name can be appended right after it with no extra separator.
        /// </summary>
        private const string cstrApplicationPath = "\\Minoza\\ODMSR8\\DMTM\\";
        /// <summary>
        /// Subfolder passed to the static roaming base-path helper. It yields the folder that holds
        /// the per-user profile, Preference.xml and the notification copy.
        /// </summary>
        private const string cstrProfileLocationFolderName = "ODMSR8\\DMTM";
        private const string cstrR6ApplicationPath = "\\Minoza\\ODMSR6\\DMTM\\";
        private const string cstrR6ProfileLocationFolderName = "ODMSR6\\DMTM";
        private const string cstrR5ApplicationPath = "\\Minoza\\DSSPlayerProR5\\";
        /// <summary>
        /// MoveProfileForRoaming moves files from LocalApplicationData plus cstrR5ApplicationPath
        /// into the roaming folder built from cstrR5ProfileLocationFolderName.
        /// </summary>
        private const string cstrR5ProfileLocationFolderName = "DSSPlayerProR5";
        /// <summary>
        /// Extension for every profile file named after the Windows user name or machine name, and
        /// for the staged SCP copy in Terminate.
        /// </summary>
        private const string cstrExtension = ".xml";
        private const string cstrUserProfilePath = "R6\\UserProfiles\\User\\";
        private const string cstrGroupProfilePath = "R6\\UserProfiles\\Group\\";
        /// <summary>
        /// Companion file extension. MoveProfileForRoaming moves or deletes the user-name.xml.repo
        /// file together with the profile itself.
        /// </summary>
        private const string cstrExtRepo = ".repo";
        private const long clCustomConfigDefaultTime = 0L;
        /// <summary>
        /// Format used both to write and to parse ApplyDate and InstallDate: four-digit year,
        /// two-digit month and day separated by slashes, then 24-hour time with seconds. The quoted
        /// separators stay literal whatever the current culture's date separator is.
        /// </summary>
        private const string cstrCnvFormat = "yyyy'/'MM'/'dd' 'HH':'mm':'ss";
        private const string cstrEnvALLUSERSPROFILE = "%ALLUSERSPROFILE%";
        private const string cstrFeedbackFolderPath = "Feedback";
        private const string cstrFeedbackDmFolderPath = "Feedback\\DM";
        private const string cstrFeedbackTmFolderPath = "Feedback\\TM";
        /// <summary>
        /// Suffix for the notification copy of the user config. A user name U in DM mode gives
        /// U_NotifyDM.xml in the roaming profile folder.
        /// </summary>
        private const string cstrNotifyConfigFormat = "_Notify";
        /// <summary>
        /// Class and method names passed as the first two arguments of every log call, so log lines
        /// can be filtered by method.
        /// </summary>
        private const string cstrClassNameOptionManager = "OptionManager";
        private const string cstrMethodNameInitialize = "Initialize";
        private const string cstrMethodNameCopyOtherSuccession = "CopyOtherSuccession";
        private const string cstrMethodNameCreateCache = "CreateCache";
        private const string cstrMethodNameApplyCache = "ApplyCache";
        private const string cstrMethodNameDeleteCache = "DeleteCache";
        private const string cstrMethodNameGetUsrWcMainWindow = "GetUsrWcMainWindow";
        private const string cstrMethodNameGetGetUsrWcVREditor = "GetUsrWcVREditor";
        private const string cstrMethodNameGetUsrWcTextCorrectionWindow = "GetUsrWcTextCorrectionWindow";
        private const string cstrMethodNameGetUsrWcTranscribeBar = "GetUsrWcTranscribeBar";
        private const string cstrMethodNameGetUsrWcPlaybackControlWindow = "GetUsrWcPlaybackControlWindow";
        private const string cstrMethodNameGetUsrWcDirectrecordingWindow = "GetUsrWcDirectrecordingWindow";
        private const string cstrMethodNameGetUsrOtherSettings = "GetUsrOtherSettings";
        private const string cstrMethodNameGetSystemInfo = "GetSystemInfo";
        private const string cstrMethodNameSetCfgIdAuthorIdentifier = "SetCfgIdAuthorIdentifier";
        private const string cstrMethodNameSetCfgIdTranscriptionistIdentifier = "SetCfgIdTranscriptionistIdentifier";
        private const string cstrMethodNameSetCfgMnLogging = "SetCfgMnLogging";
        private const string cstrMethodNameSetCfgMnDeviceDetector = "SetCfgMnDeviceDetector";
        private const string cstrMethodNameSetCfgMnPermission = "SetCfgMnPermission";
        private const string cstrMethodNameSetCfgMnWorkgroup = "SetCfgMnWorkgroup";
        private const string cstrMethodNameSetCfgMnViewableOptions = "SetCfgMnViewableOptions";
        private const string cstrMethodNameSetCfgFdFolderDesign = "SetCfgFdFolderDesign";
        private const string cstrMethodNameGetCfgFdFolder = "GetCfgFdFolder";
        private const string cstrMethodNameSetCfgFdFolder = "SetCfgFdFolder";
        private const string cstrMethodNameSetCfgWfGeneral = "SetCfgWfGeneral";
        private const string cstrMethodNameSetCfgWfDownload = "SetCfgWfDownload";
        private const string cstrMethodNameSetCfgWfImport = "SetCfgWfImport";
        private const string cstrMethodNameSetCfgWfRouting = "SetCfgWfRouting";
        private const string cstrMethodNameSetCfgWfDirectRecording = "SetCfgWfDirectRecording";
        private const string cstrMethodNameSetCfgWfHandsFreeRecording = "SetCfgWfHandsFreeRecording";
        private const string cstrMethodNameSetCfgWfFootPedal3Pedal = "SetCfgWfFootPedal3Pedal";
        private const string cstrMethodNameSetCfgWfFootPedalRS31 = "SetCfgWfFootPedalRS31";
        private const string cstrMethodNameSetCfgWfVoiceRecognition = "SetCfgWfVoiceRecognition";
        private const string cstrMethodNameSetCfgWfReceive = "SetCfgWfReceive";
        private const string cstrMethodNameSetCfgWfNotification = "SetCfgWfNotification";
        private const string cstrMethodNameSetCfgWfNotificationAuthor = "SetCfgWfNotificationAuthor";
        private const string cstrMethodNameSetCfgWfAuthorRule = "SetCfgWfAuthorRule";
        private const string cstrMethodNameSetCfgWfTransctiption = "SetCfgWfTransctiption";
        private const string cstrMethodNameSetCfgWfAutoCollection = "SetCfgWfAutoCollection";
        private const string cstrMethodNameSetCfgWfWorktype = "SetCfgWfWorktype";
        private const string cstrMethodNameSetCfgWfLogging = "SetCfgWfLogging";
        private const string cstrMethodNameSetCfgUsGeneral = "SetCfgUsGeneral";
        private const string cstrMethodNameSetCfgUsKeyboard = "SetCfgUsKeyboard";
        private const string cstrMethodNameSetCfgUsPlaybackControl = "SetCfgUsPlaybackControl";
        private const string cstrMethodNameSetCfgUsTranscribeBar = "SetCfgUsTranscribeBar";
        private const string cstrMethodNameSetCfgMfEmail = "SetCfgMfEmail";
        private const string cstrMethodNameSetCfgMfEmailProfile = "SetCfgMfEmailProfile";
        private const string cstrMethodNameSetCfgMfFTP = "SetCfgMfFTP";
        private const string cstrMethodNameSetCfgMfFTPProfile = "SetCfgMfFTPProfile";
        private const string cstrMethodNameSetCfgMfSendReceive = "SetCfgMfSendReceive";
        private const string cstrMethodNameSetCfgMfProxy = "SetCfgMfProxy";
        private const string cstrMethodNameSetCfgDvDevice = "SetCfgDvDevice";
        private const string cstrMethodNameSetCfgUdDictationModule = "SetCfgUdDictationModule";
        private const string cstrMethodNameSetCfgUdDeviceFirmware = "SetCfgUdDeviceFirmware";
        private const string cstrMethodNameSetCfgUdTranscriptionModule = "SetCfgUdTranscriptionModule";
        private const string cstrMethodNameSetCfgApplicationStatus = "SetCfgApplicationStatus";
        private const string cstrMethodNameAddCfgFdFolder = "AddCfgFdFolder";
        private const string cstrMethodNameAddCfgMfEmailProfile = "AddCfgMfEmailProfile";
        private const string cstrMethodNameAddCfgMfFTPProfile = "AddCfgMfFTPProfile";
        private const string cstrMethodNameRemoveCfgFdFolder = "RemoveCfgFdFolder";
        private const string cstrMethodNameRemoveCfgMfEmailProfile = "RemoveCfgMfEmailProfile";
        private const string cstrMethodNameRemoveCfgMfFTPProfile = "RemoveCfgMfFTPProfile";
        private const string cstrMethodNameSetUsrWcMainWindow = "SetUsrWcMainWindow";
        private const string cstrMethodNameSetUsrWcVREditor = "SetUsrWcVREditor";
        private const string cstrMethodNameSetUsrWcTextCorrectionWindow = "SetUsrWcTextCorrectionWindow";
        private const string cstrMethodNameSetUsrWcTranscribeBar = "SetUsrWcTranscribeBar";
        private const string cstrMethodNameSetUsrWcPlaybackControlWindow = "SetUsrWcPlaybackControlWindow";
        private const string cstrMethodNameSetUsrWcDirectrecordingWindow = "SetUsrWcDirectrecordingWindow";
        private const string cstrMethodNameSetUsrOtherSettings = "SetUsrOtherSettings";
        private const string cstrMethodNameSetSystemInfo = "SetSystemInfo";
        private const string cstrMethodNameTerminate = "Terminate";
        private const string cstrMethodNameAlias2Dir = "Alias2Dir";
        private const string cstrMethodNameDir2Alias = "Dir2Alias";
        private const string cstrMethodNameGetUserData = "GetUserData";
        private const string cstrMethodNameMergeUserData = "MergeUserData";
        private const string cstrMethodNameCreateProfile = "CreateProfile";
        private const string cstrMethodNameSave = "Save";
        private const string cstrMethodNameGetProfileType = "GetProfileType";
        private const string cstrMethodNameCreateOdSystemInfo = "CreateOdSystemInfo";
        private const string cstrMethodNameGetConfigurationFile = "GetConfigurationFile";
        private const string cstrMethodNameMergeTerminateProfile = "MergeTerminateProfile";
        private const string cstrMethodNameMergeFolder = "MergeFolder";
        private const string cstrMethodNameMergeEmail = "MergeEmail";
        private const string cstrMethodNameMergeFtp = "MergeFtp";
        private const string cstrMethodNameGetProfilePath = "GetProfilePath";
        private const string cstrMethodNameCreateFolderAliasTable = "CreateFolderAliasTable";
        private const string cstrMethodNameApplyConfigFile = "ApplyConfigFile";
        private const string cstrMethodNameApplyDefaultPreferenceFile = "ApplyDefaultPreferenceFile";
        private const string cstrMethodNameApplyPreferenceFile = "ApplyPreferenceFile";
        private const string cstrMethodNameApplyDefaultConfigFile = "ApplyDefaultConfigFile";
        private const string cstrMethodNameLoadR6DefaultConfigFile = "LoadR6DefaultConfigFile";
        private const string cstrMethodNameLoadR7DefaultConfigFile = "LoadR7DefaultConfigFile";
        private const string cstrMethodNameGetSystemManagementType = "GetSystemManagementType";
        private const string cstrMethodNameGetDefaultConfigFilePath = "GetDefaultConfigFilePath";
        private const string cstrMethodNameGetR6DefaultConfigFilePath = "GetR6DefaultConfigFilePath";
        private const string cstrMethodNameGetR7DefaultConfigFilePath = "GetR7DefaultConfigFilePath";
        private const string cstrMethodNameGetUserLocalConfigFilePath = "GetUserLocalConfigFilePath";
        private const string cstrMethodNameGetAllUserLocalConfigFilePath = "GetAllUserLocalConfigFilePath";
        private const string cstrMethodNameGetCustomConfigFilePath = "GetCustomConfigFilePath";
        private const string cstrMethodNameGetPreferenceFilePath = "GetPreferenceFilePath";
        private const string cstrMethodNameGetDefaultPreferenceFilePath = "GetDefaultPreferenceFilePath";
        private const string cstrMethodNameSelectUserLocalConfigFile = "SelectUserLocalConfigFile";
        private const string cstrMethodNameSelectAllUserLocalConfigFile = "SelectAllUserLocalConfigFile";
        private const string cstrMethodNameSelectDefaultConfigFile = "SelectDefaultConfigFile";
        private const string cstrMethodNameSelectCustomConfigFile = "SelectCustomConfigFile";
        private const string cstrMethodNameCheckAuthority = "CheckAuthority";
        private const string cstrMethodNameCnvStrToDtByCustomConfigApplyDate = "CnvStrToDtByCustomConfigApplyDate";
        private const string cstrMethodNameInitIdentifierData = "InitIdentifierData";
        private const string cstrMethodNameUpdateConfigFile = "UpdateConfigFile";
        private const string cstrMethodNameUpdatePrefernceFile = "UpdatePrefernceFile";
        private const string cstrMethodNameInitConfigFile = "InitConfigFile";
        private const string cstrMethodNameMoveProfileForRoaming = "MoveProfileForRoaming";
        private const string cstrMethodNameMoveFileForRoaming = "MoveFileForRoaming";
        private const string cstrMethodNameDeleteFileForRoaming = "DeleteFileForRoaming";
        private const string cstrMethodNameCopyUserLocalConfigforNotification = "CopyUserLocalConfigforNotification";
        private const string cstrMethodNameGetUserLocalConfigFilePathforNotfication = "GetUserLocalConfigFilePathforNotfication";
        /// <summary>
        /// Markers logged on entry to and exit from a method. An error return usually logs an error
        /// line and no end marker, so a missing end marker points at the failing step.
        /// </summary>
        private const string cstrInfoMethodStart = "Method_Start";
        private const string cstrInfoMethodEnd = "Method_End";
        /// <summary>
        /// Messages logged at Error level before a method returns a failure code. Most name the
        /// call that failed or the value that was found null.
        /// </summary>
        private const string cstrErrorFailedCreateOdSystemInfo = "CreateOdSystemInfo failed";
        private const string cstrErrorFailedApplyConfigFile = "ApplyConfigFile failed";
        private const string cstrErrorFailedDefaultApplyPreferenceFile = "ApplyDefaultPreferenceFile failed";
        private const string cstrErrorFailedApplyPreferenceFile = "ApplyPreferenceFile failed";
        private const string cstrErrorFailedApplyDefaultConfigFile = "ApplyDefaultConfigFile failed";
        private const string cstrErrorFailedUpdateConfigFile = "UpdateDefaultConfigFile failed";
        private const string cstrErrorFailedUpdatePreferenceFile = "UpdateDefaultPreferenceFile failed";
        private const string cstrErrorNullodProfileData = "odProfileData is null";
        private const string cstrErrorNullxNode = "xNode is null";
        private const string cstrErrorNullcacheOptionManager = "cacheOptionManager_ is null";
        private const string cstrErrorNullxDocCache = "xDocCache is null";
        private const string cstrErrorFailedFileSave = "FileSave failed";
        private const string cstrErrorNullodAppliData = "odAppliData is null";
        private const string cstrErrorNullodSystemInfo = "_odSystemInfo is null";
        private const string cstrErrorFailedSetCfgIdAuthorIdentifier = "SetCfgIdAuthorIdentifier failed";
        private const string cstrErrorFailedSetCfgIdTranscriptionistIdentifier = "SetCfgIdTranscriptionistIdentifier is failed";
        private const string cstrErrorFailedSetCfgMnLogging = "SetCfgMnLogging is failed";
        private const string cstrErrorFailedSetCfgMnDeviceDetector = "SetCfgMnDeviceDetector is failed";
        private const string cstrErrorFailedSetCfgMnPermission = "SetCfgMnPermission is failed";
        private const string cstrErrorFailedSetCfgMnWorkgroup = "SetCfgMnWorkgroup is failed";
        private const string cstrErrorFailedSetCfgFdFolderDesign = "SetCfgFdFolderDesign is failed";
        private const string cstrErrorFailedGetCfgFdFolder = "GetCfgFdFolder is failed";
        private const string cstrErrorFailedSetCfgFdFolder = "SetCfgFdFolder is failed";
        private const string cstrErrorFailedSetFolderAttribute = "SetFolderAttribute is failed";
        private const string cstrErrorFailedGetFolderAttribute = "GetFolderAttribute is failed";
        private const string cstrErrorFailedGetCfgWfGeneral = "GetCfgWfGeneral is failed";
        private const string cstrErrorFailedSetCfgWfGeneral = "SetCfgWfGeneral is failed";
        private const string cstrErrorFailedSetCfgWfDownload = "SetCfgWfDownload is failed";
        private const string cstrErrorFailedSetCfgWfImport = "SetCfgWfImport is failed";
        private const string cstrErrorFailedSetCfgWfRouting = "SetCfgWfRouting is failed";
        private const string cstrErrorFailedSetCfgWfDirectRecording = "SetCfgWfDirectRecording is failed";
        private const string cstrErrorFailedSetCfgWfHandsFreeRecording = "SetCfgWfHandsFreeRecording is failed";
        private const string cstrErrorFailedSetCfgWfFootPedal3Pedal = "SetCfgWfFootPedal3Pedal is failed";
        private const string cstrErrorFailedSetCfgWfFootPedalRS31 = "SetCfgWfFootPedalRS31 is failed";
        private const string cstrErrorFailedSetCfgWfVoiceRecognition = "SetCfgWfVoiceRecognition is failed";
        private const string cstrErrorFailedSetCfgWfReceive = "SetCfgWfReceive is failed is failed";
        private const string cstrErrorFailedSetCfgWfNotification = "SetCfgWfNotification is failed";
        private const string cstrErrorFailedSetCfgWfNotificationAuthor = "SetCfgWfNotificationAuthor is failed";
        private const string cstrErrorFailedSetCfgWfAuthorRule = "SetCfgWfAuthorRule is failed";
        private const string cstrErrorFailedSetCfgWfTransctiption = "SetCfgWfTransctiption is failed";
        private const string cstrErrorFailedSetCfgWfAutoCollection = "SetCfgWfAutoCollection is failed";
        private const string cstrErrorFailedSetCfgWfWorktype = "SetCfgWfWorktype is failed";
        private const string cstrErrorFailedSetCfgWfLogging = "SetCfgWfLogging is failed";
        private const string cstrErrorFailedSetCfgUsGeneral = "SetCfgUsGeneral is failed";
        private const string cstrErrorFailedSetCfgUsKeyboard = "SetCfgUsKeyboard is failed";
        private const string cstrErrorFailedSetCfgUsPlaybackControl = "SetCfgUsPlaybackControl is failed";
        private const string cstrErrorFailedSetCfgUsTranscribeBar = "SetCfgUsTranscribeBar is failed";
        private const string cstrErrorFailedSetCfgMfEmail = "SetCfgMfEmail is failed";
        private const string cstrErrorFailedGetCfgMfEmailProfile = "GetCfgMfEmailProfile is failed";
        private const string cstrErrorFailedSetCfgMfEmailProfile = "SetCfgMfEmailProfile is failed";
        private const string cstrErrorFailedSetCfgMfFTP = "SetCfgMfFTP is failed";
        private const string cstrErrorFailedGetCfgMfFTPProfile = "GetCfgMfFTPProfile is failed";
        private const string cstrErrorFailedSetCfgMfFTPProfile = "SetCfgMfFTPProfile is failed";
        private const string cstrErrorFailedGetCfgMfSendReceive = "GetCfgMfSendReceive is failed";
        private const string cstrErrorFailedSetCfgMfSendReceive = "SetCfgMfSendReceive is failed";
        private const string cstrErrorFailedSetCfgMfProxy = "SetCfgMfProxy is failed";
        private const string cstrErrorFailedSetCfgDvDevice = "SetCfgDvDevice is failed";
        private const string cstrErrorFailedSetCfgUdDictationModule = "SetCfgUdDictationModule is failed";
        private const string cstrErrorFailedSetCfgUdDeviceFirmware = "SetCfgUdDeviceFirmware is failed";
        private const string cstrErrorFailedSetCfgUdTranscriptionModule = "SetCfgUdTranscriptionModule is failed";
        private const string cstrErrorFailedAddCfgFdFolder = "AddCfgFdFolder is failed";
        private const string cstrErrorFailedAddCfgMfEmailProfile = "AddCfgMfEmailProfile is failed";
        private const string cstrErrorFailedAddCfgMfFTPProfile = "AddCfgMfFTPProfile is failed";
        private const string cstrErrorFailedRemoveCfgFdFolder = "RemoveCfgFdFolder is failed";
        private const string cstrErrorFailedRemoveCfgMfEmailProfile = "RemoveCfgMfEmailProfile is failed";
        private const string cstrErrorFailedRemoveCfgMfFTPProfile = "RemoveCfgMfFTPProfile is failed";
        private const string cstrErrorFailedreplaceXmlNode = "replaceXmlNode is failed";
        private const string cstrErrorFailedFileLoad = "FileLoad is failed";
        /// <summary>
        /// Messages logged when LoadUserProfile or LoadUserPreference falls back from the main file
        /// to its backup, then to the default file, and finally gives up.
        /// </summary>
        private const string cstrErrorFailedFileLoadUseBackup = "BackupFile was loaded";
        private const string cstrErrorFailedFileLoadUseDefault = "DefaultFile was loaded";
        private const string cstrErrorFailedFileLoadAllFailed = "All of the sequences to load profile were failed";
        private const string cstrErrorSameFileExists = "same file exists";
        private const string cstrErrorFileNotExists = "file not exists";
        private const string cstrErrorFailedGetCfgIdAuthorIdentifier = "GetCfgIdAuthorIdentifier is failed";
        private const string cstrErrorFailedGetCfgIdTranscriptionistIdentifier = "GetCfgIdTranscriptionistIdentifier is failed";
        private const string cstrErrorFailedsetXmlNode = "setXmlNode is failed";
        private const string cstrErrorFailedGetConfigurationFile = "GetConfigurationFile is failed";
        private const string cstrErrorFailedInitialize = "Initialize is failed";
        private const string cstrErrorFailedGetProfilePath = "GetProfilePath is failed";
        private const string cstrErrorFailedSelectNodes = "SelectNodes is failed";
        private const string cstrErrorDirectoryNotExists = "directory not exists";
        private const string cstrErrorFailedSelectSingleNode = "SelectSingleNode is failed";
        private const string cstrErrorFailedSelectDefaultConfigFile = "SelectDefaultConfigFile is failed";
        private const string cstrErrorInvalidemSystemManagementType = "emSystemManagementType is invalid value";
        private const string cstrErrorFileNotExsistsConfigurationFile = "ConfigurationFile not exists";
        private const string cstrErrorNotFoundRegistry = "Registry is not found";
        private const string cstrErrorFailedCheckAuthority = "CheckAuthority is failed";
        private const string cstrErrorCreateFolderAliasTable = "CreateFolderAliasTable is failed";
        private const string cstrErrorInitIdentifierData = "InitIdentifierData is failed";
        private const string cstrErrorFileIO = "FileIO error";
        private const string cstrErrorNotAccess = "Not Access";
        private const string cstrNotSupportedForTM = "Not Supported for TM";
        private const string cstrFatalCreateFolderAliasTable = "exception:CreateFolderAliasTable";
        private const string cstrFatalUnauthorizedAccess = "exception:UnauthorizedAccessException";
        private const string cstrFatalArgumentNull = "exception:ArgumentNullException";
        private const string cstrFatalArgument = "exception:ArgumentException";
        private const string cstrFatalPathTooLong = "exception:PathTooLongException";
        private const string cstrFatalDirectoryNotFound = "exception:DirectoryNotFoundException";
        private const string cstrFatalFileNotFound = "exception:FileNotFoundException";
        private const string cstrFatalIO = "exception:IOException";
        private const string cstrFatalNotSupported = "exception:NotSupportedException";
        private const string cstrFatalCreateOdSystemInfo = "exception:CreateOdSystemInfo";
        private const string cstrFatalFileCopy = "exception:File.Copy";
        private const string cstrFatalRegistry = "exception:Registry";
        private const string cstrFatalCfgAccess = "exception:CfgAccess";
        private const string cstrFatalPreferenceAccess = "exception:PreferenceAccess";
        private const string cstrFatalRole = "exception:seculity";
        private const string cstrFatalDate = "exception:convert to date";
        private const uint cuintFileSystemRight = 1114559u;
        /// <summary>
        /// Compared for equality with an allow rule's rights in IsSubFolderDeletable, as an
        /// alternative to the rule holding every bit of the full-rights mask.
        /// </summary>
        private const FileSystemRights cGenericAll = (FileSystemRights)0x10000000;

        #endregion

        #region インスタンス変数

        /// <summary>
        /// ログ出力オブジェクト
        /// </summary>
        private static IDssLog iDssLog_ = LogManager.GetFileLogger(ComponentType.Dictation);

        /// <summary>Object to be cached<br></br>キャッシュ対象となるオブジェクトである .</summary>
        public CacheOptionManager cacheOptionManager
        {
            // Returns the shared cache instance. It is null after DeleteCache until the next
            // CreateCache creates a new one.
            get { return cacheOptionManager_; }
        }

        /// <summary>User profile file path name<br></br>ユーザプロファイルファイルパス名 .</summary>
        public string strProfileName
        {
            get { return strProfileName_; }
            // Records the previous name only once: old is empty, current is non-empty, and the new
            // value differs ignoring case. Example: "" then "a.xml" leaves old empty; "a.xml" then
            // "B.xml" sets old to "a.xml"; a later change to "c.xml" keeps "a.xml".
            set { 
                if (string.IsNullOrEmpty(strOldProfileName_) 
                    && !string.IsNullOrEmpty(strProfileName_)
                    && 0 != string.Compare(strProfileName_, value, true))
                {
                    strOldProfileName_ = strProfileName_;
                }
                // The Select*ConfigFile methods assign strProfileName_ directly and so never
                // trigger the old-name tracking above; only callers using this property do.
                strProfileName_ = value; 
            }
        }

        /// <summary>Profile Nname<br></br>プロファイル名.</summary>
        private string strOldProfileName
        {
            get { return strOldProfileName_; }
        }

        /// <summary>
        /// Path of the profile XML. Every Cfg setter, Save, ApplyCache and the upgrade step write
        /// odProfileData.XML to this file.
        /// </summary>
        private string strProfileName_ = string.Empty;
        private string strOldProfileName_ = string.Empty;
        private string repoLocalFileName_ = string.Empty;

        /// <summary> User preference file path name <br></br> ユーザ設定ファイルパス名 .</summary>
        public string strUserFileName { get { return _strUserFileName; } }
        /// <summary>
        /// Set only by ApplyPreferenceFile. The Usr* setters save odAppliData to this path through
        /// strUserFileName, so they write nothing useful until preferences have been applied.
        /// </summary>
        private string _strUserFileName = string.Empty;

        /// <summary>
        /// Static, so every OptionManager in the process shares one profile status and one error
        /// path. Writers go through SetUserProfileStatus under ProfileStatusSync, and a reader
        /// consumes the status through OpenUserProfileStatus.
        /// </summary>
        private static OpenProfileStatusCode _openUserProfileStatus = OpenProfileStatusCode.SUCCESS;
        private static string _strProfileErrorPath = null;
        private static Object ProfileStatusSync = new Object();
        /// <summary>
        /// Preference-side twin of the profile status fields, guarded by PreferenceStatusSync and
        /// written by SetUserPreferenceStatus.
        /// </summary>
        private static OpenProfileStatusCode _openUserPreferenceStatus = OpenProfileStatusCode.SUCCESS;
        private static string _strPreferenceErrorPath = null;
        private static Object PreferenceStatusSync = new Object();


        /// <summary> Variable of Cache object instance to be cached<br></br>キャッシュ対象となるキャッシュオブジェクトインスタンスの変数 .</summary>
        private CacheOptionManager cacheOptionManager_ = new CacheOptionManager();

        /// <summary>システム情報</summary>
        private OdSystemInfo _odSystemInfo;

        /// <summary>通知情報として動作しているか否か</summary>
        private bool _bNotification;

        private bool isEnableVRChanged;


        /// <summary>Profile class throughout the application have ownership.<br></br>アプリケーションにわたったユーザプロファイルのクラスを保持します.</summary>
        public OdProfileData OdProfileData
        {
            get { return odProfileData; }
        }


        /// <summary>Default configuration data throughout the application.<br></br>アプリケーションにわたったデフォルト設定のクラスを保持します.</summary>
        public OdDefaultData OdDefaultData
        {
            get { return odDefaultData; }
        }

        /// <summary>"User mode" which OptionManager is managed.<br></br>OptionManagerが管理している動作モード .</summary>
        public UserManagementCategory emUserManagementCategory
        { get { return _emUserManagementCategory; } }

        /// <summary>
        /// Outcome of the profile load. Initialize presets it to retError, LoadConfigFile sets it
        /// to success or back to error, and Initialize returns it when ApplyConfigFile fails.
        /// </summary>
        private Return _emInitializeState;


        /// <summary>
        /// Reset to User at the start of every Initialize call.
        /// </summary>
        private UserManagementCategory _emUserManagementCategory = UserManagementCategory.User;

        public UseConfigFile emUseConfigFile { get { return _emUseConfigFile; } }
        /// <summary>
        /// Records which source the profile came from: None, LoginUser, ComputerName, Default or
        /// Custom. Initialize resets it, the Select* methods set it, and LoadUserProfile sets
        /// Default when it had to restore the default file.
        /// </summary>
        UseConfigFile _emUseConfigFile = UseConfigFile.None;

        /// <summary>Availability of writing to other PC is determined.<br></br>他PCとの書き込み可有無が格納されます.</summary>
        public bool SCPServerSuccess { get { return scpServerSuccess; } }
        /// <summary>
        /// Both flags start false but both constructors set them to true. writeOpenFileSuccess only
        /// ever goes from true to false, in LoadConfigFile, after WriteCheck gives up.
        /// </summary>
        private bool scpServerSuccess = false;

        /// <summary>Whether the profile file could be opened for writing.<br></br>プロファイルファイルを書込みで開けたか否か .</summary>
        public bool WriteOpenFileSuccess { get { return writeOpenFileSuccess; } }
        private bool writeOpenFileSuccess = false;

        public OpenProfileStatusCode OpenUserProfileStatus
        {
            get
            {
                lock (ProfileStatusSync)
                {
                    // Read-and-reset: returns the status and puts SUCCESS back under the same
                    // lock. A load problem is therefore reported to only one reader, while
                    // strProfileErrorPath keeps its path.
                    OpenProfileStatusCode statusCode = _openUserProfileStatus;
                    _openUserProfileStatus = OpenProfileStatusCode.SUCCESS;
                    return statusCode;
                }
            }
        }

        public string strProfileErrorPath
        {
            get
            {
                lock (ProfileStatusSync)
                {
                    // Not cleared on read. After OpenUserProfileStatus has been consumed, this may
                    // still hold the path of an earlier event.
                    return _strProfileErrorPath;
                }
            }
        }

        public OpenProfileStatusCode OpenUserPreferenceStatus
        {
            get
            {
                lock (PreferenceStatusSync)
                {
                    // Same read-and-reset rule as OpenUserProfileStatus, applied to the shared
                    // preference status.
                    OpenProfileStatusCode statusCode = _openUserPreferenceStatus;
                    _openUserPreferenceStatus = OpenProfileStatusCode.SUCCESS;
                    return statusCode;
                }
            }
        }

        public string strPreferenceErrorPath
        {
            get
            {
                lock (PreferenceStatusSync)
                {
                    return _strPreferenceErrorPath;
                }
            }
        }

        public SystemManagementType ManagementType
        {
            // Assigned by ApplyConfigFile during Initialize. Until then it holds the field's
            // initial value, so mode-dependent methods such as Dir2Alias or
            // GetModuleFeedbackFolderPath should be called only after Initialize.
            get { return _emSystemManagementType; }
        }

        public bool IsEnableVRChanged
        {
            get { return isEnableVRChanged; }
            set { isEnableVRChanged = value; }
        }


        #endregion

        #region コンストラクタ


        public OptionManager()
        {
            // Both constructors leave the profile and preference documents unset; nothing can be
            // read or written until Initialize or MinimumInitializeForPreference has run.
            writeOpenFileSuccess = true;
            scpServerSuccess = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strRepositoryKey">リポジトリキー(未使用)</param>
        public OptionManager(string strRepositoryKey)
        {
            // strRepositoryKey is ignored; this overload behaves exactly like the parameterless
            // constructor.
            writeOpenFileSuccess = true;
            scpServerSuccess = true;
        }
        #endregion


        #region Initialize

        /// <summary>
        /// to call at the start-up time of upper Software<br></br>
        /// 上位ソフトの起動時に一度呼び出します<br/>
        /// </summary>
        /// <param name="emModelType">Applicating "module type"<br></br>適用する機種</param>
        /// <param name="useSCP">SCPを使用してプロファイル設定するか否か</param>
        /// <returns>処理結果 .<br></br>Processing result.</returns>
        public Return Initialize(ModuleType emModelType, bool useSCP)
        {
            // Initialize runs its steps in a fixed order and returns at the first failure.
            // Documents loaded by earlier steps stay in place, because nothing is cleared on an
            // error return.
            iDssLog_.Info(cstrClassNameOptionManager,
                cstrMethodNameInitialize,
                cstrInfoMethodStart);

            // Reset on every call, so a second Initialize does not keep a category from an earlier
            // configuration.
            _emUserManagementCategory = UserManagementCategory.User;
            // Both notification module types are stored as the plain DM or TM value and set
            // _bNotification. Later that flag skips identifier initialization and the upgrade
            // steps, makes Terminate skip SCP staging, and makes SelectUserLocalConfigFile prefer
            // the notification copy.
            if (emModelType == ModuleType.typeNotificationTM)
            {
                emSysMode_ = ModuleType.typeTM;
                uiModelType_ = (uint)ModuleType.typeTM;
                _bNotification = true;
            }
            else if (emModelType == ModuleType.typeNotificationDM)
            {
                emSysMode_ = ModuleType.typeDM;
                uiModelType_ = (uint)ModuleType.typeDM;
                _bNotification = true;
            }
            else
            {
                // Any other module type, including typeMT, is stored unchanged. Methods that
                // branch only on typeDM and typeTM then treat typeMT as neither.
                emSysMode_ = emModelType;
                uiModelType_ = (uint)emModelType;
            }

            // OdSystemInfoの作成
            if (!CreateOdSystemInfo())
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrErrorFailedCreateOdSystemInfo);

                // Without system info nothing else is attempted, so no profile, preference or
                // default document is loaded.
                return Return.retError;
            }

            //MediaMT用の場合は以下動作はスキップ
            if(emModelType == ModuleType.typeMT)
            {
                // The typeMT path stops after system info; no profile, preference or default
                // document is loaded and no files are moved.
                iDssLog_.Info(cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrInfoMethodEnd);
                // Returns success even though only system info was prepared for typeMT.
                return Return.retSuccess;
            }


            //ローミング対応
            MoveProfileForRoaming();

            // Runs after the roaming move. Its result is ignored; the version in this class always
            // returns true, and being virtual it can be replaced in a subclass.
            this.InheritOldPrdctSettings(emModelType);

            //デフォルト設定ファイルを反映させる．
            if (!ApplyDefaultConfigFile())
            {
                // ApplyDefaultConfigFile runs before ApplyConfigFile assigns
                // _emSystemManagementType. Its SCP-and-notification check therefore sees whatever
                // value that field held at this point.
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrErrorFailedApplyDefaultConfigFile);

                return Return.retError;
            }

            // Preset so that failures inside ApplyConfigFile that happen before LoadConfigFile,
            // such as an unreadable management type or no selectable file, also return retError.
            _emInitializeState = Return.retError;

            // Cleared before selection; each Select* method overwrites it with the source it
            // actually chose.
            _emUseConfigFile = UseConfigFile.None; // デフォルトIni内容どおりに設定

            //設定ファイル更新
            //オプション設定ファイルを反映させる
            if (!ApplyConfigFile())
            {
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrErrorFailedApplyConfigFile);

                // Returns _emInitializeState rather than a literal. On every failing path of
                // ApplyConfigFile that value is retError.
                return _emInitializeState;
            }

            //デフォルト設定Preferenceファイルを反映させる．
            if (!ApplyDefaultPreferenceFile())
            {
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrErrorFailedDefaultApplyPreferenceFile);

                // Default preferences must load before the user's file, because
                // UpdatePreferenceFile later refuses to run when odDefaultAppliData is null.
                return Return.retError;
            }

            //↓ユーザの環境変数設定ファイルを反映させる．
            if (!ApplyPreferenceFile())
            {
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrErrorFailedApplyPreferenceFile);

                return Return.retError;
            }

            // Notification instances use the profile and preference files as they are. Only the
            // main module upgrades and rewrites them.
            if (!_bNotification)
            {
                //設定ファイル
                bool isExecutedUpdate = false;
                // isExecutedUpdate is discarded. Whether or not an upgrade ran, the call fails
                // only when a save after a successful upgrade fails.
                if (!UpdateConfigFile(out isExecutedUpdate))
                {
                    iDssLog_.Error(
                        cstrClassNameOptionManager,
                        cstrMethodNameInitialize,
                        cstrErrorFailedUpdateConfigFile);

                    return Return.retError;
                }

                //設定ファイル(UI)
                if (!UpdatePreferenceFile())
                {
                    iDssLog_.Error(
                        cstrClassNameOptionManager,
                        cstrMethodNameInitialize,
                        cstrErrorFailedUpdatePreferenceFile);

                    return Return.retError;
                }
            }

            //フォルダエイリアステーブルの作成
            if (!CreateFolderAliasTable())
            {
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    cstrMethodNameInitialize,
                    cstrErrorCreateFolderAliasTable);

                // The alias table feeds Alias2Dir and Dir2Alias; when it is missing those methods
                // return false for every path.
                return Return.retError;
            }

            iDssLog_.Info(cstrClassNameOptionManager,
                cstrMethodNameInitialize,
                cstrInfoMethodEnd);

            // On success the profile, preference and default documents are loaded and
            // strProfileName_ and _strUserFileName point at the files that future saves overwrite.
            return Return.retSuccess;
        }

        /// <summary>
        /// R5以前からのアップグレード時の場合にはtrue<br/>
        /// Return true, if Upgrade from earlier than R5
        /// </summary>
        /// <returns>
        /// true:R5以前からのアップグレードインストール時 cstrRegKeyDSSPlayerProInstallの値 = "R5"<br>
        /// false:ODMSR6新規インストール時</br></br>
        /// true:In the case of Upgrade install from below R6 version　Value of cstrRegKeyDSSPlayerProInstall = "R5"<br>
        /// false:In the case of new installation ODMSR6</br>
        /// </returns>
        public static bool IsR5Upgrade()
        {
            // Reads the MajorUpgrade value from the HKEY_LOCAL_MACHINE install key with an
            // empty-string default. Only an exact, case-sensitive "R5" yields true.
            bool retval = false;

            if (RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, cstrRegKeyDSSPlayerProInstall,
                    "MajorUpgrade", "") == "R5")
            {
                retval = true;
            }

            return retval;
        }


        /// <summary>
        /// 先人への継承<br/>
        /// Inheritance to the predecessor
        /// </summary>
        /// <param name="enumModuleType">ModuleType</param>
        /// <returns></returns>
        protected virtual bool InheritOldPrdctSettings(ModuleType enumModuleType)
        {
            // enumModuleType is not used; the helper always runs its R8 inheritance step.
            InheritOldPrdctSettings ios = new InheritOldPrdctSettings();
            
            ios.InheritOldPrdctSettingsR8();

            return(true);
        }


        /// <summary>
        /// 音声認識学習ツール用の初期化(ユーザ設定ファイルのみ読み込む)<br></br>
        /// Initialization of voice recognition learning tool (only read the user set file)
        /// </summary>
        /// <param name="emModelType">ModuleType</param>
        /// <returns></returns>
        public Return MinimumInitializeForPreference(ModuleType emModelType)
        {
            // Sets only uiModelType_, not emSysMode_. The preference path does not depend on the
            // mode, but the default-preference fallback inside LoadUserPreference picks its
            // install key from emSysMode_, whatever it holds at this point.
            uiModelType_ = (uint)emModelType;
            // Unlike ApplyPreferenceFile, the minimal path never copies a default file when
            // Preference.xml is missing; it just fails.
            if (MinimumApplyPreferenceFile())
            {
                return Return.retSuccess;
            }
            else
            {
                return Return.retError;
            }
        }
        #endregion Initialize

        #region 参照、更新
        #region OptionMgrキャッシュの作成、反映
        /// <summary>
        /// OptionMgrキャッシュの作成<br/>
        /// Creation of OptionMgr cache
        /// </summary>
        /// <param name="clsObj">OptionMgrキャッシュ</param>
        /// <returns>処理結果</returns>
        public Return CreateCache(out CacheOptionManager clsObj)
        {
            // CreateCache gives the caller a detached copy of the profile and default documents to
            // edit. Changes reach the real profile only through ApplyCache.
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameCreateCache,
                cstrInfoMethodStart);

            // After DeleteCache the field is null, so a fresh cache object is created here.
            if (cacheOptionManager_ == null)
            {
                cacheOptionManager_ = new CacheOptionManager();
            }

            if (odProfileData == null)
            {
                // The out parameter is set to null on every error return, so callers can test the
                // object as well as the result.
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameCreateCache,
                    cstrErrorNullodProfileData);

                return Return.retError;
            }
            // Cloned and then reparsed into a new XmlDocument below, so edits to the cache never
            // touch odProfileData until ApplyCache copies them back.
            XmlNode xNode = odProfileData.XML.Clone();
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameCreateCache,
                    cstrErrorNullxNode);

                return Return.retError;
            }
            //OptionMgrキャッシュを作成                       
            XmlDocument xDocCache = new XmlDocument();
            xDocCache.LoadXml(xNode.OuterXml);
            // Replaces the document of the same cache object that earlier callers may still hold.
            // Every CreateCache call resets that shared cache to the current profile.
            cacheOptionManager_.odProfile = xDocCache;

            XmlDocument xDocDefault = new XmlDocument();
            // The default data is copied the same way, giving the cache its own default document
            // to compare against.
            xDocDefault.LoadXml(odDefaultData.XML.Clone().OuterXml);
            cacheOptionManager_.SetOdDefaultData(xDocDefault);

            //インスタンス情報の作成
            cacheOptionManager_.Initialize(uiModelType_, emSysMode_);

            // Returns the instance stored in the field, not a new one. Two callers of CreateCache
            // share one cache and one list of recorded events.
            clsObj = cacheOptionManager_;

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameCreateCache,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// OptionMgrキャッシュの反映<br/>
        /// Reflection of OptionMgr cache
        /// </summary>
        /// <returns>処理結果</returns>
        public Return ApplyCache()
        {
            // ApplyCache commits the cache: it copies the document back, saves it, raises the
            // events the cache recorded, writes folder attribute files, and clears the events.
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameApplyCache,
                cstrInfoMethodStart);

            if (cacheOptionManager_ == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameApplyCache,
                    cstrErrorNullcacheOptionManager);

                return Return.retError;
            }

            // A cache whose document was released by DelOdProfileData would return null here and
            // is rejected.
            XmlDocument xDocCache = cacheOptionManager_.odProfile;
            if (xDocCache == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameApplyCache,
                    cstrErrorNullxDocCache);

                return Return.retError;
            }
            // The whole profile is replaced by a clone of the cache. Any change made directly to
            // odProfileData after CreateCache is lost.
            odProfileData.XML = (XmlDocument)xDocCache.Clone();
            //intOptionMgrのファイルの書込み
            OptionXml optxConfig = new OptionXml(strProfileName_);
            // If saving fails the method returns before the event loops, so the recorded events
            // stay in the cache and are raised by a later successful ApplyCache.
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameApplyCache,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            // 通知情報の利用者設定をTxtフォルダへコピー
            CopyUserLocalConfigforNotification();

            // Events are raised in the order the cache recorded them. Handlers run synchronously,
            // and an exception thrown by one leaves the rest unraised and the events uncleared.
            foreach (OptionManagerEventArgs clsEventArgs in
                cacheOptionManager_.arrEvent)
            {
                if (evtDataChangeEvent != null)
                {
                    evtDataChangeEvent(this, clsEventArgs);
                }
            }
            #region add fix issue FAT34
            // A second pass over the same events writes folder attribute files, only for
            // folder-list events that are not deletions and carry a post object.
            foreach (OptionManagerEventArgs objEvent in
                cacheOptionManager_.arrEvent)
            {
                if (objEvent.uiDataType == (uint)OptionManagerEventArgs.DataType.DT_FolderList
                    && objEvent.uiOperation != (uint)OptionManagerEventArgs.Operation.OP_Delete
                    && objEvent.clsPostObj != null)
                {
                    FolderType ifolderType;
                    GetParentOfCustomFolder((CfgFdFolder)objEvent.clsPostObj, out ifolderType);
                    // Qualifying parents: DM or TM custom folders 0 to 9, the DM dictation tray
                    // when the folder's own uiType is 1000 or more, and the DM or TM download
                    // trays. Other folder changes get no attribute file.
                    if ((ifolderType >= FolderType.DM_OMCustomFolder
                        && ifolderType <= FolderType.DM_OMCustomFolder_9)
                        || (ifolderType >= FolderType.TM_OMCustomFolder
                        && ifolderType <= FolderType.TM_OMCustomFolder_9)
                        || (ifolderType == FolderType.DM_DictationTray
                        && ((CfgFdFolder)objEvent.clsPostObj).uiType >= 1000)
                        || ifolderType == FolderType.DM_DownloadTray
                        || ifolderType == FolderType.TM_DownloadTray)
                    {
                        if (CheckAccessFolderAttribute((CfgFdFolder)objEvent.clsPostObj))
                        {
                            // A failed attribute write is logged under the SetCfgFdFolder name and
                            // does not fail ApplyCache; the profile has already been saved.
                            if (!SetFolderAttribute((CfgFdFolder)objEvent.clsPostObj))
                            {
                                iDssLog_.Error(
                                    cstrClassNameOptionManager,
                                    cstrMethodNameSetCfgFdFolder,
                                    cstrErrorFailedSetFolderAttribute);
                            }
                        }
                    }
                }
            }
            #endregion
            // Cleared only after both loops, so the same events are never replayed by a later
            // ApplyCache.
            cacheOptionManager_.ClearEvent();

            iDssLog_.Debug(cstrClassNameOptionManager,
                    cstrMethodNameApplyCache,
                    cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// OptionMgrキャッシュの削除<br/>
        /// Deletion of OptionMgr cache
        /// </summary>
        public void DeleteCache()
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameDeleteCache,
                cstrInfoMethodStart);

            //キャッシュメモリ解放   
            cacheOptionManager_.DelOdProfileData();
            // After this the cacheOptionManager property returns null and ApplyCache fails until
            // CreateCache builds a new cache.
            cacheOptionManager_ = null;

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameDeleteCache,
                cstrInfoMethodEnd);
        }
        #endregion

        #region 操作：ユーザが変更不可[読出し]
        /// <summary>
        /// ActiveProfileからメインウィンドウの取得<br/>
        /// Acquisition of main window from ActiveProfile
        /// </summary>
        /// <param name="clsObj">メインウィンドウ</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetUsrWcMainWindow(out UsrWcMainWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcMainWindow, cstrInfoMethodStart);

            // Every Usr* reader depends on odAppliData, which ApplyPreferenceFile or
            // MinimumApplyPreferenceFile sets; before that they return retError with a null
            // object.
            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcMainWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            // Any model type other than DM selects the TM node. For example, a notification TM
            // instance, stored as typeTM, reads /root/module[@type=typeTM
            // value]/window_configuration/main_window.
            StringBuilder strUsrMainWindow = new StringBuilder();
            strUsrMainWindow.AppendFormat(strUsrMainWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrMainWindow.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcMainWindow, cstrErrorNullxNode);
                return Return.retError;
            }

            // The node is reparsed into its own document, so the returned object can be edited
            // without changing odAppliData; SetUsrWcMainWindow writes changes back.
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            // Unlike the other window readers, the main window object also receives the module
            // type.
            clsObj = new UsrWcMainWindow(xDoc, (ModuleType)uiModelType);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcMainWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからVREditorの取得<br/>
        /// Acquisition of VREditor from ActiveProfile
        /// </summary>
        /// <param name="clsObj">VREditor<br/></param>
        /// <returns>retSuccess:成功 retError:失敗 retError:DM以外の場合 / retSuccess:success retError:failed retError:In case of other than DM</returns>
        public Return GetUsrWcVREditor(out UsrWcVREditor clsObj)
        {
            // VREditor exists only for DM. The check comes before the start log, so a rejected
            // call logs only the error line.
            if (uiModelType != (uint)ModuleType.typeDM)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetGetUsrWcVREditor, cstrNotSupportedForTM);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetGetUsrWcVREditor, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetGetUsrWcVREditor, cstrErrorNullodAppliData);
                return Return.retError;
            }

            // By this point uiModelType is DM, so the conditional always picks the DM module node.
            StringBuilder strUsrVREditor = new StringBuilder();
            strUsrVREditor.AppendFormat(strUsrVREditorXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrVREditor.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetGetUsrWcVREditor, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcVREditor(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetGetUsrWcVREditor, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからTextCorrectionWindowの取得<br/>
        /// Acquisition of TextCorrectionWindow from ActiveProfile
        /// </summary>
        /// <param name="clsObj">TextCorrectionWindow</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetUsrWcTextCorrectionWindow(out UsrWcTextCorrectionWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTextCorrectionWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTextCorrectionWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrTextCorrectionWindow = new StringBuilder();
            // Same lookup pattern as the main window: the format argument picks the DM or TM
            // module node and a missing node yields retError with a null object.
            strUsrTextCorrectionWindow.AppendFormat(strUsrTCWXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrTextCorrectionWindow.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTextCorrectionWindow, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcTextCorrectionWindow(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcMainWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからTranscribeBarの取得<br/>
        /// Acquisition of TranscribeBar from ActiveProfile
        /// </summary>
        /// <param name="clsObj">TranscribeBar<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetUsrWcTranscribeBar(out UsrWcTranscribeBar clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrTranscribeBar = new StringBuilder();
            // A missing transcribe_bar node in the selected module is reported as retError; no
            // default is created here.
            strUsrTranscribeBar.AppendFormat(strUsrTranscribeBarXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrTranscribeBar.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcTranscribeBar(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからPlaybackControlWindowの取得<br/>
        /// Acquisition of PlaybackControlWindow from ActiveProfile
        /// </summary>
        /// <param name="clsObj">PlaybackControlWindow</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetUsrWcPlaybackControlWindow(out UsrWcPlaybackControlWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcPlaybackControlWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcPlaybackControlWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrPlaybackControlWindow = new StringBuilder();
            // The returned object wraps a copy of playback_control_window; nothing here writes
            // back to the preference file.
            strUsrPlaybackControlWindow.AppendFormat(strUsrPlaybackControlWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrPlaybackControlWindow.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcPlaybackControlWindow, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcPlaybackControlWindow(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcPlaybackControlWindow, cstrInfoMethodEnd);

            return Return.retSuccess;

        }

        /// <summary>
        /// ActiveProfileからDirectrecordingWindowの取得<br/>
        /// Acquisition of DirectrecordingWindow from ActiveProfile
        /// </summary>
        /// <param name="clsObj">DirectrecordingWindow</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetUsrWcDirectrecordingWindow(out UsrWcDirectrecordingWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcDirectrecordingWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcDirectrecordingWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrDirectrecordingWindow = new StringBuilder();
            // Any non-DM model type reads the TM module's directrecording_window node.
            strUsrDirectrecordingWindow.AppendFormat(strUsrDirectrecordingWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrDirectrecordingWindow.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcDirectrecordingWindow, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcDirectrecordingWindow(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcDirectrecordingWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからNotificationWindowの取得<br/>
        /// Acquisition of NotificationWindow from ActiveProfile
        /// </summary>
        /// <param name="clsObj">NotificationWindow</param>
        /// <returns>retSuccess:成功 retError:失敗 / retSuccess:success retError:failure</returns>
        public Return GetUsrWcNotificationWindow(out UsrWcNotificationWindow clsObj)
        {
            // Log names come from reflection here instead of the name constants, so the log shows
            // the declaring type and method name.
            MethodBase method = MethodInfo.GetCurrentMethod();
            iDssLog_.Debug(method.DeclaringType.Name, method.Name, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(method.DeclaringType.Name, method.Name, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrWcNotificationWindow = new StringBuilder();
            // Notification window settings are kept per module under
            // window_configuration/notification_window.
            strUsrWcNotificationWindow.AppendFormat(strUsrNotificationWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrWcNotificationWindow.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(method.DeclaringType.Name, method.Name, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcNotificationWindow(xDoc);
            iDssLog_.Debug(method.DeclaringType.Name, method.Name, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからVideoConferenceRecordingの取得<br/>
        /// Acquisition of VideoConferenceRecording from ActiveProfile
        /// </summary>
        /// <param name="clsObj">VideoConferenceRecording</param>
        /// <returns>retSuccess:成功 retError:失敗 / retSuccess:success retError:failure</returns>
        public Return GetUsrWcVideoConferenceRecording(out UsrWcVideoConferenceRecording clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrVideoConferenceRecording = new StringBuilder();
            // Reads window_configuration/video_conference_recording for the current module and
            // returns it as a detached copy.
            strUsrVideoConferenceRecording.AppendFormat(strVideoConferenceRecordingXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrVideoConferenceRecording.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrWcVideoConferenceRecording(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrWcTranscribeBar, cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// ActiveProfileからOtherSettingsの取得<br/>
        /// Acquisition of OtherSettings from ActiveProfile
        /// </summary>
        /// <param name="clsObj">OtherSettings</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetUsrOtherSettings(out UsrOtherSettings clsObj)
        {
            // Uses the current module's node; the three variants below pick the other module, DM
            // or TM explicitly.
            return GetUsrOtherSettings(out clsObj, uiModelType);
        }

        /// <summary>
        /// ActiveProfileから相手MdのUserPreference要素(OtherSettings)の取得<br/>
        /// </summary>
        /// <param name="clsObj">最後に更新した相手Mdの設定を格納するOtherSettings</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetOtherUsrOtherSettings(
            out UsrOtherSettings clsObj)
        {
            // Swaps the module: DM reads TM, and any other value reads DM. For example a TM
            // instance gets the DM module's other_settings, because both modules share one
            // preference file.
            uint modelType = uiModelType == (uint)ModuleType.typeDM
                           ? (uint)ModuleType.typeTM
                           : (uint)ModuleType.typeDM;
            return GetUsrOtherSettings(out clsObj, modelType);
        }

        /// <summary>
        /// ActiveProfileからDMのUserPreference要素(OtherSettings)の取得<br/>
        /// </summary>
        /// <param name="clsObj">最後に更新したDMの設定を格納するOtherSettings</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetDmUsrOtherSettings(out UsrOtherSettings clsObj)
        {
            return GetUsrOtherSettings(out clsObj, (uint)ModuleType.typeDM);
        }

        /// <summary>
        /// ActiveProfileからTMのUserPreference要素(OtherSettings)の取得<br/>
        /// </summary>
        /// <param name="clsObj">最後に更新したTMの設定を格納するOtherSettings</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetTmUsrOtherSettings(
            out UsrOtherSettings clsObj)
        {
            return GetUsrOtherSettings(out clsObj, (uint)ModuleType.typeTM);
        }

        /// <summary>
        /// ActiveProfileからOtherSettingsの取得<br/>
        /// Acquisition of OtherSettings from ActiveProfile
        /// </summary>
        /// <param name="clsObj">OtherSettings</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        private Return GetUsrOtherSettings(out UsrOtherSettings clsObj, uint modelType)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrOtherSettings, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrOtherSettings, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrOtherSettings = new StringBuilder();
            // Uses the modelType argument rather than uiModelType; a value other than DM selects
            // the TM node.
            strUsrOtherSettings.AppendFormat(strUsrOtherSettingsXPath,
                (modelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));
            XmlNode xNode = odAppliData.getXmlNode(strUsrOtherSettings.ToString());
            if (xNode == null)
            {
                clsObj = null;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameGetUsrOtherSettings, cstrErrorNullxNode);
                return Return.retError;
            }

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xNode.OuterXml);

            clsObj = new UsrOtherSettings(xDoc);

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUsrOtherSettings, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region 操作：ユーザが変更可[書込み]       

        #region CfgIdAuthorIdentifierの設定
        /// <summary>
        /// CfgIdAuthorIdentifierの設定<br/>
        /// Setting of CfgIdAuthorIdentifier
        /// </summary>
        /// <param name="clsObj">CfgIdAuthorIdentifier</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgIdAuthorIdentifier(CfgIdAuthorIdentifier clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgIdAuthorIdentifier,
                cstrInfoMethodStart);

            // The base call changes the in-memory profile first. If the save below fails that
            // change is not rolled back, so memory and file may differ until the next successful
            // save.
            if (base.SetCfgIdAuthorIdentifier(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgIdAuthorIdentifier,
                    cstrErrorFailedSetCfgIdAuthorIdentifier);

                return Return.retError;
            }

            // Every Cfg setter builds a new OptionXml for strProfileName_ and writes the whole
            // profile document, not just the changed section.
            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgIdAuthorIdentifier,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgIdAuthorIdentifier,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// CfgIdTranscriptionistIdentifierの設定<br/>
        /// Setting of CfgIdTranscriptionistIdentifier
        /// </summary>
        /// <param name="clsObj">CfgIdTranscriptionistIdentifier</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgIdTranscriptionistIdentifier(CfgIdTranscriptionistIdentifier clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgIdTranscriptionistIdentifier, cstrInfoMethodStart);

            // Same pattern for the transcriptionist identifier; InitIdentifierData calls this
            // during LoadConfigFile, so it also runs at startup.
            if (base.SetCfgIdTranscriptionistIdentifier(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgIdTranscriptionistIdentifier,
                    cstrErrorFailedSetCfgIdTranscriptionistIdentifier);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgIdTranscriptionistIdentifier,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgIdTranscriptionistIdentifier,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgMnDeviceDetectorの設定

        /// <summary>
        /// CfgMnDeviceDetectorの設定<br/>
        /// Setting of CfgMnDeviceDetector
        /// </summary>
        /// <param name="clsObj">CfgMnDeviceDetector</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgMnDeviceDetector(CfgMnDeviceDetector clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMnDeviceDetector,
                cstrInfoMethodStart);

            // Device detector settings are saved without raising evtDataChangeEvent; only folder,
            // e-mail and FTP changes notify listeners here.
            if (base.SetCfgMnDeviceDetector(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMnDeviceDetector,
                    cstrErrorFailedSetCfgMnDeviceDetector);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMnDeviceDetector,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMnDeviceDetector,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgFdFolderの設定、追加、削除

        /// <summary>
        /// CfgFdFolderの設定<br/>
        /// Setting of CfgFdFolder
        /// </summary>
        /// <param name="clsObj">CfgFdFolder</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgFdFolder(CfgFdFolder clsObj)
        {
            // The single-argument override always writes the folder's attribute file as well.
            return SetCfgFdFolder(clsObj, true);
        }

        /// <summary>
        /// CfgFdFolderの設定<br/>
        /// Setting of CfgFdFolder
        /// </summary>
        /// <param name="clsObj">CfgFdFolder</param>
        /// <param name="blnSaveAttribute">save attribute or not</param>
        /// <returns>処理結果</returns>
        public Return SetCfgFdFolder(CfgFdFolder clsObj, bool blnSaveAttribute)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgFdFolder,
                cstrInfoMethodStart);

            CfgFdFolder clsOldObj;
            // The current folder with the same uiType is read first, so the change event can carry
            // both the old and the new object. A type that is not found stops the update before
            // anything is changed.
            if (GetCfgFdFolder(clsObj.uiType, out clsOldObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgFdFolder,
                    cstrErrorFailedGetCfgFdFolder);

                return Return.retError;
            }

            if (base.SetCfgFdFolder(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgFdFolder,
                    cstrErrorFailedSetCfgFdFolder);

                return Return.retError;
            }

            // The attribute file is written before the profile is saved, and only when
            // CheckAccessFolderAttribute allows it and the caller asked for it. A failure is only
            // logged.
            if (CheckAccessFolderAttribute(clsObj) && blnSaveAttribute)
            {
                if (!SetFolderAttribute(clsObj))
                {
                    iDssLog_.Error(
                        cstrClassNameOptionManager,
                        cstrMethodNameSetCfgFdFolder,
                        cstrErrorFailedSetFolderAttribute);
                }
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgFdFolder,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            // Handlers are invoked only after the save succeeded, with OP_Set, the folder-list
            // data type, the previous folder and the new one.
            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Set;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_FolderList;
                clsEventArgs.clsPreObj = clsOldObj;
                clsEventArgs.clsPostObj = clsObj;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgFdFolder,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary> routing rule update Notice<br></br> ルーティングルール更新通知</summary>
        /// <returns> always retSuccess<br></br> 常にretSuccess </returns>
        public Return AdaptationRoutingRuleChangedNotify()
        {
            // Carries no pre or post object. The caller uses this only to tell listeners that
            // routing rules changed, and it always succeeds.
            Return dcRet = Return.retSuccess;

            // Raise the event ( in DM this flow will be skipped ) 
            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Set;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_AdaptationRoutingRule;

                evtDataChangeEvent(this, clsEventArgs);
            }
            return dcRet;
        }
        #endregion

        #region CfgMfEmailProfileの設定、追加、削除
        #endregion

        #region CfgWfImportの設定
        /// <summary>
        /// CfgWfImportの設定<br/>
        /// Setting of CfgWfImport
        /// </summary>
        /// <param name="clsObj">CfgWfImport</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfImport(CfgWfImport clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfImport,
                cstrInfoMethodStart);

            // Import settings follow the plain setter pattern: base update, full profile save, no
            // change event.
            if (base.SetCfgWfImport(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfImport,
                    cstrErrorFailedSetCfgWfImport);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfImport,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfImport,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgWfRoutingの設定
        /// <summary>
        /// CfgWfRoutingの設定<br/>
        /// Setting of CfgWfRouting
        /// </summary>
        /// <param name="clsObj">CfgWfRouting</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfRouting(CfgWfRouting clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfRouting,
                cstrInfoMethodStart);

            // A routing change saved here raises no event; callers that need listeners informed
            // call AdaptationRoutingRuleChangedNotify separately.
            if (base.SetCfgWfRouting(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfRouting,
                    cstrErrorFailedSetCfgWfRouting);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfRouting,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfRouting,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgWfDirectRecordingの設定
        /// <summary>
        /// CfgWfDirectRecordingの設定<br/>
        /// Setting of CfgWfDirectRecording
        /// </summary>
        /// <param name="clsObj">CfgWfDirectRecording</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfDirectRecording(CfgWfDirectRecording clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfDirectRecording,
                cstrInfoMethodStart);

            // Direct recording settings: base update, then the full profile document is written to
            // strProfileName_.
            if (base.SetCfgWfDirectRecording(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfDirectRecording,
                    cstrErrorFailedSetCfgWfDirectRecording);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfDirectRecording,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfDirectRecording,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgWfReceiveの設定
        /// <summary>
        /// CfgWfReceiveの設定<br/>
        /// Setting of CfgWfReceive
        /// </summary>
        /// <param name="clsObj">CfgWfReceive</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfReceive(CfgWfReceive clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfReceive,
                cstrInfoMethodStart);

            // The error text logged on a failed base call comes from
            // cstrErrorFailedSetCfgWfReceive; the save failure uses the shared FileSave message.
            if (base.SetCfgWfReceive(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfReceive,
                    cstrErrorFailedSetCfgWfReceive);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfReceive,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfReceive,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgWfAuthorRuleの設定
        /// <summary>
        /// CfgWfAuthorRuleの設定<br/>
        /// Setting of CfgWfAuthorRule
        /// </summary>
        /// <param name="clsObj">CfgWfAuthorRule</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfAuthorRule(CfgWfAuthorRule clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfAuthorRule,
                cstrInfoMethodStart);

            // Author rules are read back by AppropriateRoutingRuleMailAddress, which checks the
            // saved mail receiver addresses for commas.
            if (base.SetCfgWfAuthorRule(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfAuthorRule,
                    cstrErrorFailedSetCfgWfAuthorRule);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfAuthorRule,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfAuthorRule,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgWfAutoCollectionの設定
        /// <summary>
        /// CfgWfAutoCollectionの設定<br/>
        /// Setting of CfgWfAutoCollection
        /// </summary>
        /// <param name="clsObj">CfgWfAutoCollection</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfAutoCollection(CfgWfAutoCollection clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfAutoCollection,
                cstrInfoMethodStart);

            // Auto-collection settings: plain update and save, no event.
            if (base.SetCfgWfAutoCollection(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfAutoCollection,
                    cstrErrorFailedSetCfgWfAutoCollection);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgWfAutoCollection,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgWfAutoCollection,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgWfWorktypeの設定
        /// <summary>
        /// CfgWfWorktypeの設定<br/>
        /// Setting of CfgWfWorktype
        /// </summary>
        /// <param name="clsObj">CfgWfWorktype</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgWfWorktype(CfgWfWorktype clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgWfWorktype, cstrInfoMethodStart);

            // Worktype settings: plain update and save. On failure the in-memory change stays in
            // place.
            if (base.SetCfgWfWorktype(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgWfWorktype, cstrErrorFailedSetCfgWfWorktype);
                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgWfWorktype, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgWfWorktype, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgUsGeneralの設定
        /// <summary>
        /// CfgUsGeneralの設定<br/>
        /// Setting of CfgUsGeneral
        /// </summary>
        /// <param name="clsObj">CfgUsGeneral</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgUsGeneral(CfgUsGeneral clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsGeneral, cstrInfoMethodStart);

            // Also called from LoadConfigFile to store the install language on first start, so a
            // failure there is silent except for this log.
            if (base.SetCfgUsGeneral(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsGeneral, cstrErrorFailedSetCfgUsGeneral);
                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsGeneral, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsGeneral, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgUsKeyboardの設定
        /// <summary>
        /// CfgUsKeyboardの設定<br/>
        /// Setting of CfgUsKeyboard
        /// </summary>
        /// <param name="clsObj">CfgUsKeyboard</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgUsKeyboard(CfgUsKeyboard clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsKeyboard, cstrInfoMethodStart);

            // Keyboard settings: base update followed by a full profile save.
            if (base.SetCfgUsKeyboard(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsKeyboard, cstrErrorFailedSetCfgUsKeyboard);
                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsKeyboard, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsKeyboard, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgUsPlaybackControlの設定
        /// <summary>
        /// CfgUsPlaybackControlの設定<br/>
        /// Setting of CfgUsPlaybackControl
        /// </summary>
        /// <param name="clsObj">CfgUsPlaybackControl</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgUsPlaybackControl(CfgUsPlaybackControl clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsPlaybackControl, cstrInfoMethodStart);

            // Playback control settings: base update followed by a full profile save.
            if (base.SetCfgUsPlaybackControl(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsPlaybackControl, cstrErrorFailedSetCfgUsPlaybackControl);
                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsPlaybackControl, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsPlaybackControl, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgUsTranscribeBarの設定
        /// <summary>
        /// CfgUsTranscribeBarの設定<br/>
        /// Setting of CfgUsTranscribeBar
        /// </summary>
        /// <param name="clsObj">CfgUsTranscribeBar</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgUsTranscribeBar(CfgUsTranscribeBar clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsTranscribeBar, cstrInfoMethodStart);

            // Transcribe bar option settings live in the profile; the transcribe bar window
            // position lives in the preference file and is set through SetUsrWcTranscribeBar.
            if (base.SetCfgUsTranscribeBar(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsTranscribeBar, cstrErrorFailedSetCfgUsTranscribeBar);
                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetCfgUsTranscribeBar, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetCfgUsTranscribeBar, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region 外部I/F
        #region CfgMfEmailProfileの設定
        /// <summary>
        /// CfgMfEmailProfileの設定<br/>
        /// Setting of CfgMfEmailProfile
        /// </summary>
        /// <param name="clsObj">CfgMfEmailProfile</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgMfEmailProfile(CfgMfEmailProfile clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMfEmailProfile,
                cstrInfoMethodStart);

            CfgMfEmailProfile clsOldObj;
            // The existing profile with the same uiProfileId is looked up first. An unknown id
            // fails here, before anything is changed, and the old object becomes the event's pre
            // object.
            if (GetCfgMfEmailProfile(clsObj.uiProfileId, out clsOldObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfEmailProfile,
                    cstrErrorFailedGetCfgMfEmailProfile);

                return Return.retError;
            }

            if (base.SetCfgMfEmailProfile(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfEmailProfile,
                    cstrErrorFailedSetCfgMfEmailProfile);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfEmailProfile,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            // Raised only after a successful save, with OP_Set and the e-mail list data type.
            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Set;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_EmailList;
                clsEventArgs.clsPreObj = clsOldObj;
                clsEventArgs.clsPostObj = clsObj;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMfEmailProfile,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgMfFTPの設定
        /// <summary>
        /// CfgMfFTPの設定<br/>
        /// Setting of CfgMfFTP
        /// </summary>
        /// <param name="clsObj">CfgMfFTP</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgMfFTP(CfgMfFTP clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMfFTP,
                cstrInfoMethodStart);

            // FTP general settings: update and save, no event, unlike the per-profile FTP setter
            // below.
            if (base.SetCfgMfFTP(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfFTP,
                    cstrErrorFailedSetCfgMfFTP);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfFTP,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMfFTP,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgMfFTPProfileの設定
        /// <summary>
        /// CfgMfFTPProfileの設定<br/>
        /// Setting of CfgMfFTPProfile
        /// </summary>
        /// <param name="clsObj">CfgMfFTPProfile</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgMfFTPProfile(CfgMfFTPProfile clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMfFTPProfile,
                cstrInfoMethodStart);

            CfgMfFTPProfile clsOldObj;
            // Same before-and-after lookup as the e-mail profile setter, keyed by uiProfileId.
            if (GetCfgMfFTPProfile(clsObj.uiProfileId, out clsOldObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfFTPProfile,
                    cstrErrorFailedGetCfgMfFTPProfile);

                return Return.retError;
            }

            if (base.SetCfgMfFTPProfile(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfFTPProfile,
                    cstrErrorFailedSetCfgMfFTPProfile);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgMfFTPProfile,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Set;
                // Listeners distinguish FTP changes from e-mail and folder changes by the
                // uiDataType value set here.
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_FtpList;
                clsEventArgs.clsPreObj = clsOldObj;
                clsEventArgs.clsPostObj = clsObj;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgMfFTPProfile,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #endregion

        #region CfgFdFolderの追加、削除
        /// <summary>
        /// CfgFdFolderの追加<br/>
        /// Addition of CfgFdFolder
        /// </summary>
        /// <param name="clsObj">CfgFdFolder</param>
        /// <returns>処理結果</returns>
        public override Return AddCfgFdFolder(CfgFdFolder clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameAddCfgFdFolder,
                cstrInfoMethodStart);

            // Addition has no previous object; the event below sends a null pre object.
            if (base.AddCfgFdFolder(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameAddCfgFdFolder,
                    cstrErrorFailedAddCfgFdFolder);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameAddCfgFdFolder,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Add;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_FolderList;
                clsEventArgs.clsPreObj = null;
                clsEventArgs.clsPostObj = clsObj;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameAddCfgFdFolder,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// CfgFdFolder一括追加<br/>
        /// Add CfgFdFolders.
        /// </summary>
        /// <param name="arrFolderList">CfgFdFolderList<br/>list of CfgFdFolder.</param>
        /// <returns>retSuccess:成功 retError:失敗<br/>retSuccess:success retError:failure.</returns>
        public override Return AddCfgFdFolders(ArrayList arrFolderList)
        {
            // The base adds the whole list; then one save covers every folder, and one OP_Add
            // event per folder follows in list order. No log lines are written on this path.
            Return ret = base.AddCfgFdFolders(arrFolderList);
            if (ret == Return.retError)
            {
                return ret;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                return Return.retError;
            }

            // Cast<CfgFdFolder> throws InvalidCastException on reaching an element of another
            // type. The profile has already been saved by then and earlier events have already
            // been raised.
            foreach (
                var eventArgs in
                    arrFolderList.Cast<CfgFdFolder>()
                        .Select(clsObj => new OptionManagerEventArgs
                        {
                            uiOperation = (uint) OptionManagerEventArgs.Operation.OP_Add,
                            uiDataType = (uint) OptionManagerEventArgs.DataType.DT_FolderList,
                            clsPreObj = null,
                            clsPostObj = clsObj
                        }))
            {
                if (evtDataChangeEvent != null)
                {
                    evtDataChangeEvent(this, eventArgs);
                }
            }
            return Return.retSuccess;
        }
        #endregion
        #region CfgMfEmailProfileの追加、削除
        /// <summary>
        /// CfgMfEmailProfileの追加<br/>
        /// Addition of CfgMfEmailProfile
        /// </summary>
        /// <param name="clsObj">CfgMfEmailProfile</param>
        /// <returns>処理結果</returns>
        public override Return AddCfgMfEmailProfile(CfgMfEmailProfile clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameAddCfgMfEmailProfile,
                cstrInfoMethodStart);

            // E-mail profile addition: base add, full save, then an OP_Add event with a null pre
            // object.
            if (base.AddCfgMfEmailProfile(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameAddCfgMfEmailProfile,
                    cstrErrorFailedAddCfgMfEmailProfile);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameAddCfgMfEmailProfile,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Add;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_EmailList;
                clsEventArgs.clsPreObj = null;
                clsEventArgs.clsPostObj = clsObj;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameAddCfgMfEmailProfile,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgMfFTPProfileの追加、削除
        /// <summary>
        /// CfgMfFTPProfileの追加<br/>
        /// Addition of CfgMfFTPProfile
        /// </summary>
        /// <param name="clsObj">CfgMfFTPProfile</param>
        /// <returns>処理結果</returns>
        public override Return AddCfgMfFTPProfile(CfgMfFTPProfile clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameAddCfgMfFTPProfile,
                cstrInfoMethodStart);

            // FTP profile addition mirrors the e-mail version with the FTP list data type.
            if (base.AddCfgMfFTPProfile(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameAddCfgMfFTPProfile,
                    cstrErrorFailedAddCfgMfFTPProfile);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameAddCfgMfFTPProfile,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Add;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_FtpList;
                clsEventArgs.clsPreObj = null;
                clsEventArgs.clsPostObj = clsObj;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameAddCfgMfFTPProfile,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgFdFolderの削除
        /// <summary>
        /// CfgFdFolderの削除<br/>
        /// Deletion of CfgFdFolder
        /// </summary>
        /// <param name="clsObj">CfgFdFolder</param>
        /// <returns>処理結果</returns>
        public override Return RemoveCfgFdFolder(CfgFdFolder clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameRemoveCfgFdFolder,
                cstrInfoMethodStart);

            // Any non-success result from the base removal is returned as is, not converted to
            // retError.
            Return ret = base.RemoveCfgFdFolder(clsObj);
            if (ret != Return.retSuccess)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgFdFolder,
                    cstrErrorFailedRemoveCfgFdFolder);

                return ret;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgFdFolder,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Delete;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_FolderList;
                // The pre object is the caller's folder, not a copy read back from the profile
                // before removal.
                clsEventArgs.clsPreObj = clsObj;
                clsEventArgs.clsPostObj = null;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameRemoveCfgFdFolder,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgMfEmailProfileの削除
        /// <summary>
        /// CfgMfEmailProfileの削除<br/>
        /// Deletion of CfgMfEmailProfile
        /// </summary>
        /// <param name="uiId">Id</param>
        /// <returns>処理結果</returns>
        public override Return RemoveCfgMfEmailProfile(uint uiId)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameRemoveCfgMfEmailProfile,
                cstrInfoMethodStart);

            CfgMfEmailProfile clsOldObj;
            // The removed profile is read before removal so the delete event can report it. A
            // missing id fails before the base call.
            if (GetCfgMfEmailProfile(uiId, out clsOldObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgMfEmailProfile,
                    cstrErrorFailedGetCfgMfEmailProfile);

                return Return.retError;
            }

            if (base.RemoveCfgMfEmailProfile(uiId) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgMfEmailProfile,
                    cstrErrorFailedRemoveCfgMfEmailProfile);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgMfEmailProfile,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Delete;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_EmailList;
                clsEventArgs.clsPreObj = clsOldObj;
                clsEventArgs.clsPostObj = null;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameRemoveCfgMfEmailProfile,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #region CfgMfFTPProfileの削除
        /// <summary>
        /// CfgMfFTPProfileの削除<br/>
        /// Deletion of CfgMfFTPProfile
        /// </summary>
        /// <param name="uiId">Id</param>
        /// <returns>処理結果</returns>
        public override Return RemoveCfgMfFTPProfile(uint uiId)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameRemoveCfgMfFTPProfile,
                cstrInfoMethodStart);

            CfgMfFTPProfile clsOldObj;
            Return ret;

            // Returns the lookup's own result code when the id is not found.
            ret = GetCfgMfFTPProfile(uiId, out clsOldObj);
            if (ret != Return.retSuccess)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgMfFTPProfile,
                    cstrErrorFailedGetCfgMfFTPProfile);

                return ret;
            }

            // Only retError from the base removal fails the call; any other result proceeds to the
            // save.
            ret = base.RemoveCfgMfFTPProfile(uiId);
            if (ret == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgMfFTPProfile,
                    cstrErrorFailedRemoveCfgMfFTPProfile);

                return Return.retError;
            }
            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameRemoveCfgMfFTPProfile,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            if (evtDataChangeEvent != null)
            {
                OptionManagerEventArgs clsEventArgs = new OptionManagerEventArgs();
                clsEventArgs.uiOperation = (uint)OptionManagerEventArgs.Operation.OP_Delete;
                clsEventArgs.uiDataType = (uint)OptionManagerEventArgs.DataType.DT_FtpList;
                clsEventArgs.clsPreObj = clsOldObj;
                clsEventArgs.clsPostObj = null;
                evtDataChangeEvent(this, clsEventArgs);
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameRemoveCfgMfFTPProfile,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region CfgApplicationStatusの設定
        /// <summary>
        /// CfgApplicationStatusの設定<br/>
        /// Setting of CfgApplicationStatus
        /// </summary>
        /// <param name="clsObj">CfgApplicationStatus</param>
        /// <returns>処理結果</returns>
        public override Return SetCfgApplicationStatus(CfgApplicationStatus clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgApplicationStatus,
                cstrInfoMethodStart);

            // Application status: base update, full save, no event.
            if (base.SetCfgApplicationStatus(clsObj) == Return.retError)
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgApplicationStatus,
                    cstrErrorFailedSetCfgMnLogging);

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager,
                    cstrMethodNameSetCfgApplicationStatus,
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager,
                cstrMethodNameSetCfgApplicationStatus,
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }

        /// <summary>
        /// CfgApplicationStatusの削除<br/>
        /// Deletion of CfgApplicationStatus
        /// </summary>
        /// <returns>処理結果</returns>
        public override Return ClearCfgApplicationStatus()
        {
            iDssLog_.Debug(
                cstrClassNameOptionManager,
                "ClearCfgApplicationStatus",
                cstrInfoMethodStart);

            // Method names are literal strings here because there is no name constant for this
            // method.
            if (base.ClearCfgApplicationStatus() == Return.retError)
            {
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    "ClearCfgApplicationStatus",
                    "ClearCfgApplicationStatus is failed");

                return Return.retError;
            }

            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(
                    cstrClassNameOptionManager,
                    "ClearCfgApplicationStatus",
                    cstrErrorFailedFileSave);

                return Return.retError;
            }

            iDssLog_.Debug(
                cstrClassNameOptionManager,
                "ClearCfgApplicationStatus",
                cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #endregion

        #region 操作：ユーザが変更可[書込み]

        #region UsrWcMainWindowの設定
        /// <summary>
        /// UsrWcMainWindowの設定<br/>
        /// Setting of UsrWcMainWindow
        /// </summary>
        /// <param name="clsObj">UsrWcMainWindow<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcMainWindow(UsrWcMainWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcMainWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcMainWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            // Usr* setters write to the preference document odAppliData and save it to
            // strUserFileName, not to the profile, and raise no change event.
            StringBuilder strUsrMainWindow = new StringBuilder();
            strUsrMainWindow.AppendFormat(strUsrMainWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // A new element with the node's own name is created in odAppliData's document so it
            // can replace the old node. Only the root's inner XML from clsObj is copied, so
            // attributes on the caller's root element are dropped.
            XmlElement xElement = odAppliData.XML.CreateElement("main_window");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // replaceXmlNode swaps the node at the module-specific path; when the path is absent
            // the method fails before saving.
            if (!odAppliData.replaceXmlNode(strUsrMainWindow.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcMainWindow, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            // Saved through the public strUserFileName. Before ApplyPreferenceFile has run this is
            // the empty string.
            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcMainWindow, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcMainWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrWcVREditorの設定
        /// <summary>
        /// UsrWcVREditorの設定<br/>
        /// Setting of UsrWcVREditor
        /// </summary>
        /// <param name="clsObj">UsrWcVREditor<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcVREditor(UsrWcVREditor clsObj)
        {
            // VREditor writes are DM only, checked before the start log just like the reader.
            if (uiModelType != (uint)ModuleType.typeDM)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcVREditor, cstrNotSupportedForTM);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcVREditor, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcVREditor, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrVREditor = new StringBuilder();
            strUsrVREditor.AppendFormat(strUsrVREditorXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // The element name must match the XPath's last step, VREditor, so later reads by
            // GetUsrWcVREditor find it again.
            XmlElement xElement = odAppliData.XML.CreateElement("VREditor");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrVREditor.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcVREditor, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcVREditor, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcVREditor, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrWcTextCorrectionWindowの設定
        /// <summary>
        /// UsrWcTextCorrectionWindowの設定<br/>
        /// Setting of UsrWcTextCorrectionWindow
        /// </summary>
        /// <param name="clsObj">UsrWcTextCorrectionWindow<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcTextCorrectionWindow(UsrWcTextCorrectionWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTextCorrectionWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTextCorrectionWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrTextCorrectionWindow = new StringBuilder();
            strUsrTextCorrectionWindow.AppendFormat(strUsrTCWXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // TextCorrectionWindow: same replace-then-save pattern into the preference file.
            XmlElement xElement = odAppliData.XML.CreateElement("TextCorrectionWindow");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrTextCorrectionWindow.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTextCorrectionWindow, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTextCorrectionWindow, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTextCorrectionWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrWcTranscribeBarの設定
        /// <summary>
        /// UsrWcTranscribeBarの設定<br/>
        /// Setting of UsrWcTranscribeBar
        /// </summary>
        /// <param name="clsObj">UsrWcTranscribeBar<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcTranscribeBar(UsrWcTranscribeBar clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrTranscribeBar = new StringBuilder();
            strUsrTranscribeBar.AppendFormat(strUsrTranscribeBarXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // transcribe_bar: same replace-then-save pattern into the preference file.
            XmlElement xElement = odAppliData.XML.CreateElement("transcribe_bar");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrTranscribeBar.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrWcPlaybackControlWindowの設定
        /// <summary>
        /// UsrWcPlaybackControlWindowの設定<br/>
        /// Setting of UsrWcPlaybackControlWindow
        /// </summary>
        /// <param name="clsObj">UsrWcPlaybackControlWindow<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcPlaybackControlWindow(UsrWcPlaybackControlWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcPlaybackControlWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcPlaybackControlWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrPlaybackControlWindow = new StringBuilder();
            strUsrPlaybackControlWindow.AppendFormat(strUsrPlaybackControlWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // playback_control_window: same replace-then-save pattern into the preference file.
            XmlElement xElement = odAppliData.XML.CreateElement("playback_control_window");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrPlaybackControlWindow.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcPlaybackControlWindow, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcPlaybackControlWindow, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcPlaybackControlWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrWcDirectrecordingWindowの設定
        /// <summary>
        /// UsrWcDirectrecordingWindowの設定<br/>
        /// Setting of UsrWcDirectrecordingWindow
        /// </summary>
        /// <param name="clsObj">UsrWcDirectrecordingWindow<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcDirectrecordingWindow(UsrWcDirectrecordingWindow clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcDirectrecordingWindow, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcDirectrecordingWindow, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrDirectrecordingWindow = new StringBuilder();
            strUsrDirectrecordingWindow.AppendFormat(strUsrDirectrecordingWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // directrecording_window: same replace-then-save pattern into the preference file.
            XmlElement xElement = odAppliData.XML.CreateElement("directrecording_window");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrDirectrecordingWindow.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcDirectrecordingWindow, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcDirectrecordingWindow, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcDirectrecordingWindow, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrWcNotificationWindowの設定
        /// <summary>
        /// UsrWcNotificationWindowの設定<br/>
        /// Setting of UsrWcNotificationWindow
        /// </summary>
        /// <param name="clsObj">UsrWcNotificationWindow<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrWcNotificationWindow(UsrWcNotificationWindow clsObj)
        {
            MethodBase method = MethodInfo.GetCurrentMethod();
            iDssLog_.Debug(method.DeclaringType.Name, method.Name, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(method.DeclaringType.Name, method.Name, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrWcNotificationWindow = new StringBuilder();
            strUsrWcNotificationWindow.AppendFormat(strUsrNotificationWindowXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // notification_window for the current module, saved to the shared preference file.
            XmlElement xElement = odAppliData.XML.CreateElement("notification_window");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrWcNotificationWindow.ToString(), xElement))
            {
                iDssLog_.Error(method.DeclaringType.Name, method.Name, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(method.DeclaringType.Name, method.Name, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(method.DeclaringType.Name, method.Name, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrVideoConferenceRecordingの設定
        /// <summary>
        /// UsrVideoConferenceRecordingの設定<br/>
        /// Setting of UsrVideoConferenceRecording
        /// </summary>
        /// <param name="clsObj">UsrVideoConferenceRecording<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrVideoConferenceRecording(UsrWcVideoConferenceRecording clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrVideoConferenceRecording = new StringBuilder();
            strUsrVideoConferenceRecording.AppendFormat(strVideoConferenceRecordingXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            // video_conference_recording for the current module, saved to the shared preference
            // file.
            XmlElement xElement = odAppliData.XML.CreateElement("video_conference_recording");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrVideoConferenceRecording.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrWcTranscribeBar, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion

        #region UsrOtherSettingsの設定
        /// <summary>
        /// UsrOtherSettingsの設定<br/>
        /// Setting of UsrOtherSettings
        /// </summary>
        /// <param name="clsObj">UsrOtherSettings<br/></param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return SetUsrOtherSettings(UsrOtherSettings clsObj)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrOtherSettings, cstrInfoMethodStart);

            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrOtherSettings, cstrErrorNullodAppliData);
                return Return.retError;
            }

            StringBuilder strUsrOtherSettings = new StringBuilder();
            // Always writes the current module's other_settings. The reader can fetch the other
            // module's node, but this setter cannot change it.
            strUsrOtherSettings.AppendFormat(strUsrOtherSettingsXPath,
                (uiModelType == (uint)ModuleType.typeDM ? (int)ModuleType.typeDM : (int)ModuleType.typeTM));

            XmlElement xElement = odAppliData.XML.CreateElement("other_settings");
            xElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odAppliData.replaceXmlNode(strUsrOtherSettings.ToString(), xElement))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrOtherSettings, cstrErrorFailedreplaceXmlNode);
                return Return.retError;
            }

            OptionXml optxAppliData = new OptionXml(strUserFileName);

            //OptionMgrのファイルの書込み
            if (!optxAppliData.FileSave(odAppliData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSetUsrOtherSettings, cstrErrorFailedFileSave);
                return Return.retError;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSetUsrOtherSettings, cstrInfoMethodEnd);

            return Return.retSuccess;
        }
        #endregion
        #endregion

        #endregion
        #region 終了
        /// <summary>
        /// システム終了時の処理<br/>
        /// Processing at the time of system shutdown
        /// </summary>
        /// <returns>処理結果</returns>
        public Return Terminate()
        {
            iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameTerminate, cstrInfoMethodStart);

            // The finally block clears all four documents even when the SCP copy fails and the
            // method returns early.
            try
            {
                //通知情報ではSCP経由で作られたコンフィグファイルは提供しない
                if (emSysMode_ != ModuleType.typeMT
                    && !_bNotification
                    && (SystemManagementType.SCPManagement
                            == _emSystemManagementType))
                {
                    iDssLog_.Debug(cstrClassNameOptionManager,
                                        cstrMethodNameApplyConfigFile,
                                        "SCP Mode");

                    // Staging folder is <temp>\<scpTempFolderName>\SAVE, created if absent.
                    string strBase = Path.Combine(Path.GetTempPath(),
                                                       scpTempFolderName);
                    strBase = Path.Combine(strBase,
                                                "SAVE");
                    // client先で生成されたファイルをServerへコピー準備
                    // 保存先フォルダがない場合は作る
                    if (!Directory.Exists(strBase))
                    {
                        Directory.CreateDirectory(strBase);
                    }
                    else
                    {
                        // 以前の情報をクリアしておく
                        try
                        {
                            // Leftover files from an earlier run are removed first. Errors are
                            // swallowed, so a locked file stays and the copy still goes ahead.
                            foreach (string strFN in Directory.EnumerateFiles(strBase))
                            {
                                File.Delete(strFN);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // A random name plus .xml keeps each run's copy distinct; the source is the
                    // per-user local config.
                    string strTempFile = Path.GetRandomFileName() + cstrExtension;
                    string strTempPlusPath = Path.Combine(strBase, strTempFile);
                    string strSrcFile = GetUserLocalConfigFilePath();
                    try
                    {
                        File.Copy(strSrcFile, strTempPlusPath);
                        // ファイルの属性にFileAttributes.Temporaryをセット
                        File.SetAttributes(strTempPlusPath, FileAttributes.Temporary);
                    }
                    catch (Exception exp)
                    {
                        iDssLog_.Error(cstrClassNameOptionManager,
                                          cstrMethodNameTerminate,
                                          "SCP Mode:" + exp.Message);
                        // This early return skips clearing _odSystemInfo below, although the
                        // documents are still cleared by the finally block.
                        return Return.retError;
                    }
                }
            }
            finally
            {
                //設定ファイル削除
                odProfileData = null;
                //オプション設定ファイル削除
                odAppliData = null;
                //デフォルト設定ファイル削除
                odDefaultData = null;
                //レポジトリローカル設定ファイル削除
                odRepoLocalData = null;
            }

            iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameTerminate, cstrInfoMethodEnd);

            //odSystemInfoを消す
            _odSystemInfo = null;

            return Return.retSuccess;
        }
        #endregion

        #region GUIPathController 

        #region エイリアスパスからフルパスの取得
        /// <summary>
        /// エイリアスパスからフルパスの取得<br/>
        /// Acquiring full path from alias path
        /// </summary>
        /// <param name="strAliasPath">エイリアスパス<br/></param>
        /// <param name="strDirPath">フルパス<br/></param>
        /// <returns>false:エイリアスがテーブルに無い場合 true:エイリアスがテーブルに存在する場合<br/>
        /// true - if exist, false - if not exist</returns>
        public bool Alias2Dir(string strAliasPath, out string strDirPath)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameAlias2Dir, cstrInfoMethodStart);

            // Starts empty so a false return always comes with an empty out value.
            strDirPath = string.Empty;

            if (_hstAliasToFolder == null)
            {
                return false;
            }

            string strKeyParentAliasPath = string.Empty;
            // The first key that appears anywhere in the path wins (Contains, not StartsWith).
            // When several aliases match, the table's enumeration order decides.
            foreach (DictionaryEntry clsDEntry in _hstAliasToFolder)
            {
                if (strAliasPath.Contains(clsDEntry.Key.ToString()))
                {
                    strKeyParentAliasPath = clsDEntry.Key.ToString();
                    strDirPath = clsDEntry.Value.ToString();
                    break;
                }
            }

            if (strDirPath == string.Empty)
            {
                return false;
            }
            else
            {
                // The remainder after the alias, minus leading backslashes, is joined with exactly
                // one separator. Example: alias "[A]" mapped to C:\Data, and input "[A]\\x\y",
                // gives C:\Data\x\y.
                if (strAliasPath.Length > strKeyParentAliasPath.Length)
                {
                    if (!strDirPath.EndsWith(@"\"))
                    {
                        strDirPath = strDirPath + @"\";
                    }
                    strDirPath = strDirPath + Regex.Replace(strAliasPath.Substring(strKeyParentAliasPath.Length), @"^\\+", string.Empty);
                }
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameAlias2Dir, cstrInfoMethodEnd);

            return true;
        }

        /// <summary>
        /// フルパスからエイリアスパスの取得<br/>
        /// Acquiring alias path from full path
        /// </summary>
        /// <param name="strDirPath">フルパス<br/></param>
        /// <param name="strAliasPath">エイリアスパス<br/></param>
        /// <returns>false:エイリアスがテーブルに無い場合 true:エイリアスがテーブルに存在する場合<br/>
        /// true - if exist, false - if not exist</returns>
        public bool Dir2Alias(string strDirPath, out string strAliasPath)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameDir2Alias, cstrInfoMethodStart);

            strAliasPath = string.Empty;

            if (_hstAliasToFolder == null)
            {
                return false;
            }

            string strKeyFolder = string.Empty;
            int iKeyFolderLength = 0;
            // The alias key is what is returned, while the folder value is what is matched against
            // the path.
            foreach (DictionaryEntry clsDEntry in _hstAliasToFolder)
            {
                // Every entry is checked, so the longest folder contained in the path wins.
                if (strDirPath.Contains(clsDEntry.Value.ToString())
                    && iKeyFolderLength < clsDEntry.Value.ToString().Length)
                {
                    iKeyFolderLength = clsDEntry.Value.ToString().Length;
                    strKeyFolder = clsDEntry.Value.ToString();
                    strAliasPath = clsDEntry.Key.ToString();
                }
            }

            if (strAliasPath == string.Empty)
            {
                return false;
            }
            else
            {
                // In the all-user modes the common application data alias is reported as
                // "[AppDataFolder]", so stored paths use one alias whichever data folder backs it.
                if (_emSystemManagementType == SystemManagementType.StandaloneSystemAllUser
                    || _emSystemManagementType == SystemManagementType.WorkgroupSystemAllUser)
                {
                    if (strAliasPath.CompareTo("[CommonAppDataFolder]") == 0)
                    {
                        strAliasPath = "[AppDataFolder]";
                    }
                }

                // The remainder is appended after stripping leading backslashes, with no separator
                // added. Example: folder C:\P mapped to "[A]", and path C:\P\x\y, gives "[A]x\y".
                // Alias2Dir turns that back into C:\P\x\y.
                if (strDirPath.Length > strKeyFolder.Length)
                {
                    char cEscape = '\\';
                    string strAfterRemoveFolder = strDirPath.Substring(strKeyFolder.Length);
                    while (strAfterRemoveFolder.Length > 0 && strAfterRemoveFolder[0] == cEscape)
                    {
                        strAfterRemoveFolder = strAfterRemoveFolder.Substring(1); //\はしょっちゅう出て来るので、利便性UPのため、\をトル.
                    }
                    strAliasPath = strAliasPath + strAfterRemoveFolder;
                }
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameDir2Alias, cstrInfoMethodEnd);

            return true;
        }
        #endregion

        #region ルーティングルールで使用するメールアドレスは、セミコロン区切りに対応しない。
        /// <summary>
        /// ルーティングルールで使用するメールアドレスは、セミコロン区切りに対応しない<br/>
        /// Routing rules, mail address to be used, does not correspond to the semicolon delimiter
        /// </summary>
        /// <returns>処理結果</returns>
        public bool AppropriateRoutingRuleMailAddress()
        {
            // DMは処理をスキップ
            if (emSysMode_ != ModuleType.typeTM)
            {
                // Only TM checks routing addresses; every other mode reports success.
                return true;
            }

            CfgWfAuthorRule clsWfAuthorRule = null;
            // The return code is ignored; a null result or a null rule list is treated as failure.
            GetCfgWfAuthorRule(out clsWfAuthorRule);
            // ルール登録無しの場合処理をスキップ
            if (clsWfAuthorRule == null || clsWfAuthorRule.cntAuthorRuleList == null)
            {
                return false;
            }
            // ルーティルール毎にメールアドレスをチェック
            var cnt = clsWfAuthorRule.cntAuthorRuleList;
            // Every rule's To, Cc and Bcc lists are checked, and the first address containing a
            // comma fails the whole check.
            foreach (CfgWfAuthorRuleDetail clsCfgWfAuthorRuleDetail in cnt)
            {
                if (clsCfgWfAuthorRuleDetail.arrMailToReceiver!=null
                    && CheckMailAddressInfoList(clsCfgWfAuthorRuleDetail.arrMailToReceiver) == false) return false;
                if (clsCfgWfAuthorRuleDetail.arrMailCcReceiver != null
                    && CheckMailAddressInfoList(clsCfgWfAuthorRuleDetail.arrMailCcReceiver) == false) return false;
                if (clsCfgWfAuthorRuleDetail.arrMailBccReceiver != null
                    && CheckMailAddressInfoList(clsCfgWfAuthorRuleDetail.arrMailBccReceiver) == false) return false;

            }

            return true;
        }
        /// <summary>
        /// A null list passes. Each element must be a CfgWfMailAddressInfo, and an address with any
        /// comma makes the list fail.
        /// </summary>
        private bool CheckMailAddressInfoList(ArrayList arrMailAddressInfo)
        {
            if (arrMailAddressInfo == null)
            {
                return true;
            }
            foreach (var mailAddressInfoObj in arrMailAddressInfo)
            {
                if (((CfgWfMailAddressInfo)mailAddressInfoObj).strEmailAddress.IndexOf(",") != -1)
                {
                    // "," が存在した場合
                    return false;
                }
            }
            return true;

        }

        #endregion

        #endregion

        #region 公開ユーティリティ

        /// <summary>
        /// プロファイルフォルダパスの取得<br/>
        /// Acquisition of profile folder path
        /// </summary>
        /// <returns>フォルダパス(取得できない場合は空文字)</returns>
        public string GetProfileFolderPath()
        {
            // Returns an empty string on every failure; exceptions, including a missing
            // ConfigManagementMode value, are swallowed.
            string strFolderPath = string.Empty;
            StringBuilder sbFolderPath = new StringBuilder();
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                if (regKey == null)
                {
                    return strFolderPath;
                }

                uint uiConfigMode;
                if (!uint.TryParse(regKey.GetValue(cstrRegValConfigManagementMode).ToString(), out uiConfigMode))
                {
                    return strFolderPath;
                }

                // Config mode 0 gives roaming ApplicationData plus cstrApplicationPath. A mode
                // equal to RegistryValue.InstallMode_Workgroup gives CommonApplicationData plus
                // the same path. Any other mode returns empty.
                if (uiConfigMode == 0)
                {
                    sbFolderPath.Append(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                    sbFolderPath.Append(cstrApplicationPath);
                    strFolderPath = sbFolderPath.ToString();
                }
                else if ((RegistryValue)uiConfigMode == RegistryValue.InstallMode_Workgroup)
                {
                    sbFolderPath.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    sbFolderPath.Append(cstrApplicationPath);
                    strFolderPath = sbFolderPath.ToString();
                }
            }
            catch (Exception)
            {
            }
            return strFolderPath;
        }

        /// <summary>
        /// プロファイルの保存<br/>
        /// Save of profile
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public bool Save()
        {
            iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameSave, cstrInfoMethodStart);

            // Returns false without logging when no profile is loaded, for example before
            // Initialize or after Terminate.
            if (odProfileData == null)
            {
                return false;
            }

            // Writes the current in-memory profile as is; unlike the setters it raises no event.
            OptionXml optxConfig = new OptionXml(strProfileName_);
            //OptionMgrのファイルの書込み
            if (!optxConfig.FileSave(odProfileData.XML))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSave, cstrErrorFailedFileSave);
                return false;
            }

            iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameSave, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// 指定XPathのフォルダ一覧の取得(パスワードは復号する)<br/>
        /// Acquisition of folder list at the given XPath (passwords are decrypted)
        /// </summary>
        /// <param name="odProfileData">XMLデータ</param>
        /// <param name="clsArray">CfgFdFolderの一覧</param>
        /// <param name="strFdFolderListXPath">フォルダ一覧のXPath</param>
        /// <returns>retSuccess:成功 retError:失敗</returns>
        public Return GetCfgFdFolderListXml(XmlData odProfileData, out ArrayList clsArray, string strFdFolderListXPath)
        {
            // The parameter hides the odProfileData property, so the given document is read, not
            // the one this instance loaded.
            if (odProfileData == null)
            {
                clsArray = null;
                return Return.retError;
            }

            XmlNodeList xNodeList = odProfileData.getXmlNodes(strFdFolderListXPath);
            if (xNodeList == null)
            {
                clsArray = null;
                return Return.retError;
            }

            // clsArray is assigned before the loop. If a password fails to decrypt, the method
            // returns retError with the folders collected so far still in the list.
            clsArray = new ArrayList();
            foreach (XmlNode xNode in xNodeList)
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xNode.OuterXml);
                CfgFdFolder clsFolder = new CfgFdFolder(xDoc);
                // Only non-empty passwords are decrypted, and only in the copies; the source
                // document keeps the encrypted text.
                if (!string.IsNullOrEmpty(clsFolder.strPassword))
                {
                    Cryptogram clsCryptogram = new Cryptogram();
                    string strDecrypted;
                    if (!clsCryptogram.ExecDecrypt(clsFolder.strPassword, out strDecrypted))
                    {
                        return Return.retError;
                    }
                    clsFolder.strPassword = strDecrypted;
                }
                clsArray.Add(clsFolder);
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// 実行ユーザが管理者か否か<br/>
        /// Whether the current user is an administrator
        /// </summary>
        public static bool IsAnAdministrator()
        {
            // Same role check as CheckAuthority, but without its exception handler.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        #endregion

        #region 初期化処理(内部)

        /// <summary>
        /// OdSystemInfoの作成<br/>
        /// Creation of OdSystemInfo
        /// </summary>
        private bool CreateOdSystemInfo()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameCreateOdSystemInfo, cstrInfoMethodStart);

            // Language is always "ENU" and uiOption always 0 here; only install mode and OLE type
            // come from the registry.
            uint uiInstallMode = 0;
            uint uiOLEType = 0;
            uint uiOption = 0;
            string strLanguage = "ENU";

            try
            {
                // MT instances need no system info; true is returned without creating or updating
                // _odSystemInfo.
                if (emSysMode_ == ModuleType.typeMT)
                {
                    return true;
                }

                RegistryKey regInstall = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                if (regInstall == null)
                {
                    return false;
                }

                object objInstallMode = regInstall.GetValue(cstrRegValInstallMode);
                if (objInstallMode == null)
                {
                    return false;
                }
                // InstallMode must exist and parse as an unsigned integer, otherwise Initialize
                // fails.
                if (!uint.TryParse(objInstallMode.ToString(), out uiInstallMode))
                {
                    return false;
                }

                RegistryKey regOLE = Registry.CurrentUser.OpenSubKey(cstrRegKeyDSSOLE);
                if (regOLE == null)
                {
                    // On the first run the per-user OLE key is created with OLEType written as
                    // OLEType_Linked, and uiOLEType is set to 2 directly instead of being read
                    // back.
                    regOLE = Registry.CurrentUser.CreateSubKey(cstrRegKeyDSSOLE, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (regOLE == null)
                    {
                        return false;
                    }
                    regOLE.SetValue(cstrRegValOLEType, RegistryValue.OLEType_Linked, RegistryValueKind.DWord);
                    regOLE.Close();
                    uiOLEType = 2;
                }
                else
                {
                    object objOLEType = regOLE.GetValue(cstrRegValOLEType);
                    if (objOLEType == null)
                    {
                        return false;
                    }
                    if (!uint.TryParse(objOLEType.ToString(), out uiOLEType))
                    {
                        return false;
                    }
                }

                // Created once; a later Initialize keeps the first install mode but refreshes
                // uiOLE and strLanguage below.
                if (_odSystemInfo == null)
                {
                    _odSystemInfo = new OdSystemInfo(uiInstallMode, uiOption);
                }

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameCreateOdSystemInfo, cstrInfoMethodEnd);

                _odSystemInfo.uiOLE = uiOLEType;
                _odSystemInfo.strLanguage = strLanguage;
                return true;
            }
            catch (Exception exp)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameCreateOdSystemInfo, cstrFatalCreateOdSystemInfo, exp);
                return false;
            }
        }

        /// <summary>
        /// ノードがグループ/固定でロックされているか否か<br/>
        /// Whether the node is locked by group or fixed attribute
        /// </summary>
        private bool IsLockedXmlNode(XmlNode xNode)
        {
            // A node is locked when its group or fixed attribute exists and is non-empty; a null
            // node counts as unlocked.
            if (xNode == null)
            {
                return false;
            }

            XmlAttribute xAttrGroup = xNode.Attributes["group"];
            XmlAttribute xAttrFixed = xNode.Attributes["fixed"];
            string strGroup = xAttrGroup != null ? xAttrGroup.Value : string.Empty;
            string strFixed = xAttrFixed != null ? xAttrFixed.Value : string.Empty;
            if (!string.IsNullOrEmpty(strGroup) || !string.IsNullOrEmpty(strFixed))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プロファイルのバージョンアップ<br/>
        /// Upgrade of the profile version
        /// </summary>
        private Return UpdateProfile(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, "UpdateProfile", cstrInfoMethodStart);

            if (odProfile == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "UpdateProfile", cstrErrorNullodProfileData);
                return Return.retError;
            }
            if (odDefault == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "UpdateProfile", cstrErrorNullodProfileData);
                return Return.retError;
            }

            string strVersion = string.Empty;
            // The stored profile version decides where the upgrade chain starts; an unreadable
            // version fails the upgrade.
            if (GetProfileVersion(odProfile, out strVersion) != Return.retSuccess)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "UpdateProfile", cstrErrorNullxNode);
                return Return.retError;
            }

            OdDefaultData odUpdateDefault = LoadR6DefaultConfigFile();
            if (odUpdateDefault == null && int.Parse(strVersion.Split('.')[0]) < 7)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "UpdateProfile", cstrErrorNullodProfileData);
                return Return.retError;
            }

            OdDefaultData odR7Default = LoadR7DefaultConfigFile();
            if (odR7Default == null && int.Parse(strVersion.Split('.')[0]) < 8)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "UpdateProfile", cstrErrorNullodProfileData);
                return Return.retError;
            }

            // Each step receives strVersion by ref and must advance it, or the same case would
            // repeat forever. The loop ends at an unknown version or at the first failure.
            Return ret = Return.retError;
            bool bContinue = true;
            while (bContinue)
            {
                // A profile already at the newest version hits default on the first pass, so ret
                // stays retError; UpdateConfigFile treats that as "no upgrade" and does not save.
                switch (strVersion)
                {
                    case "0.0.1":
                        ret = UpdateConfigFile_0_0_1(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.1.0":
                        ret = UpdateConfigFile_1_0_1_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.2.0":
                        ret = UpdateConfigFile_1_0_2_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.3.0":
                        ret = UpdateConfigFile_1_0_3_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.4.0":
                        ret = UpdateConfigFile_1_0_4_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.5.0":
                        ret = UpdateConfigFile_1_0_5_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.6.0":
                        ret = UpdateConfigFile_1_0_6_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.8.0":
                        ret = UpdateConfigFile_1_0_8_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.9.0":
                        ret = UpdateConfigFile_1_0_9_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.10.0":
                        ret = UpdateConfigFile_1_0_10_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.10.1":
                        ret = UpdateConfigFile_1_0_10_1(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.11.0":
                        ret = UpdateConfigFile_1_0_11_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.12.0":
                        ret = UpdateConfigFile_1_0_12_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "1.0.13.0":
                        ret = UpdateConfigFile_1_0_13_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.0.0.0":
                        ret = UpdateConfigFile_6_0_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.0.0.1":
                        ret = UpdateConfigFile_6_0_0_1(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.0.0.2":
                        ret = UpdateConfigFile_6_0_0_2(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.1.0.0":
                        ret = UpdateConfigFile_6_1_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.2.0.0":
                        ret = UpdateConfigFile_6_2_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.2.2.0":
                        ret = UpdateConfigFile_6_2_2_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.3.0.0":
                        ret = UpdateConfigFile_6_3_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "6.4.0.0":
                        odUpdateDefault = odR7Default;
                        ret = UpdateConfigFile_6_4_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case ProfileVersion_6_4_0_1:
                        odUpdateDefault = odR7Default;
                        ret = UpdateConfigFile_6_4_0_1(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "7.0.0.0":
                        odUpdateDefault = odR7Default;
                        ret = UpdateConfigFile_7_0_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case ProfileVersion_7_0_0_1:
                        odUpdateDefault = odDefault;
                        ret = UpdateConfigFile_7_0_0_1(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case "8.0.0.0":
                        odUpdateDefault = odDefault;
                        ret = UpdateConfigFile_8_0_0_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    case ProfileVersion_8_0_3_0:
                        odUpdateDefault = odDefault;
                        ret = UpdateConfigFile_8_0_3_0(ref strVersion, ref odProfile, odUpdateDefault);
                        break;
                    default:
                        bContinue = false;
                        break;
                }

                if (ret != Return.retSuccess)
                {
                    bContinue = false;
                }
            }

            iDssLog_.Debug(cstrClassNameOptionManager, "UpdateProfile", cstrInfoMethodEnd);
            // Returns the last step's result: success only when at least one step ran and every
            // step succeeded.
            return ret;
        }

        /// <summary>
        /// 設定ファイルの更新<br/>
        /// Update of config file
        /// </summary>
        /// <param name="isExecutedUpdate">更新を実行したか否か</param>
        private bool UpdateConfigFile(out bool isExecutedUpdate)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameUpdateConfigFile, cstrInfoMethodStart);

            isExecutedUpdate = false;
            // Saves only when UpdateProfile reports success. An already-current profile or a
            // failed step saves nothing, and both still return true.
            if (UpdateProfile(ref odProfileData, odDefaultData) == Return.retSuccess)
            {
                isExecutedUpdate = true;
                OptionXml optxConfig = new OptionXml(strProfileName_);
                if (!optxConfig.FileSave(odProfileData.XML))
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameUpdateConfigFile, cstrErrorFailedFileSave);
                    return false;
                }
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameUpdateConfigFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// Preferenceファイルの更新<br/>
        /// Update of preference file
        /// </summary>
        private bool UpdatePreferenceFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameUpdatePrefernceFile, cstrInfoMethodStart);

            // Both the user and default preference documents must already be loaded; Initialize
            // ensures this by applying them first.
            if (odAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameUpdatePrefernceFile, cstrErrorNullodProfileData);
                return false;
            }
            if (odDefaultAppliData == null)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameUpdatePrefernceFile, cstrErrorNullodProfileData);
                return false;
            }

            string strVersion = string.Empty;
            if (GetPreferenceVersion(out strVersion) != Return.retSuccess)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameUpdatePrefernceFile, cstrErrorNullxNode);
                return false;
            }

            Return ret = Return.retError;
            bool bContinue = true;
            while (bContinue)
            {
                switch (strVersion)
                {
                    // A preference file with an empty version string starts the chain at
                    // UpdatePreferenceFile_0.
                    case "":
                        ret = UpdatePreferenceFile_0(ref strVersion);
                        break;
                    case "1.0.3.0":
                        ret = UpdatePreferenceFile_1_0_3_0(ref strVersion);
                        break;
                    case "1.0.5.0":
                        ret = UpdatePreferenceFile_1_0_5_0(ref strVersion);
                        break;
                    case "6.0.0.0":
                        ret = UpdatePreferenceFile_6_0_0_0(ref strVersion);
                        break;
                    case "6.0.0.1":
                        ret = UpdatePreferenceFile_6_0_0_1(ref strVersion);
                        break;
                    case "6.1.0.0":
                        ret = UpdatePreferenceFile_6_1_0_0(ref strVersion);
                        break;
                    case "6.2.0.0":
                        ret = UpdatePreferenceFile_6_2_0_0(ref strVersion);
                        break;
                    case "6.3.0.0":
                        ret = UpdatePreferenceFile_6_3_0_0(ref strVersion);
                        break;
                    case "6.4.0.0":
                        ret = UpdatePreferenceFile_6_4_0_0(ref strVersion);
                        break;
                    case "7.0.0.0":
                        ret = UpdatePreferenceFile_7_0_0_0(ref strVersion);
                        break;
                    case PreferenceVersion_7_4_0_0:
                        ret = UpdatePreferenceFile_7_4_0_0(ref strVersion);
                        break;
                    default:
                        bContinue = false;
                        break;
                }

                if (ret != Return.retSuccess)
                {
                    bContinue = false;
                }
            }

            // Same rule as the profile chain: the file is saved only when the chain ran and every
            // step succeeded, so an already-current file is not rewritten.
            if (ret == Return.retSuccess)
            {
                OptionXml optxAppliData = new OptionXml(_strUserFileName);
                if (!optxAppliData.FileSave(odAppliData.XML))
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameUpdatePrefernceFile, cstrErrorFailedFileSave);
                    return false;
                }
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameUpdatePrefernceFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// プロファイルへの書込み可否チェック(リトライ付き)<br/>
        /// Check whether the profile can be opened for writing (with retry)
        /// </summary>
        private bool WriteCheck(string profileName)
        {
            // Only DM and TM probe the file; other modes count as writable.
            if (emSysMode_ != ModuleType.typeDM && emSysMode_ != ModuleType.typeTM)
            {
                return true;
            }

            // Up to 20 attempts, sleeping 200 ms after each failure, so about 4 seconds in the
            // worst case. File.OpenWrite creates the file when it does not exist.
            for (int iTry = 1; iTry <= 20; iTry++)
            {
                try
                {
                    File.OpenWrite(profileName).Close();
                    return true;
                }
                catch (Exception exp)
                {
                    string strMessage = string.Format("ファイルオープンに失敗 : {0}", profileName);
                    iDssLog_.Error(cstrClassNameOptionManager, "WriteCheck", strMessage, exp);
                    iDssLog_.Info(cstrClassNameOptionManager, "WriteCheck", "残りTry回数 : {0}", 20 - iTry);
                }
                Thread.Sleep(200);
            }

            iDssLog_.Error(cstrClassNameOptionManager, "WriteCheck", "ファイルオープンに失敗しました: {0}", profileName);
            return false;
        }

        /// <summary>
        /// 選択された設定ファイルの読込み<br/>
        /// Load of the selected config file
        /// </summary>
        private bool LoadConfigFile()
        {
            // Once a check has failed, writeOpenFileSuccess stays false and later loads skip the
            // probe.
            if (writeOpenFileSuccess)
            {
                writeOpenFileSuccess = WriteCheck(strProfileName_);
            }

            // Clears read-only and other attributes so later saves can overwrite the file. This
            // throws if strProfileName_ points at a missing file.
            File.SetAttributes(strProfileName_, FileAttributes.Normal);
            OptionXml optxConfig = new OptionXml(strProfileName_);
            XmlDocument xdocConfig = new XmlDocument();
            // LoadUserProfile may replace the file with its backup or the default before returning
            // the loaded document.
            if (!LoadUserProfile(ref optxConfig, ref xdocConfig))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedFileLoad);
                return false;
            }

            // Created only when still null. On a second Initialize the earlier document stays and
            // the document just loaded is discarded.
            if (odProfileData == null)
            {
                odProfileData = new OdProfileData(xdocConfig);
            }

            CfgIdAuthorIdentifier clsAuthorIdentifier;
            if (GetCfgIdAuthorIdentifier(out clsAuthorIdentifier) != Return.retSuccess)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrErrorFailedGetCfgIdAuthorIdentifier);
            }

            CfgIdTranscriptionistIdentifier clsTranscIdentifier;
            if (GetCfgIdTranscriptionistIdentifier(out clsTranscIdentifier) != Return.retSuccess)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrErrorFailedGetCfgIdTranscriptionistIdentifier);
            }

            // First-start detection: the current module's identifier still has uiEnable 0 and this
            // is not a notification instance.
            if (clsAuthorIdentifier != null && clsTranscIdentifier != null)
            {
                // 初回起動時はインストール言語を反映する
                if ((clsAuthorIdentifier.uiEnable == 0 && emSysMode_ == ModuleType.typeDM && !_bNotification)
                    || (clsTranscIdentifier.uiEnable == 0 && emSysMode_ == ModuleType.typeTM && !_bNotification))
                {
                    string strLanguage = "ENU";
                    try
                    {
                        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                        if (regKey != null)
                        {
                            // A missing Language value throws at ToString, which the catch turns
                            // into a Fatal log and a false return.
                            strLanguage = regKey.GetValue(cstrRegValLanguage).ToString();
                            if (strLanguage == null || strLanguage == "")
                            {
                                strLanguage = "ENU";
                            }

                            CfgUsGeneral clsGeneral;
                            if (GetCfgUsGeneral(out clsGeneral) == Return.retSuccess)
                            {
                                // Stored through SetCfgUsGeneral, which writes the profile file
                                // immediately.
                                clsGeneral.strLanguageSelectionLanguage = strLanguage;
                                SetCfgUsGeneral(clsGeneral);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrRegValLanguage);
                        return false;
                    }
                }
            }

            // InitIdentifierData then enables the identifier and stores the login name, so the
            // first-start branch above runs only once per profile.
            if (!_bNotification && !InitIdentifierData())
            {
                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorInitIdentifierData);
                _emInitializeState = Return.retError;
                return false;
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrInfoMethodEnd);
            _emInitializeState = Return.retSuccess;
            return true;
        }

        /// <summary>
        /// オプション設定ファイルの反映<br/>
        /// Reflection of option config file
        /// </summary>
        private bool ApplyConfigFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrInfoMethodStart);

            // Sets the management type used by the selection branches, Terminate, Dir2Alias and
            // the feedback helpers.
            if (!GetSystemManagementType(out _emSystemManagementType))
            {
                return false;
            }

            if (_emSystemManagementType == SystemManagementType.StandaloneSystemIndividual
                || _emSystemManagementType == SystemManagementType.WorkgroupSystemIndividual)
            {
                // Individual modes try, in order: a newer CustomConfig.xml, the existing per-user
                // file, then a copy of the default. The first to succeed sets strProfileName_.
                if (!SelectCustomConfigFile(GetUserLocalConfigFilePath())
                    && !SelectUserLocalConfigFile()
                    && !SelectDefaultConfigFile(GetUserLocalConfigFilePath()))
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedSelectDefaultConfigFile);
                    return false;
                }
            }
            else if (_emSystemManagementType == SystemManagementType.StandaloneSystemAllUser
                || _emSystemManagementType == SystemManagementType.WorkgroupSystemAllUser)
            {
                // All-user modes use the same order with the per-machine file, named after the
                // machine, in common application data.
                if (!SelectCustomConfigFile(GetAllUserLocalConfigFilePath())
                    && !SelectAllUserLocalConfigFile()
                    && !SelectDefaultConfigFile(GetAllUserLocalConfigFilePath()))
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedSelectDefaultConfigFile);
                    return false;
                }
            }
            else if (_emSystemManagementType == SystemManagementType.SCPManagement)
            {
                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, "SCP Mode");
                // SCP mode never applies CustomConfig.xml, and the result is ignored;
                // LoadConfigFile then works with whatever strProfileName_ holds.
                ApplyLocalConfigFile();
            }
            else if (_emSystemManagementType == SystemManagementType.None)
            {
                // None is also what GetSystemManagementType returns for registry combinations it
                // does not map.
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorInvalidemSystemManagementType);
                return false;
            }

            return LoadConfigFile();
        }

        /// <summary>
        /// ローカル設定ファイルの選択<br/>
        /// Selection of local config file
        /// </summary>
        private bool ApplyLocalConfigFile()
        {
            // Used only for SCP: the per-user file, or else a copy of the default, with no
            // custom-config step.
            string strConfigFilePath = GetUserLocalConfigFilePath();
            if (SelectUserLocalConfigFile() || SelectDefaultConfigFile(strConfigFilePath))
            {
                return true;
            }

            iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedSelectDefaultConfigFile);
            return false;
        }

        /// <summary>
        /// ファイルのコピー(移動)<br/>
        /// Copy (or move) of a file
        /// </summary>
        private bool MyFileCopy(string strSrcFileName, string strDestination, bool move)
        {
            // Overwrites the destination. Returns false when the source is missing or anything
            // throws; with move set, the source is deleted only after the copy succeeded.
            try
            {
                if (!File.Exists(strSrcFileName))
                {
                    return false;
                }
                File.Copy(strSrcFileName, strDestination, true);
                if (move)
                {
                    File.Delete(strSrcFileName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool SetUserProfileStatus(OpenProfileStatusCode status, string strFilePath)
        {
            lock (ProfileStatusSync)
            {
                // Compares enum values: a status not lower than the current one replaces it and
                // its path, so a later and more serious result is the one reported.
                if (_openUserProfileStatus <= status)
                {
                    _openUserProfileStatus = status;
                    _strProfileErrorPath = strFilePath;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 利用者プロファイルの読込み(バックアップ、デフォルトへのフォールバック付き)<br/>
        /// Load of user profile (with fallback to backup and default)
        /// </summary>
        private bool LoadUserProfile(ref OptionXml optxConfig, ref XmlDocument xdocConfig)
        {
            // An error marker left by the previous run is renamed to its done name and reported
            // once as LASTTIME_SETTINGWASFAILED.
            if (MyFileCopy(optxConfig.strErrorFilePath, optxConfig.strErrorFilePathMesDone, true))
            {
                SetUserProfileStatus(OpenProfileStatusCode.LASTTIME_SETTINGWASFAILED, optxConfig.strErrorFilePathMesDone);
            }

            if (optxConfig.FileLoad(out xdocConfig))
            {
                return true;
            }

            // Before recovering, the unreadable file is copied to the second error name so its
            // content is kept for inspection.
            string strErrorFile = optxConfig.strFilePath + optxConfig.strErrorExtension2;
            MyFileCopy(optxConfig.strFilePath, strErrorFile, false);

            string strBackupFile = optxConfig.strFilePath + optxConfig.strBackupExtension;
            // The backup is copied over the main file and loaded from there, so a successful
            // recovery also repairs the main file.
            if (MyFileCopy(strBackupFile, optxConfig.strFilePath, false) && optxConfig.FileLoad(out xdocConfig))
            {
                SetUserProfileStatus(OpenProfileStatusCode.LOAD_BACKUPFILE, strErrorFile);
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedFileLoadUseBackup);
                return true;
            }

            // Last resort: the module's default config overwrites the user's profile, which then
            // counts as coming from the default file.
            if (MyFileCopy(GetDefaultConfigFilePath(), optxConfig.strFilePath, false) && optxConfig.FileLoad(out xdocConfig))
            {
                _emUseConfigFile = UseConfigFile.Default;
                SetUserProfileStatus(OpenProfileStatusCode.LOAD_DEFAULTFILE, strErrorFile);
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedFileLoadUseDefault);
                return true;
            }

            // All three sources failed; the status is recorded with no path and Initialize fails.
            SetUserProfileStatus(OpenProfileStatusCode.LOAD_FAIL, null);
            iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyConfigFile, cstrErrorFailedFileLoadAllFailed);
            return false;
        }

        /// <summary>
        /// Preferenceファイルの反映<br/>
        /// Reflection of preference file
        /// </summary>
        private bool ApplyPreferenceFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrInfoMethodStart);

            // A missing Preference.xml is created from the default once; a copy failure fails
            // Initialize.
            if (!File.Exists(GetPreferenceFilePath()))
            {
                try
                {
                    File.Copy(GetDefaultPreferenceFilePath(), GetPreferenceFilePath());
                }
                catch (Exception)
                {
                    iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrFatalFileCopy);
                    return false;
                }
            }

            // Records the path that the Usr* setters and UpdatePreferenceFile will save to.
            _strUserFileName = GetPreferenceFilePath();
            File.SetAttributes(_strUserFileName, FileAttributes.Normal);
            OptionXml optxPrefer = new OptionXml(_strUserFileName);
            XmlDocument xdocPrefer = new XmlDocument();
            if (!LoadUserPreference(ref optxPrefer, ref xdocPrefer))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrErrorFailedFileLoad);
                return false;
            }

            // As with the profile, an existing odAppliData is kept on repeated calls and the newly
            // loaded document is discarded.
            if (odAppliData == null)
            {
                odAppliData = new OdAppliData(xdocPrefer);
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// Preferenceファイルのみの反映<br/>
        /// Reflection of only the preference file
        /// </summary>
        private bool MinimumApplyPreferenceFile()
        {
            string strPreferenceFile = GetPreferenceFilePath();
            // The minimal path does not create the file; a missing Preference.xml simply returns
            // false.
            if (!File.Exists(strPreferenceFile))
            {
                return false;
            }

            File.SetAttributes(strPreferenceFile, FileAttributes.Normal);
            OptionXml optxPrefer = new OptionXml(strPreferenceFile);
            XmlDocument xdocPrefer = new XmlDocument();
            if (!LoadUserPreference(ref optxPrefer, ref xdocPrefer))
            {
                return false;
            }

            if (odAppliData == null)
            {
                odAppliData = new OdAppliData(xdocPrefer);
            }
            return true;
        }

        private bool SetUserPreferenceStatus(OpenProfileStatusCode status, string strFilePath)
        {
            lock (PreferenceStatusSync)
            {
                // Same severity rule as SetUserProfileStatus, applied to the shared preference
                // status under PreferenceStatusSync.
                if (_openUserPreferenceStatus <= status)
                {
                    _openUserPreferenceStatus = status;
                    _strPreferenceErrorPath = strFilePath;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 利用者Preferenceの読込み(バックアップ、デフォルトへのフォールバック付き)<br/>
        /// Load of user preference (with fallback to backup and default)
        /// </summary>
        private bool LoadUserPreference(ref OptionXml optxPrefer, ref XmlDocument xdocPrefer)
        {
            // Mirrors LoadUserProfile: the error marker is reported, then the main file, backup
            // and default are tried in turn. It does not change _emUseConfigFile.
            if (MyFileCopy(optxPrefer.strErrorFilePath, optxPrefer.strErrorFilePathMesDone, true))
            {
                SetUserPreferenceStatus(OpenProfileStatusCode.LASTTIME_SETTINGWASFAILED, optxPrefer.strErrorFilePathMesDone);
            }

            if (optxPrefer.FileLoad(out xdocPrefer))
            {
                return true;
            }

            string strErrorFile = optxPrefer.strFilePath + optxPrefer.strErrorExtension2;
            MyFileCopy(optxPrefer.strFilePath, strErrorFile, false);

            string strBackupFile = optxPrefer.strFilePath + optxPrefer.strBackupExtension;
            if (MyFileCopy(strBackupFile, optxPrefer.strFilePath, false) && optxPrefer.FileLoad(out xdocPrefer))
            {
                SetUserPreferenceStatus(OpenProfileStatusCode.LOAD_BACKUPFILE, strErrorFile);
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrErrorFailedFileLoadUseBackup);
                return true;
            }

            if (MyFileCopy(GetDefaultPreferenceFilePath(), optxPrefer.strFilePath, false) && optxPrefer.FileLoad(out xdocPrefer))
            {
                SetUserPreferenceStatus(OpenProfileStatusCode.LOAD_DEFAULTFILE, strErrorFile);
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrErrorFailedFileLoadUseDefault);
                return true;
            }

            SetUserPreferenceStatus(OpenProfileStatusCode.LOAD_FAIL, null);
            iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyPreferenceFile, cstrErrorFailedFileLoadAllFailed);
            return false;
        }

        /// <summary>
        /// デフォルト設定ファイルの反映<br/>
        /// Reflection of default config file
        /// </summary>
        private bool ApplyDefaultConfigFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyDefaultConfigFile, cstrInfoMethodStart);

            // An empty path, which GetDefaultConfigFilePath returns on any registry problem, also
            // fails here.
            if (!File.Exists(GetDefaultConfigFilePath()))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyDefaultConfigFile, cstrErrorFileNotExists);
                return false;
            }

            // SCP notification instances do not load the default document; odDefaultData is left
            // as it was.
            if (_emSystemManagementType == SystemManagementType.SCPManagement && _bNotification)
            {
                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyDefaultConfigFile, "SCPManagement - Not load default config.");
                return true;
            }

            OptionXml optxDefault = new OptionXml(GetDefaultConfigFilePath());
            XmlDocument xdocDefault = new XmlDocument();
            if (!optxDefault.FileLoad(out xdocDefault))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyDefaultConfigFile, cstrErrorFailedFileLoad);
                return false;
            }

            // Kept once loaded; later calls only check that the default file can still be read.
            if (odDefaultData == null)
            {
                odDefaultData = new OdDefaultData(xdocDefault);
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyDefaultConfigFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// R6用デフォルト設定ファイルの読込み<br/>
        /// Load of default config file for R6 update
        /// </summary>
        private OdDefaultData LoadR6DefaultConfigFile()
        {
            OdDefaultData odR6Default = null;

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameLoadR6DefaultConfigFile, cstrInfoMethodStart);

            // Returns null rather than failing; UpdateProfile decides whether the missing file
            // matters for the profile's version.
            if (!File.Exists(GetR6DefaultConfigFilePath()))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameLoadR6DefaultConfigFile, cstrErrorFileNotExists);
                return odR6Default;
            }

            OptionXml optxDefault = new OptionXml(GetR6DefaultConfigFilePath());
            XmlDocument xdocDefault = new XmlDocument();
            if (!optxDefault.FileLoad(out xdocDefault))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameLoadR6DefaultConfigFile, cstrErrorFailedFileLoad);
                return odR6Default;
            }

            if (odR6Default == null)
            {
                odR6Default = new OdDefaultData(xdocDefault);
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameLoadR6DefaultConfigFile, cstrInfoMethodEnd);
            return odR6Default;
        }

        /// <summary>
        /// R7用デフォルト設定ファイルの読込み<br/>
        /// Load of default config file for R7 update
        /// </summary>
        private OdDefaultData LoadR7DefaultConfigFile()
        {
            OdDefaultData odR7Default = null;

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameLoadR7DefaultConfigFile, cstrInfoMethodStart);

            // Same contract as the R6 loader: null when the file is missing or unreadable.
            if (!File.Exists(GetR7DefaultConfigFilePath()))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameLoadR7DefaultConfigFile, cstrErrorFileNotExists);
                return odR7Default;
            }

            OptionXml optxDefault = new OptionXml(GetR7DefaultConfigFilePath());
            XmlDocument xdocDefault = new XmlDocument();
            if (!optxDefault.FileLoad(out xdocDefault))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameLoadR7DefaultConfigFile, cstrErrorFailedFileLoad);
                return odR7Default;
            }

            if (odR7Default == null)
            {
                odR7Default = new OdDefaultData(xdocDefault);
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameLoadR7DefaultConfigFile, cstrInfoMethodEnd);
            return odR7Default;
        }

        /// <summary>
        /// デフォルトPreferenceファイルの反映<br/>
        /// Reflection of default preference file
        /// </summary>
        private bool ApplyDefaultPreferenceFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyDefaultPreferenceFile, cstrInfoMethodStart);

            // The default preference document is required; without it Initialize fails before the
            // user's preferences are read.
            if (!File.Exists(GetDefaultPreferenceFilePath()))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyDefaultPreferenceFile, cstrErrorFileNotExists);
                return false;
            }

            OptionXml optxDefault = new OptionXml(GetDefaultPreferenceFilePath());
            XmlDocument xdocDefault = new XmlDocument();
            if (!optxDefault.FileLoad(out xdocDefault))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameApplyDefaultPreferenceFile, cstrErrorFailedFileLoad);
                return false;
            }

            if (odDefaultAppliData == null)
            {
                odDefaultAppliData = new OdDefaultAppliData(xdocDefault);
            }

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameApplyDefaultPreferenceFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// システム管理種別の取得<br/>
        /// Acquisition of system management type
        /// </summary>
        protected bool GetSystemManagementType(out SystemManagementType emSysMgt)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetSystemManagementType, cstrInfoMethodStart);

            // Stays None whenever the method returns false or the registry values match no known
            // combination.
            emSysMgt = SystemManagementType.None;
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                if (regKey == null)
                {
                    return false;
                }

                uint uiInstallMode;
                // A missing value throws at ToString and is caught below, making the method return
                // false.
                if (!uint.TryParse(regKey.GetValue(cstrRegValInstallMode).ToString(), out uiInstallMode))
                {
                    return false;
                }

                uint uiConfigMode;
                if (!uint.TryParse(regKey.GetValue(cstrRegValConfigManagementMode).ToString(), out uiConfigMode))
                {
                    return false;
                }

                // Install mode 1 with config mode 20 gives SCP. Config mode 0 gives the individual
                // modes and 1 the all-user modes, standalone when install mode is 0 and workgroup
                // otherwise. Example: install 0 with config 20 maps to None but still returns
                // true.
                if (uiInstallMode == 1 && uiConfigMode == 20)
                {
                    emSysMgt = SystemManagementType.SCPManagement;
                }
                else if (uiConfigMode == 0)
                {
                    if (uiInstallMode == 0)
                    {
                        emSysMgt = SystemManagementType.StandaloneSystemIndividual;
                    }
                    else
                    {
                        emSysMgt = SystemManagementType.WorkgroupSystemIndividual;
                    }
                }
                else if (uiConfigMode == 1)
                {
                    if (uiInstallMode == 0)
                    {
                        emSysMgt = SystemManagementType.StandaloneSystemAllUser;
                    }
                    else
                    {
                        emSysMgt = SystemManagementType.WorkgroupSystemAllUser;
                    }
                }

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetSystemManagementType, cstrInfoMethodEnd);
                return true;
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetSystemManagementType, cstrFatalRegistry);
                return false;
            }
        }

        #endregion

        #region ファイルパス取得

        /// <summary>
        /// インストール先のファイルパスの組立て(DM/TM別)
        /// </summary>
        private string GetDefaultConfigFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetDefaultConfigFilePath, cstrInfoMethodStart);
            try
            {
                RegistryKey regKey = null;
                // Only DM and TM have an install key here; any other mode returns an empty path.
                if (emSysMode_ == ModuleType.typeDM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else if (emSysMode_ == ModuleType.typeTM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }
                if (regKey == null)
                {
                    return string.Empty;
                }

                // The path is built as Path + "\" + file name, so a Path value ending in a
                // backslash produces a doubled separator.
                string strInstallPath = (string)regKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    return string.Empty;
                }

                StringBuilder sbPath = new StringBuilder();
                sbPath.Append(strInstallPath);
                sbPath.Append("\\");
                sbPath.Append(cstrDefaultConfigFile);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetDefaultConfigFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetDefaultConfigFilePath, cstrFatalRegistry);
                return string.Empty;
            }
        }

        private string GetR6DefaultConfigFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetR6DefaultConfigFilePath, cstrInfoMethodStart);
            try
            {
                RegistryKey regKey = null;
                // Same registry lookup as GetDefaultConfigFilePath, but pointing at the R6 updater
                // defaults file.
                if (emSysMode_ == ModuleType.typeDM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else if (emSysMode_ == ModuleType.typeTM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }
                if (regKey == null)
                {
                    return string.Empty;
                }

                string strInstallPath = (string)regKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    return string.Empty;
                }

                StringBuilder sbPath = new StringBuilder();
                sbPath.Append(strInstallPath);
                sbPath.Append("\\");
                sbPath.Append(cstrR6DefaultConfigFile);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetR6DefaultConfigFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetR6DefaultConfigFilePath, cstrFatalRegistry);
                return string.Empty;
            }
        }

        private string GetR7DefaultConfigFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetR7DefaultConfigFilePath, cstrInfoMethodStart);
            try
            {
                RegistryKey regKey = null;
                // Same registry lookup, pointing at the R7 updater defaults file.
                if (emSysMode_ == ModuleType.typeDM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else if (emSysMode_ == ModuleType.typeTM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }
                if (regKey == null)
                {
                    return string.Empty;
                }

                string strInstallPath = (string)regKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    return string.Empty;
                }

                StringBuilder sbPath = new StringBuilder();
                sbPath.Append(strInstallPath);
                sbPath.Append("\\");
                sbPath.Append(cstrR7DefaultConfigFile);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetR7DefaultConfigFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetR7DefaultConfigFilePath, cstrFatalRegistry);
                return string.Empty;
            }
        }

        /// <summary>
        /// ログインユーザ用設定ファイルパスの取得<br/>
        /// Acquisition of config file path for the login user
        /// </summary>
        private string GetUserLocalConfigFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUserLocalConfigFilePath, cstrInfoMethodStart);
            try
            {
                StringBuilder sbPath = new StringBuilder();
                // Creates the roaming profile folder if needed, then appends the Windows user name
                // and .xml. Example: user U gives <roaming base>\U.xml.
                sbPath.Append(GetMinozaProfileBasePath(cstrProfileLocationFolderName));
                if (!Directory.Exists(sbPath.ToString()))
                {
                    Directory.CreateDirectory(sbPath.ToString());
                }
                sbPath.Append(Environment.UserName);
                sbPath.Append(cstrExtension);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetUserLocalConfigFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetUserLocalConfigFilePath, cstrFatalCfgAccess);
                return string.Empty;
            }
        }

        /// <summary>
        /// 通知情報用設定ファイルパスの取得<br/>
        /// Acquisition of config file path for notification
        /// </summary>
        private string GetUserLocalConfigFilePathforNotfication()
        {
            try
            {
                StringBuilder sbPath = new StringBuilder();
                sbPath.Append(GetMinozaProfileBasePath(cstrProfileLocationFolderName));
                // Any mode other than DM is labeled TM. Unlike the per-user path, this does not
                // create the folder.
                string strModule = "TM";
                if (emSysMode_ == ModuleType.typeDM)
                {
                    strModule = "DM";
                }
                sbPath.Append(Environment.UserName);
                sbPath.Append(cstrNotifyConfigFormat);
                sbPath.Append(strModule);
                sbPath.Append(cstrExtension);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetUserLocalConfigFilePathforNotfication, cstrFatalCfgAccess);
                return string.Empty;
            }
        }

        /// <summary>
        /// 通知情報用に利用者設定をコピー(SCP管理時のみ)<br/>
        /// Copy of user config for notification (SCP management only)
        /// </summary>
        private void CopyUserLocalConfigforNotification()
        {
            // Runs only under SCP management. Every other mode logs at Fatal level and returns,
            // which ApplyCache triggers on each call.
            if (_emSystemManagementType != SystemManagementType.SCPManagement)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameCopyUserLocalConfigforNotification, cstrFatalCfgAccess);
                return;
            }

            string strNotifyConfig = GetUserLocalConfigFilePathforNotfication();
            try
            {
                // Overwrites the notification copy, so SCP notification instances read the
                // configuration as it stood at the last ApplyCache.
                File.Copy(GetUserLocalConfigFilePath(), strNotifyConfig, true);
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameCopyUserLocalConfigforNotification, cstrFatalCfgAccess);
            }
        }

        /// <summary>
        /// 全ユーザ共通設定ファイルパスの取得<br/>
        /// Acquisition of config file path shared by all users
        /// </summary>
        private string GetAllUserLocalConfigFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetAllUserLocalConfigFilePath, cstrInfoMethodStart);
            try
            {
                StringBuilder sbPath = new StringBuilder();
                // Common application data plus cstrApplicationPath plus the machine name: one file
                // shared by every user of the computer.
                sbPath.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                sbPath.Append(cstrApplicationPath);
                if (!Directory.Exists(sbPath.ToString()))
                {
                    Directory.CreateDirectory(sbPath.ToString());
                }
                sbPath.Append(Environment.MachineName);
                sbPath.Append(cstrExtension);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetAllUserLocalConfigFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetAllUserLocalConfigFilePath, cstrFatalCfgAccess);
                return string.Empty;
            }
        }

        /// <summary>
        /// カスタム設定ファイルパスの取得<br/>
        /// Acquisition of custom config file path
        /// </summary>
        private string GetCustomConfigFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetCustomConfigFilePath, cstrInfoMethodStart);
            try
            {
                RegistryKey regKey;
                // Any mode other than DM uses the transcription key. A missing key throws at
                // GetValue and is caught, returning empty.
                if (emSysMode_ == ModuleType.typeDM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }

                string strInstallPath = (string)regKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    return string.Empty;
                }

                StringBuilder sbPath = new StringBuilder();
                sbPath.Append(strInstallPath);
                sbPath.Append("\\");
                sbPath.Append(cstrCustomConfigFile);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetCustomConfigFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetCustomConfigFilePath, cstrFatalRegistry);
                return string.Empty;
            }
        }

        /// <summary>
        /// Preferenceファイルパスの取得<br/>
        /// Acquisition of preference file path
        /// </summary>
        private string GetPreferenceFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetPreferenceFilePath, cstrInfoMethodStart);
            try
            {
                StringBuilder sbPath = new StringBuilder();
                // The same roaming folder for both modules; DM and TM share one Preference.xml and
                // keep apart only through the module-typed nodes inside it.
                sbPath.Append(GetMinozaProfileBasePath(cstrProfileLocationFolderName));
                if (!Directory.Exists(sbPath.ToString()))
                {
                    Directory.CreateDirectory(sbPath.ToString());
                }
                sbPath.Append(cstrPreferenceFile);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetPreferenceFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameGetPreferenceFilePath, cstrFatalPreferenceAccess);
                return string.Empty;
            }
        }

        /// <summary>
        /// デフォルトPreferenceファイルパスの取得<br/>
        /// Acquisition of default preference file path
        /// </summary>
        private string GetDefaultPreferenceFilePath()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetDefaultPreferenceFilePath, cstrInfoMethodStart);
            try
            {
                RegistryKey regKey;
                if (emSysMode_ == ModuleType.typeDM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }

                string strInstallPath = (string)regKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    return string.Empty;
                }

                StringBuilder sbPath = new StringBuilder();
                sbPath.Append(strInstallPath);
                sbPath.Append("\\");
                sbPath.Append(cstrDefaultPreferenceFile);

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetDefaultPreferenceFilePath, cstrInfoMethodEnd);
                return sbPath.ToString();
            }
            catch (Exception)
            {
                // Failure is logged at Debug level here, unlike the other path helpers, which log
                // Fatal.
                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameGetDefaultPreferenceFilePath, cstrFatalPreferenceAccess);
                return string.Empty;
            }
        }

        #endregion

        #region ネットワーク接続

        /// <summary>
        /// ネットワークドライブへの接続(ログインダイアログ表示)<br/>
        /// Connection to a network share (shows login dialog)
        /// </summary>
        private void ShowLogin(string remotePath)
        {
            // An empty path is ignored; a trailing backslash is dropped below before connecting.
            if (remotePath.Length == 0)
            {
                return;
            }

            int iBufferSize = 64;
            uint uiResult = 0;
            uint uiFlags = CONNECT_INTERACTIVE;
            StringBuilder sbAccessName = new StringBuilder(iBufferSize);

            IOptionManager.NETRESOURCE netResource = new IOptionManager.NETRESOURCE();
            netResource.dwType = 1;
            netResource.lpLocalName = null;
            netResource.lpRemoteName = remotePath;
            if (remotePath[remotePath.Length - 1] == '\\')
            {
                netResource.lpRemoteName = remotePath.Substring(0, remotePath.Length - 1);
            }
            netResource.lpProvider = null;

            // Empty user name and password with CONNECT_INTERACTIVE let the system ask for
            // credentials; the result code is ignored.
            IOptionManager.WNetUseConnection(IntPtr.Zero, ref netResource, "", "", uiFlags, sbAccessName, ref iBufferSize, out uiResult);
        }

        /// <summary>
        /// ネットワークドライブのパスをUNCパスに変換<br/>
        /// Conversion of a mapped drive path to UNC path
        /// </summary>
        private string GetUri(string remotePath)
        {
            if (remotePath.Length == 0)
            {
                return "";
            }

            // The output starts as the input, so every failure path returns the path unchanged.
            StringBuilder sbUri = new StringBuilder(1024);
            sbUri.Append(remotePath);
            try
            {
                Uri uri = new Uri(remotePath);
                // Only a drive path with no host whose drive reports NoRootDirectory is
                // translated; anything else is returned as given.
                if (string.IsNullOrEmpty(uri.Host)
                    && new DriveInfo(uri.LocalPath.Substring(0, 1)).DriveType == DriveType.NoRootDirectory)
                {
                    uint uiLength = (uint)sbUri.Capacity;
                    // WNetGetConnection overwrites the buffer with the remote name for the drive
                    // letter. If it starts with "\\", the rest of the local path is appended.
                    // Example: Z:\dir\f with Z mapped to \\srv\share gives \\srv\share\dir\f.
                    IOptionManager.WNetGetConnection(uri.LocalPath.Substring(0, 2), sbUri, ref uiLength);
                    if (sbUri.ToString().Substring(0, 2) == "\\\\")
                    {
                        sbUri.Append(uri.LocalPath.Substring(2, uri.LocalPath.Length - 2));
                    }
                    else
                    {
                        iDssLog_.Fatal(cstrClassNameOptionManager, "ShowLogin", "WNetGetConnectionが失敗した。");
                        sbUri.Remove(0, sbUri.Length);
                        sbUri.Append(remotePath);
                    }
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, "ShowLogin", exp.Message);
            }
            return sbUri.ToString();
        }

        #endregion

        #region 設定ファイルの選択

        /// <summary>
        /// ログインユーザ用設定ファイルの選択<br/>
        /// Selection of config file for the login user
        /// </summary>
        private bool SelectUserLocalConfigFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectUserLocalConfigFile, cstrInfoMethodStart);

            string strConfigFile = GetUserLocalConfigFilePath();
            string strNotifyConfigFile = "";
            // Set optimistically and reset to None if the file turns out to be missing.
            _emUseConfigFile = UseConfigFile.LoginUser;

            if (_emSystemManagementType == SystemManagementType.SCPManagement)
            {
                if (emSysMode_ == ModuleType.typeDM || emSysMode_ == ModuleType.typeTM)
                {
                    // SCP notification instances prefer the notification copy when it exists, and
                    // otherwise fall back to the normal per-user file.
                    if (_bNotification)
                    {
                        strNotifyConfigFile = GetUserLocalConfigFilePathforNotfication();
                        if (File.Exists(strNotifyConfigFile))
                        {
                            strConfigFile = strNotifyConfigFile;
                        }
                    }
                }
            }

            if (!File.Exists(strConfigFile))
            {
                _emUseConfigFile = UseConfigFile.None;
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSelectUserLocalConfigFile, cstrErrorFileNotExists);
                return false;
            }

            // Assigned directly, bypassing the strProfileName property and its old-name tracking.
            strProfileName_ = strConfigFile;

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectUserLocalConfigFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// 全ユーザ共通設定ファイルの選択<br/>
        /// Selection of config file shared by all users
        /// </summary>
        private bool SelectAllUserLocalConfigFile()
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectAllUserLocalConfigFile, cstrInfoMethodStart);

            if (!File.Exists(GetAllUserLocalConfigFilePath()))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSelectAllUserLocalConfigFile, cstrErrorFileNotExists);
                return false;
            }

            // In the all-user modes, selecting the machine file marks the source as ComputerName.
            _emUseConfigFile = UseConfigFile.ComputerName;
            strProfileName_ = GetAllUserLocalConfigFilePath();

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectAllUserLocalConfigFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// デフォルト設定ファイルをコピーして選択<br/>
        /// Copy and selection of default config file
        /// </summary>
        private bool SelectDefaultConfigFile(string strConfigFilePath)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectDefaultConfigFile, cstrInfoMethodStart);

            if (!File.Exists(GetDefaultConfigFilePath()))
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSelectDefaultConfigFile, cstrErrorFileNotExists);
                return false;
            }

            try
            {
                // Copies without overwrite. ApplyConfigFile reaches this only after the local file
                // was found missing, so the destination normally does not exist yet.
                File.Copy(GetDefaultConfigFilePath(), strConfigFilePath);
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameSelectDefaultConfigFile, cstrFatalFileCopy);
                return false;
            }

            _emUseConfigFile = UseConfigFile.Default;
            strProfileName_ = strConfigFilePath;

            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectDefaultConfigFile, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// カスタム設定ファイルが前回反映より新しければコピーして選択<br/>
        /// Copy and selection of custom config file if newer than last applied
        /// </summary>
        private bool SelectCustomConfigFile(string strConfigFilePath)
        {
            iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrInfoMethodStart);
            try
            {
                // No CustomConfig.xml is the normal case and is logged only at Info level.
                if (!File.Exists(GetCustomConfigFilePath()))
                {
                    iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrErrorFileNotExists);
                    return false;
                }

                DateTime dtCustomConfig = File.GetLastWriteTime(GetCustomConfigFilePath());

                RegistryKey regKey;
                // CreateSubKey opens the key or creates it. The HKEY_LOCAL_MACHINE branch for
                // all-user modes may throw without enough rights, and that is caught at the
                // bottom.
                if (_emSystemManagementType == SystemManagementType.StandaloneSystemIndividual
                    || _emSystemManagementType == SystemManagementType.WorkgroupSystemIndividual)
                {
                    regKey = Registry.CurrentUser.CreateSubKey(cstrHKCURegKeyDSSPlayerCustomConfig);
                }
                else if (_emSystemManagementType == SystemManagementType.StandaloneSystemAllUser
                    || _emSystemManagementType == SystemManagementType.WorkgroupSystemAllUser)
                {
                    regKey = Registry.LocalMachine.CreateSubKey(cstrHKLMRegKeyDSSPlayerCustomConfig);
                }
                else
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrErrorNotFoundRegistry);
                    return false;
                }

                if (regKey == null)
                {
                    return false;
                }

                object objApplyDate = regKey.GetValue(cstrRegValApplyDate);
                // With no recorded ApplyDate the custom file counts as new and is applied.
                if (objApplyDate != null)
                {
                    DateTime dtApplied = CnvStrToDtByCustomConfigApplyDate(objApplyDate.ToString());
                    // Proceeds only when the custom file's last-write time is later than the
                    // recorded date by at least one whole second.
                    if (!CompareCustomConfigApplyDate(dtApplied, dtCustomConfig))
                    {
                        return false;
                    }
                }

                if (_emSystemManagementType == SystemManagementType.StandaloneSystemAllUser
                    || _emSystemManagementType == SystemManagementType.WorkgroupSystemAllUser)
                {
                    // All-user modes require an administrator, because the copy overwrites the
                    // machine-wide file.
                    if (!CheckAuthority())
                    {
                        iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrErrorFailedCheckAuthority);
                        return false;
                    }
                }

                try
                {
                    File.Copy(GetCustomConfigFilePath(), strConfigFilePath, true);
                }
                catch (Exception)
                {
                    iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrFatalFileCopy);
                    return false;
                }

                // The custom file's timestamp is recorded, not the current time, so only a newer
                // custom file triggers another apply.
                string strApplyDate = CnvDtToStrByCustomConfigApplyDate(dtCustomConfig);
                regKey.SetValue(cstrRegValApplyDate, strApplyDate, RegistryValueKind.String);
                regKey.Close();

                _emUseConfigFile = UseConfigFile.Custom;
                strProfileName_ = strConfigFilePath;

                iDssLog_.Debug(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrInfoMethodEnd);
                return true;
            }
            catch (Exception)
            {
                iDssLog_.Fatal(cstrClassNameOptionManager, cstrMethodNameSelectCustomConfigFile, cstrFatalRegistry);
                return false;
            }
        }

        /// <summary>
        /// 管理者権限のチェック<br/>
        /// Check of administrator authority
        /// </summary>
        private bool CheckAuthority()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private DateTime CnvStrToDtByCustomConfigApplyDate(string strSrc)
        {
            try
            {
                // A null format provider means the current culture, but the quoted separators in
                // the format stay literal.
                return DateTime.ParseExact(strSrc, cstrCnvFormat, null);
            }
            catch (Exception)
            {
                // An unparsable string becomes DateTime.FromBinary(0), zero ticks, so any custom
                // file compares as newer.
                return DateTime.FromBinary(0L);
            }
        }

        private string CnvDtToStrByCustomConfigApplyDate(DateTime dtSrc)
        {
            try
            {
                return dtSrc.ToString(cstrCnvFormat);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 日時を秒単位で比較<br/>
        /// Comparison of date and time down to seconds
        /// </summary>
        /// <returns>1:dtSrcが新しい -1:dtDstが新しい 0:同じ</returns>
        private int CompareDateTime(DateTime dtSrc, DateTime dtDst)
        {
            // Compares field by field down to seconds, so milliseconds and DateTime.Kind are
            // ignored. Example: 10:00:05.900 and 10:00:05.100 compare as 0.
            if (dtSrc.Year > dtDst.Year) return 1;
            if (dtSrc.Year < dtDst.Year) return -1;
            if (dtSrc.Month > dtDst.Month) return 1;
            if (dtSrc.Month < dtDst.Month) return -1;
            if (dtSrc.Day > dtDst.Day) return 1;
            if (dtSrc.Day < dtDst.Day) return -1;
            if (dtSrc.Hour > dtDst.Hour) return 1;
            if (dtSrc.Hour < dtDst.Hour) return -1;
            if (dtSrc.Minute > dtDst.Minute) return 1;
            if (dtSrc.Minute < dtDst.Minute) return -1;
            if (dtSrc.Second > dtDst.Second) return 1;
            if (dtSrc.Second < dtDst.Second) return -1;
            return 0;
        }

        /// <summary>
        /// カスタム設定ファイルが前回反映日時より新しいか否か<br/>
        /// Whether the custom config file is newer than the last applied date
        /// </summary>
        private bool CompareCustomConfigApplyDate(DateTime dtSrc, DateTime dtDst)
        {
            try
            {
                // True only when the applied date is strictly earlier than the file date at second
                // precision; an equal or later date means already applied.
                if (CompareDateTime(dtSrc, dtDst) >= 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region フォルダ属性、識別情報

        /// <summary>
        /// フォルダ属性ファイルの書込み(DMのみ)<br/>
        /// Writing of folder attribute file (DM only)
        /// </summary>
        private bool SetFolderAttribute(CfgFdFolder clsFolder)
        {
            // A folder without a path needs no attribute file, and that counts as success.
            if (string.IsNullOrEmpty(clsFolder.strPath))
            {
                return true;
            }

            // Only DM instances write attribute files; TM and the notification types return
            // success without writing.
            if (emSysMode_ == ModuleType.typeTM
                || emSysMode_ == ModuleType.typeNotificationTM
                || emSysMode_ == ModuleType.typeNotificationDM)
            {
                return true;
            }

            StringBuilder sbAttribute = new StringBuilder(cstrFolderAttribureTop);
            // The encryption and ownership tags are added only when the corresponding flag equals
            // 1.
            if (clsFolder.uiEncryption == 1)
            {
                sbAttribute.Append(cstrTagEncryption);
            }
            if (clsFolder.uiOwnership == 1)
            {
                sbAttribute.Append(cstrTagOwnership);
            }
            sbAttribute.Append(cstrFolderAttribureBottom);

            string strDirPath;
            // Alias paths are resolved first; a path the alias table cannot resolve is used as
            // given.
            if (!Alias2Dir(clsFolder.strPath, out strDirPath))
            {
                strDirPath = clsFolder.strPath;
            }

            // The attribute file is written inside the folder itself, so the folder must exist and
            // be writable.
            string strAttributeFile = Path.Combine(strDirPath, cstrFolderAttriFile);
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(sbAttribute.ToString());

            OptionXml optxAttribute = new OptionXml(strAttributeFile);
            if (!optxAttribute.FileSave(xDoc))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 識別情報の初期化(ログインIDを設定)<br/>
        /// Initialization of identifier data (sets login ID)
        /// </summary>
        private bool InitIdentifierData()
        {
            iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrInfoMethodStart);

            // DM updates the author identifier and TM the transcriptionist identifier; any other
            // mode does nothing and returns true.
            if (emSysMode_ == ModuleType.typeDM)
            {
                CfgIdAuthorIdentifier clsAuthorIdentifier;
                if (GetCfgIdAuthorIdentifier(out clsAuthorIdentifier) != Return.retSuccess)
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrErrorFailedGetCfgIdAuthorIdentifier);
                    return false;
                }

                clsAuthorIdentifier.uiEnable = 1;
                clsAuthorIdentifier.uiType = 1;
                // Marks the identifier enabled, type 1, with the Windows login name. The
                // overridden setter then saves the profile.
                clsAuthorIdentifier.strLoginID = Environment.UserName;

                if (SetCfgIdAuthorIdentifier(clsAuthorIdentifier) != Return.retSuccess)
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrErrorFailedSetCfgIdAuthorIdentifier);
                    return false;
                }
            }
            else if (emSysMode_ == ModuleType.typeTM)
            {
                CfgIdTranscriptionistIdentifier clsTranscIdentifier;
                if (GetCfgIdTranscriptionistIdentifier(out clsTranscIdentifier) != Return.retSuccess)
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrErrorFailedGetCfgIdTranscriptionistIdentifier);
                    return false;
                }

                clsTranscIdentifier.uiEnable = 1;
                clsTranscIdentifier.uiType = 1;
                clsTranscIdentifier.strLoginID = Environment.UserName;

                if (SetCfgIdTranscriptionistIdentifier(clsTranscIdentifier) != Return.retSuccess)
                {
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrErrorFailedSetCfgIdTranscriptionistIdentifier);
                    return false;
                }
            }

            iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameInitIdentifierData, cstrInfoMethodEnd);
            return true;
        }

        /// <summary>
        /// 指定ノードの内容と属性値をコピー<br/>
        /// Copy of the content and attribute values of the given node
        /// </summary>
        private bool CopyConfigData(string strTarget, ref XmlDocument xdDst, ref XmlDocument xdSrc)
        {
            // Both documents must contain the node; otherwise nothing is copied and false is
            // returned.
            XmlNode xNodeDst = xdDst.SelectSingleNode(strTarget);
            XmlNode xNodeSrc = xdSrc.SelectSingleNode(strTarget);
            if (xNodeDst == null || xNodeSrc == null)
            {
                return false;
            }

            xNodeDst.InnerXml = xNodeSrc.InnerXml;
            // Only attributes already on the destination are updated; attributes present only on
            // the source are not added.
            foreach (XmlAttribute xAttrSrc in xNodeSrc.Attributes)
            {
                XmlAttribute xAttrDst = xNodeDst.Attributes[xAttrSrc.Name];
                if (xAttrDst != null)
                {
                    xAttrDst.Value = xAttrSrc.Value;
                }
            }
            return true;
        }

        #endregion

        #region ローミング対応

        /// <summary>
        /// ローミングプロファイル配下のベースパスの取得<br/>
        /// Acquisition of base path under the roaming application data
        /// </summary>
        public static string GetMinozaProfileBasePath(string subFolderName)
        {
            // Roaming ApplicationData plus the vendor folder and an optional subfolder, always
            // ending in a backslash so callers can append file names directly.
            string strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Minoza");
            if (!string.IsNullOrEmpty(subFolderName))
            {
                strPath = Path.Combine(strPath, subFolderName);
            }
            if (!strPath.EndsWith("\\"))
            {
                strPath += "\\";
            }
            return strPath;
        }

        /// <summary>
        /// 旧バージョンのプロファイルをローミング用フォルダへ移動<br/>
        /// Move of old version profile files to the roaming folder
        /// </summary>
        private bool MoveProfileForRoaming()
        {
            SystemManagementType emSysMgt = SystemManagementType.None;
            if (!GetSystemManagementType(out emSysMgt))
            {
                return false;
            }

            // All-user modes keep their files in common application data, so nothing is moved for
            // them.
            if (emSysMgt != SystemManagementType.StandaloneSystemIndividual
                && emSysMgt != SystemManagementType.WorkgroupSystemIndividual
                && emSysMgt != SystemManagementType.SCPManagement)
            {
                return true;
            }

            // Files move from the old local (non-roaming) location into the roaming folder named
            // by cstrR5ProfileLocationFolderName.
            string strDstPath = GetMinozaProfileBasePath(cstrR5ProfileLocationFolderName);
            string strSrcPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + cstrR5ApplicationPath;
            string strProfileFile = Environment.UserName + cstrExtension;
            // Created with an empty path only to read the backup and error extension strings.
            OptionXml optxExtension = new OptionXml("");

            try
            {
                string strDstProfile = Path.Combine(strDstPath, strProfileFile);
                string strSrcProfile = Path.Combine(strSrcPath, strProfileFile);
                // The move runs only when the roaming profile is absent and the local one exists.
                // Otherwise any remaining old local copies are deleted.
                if (!File.Exists(strDstProfile) && File.Exists(strSrcProfile))
                {
                    if (!Directory.Exists(strDstPath))
                    {
                        Directory.CreateDirectory(strDstPath);
                    }
                    // Moves the profile and preference files with their repo, backup and both
                    // error variants, plus three fixed data files. Individual results are ignored.
                    MoveFileForRoaming(strSrcPath, strDstPath, strProfileFile);
                    MoveFileForRoaming(strSrcPath, strDstPath, strProfileFile + cstrExtRepo);
                    MoveFileForRoaming(strSrcPath, strDstPath, strProfileFile + optxExtension.strBackupExtension);
                    MoveFileForRoaming(strSrcPath, strDstPath, strProfileFile + optxExtension.strErrorExtension);
                    MoveFileForRoaming(strSrcPath, strDstPath, strProfileFile + optxExtension.strErrorExtension2);
                    MoveFileForRoaming(strSrcPath, strDstPath, cstrPreferenceFile);
                    MoveFileForRoaming(strSrcPath, strDstPath, cstrPreferenceFile + optxExtension.strBackupExtension);
                    MoveFileForRoaming(strSrcPath, strDstPath, cstrPreferenceFile + optxExtension.strErrorExtension);
                    MoveFileForRoaming(strSrcPath, strDstPath, cstrPreferenceFile + optxExtension.strErrorExtension2);
                    MoveFileForRoaming(strSrcPath, strDstPath, "Notification.dat");
                    MoveFileForRoaming(strSrcPath, strDstPath, "mailrecv.xml");
                    MoveFileForRoaming(strSrcPath, strDstPath, "ftpidx.xml");
                }
                else
                {
                    DeleteFileForRoaming(strSrcPath, strProfileFile);
                    DeleteFileForRoaming(strSrcPath, strProfileFile + cstrExtRepo);
                    DeleteFileForRoaming(strSrcPath, strProfileFile + optxExtension.strBackupExtension);
                    DeleteFileForRoaming(strSrcPath, strProfileFile + optxExtension.strErrorExtension);
                    DeleteFileForRoaming(strSrcPath, strProfileFile + optxExtension.strErrorExtension2);
                    DeleteFileForRoaming(strSrcPath, cstrPreferenceFile);
                    DeleteFileForRoaming(strSrcPath, cstrPreferenceFile + optxExtension.strBackupExtension);
                    DeleteFileForRoaming(strSrcPath, cstrPreferenceFile + optxExtension.strErrorExtension);
                    DeleteFileForRoaming(strSrcPath, cstrPreferenceFile + optxExtension.strErrorExtension2);
                    DeleteFileForRoaming(strSrcPath, "Notification.dat");
                    DeleteFileForRoaming(strSrcPath, "mailrecv.xml");
                    DeleteFileForRoaming(strSrcPath, "ftpidx.xml");
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameMoveProfileForRoaming, string.Empty, exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ローミング用にファイルを移動(移動先に存在する場合は元を削除)<br/>
        /// Move of a file for roaming (deletes the source if already present at destination)
        /// </summary>
        private bool MoveFileForRoaming(string srcPath, string dstPath, string targetFile)
        {
            if (string.IsNullOrEmpty(srcPath) || string.IsNullOrEmpty(dstPath) || string.IsNullOrEmpty(targetFile))
            {
                return false;
            }

            string strSrcFile = Path.Combine(srcPath, targetFile);
            string strDstFile = Path.Combine(dstPath, targetFile);
            // A file is moved only if the destination does not have it yet.
            if (!File.Exists(strDstFile) && File.Exists(strSrcFile))
            {
                try
                {
                    File.Move(strSrcFile, strDstFile);
                    iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameMoveFileForRoaming, "Roaming用に移動:{0}", strDstFile);
                }
                catch (Exception exp)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendFormat("ProfileのRoaming用移動に失敗 Src:{0} Dst:{1}", srcPath, dstPath);
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameMoveFileForRoaming, sbMessage.ToString(), exp);
                    return false;
                }
                return true;
            }

            // When the destination already has the file, the source copy is deleted, so the
            // roaming version always wins.
            if (File.Exists(strSrcFile))
            {
                try
                {
                    File.Delete(strSrcFile);
                }
                catch (Exception exp)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendFormat("旧設定ファイルの削除(移動なし)に失敗:{0}", strSrcFile);
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameMoveFileForRoaming, sbMessage.ToString(), exp);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 旧設定ファイルの削除<br/>
        /// Deletion of an old config file
        /// </summary>
        private bool DeleteFileForRoaming(string targetPath, string targetFile)
        {
            if (string.IsNullOrEmpty(targetPath) || string.IsNullOrEmpty(targetFile))
            {
                return false;
            }

            string strTargetFile = Path.Combine(targetPath, targetFile);
            // Returns false both when the file is absent and when deletion fails; callers ignore
            // the result.
            if (File.Exists(strTargetFile))
            {
                try
                {
                    File.Delete(strTargetFile);
                    iDssLog_.Info(cstrClassNameOptionManager, cstrMethodNameDeleteFileForRoaming, "旧設定ファイルを削除:{0}", strTargetFile);
                }
                catch (Exception exp)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendFormat("旧設定ファイルの削除に失敗:{0}", strTargetFile);
                    iDssLog_.Error(cstrClassNameOptionManager, cstrMethodNameDeleteFileForRoaming, sbMessage.ToString(), exp);
                    return false;
                }
                return true;
            }
            return false;
        }

        #endregion

        #region フォルダアクセス権

        /// <summary>
        /// 実行ユーザがフォルダ配下を削除可能か否か(ACLを評価)<br/>
        /// Whether the current user may delete inside the folder (evaluates the ACL)
        /// </summary>
        public static bool IsSubFolderDeletable(string strFolderPath)
        {
            // Evaluates the folder's access rules for the current user and decides whether
            // deleting inside it is allowed, without touching any file.
            bool bDeletable = false;
            if (string.IsNullOrEmpty(strFolderPath))
            {
                return false;
            }

            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                DirectoryInfo dirInfo = new DirectoryInfo(strFolderPath);
                DirectorySecurity dirSecurity = dirInfo.GetAccessControl();
                // Explicit and inherited rules are both returned, identities as NTAccount. The
                // loop below depends on the order in which they come back.
                AuthorizationRuleCollection rules = dirSecurity.GetAccessRules(true, true, typeof(NTAccount));

                // Mask of rights an allow rule must hold entirely to count as full control on its
                // own.
                FileSystemRights fullRights = FileSystemRights.ReadData | FileSystemRights.WriteData
                    | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes
                    | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile
                    | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes
                    | FileSystemRights.Delete | FileSystemRights.Synchronize;
                SecurityIdentifier creatorOwnerSid = new SecurityIdentifier(WellKnownSidType.CreatorOwnerSid, null);
                FileSystemRights allowRights = 0;
                FileSystemRights denyRights = 0;
                bool bUndecided = true;
                FileSystemRights deleteRights = FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete;

                foreach (FileSystemAccessRule rule in rules)
                {
                    bool bApplies = false;
                    string strIdentity = rule.IdentityReference.Value;
                    // A rule applies when its identity is the user or one of their groups, or when
                    // it names the creator-owner and the current user owns the folder.
                    if (principal.IsInRole(strIdentity))
                    {
                        bApplies = true;
                    }
                    else
                    {
                        NTAccount owner = (NTAccount)dirSecurity.GetOwner(typeof(NTAccount));
                        // Translate can throw for an identity that cannot be mapped; the catch
                        // then makes the method return false.
                        SecurityIdentifier ruleSid = (SecurityIdentifier)rule.IdentityReference.Translate(typeof(SecurityIdentifier));
                        if (ruleSid.Equals(creatorOwnerSid) && identity.Name.ToString().Equals(owner.Value.ToString()))
                        {
                            bApplies = true;
                        }
                    }

                    if (!bApplies)
                    {
                        continue;
                    }

                    if (rule.AccessControlType == AccessControlType.Allow)
                    {
                        // An allow rule is skipped only when it has no propagation flags and
                        // applies to files only (ObjectInherit alone); all other allow rules
                        // count.
                        if (rule.PropagationFlags != PropagationFlags.None
                            || rule.InheritanceFlags != InheritanceFlags.ObjectInherit)
                        {
                            // Before any deny is seen, a full-rights or cGenericAll allow decides
                            // "deletable" at once; otherwise its delete bits are collected.
                            if (denyRights == 0)
                            {
                                if ((rule.FileSystemRights & fullRights) == fullRights
                                    || rule.FileSystemRights == cGenericAll)
                                {
                                    bDeletable = true;
                                    bUndecided = false;
                                    break;
                                }
                                allowRights |= rule.FileSystemRights & deleteRights;
                            }
                            else
                            {
                                // After a deny, only the delete bits that were not denied are
                                // collected from later allow rules.
                                if ((denyRights & FileSystemRights.Delete) == 0)
                                {
                                    allowRights |= rule.FileSystemRights & FileSystemRights.Delete;
                                }
                                if ((denyRights & FileSystemRights.DeleteSubdirectoriesAndFiles) == 0)
                                {
                                    allowRights |= rule.FileSystemRights & FileSystemRights.DeleteSubdirectoriesAndFiles;
                                }
                            }
                        }
                    }
                    else
                    {
                        FileSystemRights deniedDelete = rule.FileSystemRights & deleteRights;
                        if (deniedDelete > 0)
                        {
                            // A deny on delete bits loses to delete rights already allowed by an
                            // earlier rule, so rule order decides the outcome.
                            if ((allowRights & deleteRights) > 0)
                            {
                                bDeletable = true;
                                bUndecided = false;
                                break;
                            }
                            denyRights |= deniedDelete;
                        }
                    }

                    // Once both delete bits are denied the folder is not deletable, and later
                    // rules are not examined.
                    if ((denyRights & deleteRights) == deleteRights)
                    {
                        bDeletable = false;
                        bUndecided = false;
                        break;
                    }
                }

                // With no early decision, the folder is deletable exactly when some delete bit was
                // allowed. Example: one allow rule holding only Delete and inherited by subfolders
                // gives true; no applicable allow gives false.
                if (bUndecided)
                {
                    bDeletable = true;
                    if (allowRights == 0)
                    {
                        bDeletable = false;
                    }
                }
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "IsSubFolderDeletable", "Caught an Exception", exp);
                bDeletable = false;
            }
            return bDeletable;
        }

        /// <summary>
        /// フォルダへの書込み・削除の可否を実ファイルで確認<br/>
        /// Check of write and delete access with a probe file
        /// </summary>
        private bool CheckFolderAccessRight(string strFolderPath)
        {
            // The access rules are checked first; only if they allow deletion is a real file
            // created and deleted as a probe.
            bool bAccessible = IsSubFolderDeletable(strFolderPath);
            if (bAccessible)
            {
                try
                {
                    string strProbePath = strFolderPath;
                    if (strFolderPath[strFolderPath.Length - 1] != '\\')
                    {
                        strProbePath += "\\";
                    }

                    string strProbeFile = string.Empty;
                    int iIndex = 0;
                    // Picks the first probe name whose index is not yet taken, counting up from 0.
                    do
                    {
                        strProbeFile = string.Format("OlyAR6_{0}.dat", iIndex++);
                    } while (File.Exists(strProbePath + strProbeFile));

                    strProbePath += strProbeFile;
                    // Any failure while creating or deleting the probe file turns the result to
                    // false.
                    File.CreateText(strProbePath).Close();
                    File.Delete(strProbePath);
                }
                catch (Exception exp)
                {
                    iDssLog_.Error(cstrClassNameOptionManager, "CheckFolderAccessRight", "Caught an Exception", exp);
                    bAccessible = false;
                }
            }
            return bAccessible;
        }

        #endregion

        #region インストール情報

        /// <summary>
        /// インストールモードの取得<br/>
        /// Acquisition of install mode
        /// </summary>
        /// <returns>0:スタンドアロン 1:ワークグループ -1:取得失敗</returns>
        public int GetInstalledMode()
        {
            // Only install modes 0 and 1 pass through; a missing key, an unparsable value or any
            // other number such as 2 gives -1.
            int iMode = -1;
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                if (regKey == null)
                {
                    return iMode;
                }

                uint uiInstallMode;
                if (!uint.TryParse(regKey.GetValue(cstrRegValInstallMode).ToString(), out uiInstallMode))
                {
                    return iMode;
                }

                if (uiInstallMode == 0)
                {
                    iMode = 0;
                }
                else if (uiInstallMode == 1)
                {
                    iMode = 1;
                }
                return iMode;
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "GetInstalledMode", "GetInstalledMode failed", exp);
                return iMode;
            }
        }

        /// <summary>
        /// インストール日時の取得<br/>
        /// Acquisition of install date
        /// </summary>
        public DateTime GetInstalledDate()
        {
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerProInstall);
                if (regKey == null)
                {
                    return new DateTime(0L);
                }

                // InstallDate is parsed with the same format as ApplyDate. A missing value, a
                // missing key or an unparsable string all give a zero-tick date.
                object objInstallDate = regKey.GetValue(cstrRegValInstallDate);
                if (objInstallDate == null)
                {
                    return new DateTime(0L);
                }
                return CnvStrToDtByCustomConfigApplyDate(objInstallDate.ToString());
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "GetInstalledDate", "GetInstalledDate failed", exp);
                return new DateTime(0L);
            }
        }

        /// <summary>
        /// インストールフォルダパスの取得<br/>
        /// Acquisition of install folder path
        /// </summary>
        public string GetInstallFolderPath()
        {
            try
            {
                RegistryKey regKey = null;
                // Returns the DM or TM install folder; other modes get an empty string.
                if (emSysMode_ == ModuleType.typeDM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else if (emSysMode_ == ModuleType.typeTM)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }
                if (regKey == null)
                {
                    return string.Empty;
                }

                string strInstallPath = (string)regKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    return string.Empty;
                }
                return strInstallPath;
            }
            catch (Exception exp)
            {
                iDssLog_.Error(cstrClassNameOptionManager, "GetInstallFolderPath", string.Empty, exp);
                return string.Empty;
            }
        }

        #endregion

        #region フィードバック

        /// <summary>
        /// フィードバック用に利用者プロファイルをコピー<br/>
        /// Copy of user profile for feedback
        /// </summary>
        /// <param name="licenseKey">ライセンスキー(ファイル名に使用)</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool GetFeddkbackUserProfile(string licenseKey)
        {
            string strSrcFile = string.Empty;
            string strDstFile = string.Empty;
            string strFileName = string.Empty;

            // Only the two standalone modes produce paths. In any other mode both paths stay
            // empty, File.Copy throws, and false is returned.
            if (_emSystemManagementType == SystemManagementType.StandaloneSystemIndividual)
            {
                strSrcFile = GetUserLocalConfigFilePath();
                StringBuilder sbFolder = new StringBuilder();
                // Feedback goes under local, not roaming, application data, in a Feedback\DM or
                // Feedback\TM subfolder that is created if missing.
                sbFolder.Append(GetUserLocalFolderPath(cstrProfileLocationFolderName));
                if (emSysMode_ == ModuleType.typeDM)
                {
                    sbFolder.Append(cstrFeedbackDmFolderPath);
                }
                else
                {
                    sbFolder.Append(cstrFeedbackTmFolderPath);
                }
                if (!Directory.Exists(sbFolder.ToString()))
                {
                    Directory.CreateDirectory(sbFolder.ToString());
                }
                string strFolder = sbFolder.ToString();
                // The file is named "R7_" plus the given key plus .xml.
                strFileName = string.Format("R7_{0}{1}", licenseKey, cstrExtension);
                strDstFile = Path.Combine(strFolder, strFileName);
            }
            else if (_emSystemManagementType == SystemManagementType.StandaloneSystemAllUser)
            {
                strSrcFile = GetAllUserLocalConfigFilePath();
                StringBuilder sbFolder = new StringBuilder();
                sbFolder.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                sbFolder.Append(cstrApplicationPath);
                if (emSysMode_ == ModuleType.typeDM)
                {
                    sbFolder.Append(cstrFeedbackDmFolderPath);
                }
                else
                {
                    sbFolder.Append(cstrFeedbackTmFolderPath);
                }
                if (!Directory.Exists(sbFolder.ToString()))
                {
                    Directory.CreateDirectory(sbFolder.ToString());
                }
                string strFolder = sbFolder.ToString();
                strFileName = string.Format("R7_{0}{1}", licenseKey, cstrExtension);
                strDstFile = Path.Combine(strFolder, strFileName);
            }

            try
            {
                // Copies without overwrite, so a second call with the same key fails while the
                // earlier file exists.
                File.Copy(strSrcFile, strDstFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// モジュール別フィードバックフォルダパスの取得<br/>
        /// Acquisition of feedback folder path for the module
        /// </summary>
        public string GetModuleFeedbackFolderPath()
        {
            string strFolderPath = string.Empty;

            // Same folder rules as GetFeddkbackUserProfile; modes other than the two standalone
            // ones return an empty string.
            if (_emSystemManagementType == SystemManagementType.StandaloneSystemIndividual)
            {
                StringBuilder sbFolder = new StringBuilder();
                sbFolder.Append(GetUserLocalFolderPath(cstrProfileLocationFolderName));
                if (emSysMode_ == ModuleType.typeDM)
                {
                    sbFolder.Append(cstrFeedbackDmFolderPath);
                }
                else
                {
                    sbFolder.Append(cstrFeedbackTmFolderPath);
                }
                if (!Directory.Exists(sbFolder.ToString()))
                {
                    Directory.CreateDirectory(sbFolder.ToString());
                }
                strFolderPath = sbFolder.ToString();
            }
            else if (_emSystemManagementType == SystemManagementType.StandaloneSystemAllUser)
            {
                StringBuilder sbFolder = new StringBuilder();
                sbFolder.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                sbFolder.Append(cstrApplicationPath);
                if (emSysMode_ == ModuleType.typeDM)
                {
                    sbFolder.Append(cstrFeedbackDmFolderPath);
                }
                else
                {
                    sbFolder.Append(cstrFeedbackTmFolderPath);
                }
                if (!Directory.Exists(sbFolder.ToString()))
                {
                    Directory.CreateDirectory(sbFolder.ToString());
                }
                strFolderPath = sbFolder.ToString();
            }

            return strFolderPath;
        }

        /// <summary>
        /// ローカルアプリケーションデータ配下のパスの取得<br/>
        /// Acquisition of path under the local application data
        /// </summary>
        private string GetUserLocalFolderPath(string subFolderName)
        {
            // Local-data counterpart of the roaming base path, with a trailing backslash. Example:
            // subfolder S gives <LocalAppData>\<vendor>\S\, and appending Feedback\DM then needs
            // no separator.
            string strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Minoza");
            if (!string.IsNullOrEmpty(subFolderName))
            {
                strPath = Path.Combine(strPath, subFolderName);
            }
            if (!strPath.EndsWith("\\"))
            {
                strPath += "\\";
            }
            return strPath;
        }

        #endregion
    }
}
