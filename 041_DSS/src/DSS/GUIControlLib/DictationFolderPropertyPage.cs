/*
 * Presents one folder's settings as an object for a property grid, and copies them to and from a
 * FolderReference. Assigning Folder copies every attribute the folder has into private fields and
 * into nine child option objects. Reading Folder writes the current values back into those same
 * attributes before returning it, so Folder must be assigned before it is read. Enabled, ReadOnly
 * and PropertySort are passed down to the children, and every child change event is turned into
 * the page's own change notification. When the path is edited, the previous path is kept so that
 * SetCfgFdFolderForPath can find the matching folder configuration, convert the new path to alias
 * form and store it. A default path can come from a default configuration XML whose location is
 * read from the registry; the entry is found by an XPath built from tables that map one
 * folder-type enum to another for each module.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;

using DSS.UtilityLib;
using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.FolderAttributes;
using DSS.GUIResourceLib;

using OptionManagement;

using FolderType = DSS.FileOperationLib.FolderType;
using FolderFolderType = OptionManagement.FolderType;
using ModuleType = OptionManagement.ModuleType;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Folder property page.
    /// </summary>
    [DefaultProperty("Name")]

    // プロパティページ並び替えに使用するクラス
    [TypeConverterAttribute(typeof(FolderPropertySortableTypeConverter))]
    public class DictationFolderPropertyPage : PropertyPage
    {
        #region - Property Module - - - - - - - - - - - - - - - - - -

        #region Member Variable

        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE that GetDefaultConfigFilePath opens when the
        /// component type is DictationModule. Its "Path" value names the folder that holds the
        /// default configuration file.
        /// </summary>
        private const string cstrRegKeyDSSPlayerDictationModuleInstall = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE that GetDefaultConfigFilePath opens when the
        /// component type is TranscriptionModule. No key is opened for any other component type,
        /// and the result is then an empty path.
        /// </summary>
        private const string cstrRegKeyDSSPlayerTranscriptionModuleInstall = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";
        private const string cstrRegKeySCPInstall = @"SOFTWARE\Minoza\ODMSR6\System Configuration Program\Install";
        /// <summary>
        /// File name added after the registry install folder and a backslash. For example, a Path
        /// value of "C:\App" gives "C:\App\DefaultConfig.xml".
        /// </summary>
        private const string cstrDefaultConfigFile = "DefaultConfig.xml";
        /// <summary>
        /// Name of the registry value that holds the install folder. A missing or empty value makes
        /// GetDefaultConfigFilePath return an empty string.
        /// </summary>
        private const string cstrRegValPath = "Path";

        private const string strFdFolderXPath = @"/Profile/{0}/FolderDesign/FolderList/Folder[@type='{1}']";
        /// <summary>
        /// Section name placed into the XPath when the component type is DictationModule.
        /// </summary>
        private const string strDm = "AuthorInformation";
        /// <summary>
        /// Section name placed into the XPath for the transcription module. GetCfgFdFolder returns
        /// early for any other component type, so this branch only runs for that module.
        /// </summary>
        private const string strTm = "TranscriptionInformation";

        /// <summary>
        /// Default configuration data built once, by the first LoadDefaultXML call that succeeds.
        /// Later successful loads keep this object instead of replacing it, and GetCfgFdFolder
        /// fails with READ_XML_ERROR while it is still null.
        /// </summary>
        OptionManagement.OdDefaultAppliData odDefaultAppliData;

        //componentType
        private ComponentType componentType = AppEnvironment.GetComponentType();
        /// <summary>
        /// Maps a folder type, boxed as uint, to an option-management folder type, boxed as int.
        /// InitDMFolderTypeTable or InitTMFolderTypeTable refills it on every GetCfgFdFolder call,
        /// so its contents depend on the last module that filled it.
        /// </summary>
        private Hashtable hashFolderType = new Hashtable();
        /// <summary>
        /// Backing store for Pass, which holds the real password value. The Password property
        /// itself never returns this value.
        /// </summary>
        private string pass = "";

        #region - Enabled 有効/無効 - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 有効/無効
        /// </summary>
        private bool _blnEnabled;
        /// <summary>
        /// 有効/無効のロック
        /// </summary>
        private bool _blnLockedEnabled;
        #endregion

        #region - FolderName 名称 - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 名称
        /// </summary>
        private string _strFolderName;
        /// <summary>
        /// 名称のロック
        /// </summary>
        private bool _blnLockedFolderName;
        #endregion

        #region - SynchronizeFolderName 名称同期 - - - - - - - - - - -
        /// <summary>
        /// 名称同期
        /// </summary>
        private bool _blnSynchronizeFolderName;
        /// <summary>
        /// 名称同期のロック
        /// </summary>
        private bool _blnLockedSynchronizeFolderName;
        #endregion

        #region - FolderPath パス - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// パス
        /// </summary>
        private string _strFolderPath;
        /// <summary>
        /// パスのロック
        /// </summary>
        private bool _blnLockedFodlerPath;
        #endregion

        #region - Encryption 暗号化 - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 暗号化
        /// </summary>
        private bool _blnEncryption;
        /// <summary>
        /// 暗号化のロック
        /// </summary>
        private bool _blnLockedEncryption;
        #endregion

        #region - Password パスワード - - - - - - - - - - - - - - - - -
        /// <summary>
        /// パスワード
        /// </summary>
        private string _strPassword;

        /// <summary>
        /// パスワードのロック
        /// </summary>
        private bool _blnLockedPassword;
        #endregion

        #region - EncryptionFormat 暗号化フォーマット - - - - - - - - -
        /// <summary>
        /// Encryption format copied from the folder's EncryptionFormat attribute. Unlike its
        /// neighbours it has no lock flag, so Folder writes back only the value.
        /// </summary>
        private OptionManagement.EncryptionFormatType _encryptionFormat;
        #endregion

        #region - Ownership 所有権 - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 所有権
        /// </summary>
        private bool _blnOwnership;
        /// <summary>
        /// 所有権のロック
        /// </summary>
        private bool _blnLockedOwnership;
        #endregion

        #region - SupportDocumentType サポートドキュメントタイプ - - -
        /// <summary>
        /// サポートドキュメントタイプ
        /// </summary>
        private string _strSupportDocumentType;
        /// <summary>
        /// サポートドキュメントタイプのロック
        /// </summary>
        private bool _blnLockedSupportDocumentType;
        #endregion

        #region - FolderPath Change - - - - - - - - - - - - - - - - -

        /// <summary>
        /// Path the folder had before the latest edit. SetCfgFdFolder uses it to find which stored
        /// configuration entry to rewrite. The Folder setter and Path set it to the loaded path;
        /// EditPath and dummyPath set it to the path before their change.
        /// </summary>
        private string oldFolderPath;

        #endregion

        #region - AutoDownload 自動ダウンロード - - - - - - - - - - -
        /// <summary>
        /// 自動ダウンロード
        /// </summary>
        public bool _blnEnabledAutoDownload;
        /// <summary>
        /// 自動ダウンロードのロック
        /// </summary>
        public bool _blnLockedAutoDownload;
        #endregion

        #region - AutoBackup 自動バックアップ - - - - - - - - - - - -
        /// <summary>
        /// 自動バックアップ
        /// </summary>
        public bool _blnEnabledBackup;
        /// <summary>
        /// 自動バックアップのロック
        /// </summary>
        public bool _blnLockedBackup;
        #endregion

        #region Autoqueuing to waiting list
        /// <summary>
        /// Auto queuing to waiting list
        /// </summary>
        public bool _blnEnabledAutoQueuingToWaitingList;
        #endregion

        #region - AutoClean 自動削除 - - - - - - - - - - - - - - - - -

        /// <summary>
        /// 自動削除
        /// </summary>
        public Clean _objClean;
        #endregion
        
        #region - Conditions 削除時の条件 - - - - - - - - - - - - - - 
        /// <summary>
        /// 削除時の条件
        /// </summary>
        public DSS.FileOperationLib.FolderAttributes.Conditions _objCondition;
        #endregion
        
        #region - AutoConversion 自動変換 - - - - - - - - - - - - - - -

        /// <summary>
        /// 自動変換
        /// </summary>
        public FormatConversion _objFormatConversion;
        #endregion
        
        #region - BackgroundSR バックグラウンド音声認識 - - - - - - - -

        /// <summary>
        /// バックグラウンド音声認識
        /// </summary>
        public BackgroundSpeechRecognition _objBackgroundSpeechRecognition;
        #endregion
        
        #region - BackgroundSpeechRecognition バックグラウンド音声認識 - - - - - - - -
        /// <summary>
        /// Adaptation機能自動ルーティング
        /// </summary>
        public AdaptationAutoRouting _objAdaptationAutoRouting;
        #endregion
        
        #region - AutoPurge 自動消去 - - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 自動消去
        /// </summary>
        public Purge _objPurge;
        #endregion
        
        #region - AutoSubmitForEMail - - -
        /// <summary>
        /// AutoSubmitForEmail
        /// </summary>
        public SubmitForEmail _objSubmitForEmail;

        /// <summary>
        /// AutoSendViaEmailAlternative
        /// </summary>
        public SubmitForEmailAlternative _objAutoSendViaEmailAlternative;
        #endregion

        #region - AutoSubmitForFTP - - -
        /// <summary>
        /// AutoSendViaFTP
        /// </summary>
        public SubmitForFTP _objSubmitForFTP;

        /// <summary>
        /// AutoSendViaFTPAlternative
        /// </summary>
        public SubmitForFTPAlternative _objAutoSendViaFTPAlternative;
        #endregion

        #region - Notification 通知 - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 通知
        /// </summary>
        public bool _blnNotification;
        /// <summary>
        /// 通知のロック
        /// </summary>
        public bool _blnLockedNotification;
        #endregion

        #endregion

        #endregion - Property Module - - - - - - - - - - - - - - - - -

        #region Member Variable(SupportDocumentType)
        /// <summary>
        /// Folder type recorded at the end of the Folder setter. It is separate from folderType,
        /// which the constructor and GetFolderType set.
        /// </summary>
        public FolderType _enmFolderType;
        #endregion Member Variable

        #region - FolderName   フォルダ名 - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Path   パス - - - - - - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - SizeOnDisk - - - - - - - - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Contains - - - - - - - - - - - - - - - - - - - - - - -

        public bool _blnNeedRefreshData = false;

        /// <summary>
        /// Size in bytes captured when Folder is assigned. It is shown only through the formatted
        /// Size property, and stays unchanged until the next assignment.
        /// </summary>
        private long _lngSize = 0;
        /// <summary>
        /// Size on disk captured when Folder is assigned. It is formatted the same way as the size.
        /// </summary>
        private long _lngSizeOnDisk = 0;
        /// <summary>
        /// Item count taken from the folder's Contents when Folder is assigned. Contains returns it
        /// unformatted.
        /// </summary>
        private long _lngContains = 0;
        /// <summary>
        /// Creation date copied from the folder. It keeps the DateTime default until Folder is
        /// assigned.
        /// </summary>
        private DateTime _datCreated = new DateTime();
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Created - - - - - - - - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -

        #region - Clean   自動削除 - - - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Conditions   削除時の条件 - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - FormatConversion   自動変換 - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - BackgroundSR   バックグラウンド音声認識 - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - AdaptationAutoRouting   Adaptation機能自動ルーティング - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Purge   自動消去 - - - - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - SubmitForEMail - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - SubmitForFTP - - -

        /// <summary>
        /// Set to true in the constructor. Nothing in this class reads it except the
        /// VisibledGeneralCategory accessor.
        /// </summary>
        private bool _blnVisibledGeneralCategory;

        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - VisibledGeneralCategory - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -

        // Hide the inherited property
        /// <summary>
        /// PropertySortProperty Browsable(false)
        /// </summary>
        [Browsable(false)]
        public override PropertySort PropertySort
        {
            get
            {
                // Returns the base class value, which the setter keeps up to date.
                return base.PropertySort;
            }
            set
            {
                // The base value is stored first, then read back and copied to each of the nine
                // child objects, so that their expandable categories sort the same way as the
                // page.
                base.PropertySort = value;

                // Each child is dereferenced here. Setting PropertySort therefore needs the
                // constructor to have created all of them, and needs any object assigned through
                // the child setters to be non-null.
                _objClean.PropertySort = base.PropertySort ;
                _objFormatConversion.PropertySort = base.PropertySort ;
                _objBackgroundSpeechRecognition.PropertySort = base.PropertySort ;
                _objAdaptationAutoRouting.PropertySort = base.PropertySort ;
                _objPurge.PropertySort = base.PropertySort ;
                _objSubmitForEmail.PropertySort = base.PropertySort ;
                _objAutoSendViaEmailAlternative.PropertySort = base.PropertySort ;
                _objSubmitForFTP.PropertySort = base.PropertySort ;
                _objAutoSendViaFTPAlternative.PropertySort = base.PropertySort ;
            }
        }

        // Hide the inherited property
        /// <summary>
        /// ReadOnly Browsable(false)
        /// </summary>
        [Browsable(false)]
        public override bool ReadOnly
        {
            get
            {
                // Reads readOnlyValue, which is declared in the base class, instead of calling the
                // base property.
                return readOnlyValue;
            }
            set
            {
                // The flag is stored before it is passed on, because each child assignment below
                // reads ReadOnly back through the getter.
                readOnlyValue = value;

                // Passes the page's read-only state to every child object, so the nested settings
                // lock together with the page.
                _objClean.ReadOnly = ReadOnly;
                _objFormatConversion.ReadOnly = ReadOnly;
                _objBackgroundSpeechRecognition.ReadOnly = ReadOnly;
                _objAdaptationAutoRouting.ReadOnly = ReadOnly;
                _objPurge.ReadOnly = ReadOnly;
                _objSubmitForEmail.ReadOnly = ReadOnly;
                _objAutoSendViaEmailAlternative.ReadOnly = ReadOnly;
                _objSubmitForFTP.ReadOnly = ReadOnly;
                _objAutoSendViaFTPAlternative.ReadOnly = ReadOnly;
            }
        }

        /// <summary>
        /// Folder Browsable(true)
        /// </summary>
        public override FolderReference Folder
        {
            // Reading Folder is not a plain get. It writes the page's current field values into
            // each attribute the folder has, and then returns that same folder object.
            get
            {
                // With no folder assigned, the getter returns null and writes nothing.
                if (base.Folder == null)
                {
                    return null;
                }

                // Each block runs only when the folder has that attribute. A folder type without
                // an attribute simply gets no write for it, and the matching page field is
                // ignored.
                if (base.Folder.Enabled != null)
                {
                    base.Folder.Enabled.Locked = _blnLockedEnabled;
                    base.Folder.Enabled.Enabled = _blnEnabled;
                }
                if (base.Folder.TargetName != null)
                {
                    base.Folder.TargetName.Locked = _blnLockedFolderName;
                    // The name stored by Name or NameDummy is copied into the folder's target
                    // name.
                    base.Folder.TargetName.NameIs = _strFolderName;
                }

                if (base.Folder.SyncFolderName != null)
                {
                    base.Folder.SyncFolderName.Locked = _blnLockedSynchronizeFolderName;
                    base.Folder.SyncFolderName.Enabled = _blnSynchronizeFolderName;
                }

                if (base.Folder.TargetPath != null)
                {
                    base.Folder.TargetPath.Locked = _blnLockedFodlerPath;
                    // The current path value goes to the folder; OldPath plays no part in this
                    // write.
                    base.Folder.TargetPath.PathIs = _strFolderPath;
                }


                if (base.Folder.AutoEncryption != null)
                {
                    base.Folder.AutoEncryption.Enabled = _blnEncryption;
                    base.Folder.AutoEncryption.Locked = _blnLockedEncryption;
                }
                if (base.Folder.Password != null)
                {
                    base.Folder.Password.Locked = _blnLockedPassword;
                    // The password is taken from Pass, because the Password getter returns a fixed
                    // string instead of the stored value.
                    base.Folder.Password.PasswordIs = Pass;
                }

                if (base.Folder.EncryptionFormat != null)
                {
                    base.Folder.EncryptionFormat.EncryptionFormatIs = _encryptionFormat;
                }

                if (base.Folder.Ownership != null)
                {
                    base.Folder.Ownership.Locked = _blnLockedOwnership;
                    base.Folder.Ownership.Enabled = _blnOwnership;
                }
                if (base.Folder.SupprotDocumentType != null)
                {
                    base.Folder.SupprotDocumentType.Locked = _blnLockedSupportDocumentType;
                    base.Folder.SupprotDocumentType.SupprotDocumentTypeIs = _strSupportDocumentType;
                }

                if (base.Folder.AutoDownload != null)
                {
                    base.Folder.AutoDownload.Enabled = _blnEnabledAutoDownload;
                    base.Folder.AutoDownload.Locked = _blnLockedAutoDownload;
                }

                if (base.Folder.AutoBackup != null)
                {
                    base.Folder.AutoBackup.Enabled = _blnEnabledBackup;
                    base.Folder.AutoBackup.Locked = _blnLockedBackup;
                }

                if (base.Folder.AutoCleaning != null)
                {
                    // The cleaning settings are read from the child object, including changes made
                    // in its expanded grid category.
                    base.Folder.AutoCleaning.Locked = _objClean.Locked;
                    base.Folder.AutoCleaning.Enabled = _objClean.Enabled;
                    base.Folder.AutoCleaning.Condition = _objClean.Condition;
                    base.Folder.AutoCleaning.Option = _objClean.Options;
                }

                if (base.Folder.AutoConversion != null)
                {
                    base.Folder.AutoConversion.Locked = _objFormatConversion.Locked;
                    base.Folder.AutoConversion.Enabled = _objFormatConversion.Enabled;
                    // AudioFormatValue is the child's stored format value, passed through
                    // unchanged.
                    base.Folder.AutoConversion.Format = _objFormatConversion.AudioFormatValue;
                    base.Folder.AutoConversion.OriginalDeletion = _objFormatConversion.OriginalDeletion;
                }

                if (base.Folder.BackgroundSR != null)
                {
                    base.Folder.BackgroundSR.Locked = _objBackgroundSpeechRecognition.Locked;
                    base.Folder.BackgroundSR.AutoEnqueue = _objBackgroundSpeechRecognition.AutoEnqueue;
                    // The child holds the target as display text.
                    // BackgroundSpeechRecognition.ToUint converts it to the uint the attribute
                    // stores, the reverse of the ToText call in the setter.
                    base.Folder.BackgroundSR.TargetFile = BackgroundSpeechRecognition.ToUint(_objBackgroundSpeechRecognition.TargetFile);
                    base.Folder.BackgroundSR.RuleList = _objBackgroundSpeechRecognition.RuleList;
                }

                #region Auto queuing to waiting list.

                if (base.Folder.AdaptationQueuing != null)
                {
                    // The same attribute is filled from different sources by module. In the
                    // dictation module it comes from the page's own boolean and lock flag; in the
                    // transcription module it comes from the routing child. For any other
                    // component type it is left as it is.
                    if (this.componentType == ComponentType.DictationModule)
                    {
                        base.Folder.AdaptationQueuing.Enabled = _blnEnabledAutoQueuingToWaitingList;
                        // The lock comes from the AutoQueuingToWaitingListLocked auto-property,
                        // which the setter fills from the same attribute.
                        base.Folder.AdaptationQueuing.Locked = this.AutoQueuingToWaitingListLocked;
                    }
                    else if(this.componentType == ComponentType.TranscriptionModule)
                    {
                        base.Folder.AdaptationQueuing.Enabled = this._objAdaptationAutoRouting.Enabled;
                        base.Folder.AdaptationQueuing.Locked = this._objAdaptationAutoRouting.Locked;
                        // The route text in the child is converted back to the uint routing
                        // destination by AdaptationAutoRouting.ToUint.
                        base.Folder.AdaptationQueuing.RoutingDestination = AdaptationAutoRouting.ToUint(this._objAdaptationAutoRouting.Route);
                    }
                }

                #endregion

                if (base.Folder.AutoPurge != null)
                {
                    base.Folder.AutoPurge.Locked = _objPurge.Locked;
                    base.Folder.AutoPurge.Enabled = _objPurge.Enabled;
                    base.Folder.AutoPurge.Condition = _objPurge.Condition;
                }

                if (base.Folder.AutoSubmitForEMail != null)
                {
                    base.Folder.AutoSubmitForEMail.Locked = _objSubmitForEmail.Locked;
                    base.Folder.AutoSubmitForEMail.Enabled = _objSubmitForEmail.Enabled;
                    // The email profile fields are written one by one into the attribute's
                    // existing EMailData object, so that object must already exist whenever
                    // AutoSubmitForEMail exists.
                    base.Folder.AutoSubmitForEMail.EMailData.Profile = _objSubmitForEmail.Profile;
                    base.Folder.AutoSubmitForEMail.EMailData.ProfileID = _objSubmitForEmail.ProfileId;
                    base.Folder.AutoSubmitForEMail.EMailData.To = _objSubmitForEmail.TOList;
                    base.Folder.AutoSubmitForEMail.EMailData.Cc = _objSubmitForEmail.CCList;
                    base.Folder.AutoSubmitForEMail.EMailData.Bcc = _objSubmitForEmail.BCCList;
                    base.Folder.AutoSubmitForEMail.EMailData.Subject = _objSubmitForEmail.Subject;
                    base.Folder.AutoSubmitForEMail.EMailData.Body = _objSubmitForEmail.Body;
                    base.Folder.AutoSubmitForEMail.Prompt = _objSubmitForEmail.Prompt;
                }
                if (base.Folder.AutoSubmitForEMailAlternative != null)
                {
                    base.Folder.AutoSubmitForEMailAlternative.Locked = _objAutoSendViaEmailAlternative.Locked;
                    base.Folder.AutoSubmitForEMailAlternative.Enabled = _objAutoSendViaEmailAlternative.Enabled;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.Profile = _objAutoSendViaEmailAlternative.Profile;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.ProfileID = _objAutoSendViaEmailAlternative.ProfileId;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.To = _objAutoSendViaEmailAlternative.TOList;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.Cc = _objAutoSendViaEmailAlternative.CCList;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.Bcc = _objAutoSendViaEmailAlternative.BCCList;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.Subject = _objAutoSendViaEmailAlternative.Subject;
                    base.Folder.AutoSubmitForEMailAlternative.EMailData.Body = _objAutoSendViaEmailAlternative.Body;
                    base.Folder.AutoSubmitForEMailAlternative.Prompt = _objAutoSendViaEmailAlternative.Prompt;
                }

                OptionManagement.IOptionManager optionManager = UtilDataManager.GetInstance().OptionManager;

                if (base.Folder.AutoSubmitForFTP != null)
                {
                    base.Folder.AutoSubmitForFTP.Locked = _objSubmitForFTP.Locked;
                    base.Folder.AutoSubmitForFTP.Enabled = _objSubmitForFTP.Enabled;
                    // Only the profile collection and the prompt flag are copied for FTP. Any
                    // other FTPData fields keep what the folder already had.
                    base.Folder.AutoSubmitForFTP.FTPData.Profiles = _objSubmitForFTP.Profiles;
                    base.Folder.AutoSubmitForFTP.Prompt = _objSubmitForFTP.Prompt;
                }
                if (base.Folder.AutoSubmitForFTPAlternative != null)
                {
                    base.Folder.AutoSubmitForFTPAlternative.Locked = _objAutoSendViaFTPAlternative.Locked;
                    base.Folder.AutoSubmitForFTPAlternative.Enabled = _objAutoSendViaFTPAlternative.Enabled;
                    base.Folder.AutoSubmitForFTPAlternative.FTPData.Profiles = _objAutoSendViaFTPAlternative.Profiles;
                    base.Folder.AutoSubmitForFTPAlternative.Prompt = _objAutoSendViaFTPAlternative.Prompt;
                }

                if (base.Folder.Notification != null)
                {
                    base.Folder.Notification.Enabled = _blnNotification;
                    base.Folder.Notification.Locked = _blnLockedNotification;
                }
                // Returns the same object that was assigned, now updated in place. Callers holding
                // the old reference see the changes too.
                return base.Folder;
            }
            set
            {
                // The folder is stored first, because every following step reads its attributes
                // through base.Folder.
                base.Folder = value;
                // SetFolderData is set to true on the page and on all nine children before any
                // value is copied, and set back to false at the end. Any setter logic that checks
                // it can then tell a load apart from a user edit.
                this.SetFolderData = true;

                _objClean.SetFolderData = true;
                _objFormatConversion.SetFolderData = true;
                _objBackgroundSpeechRecognition.SetFolderData = true;
                _objAdaptationAutoRouting.SetFolderData = true;
                _objPurge.SetFolderData = true;
                _objSubmitForEmail.SetFolderData = true;
                _objAutoSendViaEmailAlternative.SetFolderData = true;
                _objSubmitForFTP.SetFolderData = true;
                _objAutoSendViaFTPAlternative.SetFolderData = true;

                // The folder is dereferenced without a null check. The Folder getter accepts null,
                // but this setter needs a non-null value.
                if (base.Folder.Enabled != null)
                {
                    _blnLockedEnabled = base.Folder.Enabled.Locked;
                    _blnEnabled = base.Folder.Enabled.Enabled;

                    // The loaded enabled state is passed to the children, so that disabling the
                    // folder also disables its nested settings.
                    SetParentEnabled(base.Folder.Enabled.Enabled);
                }
                if (base.Folder.TargetName != null)
                {
                    _blnLockedFolderName = base.Folder.TargetName.Locked;
                    _strFolderName = base.Folder.TargetName.NameIs;
                }
                if (base.Folder.SyncFolderName != null)
                {
                    _blnLockedSynchronizeFolderName = base.Folder.SyncFolderName.Locked;
                    _blnSynchronizeFolderName = base.Folder.SyncFolderName.Enabled;
                }

                if (base.Folder.TargetPath != null)
                {
                    _blnLockedFodlerPath = base.Folder.TargetPath.Locked;
                    _strFolderPath = (string)base.Folder.TargetPath.PathIs;
                    // The loaded path becomes the previous path too. A later edit and
                    // SetCfgFdFolderForPath can then find the configuration entry that still holds
                    // this path.
                    this.oldFolderPath = (string)base.Folder.TargetPath.PathIs;
                }

                if (base.Folder.AutoEncryption != null)
                {
                    _blnEncryption = base.Folder.AutoEncryption.Enabled;
                    _blnLockedEncryption = base.Folder.AutoEncryption.Locked;
                }
                if (base.Folder.Password != null)
                {
                    _blnLockedPassword = base.Folder.Password.Locked;
                    // Goes through Pass, so the loaded password lands in the pass field that the
                    // getter later writes back.
                    Pass = base.Folder.Password.PasswordIs;
                }

                if (base.Folder.EncryptionFormat != null)
                {
                    _encryptionFormat = base.Folder.EncryptionFormat.EncryptionFormatIs;
                }

                if (base.Folder.Ownership != null)
                {
                    _blnLockedOwnership = base.Folder.Ownership.Locked;
                    _blnOwnership = base.Folder.Ownership.Enabled;
                }

                if (base.Folder.SupprotDocumentType != null)
                {
                    _blnLockedSupportDocumentType = base.Folder.SupprotDocumentType.Locked;
                    _strSupportDocumentType = base.Folder.SupprotDocumentType.SupprotDocumentTypeIs;
                }

                if (base.Folder.AutoDownload != null)
                {
                    _blnEnabledAutoDownload = base.Folder.AutoDownload.Enabled;
                    _blnLockedAutoDownload = base.Folder.AutoDownload.Locked;
                }

                if (base.Folder.AutoBackup != null)
                {
                    _blnEnabledBackup = base.Folder.AutoBackup.Enabled;
                    _blnLockedBackup = base.Folder.AutoBackup.Locked;
                }

                #region Auto queuing to waiting list

                if (base.Folder.AdaptationQueuing != null)
                {
                    // The dictation module keeps auto-queuing in a page boolean and a lock flag.
                    // The transcription module puts the same attribute into the routing child.
                    if (this.componentType == ComponentType.DictationModule)
                    {
                        this._blnEnabledAutoQueuingToWaitingList = base.Folder.AdaptationQueuing.Enabled;
                        this.AutoQueuingToWaitingListLocked = base.Folder.AdaptationQueuing.Locked;
                    }
                    else if (this.componentType == ComponentType.TranscriptionModule)
                    {
                        this._objAdaptationAutoRouting.Locked = base.Folder.AdaptationQueuing.Locked;
                        this._objAdaptationAutoRouting.Enabled = base.Folder.AdaptationQueuing.Enabled;
                        // The stored routing number becomes display text through
                        // AdaptationAutoRouting.ToText. The getter reverses this with ToUint.
                        this._objAdaptationAutoRouting.Route = AdaptationAutoRouting.ToText(base.Folder.AdaptationQueuing.RoutingDestination);
                    }
                }

                #endregion

                if (base.Folder.AutoCleaning != null)
                {
                    _objClean.Locked = base.Folder.AutoCleaning.Locked;
                    _objClean.Enabled = base.Folder.AutoCleaning.Enabled;
                    _objClean.Condition = base.Folder.AutoCleaning.Condition;
                    _objClean.Options = base.Folder.AutoCleaning.Option;
                    // The cleaning child also receives the folder's type, as Purge does below.
                    // GetFolderType updates both later.
                    _objClean.FolderType = base.Folder.FolderType;
                }

                if (base.Folder.AutoConversion != null)
                {
                    // The attribute is cast to AttrbuteStatus to read its shared Locked and
                    // Enabled members.
                    _objFormatConversion.Locked = ((FileOperationLib.FolderAttributes.AttrbuteStatus)(base.Folder.AutoConversion)).Locked;
                    _objFormatConversion.Enabled = ((FileOperationLib.FolderAttributes.AttrbuteStatus)(base.Folder.AutoConversion)).Enabled;
                    _objFormatConversion.AudioFormatValue = base.Folder.AutoConversion.Format;
                    _objFormatConversion.OriginalDeletion = base.Folder.AutoConversion.OriginalDeletion;
                }

                if (base.Folder.BackgroundSR != null)
                {
                    _objBackgroundSpeechRecognition.Locked = ((FileOperationLib.FolderAttributes.AttrbuteStatus)(base.Folder.BackgroundSR)).Locked;
                    _objBackgroundSpeechRecognition.AutoEnqueue = ((FileOperationLib.FolderAttributes.BackgroundSR)(base.Folder.BackgroundSR)).AutoEnqueue;
                    // The stored uint target is turned into display text for the child's grid
                    // entry.
                    _objBackgroundSpeechRecognition.TargetFile = BackgroundSpeechRecognition.ToText(((FileOperationLib.FolderAttributes.BackgroundSR)(base.Folder.BackgroundSR)).TargetFile);
                    _objBackgroundSpeechRecognition.RuleList = ((FileOperationLib.FolderAttributes.BackgroundSR)(base.Folder.BackgroundSR)).RuleList;
                    // The speech recognition child also keeps a reference to the whole folder, not
                    // only copied values.
                    _objBackgroundSpeechRecognition.Folder = base.Folder;
                }

                if (base.Folder.AutoPurge != null)
                {
                    _objPurge.Locked = base.Folder.AutoPurge.Locked;
                    _objPurge.Enabled = base.Folder.AutoPurge.Enabled;
                    _objPurge.Condition = base.Folder.AutoPurge.Condition;
                    // Purge receives the folder's type, matching what Clean received above.
                    _objPurge.FolderType = base.Folder.FolderType;
                }

                if (base.Folder.AutoSubmitForEMail != null)
                {
                    _objSubmitForEmail.Locked = base.Folder.AutoSubmitForEMail.Locked;
                    _objSubmitForEmail.Enabled = base.Folder.AutoSubmitForEMail.Enabled;
                    _objSubmitForEmail.Profile = base.Folder.AutoSubmitForEMail.EMailData.Profile;
                    _objSubmitForEmail.ProfileId = base.Folder.AutoSubmitForEMail.EMailData.ProfileID;
                    // Address lists, subject and body are copied from the email data into the
                    // child for editing.
                    _objSubmitForEmail.TOList = base.Folder.AutoSubmitForEMail.EMailData.To;
                    _objSubmitForEmail.CCList = base.Folder.AutoSubmitForEMail.EMailData.Cc;
                    _objSubmitForEmail.BCCList = base.Folder.AutoSubmitForEMail.EMailData.Bcc;
                    _objSubmitForEmail.Subject = base.Folder.AutoSubmitForEMail.EMailData.Subject;
                    _objSubmitForEmail.Body = base.Folder.AutoSubmitForEMail.EMailData.Body;
                    _objSubmitForEmail.Prompt = base.Folder.AutoSubmitForEMail.Prompt;
                }
                if (base.Folder.AutoSubmitForEMailAlternative != null)
                {
                    _objAutoSendViaEmailAlternative.Locked = base.Folder.AutoSubmitForEMailAlternative.Locked;
                    _objAutoSendViaEmailAlternative.Enabled = base.Folder.AutoSubmitForEMailAlternative.Enabled;
                    _objAutoSendViaEmailAlternative.Profile = base.Folder.AutoSubmitForEMailAlternative.EMailData.Profile;
                    _objAutoSendViaEmailAlternative.ProfileId = base.Folder.AutoSubmitForEMailAlternative.EMailData.ProfileID;
                    _objAutoSendViaEmailAlternative.TOList = base.Folder.AutoSubmitForEMailAlternative.EMailData.To;
                    _objAutoSendViaEmailAlternative.CCList = base.Folder.AutoSubmitForEMailAlternative.EMailData.Cc;
                    _objAutoSendViaEmailAlternative.BCCList = base.Folder.AutoSubmitForEMailAlternative.EMailData.Bcc;
                    _objAutoSendViaEmailAlternative.Subject = base.Folder.AutoSubmitForEMailAlternative.EMailData.Subject;
                    _objAutoSendViaEmailAlternative.Body = base.Folder.AutoSubmitForEMailAlternative.EMailData.Body;
                    _objAutoSendViaEmailAlternative.Prompt = base.Folder.AutoSubmitForEMailAlternative.Prompt;
                }

                OptionManagement.IOptionManager optionManager = UtilDataManager.GetInstance().OptionManager;

                if (base.Folder.AutoSubmitForFTP != null)
                {
                    _objSubmitForFTP.Locked = base.Folder.AutoSubmitForFTP.Locked;
                    _objSubmitForFTP.Enabled = base.Folder.AutoSubmitForFTP.Enabled;
                    // The FTP profile collection object is handed to the child.
                    _objSubmitForFTP.Profiles = base.Folder.AutoSubmitForFTP.FTPData.Profiles;
                    _objSubmitForFTP.Prompt = base.Folder.AutoSubmitForFTP.Prompt;
                }
                if (base.Folder.AutoSubmitForFTPAlternative != null)
                {
                    _objAutoSendViaFTPAlternative.Locked = base.Folder.AutoSubmitForFTPAlternative.Locked;
                    _objAutoSendViaFTPAlternative.Enabled = base.Folder.AutoSubmitForFTPAlternative.Enabled;
                    _objAutoSendViaFTPAlternative.Profiles = base.Folder.AutoSubmitForFTPAlternative.FTPData.Profiles;
                    _objAutoSendViaFTPAlternative.Prompt = base.Folder.AutoSubmitForFTPAlternative.Prompt;
                }

                if (base.Folder.Notification != null)
                {
                    _blnNotification = base.Folder.Notification.Enabled;
                    _blnLockedNotification = base.Folder.Notification.Locked;
                }

                FolderBase fb = base.Folder as FolderBase;
                DateTime dt = fb.CratedDate;

                // These values are a snapshot. Size, SizeOnDisk, Contains and Created keep
                // reporting them until Folder is assigned again.
                _datCreated = base.Folder.CratedDate;
                _lngSize = base.Folder.Size;
                _lngSizeOnDisk = base.Folder.SizeOnDisk;
                _lngContains = base.Folder.Contents;

                // Recorded after all the attributes are copied, and kept in _enmFolderType.
                _enmFolderType = folder.FolderType;

                // Set back to false only after everything is copied, so the whole load runs while
                // the flag is true. Any step added to this setter must come before this point.
                this.SetFolderData = false;

                _objClean.SetFolderData = false;
                _objFormatConversion.SetFolderData = false;
                _objBackgroundSpeechRecognition.SetFolderData = false;
                _objAdaptationAutoRouting.SetFolderData = false;
                _objPurge.SetFolderData = false;
                _objSubmitForEmail.SetFolderData = false;
                _objAutoSendViaEmailAlternative.SetFolderData = false;
                _objSubmitForFTP.SetFolderData = false;
                _objAutoSendViaFTPAlternative.SetFolderData = false;
            }
        }

        #region - Location 場所 - - - - - - - - - - - - - - - - - - - - -
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Size サイズ- - - - - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// サイズ
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.FileCategory)]
        [ResourceDescription((int)EnumResourceDesc.GeneralSize)]
        [ResourceDisplayName((int)EnumResourceName.SizeDOT)]
        [ReadOnly(true)]
        public virtual string Size
        {
            // Formats the byte count captured at folder assignment with
            // GeneralDataGridView.GetFileSizeString, the same helper the data grid uses.
            get { return GeneralDataGridView.GetFileSizeString(_lngSize); }
        }
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - SizeOnDisk - - - - - - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// SizeOnDisk
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.FileCategory)]
        [ResourceDescription((int)EnumResourceDesc.GeneralSizesat)]
        [ResourceDisplayName((int)EnumResourceName.SizeOnDiskDOT)]
        [ReadOnly(true)]
        public virtual string SizeOnDisk
        {
            // The same formatting as Size, applied to the on-disk byte count.
            get { return GeneralDataGridView.GetFileSizeString(_lngSizeOnDisk); }
        }
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Contains - - - - - - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 格納
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.FileCategory)]
        [ResourceDescription((int)EnumResourceDesc.GeneralContains)]
        [ResourceDisplayName((int)EnumResourceName.Contents)]
        [DefaultValue(false)]
        [ReadOnly(true)]
        public virtual long Contains
        {
            // Returns the item count unformatted.
            get { return _lngContains; }
        }
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -
        #region - Created - - - - - - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 作成日
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.FileCategory)]
        [ResourceDescription((int)EnumResourceDesc.GeneralCreatedDate)]
        [ResourceDisplayName((int)EnumResourceName.Created)]
        [DefaultValue(true)]
        [ReadOnly(true)]
        public virtual DateTime Created
        {
            // Returns the creation date captured when Folder was assigned.
            get { return _datCreated; }
        }
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -

        #region - Enabled 有効/無効 - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 有効/無効
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.EnabledKoment)]
        [ResourceDisplayName((int)EnumResourceName.Enable)]
        [DefaultValue(true)]
        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool Enabled
        {
            get
            {
                return _blnEnabled;
            }
            set
            {
                // The value is stored before it is passed on, and the change is reported only
                // after the children are updated.
                _blnEnabled = value;

                // Enabling or disabling the folder sets ParentEnabled on all nine child objects.
                SetParentEnabled(_blnEnabled);

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 有効/無効のロック（プロパティではない）
        /// </summary>
        internal bool EnabledLocked
        {
            // Lock flags like this one are not grid properties. The Folder setter fills them from
            // each attribute's Locked, and the Folder getter writes them back.
            get
            {
                return _blnLockedEnabled;
            }
            set
            {
                _blnLockedEnabled = value;
            }
        }
        #endregion

        #region - Encryption 暗号化 - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 暗号化
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.FolderEncryption)]
        [ResourceDisplayName((int)EnumResourceName.Encryption)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool Encryption
        {
            get
            {
                return _blnEncryption;
            }
            set
            {
                // Stored and reported. The value reaches the folder only on the next read of
                // Folder.
                _blnEncryption = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 暗号化のロック（プロパティではない）
        /// </summary>
        internal bool EncryptionLocked
        {
            get
            {
                return _blnLockedEncryption;
            }
            set
            {
                _blnLockedEncryption = value;
            }
        }
        #endregion

        #region - FolderName 名称 - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 名称
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.FolderNameKoment)]
        [ResourceDisplayName((int)EnumResourceName.Name)]
        [ReadOnly(true)]
        [Browsable(true)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual string Name
        {
            get
            {
                // Name is read-only in the grid. NameDummy shares the same field and is the
                // writable hidden version.
                return _strFolderName;
            }
            set
            {
                _strFolderName = value;

                // The name setters raise OnFolderNameChanged instead of the general
                // OnPropertyChanged.
                OnFolderNameChanged();
            }
        }
        /// <summary>
        /// 名称Dummy
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.FolderNameKoment)]
        [ResourceDisplayName((int)EnumResourceName.Name)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual string NameDummy
        {
            get
            {
                return _strFolderName;
            }
            set
            {
                // Writes the same field as Name and raises the same notification. The two differ
                // only in their grid attributes.
                _strFolderName = value;

                OnFolderNameChanged();
            }
        }
        /// <summary>
        /// 名称のロック（プロパティではない）
        /// </summary>
        internal bool NameLocked
        {
            get
            {
                return _blnLockedFolderName;
            }
            set
            {
                _blnLockedFolderName = value;
            }
        }
        #endregion

        #region - Ownership 所有権 - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 所有権
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.FolderOwnershipKoment)]
        [ResourceDisplayName((int)EnumResourceName.Ownership)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool Ownership
        {
            get
            {
                return _blnOwnership;
            }
            set
            {
                // Stored and reported. The ownership attribute is updated only on the next read of
                // Folder.
                _blnOwnership = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 所有権のロック（プロパティではない）
        /// </summary>
        internal bool OwnershipLocked
        {
            get
            {
                return _blnLockedOwnership;
            }
            set
            {
                _blnLockedOwnership = value;
            }
        }
        #endregion

        #region - Password パスワード - - - - - - - - - - - - - - - - -

        [Browsable(false)]
        public string Pass
        {

            get
            {
                // Returns the real password value that the Folder getter writes back.
                return pass;
            }
            set
            {
                pass = value;
                // Every assignment, including the one made while a folder is loaded, raises the
                // change notification.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.FolderPasswordKoment)]
        [ResourceDisplayName((int)EnumResourceName.Password)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        //TypeConverter インスタンスがテキスト表現で表示される方法を制御しますが、実際の値はそのままです。
        [TypeConverter(typeof(NoInputConverter))]
        [PasswordPropertyText(true)]
        public virtual string Password
        {
            get
            {
                // The getter always returns the same fixed string, whatever was stored.
                // PasswordPropertyText masks it in the grid.
                _strPassword = "111111";
                return _strPassword;
            }
            set
            {
                // The entered value is saved through Pass, which raises the change notification.
                // The field is then set back to the fixed string, so _strPassword never holds the
                // entered value.
                Pass = value;
                _strPassword = "111111";
            }
        }

        /// <summary>
        /// パスワードのロック（プロパティではない）
        /// </summary>
        internal bool PasswordLocked
        {
            get
            {
                return _blnLockedPassword;
            }
            set
            {
                _blnLockedPassword = value;
            }
        }
        #endregion

        #region - EncryptionFormat 暗号化フォーマット - - - - - - - - -

        /// <summary>
        /// 暗号化フォーマット
        /// </summary>
        [Browsable(false)]
        public OptionManagement.EncryptionFormatType EncryptionFormat
        {
            get { return _encryptionFormat; }
            set
            {
                // Stored and reported. It reaches the folder's EncryptionFormat attribute on the
                // next read of Folder.
                _encryptionFormat = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - FolderPath パス - - - - - - - - - - - - - - - - - -

        /// <summary>
        /// パス
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.PasstoEdit)]
        [ResourceDisplayName((int)EnumResourceName.FolderPath)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual string EditPath
        {
            get
            {
                // Returns the current path. The value before the last edit is available from
                // OldPath.
                return _strFolderPath;

            }
            set
            {
                // The current path is saved before the new one is worked out, because
                // SelectFolderPath falls back to it. For example, with "D:\A" current, choosing
                // the Select entry and then cancelling the dialog leaves both the path and OldPath
                // at "D:\A".
                oldFolderPath = _strFolderPath;
                // The value may be a menu label rather than a path. SelectFolderPath turns the
                // Select label into a browsed folder and the set-default label into the configured
                // default.
                _strFolderPath = SelectFolderPath(value, oldFolderPath);
                OnFolderPathChanged();
            }
        }

        [Browsable(false)]
        public virtual string dummyPath
        {
            get
            {
                return _strFolderPath;

            }
            set
            {
                // Like EditPath, it saves the previous path, but it takes the new value literally
                // with no menu-label handling.
                oldFolderPath = _strFolderPath;

                _strFolderPath = value;
                OnFolderPathChanged();
            }
        }
        [Browsable(false)]
        public string Path
        {
            get
            {
                return _strFolderPath;
            }
            set
            {
                // Sets the path and the previous path to the same value. A later
                // SetCfgFdFolderForPath then looks up the configuration entry by the new path.
                _strFolderPath = value;
                oldFolderPath = value;
                OnFolderPathChanged();
            }
        }
        [Browsable(false)]
        public string displayPath
        {
            set
            {
                // Changes only the shown path. It raises no notification and leaves oldFolderPath
                // as it is.
                _strFolderPath = value;
            }
        }
        [Browsable(false)]
        public string OldPath
        {
            // Read-only view of the path before the latest edit. GetDefaultPath also returns it
            // when no default configuration entry is found.
            get { return oldFolderPath; }
        }
        /// <summary>
        /// パスのロック（プロパティではない）
        /// </summary>
        internal bool PathLocked
        {
            get
            {
                return _blnLockedFodlerPath;
            }
            set
            {
                _blnLockedFodlerPath = value;
            }
        }

        #endregion

        #region - SupportDocumentType サポートドキュメントタイプ - - -
        /// <summary>
        /// サポートドキュメントタイプ
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.SupportDocumentType)]
        [ResourceDisplayName((int)EnumResourceName.SupportDocumentType)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        //TypeConverter インスタンスがテキスト表現で表示される方法を制御しますが、実際の値はそのままです。
        [TypeConverter(typeof(NoInputConverter))]
        public virtual string SupportDocumentType
        {
            get
            {
                return _strSupportDocumentType;
            }
            set
            {
                // The support document type starts as an empty string in the constructor and is
                // written back on the next read of Folder.
                _strSupportDocumentType = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// サポートドキュメントタイプのロック（プロパティではない）
        /// </summary>
        internal bool SupportDocumentTypeLocked
        {
            get
            {
                return _blnLockedSupportDocumentType;
            }
            set
            {
                _blnLockedSupportDocumentType = value;
            }
        }
        #endregion

        #region - SynchronizeFolderName 名称同期 - - - - - - - - - - -
        /// <summary>
        /// 名称同期
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.Setting)]
        [ResourceDescription((int)EnumResourceDesc.SynchronizeFolderName)]
        [ResourceDisplayName((int)EnumResourceName.SychronizeDES)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool SynchronizeFolderName
        {
            get
            {
                return _blnSynchronizeFolderName;
            }
            set
            {
                // Stored and reported. It reaches the folder's SyncFolderName attribute on the
                // next read of Folder.
                _blnSynchronizeFolderName = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 名称同期のロック（プロパティではない）
        /// </summary>
        internal bool SynchronizeFolderNameLocked
        {
            get
            {
                return _blnLockedSynchronizeFolderName;
            }
            set
            {
                _blnLockedSynchronizeFolderName = value;
            }
        }
        #endregion
        #region - AutoDownload 自動ダウンロード - - - - - - - - - - -
        /// <summary>
        /// 自動ダウンロード
        /// </summary>
        [ResourceCategoryAttribute((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.AutomaticDownloadKOMENT)]
        [ResourceDisplayName((int)EnumResourceName.AutomaticDownloadDOT)]
        [DefaultValueAttribute(false)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool AutoDownload
        {
            get
            {
                return _blnEnabledAutoDownload;
            }
            set
            {
                // Stored and reported. The folder's AutoDownload attribute is updated only when
                // Folder is read.
                _blnEnabledAutoDownload = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 自動ダウンロードのロック（プロパティではない）
        /// </summary>
        internal bool AutoDownloadLocked
        {
            get
            {
                return _blnLockedAutoDownload;
            }
            set
            {
                _blnLockedAutoDownload = value;
            }
        }
        #endregion

        #region - Backup 自動バックアップ - - - - - - - - - - - - - -
        /// <summary>
        /// 自動バックアップ
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderBackup)]
        [ResourceDisplayName((int)EnumResourceName.Backup)]
        [DefaultValue(true)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool Backup
        {
            get
            {
                return _blnEnabledBackup;
            }
            set
            {
                // Stored and reported. It reaches the AutoBackup attribute on the next read of
                // Folder.
                _blnEnabledBackup = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 自動バックアップのロック（プロパティではない）
        /// </summary>
        internal bool BackupLocked
        {
            get
            {
                return _blnLockedBackup;
            }
            set
            {
                _blnLockedBackup = value;
            }
        }
        #endregion

        #region Autoqueuing to waiting list

        /// <summary>
        /// Auto-queuing flag that reaches the folder only in the dictation module. In the
        /// transcription module, Folder uses the routing child instead.
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.AutomaticQueueToWaitingListKOMENT)]
        [ResourceDisplayName((int)EnumResourceName.AutomaticQueueToWaitingListDOT)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool AutoQueuingToWaitingList
        {
            get
            {
                return this._blnEnabledAutoQueuingToWaitingList;
            }
            set
            {
                // Stored and reported. It is copied to AdaptationQueuing only when the component
                // type is DictationModule.
                this._blnEnabledAutoQueuingToWaitingList = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lock flag for auto-queuing. The Folder setter fills it from AdaptationQueuing.Locked in
        /// the dictation module, and the getter writes it back there.
        /// </summary>
        internal bool AutoQueuingToWaitingListLocked { get; set; }

        #endregion

        #region - AutoClean 自動削除 - - - - - - - - - - - - - - - - -

        /// <summary>
        /// 自動削除
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderAutomaticCleaningKoment)]
        [ResourceDisplayName((int)EnumResourceName.AutomaticCleaning)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual Clean Clean
        {
            get
            {
                // Returns the child object itself, so its expandable grid category edits this
                // instance directly.
                return _objClean;
            }
            set
            {
                // The constructor attached its PropertyChanged subscription to the object this
                // field held at that time, so an object assigned here does not have that
                // subscription. The Folder, ReadOnly and PropertySort members also dereference
                // whatever object is here.
                _objClean = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - AutoConversion 自動変換 - - - - - - - - - - - - - - -

        /// <summary>
        /// 自動変換
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderAutomaticConversionKoment)]
        [ResourceDisplayName((int)EnumResourceName.AutomaticConversion)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual FormatConversion FormatConversion
        {
            get
            {
                return _objFormatConversion;
            }
            set
            {
                // Replacing the child here skips the constructor's PropertyChanged subscription,
                // as with Clean.
                _objFormatConversion = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - BackgroundSR バックグラウンド音声認識 - - - - - - - -

        /// <summary>
        /// バックグラウンド音声認識
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.BackgroundSpeechRecognitionKoment)]
        [ResourceDisplayName((int)EnumResourceName.BackgroundSpeechRecognition)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            get
            {
                return _objBackgroundSpeechRecognition;
            }
            set
            {
                // The new object does not receive the constructor's subscription or the folder
                // type given to the original at construction.
                _objBackgroundSpeechRecognition = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - BackgroundSpeechRecognition バックグラウンド音声認識 - - - - - - - -

        /// <summary>
        /// Adaptation機能自動ルーティング
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.Adaptation_AutoRoutingKoment)]
        [ResourceDisplayName((int)EnumResourceName.Adaptation_AutoRouting)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual AdaptationAutoRouting AdaptationAutoRouting
        {
            get
            {
                return this._objAdaptationAutoRouting;
            }
            set
            {
                // The routing child is used by Folder only when the component type is
                // TranscriptionModule.
                this._objAdaptationAutoRouting = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region - AutoPurge 自動消去 - - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 自動消去
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderAutomaticPurgeKoment)]
        [ResourceDisplayName((int)EnumResourceName.AutomaticPurge)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual Purge Purge
        {
            get
            {
                return _objPurge;
            }
            set
            {
                // Purge also receives the folder type from the Folder setter and from
                // GetFolderType, so a replacement needs it set again.
                _objPurge = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - SubmitForEMail - - -
        /// <summary>
        /// 電子メール送信
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderOperationSubmitEmailKoment)]
        [ResourceDisplayName((int)EnumResourceName.OperationSubmitEmail)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual SubmitForEmail SubmitForEmail
        {
            get
            {
                return _objSubmitForEmail;
            }
            set
            {
                // Handlers added through CreateEmailFTPProfileNotify were attached to the previous
                // object, and a new object assigned here does not carry them.
                _objSubmitForEmail = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 電子メール送信
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.AutoSendViaEmailAlternativeKoment)]
        [ResourceDisplayName((int)EnumResourceName.AutoSendViaEmailAlternative)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual SubmitForEmailAlternative AutoSendViaEmailAlternative
        {
            get
            {
                return _objAutoSendViaEmailAlternative;
            }
            set
            {
                // The alternative email child follows the same rules as SubmitForEmail for
                // subscriptions and profile-notify handlers.
                _objAutoSendViaEmailAlternative = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - SubmitForFTP - - -

        /// <summary>
        /// FTPアップロード
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderOperationSubmitFTPKoment)]
        [ResourceDisplayName((int)EnumResourceName.OperationSubmitFTP)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual SubmitForFTP SubmitForFTP
        {
            get
            {
                return _objSubmitForFTP;
            }
            set
            {
                // Handlers added earlier through CreateEmailFTPProfileNotify stay on the old
                // object and are not moved to the new one.
                _objSubmitForFTP = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// FTPアップロード
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.AutoSendViaFTPAlternativeKoment)]
        [ResourceDisplayName((int)EnumResourceName.AutoSendViaFTPAlternative)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        public virtual SubmitForFTPAlternative AutoSendViaFTPAlternative
        {
            get
            {
                return _objAutoSendViaFTPAlternative;
            }
            set
            {
                // The alternative FTP child follows the same subscription rules as SubmitForFTP.
                _objAutoSendViaFTPAlternative = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region - Notification 通知 - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 通知
        /// </summary>
        [ResourceCategory((int)EnumResourceCategory.AutomaticOperation)]
        [ResourceDescription((int)EnumResourceDesc.FolderNotification)]
        [ResourceDisplayName((int)EnumResourceName.Notification)]
        [DefaultValue(true)]
        [ReadOnly(false)]
        [Browsable(false)]
        [Editor(typeof(PropertyFolderLockEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(BoolConverter))]
        public virtual bool Notification
        {
            get
            {
                return _blnNotification;
            }
            set
            {
                // Stored and reported. It is written to the Notification attribute on the next
                // read of Folder.
                _blnNotification = value;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 通知のロック（プロパティではない）
        /// </summary>
        internal bool NotificationLocked
        {
            get
            {
                return _blnLockedNotification;
            }
            set
            {
                _blnLockedNotification = value;
            }
        }
        #endregion

        /// <summary>
        /// VisibledGeneralCategory
        /// </summary>
        [Browsable(false)]
        public bool VisibledGeneralCategory
        {
            // Plain flag with no notification. It starts as true from the constructor.
            get { return _blnVisibledGeneralCategory; }
            set { _blnVisibledGeneralCategory = value; }
        }

        // Folder type property
        protected FolderType folderType;

        [Browsable(false)]
        public FolderType GetFolderType
        {
            get { return folderType; }
            set 
            {
                // Besides storing the type, this passes it to Clean and Purge, the two children
                // that the Folder setter also gives a folder type.
                folderType = value;
                _objClean.FolderType = folderType;
                _objPurge.FolderType = folderType;
            }
        }

        /// <summary>
        /// Handler for a request to create a profile. The boolean argument tells email apart from
        /// FTP.
        /// </summary>
        public delegate void CreateEmailFTPProfileNotifyEventHandler(bool blnCreateEmailProfile);
        private event CreateEmailFTPProfileNotifyEventHandler _createEmailFTPProfileNotify;
        /// <summary>
        /// Custom accessors pass each handler to the private event and to the CreateProfileNotify
        /// event of the four email and FTP children. A request raised inside a child then reaches
        /// the same subscribers.
        /// </summary>
        public event CreateEmailFTPProfileNotifyEventHandler CreateEmailFTPProfileNotify
        {
            add
            {
                this._createEmailFTPProfileNotify += value;
                // The children have to exist already, which the constructor ensures. A child
                // replaced later does not receive handlers added before the replacement.
                this._objSubmitForEmail.CreateProfileNotify += value;
                this._objAutoSendViaEmailAlternative.CreateProfileNotify += value;
                this._objSubmitForFTP.CreateProfileNotify += value;
                this._objAutoSendViaFTPAlternative.CreateProfileNotify += value;
            }
            remove
            {
                // Removal mirrors the add accessor, so a handler is removed from all five lists
                // together.
                this._createEmailFTPProfileNotify -= value;
                this._objSubmitForEmail.CreateProfileNotify -= value;
                this._objAutoSendViaEmailAlternative.CreateProfileNotify -= value;
                this._objSubmitForFTP.CreateProfileNotify -= value;
                this._objAutoSendViaFTPAlternative.CreateProfileNotify -= value;
            }
        }

        #region - Constructor -  - - - - - - - - - - - - - - - - - - -
        public DictationFolderPropertyPage(FolderType folderType)
        {
            // Stored first, because the speech recognition child below is built with it.
            this.folderType = folderType;

            // All nine children are created here, before SetParentEnabled and before any
            // overridden setter can run, because those members dereference every child without
            // null checks.
            _objClean = new Clean();
            _objFormatConversion = new FormatConversion();
            _objBackgroundSpeechRecognition = new BackgroundSpeechRecognition(folderType);
            _objAdaptationAutoRouting = new AdaptationAutoRouting();
            _objPurge = new Purge();
            _objSubmitForEmail = new SubmitForEmail();
            _objAutoSendViaEmailAlternative = new SubmitForEmailAlternative();
            _objSubmitForFTP = new SubmitForFTP();
            _objAutoSendViaFTPAlternative = new SubmitForFTPAlternative();

            // _blnEnabled is still false here, so all children start with ParentEnabled false
            // until Enabled or Folder is set.
            SetParentEnabled(_blnEnabled);

            // Starts as empty instead of null, so the grid and the Folder getter see a string
            // before any folder is loaded.
            _strSupportDocumentType = string.Empty;

            // Each child change is forwarded through DictationFolderPropertyPage_PropertyChanged
            // to the page's own OnPropertyChanged, so an edit inside a nested category marks the
            // page as changed.
            _objClean.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objFormatConversion.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objBackgroundSpeechRecognition.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objAdaptationAutoRouting.PropertyChanged += DictationFolderPropertyPage_PropertyChanged;
            _objPurge.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objFormatConversion.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objSubmitForEmail.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objAutoSendViaEmailAlternative.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objSubmitForFTP.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);
            _objAutoSendViaFTPAlternative.PropertyChanged += new PropertyChangedEventHandler(DictationFolderPropertyPage_PropertyChanged);

            // The general category flag starts as true.
            _blnVisibledGeneralCategory = true;
        }
        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -

        #region - Methods - - - - - - - - - - - - - - - - - - - - - - -
        #region - SetParentEnabled -  - - - - - - - - - - - - - - - - - -
        /// <summary>
        /// 子プロパティへ親の有効/無効を設定
        /// </summary>
        /// <param name="enabled"></param>
        private void SetParentEnabled(bool enabled)
        {
                // Only ParentEnabled is set, and each child's own Enabled value is kept. Any
                // response to the parent state is left to the child.
                _objClean.ParentEnabled = enabled;
                _objFormatConversion.ParentEnabled = enabled;
                _objBackgroundSpeechRecognition.ParentEnabled = enabled;
                _objAdaptationAutoRouting.ParentEnabled = enabled;
                _objPurge.ParentEnabled = enabled;
                _objSubmitForEmail.ParentEnabled = enabled;
                _objAutoSendViaEmailAlternative.ParentEnabled = enabled;
                _objSubmitForFTP.ParentEnabled = enabled;
                _objAutoSendViaFTPAlternative.ParentEnabled = enabled;
        }

        private string ConvertArrayToString(string[] strValues)
        {
            // Joins the items with ", " and then removes the final separator. For example,
            // {"x","y"} builds "x, y, " and returns "x, y".
            string strRet = "";

            foreach (string value in strValues)
            {
                strRet += value + ", ";
            }

            // Removes only when more than two characters were built. An empty array returns "",
            // and an array holding one empty string keeps ", " because its length is exactly 2.
            if (strRet.Length > 2)
            {
                strRet = strRet.Remove(strRet.Length - 2, 2);
            }

            return strRet;
        }

        private string[] ConvertStringToArray(string strValue)
        {
            string[] splitString = { ", " };
            // Splits on ", " into at most 100 pieces and drops empty pieces. For example, "a, b"
            // gives {"a","b"}. Past 100 pieces, the last one keeps the rest of the string,
            // separators included.
            return strValue.Split(splitString, 100, StringSplitOptions.RemoveEmptyEntries);
        }

        public string ListToSemicoronString(List<string> str)
        {
            // Null and an empty list both return null, not an empty string.
            if (str == null || str.Count == 0)
            {
                return null;
            }

            StringBuilder buf = new StringBuilder();
            // Starts with the first item and puts ";" only between items. For example, {"a","b"}
            // gives "a;b", and a single item gives that item unchanged.
            buf.Append(str[0]);
            for (int i = 1; i < str.Count; i++)
            {
                buf.Append(";");
                buf.Append(str[i]);
            }
            return buf.ToString();
        }

        public List<string> SemicoronToListString(string str)
        {
            if (str == null)
            {
                // Null input returns null. Any other string, even an empty one, returns a list.
                return null;
            }

            // Empty pieces are kept. For example, "a;;b" gives "a", "", "b", and "" gives a list
            // with one empty string.
            string[] mails = str.Split(new char[] { ';' });
            List<string> ret = new List<string>();

            foreach (string mail in mails)
            {
                ret.Add(mail);
            }

            return ret;
        }

        public void OnCreateEmailFTPProfileNotify(bool blnCreateEmailProfile)
        {
            // Raises only the private handler list. The children raise their own
            // CreateProfileNotify events, which reach the same handlers through the add accessor.
            if (_createEmailFTPProfileNotify != null)
            {
                _createEmailFTPProfileNotify(blnCreateEmailProfile);
            }
        }

        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -

        private string SelectFolderPath(string inputValue, string oldPath)
        {
            // The labels are looked up from Glossary at each call, so a value typed into the grid
            // matches them only in the current language.
            string select = Glossary.GetString((int)EnumResourceName.Select);//"選択...";
            string setDefault = Glossary.GetString((int)EnumResourceName.LabelSetDefault);

            // A value equal to the Select label opens a folder browser instead of being stored as
            // a path.
            if (inputValue == select)
            {
                string newPath = oldPath;
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    // The dialog opens at the previous path. Any result other than OK returns that
                    // previous path unchanged.
                    dlg.SelectedPath = newPath;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            newPath = dlg.SelectedPath;
                        }
                        catch (Exception exp)
                        {
                            MethodBase m = MethodBase.GetCurrentMethod();
                            Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "dlg.SelectedPath", exp);
                            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.SetFolderPathError);
                            // If reading the selected path throws, the error is logged and shown,
                            // and the previous path is kept.
                            return oldPath;
                        }
                    }
                }
                return newPath;
            }
            else if (inputValue == setDefault)
            {
                // The set-default label is replaced by the configured default path. GetDefaultPath
                // can return alias-prefixed text, which CommonMethods.OptionToPath converts.
                return CommonMethods.OptionToPath(GetDefaultPath());
            }

            // Any other input is returned unchanged as the new path.
            return inputValue;
        }

        private string GetDefaultPath()
        {
            CfgFdFolder cfgFdFolder = null;

            // The folder entry is looked up only after the default XML has loaded, because
            // GetCfgFdFolder fails while odDefaultAppliData is null.
            if (LoadDefaultXML())
            {
                GetCfgFdFolder(out cfgFdFolder);
            }

            // If the file, module or folder type gives no entry, the previous path is kept.
            if (cfgFdFolder == null)
            {
                return OldPath;
            }

            // An entry with an empty path falls back to a fixed path for each folder type.
            if (cfgFdFolder.strPath == string.Empty)
            {
                // ParentFolder
                return GetParentFolderPath();
            }

            return cfgFdFolder.strPath;
        }

        private string GetParentFolderPath()
        {
            string parentPath = string.Empty;

            // Only the download tray, the document outbox and the dictation outbox have a fixed
            // path. Every other type returns string.Empty.
            if (folderType == FolderType.DownloadTray)
            {
                parentPath = @"[PersonalFolder]DORVETRO\Message";
            }
            if (folderType == FolderType.DocumentOutBox)
            {
                parentPath = @"[PersonalFolder]DORVETRO\TranscriptionModule\DocumentOutbox";
            }

            // The dictation outbox path depends on the module. For any other component type the
            // result stays empty.
            if (this.componentType == ComponentType.DictationModule && folderType == FolderType.DictationOutBox)
            {
                parentPath = @"[PersonalFolder]DORVETRO\DictationModule\Outbox";
            }
            else if (this.componentType == ComponentType.TranscriptionModule && folderType == FolderType.DictationOutBox)
            {
                parentPath = @"[PersonalFolder]DORVETRO\TranscriptionModule\DictationOutbox";
            }

            return parentPath;
        }

        private string GetDefaultConfigFilePath()
        {
            try
            {
                Microsoft.Win32.RegistryKey registryKey = null;
                // Only the two module types have a registry key. For any other type registryKey
                // stays null and the result is empty.
                if (this.componentType == ComponentType.DictationModule)
                {
                    registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerDictationModuleInstall);
                }
                else if (this.componentType == ComponentType.TranscriptionModule)
                {
                    registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(cstrRegKeyDSSPlayerTranscriptionModuleInstall);
                }
                
                if (registryKey == null)
                {
                    return string.Empty;
                }

                // The value is cast to string, so a value of another type throws and is caught
                // below as an empty result.
                string path = (string)registryKey.GetValue(cstrRegValPath);
                if (string.IsNullOrEmpty(path))
                {
                    return string.Empty;
                }

                // Joins the install folder and the file name with a backslash. For example,
                // "C:\App" becomes "C:\App\DefaultConfig.xml".
                StringBuilder buf = new StringBuilder();
                buf.Append(path);
                buf.Append("\\");
                buf.Append(cstrDefaultConfigFile);
                return buf.ToString();
            }
            catch(Exception)
            {
                // Any registry failure, such as missing access, gives an empty path. The caller
                // then treats the file as absent.
                return string.Empty;
            }
        }

        private bool LoadDefaultXML()
        {
            string strPath = GetDefaultConfigFilePath();

            // An empty path fails the existence check, so a missing registry entry and a missing
            // file are handled the same way.
            if (!System.IO.File.Exists(strPath))
            {
                return false;
            }

            OptionXML.OptionXml clsXml = new OptionXML.OptionXml(strPath);
            XmlDocument objXml = new XmlDocument();
            // The file is read through OptionXml.FileLoad. A failed load returns false and leaves
            // any earlier data as it is.
            if (!clsXml.FileLoad(out objXml))
            {
                return false;
            }

            // Built only once. After the first successful load, the data parsed here is not used
            // again by this check.
            if (odDefaultAppliData == null)
            {
                odDefaultAppliData = new OdDefaultAppliData(objXml);
            }

            return true;
        }

        private Return GetCfgFdFolder(
            out CfgFdFolder clsObj)
        {
            // The key is converted to uint to match the table's boxed uint keys. A boxed int would
            // never equal them in the Hashtable.
            uint uintFdType = (uint)folderType;
            if (odDefaultAppliData == null)
            {
                clsObj = null;
                return Return.READ_XML_ERROR;
            }

            StringBuilder strXpath = new StringBuilder();
            if (this.componentType == ComponentType.DictationModule)
            {
                // The table is rebuilt for the current module just before the lookup, so folder
                // types of the other module are not found.
                InitDMFolderTypeTable();

                // Folder types missing from the module's table, such as CustomFolder, give
                // READ_XML_ERROR with a null result.
                if (hashFolderType.ContainsKey(uintFdType) == false)
                {
                    clsObj = null;
                    return Return.READ_XML_ERROR;
                }
            }
            else if (this.componentType == ComponentType.TranscriptionModule)
            {
                InitTMFolderTypeTable();

                if (hashFolderType.ContainsKey(uintFdType) == false)
                {
                    clsObj = null;
                    return Return.READ_XML_ERROR;
                }
            }
            else
            {
                clsObj = null;
                return Return.READ_XML_ERROR;
            }

            // Picks the section by module and puts in the mapped type's integer.
            // GetDefaultConfigFilePath lists the format and an example at strFdFolderXPath.
            strXpath.AppendFormat(strFdFolderXPath,
                (this.componentType == ComponentType.DictationModule ? strDm : strTm),
                hashFolderType[uintFdType]);
            // No matching Folder node means the default configuration has no entry for this type.
            XmlNode objXml = odDefaultAppliData.getXmlNode(strXpath.ToString());
            if (objXml == null)
            {
                clsObj = null;
                return Return.READ_XML_ERROR;
            }

            XmlDocument objXmlDoc = new XmlDocument();
            // The matched node is copied into a new document of its own, which is the form the
            // CfgFdFolder constructor takes.
            objXmlDoc.LoadXml(objXml.OuterXml);
            clsObj = new CfgFdFolder(objXmlDoc);
            return Return.SUCCESS;
        }

        #endregion

        #region - Path Set Module - - - - - - - - - - - - - - - - - - -

        /// <summary>
        /// Public entry point for saving an edited path. It needs _strFolderPath, and for most
        /// folder types oldFolderPath, to hold the new and previous paths.
        /// </summary>
        public void SetCfgFdFolderForPath()
        {
            SetCfgFdFolder();
        }

        private void SetCfgFdFolder()
        {
            MethodBase m = MethodBase.GetCurrentMethod();

            // Without a current path there is nothing to save, so the method logs and returns.
            if (this._strFolderPath == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "newFolderPath=null");
                return;
            }

            // For the download tray, the new path is not saved for the tray itself. It is used as
            // the parent of folders A to G, and each of them gets its default sub-folder under it.
            if (this.folderType == FolderType.DownloadTray)
            {
                List<FolderType> folderTypeList = new List<FolderType>();
                folderTypeList.Add(FolderType.FolderA);
                folderTypeList.Add(FolderType.FolderB);
                folderTypeList.Add(FolderType.FolderC);
                folderTypeList.Add(FolderType.FolderD);
                folderTypeList.Add(FolderType.FolderE);
                folderTypeList.Add(FolderType.FolderF);
                folderTypeList.Add(FolderType.FolderG);

                foreach (FolderType openFolderType in folderTypeList)
                {
                    string defaultSubFolderName = NameAndPathCheck.GetSubFolderName(openFolderType);
                    string newFolderPath = string.Empty;
                    // A trailing backslash is concatenated directly, and otherwise Path.Combine
                    // adds one. For example, "D:\Tray\" or "D:\Tray" with sub-folder "X" both give
                    // "D:\Tray\X".
                    if (_strFolderPath.EndsWith(@"\"))
                    {
                        newFolderPath = _strFolderPath + defaultSubFolderName;
                    }
                    else
                    {
                        newFolderPath = System.IO.Path.Combine(_strFolderPath, defaultSubFolderName);
                    }

                    // No old path is passed, so the first configuration entry for each of the
                    // seven types is updated.
                    SetCfgFdFolder(openFolderType, newFolderPath);
                }
            }
            else 
            {
                // The previous path is passed so that, among several entries such as custom
                // folders, the one still holding that path is updated.
                SetCfgFdFolder(this.folderType, this._strFolderPath, this.oldFolderPath);
            }
        }

        private void SetCfgFdFolder(FolderType folderType, string newFolderPath, string oldFolderPath = null)
        {
            MethodBase m = MethodBase.GetCurrentMethod();

            if (newFolderPath == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "newFolderPath=null");
                return;
            }

            // The cache option manager is used unless it is missing or its uiModelType is 0. In
            // those cases the main option manager receives the change.
            IOptionManager updateOptionManager = UtilDataManager.GetInstance().OptionManager.cacheOptionManager;
            if ((updateOptionManager == null) || (updateOptionManager.uiModelType == 0))
            {
                updateOptionManager = UtilDataManager.GetInstance().OptionManager;
            }

            if (updateOptionManager == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "optionManager=null");
                return;
            }

            // An empty list, for an unsupported type or a type with no stored entry, ends the save
            // with a log entry.
            List<CfgFdFolder> cfgFdFolderList = GetCfgFdFolderList(folderType, updateOptionManager);
            if (cfgFdFolderList.Count == 0)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "cfgFdFolderList.Count is 0.");
                return;
            }

            CfgFdFolder cfgFdFolder = null;
            // Without a previous path, the first entry is taken, which fits types that have
            // exactly one entry.
            if (oldFolderPath == null)
            {
                cfgFdFolder = cfgFdFolderList[0];
            }
            else
            {
                // With a previous path, only an entry whose stored path matches it is updated. No
                // match logs and saves nothing.
                cfgFdFolder = GetCfgFdFolder(cfgFdFolderList, oldFolderPath);
                if (cfgFdFolder == null)
                {
                    Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "cfgFdFolder is null.");
                    return;
                }
            }

            string newAliasFolderPath;
            // The path is stored in alias form when Dir2Alias can convert it, and as given
            // otherwise.
            if (!UtilDataManager.GetInstance().OptionManager.Dir2Alias(newFolderPath, out newAliasFolderPath))
            {
                newAliasFolderPath = newFolderPath;
            }

            // The entry object from the list is changed in place before it is handed to
            // SetCfgFolder.
            cfgFdFolder.strPath = newAliasFolderPath;

            SetCfgFolder(folderType, cfgFdFolder, updateOptionManager);
        }

        private List<CfgFdFolder> GetCfgFdFolderList(FolderType folderType, IOptionManager optionManager)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            List<CfgFdFolder> cfgFdFolderList = new List<CfgFdFolder>();

            if (optionManager == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "optionManager=null");
                return cfgFdFolderList;
            }

            // With a cache option manager, entries are read from the cache instead of from
            // UtilDataManager's per-type properties.
            if (optionManager is CacheOptionManager)
            {
                if ((folderType != FolderType.CustomFolder) && (folderType != FolderType.SubFolder))
                {
                    OptionManagement.CfgFdFolder cfgFd;
                    // The folder type is first mapped to the option-management type for the
                    // current module. A type that maps to FolderUnknown is still queried with that
                    // value.
                    optionManager.GetCfgFdFolder((uint)this.GetOptionManagementFolderType(folderType), out cfgFd);

                    if (cfgFd != null)
                    {
                        cfgFdFolderList.Add(cfgFd);
                    }
                }
                else
                {
                    ArrayList customFolderList = null;
                    // Custom and sub folders have no single entry, so every custom folder entry is
                    // returned and matched later by path.
                    optionManager.GetCfgFdCustomFolderList(out customFolderList);

                    foreach (OptionManagement.CfgFdFolder customCfgFdFolder in customFolderList)
                    {
                        cfgFdFolderList.Add(customCfgFdFolder);
                    }
                }
            }
            else
            {
                // Without the cache, fixed folder types are read from UtilDataManager's per-type
                // properties.
                OptionManagement.CfgFdFolder cfgFd;

                switch (folderType)
                {
                    case FolderType.DownloadTray:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderDownLoadTray;
                        // The stored entry is added even when it is null, so the caller may
                        // receive a list containing a null item.
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderA:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderA;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderB:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderB;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderC:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderC;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderD:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderD;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderE:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderE;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderF:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderF;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.FolderG:
                        cfgFd = UtilDataManager.GetInstance().CfgFolderFolderG;
                        cfgFdFolderList.Add(cfgFd);
                        break;

                    case FolderType.RetentionPeriodExpired:
                        // This type has no property of its own and is read from the main
                        // OptionManager, which SetCfgFolder also writes.
                        UtilDataManager.GetInstance().OptionManager.GetCfgFdFolder((uint)this.GetOptionManagementFolderType(folderType), out cfgFd);
                        if (cfgFd != null)
                        {
                            cfgFdFolderList.Add(cfgFd);
                        }
                        break;

                    case FolderType.CustomFolder:
                    case FolderType.SubFolder:
                        ArrayList customCfgFdFolderList = UtilDataManager.GetInstance().CfgFolderCustomFolderList;
                        for (int i = 0; i < customCfgFdFolderList.Count; i++)
                        {
                            // Items that are not CfgFdFolder are skipped.
                            CfgFdFolder customCfgFd = customCfgFdFolderList[i] as CfgFdFolder;
                            if (customCfgFd != null)
                            {
                                cfgFdFolderList.Add(customCfgFd);
                            }
                        }
                        break;

                    case FolderType.DictationOutBox:
                        // In the dictation module this type maps to FolderUnknown, so the request
                        // uses that value.
                        UtilDataManager.GetInstance().OptionManager.GetCfgFdFolder((uint)this.GetOptionManagementFolderType(folderType), out cfgFd);
                        if (cfgFd != null)
                        {
                            cfgFdFolderList.Add(cfgFd);
                        }
                        break;

                    default:
                        // Other folder types log a warning and return an empty list, which stops
                        // the save.
                        Log.Output(Log.LogType.Warn, m.DeclaringType.Name, m.Name, "folderType=[{0}]", folderType);
                        break;
                }
            }

            return cfgFdFolderList;
        }

        private CfgFdFolder GetCfgFdFolder(List<CfgFdFolder> cfgFdFolderList, string folderPath)
        {
            MethodBase m = MethodBase.GetCurrentMethod();

            if (cfgFdFolderList == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "cfgFdFolderList=null");
                return null;
            }
            if (folderPath == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "folderPath=null");
                return null;
            }

            CfgFdFolder targetCfgFdFolder = null;
            // The first entry whose stored path, expanded from alias form, matches is chosen.
            // Later duplicates are ignored.
            foreach (OptionManagement.CfgFdFolder check in cfgFdFolderList)
            {
                string oldPath;
                // Stored paths may be aliases. An entry that cannot be expanded is compared as
                // stored.
                if (!UtilDataManager.GetInstance().OptionManager.Alias2Dir(check.strPath, out oldPath))
                {
                    oldPath = check.strPath;
                }

                // The comparison ignores case under the current culture, so "D:\Work" matches
                // "d:\work".
                if (oldPath.Equals(folderPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    targetCfgFdFolder = check;
                    break;
                }
            }

            // No match is logged as a warning and returns null.
            if (targetCfgFdFolder == null)
            {
                Log.Output(Log.LogType.Warn, m.DeclaringType.Name, m.Name, "targetCfgFdFolder=null cfgFdFolderList.Count=[{0}] folderPath=[{1}]",
                    cfgFdFolderList.Count, folderPath);
            }

            return targetCfgFdFolder;
        }

        private OptionManagement.FolderType GetOptionManagementFolderType(FolderType fileOperationFolderType)
        {
            bool isDictation = false;
            // The module comes from UtilDataManager.ModuleType, not from componentType, which the
            // rest of this class uses.
            if (UtilDataManager.GetInstance().ModuleType == ModuleType.Dictation)
            {
                isDictation = true;
            }

            // Starts as FolderUnknown, which is also the result for types without a mapping.
            OptionManagement.FolderType rev = FolderFolderType.FolderUnknown;

            switch (fileOperationFolderType)
            {
                case FolderType.DownloadTray:
                    // Each case picks the plain type in the dictation module and the SR type
                    // otherwise. For example, FolderA gives FolderFolderA or FolderFolderASR.
                    rev = ((isDictation == true) ? FolderFolderType.FolderDownloadTray : FolderFolderType.FolderDownloadTraySR);
                    break;

                case FolderType.FolderA:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderA : FolderFolderType.FolderFolderASR);
                    break;

                case FolderType.FolderB:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderB : FolderFolderType.FolderFolderBSR);
                    break;

                case FolderType.FolderC:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderC : FolderFolderType.FolderFolderCSR);
                    break;

                case FolderType.FolderD:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderD : FolderFolderType.FolderFolderDSR);
                    break;

                case FolderType.FolderE:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderE : FolderFolderType.FolderFolderESR);
                    break;

                case FolderType.FolderF:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderF : FolderFolderType.FolderFolderFSR);
                    break;

                case FolderType.FolderG:
                    rev = ((isDictation == true) ? FolderFolderType.FolderFolderG : FolderFolderType.FolderFolderGSR);
                    break;

                case FolderType.RetentionPeriodExpired:
                    rev = ((isDictation == true) ? FolderFolderType.FolderRetentionPeriodExpired : FolderFolderType.FolderRetentionPeriodExpiredSR);
                    break;

                case FolderType.DictationOutBox:
                    // Several types from here on exist only in the SR set, and give FolderUnknown
                    // in the dictation module.
                    rev = ((isDictation == true) ? FolderFolderType.FolderUnknown : FolderFolderType.FolderDictationOutboxSR);
                    break;

                case FolderType.MailBox:
                    rev = ((isDictation == true) ? FolderFolderType.FolderUnknown : FolderFolderType.FolderMailBoxSR);
                    break;

                case FolderType.SentItem:
                    rev = ((isDictation == true) ? FolderFolderType.FolderUnknown : FolderFolderType.FolderSentSR);
                    break;

                case FolderType.DocumentEMail:
                    rev = ((isDictation == true) ? FolderFolderType.FolderUnknown : FolderFolderType.FolderDocumentMailBoxSR);
                    break;

                case FolderType.TMDocumentSentBox:
                    rev = ((isDictation == true) ? FolderFolderType.FolderUnknown : FolderFolderType.FolderDocumentSentSR);
                    break;

                case FolderType.ExtraFolder1:
                    rev = ((isDictation == true) ? FolderFolderType.FolderExtraFolder1 : FolderFolderType.FolderExtraFolder1SR);
                    break;

                case FolderType.ExtraFolder2:
                    rev = ((isDictation == true) ? FolderFolderType.FolderExtraFolder2 : FolderFolderType.FolderExtraFolder2SR);
                    break;

                case FolderType.ExtraFolder3:
                    rev = ((isDictation == true) ? FolderFolderType.FolderExtraFolder3 : FolderFolderType.FolderExtraFolder3SR);
                    break;

                case FolderType.AdaptationWaitingList:
                    rev = ((isDictation == true) ? FolderFolderType.FolderWaitingList : FolderFolderType.FolderWaitingListSR);
                    break;

                case FolderType.TMDocumentTrack:
                    rev = ((isDictation == true) ? FolderFolderType.FolderUnknown : FolderFolderType.FolderDocumentDeletedSR);
                    break;

                case FolderType.Archive:
                    rev = ((isDictation == true) ? FolderFolderType.FolderArchive : FolderFolderType.FolderArchiveSR);
                    break;

                // Unlisted types are logged as warnings and give FolderUnknown.
                default:
                    MethodBase m = MethodBase.GetCurrentMethod();
                    Log.Output(Log.LogType.Warn, m.DeclaringType.Name, m.Name, "fileOperationFolderType=[{0}]", fileOperationFolderType);
                    rev = FolderFolderType.FolderUnknown;
                    break;
            }

            return rev;
        }

        private void SetCfgFolder(FolderType folderType, OptionManagement.CfgFdFolder cfgFdFolder, OptionManagement.IOptionManager optionManager)
        {
            MethodBase m = MethodBase.GetCurrentMethod();

            if (cfgFdFolder == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "cfgFdFolder=null");
                return;
            }
            if (optionManager == null)
            {
                Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "optionManager=null");
                return;
            }

            // With the cache option manager, the entry goes back through the cache's own
            // SetCfgFdFolder and the per-type switch is skipped.
            if (optionManager is OptionManagement.CacheOptionManager)
            {
                (optionManager as OptionManagement.CacheOptionManager).SetCfgFdFolder(cfgFdFolder);
                return;
            }

            // Without the cache, each fixed type writes back to the same UtilDataManager property
            // that GetCfgFdFolderList read it from.
            switch (folderType)
            {
                case FolderType.DownloadTray:
                    UtilDataManager.GetInstance().CfgFolderDownLoadTray = cfgFdFolder;
                    break;

                case FolderType.FolderA:
                    UtilDataManager.GetInstance().CfgFolderFolderA = cfgFdFolder;
                    break;

                case FolderType.FolderB:
                    UtilDataManager.GetInstance().CfgFolderFolderB = cfgFdFolder;
                    break;

                case FolderType.FolderC:
                    UtilDataManager.GetInstance().CfgFolderFolderC = cfgFdFolder;
                    break;

                case FolderType.FolderD:
                    UtilDataManager.GetInstance().CfgFolderFolderD = cfgFdFolder;
                    break;

                case FolderType.FolderE:
                    UtilDataManager.GetInstance().CfgFolderFolderE = cfgFdFolder;
                    break;

                case FolderType.FolderF:
                    UtilDataManager.GetInstance().CfgFolderFolderF = cfgFdFolder;
                    break;

                case FolderType.FolderG:
                    UtilDataManager.GetInstance().CfgFolderFolderG = cfgFdFolder;
                    break;

                case FolderType.RetentionPeriodExpired:
                    // This type is written through the main OptionManager, the same source
                    // GetCfgFdFolderList read it from.
                    UtilDataManager.GetInstance().OptionManager.SetCfgFdFolder(cfgFdFolder);
                    break;

                case FolderType.CustomFolder:
                case FolderType.SubFolder:
                    // The custom folder list is stored again with the edited entry in the place of
                    // the stored entry of its type; the other custom folders keep their own.
                    ArrayList customCfgFdFolderList = new ArrayList();
                    // The stored list is read once and copied entry by entry into a new ArrayList.
                    ArrayList storedCfgFdFolderList = UtilDataManager.GetInstance().CfgFolderCustomFolderList;
                    for (int i = 0; i < storedCfgFdFolderList.Count; i++)
                    {
                        CfgFdFolder storedCfgFd = storedCfgFdFolderList[i] as CfgFdFolder;
                        // Every stored entry with the same uiType is replaced by the edited entry.
                        // Items that are not CfgFdFolder are copied unchanged.
                        customCfgFdFolderList.Add((storedCfgFd != null && storedCfgFd.uiType == cfgFdFolder.uiType) ? cfgFdFolder : storedCfgFdFolderList[i]);
                    }
                    // A new list object is assigned, so the property setter receives a new list
                    // instead of the one its getter returned.
                    UtilDataManager.GetInstance().CfgFolderCustomFolderList = customCfgFdFolderList;
                    break;

                case FolderType.DictationOutBox:
                    UtilDataManager.GetInstance().OptionManager.SetCfgFdFolder(cfgFdFolder);
                    break;

                default:
                    // A type with no write-back is logged as an error, and the change is not
                    // stored.
                    Log.Output(Log.LogType.Error, m.DeclaringType.Name, m.Name, "folderType=[{0}]", folderType);
                    break;
            }
        }

        private void InitDMFolderTypeTable()
        {
            // The table is cleared first because it is refilled on every lookup. Hashtable.Add
            // throws on a key that already exists.
            hashFolderType.Clear();
            
            // Keys are boxed uint and values boxed int, which GetCfgFdFolder relies on for both
            // lookup and XPath formatting.
            hashFolderType.Add((uint)FolderType.DownloadTray, (int)FolderFolderType.FolderDownloadTray);
            hashFolderType.Add((uint)FolderType.FolderA, (int)FolderFolderType.FolderFolderA);
            hashFolderType.Add((uint)FolderType.FolderB, (int)FolderFolderType.FolderFolderB);
            hashFolderType.Add((uint)FolderType.FolderC, (int)FolderFolderType.FolderFolderC);
            hashFolderType.Add((uint)FolderType.FolderD, (int)FolderFolderType.FolderFolderD);
            hashFolderType.Add((uint)FolderType.FolderE, (int)FolderFolderType.FolderFolderE);
            hashFolderType.Add((uint)FolderType.FolderF, (int)FolderFolderType.FolderFolderF);
            hashFolderType.Add((uint)FolderType.FolderG, (int)FolderFolderType.FolderFolderG);
            hashFolderType.Add((uint)FolderType.Track, (int)FolderFolderType.FolderDeletedTracks);
            hashFolderType.Add((uint)FolderType.DictationOutBox, (int)FolderFolderType.FolderOutbox);
            hashFolderType.Add((uint)FolderType.MailBox, (int)FolderFolderType.FolderMailBox);
            hashFolderType.Add((uint)FolderType.SentItem, (int)FolderFolderType.FolderSent);
            hashFolderType.Add((uint)FolderType.UserFolder, (int)FolderFolderType.FolderUserFolder);
            hashFolderType.Add((uint)FolderType.OutTray, (int)FolderFolderType.FolderOutTray);
            hashFolderType.Add((uint)FolderType.InTray, (int)FolderFolderType.FolderInTray);
            hashFolderType.Add((uint)FolderType.RecoveredTracks, (int)FolderFolderType.FolderRecoveredTracks);
            hashFolderType.Add((uint)FolderType.RetentionPeriodExpired, (int)FolderFolderType.FolderRetentionPeriodExpired);
            hashFolderType.Add((uint)FolderType.AdaptationWaitingList, (int)FolderFolderType.FolderWaitingList);
            hashFolderType.Add((uint)FolderType.Archive, (int)FolderFolderType.FolderArchive);
        }

        private void InitTMFolderTypeTable()
        {
            // Cleared before refilling for the same reason as in the dictation table, since both
            // tables share hashFolderType.
            hashFolderType.Clear();
            hashFolderType.Add((uint)FolderType.DownloadTray, (int)FolderFolderType.FolderDownloadTraySR); // Download Tray SR
            hashFolderType.Add((uint)FolderType.FolderA, (int)FolderFolderType.FolderFolderASR); // A SR
            hashFolderType.Add((uint)FolderType.FolderB, (int)FolderFolderType.FolderFolderBSR); // B SR
            hashFolderType.Add((uint)FolderType.FolderC, (int)FolderFolderType.FolderFolderCSR); // C SR
            hashFolderType.Add((uint)FolderType.FolderD, (int)FolderFolderType.FolderFolderDSR); // D SR
            hashFolderType.Add((uint)FolderType.FolderE, (int)FolderFolderType.FolderFolderESR); // E SR
            hashFolderType.Add((uint)FolderType.FolderF, (int)FolderFolderType.FolderFolderFSR); // F SR
            hashFolderType.Add((uint)FolderType.FolderG, (int)FolderFolderType.FolderFolderGSR); // G SR
            // TMDictationOutbox and DictationOutBox map to different SR types, so the
            // transcription module looks them up under separate XML entries.
            hashFolderType.Add((uint)FolderType.TMDictationOutbox, (int)FolderFolderType.FolderDictationOutboxSR);
            hashFolderType.Add((uint)FolderType.DictationOutBox, (int)FolderFolderType.FolderOutboxSR);
            hashFolderType.Add((uint)FolderType.MailBox, (int)FolderFolderType.FolderMailBoxSR);
            hashFolderType.Add((uint)FolderType.SentItem, (int)FolderFolderType.FolderSentSR);
            hashFolderType.Add((uint)FolderType.TMTrack, (int)FolderFolderType.FolderDeletedTracksSR);
            hashFolderType.Add((uint)FolderType.OutTray, (int)FolderFolderType.FolderOutTraySR);
            hashFolderType.Add((uint)FolderType.InTray, (int)FolderFolderType.FolderInTraySR);
            hashFolderType.Add((uint)FolderType.RecoveredTracks, (int)FolderFolderType.FolderRecoveredTracksSR);
            hashFolderType.Add((uint)FolderType.RetentionPeriodExpired, (int)FolderFolderType.FolderRetentionPeriodExpiredSR);
            hashFolderType.Add((uint)FolderType.DocumentOutBox, (int)FolderFolderType.FolderDocumentOutboxSR);
            hashFolderType.Add((uint)FolderType.DocumentEMail, (int)FolderFolderType.FolderDocumentMailBoxSR);
            hashFolderType.Add((uint)FolderType.TMDocumentSentBox, (int)FolderFolderType.FolderDocumentSentSR);
            hashFolderType.Add((uint)FolderType.UserFolder, (int)FolderFolderType.FolderUserFolderSR);
            hashFolderType.Add((uint)FolderType.AdaptationWaitingList, (int)FolderFolderType.FolderWaitingListSR);
            hashFolderType.Add((uint)FolderType.TMDocumentTrack, (int)FolderFolderType.FolderDocumentDeletedSR);
            hashFolderType.Add((uint)FolderType.Archive, (int)FolderFolderType.FolderArchiveSR);
        }

        #endregion - - - - - - - - - - - - - - - - - - - - - - - - - - -

        void DictationFolderPropertyPage_PropertyChanged()
        {
            // Takes no arguments, and forwards any child object's change to the page's own
            // OnPropertyChanged.
            this.OnPropertyChanged();
        }
    }
}
