/*
 * Hosts a settings dialog whose body is one setting page at a time. Each page is a SettingUC
 * created the first time its category is chosen and kept in a Hashtable keyed by category name.
 * All pages receive one cache made from the OptionManager in the constructor. OK and Apply call
 * WriteBackOptions on every page, move dictations whose folder paths changed, and only then commit
 * with ApplyCache. Folder-path edits are collected in a list that decides whether a move prompt
 * appears. Closing the form deletes the cache and disposes the pages. A small custom-painted
 * progress bar class follows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using DSS.DeviceOperation;
using WordController;

namespace DSS.GUIControlLib {
    public class DesktopAppSettingDialogBase : CommonForm {
        /// <summary>
        /// Chooses the category opened at load. DeviceSetting and DeviceCustomization both open
        /// Device Settings, and KeyboardSetting and UserSetting open their own pages.
        /// FolderDesignSetting, EmailFTPSetting or any other value names a category for which no
        /// page is created, so the panel stays empty.
        /// </summary>
        public enum SettingType
        {
            KeyboardSetting = 0,
            DeviceSetting = 1,
            UserSetting = 2,
            FolderDesignSetting = 3,
            EmailFTPSetting = 4,
            DeviceCustomization = 5
        }

        public OptionBaseForm.ProfileType Profile { get { return _enumProfileType; } }
        public String ProfileName { get { return _strProfileName; } }
        public virtual String Title { get { return ""; } }
        public virtual Image FormImage { get { return null; } }

        /// <summary>
        /// Besides storing the kind, the setter shows the dialog in the taskbar only for
        /// DeviceCustomization. It must be set before Load, because OptionBaseForm_Load reads the
        /// kind to pick the first category.
        /// </summary>
        public SettingType SettingTypeKind { set { settingType = value; if (settingType == SettingType.DeviceCustomization) ShowInTaskbar = true; else ShowInTaskbar = false; } }
        public Device DefaultSelectedDevice { set { defaultSelectedDevice = value; } }
        public DeviceSettingUC.GetDeviceTreeTopDevice TopDevice { set { GetTopDevice = value; } }
        public bool DirectRecording { set { directRecording = value; } }
        public bool InstructionComment { set { instructionComment = value; } }

        // Messages
        private const String cKEYBOARD_SETTINGS = "Keyboard Settings";
        private const String cFOLDERDESIGN_SETTINGS = "FolderDesign";
        private const String cUSER_SETTINGS = "User Settings";
        private const String cDEVICE_SETTINGS = "Device Settings";
        private const String cEMAILFTP_SETTINGS = "EmailFTP";
        private const String cDRCONFIG_CLASS_NAME = "DirectrecConfig";
        private const String cREGISTER_WINDOW_MESSAGE = "MINOZA_DIRECTREC_CONFIG_TOOL_UPDATE";

        protected OptionManagement.OptionManager _objOptionManager;
        /// <summary>
        /// Working copy handed to every page. It is created in the constructor, committed through
        /// _objOptionManager.ApplyCache on OK or Apply, and removed by DeleteCache when the form
        /// closes.
        /// </summary>
        private OptionManagement.CacheOptionManager _objCacheOptionManager;

        /// <summary>
        /// Name of the category currently shown. It is null until the first ChangeCategory call,
        /// and it is set even when no page exists for that name.
        /// </summary>
        private String _strSelectedCtg;
        private OptionBaseForm.ProfileType _enumProfileType;
        private String _strProfileName;

        private DesktopAppSettingUC _ucUserSettings;
        private DeviceSettingUC _ucDevice;
        private KeyboardSettingUC _ucKeyboard;

        private SettingType settingType;
        private Device defaultSelectedDevice;
        private DeviceSettingUC.GetDeviceTreeTopDevice GetTopDevice;

        private uint _uintWindowMessage;

        /// <summary>
        /// フォルダパス変更時のパス情報を持つArrayList
        /// </summary>
        private ArrayList _arrFolderPathInfos = new ArrayList();
        /// <summary>
        /// Copied into the user settings page only when that page is created.
        /// </summary>
        private bool directRecording;

        // コース別フォルダパスのパスチェック用
        private FolderAccessChecker folderChecker = FolderAccessChecker.GetInstance();
        /// <summary>
        /// True when at least one collected folder-path change has canMove set. OK and Apply show
        /// the move prompt only then, and MoveDictations clears it.
        /// </summary>
        private bool showCopyMessage = false;

        public DesktopAppSettingDialogBase(OptionManagement.OptionManager objOptionManager)
        {
            _objOptionManager = objOptionManager;

            // ログインIDの有無でプロファイルを判定
            if (objOptionManager.uiModelType == 1)
            {
                OptionManagement.CfgIdAuthorIdentifier objAuthorIdentifier;
                objOptionManager.GetCfgIdAuthorIdentifier(out objAuthorIdentifier);
                // Author profiles are used when uiModelType is 1, transcriptionist profiles
                // otherwise. An empty or null login ID picks the standalone variant, and any other
                // ID picks the workgroup one.
                _enumProfileType = String.IsNullOrEmpty(objAuthorIdentifier.strLoginID)
                    ? OptionBaseForm.ProfileType.AuthorStandalone
                    : OptionBaseForm.ProfileType.AuthorWorkgroup;
            }
            else
            {
                OptionManagement.CfgIdTranscriptionistIdentifier objTranscriptionistIdentifier;
                objOptionManager.GetCfgIdTranscriptionistIdentifier(out objTranscriptionistIdentifier);
                _enumProfileType = String.IsNullOrEmpty(objTranscriptionistIdentifier.strLoginID)
                    ? OptionBaseForm.ProfileType.TranscriptionistStandalone
                    : OptionBaseForm.ProfileType.TranscriptionistWorkgroup;
            }

            // The cache must exist before GetDataFolderPath runs, because that method reads from
            // _objCacheOptionManager. Every page created later receives this same cache.
            _objOptionManager.CreateCache(ref _objCacheOptionManager);
            // Baseline captured once for OnDataFolderChange. It is not updated afterwards, so
            // every later successful write-back raises DataFolderChange again while the cached
            // path still differs from this value.
            _dataFolderPath = GetDataFolderPath();

            InitializeComponent();

            _strProfileName = null;
            // Default kind. SettingTypeKind can replace it before the form loads.
            settingType = SettingType.FolderDesignSetting;
            _uintWindowMessage = OptionDialog.Win32Api.RegisterWindowMessage(cREGISTER_WINDOW_MESSAGE);
            directRecording = false;
        }

        public void ChangeCategory(String strCategory)
        {
            // The empty sub-category means the page keeps whatever sub-category it already shows.
            ChangeCategory(strCategory, String.Empty);
        }

        // Hashtableにインスタンスを持たせる
        private Hashtable _hstCategory = new Hashtable();

        #region Private Method
        private void InitializeButton()
        {
            btnOK.Text = Glossary.GetString(3029);        // [&OK]
            btnCancel.Text = Glossary.GetString(3030);    // [&Cancel]
            btnApply.Text = Glossary.GetString(2057);     // [&Apply]

            // Title is virtual, so a subclass's caption replaces any Text set by designer code.
            this.Text = this.Title;

            if (this.FormImage != null) {
                Bitmap b = new Bitmap(this.FormImage);
                // Pixels of RGB 192,192,192 become transparent before the bitmap is turned into
                // the window icon.
                b.MakeTransparent(Color.FromArgb(192, 192, 192));
                Icon = Icon.FromHandle(b.GetHicon());
            }
            else {
                Icon = null;
                this.ShowIcon = false;
            }

            // Apply stays disabled until a page raises OptionEdited, and it is disabled again
            // after a successful Apply.
            btnApply.Enabled = false;
        }

        /// <summary>
        /// Adds the three page keys with whatever the fields hold, which is null at load, so pages
        /// are created lazily in ChangeCategory. This must run before the first ChangeCategory:
        /// that method stores pages with the indexer, and a later Add for an existing key would
        /// throw.
        /// </summary>
        private void CreateCategoryHashtable()
        {
            _hstCategory.Add(cUSER_SETTINGS, _ucUserSettings);
            _hstCategory.Add(cDEVICE_SETTINGS, _ucDevice);
            _hstCategory.Add(cKEYBOARD_SETTINGS, _ucKeyboard);
        }

        /// <summary>
        /// Disposes every page that was created. Keys still holding null are skipped.
        /// </summary>
        private void CloseForm()
        {
            // SettingUCのDispose処理 -> インナーフォームの削除
            foreach (SettingUC ucSetting in _hstCategory.Values)
            {
                if (ucSetting != null)
                    ucSetting.Dispose();
            }
        }

        private void OptionEdited()
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Pages call this through their CheckApply hook to learn whether unapplied edits exist.
        /// </summary>
        private Boolean CheckApply()
        {
            return btnApply.Enabled;
        }

        /// <summary>
        /// Shows the page for strCategory in five steps: write back the page being left, create the
        /// new page on first use, hide the old page, show the new one, and record the name.
        /// strSubCategory must not be null when a page exists, because its Length is read.
        /// </summary>
        public void ChangeCategory(String strCategory, String strSubCategory)
        {
            // Reselecting the current category does nothing. The current page is neither written
            // back nor switched to strSubCategory.
            if (_strSelectedCtg == strCategory)
                return;

            // 以前の設定ファイル内容の書き戻し
            SettingUC ucSetting = null;
            if (!String.IsNullOrEmpty(_strSelectedCtg))
            {
                // A category that never got a page, such as FolderDesign, yields null here, and
                // nothing is written back.
                ucSetting = _hstCategory[_strSelectedCtg] as SettingUC;
                if (ucSetting != null)
                    ucSetting.WriteBackOptions();
            }

            // 選択する設定ファイルを表示
            SettingUC ucConObject = (SettingUC)_hstCategory[strCategory];
            // Only the three known names create a page. Any other name leaves ucConObject null, so
            // the old page is still hidden below and the panel shows nothing.
            if (ucConObject == null)
            {
                switch (strCategory)
                {
                    case cUSER_SETTINGS:
                        _ucUserSettings = new DesktopAppSettingUC();
                        // These values are copied only at creation, so changing DirectRecording or
                        // InstructionComment later does not reach an existing page.
                        _ucUserSettings.TopMost = this.TopMost;
                        _ucUserSettings.DirectRecording = directRecording;
                        _ucUserSettings.InstructionComment = instructionComment;
                        _hstCategory[cUSER_SETTINGS] = _ucUserSettings;
                        Log.Output(
                            Log.LogType.Info,
                            "SettingDialogBase",
                            "ChangeCategory",
                            "UserSettingを生成");

                        break;
                    case cDEVICE_SETTINGS:
                        // 生成のタイミングをここに変更
                        _ucDevice = new DeviceSettingUC();
                        _ucDevice.DefaultSelectedDevice = defaultSelectedDevice;
                        _ucDevice.TopDevice = GetTopDevice;                        
                        _ucDevice.isOptionDialog = false;//ツールの場合はfalse
                        // Only the DeviceCustomization kind puts the device page into
                        // customization mode.
                        if(settingType == SettingType.DeviceCustomization)
                        {
                            _ucDevice.IsDeviceCustomizationTool = true;
                        }

                        _hstCategory[cDEVICE_SETTINGS] = _ucDevice;
                        Log.Output(
                            Log.LogType.Info,
                            "SettingDialogBase",
                            "ChangeCategory",
                            "DeviceSettingを生成");
                        break;
                    case cKEYBOARD_SETTINGS:
                        _ucKeyboard = new KeyboardSettingUC();
                        _hstCategory[cKEYBOARD_SETTINGS] = _ucKeyboard;
                        Log.Output(
                            Log.LogType.Info,
                            "SettingDialogBase",
                            "ChangeCategory",
                            "KeyboardSettingを生成");
                        break;
                }
                // Re-read from the table so the code below handles whichever page the switch just
                // stored.
                ucConObject = (SettingUC)_hstCategory[strCategory];
                if (ucConObject != null)
                {
                    // Setup order for a new page: cache and profile, then SetEachProfileSettings,
                    // then the name and the two callbacks that drive the Apply button. The page is
                    // then added to the panel, and ConstructFolderTree runs last, once the page is
                    // inside the panel.
                    ucConObject.CacheOptionManager = _objCacheOptionManager;
                    ucConObject.Profile = _enumProfileType;
                    ucConObject.SetEachProfileSettings();

                    ucConObject.ProfileName = this.ProfileName;

                    ucConObject.CheckApply += CheckApply;
                    ucConObject.OptionEdited += OptionEdited;

                    // ダイアログにUCの追加
                    pnlCategory.Controls.Add(ucConObject);

                    // 長い方のパスが表示されるようにリソースに残っているパスを調整
                    ucConObject.ConstructFolderTree();
                }
            }

            if (ucSetting != null)
            {
                // The old page is hidden only after the new page exists. Its link-return flag is
                // reset only when the left category's name equals the Workflow or UserSettings
                // member name of CategoryType.
                ucSetting.Visible = false;

                // Workflowもしくはユーザー設定から離れる時は戻るボタンの画面を保持するかどうかのフラグをfalseにする
                if (_strSelectedCtg == OptionBaseForm.CategoryType.Workflow.ToString() ||
                    _strSelectedCtg == OptionBaseForm.CategoryType.UserSettings.ToString())
                {
                    ucSetting.ResetKeepLinkReturnButtonVisible();
                }
            }

            // The sub-category is selected before the page is made visible. An empty string keeps
            // the page's current sub-category.
            if (ucConObject != null)
            {

                // 対象の設定項目を呼び出し
                if (strSubCategory.Length > 0)
                    ucConObject.ChangeSubCategory(strSubCategory);

                ucConObject.Visible = true;
            }

            // カテゴリ名出力
            _strSelectedCtg = strCategory;
        }

        /// <summary>
        /// Appends one line per subfolder, parent\child, depth-first into message, sharing count
        /// with the caller across all levels. When count reaches cNUM_OF_FOLDER_NAME it appends a
        /// ':' line and returns false, and every caller level then returns false at once, so the
        /// listing stops everywhere. Example: entering with count 4, the first named subfolder is
        /// listed (count becomes 5) and the next one triggers the ':' line.
        /// </summary>
        private Boolean SetSubFolderName(List<FolderReference> folders, String parentName, ref StringBuilder message, ref int count)
        {
            foreach (FolderReference subFolder in folders)
            {
                if (count >= cNUM_OF_FOLDER_NAME)
                {
                    message.Append(Environment.NewLine);
                    message.Append("    :");
                    return false;
                }

                StringBuilder subFolderName = new StringBuilder();
                // A folder without TargetName is neither listed nor counted, and its children are
                // listed with an empty parent prefix.
                if (subFolder.TargetName != null)
                {
                    subFolderName.Append(parentName);
                    subFolderName.Append("\\");
                    subFolderName.Append(subFolder.TargetName.NameIs);

                    message.Append(Environment.NewLine + "  \\");
                    message.Append(subFolderName.ToString());
                    count += 1;
                }

                if (subFolder.SubFolders != null && subFolder.SubFolders.Count > 0)
                {
                    if (!SetSubFolderName(subFolder.SubFolders, subFolderName.ToString(), ref message, ref count))
                        return false;
                }
            }

            return true;
        }

        /// <summary>FolderDesignのフォルダパスの変更に警告メッセージを表示します。</summary>
        private DialogResult ShowFolderChangeMessage()
        {
            // 通院メッセージ
            StringBuilder message = new StringBuilder();
            // The prompt starts with a fixed introduction. A header follows once, then up to
            // cNUM_OF_FOLDER_NAME folder lines for entries that cannot be moved.
            message.Append(Glossary.GetString(2384));

            // FTP用フォルダが設定されたかどうかの判定
            Boolean isChangedFTPFolders = false;

            // Copy対象のリストがあるかどうかのチェック
            Boolean isDefault = true;

            int count = 0;
            if (_arrFolderPathInfos.Count > 0)
            {
                for (int i = 0; i < _arrFolderPathInfos.Count; i++)
                {
                    // The limit counts both top-level and subfolder lines, because
                    // SetSubFolderName increases the same count.
                    if (count >= cNUM_OF_FOLDER_NAME)
                    {
                        message.Append(Environment.NewLine);
                        message.Append("    :");
                        break;
                    }

                    DictationMoveEventArgs.FolderPathInfo dictationMoveInfo = (DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i];

                    // FTP detection covers only the entries visited before the limit stops the
                    // loop.
                    if (dictationMoveInfo.folder != null && dictationMoveInfo.folder.FolderType == FolderType.FTP)
                    {
                        isChangedFTPFolders = true;
                    }

                    // コピーを行うフォルダは除外（UsersFolderなど
                    if (dictationMoveInfo.canMove)
                        continue;

                    if (dictationMoveInfo.folder == null || dictationMoveInfo.folder.TargetName == null)
                        continue;

                    // The header is added only before the first listed folder, so no header
                    // appears when every entry can be moved.
                    if (isDefault)
                    {
                        message.Append(Environment.NewLine);
                        message.Append(Glossary.GetString(2161));		//集計対象のフォルダには、以下は含まれません。
                        isDefault = false;
                    }

                    message.Append(Environment.NewLine + "  \\");
                    message.Append(dictationMoveInfo.folder.TargetName.NameIs);
                    count++;

                    if (dictationMoveInfo.folder.SubFolders != null && dictationMoveInfo.folder.SubFolders.Count > 0)
                    {
                        if (!SetSubFolderName(dictationMoveInfo.folder.SubFolders, dictationMoveInfo.folder.TargetName.NameIs, ref message, ref count))
                            break;
                    }
                }
            }

            // 変更メッセージ
            DialogResult result;
            // A single recorded change that is an FTP folder is answered Yes without showing any
            // message box.
            if (isChangedFTPFolders && _arrFolderPathInfos.Count == 1)
            {
                result = DialogResult.Yes;
            }
            else
            {
                result = MessageBox.Show(message.ToString(), Glossary.GetString(1738), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes && isChangedFTPFolders)
                {
                    AppCoreModule.GetFileOperation();
                }
            }

            return result;
        }

        /// <summary>
        /// すべての設定ファイルの書き戻し
        /// </summary>
        /// <returns>書き戻し成否：true = 成功</returns>
        private Boolean WriteBackAllOptions(Boolean writeBackDevice)
        {
            // Writes back every created page in Hashtable order, which is not defined. Device
            // Settings is skipped when writeBackDevice is false, and null entries are skipped. The
            // first page that fails shows a warning and stops the loop, so later pages are not
            // written and no data-folder event is raised. Full success ends with
            // OnDataFolderChange.
            foreach (DictionaryEntry de in _hstCategory)
            {
                if ((de.Key.ToString() == cDEVICE_SETTINGS) &&
                    (!writeBackDevice))
                {
                    continue;
                }

                SettingUC ucSetting = de.Value as SettingUC;
                if (ucSetting != null)
                {
                    if (!ucSetting.WriteBackOptions())
                    {
                        MessageBox.Show(
                            Glossary.GetString(1464),   // 録音データフォルダの変更に失敗しました。
                            Glossary.GetString(1028),   // DSS Player
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;
                    }
                }
            }

            // データフォルダ変更イベント通知
            OnDataFolderChange();

            return true;
        }

        // 設定終了時処理
        private void EndOptionDialog()
        {
            // Without a FileOperation instance the new settings are not applied to it, and the
            // method returns quietly.
            FileOperation objFileOperation = AppCoreModule.GetFileOperation();
            if (objFileOperation == null)
                return;

            objFileOperation.ApplyOptionSetting();
        }

        /// <summary>フォルダパス変更時に移動ファイルに関する処理を行います。</summary>
        /// <param name="isMoveDictations">ファイルを移動するかしないか</param>
        private void MoveDictations(Boolean isMoveDictations)
        {
            // Called after write-back and before ApplyCache. After UtilDataManager.MoveDictations,
            // each collected change of a DictationWaitingAdaptation folder is reported through
            // AdaptationWaitingListFolderPath_Changed.
            UtilDataManager.MoveDictations(isMoveDictations);

            foreach (DictationMoveEventArgs.FolderPathInfo info in _arrFolderPathInfos)
            {
                // info.folder is non-null here, because entries are added to the list only with a
                // found FolderReference.
                if (info.folder.FolderType == FolderType.DictationWaitingAdaptation)
                {
                    OnAdaptaitonFolderPathChanged(isMoveDictations, info.strSourceFolderPath, info.strDestinationFolderPath);
                }
            }

            // Clearing both means a later Apply starts with no pending folder changes and shows no
            // prompt.
            showCopyMessage = false;
            _arrFolderPathInfos.Clear();
        }

        /// <summary>学習用フォルダの変更通知</summary>
        private void OnAdaptaitonFolderPathChanged(Boolean isMovedDictations, String oldPath, String newPath)
        {
            if (adaptationWaitingListFolderPath_Changed != null)
                adaptationWaitingListFolderPath_Changed(isMovedDictations, oldPath, newPath);
        }

        #region -- Data Folder Path --
        public event EventHandler DataFolderChange;

        /// <summary>DataFolderPath(データフォルダ)の取得</summary>
        /// <returns></returns>
        private string GetDataFolderPath()
        {
            // Reads DataFolderPath from the cache, not from the committed options. It returns an
            // empty string if the read fails or the config is null.
            string strDataFolderPath = string.Empty;

            OptionManagement.CfgDapGeneral objCfgDapGeneral;
            if (this._objCacheOptionManager.GetCfgDapGeneral(out objCfgDapGeneral) == OptionManagement.Return.cNoError)
            {
                if (objCfgDapGeneral != null)
                    strDataFolderPath = objCfgDapGeneral.DataFolderPath;
            }

            return strDataFolderPath;
        }

        /// <summary>DataFolderPath(データフォルダ)の変更を通知</summary>
        private void OnDataFolderChange()
        {
            // The event fires only when the cached path differs from the path seen at
            // construction. Unchanged paths raise nothing.
            if (this.GetDataFolderPath() != _dataFolderPath)
            {
                if (this.DataFolderChange != null)
                    this.DataFolderChange(this, System.EventArgs.Empty);
            }
        }
        #endregion -- Data Folder Path --
        #endregion

        #region Event Handler
        private string _dataFolderPath = string.Empty;

        /// <summary>
        /// Receives the moved flag, the old path and the new path for each adaptation folder
        /// change. When left null it is not called.
        /// </summary>
        private Action<bool, string, string> adaptationWaitingListFolderPath_Changed;

        public Action<bool, string, string> AdaptationWaitingListFolderPath_Changed
        {
            set { adaptationWaitingListFolderPath_Changed = value; }
        }

        /// <summary>コース別フォルダパスを作成する際のサブフォルダの数</summary>
        private const Int32 cNUM_OF_FOLDER_NAME = 5;
        private bool instructionComment;
        /// <summary>
        /// Load order matters. Buttons and title come first, then the category table, then the
        /// starting category. Layout is suspended so the first page is added without intermediate
        /// layouts.
        /// </summary>
        private void OptionBaseForm_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            InitializeButton();                 // ボタン初期化
            CreateCategoryHashtable();          // カテゴリ生成

            switch (settingType)
            {
                case SettingType.DeviceSetting:
                    ChangeCategory(cDEVICE_SETTINGS);
                    break;
                case SettingType.FolderDesignSetting:
                    ChangeCategory(cFOLDERDESIGN_SETTINGS);
                    break;
                case SettingType.KeyboardSetting:
                    ChangeCategory(cKEYBOARD_SETTINGS);
                    break;
                case SettingType.UserSetting:
                    ChangeCategory(cUSER_SETTINGS);
                    break;
                case SettingType.EmailFTPSetting:
                    ChangeCategory(cEMAILFTP_SETTINGS);
                    break;

                case SettingType.DeviceCustomization:
                    ChangeCategory(cDEVICE_SETTINGS);
                    break;

                // Unlisted kinds fall back to FolderDesign, which has no page in this dialog.
                default:
                    ChangeCategory(cFOLDERDESIGN_SETTINGS);
                    break;
            }

            this.ResumeLayout();
        }

        private void OptionBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether by OK or Cancel. Deleting the cache drops any edits
            // that were never committed. After that, the device page finishes, folders are
            // refreshed, and the pages are disposed.
            _objOptionManager.DeleteCache();

            if (_ucDevice != null)
                _ucDevice.CloseProcessing();

            OptionBaseForm.RefreshFolders();

            CloseForm();
        }

        /// <summary>Button eventhandler : [OK] 設定ファイルの書き戻し後、ダイアログを閉じる</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // フォルダパスが変更された場合は録音データ移動処理
            Boolean isMoveDictations = false;
            // The move prompt comes before any write-back. Answering No still writes the settings,
            // but MoveDictations receives false.
            if (showCopyMessage && ShowFolderChangeMessage() == DialogResult.Yes)
            {
                isMoveDictations = true;
            }

            // 各種設定ファイル書き替え
            Boolean writeBackDevice = true;
            // ConfirmUpdate returning false skips only the device page; the other pages are still
            // written.
            if(_ucDevice != null)
            {
                // デバイス削除警告メッセージ.
                writeBackDevice = _ucDevice.ConfirmUpdate();
            }

            if (!WriteBackAllOptions(writeBackDevice))
            {
                // btnOK carries DialogResult.OK, so the form would close after this handler. None
                // keeps the form open with nothing committed and the folder list kept.
                this.DialogResult = DialogResult.None;
                return;
            }
            // 変更ファイルの移動
            MoveDictations(isMoveDictations);

            // The cache is committed only after the pages are written back and the dictations
            // moved.
            _objOptionManager.ApplyCache();

            // ユーザーデータ更新
            UtilDataManager.UpdateData();   // E-Filing設定に変更があった場合にそれを再読み込み

            // 新しい設定にて権限ファイルを作成 
            EndOptionDialog();
        }

        /// <summary>Button eventhandler : [Cancel] ダイアログを閉じる</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Button eventhandler : [Apply] 現在の項目で設定ファイルを書きかえる</summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // フォルダパスが変更された場合は録音データ移動処理
            Boolean isMoveDictations = false;
            // Same sequence as OK, but the dialog stays open. After a failed write-back the Apply
            // button stays enabled and the collected folder changes are kept for the next try.
            if (showCopyMessage && ShowFolderChangeMessage() == DialogResult.Yes)
            {
                isMoveDictations = true;
            }

            Boolean writeBackDevice = true;
            if (_ucDevice != null)
            {
                writeBackDevice = _ucDevice.ConfirmUpdate();
            }

            if (WriteBackAllOptions(writeBackDevice))
            {
                MoveDictations(isMoveDictations);

                _objOptionManager.ApplyCache();

                // 適用ボタンをdisabledへ
                btnApply.Enabled = false;

                UtilDataManager.UpdateData();   // E-Filing設定に変更があった場合にそれを再読み込み
                EndOptionDialog();
            }
        }

        /// <summary>ToolStripItem eventhandler : 項目切替</summary>
        private void tstCategory_Click(object sender, EventArgs e)
        {
            // カテゴリ切替
            String strCategory = ((ToolStripItem)sender).Text;
            // The menu item's Text is the category key, so it must match one of the page names
            // exactly.
            if (_strSelectedCtg == strCategory)
                return;

            ChangeCategory(strCategory);
        }
        #region SettingUC カテゴリ変更イベント
        /// <summary>カテゴリ変更イベント（メニューバー、HDROのFolderDesignから使用）</summary>
        /// <param name="strCategory">変更先のカテゴリー名</param>
        /// <param name="strSubCategory">変更先のサブカテゴリー名</param>
        /// <param name="strControlName">戻り先のコントロール名</param>
        private void SettingUC_CategoryChanged(String strCategory, String strSubCategory, String strControlName)
        {
            // After switching, the target sub-category gets a return link that stays visible.
            // Nothing happens if the page or sub-category does not exist.
            ChangeCategory(strCategory, strSubCategory);

            SettingUC ucSetting = (SettingUC)_hstCategory[strCategory];
            if (ucSetting == null)
                return;

            SettingDetailUC ucSettingDetail = ucSetting.GetSubCategory(strSubCategory);
            if (ucSettingDetail == null)
                return;

            ucSettingDetail.ShowLinkReturnButton();
            ucSettingDetail.KeepLinkReturnButtonVisible = true;
        }

        /// <summary>カテゴリ変更イベント（メニューバーから使用）</summary>
        /// <param name="strCategory">変更先のカテゴリー名</param>
        /// <param name="uintFolderType">変更先のフォルダタイプ</param>
        private void SettingUC_CategoryChanged(String strCategory, UInt32 uintFolderType)
        {
            // Only the category is switched; the folder type argument is not used.
            ChangeCategory(strCategory);
        }

        /// <summary>カテゴリ変更イベント（設定画面🔗・戻る🔗・ボタンから使用）</summary>
        /// <param name="objArgs">イベント引数</param>
        private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
        {
            // A null destination sub-category goes through the one-argument overload, which passes
            // an empty string, so the page keeps its current sub-category.
            if (objArgs.DestinationSubCategory != null)
            {
                ChangeCategory(objArgs.DestinationCategory, objArgs.DestinationSubCategory);
            }
            else
            {
                ChangeCategory(objArgs.DestinationCategory);
            }

            // FolderDesignの場合はUIの存在無し
            SettingDetailUC detailUC = null;
            // FolderDesign has no page, so detailUC stays null. In that case, no return link is
            // set up below.
            if (!(objArgs.DestinationCategory == OptionBaseForm.CategoryType.FolderDesign.ToString()))
            {
                var settingUC = (SettingUC)_hstCategory[objArgs.DestinationCategory];
                if (settingUC == null)
                    return;

                detailUC = settingUC.GetSubCategory(objArgs.DestinationSubCategory);
                if (detailUC == null)
                    return;
            }

            // The return link is set only when both source category and source sub-category are
            // known, and it points back to them.
            if (detailUC != null &&
                objArgs.SourceCategory != null &&
                objArgs.SourceSubCategory != null)
            {
                // 遷移先のカテゴリと遷移元のカテゴリを関連づける
                detailUC.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
                detailUC.ShowLinkReturnButton();    // 遷移先には[←戻る🔗]ボタン表示
                detailUC.KeepLinkReturnButtonVisible = true;
            }
        }
        #endregion

        private void _ucProperty_PermissionDeviceSettingChecked(bool param)
        {
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            return base.ProcessDialogKey(keyData);
        }

        private void SettingDialogBase_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event keeps the form out of its help mode.
            e.Cancel = true;
        }

        private void ucFolderDesign_FolderPathChange(UInt32 uintFolderType, UInt32 uintFolderID, String strOldPath, String strNewPath)
        {
            // Records one folder-path change from the folder design page. Entries are keyed by
            // folder type and ID. A repeated change updates the destination and keeps the first
            // source, so A to B then B to C leaves one entry from A to C.
            FileOperation fileOperation = AppCoreModule.GetFileOperation();
            if (fileOperation == null)
                return;

            // An unchanged path is ignored and leaves the flag as it was.
            if (strOldPath == strNewPath)
                return;

            // Set early, then recomputed from the whole list at the end.
            showCopyMessage = true;

            FolderReference folderRef = null;

            // すでにリストに登録済みの場合は最新情報に更新
            Boolean isNewItem = false;
            Int32 i = 0;
            for (i = 0; i < _arrFolderPathInfos.Count; i++)
            {
                DictationMoveEventArgs.FolderPathInfo dictationMoveInfo = (DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i];
                if ((UInt32)dictationMoveInfo.folder.FolderType == uintFolderType &&
                    dictationMoveInfo.folder.FolderID == uintFolderID)
                {
                    isNewItem = true;
                    // A move from a network path to a non-network path is marked not movable;
                    // every other combination is movable. The entry's original source path is
                    // tested, not the intermediate one.
                    if (folderChecker.IsNetwork(dictationMoveInfo.strSourceFolderPath) &&
                        !folderChecker.IsNetwork(strNewPath))
                    {
                        dictationMoveInfo.canMove = false;
                    }
                    else
                    {
                        dictationMoveInfo.canMove = true;
                    }
                    dictationMoveInfo.strDestinationFolderPath = strNewPath;

                    _arrFolderPathInfos[i] = dictationMoveInfo;
                    break;
                }
            }

            // 見つからなければ新規登録
            if (!isNewItem)
            {
                // A new entry needs the FolderReference for the old path. If none is found, the
                // change is not recorded.
                fileOperation.GetFolderReferenceFromPath(ref folderRef, strOldPath, true);
                if (folderRef != null)
                {
                    DictationMoveEventArgs.FolderPathInfo dictationMoveInfo = new DictationMoveEventArgs.FolderPathInfo();

                    if (folderChecker.IsNetwork(strOldPath) &&
                        !folderChecker.IsNetwork(strNewPath))
                    {
                        dictationMoveInfo.canMove = false;
                    }
                    else
                    {
                        dictationMoveInfo.canMove = true;
                    }

                    dictationMoveInfo.folder = folderRef;
                    dictationMoveInfo.strSourceFolderPath = strOldPath;
                    dictationMoveInfo.strDestinationFolderPath = strNewPath;

                    _arrFolderPathInfos.Add(dictationMoveInfo);
                }
            }

            // 移行対象の判定
            for (i = 0; i < _arrFolderPathInfos.Count; i++)
            {
                // The flag ends true if any entry in the list is movable, not just this one, and
                // false otherwise.
                if (((DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i]).canMove)
                {
                    showCopyMessage = true;
                    return;
                }
            }

            showCopyMessage = false;
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlButton;
        protected System.Windows.Forms.Button btnApply;
        protected System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// btnOK and btnCancel carry DialogResult values, so clicking either closes the dialog
        /// after its handler unless the handler resets DialogResult.
        /// </summary>
        protected System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlCategory;
        private System.Windows.Forms.Label lblBorder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.lblBorder = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.lblBorder);
            this.pnlButton.Controls.Add(this.btnApply);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 560);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(894, 52);
            this.pnlButton.TabIndex = 2;
            // 
            // lblBorder
            // 
            this.lblBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBorder.Location = new System.Drawing.Point(0, 0);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new System.Drawing.Size(894, 3);
            this.lblBorder.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(793, 12);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(90, 28);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(697, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(601, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCategory.Location = new System.Drawing.Point(0, 0);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(894, 560);
            this.pnlCategory.TabIndex = 1;
            // 
            // DesktopAppSettingDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(894, 612);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlButton);
            this.HelpButton = false;
            this.Name = "SettingDialogBase2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionBaseForm_FormClosed);
            this.Load += new System.EventHandler(this.OptionBaseForm_Load);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    #region class SplushProgressBar
    /// <summary>スプラッシュスクリーンのプログレスバー</summary>
    internal class SplushProgressBar : ProgressBar
    {
        /// <summary>コンストラクタ</summary>
        public SplushProgressBar()
        {
            // UserPaint makes the control draw through OnPaint below instead of the system style.
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>オーバーライド：OnPaint</summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rectangle = e.ClipRectangle;
            // Fill width is the clip width scaled by Value over Maximum. For example, width 200
            // with Value 30 and Maximum 100 gives 60. The bar is drawn from 0,0 whatever the
            // clip's position.
            rectangle.Width = (int)(rectangle.Width * ((double)Value / (double)Maximum));

            Brush brush = new SolidBrush(Color.FromArgb(0, 44, 90));
            e.Graphics.FillRectangle(brush, 0, 0, rectangle.Width, rectangle.Height);
        }
    }
    #endregion
}
