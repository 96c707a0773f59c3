using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// オプション画面（ツール → オプション）です。上部のボタンでカテゴリ（フォルダデザイン、ワークフロー、
	/// ユーザー設定、E-mail/FTP、デバイス）を切り替え、各カテゴリの設定画面（SettingUC）はキャッシュ
	/// オプションマネージャーを編集します。OK・適用で全画面を書き戻してキャッシュを反映します。
	/// 設定画面どうしが共有するフォルダの情報（フォルダのキー、機能が使うフォルダ）もここに持ちます。
	/// </summary>
	public class OptionBaseForm : CommonForm
	{
		#region 列挙型
		/// <summary>
		/// プロファイル種類
		/// </summary>
		public enum ProfileType
		{
			User,
			Author,
			AuthorGroup,
			Transcriptionist,
			TranscriptionistGroup,
			Typist,
			Editor,
			Instructor,
			Admin,
			Administrator,
			RoleAdministrator,
			System,
			AuthorStandalone,
			AuthorWorkgroup,
			TranscriptionistStandalone,
			TranscriptionistWorkgroup,
		}

		/// <summary>
		/// カテゴリ（名前が設定画面のキー）
		/// </summary>
		public enum CategoryType
		{
			FolderDesign,
			Workflow,
			UserSettings,
			EmailFTP,
			Device,
		}
		#endregion

		#region 設定画面が共有するフォルダの情報
		private static List<FolderReference> folders;
		private static string downloadFolder = "";
		private static string directRecordingFolder = "";
		private static string voiceRecognitionFolder = "";
		private static List<string> autoClassificationFolders = new List<string>();
		private static List<string> autoCollectionFolders = new List<string>();
		private static List<string> routingFolders = new List<string>();
		private static Hashtable cfgFdFolderList = new Hashtable();
		private static Hashtable cfgFdFolderTypeList = new Hashtable();
		private static Hashtable folderProperties = new Hashtable();

		/// <summary>自動ダウンロード先フォルダのキー</summary>
		public static string DownloadFolder
		{
			get { return downloadFolder; }
			set { downloadFolder = value; }
		}

		/// <summary>ダイレクト録音の保存先フォルダのキー</summary>
		public static string DirectRecordingFolder
		{
			get { return directRecordingFolder; }
			set { directRecordingFolder = value; }
		}

		/// <summary>音声認識のフォルダのキー</summary>
		public static string VoiceRecognitionFolder
		{
			get { return voiceRecognitionFolder; }
			set { voiceRecognitionFolder = value; }
		}

		/// <summary>自動分類の振り分け先フォルダのキー</summary>
		public static List<string> AutoClassificationFolders
		{
			get { return autoClassificationFolders; }
			set { autoClassificationFolders = (value != null) ? value : new List<string>(); }
		}

		/// <summary>自動収集のフォルダのキー</summary>
		public static List<string> AutoCollectionFolders
		{
			get { return autoCollectionFolders; }
			set { autoCollectionFolders = (value != null) ? value : new List<string>(); }
		}

		/// <summary>ルーティングの送り先フォルダのキー</summary>
		public static List<string> RoutingFolders
		{
			get { return routingFolders; }
			set { routingFolders = (value != null) ? value : new List<string>(); }
		}

		/// <summary>フォルダのキーと CfgFdFolder</summary>
		public static Hashtable CfgFdFolderList
		{
			get { return cfgFdFolderList; }
			set { cfgFdFolderList = value; }
		}

		/// <summary>フォルダ種別と CfgFdFolder</summary>
		public static Hashtable CfgFdFolderTypeList
		{
			get { return cfgFdFolderTypeList; }
			set { cfgFdFolderTypeList = value; }
		}

		/// <summary>フォルダのキーとプロパティページ</summary>
		public static Hashtable FolderProperties
		{
			get { return folderProperties; }
			set { folderProperties = value; }
		}

		/// <summary>
		/// フォルダデザインで編集中のフォルダツリー（最上位フォルダ）を設定します。
		/// </summary>
		public static void SetFolders(List<FolderReference> folderList)
		{
			folders = folderList;
		}

		/// <summary>
		/// フォルダツリー（最上位フォルダ）を取得します。まだないとき、または blnRefresh のときは
		/// ファイル操作から読み直します。
		/// </summary>
		public static List<FolderReference> GetFolders(bool blnRefresh)
		{
			if (folders == null || blnRefresh)
			{
				FileOperation fileOperation = AppCoreModule.GetFileOperation();
				if (fileOperation != null)
				{
					List<FolderReference> folderList;
					if (fileOperation.GetAllFolders(out folderList) == ResultCode.Success && folderList != null)
					{
						folders = folderList;
					}
				}
			}
			return (folders != null) ? folders : new List<FolderReference>();
		}

		/// <summary>
		/// 画面を閉じたとき：共有しているフォルダの情報を捨て、次は読み直させます。
		/// </summary>
		public static void RefreshFolders()
		{
			folders = null;
			downloadFolder = "";
			directRecordingFolder = "";
			voiceRecognitionFolder = "";
			autoClassificationFolders = new List<string>();
			autoCollectionFolders = new List<string>();
			routingFolders = new List<string>();
			cfgFdFolderList = new Hashtable();
			cfgFdFolderTypeList = new Hashtable();
			folderProperties = new Hashtable();
		}

		/// <summary>
		/// フォルダのキー（フォルダ種別の名前 / フォルダ ID）。パスを変えても変わりません。
		/// </summary>
		public static string GetFolderHashkey(FolderReference folder)
		{
			if (folder == null)
				return "";

			return folder.FolderType.ToString() + "/" + folder.FolderID.ToString();
		}

		/// <summary>
		/// キーのフォルダと、そのすべての子孫フォルダのキー（フォルダ自身が先頭）
		/// </summary>
		public static List<string> GetAllDescendantHashkey(string key)
		{
			List<string> keys = new List<string>();
			FolderReference folder = FindFolderByKey(GetFolders(false), key);
			if (folder != null)
			{
				AddDescendantHashkey(folder, keys);
			}
			else if (!String.IsNullOrEmpty(key))
			{
				keys.Add(key);
			}
			return keys;
		}

		/// <summary>
		/// フォルダと、そのすべての子孫フォルダのキー（フォルダ自身が先頭）
		/// </summary>
		public static List<string> GetAllDescendantHashkey(FolderReference folder)
		{
			List<string> keys = new List<string>();
			if (folder != null)
			{
				AddDescendantHashkey(folder, keys);
			}
			return keys;
		}

		private static void AddDescendantHashkey(FolderReference folder, List<string> keys)
		{
			keys.Add(GetFolderHashkey(folder));
			if (folder.SubFolders == null)
				return;

			foreach (FolderReference subFolder in folder.SubFolders)
			{
				if (subFolder != null)
					AddDescendantHashkey(subFolder, keys);
			}
		}

		private static FolderReference FindFolderByKey(List<FolderReference> folderList, string key)
		{
			if (folderList == null)
				return null;

			foreach (FolderReference folder in folderList)
			{
				if (folder == null)
					continue;
				if (GetFolderHashkey(folder) == key)
					return folder;

				FolderReference found = FindFolderByKey(folder.SubFolders, key);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// フォルダのフォルダ種別パス（オプションのフォルダ種別 ＋ その種別のフォルダからの相対パス）を作ります。
		/// フォルダツリーから求められないときは親フォルダの種別から作ります。
		/// </summary>
		public static string CreateFolderTypePath(FolderReference parentFolder, FolderReference folder)
		{
			if (folder == null)
				return "";

			string typePath = DialogForm.GetFolderType(GetFolders(false), folder);
			if (typePath.Length > 0 || parentFolder == null)
				return typePath;

			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			uint type;
			if (fileOperation != null && fileOperation.GetOptionFolderType(out type, parentFolder) == ResultCode.Success
				&& parentFolder.TargetPath != null && folder.TargetPath != null
				&& folder.TargetPath.PathIs.Length > parentFolder.TargetPath.PathIs.Length)
			{
				return type.ToString() + folder.TargetPath.PathIs.Substring(parentFolder.TargetPath.PathIs.Length);
			}
			return "";
		}

		/// <summary>
		/// フォルダ種別パスのフォルダを、最上位フォルダからの名前の並び（\ 区切り）で表します。
		/// </summary>
		public static string CreateFolderPath(string folderTypePath)
		{
			List<FolderReference> folderList = GetFolders(false);
			List<FolderReference> route = new List<FolderReference>();
			if (String.IsNullOrEmpty(folderTypePath) || !FindRoute(folderList, folderList, folderTypePath, route))
				return "";

			StringBuilder path = new StringBuilder();
			foreach (FolderReference folder in route)
			{
				path.Append("\\");
				path.Append((folder.TargetName != null) ? folder.TargetName.NameIs : "");
			}
			return path.ToString();
		}

		private static bool FindRoute(List<FolderReference> roots, List<FolderReference> folderList, string folderTypePath, List<FolderReference> route)
		{
			if (folderList == null)
				return false;

			foreach (FolderReference folder in folderList)
			{
				if (folder == null)
					continue;

				route.Add(folder);
				if (DialogForm.GetFolderType(roots, folder) == folderTypePath || FindRoute(roots, folder.SubFolders, folderTypePath, route))
					return true;
				route.RemoveAt(route.Count - 1);
			}
			return false;
		}

		/// <summary>
		/// フォルダ種別パスのフォルダをフォルダツリーから探します（なければ null）。
		/// </summary>
		public static FolderReference GetFolder(List<FolderReference> folderList, string folderTypePath)
		{
			List<FolderReference> route = new List<FolderReference>();
			if (String.IsNullOrEmpty(folderTypePath) || !FindRoute(folderList, folderList, folderTypePath, route))
				return null;

			return route[route.Count - 1];
		}

		/// <summary>
		/// 各機能の設定（フォルダ種別パス）に、フォルダツリーのフォルダを結び付けます。
		/// </summary>
		public static void GetActionFolders(List<FolderReference> folderList, ref List<FolderSetting> folderSettingList)
		{
			if (folderSettingList == null)
				return;

			foreach (FolderSetting folderSetting in folderSettingList)
			{
				if (folderSetting != null && folderSetting.Folder == null)
				{
					folderSetting.Folder = GetFolder(folderList, folderSetting.FolderType);
				}
			}
		}
		#endregion

		#region フィールド
		/// <summary>オプション管理クラス</summary>
		protected OptionManager _objOptionManager;
		/// <summary>キャッシュオプション管理クラス</summary>
		private CacheOptionManager _objCacheOptionManager;
		/// <summary>プロファイル種類</summary>
		private ProfileType _enumProfileType;
		/// <summary>表示するカテゴリ</summary>
		private List<CategoryType> _categories = new List<CategoryType>();
		/// <summary>カテゴリ名と設定画面（未生成なら含まない）</summary>
		private Hashtable _hstCategory = new Hashtable();
		/// <summary>表示中のカテゴリ名</summary>
		private string _strSelectedCtg;
		/// <summary>フォルダパスが変わったフォルダ</summary>
		private ArrayList _arrFolderPathInfos = new ArrayList();
		private bool showCopyMessage;
		private FolderAccessChecker folderChecker = FolderAccessChecker.GetInstance();

		private DeviceSettingUC.GetDeviceTreeTopDevice getTopDevice;
		private DeviceFolderPropertyChange changeDeviceFolderProperty;
		private Action<bool, string, string> adaptationWaitingListFolderPath_Changed;
		private string speakerDevice;
		private int volumeInitValue;
		private bool vrSettingLaunch;
		private bool isApplied;
		private bool executeUpdate;

		/// <summary>ダイアログに表示するフォルダ名の最大数</summary>
		private const int cNUM_OF_FOLDER_NAME = 5;
		#endregion

		#region プロパティ
		/// <summary>プロファイル種類</summary>
		public ProfileType Profile
		{
			get { return _enumProfileType; }
		}

		/// <summary>デバイスツリーの最上位デバイスを取得するデリゲート</summary>
		public DeviceSettingUC.GetDeviceTreeTopDevice TopDevice
		{
			set { getTopDevice = value; }
		}

		/// <summary>デバイスのフォルダ設定が変わったことをデバイスツリーに伝えるデリゲート</summary>
		public DeviceFolderPropertyChange ChangeDeviceFolderProperty
		{
			set { changeDeviceFolderProperty = value; }
		}

		/// <summary>通知音のスピーカーデバイス</summary>
		public string SpeakerDevice
		{
			set { speakerDevice = value; }
		}

		/// <summary>通知音の音量の初期値</summary>
		public int VolumeInitValue
		{
			set { volumeInitValue = value; }
		}

		/// <summary>音声認識の設定を開くかどうか</summary>
		public bool VRSettingLaunch
		{
			set { vrSettingLaunch = value; }
		}

		/// <summary>Adaptation待ちリストのフォルダパス変更を通知するデリゲート</summary>
		public Action<bool, string, string> AdaptationWaitingListFolderPath_Changed
		{
			set { adaptationWaitingListFolderPath_Changed = value; }
		}

		/// <summary>適用ボタンで設定が反映されたかどうか</summary>
		public bool IsApplied
		{
			get { return isApplied; }
		}

		/// <summary>
		/// 画面を閉じた後にアップデートを実行するかどうか（この画面のカテゴリはアップデートを始めないので常に false）
		/// </summary>
		public bool ExecuteUpdate
		{
			get { return executeUpdate; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ：表示できるすべてのカテゴリを持つオプション画面
		/// </summary>
		public OptionBaseForm(OptionManager objOptionManager)
		{
			_objOptionManager = objOptionManager;

			// ログインIDの有無でプロファイルを判定
			if (_objOptionManager.uiModelType == 1)
			{
				CfgIdAuthorIdentifier objAuthorIdentifier;
				_objOptionManager.GetCfgIdAuthorIdentifier(out objAuthorIdentifier);
				_enumProfileType = (objAuthorIdentifier == null || String.IsNullOrEmpty(objAuthorIdentifier.strLoginID))
					? ProfileType.Author : ProfileType.AuthorGroup;
			}
			else
			{
				CfgIdTranscriptionistIdentifier objTranscriptionistIdentifier;
				_objOptionManager.GetCfgIdTranscriptionistIdentifier(out objTranscriptionistIdentifier);
				_enumProfileType = (objTranscriptionistIdentifier == null || String.IsNullOrEmpty(objTranscriptionistIdentifier.strLoginID))
					? ProfileType.Transcriptionist : ProfileType.TranscriptionistGroup;
			}

			// 各画面はキャッシュを編集し、OK・適用で反映する
			_objOptionManager.CreateCache(out _objCacheOptionManager);

			if (ViewableOptionsData.IsDisplayFolderDesign)
				_categories.Add(CategoryType.FolderDesign);
			if (ViewableOptionsData.IsDisplayWorkflow)
				_categories.Add(CategoryType.Workflow);
			_categories.Add(CategoryType.UserSettings);
			if (ViewableOptionsData.IsDisplayEmailFtp)
				_categories.Add(CategoryType.EmailFTP);
			_categories.Add(CategoryType.Device);

			InitializeComponent();
			this.HelpButton = false;
		}

		/// <summary>
		/// コンストラクタ：指定したカテゴリだけを持つ画面
		/// </summary>
		protected OptionBaseForm(OptionManager objOptionManager, CategoryType category)
			: this(objOptionManager)
		{
			_categories.Clear();
			_categories.Add(category);
			tspCategory.Visible = false;
		}
		#endregion

		#region カテゴリ
		/// <summary>カテゴリの表示名</summary>
		private static string GetCategoryText(CategoryType category)
		{
			switch (category)
			{
				case CategoryType.FolderDesign:
					return Glossary.GetString((int)Glossary.ID.SETTING_CATEGORY_FOLDERDESIGN);
				case CategoryType.Workflow:
					return Glossary.GetString((int)Glossary.ID.SETTING_CATEGORY_WORKFLOW);
				case CategoryType.UserSettings:
					return Glossary.GetString((int)Glossary.ID.SETTING_CATEGORY_USERSETTINGS);
				case CategoryType.EmailFTP:
					return Glossary.GetString((int)Glossary.ID.SETTING_CATEGORY_EMAILFTP);
				default:
					return Glossary.GetString((int)Glossary.ID.SETTING_CATEGORY_DEVICE);
			}
		}

		/// <summary>カテゴリの設定画面を作ります</summary>
		private SettingUC CreateCategory(CategoryType category)
		{
			switch (category)
			{
				case CategoryType.FolderDesign:
					FolderDesignSettingUC ucFolderDesign = new FolderDesignSettingUC();
					ucFolderDesign.FolderPathChanged += new FolderPathChangeEventHandler(ucFolderDesign_FolderPathChange);
					return ucFolderDesign;
				case CategoryType.Workflow:
					return new WorkflowSettingUC();
				case CategoryType.UserSettings:
					return new UserSettingsSettingUC();
				case CategoryType.EmailFTP:
					return new EmailFtpSettingUC();
				default:
					DeviceSettingUC ucDevice = new DeviceSettingUC();
					ucDevice.TopDevice = getTopDevice;
					ucDevice.isOptionDialog = true;
					return ucDevice;
			}
		}

		/// <summary>
		/// カテゴリを切り替えます。
		/// </summary>
		public void ChangeCategory(string strCategory)
		{
			ChangeCategory(strCategory, String.Empty);
		}

		/// <summary>
		/// カテゴリを切り替え、サブカテゴリが指定されていればそれを表示します。
		/// </summary>
		public void ChangeCategory(string strCategory, string strSubCategory)
		{
			CategoryType category;
			try
			{
				category = (CategoryType)Enum.Parse(typeof(CategoryType), strCategory);
			}
			catch (ArgumentException)
			{
				return;
			}
			if (!_categories.Contains(category))
				return;

			SettingUC ucCurrent = null;
			if (_strSelectedCtg != strCategory && !String.IsNullOrEmpty(_strSelectedCtg))
			{
				// 離れる画面の編集内容をキャッシュに書き戻す
				ucCurrent = _hstCategory[_strSelectedCtg] as SettingUC;
				if (ucCurrent != null)
					ucCurrent.WriteBackOptions();
			}

			SettingUC ucNext = _hstCategory[strCategory] as SettingUC;
			if (ucNext == null)
			{
				ucNext = CreateCategory(category);
				_hstCategory[strCategory] = ucNext;

				// キャッシュ・プロファイル・通知先は画面を作る前に設定する
				ucNext.CacheOptionManager = _objCacheOptionManager;
				ucNext.Profile = _enumProfileType;
				ucNext.SpeakerDevice = speakerDevice;
				ucNext.VolumeInitValue = volumeInitValue;
				ucNext.CheckApply += new CheckEventHandler(CheckApply);
				ucNext.OptionEdited += new SimpleEventHandler(OptionEdited);
				ucNext.CategoryChanged += new SetCategoryChangeEventHander(SettingUC_CategoryChanged);
				ucNext.FolderInformationChanged += new FolderInformationChangeEventHandler(SettingUC_FolderInformationChanged);
				ucNext.SetEachProfileSettings();

				pnlCategory.Controls.Add(ucNext);
				ucNext.ConstructFolderTree();
			}
			else if (ucNext is FolderDesignSettingUC && _strSelectedCtg != strCategory)
			{
				// ほかのページで変わったフォルダを反映する
				ucNext.CallLoadOptions();
			}

			if (ucCurrent != null)
			{
				ucCurrent.Visible = false;
				ucCurrent.ResetKeepLinkReturnButtonVisible();
			}

			if (!String.IsNullOrEmpty(strSubCategory))
				ucNext.ChangeSubCategory(strSubCategory);

			ucNext.Visible = true;
			_strSelectedCtg = strCategory;

			foreach (ToolStripItem item in tspCategory.Items)
			{
				ToolStripButton button = item as ToolStripButton;
				if (button != null)
					button.Checked = (strCategory == (string)button.Tag);
			}
		}

		/// <summary>設定画面のリンクからのカテゴリ変更</summary>
		private void SettingUC_CategoryChanged(object sender, CategoryChangeEventArgs objArgs)
		{
			ChangeCategory(objArgs.DestinationCategory, objArgs.DestinationSubCategory);

			SettingUC ucSetting = _hstCategory[objArgs.DestinationCategory] as SettingUC;
			if (ucSetting == null)
				return;

			SettingDetailUC ucDetail = ucSetting.GetSubCategory(objArgs.DestinationSubCategory);
			if (ucDetail == null)
				return;

			// 戻り先があれば遷移先に[戻る]ボタンを表示する
			if (objArgs.SourceCategory != null && objArgs.SourceSubCategory != null)
			{
				ucDetail.SetReturnCategory(objArgs.SourceCategory, objArgs.SourceSubCategory);
				ucDetail.ShowLinkReturnButton();
				ucDetail.KeepLinkReturnButtonVisible = true;
			}
		}

		/// <summary>ほかのページでフォルダの設定が変わった：フォルダデザインに伝える</summary>
		private void SettingUC_FolderInformationChanged(uint uintFolderType)
		{
			FolderDesignSettingUC ucFolderDesign = _hstCategory[CategoryType.FolderDesign.ToString()] as FolderDesignSettingUC;
			if (ucFolderDesign != null)
				ucFolderDesign.FolderInformationChange(uintFolderType);
		}

		private void tspCategory_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			string strCategory = e.ClickedItem.Tag as string;
			if (strCategory != null && strCategory != _strSelectedCtg)
				ChangeCategory(strCategory);
		}
		#endregion

		#region 適用
		private void OptionEdited()
		{
			btnApply.Enabled = true;
		}

		private bool CheckApply()
		{
			return btnApply.Enabled;
		}

		/// <summary>
		/// 作成済みのすべての設定画面を書き戻します。失敗した画面を表示して false を返します。
		/// </summary>
		private bool WriteBackAllOptions(bool writeBackDevice)
		{
			FolderDesignSettingUC ucFolderDesign = _hstCategory[CategoryType.FolderDesign.ToString()] as FolderDesignSettingUC;
			if (ucFolderDesign != null && !ucFolderDesign.CheckWriteFileOperationData())
				return false;

			foreach (CategoryType category in _categories)
			{
				if (category == CategoryType.Device && !writeBackDevice)
					continue;

				SettingUC ucSetting = _hstCategory[category.ToString()] as SettingUC;
				if (ucSetting != null && !ucSetting.WriteBackOptions())
				{
					ChangeCategory(category.ToString());
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 書き戻した設定を反映します：録音データの移動、キャッシュの反映、フォルダの作成・削除、
		/// 設定の再読み込み。
		/// </summary>
		private void ApplyOptions(bool isMoveDictations, bool writeBackDevice)
		{
			MoveDictations(isMoveDictations);

			_objOptionManager.ApplyCache();

			FolderDesignSettingUC ucFolderDesign = _hstCategory[CategoryType.FolderDesign.ToString()] as FolderDesignSettingUC;
			if (ucFolderDesign != null)
			{
				ucFolderDesign.WriteFileOperationData();
			}

			UtilDataManager.UpdateData();

			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			if (fileOperation != null)
				fileOperation.ApplyOptionSetting();

			if (ucFolderDesign != null)
			{
				ucFolderDesign.OnApply();
			}

			// デバイスのフォルダ設定をデバイスツリーに反映
			if (writeBackDevice && _hstCategory[CategoryType.Device.ToString()] != null
				&& changeDeviceFolderProperty != null && getTopDevice != null)
			{
				DSS.DeviceOperation.Device topDevice = getTopDevice();
				if (topDevice != null)
					changeDeviceFolderProperty(topDevice);
			}
		}

		/// <summary>デバイスの設定を書き込むかどうかをデバイスの画面に確認します</summary>
		private bool ConfirmDeviceUpdate()
		{
			DeviceSettingUC ucDevice = _hstCategory[CategoryType.Device.ToString()] as DeviceSettingUC;
			return (ucDevice == null) || ucDevice.ConfirmUpdate();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			bool isMoveDictations = showCopyMessage && ShowFolderChangeMessage() == DialogResult.Yes;
			bool writeBackDevice = ConfirmDeviceUpdate();

			if (!WriteBackAllOptions(writeBackDevice))
			{
				// 失敗した設定を直せるように閉じない
				this.DialogResult = DialogResult.None;
				return;
			}

			ApplyOptions(isMoveDictations, writeBackDevice);
			// 閉じるのは反映のあと（Mono はダイアログの結果が決まるとすぐにフォームを閉じ、キャッシュを捨てる）
			this.DialogResult = DialogResult.OK;
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			bool isMoveDictations = showCopyMessage && ShowFolderChangeMessage() == DialogResult.Yes;
			bool writeBackDevice = ConfirmDeviceUpdate();

			if (WriteBackAllOptions(writeBackDevice))
			{
				ApplyOptions(isMoveDictations, writeBackDevice);
				btnApply.Enabled = false;
				isApplied = true;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region フォルダパスの変更
		/// <summary>フォルダデザインでフォルダのパスが変わった</summary>
		private void ucFolderDesign_FolderPathChange(uint uintFolderType, uint uintFolderID, string strOldPath, string strNewPath)
		{
			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			if (fileOperation == null || strOldPath == strNewPath)
				return;

			// 登録済みならパスだけ更新
			bool found = false;
			for (int i = 0; i < _arrFolderPathInfos.Count; i++)
			{
				DictationMoveEventArgs.FolderPathInfo info = (DictationMoveEventArgs.FolderPathInfo)_arrFolderPathInfos[i];
				if ((uint)info.folder.FolderType == uintFolderType && (uint)info.folder.FolderID == uintFolderID)
				{
					info.canMove = !(folderChecker.IsNetwork(info.strSourceFolderPath) && !folderChecker.IsNetwork(strNewPath));
					info.strDestinationFolderPath = strNewPath;
					_arrFolderPathInfos[i] = info;
					found = true;
					break;
				}
			}

			if (!found)
			{
				FolderReference folderRef = null;
				fileOperation.GetFolderReferenceFromPath(out folderRef, strOldPath, true);
				if (folderRef != null)
				{
					DictationMoveEventArgs.FolderPathInfo info = new DictationMoveEventArgs.FolderPathInfo();
					info.canMove = !(folderChecker.IsNetwork(strOldPath) && !folderChecker.IsNetwork(strNewPath));
					info.folder = folderRef;
					info.strSourceFolderPath = strOldPath;
					info.strDestinationFolderPath = strNewPath;
					_arrFolderPathInfos.Add(info);
				}
			}

			// 移動できるフォルダがあれば確認する
			showCopyMessage = false;
			foreach (DictationMoveEventArgs.FolderPathInfo info in _arrFolderPathInfos)
			{
				if (info.canMove)
					showCopyMessage = true;
			}
		}

		/// <summary>録音データを新しいフォルダへ移動するかどうかを尋ねます</summary>
		private DialogResult ShowFolderChangeMessage()
		{
			StringBuilder message = new StringBuilder();
			message.Append(Glossary.GetString(2384));

			int count = 0;
			bool isFirst = true;
			foreach (DictationMoveEventArgs.FolderPathInfo info in _arrFolderPathInfos)
			{
				// 移動できないフォルダの名前を挙げる
				if (info.canMove || info.folder == null || info.folder.TargetName == null)
					continue;

				if (count >= cNUM_OF_FOLDER_NAME)
				{
					message.Append(Environment.NewLine);
					message.Append("    :");
					break;
				}
				if (isFirst)
				{
					message.Append(Environment.NewLine);
					message.Append(Glossary.GetString(2161));
					isFirst = false;
				}
				message.Append(Environment.NewLine + "  \\");
				message.Append(info.folder.TargetName.NameIs);
				count++;
			}

			return MessageBox.Show(message.ToString(), Glossary.GetString(1738), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>録音データを移動し、Adaptation待ちのフォルダの変更を通知します</summary>
		private void MoveDictations(bool isMoveDictations)
		{
			UtilDataManager.MoveDictations(isMoveDictations);

			foreach (DictationMoveEventArgs.FolderPathInfo info in _arrFolderPathInfos)
			{
				if (info.folder.FolderType == DSS.FileOperationLib.FolderType.AdaptationWaitingList && adaptationWaitingListFolderPath_Changed != null)
				{
					adaptationWaitingListFolderPath_Changed(isMoveDictations, info.strSourceFolderPath, info.strDestinationFolderPath);
				}
			}

			showCopyMessage = false;
			_arrFolderPathInfos.Clear();
		}
		#endregion

		#region 画面の表示と終了
		private void OptionBaseForm_Load(object sender, EventArgs e)
		{
			this.SuspendLayout();

			this.Text = Glossary.GetString((int)Glossary.ID.OPTION_DIALOG_TITLE);
			btnOK.Text = Glossary.GetString(3029);
			btnCancel.Text = Glossary.GetString(3030);
			btnApply.Text = Glossary.GetString(2057);
			btnApply.Enabled = false;

			foreach (CategoryType category in _categories)
			{
				ToolStripButton button = new ToolStripButton(GetCategoryText(category));
				button.Tag = category.ToString();
				tspCategory.Items.Add(button);
			}

			if (vrSettingLaunch && _categories.Contains(CategoryType.Workflow))
			{
				ChangeCategory(CategoryType.Workflow.ToString(), WorkflowSettingUC.SubCategoryType.RealTimeVR.ToString());
			}
			else if (_categories.Count > 0)
			{
				ChangeCategory(_categories[0].ToString());
			}

			this.ResumeLayout();
		}

		private void OptionBaseForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// 反映していない編集は捨てる
			_objOptionManager.DeleteCache();

			DeviceSettingUC ucDevice = _hstCategory[CategoryType.Device.ToString()] as DeviceSettingUC;
			if (ucDevice != null)
				ucDevice.CloseProcessing();

			RefreshFolders();

			foreach (SettingUC ucSetting in _hstCategory.Values)
			{
				if (ucSetting != null)
					ucSetting.Dispose();
			}
			_hstCategory.Clear();
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		private System.ComponentModel.IContainer components = null;
		private ToolStrip tspCategory;
		private Panel pnlCategory;
		private Panel pnlButton;
		private Label lblBorder;
		protected Button btnOK;
		protected Button btnCancel;
		protected Button btnApply;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tspCategory = new ToolStrip();
			this.pnlCategory = new Panel();
			this.pnlButton = new Panel();
			this.lblBorder = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnApply = new Button();
			this.pnlButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// tspCategory
			// 
			this.tspCategory.Dock = DockStyle.Top;
			this.tspCategory.GripStyle = ToolStripGripStyle.Hidden;
			this.tspCategory.Name = "tspCategory";
			this.tspCategory.TabIndex = 0;
			this.tspCategory.ItemClicked += new ToolStripItemClickedEventHandler(this.tspCategory_ItemClicked);
			// 
			// pnlCategory
			// 
			this.pnlCategory.Dock = DockStyle.Fill;
			this.pnlCategory.Name = "pnlCategory";
			this.pnlCategory.TabIndex = 1;
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add(this.lblBorder);
			this.pnlButton.Controls.Add(this.btnApply);
			this.pnlButton.Controls.Add(this.btnCancel);
			this.pnlButton.Controls.Add(this.btnOK);
			this.pnlButton.Dock = DockStyle.Bottom;
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new Size(894, 52);
			this.pnlButton.TabIndex = 2;
			// 
			// lblBorder
			// 
			this.lblBorder.BorderStyle = BorderStyle.Fixed3D;
			this.lblBorder.Dock = DockStyle.Top;
			this.lblBorder.Name = "lblBorder";
			this.lblBorder.Size = new Size(894, 3);
			// 
			// btnOK
			// 
			this.btnOK.Location = new Point(601, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(90, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(697, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(90, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Location = new Point(793, 12);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new Size(90, 28);
			this.btnApply.TabIndex = 3;
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			// 
			// OptionBaseForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(894, 640);
			this.Controls.Add(this.pnlCategory);
			this.Controls.Add(this.pnlButton);
			this.Controls.Add(this.tspCategory);
			this.Name = "OptionBaseForm";
			this.FormClosed += new FormClosedEventHandler(this.OptionBaseForm_FormClosed);
			this.Load += new EventHandler(this.OptionBaseForm_Load);
			this.pnlButton.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
