/*
 * Property-grid editors and converters for folder and mail-delivery options: each UITypeEditor
 * opens a dialog from the grid's edit button and hands the dialog's result back as the new
 * property value, and each converter fills a drop-down from the profile lists held by an option
 * manager. The password and FTP editors first pick an option manager for the current edit (the
 * cache manager when it exists with a non-zero uiModelType, otherwise the main one) and store it
 * in a field that their private folder helpers read, so those helpers give useful results only
 * after EditValue has set it. Folder settings are read through GetFolderData and written back
 * through SetFolderData. Both go either to the cache manager or, on the main-manager path, to
 * per-folder properties of the UtilDataManager singleton or to the main manager's own calls.
 * Folder kinds are mapped to numeric ids from separate dictation and transcription enumerations,
 * chosen by the singleton's ModuleType.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using DSS;
using DSS.CommonGUILib;
using DSS.GUIResourceLib;
using DSS.FileOperationLib;
using System.Linq;
using OptionManagement;
using DSS.FolderLib;
using DSS.GUIControlLib.OptionDialog;

namespace DSS
{
    namespace GUIControlLib
    {
        /// <summary>
        /// Password editor for folder property pages. GetEditStyle decides per folder whether the
        /// grid shows an edit button at all. EditValue shows either an encryption password dialog,
        /// whose result is also written into the stored folder settings when a matching folder is
        /// found, or a decrypt dialog whose password is only returned.
        /// </summary>
        class PropertyPassword : UITypeEditor
        {
            //---------------------------------
            //　メンバ変数 
            //---------------------------------
            private DSS.CommonGUILib.EncryptionPasswordDialog inputPassDlg;
            /// <summary>
            /// Last password accepted from a dialog; starts as an empty string and is overwritten
            /// on every accepted edit.
            /// </summary>
            private string passwordString;
            /// <summary>
            /// Option manager chosen at the start of each EditValue call; GetFolderType,
            /// GetFolderData and SetFolderData read it, so they depend on EditValue having run
            /// first.
            /// </summary>
            private OptionManagement.IOptionManager _objOptionManager;
            //フォルダオプション初期化用
            DictationFolderPropertyPage pass = new DictationFolderPropertyPage(default(FileOperationLib.FolderType)); //フォルダオプションは、種類のみを変更するので、既定値を初期値とする

            //---------------------------------
            //　メソッド 
            //---------------------------------
            // パスワード文字列を初期化します
            public PropertyPassword()
            {
                this.passwordString = "";
            }
            //--------------------------
            // プロパティ 
            //--------------------------
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                // The edit style depends only on the edited instance: Modal shows the grid's edit
                // button and lets EditValue run, None leaves the password cell without it.
                UITypeEditorEditStyle style = CheckEnableEdit(context.Instance);
                return style;
            }
            /// <summary>
            /// パスワード取得・設定
            /// </summary>
            public string Password
            {
                get { return this.passwordString; }
                set { this.passwordString = value; }
            }

            //--------------------------------
            // プライベート 
            //--------------------------------

            //フォルダ種類の識別
            private uint GetFolderType(FileOperationLib.FolderType enumFolderType)
            {
                // Without a chosen manager every folder kind maps to the invalid id; EditValue
                // assigns the field before any call reaches here.
                if (_objOptionManager == null)
                {
                    return (uint)OptionManagement.EnumFolderType.FOLDER_INVALID;
                }

                // ModuleType selects the id table: dictation ids come from EnumFolderType, every
                // other module type uses EnumFolderTypeTrancription.
                bool bDictation = (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DICTATION) ? true : false;

                // Folder kinds map one to one onto ids of the selected table; for example FolderC
                // gives EnumFolderType.FOLDER_FOLDER_C in dictation and
                // EnumFolderTypeTrancription.FOLDER_FOLDER_C in transcription.
                switch (enumFolderType)
                {
                    case FileOperationLib.FolderType.DownLoadTray:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_DOWNLOAD_TRAY;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_DOWNLOAD_TRAY;
                        }
                    case FileOperationLib.FolderType.FolderA:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_A;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_A;
                        }
                    case FileOperationLib.FolderType.FolderB:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_B;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_B;
                        }
                    case FileOperationLib.FolderType.FolderC:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_C;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_C;
                        }
                    case FileOperationLib.FolderType.FolderD:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_D;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_D;
                        }
                    case FileOperationLib.FolderType.FolderE:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_E;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_E;
                        }
                    case FileOperationLib.FolderType.FolderF:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_F;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_F;
                        }
                    case FileOperationLib.FolderType.FolderG:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_G;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_G;
                        }
                    // CardMemory is stored under the transferred-file id in both tables.
                    case FileOperationLib.FolderType.CardMemory:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_TRANSFERRED_FILE;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_TRANSFERRED_FILE;
                        }
                    // The tray, memory and dictionary folders below have ids only in the
                    // transcription table; in dictation they fall to the invalid id, so a lookup
                    // by that id finds no folder.
                    case FileOperationLib.FolderType.DeleteTray:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_INVALID;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_DELETE_TRAY;
                        }
                    case FileOperationLib.FolderType.TransferredMemory:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_INVALID;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_TRANSFERRED_MEMORY;
                        }
                    case FileOperationLib.FolderType.UntransferredFile:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_INVALID;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_UNTRANSFERRED_FILE;
                        }
                    case FileOperationLib.FolderType.SystemDictionary:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_INVALID;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_SYSTEM_DICTIONARY;
                        }
                    case FileOperationLib.FolderType.UntransferredMemory:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_INVALID;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_UNTRANSFERRED_MEMORY;
                        }
                    case FileOperationLib.FolderType.SystemVR:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_SYSTEMVR;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_SYSTEMVR;
                        }
                    // CustomFolder, FolderInherited and any other kind have no fixed id;
                    // GetFolderData handles the first two through the custom folder list instead.
                    default:
                        return (uint)OptionManagement.EnumFolderType.FOLDER_INVALID;

                }
            }

            //フォルダデータの取得
            private List<OptionManagement.CfgFdFolder> GetFolderData(FileOperationLib.FolderType type)
            {
                // A list is always returned, even when nothing is found; an empty list is what
                // EditValue reads as having no stored folder.
                OptionManagement.CfgFdFolder fdFolder = null;
                List<OptionManagement.CfgFdFolder> fdFolders = new List<OptionManagement.CfgFdFolder>();

                // With the cache manager fixed folders are looked up by numeric id, while custom
                // and inherited folders have no fixed id, so the whole custom folder list is
                // returned for the caller to search.
                if (_objOptionManager is OptionManagement.CacheOptionManager)
                {
                    if (type != FileOperationLib.FolderType.CustomFolder && type != FileOperationLib.FolderType.FolderInherited)
                    {
                        _objOptionManager.GetCfgFdFolder(GetFolderType(type), out fdFolder);
                        // A failed lookup leaves fdFolder null, which is not added, so an unknown
                        // or invalid id yields an empty list.
                        if (fdFolder != null)
                        {
                            fdFolders.Add(fdFolder);
                        }
                    }
                    else
                    {
                        System.Collections.ArrayList arrTocCfgFdFolder = null;
                        _objOptionManager.GetCfgFdCustomFolderList(out arrTocCfgFdFolder);
                        // The foreach casts each element to CfgFdFolder, so the custom list is
                        // expected to hold only that type.
                        foreach (CfgFdFolder folder in arrTocCfgFdFolder)
                        {
                            fdFolders.Add(folder);
                        }
                    }
                }
                else
                {
                    // With the main manager the download tray and folders A to G are read from
                    // properties of the UtilDataManager singleton and added as they are; kinds
                    // without a case here, such as TransferredMemory, produce an empty list.
                    switch (type)
                    {
                        case FileOperationLib.FolderType.DownLoadTray:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderDownLoadTray;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderA:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderA;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderB:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderB;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderC:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderC;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderD:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderD;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderE:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderE;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderF:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderF;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderG:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderG;
                            fdFolders.Add(fdFolder);
                            break;
                        // These folders have no singleton property and are fetched by id from the
                        // main option manager, so the result depends on the id mapping in
                        // GetFolderType.
                        case FileOperationLib.FolderType.DeleteTray:
                        case FileOperationLib.FolderType.CardMemory:
                        case FileOperationLib.FolderType.SystemVR:
                            ((OptionManagement.IOptionManager)UtilDataManager.GetInstance().OptionManager).GetCfgFdFolder(GetFolderType(type), out fdFolder);
                            if (fdFolder != null)
                            {
                                fdFolders.Add(fdFolder);
                            }
                            break;
                        case FileOperationLib.FolderType.CustomFolder:
                        case FileOperationLib.FolderType.FolderInherited:
                            // The as-cast drops entries that are not CfgFdFolder instead of
                            // throwing.
                            ArrayList fdArrays = UtilDataManager.GetInstance().CfgFolderCustomFolderList;
                            for (int i = 0; i < fdArrays.Count; i++)
                            {
                                OptionManagement.CfgFdFolder cFFolder = fdArrays[i] as OptionManagement.CfgFdFolder;
                                if (cFFolder != null)
                                {
                                    fdFolders.Add(cFFolder);
                                }
                            }
                            break;
                    }
                }
                return fdFolders;
            }

            //フォルダデータの設定
            private void SetFolderData(FileOperationLib.FolderType type, OptionManagement.CfgFdFolder folder)
            {
                // The cache manager takes the folder itself and needs no folder kind; on the other
                // path the kind selects which singleton property or manager call receives it.
                if (_objOptionManager is OptionManagement.CacheOptionManager)
                {
                    (_objOptionManager as OptionManagement.CacheOptionManager).SetCfgFdFolder(folder);
                }
                else
                {
                    // Each case writes to the same place GetFolderData reads for that kind, so the
                    // value stored here is the one found by the next edit.
                    switch (type)
                    {
                        case FileOperationLib.FolderType.DownLoadTray:
                            UtilDataManager.GetInstance().CfgFolderDownLoadTray = folder;
                            break;
                        case FileOperationLib.FolderType.FolderA:
                            UtilDataManager.GetInstance().CfgFolderFolderA = folder;
                            break;
                        case FileOperationLib.FolderType.FolderB:
                            UtilDataManager.GetInstance().CfgFolderFolderB = folder;
                            break;
                        case FileOperationLib.FolderType.FolderC:
                            UtilDataManager.GetInstance().CfgFolderFolderC = folder;
                            break;
                        case FileOperationLib.FolderType.FolderD:
                            UtilDataManager.GetInstance().CfgFolderFolderD = folder;
                            break;
                        case FileOperationLib.FolderType.FolderE:
                            UtilDataManager.GetInstance().CfgFolderFolderE = folder;
                            break;
                        case FileOperationLib.FolderType.FolderF:
                            UtilDataManager.GetInstance().CfgFolderFolderF = folder;
                            break;
                        case FileOperationLib.FolderType.FolderG:
                            UtilDataManager.GetInstance().CfgFolderFolderG = folder;
                            break;
                        case FileOperationLib.FolderType.DeleteTray:
                            UtilDataManager.GetInstance().OptionManager.SetCfgFdFolder(folder);
                            break;
                        case FileOperationLib.FolderType.CustomFolder:
                            // Rebuilds the custom folder list from the stored entries, replacing
                            // the entry whose path matches the given folder.
                            ArrayList csArrays = new ArrayList();
                            ArrayList curArrays = UtilDataManager.GetInstance().CfgFolderCustomFolderList;
                            for (int i = 0; i < curArrays.Count; i++)
                            {
                                OptionManagement.CfgFdFolder curFolder = curArrays[i] as OptionManagement.CfgFdFolder;
                                // Entries are matched by strPath; with no match the rebuilt list
                                // equals the old one and the given folder is not added. Entries
                                // that are not folders are kept as they are.
                                csArrays.Add((curFolder != null && curFolder.strPath == folder.strPath) ? folder : curArrays[i]);
                            }
                            // The rebuilt list is assigned back as a whole rather than changing
                            // the stored list in place.
                            UtilDataManager.GetInstance().CfgFolderCustomFolderList = csArrays;
                            break;
                        case FileOperationLib.FolderType.CardMemory:
                            UtilDataManager.GetInstance().OptionManager.SetCfgFdFolder(folder);
                            break;
                        case FileOperationLib.FolderType.SystemVR:
                            UtilDataManager.GetInstance().OptionManager.SetCfgFdFolder(folder);
                            break;
                        // FolderInherited and kinds with no case, such as the transcription-only
                        // memory folders, are not written on this path.
                        case FileOperationLib.FolderType.FolderInherited:
                        default:
                            break;
                    }
                }
            }

            /// <summary>
            /// Modal means the grid shows the edit button. In transcription every folder except the
            /// four listed memory, untransferred-file and dictionary folders is editable; otherwise
            /// only memory cards, encrypted folders, the delete tray and the two named page types
            /// are. Example: dictation, FolderA and Encryption off give None, while turning
            /// Encryption on gives Modal.
            /// </summary>
            private UITypeEditorEditStyle CheckEnableEdit(object instance)
            {
                DictationFolderPropertyPage folderPropertyPage = instance as DictationFolderPropertyPage;
                if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.TRANSCRIPTION && folderPropertyPage.GetFolderType != FileOperationLib.FolderType.TransferredMemory
                    && folderPropertyPage.GetFolderType != FileOperationLib.FolderType.UntransferredFile && folderPropertyPage.GetFolderType != FileOperationLib.FolderType.SystemDictionary
                    && folderPropertyPage.GetFolderType != FileOperationLib.FolderType.UntransferredMemory)
                {
                    return UITypeEditorEditStyle.Modal;
                }

                if (folderPropertyPage.GetFolderType == FileOperationLib.FolderType.CardMemory)
                {
                    return UITypeEditorEditStyle.Modal;
                }

                // Encryption is read from the page each time, so toggling it changes the style the
                // next time the grid asks.
                if (folderPropertyPage.Encryption)
                {
                    return UITypeEditorEditStyle.Modal;
                }
                if (folderPropertyPage.GetFolderType == FileOperationLib.FolderType.DeleteTray)
                {
                    return UITypeEditorEditStyle.Modal;
                }
                // These two page types are recognised by the instance itself, after the checks on
                // the page's folder type.
                if (instance is DSS.GUIControlLib.Property.InboxSubFolderPropertyPage)
                {
                    return UITypeEditorEditStyle.Modal;
                }

                if (instance is DSS.GUIControlLib.Property.AdaptationPropertyPageForDictation)
                {
                    return UITypeEditorEditStyle.Modal;
                }

                return UITypeEditorEditStyle.None;
            }

            /// <summary>
            /// パスワードのエディットボックスが編集された場合に通知される。
            /// </summary>
            /// <param name="context">コントロールの状態値</param>
            /// <param name="provider">サービス</param>
            /// <param name="value">パスワード</param>
            /// <returns>
            /// パスワードダイアログでOKが押された場合：パスワード
            /// パスワードダイアログでキャンセルが押された場合：変更前のパスワード
            /// </returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                Log.Output(Log.LogType.Info, "PropertyPassWord", "EditValue", "イベント発生");

                // The cache manager is used only when it exists and its uiModelType is non-zero;
                // the main manager is the fallback, and with neither the value is returned
                // unchanged and no dialog opens.
                _objOptionManager = UtilDataManager.GetInstance().OptionManager.cacheOptionManager;
                if (_objOptionManager == null || _objOptionManager.uiModelType == 0)
                {
                    _objOptionManager = UtilDataManager.GetInstance().OptionManager;
                }

                if (_objOptionManager == null)
                {
                    return value;
                }

                // Stays true only when GetFolderData finds at least one folder; write-back later
                // needs both this flag and a folder matched by path.
                bool bReadFile = true;

                DictationFolderPropertyPage propertypage = context.Instance as DictationFolderPropertyPage;
                // The page's folder kind decides where folder data is read from, as laid out in
                // GetFolderData.
                List<OptionManagement.CfgFdFolder> fdFolders = GetFolderData(propertypage.GetFolderType);
                OptionManagement.CfgFdFolder fdFolder = null;
                if (fdFolders != null && fdFolders.Count > 0)
                {
                    // Each stored path is converted with Alias2Dir, or used as is when that call
                    // fails, and compared with the page's Path; the first match wins. If none
                    // matches, fdFolder stays null and the dialog's result is returned but not
                    // stored.
                    foreach (OptionManagement.CfgFdFolder folder in fdFolders)
                    {
                        string alias;

                        if (!UtilDataManager.GetInstance().OptionManager.Alias2Dir(folder.strPath, out alias))
                        {
                            alias = folder.strPath;
                        }

                        if (alias == propertypage.Path)
                        {
                            fdFolder = folder;
                            break;
                        }
                    }
                }
                else
                {
                    bReadFile = false;
                }


                // Chooses between setting an encryption password and entering a decryption
                // password. The encryption dialog is used in dictation for every folder except the
                // memory card and SystemVR, for the transferred and untransferred memory folders
                // in any module, and in transcription for the untransferred-file and
                // system-dictionary folders; all other cases get the decrypt dialog. Example:
                // transcription with FolderA goes to the decrypt dialog.
                if ((UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DICTATION               //音声認識モード
                     && propertypage.GetFolderType != FileOperationLib.FolderType.CardMemory          //メモリカード
                     && propertypage.GetFolderType != FileOperationLib.FolderType.SystemVR)          //学習フォルダ
                    || propertypage.GetFolderType == FileOperationLib.FolderType.TransferredMemory    //認識済みメモリカード
                    || propertypage.GetFolderType == FileOperationLib.FolderType.UntransferredMemory
                    || (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.TRANSCRIPTION && (  //タイプ入力モード
                     propertypage.GetFolderType == FileOperationLib.FolderType.UntransferredFile     //未転送ファイルフォルダ
                     || propertypage.GetFolderType == FileOperationLib.FolderType.SystemDictionary              //システム辞書フォルダ
             ))
                )
                {
                    // When true the Pro dialog is used and the encryption format is passed in and,
                    // on acceptance, copied into the stored folder; otherwise the stored format is
                    // left as it is.
                    bool hideAccessedPath = false;

                    if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DICTATION)
                    {
                        // Dictation always passes true to the dialog, while the other branches
                        // pass the inverse of the page's Encryption flag.
                        inputPassDlg = new EncryptionProPasswordDialog(true);
                        hideAccessedPath = true;
                    }
                    else if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.TRANSCRIPTION)
                    {
                        if (propertypage.GetFolderType == FileOperationLib.FolderType.UntransferredFile || //未転送ファイルフォルダ
                            propertypage.GetFolderType == FileOperationLib.FolderType.SystemDictionary)    //システム辞書フォルダ
                        {
                            inputPassDlg = new EncryptionProPasswordDialog(!propertypage.Encryption);
                            hideAccessedPath = true;
                        }
                        else
                        {
                            // In transcription this branch is reached by the transferred and
                            // untransferred memory folders; they get the plain dialog and no
                            // format is exchanged with it.
                            inputPassDlg = new EncryptionPasswordDialog(!propertypage.Encryption);
                        }
                    }
                    else
                    {
                        // Module types other than dictation and transcription get the plain
                        // dialog.
                        inputPassDlg = new EncryptionPasswordDialog(!propertypage.Encryption);
                    }

                    // The dialog starts from the page's current password, not from the value
                    // argument.
                    inputPassDlg.Password = propertypage.Pass;
                    if (hideAccessedPath)
                    {
                        inputPassDlg.EncryptionFormat = (uint)propertypage.EncryptionFormat;
                    }
                    // Any result other than Cancel counts as acceptance; on Cancel the incoming
                    // value is returned as is.
                    if (((Form)inputPassDlg).ShowDialog() != DialogResult.Cancel)
                    {
                        this.Password = inputPassDlg.Password; // ダイアログのパスワード面のインスタンスから、パスワードを取得し、プロパティの属性値をセット
                        value = inputPassDlg.Password;

                        // The page keeps only two formats: REINFORCE_2 when the dialog reports it,
                        // ORIGINAL for any other value.
                        if (inputPassDlg.EncryptionFormat == (uint)DSSFormatEncToolLib.DSSFormatEncToolValueDefine.DSSFORMATENCTOOL_ENCFORMAT_REINFORCE_2)
                        {
                            propertypage.EncryptionFormat = OptionManagement.EncryptionFormatType.ENCRYPTION_FORMAT_REINFORCE_2;
                        }
                        else
                        {
                            propertypage.EncryptionFormat = OptionManagement.EncryptionFormatType.ENCRYPTION_FORMAT_ORIGINAL;
                        }

                        // Write-back needs a stored folder matched by path; the new password goes
                        // into that folder before SetFolderData so the stored copy and the page
                        // agree.
                        if (bReadFile && fdFolder != null)
                        {
                            fdFolder.strPassword = inputPassDlg.Password;
                            if (hideAccessedPath)
                            {
                                fdFolder.uiEncryptionFormat = inputPassDlg.EncryptionFormat;
                            }
                            SetFolderData(propertypage.GetFolderType, fdFolder);
                            // The page's Pass is updated here only when the stored folder was
                            // updated too; without a match only the returned value changes.
                            propertypage.Pass = (string)value;

                            // The format is derived again from the stored folder. When
                            // hideAccessedPath is false the folder's format was not touched, so
                            // the page ends up showing the stored format rather than the one read
                            // from the dialog.
                            if (fdFolder.uiEncryptionFormat == (uint)DSSFormatEncToolLib.DSSFormatEncToolValueDefine.DSSFORMATENCTOOL_ENCFORMAT_REINFORCE_2)
                            {
                                propertypage.EncryptionFormat = OptionManagement.EncryptionFormatType.ENCRYPTION_FORMAT_REINFORCE_2;
                            }
                            else
                            {
                                propertypage.EncryptionFormat = OptionManagement.EncryptionFormatType.ENCRYPTION_FORMAT_ORIGINAL;
                            }
                        }
                    }
                }
                else
                {
                    // The decrypt dialog only returns a password; nothing is written into folder
                    // settings on this path.
                    DecryptDialog input_password = new DecryptDialog();
                    input_password.inputPassword = propertypage.Pass;
                    // The file name is shown only when the page's folder has a target name; Folder
                    // is cast to FolderBase to reach it.
                    if (propertypage.Folder != null && ((FolderBase)propertypage.Folder).TargetName != null)
                    {
                        input_password.FileName = ((FolderBase)propertypage.Folder).TargetName.NameIs;
                    }
                    // Unlike the encryption branch, only OK is accepted here.
                    if (((Form)input_password).ShowDialog() == DialogResult.OK)
                    {
                        this.Password = input_password.inputPassword;
                        value = input_password.inputPassword;
                    }
                }
                // The grid receives the new password, or the original value when nothing was
                // accepted.
                return value;
            }
        }

        /// <summary>
        /// パス設定用のダイアログ表示クラス
        /// 　パス設定画面のエディットボックスをクリックすると、フォルダパス設定用のダイアログを表示します。
        /// </summary>
		class PropertyPath : UITypeEditor
        {
            public PropertyPath()
            {
                //do nothing
            }

            /// <summary>
            /// Always Modal, so the grid always shows the browse button for a path.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
            /// <summary>
            /// フォルダパス設定用のダイアログを表示します
            /// </summary>
            /// <param name="context">コントロールの状態値</param>
            /// <param name="provider">サービス</param>
            /// <param name="value">フォルダパス</param>
            /// <returns>
            /// フォルダパス設定用のダイアログでOKが押された場合　：フォルダパス
            /// フォルダパス設定用のダイアログでキャンセルが押された場合　：パス変更前フォルダ
            /// </returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Instances of other types are not edited; their value comes back unchanged.
                DictationFolderPropertyPage property_page = context.Instance as DictationFolderPropertyPage;
                if (null == property_page)
                {
                    return value;
                }

                // The browser starts at the page's current Path, which is also the result if the
                // user cancels.
                string strSelectedFolderPath = property_page.Path;

                //Using ブロックで FolderBrowserDialog インスタンスを取得
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.SelectedPath = strSelectedFolderPath;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // Reading SelectedPath is guarded so a failure is logged, reported
                            // with a file-operation error message, and the page's previous path is
                            // used instead.
                            strSelectedFolderPath = dlg.SelectedPath;
                        }
                        catch (Exception ex)
                        {
                            System.Reflection.MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
                            Log.Output(Log.LogType.Error, methodBase.DeclaringType.Name, methodBase.Name, "dlg.SelectedPath", ex);
                            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.AP_E_FAIL);
                            strSelectedFolderPath = property_page.Path;
                        }
                    }
                }

                //フォルダのパスをユーザー入力されたパスに更新
                if (property_page.Folder != null && ((FolderBase)property_page.Folder).TargetPath != null)
                {
                    ((FolderBase)property_page.Folder).TargetPath.PathIs = strSelectedFolderPath;
                }

                // The folder's target path, when present, and the returned value both carry the
                // chosen path; on cancel both carry the unchanged page path, so the property is
                // reassigned with the same string.
                return strSelectedFolderPath;
            }
        }

        /// <summary>
        /// 使用プロファイル設定用のダイアログ表示クラス
        ///    メール送信設定画面で使用プロファイルのボタンをクリックすると、
        ///    ダイアログを表示します。
        /// </summary>
		class PropertyProfileSelect : UITypeEditor
        {
            /// <summary>
            /// メール送信設定値のダイアログ表示クラスを初期化
            /// </summary>
            public PropertyProfileSelect()
            {
                //do nothing
            }

            /// <summary>
            /// Always Modal, so a button opens the profile dialog.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
            /// <summary>
            /// 使用プロファイル制設定用のダイアログを表示します
            /// </summary>
            /// <param name="context">コントロールの状態値</param>
            /// <param name="provider">サービス</param>
            /// <param name="value">使用プロファイル</param>
            /// <returns>使用プロファイル設定用のダイアログでOKが押された場合　：選択したプロファイル</returns>
            ///<returns> 使用プロファイル設定用のダイアログでキャンセルが押された場合　：選択したプロファイル</returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {

                // A value that is not a string becomes null, and the dialog starts with that as
                // its selection.
                string profileName = value as string;

                ProfileSelectDialog profileSelect = new ProfileSelectDialog();
                //プロパティのプロファイルをダイアログの選択リストに設定
                profileSelect.SelectProfile = profileName;

                // The dialog result is not checked: whatever SelectProfile holds afterwards is
                // returned, whether the user confirmed or cancelled.
                profileSelect.ShowDialog();

                profileName = profileSelect.SelectProfile;
                //プロファイルを返す
                return profileName;
            }
        }

        /// <summary>
        /// EMailProfileプロパティー
        /// </summary>
        public class EMailProfileConverter : PropertyResourceStringConverter
        {
            /// <summary>
            /// Builds the drop-down from the e-mail profile names of AppropriateOptionManager; when
            /// the manager gives no list, the base converter's values are used.
            /// </summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                OptionManagement.IOptionManager option_manager = UtilDataManager.GetInstance().AppropriateOptionManager;
                ArrayList profile_list = null;
                option_manager.GetCfgMfEmailProfileList(out profile_list);
                if (profile_list == null)
                {
                    return base.GetStandardValues(context);
                }

                // The array has one slot per list entry and i advances only for non-null profiles,
                // so names are packed at the front and each null entry leaves a null slot at the
                // end. Example: three entries with the middle one null give the first and third
                // names followed by null.
                string[] profiles = new string[profile_list.Count];
                int i = 0;
                foreach (OptionManagement.CfgMfEmailProfile profile in profile_list)
                {
                    if (profile == null)
                    {
                        continue;
                    }

                    profiles[i] = profile.strProfileName;
                    i++;
                }
                return new StandardValuesCollection(profiles);
            }

            /// <summary>
            /// Exclusive values make the grid offer a fixed list, so only a listed profile name can
            /// be chosen.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// FTPProfileプロパティー
        /// </summary>
        public class FTPProfileConverter : PropertyResourceStringConverter
        {
            /// <summary>
            /// Built the same way as the e-mail converter, but from the FTP profile list.
            /// </summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                OptionManagement.IOptionManager option_manager = UtilDataManager.GetInstance().AppropriateOptionManager;
                ArrayList profile_list = null;
                option_manager.GetCfgMfFTPProfileList(out profile_list);
                if (profile_list == null)
                {
                    return base.GetStandardValues(context);
                }

                // As with e-mail profiles, skipped null profiles leave null slots at the end of
                // the array.
                string[] profiles = new string[profile_list.Count];
                int i = 0;
                foreach (OptionManagement.CfgMfFTPProfile profile in profile_list)
                {
                    if (profile == null)
                    {
                        continue;
                    }

                    profiles[i] = profile.strProfileName;
                    i++;
                }
                return new StandardValuesCollection(profiles);
            }

            /// <summary>
            /// The profile name has to be picked from the list.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// SendForFTPプロパティー
        /// </summary>
        class PropertySendForFTP : UITypeEditor
        {
            /// <summary>
            /// Manager chosen in EditValue; while it is null the folder helpers return early or
            /// give the invalid id.
            /// </summary>
            private OptionManagement.IOptionManager _objOptionManager;

            public PropertySendForFTP()
            {
                //do nothing
            }

            /// <summary>
            /// Always Modal, so the grid always offers the FTP settings dialog.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Only 1 maps to true; 0 and every other value, such as 2, map to false.
            /// </summary>
            private bool UintToBool(uint value)
            {
                if (value == (uint)1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// The inverse of UintToBool for the two bool values: true gives 1, false gives 0.
            /// </summary>
            private uint BoolToUint(bool value)
            {
                if (true == value)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            //フォルダ種類の識別
            private uint GetFolderType(FileOperationLib.FolderType enumFolderType)
            {
                // Returns the invalid id until EditValue has chosen a manager.
                if (_objOptionManager == null)
                {
                    return (uint)OptionManagement.EnumFolderType.FOLDER_INVALID;
                }

                bool bDictation = (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.DICTATION) ? true : false;

                // Only the download tray and folders A to G have ids here; every other folder
                // kind, including memory, tray and custom folders, maps to the invalid id.
                switch (enumFolderType)
                {
                    case FileOperationLib.FolderType.DownLoadTray:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_DOWNLOAD_TRAY;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_DOWNLOAD_TRAY;
                        }
                    case FileOperationLib.FolderType.FolderA:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_A;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_A;
                        }
                    case FileOperationLib.FolderType.FolderB:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_B;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_B;
                        }
                    case FileOperationLib.FolderType.FolderC:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_C;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_C;
                        }
                    case FileOperationLib.FolderType.FolderD:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_D;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_D;
                        }
                    case FileOperationLib.FolderType.FolderE:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_E;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_E;
                        }
                    case FileOperationLib.FolderType.FolderF:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_F;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_F;
                        }
                    case FileOperationLib.FolderType.FolderG:
                        if (bDictation)
                        {
                            return (uint)EnumFolderType.FOLDER_FOLDER_G;
                        }
                        else
                        {
                            return (uint)EnumFolderTypeTrancription.FOLDER_FOLDER_G;
                        }
                    default:
                        return (uint)OptionManagement.EnumFolderType.FOLDER_INVALID;
                }
            }

            //フォルダデータの取得
            private List<OptionManagement.CfgFdFolder> GetFolderData(FileOperationLib.FolderType type)
            {
                // Unlike the password editor's version, this returns null without a manager, which
                // EditValue's null check covers.
                if (_objOptionManager == null)
                {
                    return null;
                }

                OptionManagement.CfgFdFolder fdFolder = null;
                List<OptionManagement.CfgFdFolder> fdFolders = new List<OptionManagement.CfgFdFolder>();

                // Cache lookups add the result even when it is null, so the list can contain a
                // null folder; custom and inherited kinds again return the whole custom list.
                if (_objOptionManager is OptionManagement.CacheOptionManager)
                {
                    if (type != FileOperationLib.FolderType.CustomFolder && type != FileOperationLib.FolderType.FolderInherited)
                    {
                        _objOptionManager.GetCfgFdFolder(GetFolderType(type), out fdFolder);
                        fdFolders.Add(fdFolder);
                    }
                    else
                    {
                        System.Collections.ArrayList arrTocCfgFdFolder = null;
                        _objOptionManager.GetCfgFdCustomFolderList(out arrTocCfgFdFolder);
                        foreach (CfgFdFolder folder in arrTocCfgFdFolder)
                        {
                            fdFolders.Add(folder);
                        }
                    }
                }
                else
                {
                    // Only the download tray, folders A to G and the custom list are read from the
                    // singleton; other kinds give an empty list.
                    switch (type)
                    {
                        case FileOperationLib.FolderType.DownLoadTray:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderDownLoadTray;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderA:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderA;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderB:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderB;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderC:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderC;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderD:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderD;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderE:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderE;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderF:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderF;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.FolderG:
                            fdFolder = UtilDataManager.GetInstance().CfgFolderFolderG;
                            fdFolders.Add(fdFolder);
                            break;
                        case FileOperationLib.FolderType.CustomFolder:
                        case FileOperationLib.FolderType.FolderInherited:
                            ArrayList fdArrays = UtilDataManager.GetInstance().CfgFolderCustomFolderList;
                            for (int i = 0; i < fdArrays.Count; i++)
                            {
                                OptionManagement.CfgFdFolder cFFolder = fdArrays[i] as OptionManagement.CfgFdFolder;
                                if (cFFolder != null)
                                {
                                    fdFolders.Add(cFFolder);
                                }
                            }
                            break;
                    }
                }
                return fdFolders;
            }

            //フォルダデータの設定
            private void SetFolderData(FileOperationLib.FolderType type, OptionManagement.CfgFdFolder folder)
            {
                // Nothing is written until EditValue has chosen a manager.
                if (_objOptionManager == null)
                {
                    return;
                }

                // As in the password editor, the cache manager takes the folder directly and
                // ignores the kind.
                if (_objOptionManager is OptionManagement.CacheOptionManager)
                {
                    (_objOptionManager as OptionManagement.CacheOptionManager).SetCfgFdFolder(folder);
                }
                else
                {
                    switch (type)
                    {
                        case FileOperationLib.FolderType.DownLoadTray:
                            UtilDataManager.GetInstance().CfgFolderDownLoadTray = folder;
                            break;
                        case FileOperationLib.FolderType.FolderA:
                            UtilDataManager.GetInstance().CfgFolderFolderA = folder;
                            break;
                        case FileOperationLib.FolderType.FolderB:
                            UtilDataManager.GetInstance().CfgFolderFolderB = folder;
                            break;
                        case FileOperationLib.FolderType.FolderC:
                            UtilDataManager.GetInstance().CfgFolderFolderC = folder;
                            break;
                        case FileOperationLib.FolderType.FolderD:
                            UtilDataManager.GetInstance().CfgFolderFolderD = folder;
                            break;
                        case FileOperationLib.FolderType.FolderE:
                            UtilDataManager.GetInstance().CfgFolderFolderE = folder;
                            break;
                        case FileOperationLib.FolderType.FolderF:
                            UtilDataManager.GetInstance().CfgFolderFolderF = folder;
                            break;
                        case FileOperationLib.FolderType.FolderG:
                            UtilDataManager.GetInstance().CfgFolderFolderG = folder;
                            break;
                        case FileOperationLib.FolderType.CustomFolder:
                            ArrayList csArrays = new ArrayList();
                            int count = UtilDataManager.GetInstance().CfgFolderCustomFolderCount;
                            for (int i = 0; i < count; i++)
                            {
                                csArrays.Add(folder);
                            }
                            UtilDataManager.GetInstance().CfgFolderCustomFolderList = csArrays;
                            break;
                        case FileOperationLib.FolderType.FolderInherited:
                        default:
                            break;
                    }
                }
            }

            /// <summary>
            /// SendForFTPのダイアログ表示
            /// </summary>
            /// <param name="context"></param>
            /// <param name="provider"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                Log.Output(Log.LogType.Info, "PropertySendForFTP", "EditValue", "イベント発生");

                // Here bReadFile records whether the cache manager is in use; it is cleared on the
                // fallback to the main manager and later chooses which message appears when no FTP
                // profile exists.
                bool bReadFile = true;

                _objOptionManager = UtilDataManager.GetInstance().OptionManager.cacheOptionManager;
                if (_objOptionManager == null || _objOptionManager.uiModelType == 0)
                {
                    _objOptionManager = UtilDataManager.GetInstance().OptionManager;
                    bReadFile = false;
                }

                if (_objOptionManager == null)
                {
                    return value;
                }

                DictationFolderPropertyPage propertypage = context.Instance as DictationFolderPropertyPage;
                List<OptionManagement.CfgFdFolder> fdFolders = GetFolderData(propertypage.GetFolderType);
                if (fdFolders != null && fdFolders.Count > 0)
                {
                    if (propertypage.GetFolderType == FileOperationLib.FolderType.CustomFolder ||
                        propertypage.GetFolderType == FileOperationLib.FolderType.FolderInherited)
                    {
                        foreach (OptionManagement.CfgFdFolder folder in fdFolders)
                        {
                            if (propertypage.NameDummy == folder.strName)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        OptionManagement.CfgFdFolder fdFolder = fdFolders[0];
                    }
                }

                // Profiles come from the chosen manager; the same list feeds the dialog and is
                // used afterwards to map the selected ids back to names and addresses.
                ArrayList FTPProfiles = new ArrayList();
                _objOptionManager.GetCfgMfFTPProfileList(out FTPProfiles);

                //プロファイルがひとつも登録されていなかったらEmailアウトボックス編集ダイアログを表示する
                if (FTPProfiles.Count == 0)
                {
                    // With no profiles the dialog is not opened. On the cache path the user is
                    // asked whether to create one when IsDisplayEmailFtp is set, and
                    // OnCreateEmailFTPProfileNotify(false) is raised on Yes; otherwise an
                    // information message is shown. The main-manager path shows a different
                    // message, and every case returns the value unchanged.
                    if (bReadFile)
                    {
						if (ViewableOptionsData.IsDisplayEmailFtp)
						{
							// Message texts come from Glossary by id, and the caption is the
							// edited property's display name.
							if (MessageBox.Show(Glossary.GetString(1356), context.PropertyDescriptor.DisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								propertypage.OnCreateEmailFTPProfileNotify(false);
							}
						}
						else
						{
							MessageBox.Show(Glossary.GetString(3492), context.PropertyDescriptor.DisplayName, 
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
						}                       
                    }
                    else
                    {
                        MessageBox.Show(Glossary.GetString(2966), context.PropertyDescriptor.DisplayName,
                            MessageBoxButtons.OK, MessageBoxIcon.Question);
                    }
                    return value;
                }

                // Only a SubmitForFTP value can be edited; anything else is returned unchanged.
                SubmitForFTP submitForEmail = value as SubmitForFTP;

                if (submitForEmail == null)
                {
                    return value;
                }

                // The dialog is filled from the current value: enabled flag, prompt flag, selected
                // profile ids and the full profile list; ShowOptionSettings is forced on and the
                // list view is disabled.
                SetFTPDistinationsDialog dlg = new SetFTPDistinationsDialog();
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.Enable = submitForEmail.Enabled;
                dlg.ShowOptionSettings = true;
                dlg.Prompt = submitForEmail.Prompt;
                dlg.FTPProfiles = FTPProfiles;
                dlg.ProfileIds = submitForEmail.ProfileIds;
                dlg.EnableListView = false;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // On OK the value is updated in place, with the enabled and prompt flags
                    // copied back from the dialog.
                    submitForEmail.Enabled = dlg.Enable;
                    submitForEmail.Prompt = dlg.ShowOptionSettings;
                    submitForEmail.Prompt = dlg.Prompt;

                    // Profiles are rebuilt from the full list, keeping those whose id the dialog
                    // returned, so they follow the order of the manager's list, not the order of
                    // selection, and ids with no matching profile are dropped. Example: profiles
                    // with ids 1, 2 and 3 and a selection of 3 and 1 give profiles 1 then 3.
                    List<UInt32> ids = dlg.ProfileIds;
                    FTPProfileList list = new FTPProfileList();


                    foreach (OptionManagement.CfgMfFTPProfile ftpProf in FTPProfiles)
                    {
                        if (ids.Contains(ftpProf.uiProfileId))
                        {
                            FTPProfile newFtpProf = new FTPProfile();
                            newFtpProf.ID = ftpProf.uiProfileId;
                            newFtpProf.Name = ftpProf.strProfileName;
                            newFtpProf.Address = ftpProf.strServerInformationAddress;
                            list.Add(newFtpProf);
                        }
                    }

                    submitForEmail.Profiles = list;
                }

                // The dialog is disposed after both OK and cancel, before returning.
                dlg.Dispose();

                // A clone is returned in both cases, so the caller gets a new instance even when
                // the dialog was cancelled.
                return submitForEmail.Clone();
            }
        }

    }
}
