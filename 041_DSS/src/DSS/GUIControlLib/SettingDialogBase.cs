/*
 * Hosts the settings dialog, whose central panel shows one settings page per category. Each page
 * is created the first time its category is selected and is then kept in a hashtable keyed by
 * category name. Every page edits a shared cache taken from the OptionManager at construction, and
 * pages enable Apply through the OptionEdited callback. OK and Apply write each page back into
 * that cache, commit it with ApplyCache and notify the file layer, while closing deletes the cache
 * and disposes the pages. Folder path changes reported to ucFolderDesign_FolderPathChange are
 * collected as move records; before committing, the user may be asked whether existing dictations
 * should move, and the records are then processed and cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using OptionManagement;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// サマリー :
	///		設定画面公開プロパティの宣言
	///		各設定UCの呼出し
	///		開放処理の記述
	///		Apply/OK/Cancelボタンの制御
	///		カテゴリツリービューの制御
	///		設定画面表示項目の制御
	/// 作成日 : 2008/04/23
	/// </summary>
	public class SettingDialogBase : OptionDialog.CommonForm
	{
		#region カテゴリ名定義
		/// <summary>
		/// サマリー : キーボード設定カテゴリ名の定義
		/// </summary>
		private const string cKEYBOARD_SETTINGS             = "Keyboard Settings";
        /// <summary>
        /// Category names serve both as ChangeCategory arguments and as hashtable keys; only the
        /// User, Device and Keyboard names get a hashtable entry and a page.
        /// </summary>
        private const string cFOLDERDESIGN_SETTINGS         = "FolderDesign";
        private const string cUSER_SETTINGS                 = "User Settings";
        private const string cDEVICE_SETTINGS               = "Device Settings";
        private const string cEMAILFTP_SETTINGS             = "EmailFTP";
        private const string cDRCONFIG_CLASS_NAME           = "DirectrecConfig";
        /// <summary>
        /// Name passed to RegisterWindowMessage in the constructor; any process that registers the
        /// same string receives the same message id.
        /// </summary>
        private const string cREGISTER_WINDOW_MESSAGE       = "MINOZA_DIRECTREC_CONFIG_TOOL_UPDATE";

	    #endregion

        #region メンバ変数
        /// <summary>カテゴリビューにて選択されているカテゴリ名</summary>
        private string                      _strSelectedCtg             = null;
        /// <summary>ログインNOに入力されている値とキー配置に存在する値を比較し、表示するモードの切容</summary>
        private OptionDialog.OptionBaseForm.ProfileType _enumProfileType     = OptionDialog.OptionBaseForm.ProfileType.User;
        /// <summary>ログインIDの値を保持する変数</summary>
        private string                      _strProfileName             = null;
        
        // 各設定画面usercontrol
        private UserSettingUC               _ucUserSettings             = null;
        /// <summary>
        /// The page controls stay null until ChangeCategory first builds them; a non-null _ucDevice
        /// is what makes OK and Apply call ConfirmUpdate and makes closing call CloseProcessing.
        /// </summary>
        private OptionDialog.DeviceSettingUC      _ucDevice                   = null;
        private KeyboardSettingUC           _ucKeyboard                 = null;
        /// <summary>オプション管理クラス</summary>
        protected OptionManager             _objOptionManager           = null;
        /// <summary>キャッシュオプション管理クラス</summary>
        private CacheOptionManager          _objCacheOptionManager      = null;

        /// <summary>
        /// Load reads this to pick the first category. DeviceCustomization also flags the device
        /// page as the customization tool. The constructor sets the default to FolderDesignSetting.
        /// </summary>
        private SettingType settingType;
        /// <summary>
        /// This value and GetTopDevice are handed to the device page only when ChangeCategory
        /// creates it, so setting them afterwards does not reach a page that already exists.
        /// </summary>
        private DSS.DeviceOperation.Device defaultSelectedDevice = null;
        private OptionDialog.DeviceSettingUC.GetDeviceTreeTopDevice GetTopDevice = null;

        /// <summary>
        /// RegisterWindowMessageで登録したDirectrecConfig更新通知用のメッセージ
        /// </summary>
        private uint _uintWindowMessage;

        /// <summary>
        /// Adaptation待ちリストのフォルダパスが変更されたかどうか
        /// 変更するとイベントが走り、Adaptation側で受け取って再登録しないといけない事情がある
        /// </summary>
        private Action<bool, string, string> adaptationWaitingListFolderPath_Changed = null;
        /// <summary>
        /// プロパティフォルダパスを無理やりPublicで持つのに使います
        /// イベント工数だすのマジで面倒だからこれで
        /// </summary>
        ArrayList _arrFolderPathInfos = new ArrayList();

        /// <summary>
        /// Copied into the user settings page at its creation, together with instructionComment.
        /// </summary>
        private bool directRecording;

        /// <summary>
        /// Shared checker used to tell network paths from local ones when deciding whether a
        /// folder's dictations can move.
        /// </summary>
        private UtilityLib.FolderAccessChecker folderChecker;

        /// <summary>
        /// True while at least one recorded folder move has canMove set; OK and Apply then ask the
        /// move question, and MoveDictations resets it.
        /// </summary>
        private bool showCopyMessage;

        /// <summary>
        /// Caps the folder lines in the move question, counting top folders and subfolders
        /// together. For example, with seven blocked folders, five lines are listed, followed by a
        /// colon line that stands for the rest.
        /// </summary>
        private const int cNUM_OF_FOLDER_NAME = 5;  // ダイアログに表示するフォルダ名称の数

        private bool instructionComment;
        #endregion

        #region プロパティ
        /// <summary>
        /// サマリー : 現在のProfileを取得
        /// 作成日付 :	2004/2/9
        /// </summary>
        public OptionDialog.OptionBaseForm.ProfileType Profile 
        {
            get{ return _enumProfileType;}
        }

        /// <summary>
        /// サマリー : OptionDialogで現在選択されているプロファイル名を取得
        /// 作成日付 :	2004/2/19
        /// </summary>
        public string ProfileName
        {
            get{
                return _strProfileName;
            }
        }

        /// <summary>
        /// サマリー : OptionDialogのタイトルバーのタイトルを取得
        /// 作成日付 :	2004/2/9
        /// </summary>
        public virtual string Title
        {
            // Derived dialogs override this; the empty default leaves the caption blank when
            // InitializeButton copies it into Text.
            get{return "";}
        }

        /// <summary>
        /// サマリー : OptionDialog上に表示するイメージを取得
        /// 作成日付 :	2004/2/9
        /// </summary>
        public virtual Image FormImage
        {
            // A null image makes InitializeButton remove the window icon and hide it.
            get{return null;}
        }

        /// <summary>
        /// サマリー : 設定ダイアログの初期タブ対応
        /// 作成日 : 2010/01/07
        /// </summary>
        public SettingType SettingTypeKind
        {
            set
            {
                // This must be set before the form loads, because Load reads settingType to choose
                // the first category; only the device customization mode shows a taskbar button.
                this.settingType = value;

                if (this.settingType == SettingType.DeviceCustomization)
                {
                    this.ShowInTaskbar = true;
                }
                else
                {
                    this.ShowInTaskbar = false;
                }
            }
        }
        
        /// <summary>
        /// サマリー : 現在、ウェブアップデートで選択されているデバイス
        /// 作成日 : 2010/06/11
        /// </summary>
        public DSS.DeviceOperation.Device DefaultSelectedDevice
        {
            set 
            { 
                this.defaultSelectedDevice = value; 
            }
        }

        /// <summary>
        /// デバイスツリーの最上位デバイスを取得するためのデリゲート
        /// </summary>
        public OptionDialog.DeviceSettingUC.GetDeviceTreeTopDevice TopDevice
        {
            set 
            { 
                this.GetTopDevice = value; 
            }
        }

        /// <summary>
        /// DRから開きボタンが押されてOptionダイアログを直接開いた時
        /// UserSettingで画面を調整するためのフラグ。
        /// </summary>
        public bool DirectRecording
        {
            set
            {
                // Read only when the user settings page is created, so it must be set before that
                // page is first shown.
                this.directRecording = value;
            }
        }

        public bool InstructionComment
        {
            set
            {
                this.instructionComment = value;
            }
        }

        /// <summary>
        /// Adaptation待ちリストのフォルダパス変更を通知するデリゲート
        /// </summary>
        public Action<bool, string, string> AdaptationWaitingListFolderPath_Changed
        {
            set
            {
                // MoveDictations invokes this once for each recorded AdaptationWaitingList folder,
                // passing the move choice and the old and new paths; a null value means no
                // notification is sent.
                this.adaptationWaitingListFolderPath_Changed = value;
            }
        }
        #endregion

        #region コンストラクタ

		/// <summary>
		/// サマリー : コンストラクタ
		/// 作成日 : 2008/04/23		
		/// </summary>
		public SettingDialogBase( OptionManager objOptionManager )
		{
            // オプションマネージャ生成
			_objOptionManager = objOptionManager;
            // A uiModelType of 1 selects the author identity, and any other value selects the
            // transcriptionist identity. The profile becomes Author or Transcriptionist when the
            // stored login ID is non-empty, and User otherwise; for example, an author
            // configuration with an empty login ID yields User.
            if (_objOptionManager.uiModelType == 1)
            {
                OptionManagement.CfgIdAuthorIdentifier objCfgIdAuthorIdentifier;
                _objOptionManager.GetCfgIdAuthorIdentifier(out objCfgIdAuthorIdentifier);
                _enumProfileType = (string.IsNullOrEmpty(objCfgIdAuthorIdentifier.strLoginID) ? OptionDialog.OptionBaseForm.ProfileType.User : OptionDialog.OptionBaseForm.ProfileType.Author);
            }
            else
            {
                OptionManagement.CfgIdTranscriptionistIdentifier objCfgIdTranscriptionistIdentifier;
                _objOptionManager.GetCfgIdTranscriptionistIdentifier(out objCfgIdTranscriptionistIdentifier);
                _enumProfileType = (string.IsNullOrEmpty(objCfgIdTranscriptionistIdentifier.strLoginID) ? OptionDialog.OptionBaseForm.ProfileType.User : OptionDialog.OptionBaseForm.ProfileType.Transcriptionist);
            }
            // Every page receives this cache. Edits stay in it until ApplyCache runs, and
            // FormClosed deletes it, so closing with Cancel discards unapplied edits.
            _objOptionManager.CreateCache(out _objCacheOptionManager);
            InitializeComponent();
			
			// パラメータの初期化
			_strProfileName = null;
			settingType = SettingType.FolderDesignSetting;

            _uintWindowMessage = DSS.GUIControlLib.OptionDialog.Win32Api.RegisterWindowMessage(cREGISTER_WINDOW_MESSAGE);

            this.directRecording = false;

            this.folderChecker = DSS.UtilityLib.FolderAccessChecker.GetInstance();

            showCopyMessage = false;
		}

        #endregion

        #region 画面初期化

        /// <summary>
        /// Keys are category names. Values start as null from CreateCategoryHashtable and are
        /// replaced by the page when ChangeCategory first builds it, so a null value means the page
        /// has never been shown. A missing key also reads as null.
        /// </summary>
        Hashtable   _hstCategory    = new Hashtable();      // カテゴリ名とページUCをマッピングした変数

        /// <summary>
		/// サマリー : ボタン群の初期化を行う。
		/// 作成日 : 2008/04/23
		/// </summary>
		private void InitializeButton()
		{
			// ボタン名の初期化
			btnOK.Text = Glossary.GetString(3029);		
			btnCancel.Text = Glossary.GetString(3030);
			btnApply.Text = Glossary.GetString(2057);
			
			// 画面タイトルの初期化
			this.Text = Title;
			// Pixels in the RGB(192,192,192) background colour are made transparent before the
			// bitmap becomes the window icon.
			if (FormImage != null)
			{
				Bitmap bmp = new Bitmap(FormImage);
				bmp.MakeTransparent(Color.FromArgb(192,192,192));
				Icon = Icon.FromHandle(bmp.GetHicon());
			}
			else
			{
				Icon = null;
                ShowIcon = false;
			}
                        
			// Apply starts disabled and becomes enabled only when a page raises OptionEdited.
			btnApply.Enabled = false;
		}
		#endregion

        #region カテゴリ作成
        /// <summary>
        /// サマリー : 各カテゴリ名に対応する設定画面UCを設定する。	
	    /// 作成日 : 2008/04/23
	    /// </summary>
        private void CreateCategoryHashtable()
        {
        	// ハッシュテーブルを準備
            _hstCategory.Add( cUSER_SETTINGS,           _ucUserSettings );
            // Called from Load before the first ChangeCategory, while the page fields are still
            // null, so only the keys are registered here; Hashtable.Add throws if the same key is
            // added twice.
            _hstCategory.Add( cDEVICE_SETTINGS,         _ucDevice       );
            _hstCategory.Add( cKEYBOARD_SETTINGS,       _ucKeyboard     );
        }
        #endregion

        #region 画面開放メソッド
        /// <summary>
        /// サマリー : FormCloseEventHandler
		/// 作成日 : 2008/04/23
        /// </summary>
        private void CloseForm()
        {
        	// Disposes each page that was created; categories that were never opened still hold
        	// null and are skipped.
        	foreach(OptionDialog.SettingUC objCtrl in _hstCategory.Values)
			{
				if(objCtrl!=null)
					objCtrl.Dispose();
			}
        }

        #endregion

        #region その他要求メソッド
        /// <summary>
        /// サマリー : Applyボタンの表示を編集する
        /// 作成日 : 2008/04/23
        /// </summary>
		private void OptionEdited()
		{
			// Each page raises this after an edit; Apply then stays enabled until a successful
			// Apply disables it again.
			btnApply.Enabled = true;
		}

        /// <summary>
        /// サマリー : Applyボタンの有効化検査を行う
        /// 作成日 : 2008/04/23
        /// </summary>
        /// <returns>Applyボタンの有効無効</returns>
		private bool CheckApply()
		{
			// Lets pages ask whether unapplied edits exist, judged by whether Apply is enabled.
			return btnApply.Enabled;
		}
        #endregion

        #region 各カテゴリ画面の切り替えメソッド
        /// <summary>
        /// サマリー : 各カテゴリ画面の切り替えメソッド
		/// 作成日 : 2008/04/23
        /// </summary>
        /// <param name="strCategory">選択したカテゴリ名</param>
        public void ChangeCategory( string strCategory )
        {
            // An empty subcategory means no detail screen is selected.
            ChangeCategory(strCategory, string.Empty);
        }

        /// <summary>
        /// サマリー : 各カテゴリ画面の切り替えメソッド
		/// 作成日 : 2008/04/23
        /// </summary>
        /// <param name="strCategory">選択したカテゴリ名</param>
        /// <param name="strSubCategory">選択したカテゴリ名の詳細画面</param>
        public void ChangeCategory( string strCategory, string strSubCategory )
        {
            // Selecting the category that is already shown does nothing, not even a write-back.
            if ( _strSelectedCtg == strCategory )
            {
                return;
            }

            // 選択中の設定ページを呼下げる
			OptionDialog.SettingUC ucCurrentSetting = null;
			// The outgoing page writes its edits into the cache before the switch. Its return
			// value is ignored here, and validation failures are reported by WriteBackAllOptions
			// on OK or Apply.
			if(!string.IsNullOrEmpty(_strSelectedCtg))
			{
				ucCurrentSetting = (OptionDialog.SettingUC)_hstCategory[_strSelectedCtg];
				if(ucCurrentSetting != null)
				{
					ucCurrentSetting.WriteBackOptions();
				}
			}

            // 選択されたカテゴリ名の画面を取得する
			OptionDialog.SettingUC ucNewSetting = (OptionDialog.SettingUC)_hstCategory[strCategory];
            // 未生成のため新規作成
			if(ucNewSetting==null)
			{
                // Pages are built lazily, and each new page is stored under its key and logged;
                // options set through the public properties are copied in at this moment.
                switch( strCategory )
                {
                    case cUSER_SETTINGS:
                        {
                            this._ucUserSettings = new UserSettingUC();
                            this._ucUserSettings.TopMost = this.TopMost;
                            this._ucUserSettings.DirectRecording = this.directRecording;
                            this._ucUserSettings.InstructionComment = this.instructionComment;
                            this._hstCategory[cUSER_SETTINGS] = this._ucUserSettings;
                            Log.Output(Log.LogType.Info, "SettingDialogBase", "ChangeCategory", "UserSettingを生成");
                        }
                        break;

                    case cDEVICE_SETTINGS:
                        {
                            this._ucDevice = new DSS.GUIControlLib.OptionDialog.DeviceSettingUC();
                            this._ucDevice.DefaultSelectedDevice = this.defaultSelectedDevice;
                            this._ucDevice.TopDevice = this.GetTopDevice;
                            this._ucDevice.isOptionDialog = false;
                            // Only the customization mode sets this flag; otherwise the device
                            // page keeps its own default.
                            if (this.settingType == SettingType.DeviceCustomization)
                            {
                                this._ucDevice.IsDeviceCustomizationTool = true;
                            }

                            this._hstCategory[cDEVICE_SETTINGS] = this._ucDevice;
                            Log.Output(Log.LogType.Info, "SettingDialogBase", "ChangeCategory", "DeviceSettingを生成");
                        }
                        break;

                    case cKEYBOARD_SETTINGS:
                        {
                            this._ucKeyboard = new KeyboardSettingUC();                        	
                            this._hstCategory[cKEYBOARD_SETTINGS] = this._ucKeyboard;
                            Log.Output(Log.LogType.Info, "SettingDialogBase", "ChangeCategory", "KeyboardSettingを生成");
                        }
                        break;

                    default:
                        break;
                }

				// For a category outside the switch this lookup returns null, and no page is
				// shown for it. Any new category needs both a hashtable key and a
				// switch case.
				ucNewSetting = (OptionDialog.SettingUC)_hstCategory[strCategory];
				if (ucNewSetting == null)
				{
					// Returning here leaves _strSelectedCtg unchanged and keeps the outgoing page
					// visible.
					return;
				}

				// This block runs once per page, because later visits find the page in the
				// hashtable. The cache, profile and profile name are assigned here, and the Apply
				// callbacks are wired, before the page joins the panel.
				ucNewSetting.CacheOptionManager = _objCacheOptionManager;
				ucNewSetting.Profile = _enumProfileType;
				ucNewSetting.SetEachProfileSettings();
				ucNewSetting.ProfileName = ProfileName;

				ucNewSetting.CheckApply += new OptionDialog.CheckEventHandler(this.CheckApply);
                ucNewSetting.OptionEdited += new OptionDialog.SimpleEventHandler(this.OptionEdited);
                // 新規作成時の共通処理

                this.pnlCategory.Controls.Add(ucNewSetting as Control);
                // The page is added to pnlCategory before ConstructFolderTree runs, and it stays
                // there, hidden or visible, for the dialog's lifetime.
                ucNewSetting.ConstructFolderTree();
            } 

            // The outgoing page is hidden rather than removed. For the Workflow, UserSettings and
            // EmailFTP categories, its pinned return-link button is also reset.
            if (ucCurrentSetting != null)
            {
                ucCurrentSetting.Visible = false;

                if (_strSelectedCtg == OptionDialog.OptionBaseForm.CategoryType.Workflow.ToString() ||
                    _strSelectedCtg == OptionDialog.OptionBaseForm.CategoryType.UserSettings.ToString() ||
                    _strSelectedCtg == OptionDialog.OptionBaseForm.CategoryType.EmailFTP.ToString())
                    ucCurrentSetting.ResetKeepLinkReturnButtonVisible();
            }

            // サブカテゴリが指定されていたら表示させる
            if (ucNewSetting != null)
            {
                // The subcategory is selected before the page is made visible.
                if (strSubCategory.Length > 0)
                {
                    ucNewSetting.ChangeSubCategory(strSubCategory);
                }

                ucNewSetting.Visible = true;
            }
            // 今回選択したカテゴリ名をフィールドに格納する
            this._strSelectedCtg = strCategory;
        }

        /// <summary>
        /// Appends one line per named subfolder, depth first, as the parent path, a backslash and
        /// the child name; for parent A with subfolder B, the line shows A\B after two spaces and a
        /// backslash. count is shared with the caller by ref. Once count reaches
        /// cNUM_OF_FOLDER_NAME, a colon line is appended and false is returned, which makes every
        /// caller up the recursion stop as well.
        /// </summary>
        private bool SetSubFolderName(List<FolderReference> folders, string parentName, ref StringBuilder message, ref int count)
        {
            foreach (FolderReference folder in folders)
            {
                if (count >= cNUM_OF_FOLDER_NAME)
                {
                    message.Append(Environment.NewLine);
                    message.Append("    :");
                    return false;
                }

                StringBuilder str = new StringBuilder();
                if (folder.TargetName != null)
                {
                    str.Append(parentName);
                    str.Append("\\");
                    str.Append(folder.TargetName.NameIs);
                    message.Append(Environment.NewLine + "  \\");
                    message.Append(str.ToString());
                    ++count;
                }


                if (folder.SubFolders != null && folder.SubFolders.Count > 0)
                {
                    if(SetSubFolderName(folder.SubFolders, str.ToString(), ref message, ref count) == false) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// フォルダ移動メッセージを作る
        /// </summary>
        /// <returns>メッセージが出せたのか？</returns>
        private DialogResult ShowFolderChangeMessage()
        {
            StringBuilder strMessage = new StringBuilder();
            strMessage.Append(Glossary.GetString(2384));

            // Set when any recorded folder is of type Adaptation, whether or not that folder can
            // move.
            bool bolIsAdaptationFolder = false; //Adaptedフォルダがあるかどうかを判定
            bool bolFirst = true;
            int count = 0;  //フォルダちょうどフォルダを表示した数を保持

            if (_arrFolderPathInfos.Count > 0)
            {
                // Only records whose canMove is false are listed, under a heading that is added
                // just before the first of them.
                for (int i = 0; i < _arrFolderPathInfos.Count; ++i)
                {
                    if (count >= cNUM_OF_FOLDER_NAME)   // ダイアログに表示するのが最大数に達したら表示しない
                    {
                        strMessage.Append(Environment.NewLine);
                        strMessage.Append("    :");
                        break;
                    }

                    DictationMoveEventArgs.FolderPathInfo pathInfo = (DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i];
                    if (pathInfo.folder != null && pathInfo.folder.FolderType == DSS.FileOperationLib.FolderType.Adaptation)  // Adaptationがあったか調べる
                    {
                        bolIsAdaptationFolder = true;
                    }
                    if (pathInfo.canMove == false)
                    {
                        if (pathInfo.folder != null && pathInfo.folder.TargetName != null)
                        {
                            if (bolFirst)
                            {
                                strMessage.Append(Environment.NewLine);
                                strMessage.Append(Glossary.GetString(2161));
                                bolFirst = false;
                            }
                            strMessage.Append(Environment.NewLine + "  \\");
                            strMessage.Append(pathInfo.folder.TargetName.NameIs);
                            ++count;

                            if (pathInfo.folder.SubFolders != null && pathInfo.folder.SubFolders.Count > 0)
                            {
                                // A false return means the limit was reached inside the
                                // subfolders, so the outer loop stops too.
                                if(SetSubFolderName(pathInfo.folder.SubFolders, pathInfo.folder.TargetName.NameIs, ref strMessage, ref count) == false) break;
                            }
                        }
                    }
                }
            }

            // フォルダがAdaptedフォルダ一つだけならYESに
            if (bolIsAdaptationFolder == true && _arrFolderPathInfos.Count == 1)
            {
                // When the single recorded folder is an Adaptation folder, Yes is returned without
                // showing any box.
                return DialogResult.Yes;
            }

            // In every other case, the user's Yes or No decides whether dictations are moved.
            return MessageBox.Show(strMessage.ToString(), Glossary.GetString(1738), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// サマリー : 編集されたオプションを反映する
		/// 作成日 : 2008/04/23
        /// </summary>
        /// <returns>入力チェックに問題がなければtrue</returns>
        private bool WriteBackAllOptions(bool writeBackDevice)
        {
            // 入力チェック
			foreach(DictionaryEntry de in _hstCategory)
			{
                // Device settings are not written back when the device page's ConfirmUpdate
                // declined, so its edits stay out of the cache.
                if (de.Key.ToString() == cDEVICE_SETTINGS && writeBackDevice == false)
                {
                    //何も処理しない
                    continue;
                }
                else
                {

                    OptionDialog.SettingUC objCtrl = de.Value as OptionDialog.SettingUC;
                    // Pages that were never opened hold null and are skipped. The first page that
                    // fails validation triggers a warning and ends the loop; pages written before
                    // it keep their values in the cache, and Hashtable enumeration order decides
                    // which page is checked first.
                    if (objCtrl != null && objCtrl.WriteBackOptions() == false)
                    {
                        MessageBox.Show(Glossary.GetString(1464), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Warning);	//メッセージ表示
                        return false;
                    }
                }
			}

            return true;
        }

       

        /// <summary>
        /// サマリー : 更新されたオプションをコア側に通知し、オプション設定を終了する
        /// 作成日 : 2008/04/23
        /// </summary>
        private void EndOptionDialog()
        {
            // オプション切り替え画面終了通知
            FileOperation objFileOpe = AppCoreModule.GetFileOperation();
            // If AppCoreModule returns no FileOperation, nothing is notified.
            if ( objFileOpe == null ) return ;
            objFileOpe.ApplyOptionSetting();
        }

        /// <summary>
        /// プロパティフォルダの移動処理を行う
        /// </summary>
        /// <param name="isMoveDictations">移動先のフォルダパスにデータを移行するか？（移行しない場合、新しいフォルダを作成）</param>
        private void MoveDictations(bool isMoveDictations)
        {
            // The flag tells UtilDataManager whether existing dictations move to the new paths or
            // whether new folders are created instead.
            UtilDataManager.MoveDictations(isMoveDictations); //フォルダのパス書き換え処理

            // 移行先フォルダ名を調べ、Adaptationフォルダなら変更イベントを発動
            foreach(object obj in _arrFolderPathInfos)
            {
                DictationMoveEventArgs.FolderPathInfo pathInfo = (DictationMoveEventArgs.FolderPathInfo)obj;
                // Only AdaptationWaitingList records raise the notification, each with its own
                // source and destination path.
                if (pathInfo.folder.FolderType == DSS.FileOperationLib.FolderType.AdaptationWaitingList)
                {
                    OnAdaptaitonFolderPathChanged(isMoveDictations, pathInfo.strSourceFolderPath, pathInfo.strDestinationFolderPath);
                }
            }
            // Clearing the records and the flag prevents a later Apply or OK from repeating the
            // same move or asking the same question.
            showCopyMessage = false;
            _arrFolderPathInfos.Clear();
        }

        /// <summary>
        /// AdaptationフォルダのPathが変わった時に要求元のメソッドを呼ぶ
        /// </summary>
        /// <param name="isMovedDictations"></param>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        private void OnAdaptaitonFolderPathChanged(bool isMovedDictations, string oldPath, string newPath)
        {
            if (this.adaptationWaitingListFolderPath_Changed != null)
            {
                this.adaptationWaitingListFolderPath_Changed(isMovedDictations, oldPath, newPath);
            }
        }

        #endregion

        #region アクション
        /// <summary>
        /// サマリー :　画面ロード時の動作、カテゴリ名称を画面へ紐づける
		/// 作成日 : 2008/04/23
        /// </summary>
        private void OptionBaseForm_Load(object sender, System.EventArgs e)
        {
			// Load runs when the form first appears; the hashtable keys must exist before
			// ChangeCategory looks up pages.
			SuspendLayout();

			// 各種コントロールを初期化
			InitializeButton();
			CreateCategoryHashtable();

			// DeviceSetting and DeviceCustomization both open the device page. FolderDesign,
			// EmailFTP and unlisted values pass names that have no hashtable key, so
			// ChangeCategory shows no page for them.
			switch(settingType)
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
				default:
					ChangeCategory(cFOLDERDESIGN_SETTINGS);
					break;
			}

			ResumeLayout();
			
			return;
        }

        /// <summary>
        /// サマリー :　画面終了後の処理
		/// 作成日 : 2008/04/23
        /// </summary>
        private void OptionBaseForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
			// Runs for OK, Cancel and the close box alike. Deleting the cache drops anything not
			// yet applied; then the device page is shut down, folders are refreshed and all pages
			// are disposed.
			_objOptionManager.DeleteCache();

            if (this._ucDevice != null)
            {
                this._ucDevice.CloseProcessing();
            }

            OptionDialog.OptionBaseForm.RefreshFolders();
			CloseForm();
        }

        /// <summary>
        /// サマリー : OKボタンを押した時の動作
		/// 作成日 : 2008/04/23
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            bool bolIsOkToMove = false;
            // The move question is asked only when a recorded folder can move, and its answer is
            // passed to MoveDictations later.
            if (this.showCopyMessage)
            {
                if (ShowFolderChangeMessage() == DialogResult.Yes)
                {
                    bolIsOkToMove = true;
                }
            }

			// [設定なし]メディアが接続された時のワーニングダイアログ表示合否

			bool commit = true;
			if (this._ucDevice != null)
			{
				// ConfirmUpdate decides whether device settings are written back at all.
				commit = (this._ucDevice.ConfirmUpdate());
			}

			if( WriteBackAllOptions( commit ) == false )
            {
                // btnOK carries DialogResult.OK, which would close the dialog; resetting it to
                // None keeps the dialog open so the user can correct the failing page.
                DialogResult = DialogResult.None;
                return;
            }           
            // The move runs before ApplyCache commits the options. Then UpdateData reloads
            // document properties, and EndOptionDialog tells the file layer to apply the new
            // settings.
            MoveDictations(bolIsOkToMove);   // オプション設定を反映し、引越し確認をする

            _objOptionManager.ApplyCache();
            // ドキュメントプロパティが反映されるように再度ロードさせる
            UtilDataManager.UpdateData();	
            EndOptionDialog();

        }

        /// <summary>
        /// サマリー : キャンセルボタンを押した時の動作
		/// 作成日 : 2008/04/23
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing without a write-back leaves the cache unapplied, and FormClosed then deletes
            // it.
            Close();
        }

        /// <summary>
        /// サマリー : Apply ボタンを押した時の動作
		/// 作成日 : 2008/04/23
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            bool bolIsOkToMove = false;
            if (this.showCopyMessage)
            {
                if (ShowFolderChangeMessage() == DialogResult.Yes)
                {
                    bolIsOkToMove = true;
                }
            }

			// [設定なし]メディアが接続された時のワーニングダイアログ表示合否

			bool commit = true;
			if (this._ucDevice != null)
			{
				commit = (this._ucDevice.ConfirmUpdate());
			}

            // Follows the same sequence as OK, except that the dialog stays open and Apply is
            // disabled again on success. On failure, nothing is moved or applied, and Apply stays
            // enabled.
            if( WriteBackAllOptions( commit ) )
            {
                MoveDictations(bolIsOkToMove);

				_objOptionManager.ApplyCache();
                btnApply.Enabled = false;
                // ドキュメントプロパティが反映されるように再度ロードさせる
                UtilDataManager.UpdateData();	
                EndOptionDialog();
            }
        }

        /// <summary>
        /// サマリー : カテゴリツリーView上で選択されたカテゴリ名を取得し、カテゴリ名を基に画面へ表示させるUCを切り替える。
		/// 作成日 : 2008/04/23
        /// </summary>
        private void tstCategory_Click(object sender, System.EventArgs e)
        {
            // The tool strip item's text is used as the category key, so it must exactly match one
            // of the category constants.
            string      strCtgName  = ((ToolStripItem)sender).Text;


            // 既に表示しているカテゴリなどであれば何もしない。
            if ( _strSelectedCtg == strCtgName )
            {
                return;
            }

            // 切り替える
            ChangeCategory( strCtgName );
        }

        #endregion

        #region 各設定UCからのイベント受け取り
        /// <summary>
        /// After the switch, the chosen detail screen shows its return-link button and is told to
        /// keep it visible; a missing page or detail screen ends the handler without any action.
        /// </summary>
        private void SettingUC_CategoryChanged(string strCategory, string strSubCategory, string strControlName)
		{
       		ChangeCategory(strCategory, strSubCategory);

            OptionDialog.SettingUC ucSetting = (OptionDialog.SettingUC)_hstCategory[strCategory];
            if(ucSetting == null )          return;

            OptionDialog.SettingDetailUC ucDetail = ucSetting.GetSubCategory(strSubCategory);
            if(ucDetail==null)              return;

       		ucDetail.ShowLinkReturnButton();
       		ucDetail.KeepLinkReturnButtonVisible = true;
      	}

        private void SettingUC_CategoryChanged(string strCategory, uint uintFolderType)
        {
        	ChangeCategory(strCategory);
        }

       	private void SettingUC_CategoryChanged( object sender, OptionDialog.CategoryChangeEventArgs objArgs )
        {
            // The two-argument overload is used only when a destination subcategory is given,
            // because that overload reads the subcategory's Length.
            if (objArgs.DestinationSubCategory != null)
            {
                ChangeCategory(objArgs.DestinationCategory, objArgs.DestinationSubCategory);
            }
            else
            {
                ChangeCategory(objArgs.DestinationCategory);
            }

            OptionDialog.SettingDetailUC ucDetail = null;
            if (objArgs.DestinationCategory != OptionDialog.OptionBaseForm.CategoryType.FolderDesign.ToString())
            {
                OptionDialog.SettingUC ucSetting = (OptionDialog.SettingUC)_hstCategory[objArgs.DestinationCategory];
                if (ucSetting == null) return;

                ucDetail = ucSetting.GetSubCategory(objArgs.DestinationSubCategory);
                if (ucDetail == null) return;
            }


            // When both a source category and a source subcategory are given, the destination
            // detail screen stores them as its return target and keeps the return-link button
            // shown.
            if( objArgs.SourceCategory != null && objArgs.SourceSubCategory != null )
            {
                ucDetail.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
        		ucDetail.ShowLinkReturnButton();
        		ucDetail.KeepLinkReturnButtonVisible = true;
            }
        }

        private void SettingUC_FolderInformationChanged(uint uintFolderType)
        {
        }

        private bool _ucFolderDesign_AutoCollectionChecking()
        {
        	return false;
        }

        private bool _ucFolderDesign_DeleteOptionChecking()
        {
        	return false;
        }

		private void _ucWorkflow_MovetoFinishedSelected()
		{
		}

		private void _ucWorkflow_MovetoRecycleBoxSelected()
		{
		}

		private void _ucProperty_PermissionDeviceSettingChecked(bool param)
		{			
		}

		private void _ucEmailFTP_EmailProfileAdded()
		{
		}

		private void _ucEmailFTP_FTPProfileAdded()
		{
		}

        #endregion

        #region キー取り扱い
        /// <summary>
        /// キーのディスパッチ
		/// 作成日 : 2008/04/23        	 
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region ヘルプボタンクリック
        /// <summary>
        /// サマリー : ヘルプボタン動作
        /// 作成日 : 2008/04/23
        /// </summary>
        private void SettingDialogBase_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the event stops WinForms from entering its default help mode when the
            // title-bar help button is clicked.
            e.Cancel = true;
        }

        #endregion

        #region フォルダパス変更検知
        /// <summary>
        /// フォルダ情報が変更されたとき、移行が必要なフォルダ－移転先ペア情報を更新する
        /// </summary>
        /// <param name="uintFolderType">変更が行われたフォルダ種類</param>
        /// <param name="uintFolderID">フォルダID</param>
        /// <param name="strOldPath">変更前フォルダパス</param>
        /// <param name="strNewPath">変更後フォルダパス</param>
        private void ucFolderDesign_FolderPathChange(uint uintFolderType, uint uintFolderID, String strOldPath, String strNewPath)
        {
            // 前後のフォルダのパスが異なっているという設定変更が本当に行われたのか確認（新しいパスがあり、前と違う）
            if (String.IsNullOrEmpty(strNewPath) || strOldPath == strNewPath)
            {
                // A change counts only when the new path is non-empty and differs from the old
                // one; otherwise the records stay as they are.
                return;
            }

            showCopyMessage = true;

            bool isAlreadyExist = false;
            {int i=0;
                // Records are keyed by folder type and folder ID, so editing the same folder again
                // updates its destination but keeps the first source path.
                for (i = 0; i < _arrFolderPathInfos.Count; ++i)
                {
                    DictationMoveEventArgs.FolderPathInfo pathInfo = (DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i];
                    if ((uint)pathInfo.folder.FolderType == uintFolderType && pathInfo.folder.FolderID == uintFolderID)
                    {
                        isAlreadyExist = true;
                        {
                            // canMove is false only when the source is a network path and the
                            // destination is not. For example, a move from a network share to a
                            // local drive gets false, while a move from local to network gets
                            // true.
                            if ( this.folderChecker.IsNetwork(pathInfo.strSourceFolderPath) == true &&
                                this.folderChecker.IsNetwork(strNewPath) == false )
                            {
                                pathInfo.canMove = false;
                            }
                            else
                            {
                                pathInfo.canMove = true;
                            }
                        }
                        pathInfo.strDestinationFolderPath = strNewPath;
                        _arrFolderPathInfos[i] = pathInfo;
                        break;
                    }
                }
            }

            if (!isAlreadyExist)
            {
                FileOperation objFileOpe = AppCoreModule.GetFileOperation();
                FolderReference folder = null;
                // A new record needs a FolderReference found from the old path; if none is found,
                // the change is not recorded.
                objFileOpe.GetFolderReferenceFromPath(out folder, strOldPath, true);
                if (folder != null)
                {
                    DictationMoveEventArgs.FolderPathInfo pathInfo = new DictationMoveEventArgs.FolderPathInfo();
                    
                    {
                        if (this.folderChecker.IsNetwork(strOldPath) == true &&
                            this.folderChecker.IsNetwork(strNewPath) == false )
                        {
                            pathInfo.canMove = false;
                        }
                        else
                        {
                            pathInfo.canMove = true;
                        }
                    }
                    pathInfo.folder = folder;
                    pathInfo.strSourceFolderPath = strOldPath;
                    pathInfo.strDestinationFolderPath = strNewPath;

                    _arrFolderPathInfos.Add(pathInfo);
                }
            }

            // 一つでも移動フォルダーがあればMsgボックス表示
            for( int i = 0; i < _arrFolderPathInfos.Count; ++i )
            {
                // showCopyMessage ends true only if some record has canMove true; otherwise it is
                // reset to false, even though it was set to true earlier in this method.
                if( ((DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i]).canMove == true )
                {
                    this.showCopyMessage = true;
                    return;
                }
            }

            this.showCopyMessage = false;
        }

        #endregion

        #region リソース解放
        /// <summary>コンポーネント デザイナで必要な変数です。</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>使用されているリソースに後処理を実行します。</summary>
		protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }
        #endregion

        #region メソッド：InitializeComponent 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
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
            // SettingDialogBase
            //
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(894, 612);
			this.Controls.Add(this.pnlCategory);
			this.Controls.Add(this.pnlButton);
			this.Name = "SettingDialogBase";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SettingDialogBase_HelpButtonClicked);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionBaseForm_FormClosed);
			this.Load += new System.EventHandler(this.OptionBaseForm_Load);
			this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region フォームに定義されているボタンなど
        private Panel       pnlButton;
        private Label       lblBorder;

        // ボタン群
        protected Button btnApply;
        protected Button btnCancel;
        /// <summary>
        /// The designer gives OK the DialogResult OK and Cancel the DialogResult Cancel, so
        /// clicking either button closes the modal dialog unless a handler resets DialogResult.
        /// </summary>
        protected Button btnOK;
        private Panel       pnlCategory;
        #endregion

        /// <summary>
        /// Load maps each value to a first category; a value without a matching case falls back to
        /// the folder design category.
        /// </summary>
        public enum SettingType
        {
            KeyboardSetting,            // キーボード設定
            DeviceSetting,              // デバイス設定
            UserSetting,                // ユーザー設定
            FolderDesignSetting,        // フォルダデザイン
            EmailFTPSetting,             // E-mail/FTP
            DeviceCustomization,    // デバイスカスタマイズツール
        }

    }
}
