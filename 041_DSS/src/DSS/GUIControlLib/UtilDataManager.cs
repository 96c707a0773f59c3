/*
 * Holds one process-wide set of option settings for a single module, dictation or transcription,
 * on top of an OptionManager that it creates and initialises. The constructor loads the option
 * objects first and then the user window data, and that second step builds the per-list column
 * tables in the order of DmViewListItems or TmViewListItems. CreateInstance must run before
 * GetInstance, UpdateData or MoveDictations, because all three go through the static instance.
 * GetListViewItems maps a file-operation folder type to one of those tables, and two static events
 * tell listeners that options changed or that dictations must move. Dispose reconciles the
 * auto-start registry value with the options, then saves and terminates the manager.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using OptionManagement;
using DSS.CommonGUILib;
using DSS.GUIResourceLib;

#endregion

namespace DSS.GUIControlLib {
	/// <summary>
	/// UtilDataManager is a class for managing input of Options module.
	/// </summary>
	public class UtilDataManager : IDisposable {

		#region private member
		/// <summary>
		/// The single instance. CreateInstance sets it and Dispose clears it, so GetInstance
		/// returns null before creation and after disposal.
		/// </summary>
		private static UtilDataManager _onlyOneInstance = null;
		/// <summary>
		/// Backs NeedToShowVRToolbar. The shown code never reads it anywhere else.
		/// </summary>
		private bool needToShowVRToolbar;

		/// <summary>Option Manager</summary>
		private OptionManager _objOptionManager = null;
		/// <summary>Module Type</summary>
		private ModuleType _enumModuleType;

		/// <summary>
		/// Window and user settings read from the user file by GetUserFileData. WriteOptionData
		/// writes the main window, other settings and text correction window back; the remaining
		/// ones change only through their properties.
		/// </summary>
		private UsrWcMainWindow _objUsrWcMainWindow = null;
        private UsrWcTextCorrectionWindow _objUsrWcTextCorrectionWindow = null;
        private UsrWcVREditor _objUsrWcVREditor = null;
        private UsrWcDirectrecordingWindow _objUsrWcDirectrecordingWindow = null;
        private UsrWcPlaybackControlWindow _objUsrWcPlaybackControlWindow = null;
        private UsrWcTranscribeBar _objUsrWcTranscribeBar = null;
        private UsrOtherSettings _objUsrOtherSettings = null;

        /// <summary>リストビュー表示のデータ(マスター情報及び自分のフォルダ分）</summary>
        private Hashtable[] _listViewDatas;
        /// <summary>
        /// Kept parallel to _listViewDatas: entry i is the view whose cntItems became
        /// _listViewDatas[i]. GetUsrMainWindowListViews depends on this pairing of positions.
        /// </summary>
        private UsrWcMainWindowListView[] _listViews;
        /// <summary>XMLのデータを保持します。</summary>
		private UsrWcDictationListViewProperty _objUsrWcDictationListViewProperty = null;

		/// <summary>
		/// Workflow settings. Import, download and hands-free recording are loaded by
		/// GetOptionSettingData; the others stay null until assigned through their properties.
		/// </summary>
		private CfgWfGeneral _objCfgWfGeneral = null;
		private CfgWfHandsFreeRecording _objCfgWfHandsFreeRecording = null;
		private CfgWfWorktype _objCfgWfWorktype = null;
		private CfgWfImport _objCfgWfImport = null;
        private CfgWfDownload _objCfgWfDownload = null;
		private CfgWfAdvancedDownload _objCfgWfAdvancedDownload = null;
		private CfgWfAuthor _objCfgWfAuthor = null;

		/// <summary>
		/// User settings filled by GetOptionSettingData, and filled again on each UpdateData.
		/// </summary>
		private CfgUsGeneral _objCfgUsGeneral = null;
		private CfgUsKeyboard _objCfgUsKeyboard = null;
		private CfgUsPlaybackControl _objCfgUsPlaybackControl = null;
		private CfgUsTranscribeBar _objCfgUsTranscribeBar = null;

		/// <summary>
		/// Device settings cached for the static modelName. GetCfgDevice reuses this object while
		/// the normalised model name stays the same.
		/// </summary>
		private CfgDvDevice _objCfgDvDevice = null;

		/// <summary>
		/// Maintenance, status and mail address settings, also filled by GetOptionSettingData.
		/// SetApplicationStatus writes the status object back to the manager.
		/// </summary>
		private CfgMnSoftwareUpdate _objCfgMnSoftwareUpdate = null;
		private CfgMnViewableOptions _objCfgMnViewableOptions = null;
		private CfgApplicationStatus _objCfgApplicationStatus = null;
		private CfgMfPopSmtpAddress _objCfgMfPopSmtpAddress = null;

        /// <summary>
        /// Model names compared against the argument of GetCfgDevice before its cache lookup.
        /// </summary>
        private const string cDS5000 = "DS-5000";
        private const string cDS5000ID = "DS5000ID";
        private const string cDS50 = "DS-50";
        private const string cDS40 = "DS-40";
        private const string cDS30 = "DS-30";
        private const string cDS20 = "DS-20";
        private const string cDS2 = "DS-2";
        private const string cWS320M = "WS-320M";
        private const string cWS310M = "WS-310M";
        private const string cWS300M = "WS-300M";
        private const string cWS331M = "WS-331M";
        private const string cWS321M = "WS-321M";
        private const string cWS311M = "WS-311M";
        private const string cWS210S = "WS-210S";
        private const string cWS110 = "WS-110";
        private const string cWS200S = "WS-200S";
        private const string cWS100 = "WS-100";
        private const string cRS28 = "RS-28";
        private const string cRS27 = "RS-27";

        /// <summary>
        /// Folder design settings, assigned and read only through ConfigureFolderDesign.
        /// </summary>
        private CfgFdFolderDesign _objCfgFdFolderDesign = null;

        private const string cstrCnvFormat = "yyyy'/'MM'/'dd' 'HH':'mm':'ss";

		/// <summary>
		/// Index of each dictation-module list in _listViews and _listViewDatas. The values must
		/// match the order of the array built in GetUserFileData, because GetListViewItems casts
		/// them straight to array indexes.
		/// </summary>
		private enum DmViewListItems {
			DownloadTray			= 0,
			RecordingFolder			= 1,
			Outbox					= 2,
			SentItems				= 3,
			Finished				= 4,
			Backup					= 5,
			RecycleBox				= 6,
			DocumentTray			= 7,
			SpeechRecognitionQueue  = 8,
			SpeechRecognitionFinished = 9,
            Adaptation              = 10,
            AdaptationWaitingList   = 11
		}

		/// <summary>
		/// Same role for the transcription module. AdaptationForwarded gives it 13 names, so this
		/// enum also sizes the fallback array when no main window settings were loaded.
		/// </summary>
		private enum TmViewListItems {
			DownloadTray			= 0,
			Inbox					= 1,
			OutboxForwarded			= 2,
			Finished				= 3,
			Backup					= 4,
			RecycleBox				= 5,
			DocumentTray			= 6,
			OutboxSentItems			= 7,
			SpeechRecognitionQueue	= 8,
			SpeechRecognitionFinished = 9,
            Adaptation              = 10,
            AdaptationWaitingList   = 11,
            AdaptationForwarded     = 12
		}

		/// <summary>オプション設定データの変更時に呼ばれます。</summary>
		public static event System.EventHandler OptionDataUpdated = null;
		/// <summary>Dictationファイルの移動時に呼ばれます。</summary>
		public static event DictationMoveEventHandler DgtDictationMoveEventHandler = null;

		#endregion

		#region public property

		/// <summary>
		/// Simple flag with no side effects; setting it changes nothing else in this class.
		/// </summary>
		public bool NeedToShowVRToolbar
		{
			get { return needToShowVRToolbar; }
			set { needToShowVRToolbar = value; }
		}


		/// <summary>Option Manager</summary>
		public OptionManager OptionManager{ get{ return _objOptionManager; } }
		/// <summary>Module Type</summary>
		public ModuleType ModuleType { get { return _enumModuleType; } }

		#region folder settings of the folder property page
		// The settings of the download tray, folders A to G and the custom folders, read from and
		// written to the option manager's profile under the module's folder type (DM or TM).
		private CfgFdFolder GetCfgFolder(OptionManagement.FolderType dictationType, OptionManagement.FolderType transcriptionType)
		{
			// Stays null when there is no option manager or when the manager has no folder of that
			// type.
			CfgFdFolder folder = null;
			if (_objOptionManager != null)
			{
				// A Dictation module asks for the plain type and any other module for the SR type.
				// For folder A, a dictation module reads FolderFolderA and a transcription module
				// reads FolderFolderASR; the enum value goes to the manager as a uint.
				uint type = (uint)((_enumModuleType == ModuleType.Dictation) ? dictationType : transcriptionType);
				_objOptionManager.GetCfgFdFolder(type, out folder);
			}
			return folder;
		}

		private void SetCfgFolder(CfgFdFolder folder)
		{
			// A missing manager or a null folder is ignored. The folder is stored under the type
			// it carries, not under a type chosen here.
			if (_objOptionManager != null && folder != null)
			{
				_objOptionManager.SetCfgFdFolder(folder);
			}
		}

		/// <summary>
		/// Each folder property reads through GetCfgFolder with its own pair of types and writes
		/// through SetCfgFolder. Assigning a folder of another type to this property therefore
		/// stores it under that other type.
		/// </summary>
		public CfgFdFolder CfgFolderDownLoadTray
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderDownloadTray, OptionManagement.FolderType.FolderDownloadTraySR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderA
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderA, OptionManagement.FolderType.FolderFolderASR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderB
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderB, OptionManagement.FolderType.FolderFolderBSR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderC
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderC, OptionManagement.FolderType.FolderFolderCSR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderD
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderD, OptionManagement.FolderType.FolderFolderDSR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderE
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderE, OptionManagement.FolderType.FolderFolderESR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderF
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderF, OptionManagement.FolderType.FolderFolderFSR); }
			set { SetCfgFolder(value); }
		}
		public CfgFdFolder CfgFolderFolderG
		{
			get { return GetCfgFolder(OptionManagement.FolderType.FolderFolderG, OptionManagement.FolderType.FolderFolderGSR); }
			set { SetCfgFolder(value); }
		}

		/// <summary>The custom folders' settings (CfgFdFolder each); set: each is stored under its type.</summary>
		public ArrayList CfgFolderCustomFolderList
		{
			get
			{
				ArrayList list = null;
				if (_objOptionManager != null)
				{
					_objOptionManager.GetCfgFdCustomFolderList(out list);
				}
				// Never returns null: an empty list is returned when there is no manager or the
				// manager gives none.
				return list ?? new ArrayList();
			}
			set
			{
				// A null list is ignored. Items that are not CfgFdFolder turn into null through
				// the as cast, and SetCfgFolder skips them.
				if (value == null)
				{
					return;
				}
				foreach (object folder in value)
				{
					SetCfgFolder(folder as CfgFdFolder);
				}
			}
		}

		public int CfgFolderCustomFolderCount
		{
			// Zero when no manager exists, so callers can loop on the count without a null check.
			get { return (_objOptionManager == null) ? 0 : _objOptionManager.GetCfgFdCustomFolderCount(); }
		}
		#endregion

        public IOptionManager AppropriateOptionManager
        {
            get
            {
                // Prefers the manager's cached manager. The direct manager is used when the cache
                // is absent or its uiModelType is 0. _objOptionManager is dereferenced with no
                // null check, so the instance must have been initialised.
                IOptionManager iManager = _objOptionManager.cacheOptionManager;
                if ((iManager == null) || (iManager.uiModelType == 0))
                {
                    iManager = _objOptionManager; // DSS1の場合や前回保存にいない場合はmanagerからGetする
                }
                return iManager;
            }
        }

        /// <summary>
        /// Plain accessors over the fields filled by GetUserFileData. Replacing one here changes
        /// what WriteOptionData later saves.
        /// </summary>
        public UsrWcMainWindow UserMainWindow
        {
            get { return _objUsrWcMainWindow; }
            set { _objUsrWcMainWindow = value; }
        }

        public UsrWcDirectrecordingWindow UsrDirectrecordingWindow
        {
            get { return _objUsrWcDirectrecordingWindow; }
            set { _objUsrWcDirectrecordingWindow = value; }
        }

        public UsrWcTextCorrectionWindow UserTextCorrectionWindow
        {
            get { return _objUsrWcTextCorrectionWindow; }
            set { _objUsrWcTextCorrectionWindow = value; }
        }

        public UsrWcPlaybackControlWindow UsrPlaybackControlWindow
        {
            get { return _objUsrWcPlaybackControlWindow; }
            set { _objUsrWcPlaybackControlWindow = value; }
        }

        public UsrWcTranscribeBar UserTranscribeBar
        {
            get { return _objUsrWcTranscribeBar; }
            set { _objUsrWcTranscribeBar = value; }
        }

        public UsrOtherSettings UserOtherSettings
        {
            get { return _objUsrOtherSettings; }
            set { _objUsrOtherSettings = value; }
        }

        /// <summary>XMLのデータを保持するオブジェクトを返します。</summary>
        /// <returns>XMLのデータ</returns>
        public UsrWcDictationListViewProperty UsrDictationListViewProperty
        {
            get { return _objUsrWcDictationListViewProperty; }
            set { _objUsrWcDictationListViewProperty = value; }
        }
        public UsrWcVREditor UserVREditor
        {
            get { return _objUsrWcVREditor; }
            set { _objUsrWcVREditor = value; }
        }
        public CfgWfGeneral ConfigureGeneral
        {
            get { return _objCfgWfGeneral; }
            set { _objCfgWfGeneral = value; }
        }
        public CfgWfWorktype CfgWorktype
        {
            get { return _objCfgWfWorktype; }
            set { _objCfgWfWorktype = value; }
        }
        public CfgWfImport CfgImport
        {
            get { return _objCfgWfImport; }
            set { _objCfgWfImport = value; }
        }
        public CfgWfDownload CfgDownload
        {
            get { return _objCfgWfDownload; }
            set { _objCfgWfDownload = value; }
        }
        public CfgWfAdvancedDownload CfgAdvancedDownload
        {
            get { return _objCfgWfAdvancedDownload; }
            set { _objCfgWfAdvancedDownload = value; }
        }
        public CfgWfAuthor CfgAuthor
        {
            get { return _objCfgWfAuthor; }
            set { _objCfgWfAuthor = value; }
        }

        public CfgFdFolderDesign ConfigureFolderDesign
        {
            get { return _objCfgFdFolderDesign; }
            set { _objCfgFdFolderDesign = value; }
        }

        public CfgUsGeneral CfgGeneral
        {
            get { return _objCfgUsGeneral; }
            set { _objCfgUsGeneral = value; }
        }
        public CfgUsKeyboard CfgKeyboard
        {
            get { return _objCfgUsKeyboard; }
            set { _objCfgUsKeyboard = value; }
        }
        public CfgUsPlaybackControl CfgPlaybackControl
        {
            get { return _objCfgUsPlaybackControl; }
            set { _objCfgUsPlaybackControl = value; }
        }
        public CfgUsTranscribeBar CfgTranscribeBar
        {
            get { return _objCfgUsTranscribeBar; }
            set { _objCfgUsTranscribeBar = value; }
        }

        /// <summary>
        /// Read-only views of objects loaded by GetOptionSettingData. A later UpdateData reassigns
        /// these fields from the manager.
        /// </summary>
        public CfgMnSoftwareUpdate CfgSoftwareUpdate
        {
            get { return _objCfgMnSoftwareUpdate; }
        }

        public CfgMnViewableOptions CfgMnViewableOptions
        {
            get { return _objCfgMnViewableOptions; }
        }

        public CfgApplicationStatus CfgApplicationStatus
        {
            get { return _objCfgApplicationStatus; }
        }

        /// <summary>E-mailのアドレス帳</summary>
        public CfgMfPopSmtpAddress CfgPopSmtpAddress
        {
            get { return _objCfgMfPopSmtpAddress; }
            set { _objCfgMfPopSmtpAddress = value; }
        }

        /// <summary>E-mailのプロファイルの一覧（オプションから読み直す）</summary>
        public ArrayList CfgMfEmailProfileList
        {
            get
            {
                ArrayList list = null;
                ((IOptionManager)_objOptionManager).GetCfgMfEmailProfileList(out list);
                // Returns an empty list rather than null, so callers can enumerate it directly.
                return list ?? new ArrayList();
            }
        }

        /// <summary>録音バーの設定（オプションから読み直す）</summary>
        public CfgUsRecordingBar CfgRecordingBar
        {
            get
            {
                CfgUsRecordingBar cfg = null;
                ((IOptionManager)_objOptionManager).GetCfgUsRecordingBar(out cfg);
                // May be null when the manager has no recording bar settings; unlike the list
                // properties, no default is made here.
                return cfg;
            }
        }

        /// <summary>ダイレクトレコーディングの設定（オプションから読み直す）</summary>
        public CfgWfDirectRecording CfgDirectRecording
        {
            get
            {
                CfgWfDirectRecording cfg = null;
                ((IOptionManager)_objOptionManager).GetCfgWfDirectRecording(out cfg);
                // Fetched from the manager on every read and not cached in a field, so it can also
                // be null.
                return cfg;
            }
        }

        /// <summary>FTPのプロファイルの一覧（オプションから読み直す）</summary>
        public ArrayList CfgMfFTPProfileList
        {
            get
            {
                ArrayList list = null;
                ((IOptionManager)_objOptionManager).GetCfgMfFTPProfileList(out list);
                // Like CfgMfEmailProfileList, an empty list stands in for a missing one.
                return list ?? new ArrayList();
            }
        }
        #endregion

        /// <summary>
		/// Constructor
		/// </summary>
		private UtilDataManager(ModuleType enumModuleType, bool throwexception, bool useSCP) {

			// Private, so instances come only from CreateInstance, which builds at most one.
			InitializeHelper(enumModuleType, throwexception, useSCP);
			
		}

        /// <summary>処理をいろんな所から流用するのでヘルパーメソッド化</summary>
        /// <param name="enumModuleType"></param>
        /// <param name="throwexception"></param>
        /// <param name="useSCP"></param>
        private void InitializeHelper(ModuleType enumModuleType, bool throwexception, bool useSCP)
        {
            // Builds a new manager on every call. Initialize must run before the two loaders
            // below, since both query the manager.
            _objOptionManager = new OptionManager();
            _enumModuleType = enumModuleType;
            // The module type is stored before Initialize, so GetUserFileData, which runs later,
            // picks the DM or TM set of lists from it.
            _objOptionManager.Initialize(enumModuleType, useSCP);

            //フォルダリストの生成
            GetOptionSettingData();
            //マスターファイル読み込み
            GetUserFileData();
            //　クラスを作成しなおしたので更新
            if (_objUsrOtherSettings != null) { UsrOtherData.UsrOtherSettings = _objUsrOtherSettings; }

        }

        /// <summary>オプションファイルからオプションデータを取得します
        /// </summary>
        private void GetOptionSettingData()
        {
            ((IOptionManager)OptionManager).GetCfgUsKeyboard( out _objCfgUsKeyboard );
            ((IOptionManager)OptionManager).GetCfgWfHandsFreeRecording( out _objCfgWfHandsFreeRecording );
            ((IOptionManager)OptionManager).GetCfgUsPlaybackControl( out _objCfgUsPlaybackControl );
            ((IOptionManager)OptionManager).GetCfgUsGeneral( out _objCfgUsGeneral );
            ((IOptionManager)OptionManager).GetCfgUsTranscribeBar( out _objCfgUsTranscribeBar );
            ((IOptionManager)OptionManager).GetCfgWfImport( out _objCfgWfImport );
            ((IOptionManager)OptionManager).GetCfgApplicationStatus(out _objCfgApplicationStatus);           
            ((IOptionManager)OptionManager).GetCfgMnSoftwareUpdate( out _objCfgMnSoftwareUpdate );
            ((IOptionManager)OptionManager).GetCfgMnViewableOptions( out _objCfgMnViewableOptions );
            ((IOptionManager)OptionManager).GetCfgWfDownload( out _objCfgWfDownload );
            ((IOptionManager)OptionManager).GetCfgMfPopSmtpAddress( out _objCfgMfPopSmtpAddress );
        }

		/// <summary>
		/// The default names of the folders are the engine's, given in the language of the
		/// options when it lists them: nothing is kept to update here.
		/// </summary>
		public void UpdateFolderDefaultName() {
		}

		/// <summary>
		/// オプションのXML書込み失敗時に表示するメッセージボックス
		/// </summary>
		/// <returns></returns>
		public bool ShowInfIfThereis() {
			// Stays empty unless a failure is found; it fills the placeholder of the message
			// format.
			string strCustomMessageParts = string.Empty;
			int iMessageCD = 0;

			// The user profile status is checked first. The preference status is checked only when
			// the profile status needs no message, so at most one box is shown. If the profile is
			// corrupt and the preference file missing, only code 2213 is shown, with the profile
			// path.
			switch(_objOptionManager.OpenUserProfileStatus) {
				case OpenProfileStatusCode.FileNonExistence:
					iMessageCD = 2211;
					break;
				case OpenProfileStatusCode.FileNonPermission:
					iMessageCD = 2212;
					break;
				case OpenProfileStatusCode.FileCorrupt:
					iMessageCD = 2213;
					break;
				default:
					break;
			}

			if(iMessageCD != 0) {
				// The path of the file that failed is taken from the manager field matching the
				// status that was checked.
				strCustomMessageParts = _objOptionManager.strProfileErrorPath;
			}

			if(iMessageCD == 0) {
				switch(_objOptionManager.OpenUserPreferenceStatus) {
					case OpenProfileStatusCode.FileNonExistence:
						iMessageCD = 2211;
						break;
					case OpenProfileStatusCode.FileNonPermission:
						iMessageCD = 2212;
						break;
					case OpenProfileStatusCode.FileCorrupt:
						iMessageCD = 2213;
						break;
					default:
						break;
				}

				if(iMessageCD != 0) {
					strCustomMessageParts = _objOptionManager.strPreferenceErrorPath;
				}
			}

			if(iMessageCD != 0) {
				Glossary.GetString(iMessageCD);
				// The message code selects the format string and code 2001 the caption. Returning
				// true tells the caller a warning was shown.
				MessageBox.Show(string.Format(Glossary.GetString(iMessageCD), strCustomMessageParts), Glossary.GetString(2001), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}

			return false;
		}

		/// <summary>
		/// マイドキュメントからXMLを取ってきて、画面に反映させます。
		/// </summary>
		private void GetUserFileData() {
			// The main window must be loaded before the list tables are built below, since they
			// are taken from its view settings.
			_objOptionManager.GetUsrWcTextCorrectionWindow(out _objUsrWcTextCorrectionWindow);
            _objOptionManager.GetUsrWcMainWindow(out _objUsrWcMainWindow);
            _objOptionManager.GetUsrWcTranscribeBar(out _objUsrWcTranscribeBar);
            _objOptionManager.GetUsrOtherSettings(out _objUsrOtherSettings);
            _objOptionManager.GetUsrWcDirectrecordingWindow(out _objUsrWcDirectrecordingWindow);
            _objOptionManager.GetUsrWcPlaybackControlWindow(out _objUsrWcPlaybackControlWindow);

            if (_objUsrWcMainWindow != null) {
                // When no main window was loaded, the list view property keeps its previous value.
                _objUsrWcDictationListViewProperty = _objUsrWcMainWindow.clsDicListViewProperty;
            }

            // Each list's view and column settings, in the order of DmViewListItems/TmViewListItems
            // (an empty table where the settings have none).
            UsrWcMainWindow main = _objUsrWcMainWindow;
            // With no main window, the array holds 13 nulls, the length of TmViewListItems, so
            // every index that GetListViewItems produces stays in range for either module. DM gets
            // 12 views in DmViewListItems order and TM 13 in TmViewListItems order.
            UsrWcMainWindowListView[] views = (main == null) ? new UsrWcMainWindowListView[Enum.GetNames(typeof(TmViewListItems)).Length]
                : (_enumModuleType == ModuleType.typeDM) ? new UsrWcMainWindowListView[] { main.clsLvDMDownloadTray, main.clsLvDMRecordingFolder,
                    main.clsLvDMOutbox, main.clsLvDMSentItems, main.clsLvDMFinished, main.clsLvDMBackup, main.clsLvDMRecycleBox, main.clsLvDMDocumentTray,
                    main.clsLvDMSpeechRecognitionQueue, main.clsLvDMSpeechRecognitionFinished, main.clsLvDMAdaptation, main.clsLvDMAdaptationWaitingList }
                : new UsrWcMainWindowListView[] { main.clsLvTMDownloadTray, main.clsLvTMInbox, main.clsLvTMOutboxForwarded, main.clsLvTMFinished,
                    main.clsLvTMBackup, main.clsLvTMRecycleBox, main.clsLvTMDocumentTray, main.clsLvTMOutboxSentItems, main.clsLvTMSpeechRecognitionQueue,
                    main.clsLvTMSpeechRecognitionFinished, main.clsLvTMAdaptation, main.clsLvTMAdaptationWaitingList, main.clsLvTMAdaptationFwd };
            _listViews = views;
            // One table per view, at the same index as in _listViews.
            _listViewDatas = new Hashtable[views.Length];
            for (int i = 0; i < views.Length; i++) {
                // A view with no settings gets a fresh empty table, so no entry of _listViewDatas
                // is null.
                _listViewDatas[i] = (views[i] != null) ? views[i].cntItems : new Hashtable();
            }
		}

		/// <summary>
		/// オプション設定データが変更された時の処理メソッド
		/// </summary>
		public static void UpdateData() {
			// Needs CreateInstance to have run, otherwise GetInstance returns null. Clearing
			// modelName afterwards makes the next GetCfgDevice fetch the device settings again
			// instead of using its cache.
			GetInstance().GetOptionSettingData();
            // 設定変更したら機種情報更新
            modelName = "";

			// The event is raised with null sender and null arguments, and only when there are
			// subscribers; the log line is written only in that case too.
			if (OptionDataUpdated != null) {
				Log.Output(Log.LogType.Info, "AppCoreModule", "UpdateData", "XMLのデータが更新された。イベントを発生させる。");
				OptionDataUpdated(null, null);
			}
		}

		/// <summary>
		/// Dictationファイルの保存場所が変更された時の処理メソッド
		/// </summary>
		/// <param name="isMove"></param>
		public static void MoveDictations(bool isMove) {
			// The arguments are built even when nobody listens. The handler gets the singleton as
			// sender and isMove in e.Move.
			MoveEventArgs e = new MoveEventArgs();
			e.Move = isMove;
			if (DgtDictationMoveEventHandler != null) {
				Log.Output(Log.LogType.Info, "UtilDataManager", "MoveDictations", "Dictationファイルの移動を行う");
				DgtDictationMoveEventHandler(GetInstance(), e);
			}
		}

		/// <summary>
		/// Applicationの状態を保存場所が変更された時の処理メソッド
		/// </summary>
		public void SetApplicationStatus() {
			// Writes back the held status object as it is. Callers change its fields through
			// CfgApplicationStatus first.
			OptionManager.SetCfgApplicationStatus(_objCfgApplicationStatus);
		}

		/// <summary>プロパティ情報のHashtable取得を行います。</summary>
		/// <returns>プロパティ情報のHashtable</returns>
		public Hashtable GetPropertyOptionData() {
			// Index 1 is RecordingFolder for a dictation module and Inbox for a transcription
			// module.
			return _listViewDatas[1];
		}

		/// <summary>
		/// 各フォルダでのカラムを取得する。
		/// </summary>
		/// <returns>カラムコレクション</returns>
		/// <summary>
		/// The list view settings (columns, sort) of a folder type's list; null when the profile
		/// has none.
		/// </summary>
		public UsrWcMainWindowListView GetUsrMainWindowListViews(DSS.FileOperationLib.FolderType type) {
			// The table is looked up again in _listViewDatas by identity to find its index, and
			// the view at that index is returned. A table made empty because its view was null
			// leads back to that null view, so the result is null too.
			Hashtable items = GetListViewItems(type);
			int index = Array.IndexOf(_listViewDatas, items);
			return (items == null || index < 0) ? null : _listViews[index];
		}

		public Hashtable GetListViewItems(DSS.FileOperationLib.FolderType type) {
			// Always replaced in both branches below; the initial value is never returned.
			Hashtable target = _listViewDatas[0];
			// Any module type other than typeDM takes the transcription mapping.
			if(_enumModuleType == ModuleType.typeDM) {
				// Folder types not named in the switch keep this default. For a dictation module,
				// RecordingTray maps to index 1, while the transcription branch sends
				// RecordingTray to index 0.
				DmViewListItems item = DmViewListItems.DownloadTray;
				switch(type) {
					case DSS.FileOperationLib.FolderType.DownloadTray:
					case DSS.FileOperationLib.FolderType.IncludeInbox:
					case DSS.FileOperationLib.FolderType.IncludeInboxForwarded:
					case DSS.FileOperationLib.FolderType.MasterInbox:
					case DSS.FileOperationLib.FolderType.MasterForwarded:
					case DSS.FileOperationLib.FolderType.OtherInbox:
					case DSS.FileOperationLib.FolderType.OtherForwarded:
					case DSS.FileOperationLib.FolderType.Recycle:
					case DSS.FileOperationLib.FolderType.Work:
					case DSS.FileOperationLib.FolderType.WpDownloadTray:
					case DSS.FileOperationLib.FolderType.WpSentItems:
                    case DSS.FileOperationLib.FolderType.MasterSpRecognized:
                    case DSS.FileOperationLib.FolderType.DistributeList:
					case DSS.FileOperationLib.FolderType.DictationInbox:
					case DSS.FileOperationLib.FolderType.WorkDownloadTray:
						item = DmViewListItems.DownloadTray;
						break;
					case DSS.FileOperationLib.FolderType.RecordingTray:
						item = DmViewListItems.RecordingFolder;
						break;
					case DSS.FileOperationLib.FolderType.WorkForwarded:
					case DSS.FileOperationLib.FolderType.Forwarded:
                    case DSS.FileOperationLib.FolderType.MasterDistributionList:
					case DSS.FileOperationLib.FolderType.WorkOutbox:
					case DSS.FileOperationLib.FolderType.WpOnline:
                        item = DmViewListItems.Outbox;
						break;
					case DSS.FileOperationLib.FolderType.Finished:
						item = DmViewListItems.Finished;
						break;
					case DSS.FileOperationLib.FolderType.Backup:
						item = DmViewListItems.Backup;
						break;
					case DSS.FileOperationLib.FolderType.RecycleBox:
						item = DmViewListItems.RecycleBox;
						break;
					case DSS.FileOperationLib.FolderType.OtherDocumentTray:
					case DSS.FileOperationLib.FolderType.MasterDocumentTray:
						item = DmViewListItems.DocumentTray;
						break;
					case DSS.FileOperationLib.FolderType.WpOutbox:
						item = DmViewListItems.SentItems;
						break;
                    case DSS.FileOperationLib.FolderType.SpeechRecognitionQueue:
						item = DmViewListItems.SpeechRecognitionQueue;
						break;
                    case DSS.FileOperationLib.FolderType.SpeechRecognitionFinished:
						item = DmViewListItems.SpeechRecognitionFinished;
						break;
                    case DSS.FileOperationLib.FolderType.Adaptation:
                        item = DmViewListItems.Adaptation;
                        break;
                    case DSS.FileOperationLib.FolderType.AdaptationWaitingList:
                        item = DmViewListItems.AdaptationWaitingList;
                        break;

				}
				// Enum value used directly as the array index. Reordering either the enum or the
				// array in GetUserFileData breaks the mapping.
				target = _listViewDatas[(int)item];
			}
			else {
				// Differences from the dictation mapping: DictationInbox goes to Inbox,
				// WorkDownloadTray joins OutboxForwarded, WpOnline, WorkOutbox and WpSentItems
				// share OutboxSentItems, and AdaptationForwarded exists only here.
				TmViewListItems item = TmViewListItems.DownloadTray;
				switch(type) {
					case DSS.FileOperationLib.FolderType.DownloadTray:
					case DSS.FileOperationLib.FolderType.IncludeInbox:
					case DSS.FileOperationLib.FolderType.IncludeInboxForwarded:
					case DSS.FileOperationLib.FolderType.MasterInbox:
					case DSS.FileOperationLib.FolderType.MasterForwarded:
					case DSS.FileOperationLib.FolderType.OtherInbox:
					case DSS.FileOperationLib.FolderType.OtherForwarded:
					case DSS.FileOperationLib.FolderType.Recycle:
					case DSS.FileOperationLib.FolderType.Work:
					case DSS.FileOperationLib.FolderType.RecordingTray:
					case DSS.FileOperationLib.FolderType.WpDownloadTray:
                    case DSS.FileOperationLib.FolderType.MasterSpRecognized:
                    case DSS.FileOperationLib.FolderType.DistributeList:
						item = TmViewListItems.DownloadTray;
						break;
					case DSS.FileOperationLib.FolderType.DictationInbox:
						item = TmViewListItems.Inbox;
						break;
					case DSS.FileOperationLib.FolderType.WorkDownloadTray:
					case DSS.FileOperationLib.FolderType.WorkForwarded:
					case DSS.FileOperationLib.FolderType.Forwarded:
                    case DSS.FileOperationLib.FolderType.MasterDistributionList:
                        item = TmViewListItems.OutboxForwarded;
						break;
					case DSS.FileOperationLib.FolderType.Finished:
						item = TmViewListItems.Finished;
						break;
					case DSS.FileOperationLib.FolderType.Backup:
						item = TmViewListItems.Backup;
						break;
					case DSS.FileOperationLib.FolderType.RecycleBox:
						item = TmViewListItems.RecycleBox;
						break;
					case DSS.FileOperationLib.FolderType.MasterDocumentTray:
					case DSS.FileOperationLib.FolderType.OtherDocumentTray:
						item = TmViewListItems.DocumentTray;
						break;
					case DSS.FileOperationLib.FolderType.WpOutbox:
					case DSS.FileOperationLib.FolderType.WpOnline:
					case DSS.FileOperationLib.FolderType.WorkOutbox:
					case DSS.FileOperationLib.FolderType.WpSentItems:
						item = TmViewListItems.OutboxSentItems;
						break;
                    case DSS.FileOperationLib.FolderType.SpeechRecognitionQueue:
						item = TmViewListItems.SpeechRecognitionQueue;
						break;
                    case DSS.FileOperationLib.FolderType.SpeechRecognitionFinished:
						item = TmViewListItems.SpeechRecognitionFinished;
						break;
                    case DSS.FileOperationLib.FolderType.Adaptation:
                        item = TmViewListItems.Adaptation;
                        break;
                    case DSS.FileOperationLib.FolderType.AdaptationWaitingList:
                        item = TmViewListItems.AdaptationWaitingList;
                        break;
                    case DSS.FileOperationLib.FolderType.AdaptationForwarded:
                        item = TmViewListItems.AdaptationForwarded;
                        break;
				}
				target = _listViewDatas[(int)item];
			}
			return target;
		}

		/// <summary>
		/// オプション設定の各リストビューのカラム幅を指定倍率に従って修正する。
		/// </summary>
		/// <param name="ratio">倍率</param>
		public void UpdateColumnsWidth(double ratio) {
			foreach(Hashtable table in _listViewDatas) {
				try {
				}
				catch(Exception ex) {
					Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "", ex);
				}
			}

		}


		/// <summary>xml更新後にデバイスルーチャの設定と矛盾がないかチェックし、矛盾があれば設定を合わせる。</summary>
		public void MargeDeviceDetectorSettings() {
			// デバイスルーチャの起動プロセスが変わっていないかどうかを調べる
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(cKEY_DEVICEDETECTOR5_AUTOSTART);
			// Without the auto-start key, neither the registry nor the options are changed.
			if (rk == null) {
				Log.Output(Log.LogType.Info, "UtilDataManager", "MargeDeviceDetectorSettings", "AutoStartのレジストリキーがない");
				return;
			}
			// The ApplicationID value is read as an int, and the key is closed before any option
			// is changed.
			int id = (int)rk.GetValue(cKEY_APPLICATIONID);
			rk.Close();

			CfgMnDeviceDetector cfg = null;
			((IOptionManager)_objOptionManager).GetCfgMnDeviceDetector(out cfg);
			// Without device detector options, nothing is changed, and the registry key is left in
			// place.
			if (cfg == null) {
				Log.Output(Log.LogType.Error, "UtilDataManager", "MargeDeviceDetectorSettings", "OptionManagerでDeviceDetectorの情報がない");
				return;
			}

			// Acts only when both the auto-start group and user are empty. Otherwise the method
			// returns without touching the registry or the options.
			if (string.IsNullOrEmpty(cfg.strAutoStartGroup) && string.IsNullOrEmpty(cfg.strAutoStartUser)) {
				// デバイスルーチャの設定とOptionManagerが矛盾していない場合
				// カレントのユーザーの起動プロセスをみて、デフォルトにするか、起動しないかを決める。
				Registry.CurrentUser.DeleteSubKey(cKEY_DEVICEDETECTOR5_AUTOSTART);
				// After the key is deleted, auto start becomes 0 only for id 0 and 1 for any other
				// id. For example, id -1 gives 1, is saved and returns on the next check.
				cfg.uiAutoStart = (uint)((id == 0) ? 0 : 1);
				if (id <= 0) {
					_objOptionManager.SetCfgMnDeviceDetector(cfg);
					Log.Output(Log.LogType.Info, "UtilDataManager", "MargeDeviceDetectorSettings", "起動プリケーションIDが0以下");
					return;
				}

				// 起動プロセスをデフォルトにしたとき
				CfgMnApplication app = null;
				// Linear search for the first application whose uiName equals the registry id.
				for (int i = 0; i < cfg.cntAppilcation.Count; i++) {
					if (((CfgMnApplication)cfg.cntAppilcation[i]).uiName == id) {
						app = (CfgMnApplication)cfg.cntAppilcation[i];
						break;
					}
				}

				if (app == null) {
					_objOptionManager.SetCfgMnDeviceDetector(cfg);
					Log.Output(Log.LogType.Info, "UtilDataManager", "MargeDeviceDetectorSettings", "該当するアプリケーションIDの情報がない");
					return;
				}

				// 起動プロセスと順番が一致していれば
				if (app.uiOrder == 1) {
					_objOptionManager.SetCfgMnDeviceDetector(cfg);
					return;
				}

				// 現在の起動プロセスをアプリケーションリストの先頭にして、デバイスルーチャを起動するようにする
				ArrayList cnt = new ArrayList();
				// Moves the chosen application to order 1 and shifts every application ahead of it
				// back by one, leaving later ones unchanged. With orders 1, 2, 3, 4 and the chosen
				// one at 3, the result is 2, 3, 1, 4.
				for (int i = 0; i < cfg.cntAppilcation.Count; i++) {
					CfgMnApplication app2 = (CfgMnApplication)cfg.cntAppilcation[i];
					if (app2.uiName == app.uiName) {
						app2.uiOrder = 1;
					}
					else {
						if (app2.uiOrder < app.uiOrder) {
							app2.uiOrder++;
						}
					}
					cnt.Add(app2);
				}
				// The list keeps its original sequence; only the uiOrder values differ.
				cfg.cntAppilcation = cnt;
				_objOptionManager.SetCfgMnDeviceDetector(cfg);
			}
		}



		#region "レジストリキー定義"
		/// <summary>
		/// DCTSync情報のレジストリキー名。
		/// </summary>
		private const string cKEY_DSSPLAYERPRO_DCTSYNC = @"SOFTWARE\Minoza\DSSPlayerPro\DCTSync";

		/// <summary>
		/// DCT情報のレジストリキー名。
		/// </summary>
		private const string cKEY_DIRECTRECCONFIG_DCTSYNC = @"SOFTWARE\Minoza\DirectrecConfig\DCTSync";

		/// <summary>
		/// デバイスルーチャ情報のレジストリキー名。
		/// </summary>
		private const string cKEY_DEVICEDETECTOR5_AUTOSTART = @"SOFTWARE\Minoza\DeviceDetector5\AutoStart";

		/// <summary>
		/// パラメータ「最終変更時刻」のレジストリキー名
		/// </summary>
		private const string cKEY_LASTCHANGEDTIME = "LastChangedTime";

		/// <summary>
		/// パラメータ「メインウィンドウハンドル」のレジストリキー名
		/// </summary>
		private const string cKEY_NOFITYWND = "NotifyWnd";

		/// <summary>
		/// パラメータ「起動アプリケーションのID」のレジストリキー名
		/// </summary>
		private const string cKEY_APPLICATIONID = "ApplicationID";

		/// <summary>
		/// 日付のフォーマット
		/// </summary>
		private const string cDATEFORMAT = "yyyy/MM/dd HH:mm:ss";
		
		/// <summary>
		/// DSS PlayerのUsrMgrが書き込んでいるレジストリの出力先
		/// </summary>
		private const string cDSSPLAYER_INSTALL = @"SOFTWARE\Minoza\ODMSR6\Install";

		private const string cCONFIGMANAGIMENTMODE = "ConfigManagementMode";

		private const string cDRCONFIG_SETTINGS = @"\Minoza\DRConfig\Settings.xml";
		private const string cDRCONFIG_SETTINGS_FOLDER = @"DRConfig";
		private const string cDRCONFIG_SETTINGS_FILE = "Settings.xml";
		private const string cDEVICE_DIRECTREC = "DIRECTREC";


		#endregion

		#region Option Data Manager - Singleton Pattern
		/// <summary>
		/// create singleton instance
		/// </summary>
		/// <param name="enumModuleType">ModuleType</param>
		public static void CreateInstance(ModuleType enumModuleType) {
			// Uses throwexception false and useSCP false. Calling the three-argument overload with
			// two arguments gives useSCP true instead.
			CreateInstance(enumModuleType, false, false);
		}

		/// <summary>
		/// create singleton instance
		/// </summary>
		/// <param name="enumModuleType">ModuleType</param>
        /// <param name="throwexception"></param>
		public static void CreateInstance(ModuleType enumModuleType, bool throwexception, bool useSCP = true) {
			// A second call is ignored, even with a different module type; DestoryInstance must
			// run before a new instance can be built.
			if (_onlyOneInstance == null) {
				_onlyOneInstance = new UtilDataManager(enumModuleType, throwexception, useSCP);
			}
		}

		/// <summary>
		/// destroy singleton instance
		/// </summary>
		public static void DestoryInstance() {
			// Does nothing when no instance exists.
			if (_onlyOneInstance != null) {
				_onlyOneInstance.Dispose();
			}
		}

		/// <summary>
		/// implement interface IDisposable
		/// </summary>
		public void Dispose() {
			// Works on the static instance, not on this. The device detector reconciliation runs
			// before Save so that its changes are written, and Terminate comes last.
			if (_onlyOneInstance != null) {
				_onlyOneInstance.MargeDeviceDetectorSettings();
				_onlyOneInstance.OptionManager.Save();
				_onlyOneInstance.OptionManager.Terminate();
			}
			GC.SuppressFinalize(_onlyOneInstance);
			// Cleared so that a later CreateInstance builds a fresh instance.
			_onlyOneInstance = null;
		}
		#endregion

		/// <summary>
		/// オプション設定の情報を更新します。
		/// </summary>
		public void WriteOptionData() {
			// Needs _objUsrOtherSettings to be non-null when a stored copy exists, because its
			// strAdditionalFormat is overwritten from that copy before the save.
			_objOptionManager.SetUsrWcMainWindow(_objUsrWcMainWindow);
            UsrOtherSettings uos = null;
            _objOptionManager.GetUsrOtherSettings(out uos);        // 一回読んでからオプションを更新するいままでと違う設定を削除する

            if (uos!=null) { _objUsrOtherSettings.strAdditionalFormat = uos.strAdditionalFormat; }  // WordInteropから書き込んだオプションは保持する
            _objOptionManager.SetUsrOtherSettings(_objUsrOtherSettings);
			_objOptionManager.SetUsrWcTextCorrectionWindow(_objUsrWcTextCorrectionWindow);
		}


		/// <summary>
		/// get singleton instance
		/// </summary>
		/// <returns>instance</returns>
		public static UtilDataManager GetInstance() {
			// Null before CreateInstance and after Dispose; callers such as UpdateData do not
			// check for this.
			return _onlyOneInstance;
		}

        /// <summary>DevicePlugIn情報を取得
        /// このルーチンだけではグローバル向けに機種情報がかわるので要注意
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public CfgDvDevice GetCfgDevice(string name)
        {
            string strModel = name;
            // Normalises the name before the cache check. Either of the first two names maps to
            // glossary string 1343, and cRS28 maps to cRS27, so those models share one settings
            // object.
            if (strModel == cDS5000ID || strModel == cDS5000)
            {
                strModel = Glossary.GetString(1343);
            }
            else if (strModel == cRS28)
            {
                strModel = cRS27;
            }
            
            // The cache key modelName is static, so it is shared with UpdateData, which clears it
            // to force a reload.
            if (strModel == modelName && _objCfgDvDevice!=null)
            {
                return _objCfgDvDevice;
            }

            // The name is recorded before fetching. If the fetch yields null, the null check above
            // makes the next call fetch again.
            modelName = strModel;
            ((IOptionManager)OptionManager).GetCfgDvDevice(modelName, out _objCfgDvDevice);
            return _objCfgDvDevice;
        }

        /// <summary>foot pedal情報を取得
        /// </summary>
        /// <returns></returns>
        public CfgWfHandsFreeRecording GetCfgWfHandsFreeRecording()
        {
            ((IOptionManager)OptionManager).GetCfgWfHandsFreeRecording(out _objCfgWfHandsFreeRecording);
            // Fetched again on every call, overwriting the copy loaded by GetOptionSettingData.
            return _objCfgWfHandsFreeRecording;
        }
        /// <summary>foot pedal 3pedal情報を取得
        /// </summary>
        /// <returns></returns>
        public CfgWfFootPedal3Pedal GetCfgWfFootPedal3Pedal()
        {
            // Passed straight from the manager; nothing is cached here.
            return ((IOptionManager)OptionManager).GetCfgWfFootPedal3Pedal();
        }

        /// <summary>foot pedal RS31情報を取得
        /// </summary>
        /// <returns></returns>
        public CfgWfFootPedalRS31 GetCfgWfFootPedalRS31()
        {
            // Likewise uncached, unlike GetCfgDevice.
            return ((IOptionManager)OptionManager).GetCfgWfFootPedalRS31();
        }

        /// <summary>
        /// 機種名を文字列で返す
        /// </summary>
        /// <returns></returns>
        public string GetSelectedDevice()
        {
            // Read from the manager on each call rather than from modelName.
            return ((IOptionManager)OptionManager).strSelectedDevice;
        }

        // 機種名記録
        private static string modelName = "";
    }
    /// <summary>
    /// Static names shared by the whole process. DefaultLanguage can be changed at run time, and
    /// every later reader sees the change.
    /// </summary>
    public class CommonData
    {
        private static string cDICTATION_CLASS_NAME = "Dictation";
        private static string cTYPIST_CLASS_NAME = "Typist";
        public static string DictationClassName { get { return cDICTATION_CLASS_NAME;} }
        public static string TranscriptionClassName { get { return cTYPIST_CLASS_NAME; } }
    
        private static string cDEFAULT_LANGUAGE = "ENU";
        public static string DefaultLanguage
        {
            get { return cDEFAULT_LANGUAGE; }
            // No validation: any string, including null, replaces the default for all readers.
            set { cDEFAULT_LANGUAGE = value; }
        }
    }
}
