/*
 * Collects the static helpers the screens share: license state, registry-backed install and trial
 * settings, result-code messages, file-operation checks, device-mode tests, owner-drawn text, help
 * lookup and toolbar ordering. The license methods share the static licenseType field.
 * StartLicenseCheck or ResetLicenseCheck writes it, and GetLicenseCheck and IsOptionDisable read
 * it, so options stay disabled until a check has run, because the field starts as NoData. The
 * license clients and the result-code message table are built on first use and then reused for the
 * rest of the process. Every registry read goes through ReadRegistryString, which turns a missing
 * key, a missing value or an exception into an empty string, so each caller falls back to its own
 * default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 各画面・各モジュールで共通に使用する処理を集めたクラスです。
	/// </summary>
	public static partial class CommonMethods
	{
		#region 定数
		/// <summary>インストール情報のレジストリキー</summary>
		private const string cREGKEY_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Install";
		/// <summary>Dictation Module のインストール情報のレジストリキー</summary>
		private const string cREGKEY_DM_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
		/// <summary>Transcription Module のインストール情報のレジストリキー</summary>
		private const string cREGKEY_TM_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";
		/// <summary>Express のインストール情報のレジストリキー</summary>
		private const string cREGKEY_EXPRESS_INSTALL = @"SOFTWARE\Minoza\ODMSR8\DORVETRO Express\Install";
		/// <summary>トライアルライセンスのメッセージ表示情報のレジストリキー（ユーザー毎）</summary>
		private const string cREGKEY_TRIAL_MESSAGE = @"SOFTWARE\Minoza\ODMSR8\TrialLicense";
		/// <summary>
		/// These are value names under the install and trial keys; when any of them is absent,
		/// ReadRegistryString returns an empty string and the reader uses its own fallback.
		/// </summary>
		private const string cREGVAL_CONFIGMANAGEMENTMODE = "ConfigManagementMode";
		private const string cREGVAL_DESTINATION = "Destination";
		private const string cREGVAL_PATH = "Path";
		private const string cREGVAL_LASTDISPLAY = "LastDisplayDateTime";
		private const string cREGVAL_EVERYDISPLAYDAYS = "EveryDisplayDays";
		private const string cREGVAL_DISPLAYINTERVAL = "DisplayInterval";
		/// <summary>残り日数がこの日数以下になったら毎回表示する（既定値）</summary>
		private const int cTRIAL_EVERY_DISPLAY_DAYS = 7;
		/// <summary>メッセージを表示する間隔の日数（既定値）</summary>
		private const int cTRIAL_DISPLAY_INTERVAL = 3;
		/// <summary>日時の保存形式</summary>
		private const string cDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
		/// <summary>ヘルプファイルのフォルダ</summary>
		private const string cHELP_FOLDER = "Help";
		/// <summary>ファイル名に使用できない文字</summary>
		private static readonly char[] cINVALID_FILENAME_CHARS = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
		#endregion

		#region 列挙
		/// <summary>
		/// ライセンスの種類、及びチェックの結果
		/// </summary>
		public enum LicenseCheckType
		{
			/// <summary>ライセンスが登録されていない（Demo状態）</summary>
			NoData,
			/// <summary>PC単体のライセンス</summary>
			Local,
			/// <summary>トライアルライセンス</summary>
			Free,
			/// <summary>ICライセンス（UDPでライセンスサーバに確認する）</summary>
			UDP,
			/// <summary>ライセンスマネージャのライセンス</summary>
			LicenseManager,
			/// <summary>確認できた有効なライセンス</summary>
			ldOK,

			/// <summary>
			/// These are aliases of UDP, LicenseManager and ldOK, and the checks in this class use
			/// them; because the values are shared, a logged value may print under either name.
			/// </summary>
			IC_LICENSE = UDP,
			SERVER_LICENSE = LicenseManager,
			VALID_LICENSE = ldOK,
		}

		/// <summary>
		/// 設定の管理方法（レジストリ ConfigManagementMode の値）
		/// </summary>
		public enum ConfigManagementMode
		{
			/// <summary>
			/// GetConfigManagementMode returns NONE for a registry number that is missing,
			/// unreadable or not listed; only 0, 1 and 20 map to the other members.
			/// </summary>
			NONE = -1,
			INDIVIDUAL = 0,
			ALL_USERS = 1,
			SCP_MANAGEMENT = 20,
		}

		/// <summary>
		/// エラーを返したモジュール
		/// </summary>
		public enum CommandModuleType
		{
			/// <summary>
			/// ErrorMessageShow only writes this to the log when a result code has no message; it
			/// does not change which text is shown.
			/// </summary>
			FileOperation,
			Player,
			TransferOperation,
		}

		/// <summary>
		/// 確認ダイアログの結果
		/// </summary>
		public enum showDialogResult
		{
			/// <summary>ダイアログを表示しなかった</summary>
			NotShown,
			/// <summary>Yes</summary>
			True,
			/// <summary>No</summary>
			False,
		}

		/// <summary>
		/// ヘルプのトピック（ヘルプファイルのトピックID）
		/// </summary>
		public enum HelpTopic
		{
			/// <summary>目次</summary>
			Common = 0,
			// the names the device settings screens give these values
			DM_OPT_DEVICE_COMMON = 100,
			DM_OPT_DRII_APPCTRL = 101,
			DM_OPT_DRII_CUSTOMIZE = 102,
			DM_OPT_DS7000_ADMIN_AUTHORLIST = 103,
			DM_OPT_DS7000_ADMIN_BUTTON = 104,
			DM_OPT_DS7000_ADMIN_DICTATION = 105,
			DM_OPT_DS7000_ADMIN_DISPLAY = 106,
			DM_OPT_DS7000_ADMIN_FOLDER = 107,
			DM_OPT_DS7000_ADMIN_GENERAL = 108,
			DM_OPT_DS7000_ADMIN_HANDSFREE = 109,
			DM_OPT_DS7000_ADMIN_SECURITY = 110,
			DM_OPT_DS7000_ADMIN_WORKTYPELIST = 111,
			DM_OPT_DS7000_COMMON_DISPLAY = 112,
			DM_OPT_DS7000_COMMON_GENERAL = 113,
			DM_OPT_DS7000_COMMON_RECORD = 114,
			DM_OPT_DS7000_PCLINK_BUTTONFUNC = 115,
			DM_OPT_DS9500_ADMIN_AUTHORLIST = 116,
			DM_OPT_DS9500_ADMIN_BUTTON = 117,
			DM_OPT_DS9500_ADMIN_DICTATION = 118,
			DM_OPT_DS9500_ADMIN_DISPLAY = 119,
			DM_OPT_DS9500_ADMIN_FOLDER = 120,
			DM_OPT_DS9500_ADMIN_GENERAL = 121,
			DM_OPT_DS9500_ADMIN_HANDSFREE = 122,
			DM_OPT_DS9500_ADMIN_SECURITY = 123,
			DM_OPT_DS9500_ADMIN_WIFI_DOWNLOAD = 124,
			DM_OPT_DS9500_ADMIN_WIFI_EMAIL = 125,
			DM_OPT_DS9500_ADMIN_WIFI_NETWORK = 126,
			DM_OPT_DS9500_ADMIN_WORKTYPELIST = 127,
			DM_OPT_DS9500_COMMON_DISPLAY = 128,
			DM_OPT_DS9500_COMMON_EMAIL = 129,
			DM_OPT_DS9500_COMMON_GENERAL = 130,
			DM_OPT_DS9500_COMMON_RECORD = 131,
			DM_OPT_DS9500_PCLINK_BUTTONFUNC = 132,
			DM_OPT_RM_APPCTRL = 133,
			DM_OPT_RM_CUSTOMIZE = 134,
			TM_OPT_DEVICE = 135,
			// the names the option, user settings, e-mail/FTP and folder design screens and their wizards give these values
			DM_OPT_EMAILFTP = 200,
			DM_OPT_EMAILFTP_EMAIL = 201,
			DM_OPT_EMAILFTP_FTP = 202,
			DM_OPT_EMAILFTP_PROXY = 203,
			DM_OPT_EMAILFTP_SENDRECIEVE = 204,
			DM_OPT_FOLDER_PROP = 205,
			DM_OPT_USERSETTINGS = 206,
			DM_OPT_USERSETTINGS_GENERAL = 207,
			DM_OPT_USERSETTINGS_KEYBOARD = 208,
			DM_OPT_USERSETTINGS_PLAYCTRL = 209,
			DM_OPT_USERSETTINGS_RECBAR = 210,
			TM_OPT_EMAILFTP = 211,
			TM_OPT_EMAILFTP_EMAIL = 212,
			TM_OPT_EMAILFTP_FTP = 213,
			TM_OPT_EMAILFTP_PROXY = 214,
			TM_OPT_EMAILFTP_SENDRECIEVE = 215,
			TM_OPT_FOLDER_PROP = 216,
			TM_OPT_USERSETTINGS = 217,
			TM_OPT_USERSETTINGS_GENERAL = 218,
			TM_OPT_USERSETTINGS_KEYBOARD = 219,
			TM_OPT_USERSETTINGS_PLAYCTRL = 220,
			TM_OPT_USERSETTINGS_TRANSBAR = 221,
			PDD2_ANYFILE_POP3_SETTINGS_WIZARD = 222,
			PDH_POP3_SETTINGS_WIZARD = 223,
			RP_Options_FTP_WizardCreateFTPprofile = 224,
			WP_Options__FTP_WizardCreateFTPprofile = 225,
			/// <summary>ヘルプなし</summary>
			Nonuse = -1,
		}

		/// <summary>
		/// ツールバーのアイコンサイズ
		/// </summary>
		public enum IconSize
		{
			/// <summary>
			/// Size22 and Size32 are the only distinct values and the names below are aliases, so
			/// casting 0 or 1 gives the same member whichever name a caller uses, and a switch can
			/// list only one name per value.
			/// </summary>
			Size22 = 0,
			Size32 = 1,

			Small = Size22,
			Large = Size32,
			SMALL = Size22,
			LARGE = Size32,
			View22 = Size22,
			View32 = Size32,
		}

		/// <summary>
		/// フットスイッチのペダルに割り当てるコマンド（ペダル設定の値、039 の Device.SLIDER_COMMAND と同じ）
		/// </summary>
		public enum PedalCommand : uint
		{
			/// <summary>
			/// Disable is 0 and is not a device command. The other members copy
			/// Device.SLIDER_COMMAND values, and Rew, PlayStop and FF equal CommandType.Rewind,
			/// Play and FF, so those pedal settings cast straight to CommandType.
			/// </summary>
			Disable = 0,
			Rew = Device.SLIDER_COMMAND.SLIDER_CMD_RW_PRESS,
			PlayStop = Device.SLIDER_COMMAND.SLIDER_CMD_PLAY_STOP_PRESS,
			FF = Device.SLIDER_COMMAND.SLIDER_CMD_FF_PRESS,
			Index = Device.SLIDER_COMMAND.SLIDER_CMD_INDEX_MARK_PRESS,
			Comment = Device.SLIDER_COMMAND.SLIDER_CMD_INFO_PRESS,
			EofBof = Device.SLIDER_COMMAND.SLIDER_CMD_EOF_BOF_PRESS,
			FinishTranscription = Device.SLIDER_COMMAND.SLIDER_CMD_FINISH_TRANSCRIPTION_PRESS,
			PlayStopToggle = Device.SLIDER_COMMAND.SLIDER_CMD_PLAY_STOP_TOGGLE_PRESS,
			SpeedControl = Device.SLIDER_COMMAND.SLIDER_CMD_SPEED_PRESS,
			NoiseCancel = Device.SLIDER_COMMAND.SLIDER_CMD_NC_PRESS,
		}

		/// <summary>
		/// ホットキーのコマンド（キーボード設定のコマンドIDと同じ値）
		/// </summary>
		public enum HotkeyCommandType : uint
		{
			/// <summary>
			/// Every member copies a KeyboardCommand value, and many pairs share one; for example,
			/// PlayAndStop and PlayStop both equal KeyboardCommand.PlayStop. Casting a settings
			/// value may therefore land on either name, and a switch can name only one member of
			/// each pair.
			/// </summary>
			PlayAndStop = OptionManagement.KeyboardCommand.PlayStop,
			Stop = OptionManagement.KeyboardCommand.Stop,
			FastForward = OptionManagement.KeyboardCommand.FastForward,
			Rewind = OptionManagement.KeyboardCommand.Rewind,
			NextMarker = OptionManagement.KeyboardCommand.NextIndexMark,
			PreviousMarker = OptionManagement.KeyboardCommand.PreviousIndexMark,
			NextInstructionComment = OptionManagement.KeyboardCommand.NextVerbalComment,
			PreviousInstructionComment = OptionManagement.KeyboardCommand.PreviousVerbalComment,
			JumpToTop = OptionManagement.KeyboardCommand.JumpToTop,
			JumpToEnd = OptionManagement.KeyboardCommand.JumpToEnd,
			VoiceVolumeUp = OptionManagement.KeyboardCommand.VolumeUp,
			VoiceVolumeDown = OptionManagement.KeyboardCommand.VolumeDown,
			SpeedUpPlay = OptionManagement.KeyboardCommand.SpeedUp,
			SpeedDownPlay = OptionManagement.KeyboardCommand.SpeedDown,
			VoiceToneUp = OptionManagement.KeyboardCommand.ToneUp,
			VoiceToneDown = OptionManagement.KeyboardCommand.ToneDown,
			NoiseCancellationLevel = OptionManagement.KeyboardCommand.NoiseCancellationLevel,
			InsertMarker = OptionManagement.KeyboardCommand.InsertIndexMark,
			DeleteMarker = OptionManagement.KeyboardCommand.DeleteIndexMark,
			DictationCommentMode = OptionManagement.KeyboardCommand.DictationInstructionCommentMode,
			NewDictation = OptionManagement.KeyboardCommand.NewDictation,
			EditDictation = OptionManagement.KeyboardCommand.EditDictation,
			DisplayPropertiesDialog = OptionManagement.KeyboardCommand.PropertyView,
			HotkeySetting = OptionManagement.KeyboardCommand.HotkeysOnOff,
			DownloadFilesAndFolders = OptionManagement.KeyboardCommand.DownloadAll,

			// The names the editor windows (text correction, text editor and speech recognition
			// editor) give the keyboard commands
			AddNewWord = OptionManagement.KeyboardCommand.AddNewWord,
			BackToTheMainWindow = OptionManagement.KeyboardCommand.BackToTheMainWindow,
			Cancel = OptionManagement.KeyboardCommand.Cancel,
			CapitalizeWord = OptionManagement.KeyboardCommand.CapitalizeWord,
			ChangeSavingFolder = OptionManagement.KeyboardCommand.ChangeSavingFolder,
			ClearFieldDelimiters = OptionManagement.KeyboardCommand.ClearFieldDelimiters,
			CompoundWords = OptionManagement.KeyboardCommand.CompoundWords, Copy = OptionManagement.KeyboardCommand.Copy,
			CopyToClipboard_TC = OptionManagement.KeyboardCommand.CopyToClipboard_TC,
			CopyToClipboard_VR = OptionManagement.KeyboardCommand.CopyToClipboard_VR,
			CreateNewCommand = OptionManagement.KeyboardCommand.CreateNewCommand, Cut = OptionManagement.KeyboardCommand.Cut,
			DeleteIndexMark = OptionManagement.KeyboardCommand.DeleteIndexMark,
			DeleteInstruction = OptionManagement.KeyboardCommand.DeleteInstructionComment,
			DictationInstructionComment = OptionManagement.KeyboardCommand.DictationInstructionCommentMode,
			FinishDictation = OptionManagement.KeyboardCommand.FinishDictation,
			Finished = OptionManagement.KeyboardCommand.Finished,
			InsertIndexMark = OptionManagement.KeyboardCommand.InsertIndexMark,
			MicrophoneSleepOn = OptionManagement.KeyboardCommand.MicrophoneSleepOn,
			MoveCursorBackward = OptionManagement.KeyboardCommand.MoveCursorBackward,
			MoveCursorForward = OptionManagement.KeyboardCommand.MoveCursorForward,
			NextField = OptionManagement.KeyboardCommand.NextField,
			NextIndexMark = OptionManagement.KeyboardCommand.NextIndexMark,
			NextVerbalComment = OptionManagement.KeyboardCommand.NextVerbalComment,
			Paste = OptionManagement.KeyboardCommand.Paste, Pending = OptionManagement.KeyboardCommand.Pending,
			PendingDictation = OptionManagement.KeyboardCommand.PendingDictation,
			PlayStop = OptionManagement.KeyboardCommand.PlayStop,
			PreviousField = OptionManagement.KeyboardCommand.PreviousField,
			PreviousIndexMark = OptionManagement.KeyboardCommand.PreviousIndexMark,
			PreviousVerbalComment = OptionManagement.KeyboardCommand.PreviousVerbalComment,
			Print = OptionManagement.KeyboardCommand.Print, PrintPreview = OptionManagement.KeyboardCommand.PrintPreview,
			Record = OptionManagement.KeyboardCommand.Record,
			RecordVerbalComment = OptionManagement.KeyboardCommand.RecordVerbalComment,
			Redo = OptionManagement.KeyboardCommand.Redo, Save = OptionManagement.KeyboardCommand.Save,
			SelectNextWord = OptionManagement.KeyboardCommand.SelectNextWord,
			SelectPreviousWord = OptionManagement.KeyboardCommand.SelectPreviousWord,
			SendForCorrection = OptionManagement.KeyboardCommand.SendForCorrection,
			SendnotSendFinished = OptionManagement.KeyboardCommand.SendNotsendFinishedDictation,
			ShowCorrectionDialog = OptionManagement.KeyboardCommand.ShowCorrectionDialog,
			ShowSpellDialog = OptionManagement.KeyboardCommand.ShowSpellDialog,
			SpeedDown = OptionManagement.KeyboardCommand.SpeedDown, SpeedUp = OptionManagement.KeyboardCommand.SpeedUp,
			StartDragonAudioSetupWizard = OptionManagement.KeyboardCommand.StartDragonAudioSetupWizard,
			SwitchConferenceDictation = OptionManagement.KeyboardCommand.SwitchBetweenConferenceAndDictation,
			SwitchInsertOverwrite = OptionManagement.KeyboardCommand.SwitchBetweenInsertAndOverwriteMode,
			SwitchPriority = OptionManagement.KeyboardCommand.SwitchBetweenHighAndNormalPriority,
			SwitchRemain = OptionManagement.KeyboardCommand.SwitchRemainLengthIndication,
			SwitchToCommandMode = OptionManagement.KeyboardCommand.SwitchToCommandMode,
			SwitchToDictationMode = OptionManagement.KeyboardCommand.SwitchToDictationMode,
			SwitchToNormalMode = OptionManagement.KeyboardCommand.SwitchToNormalMode,
			SwitchToNumbersMode = OptionManagement.KeyboardCommand.SwitchToNumbersMode,
			SwitchToPlayBack = OptionManagement.KeyboardCommand.SwitchPlaybackViewMode,
			SwitchToSpellMode = OptionManagement.KeyboardCommand.SwitchToSpellMode,
			Template = OptionManagement.KeyboardCommand.Template, ToneDown = OptionManagement.KeyboardCommand.ToneDown,
			ToneUp = OptionManagement.KeyboardCommand.ToneUp, TrainWord = OptionManagement.KeyboardCommand.TrainWord,
			Undo = OptionManagement.KeyboardCommand.Undo, UserCommand1 = OptionManagement.KeyboardCommand.UserCommand1,
			UserCommand2 = OptionManagement.KeyboardCommand.UserCommand2,
			UserCommand3 = OptionManagement.KeyboardCommand.UserCommand3,
			UserCommand4 = OptionManagement.KeyboardCommand.UserCommand4,
			UserCommand5 = OptionManagement.KeyboardCommand.UserCommand5,
			UserCommand6 = OptionManagement.KeyboardCommand.UserCommand6,
			UserCommand7 = OptionManagement.KeyboardCommand.UserCommand7,
			UserCommand8 = OptionManagement.KeyboardCommand.UserCommand8,
			UserCommand9 = OptionManagement.KeyboardCommand.UserCommand9,
			UserCommand10 = OptionManagement.KeyboardCommand.UserCommand10,
			VolumeDown = OptionManagement.KeyboardCommand.VolumeDown, VolumeUp = OptionManagement.KeyboardCommand.VolumeUp,
			/// <summary>
			/// Holds the same value as CommandEntity.CommandID.DoRealTimeVoiceRecognition.
			/// </summary>
			DictationRealtimeVR = OptionManagement.KeyboardCommand.StartVoiceRecognition,
		}
		#endregion

		#region フィールド
		/// <summary>ライセンスの種類、チェックの結果</summary>
		private static LicenseCheckType licenseType = LicenseCheckType.NoData;
		/// <summary>ICライセンスのクライアント</summary>
		private static UDPWrapper udpWrapper;
		/// <summary>ライセンスマネージャのクライアント</summary>
		private static LMwrapper lmWrapper;
		/// <summary>結果コードと、そのメッセージの文言ID</summary>
		private static Dictionary<ResultCode, int> errorMessages;
		#endregion

		#region プロパティ
		/// <summary>
		/// メインウィンドウを表示するかどうか
		/// </summary>
		public static bool ShowMainWindow { get; set; } = true;

		/// <summary>
		/// ホットキーのキャンセラを表示しているかどうか（表示中はホットキーを受け付けない）
		/// </summary>
		public static bool IsHotkeyCancelerShown { get; set; }

		/// <summary>
		/// ライセンスの種類、及びチェックの結果
		/// </summary>
		public static LicenseCheckType LicenseType
		{
			// The setter writes the same field the checks use, so a value set here is what
			// GetLicenseCheck and IsOptionDisable see next.
			get { return licenseType; }
			set { licenseType = value; }
		}
		#endregion

		#region ライセンス
		/// <summary>
		/// 登録されているライセンスの種類を返します。ライセンスキーが登録されていればICライセンス、なければ NoData です。
		/// </summary>
		public static LicenseCheckType LicenseCheck()
		{
			// Only the presence of a key is tested: any non-empty key counts as an IC license
			// here, and whether it is accepted is decided later through the UDP client.
			string licenseKey = AppEnvironment.GetLicenseKey(true);
			return string.IsNullOrEmpty(licenseKey) ? LicenseCheckType.NoData : LicenseCheckType.IC_LICENSE;
		}

		/// <summary>
		/// 起動時のライセンスチェック。ICライセンスはライセンスサーバに確認し、拒否されたときはメッセージを表示して false を返します。
		/// ライセンスが登録されていないときはトライアルライセンスを確認し、トライアル中でなければ Demo 状態で起動します。
		/// </summary>
		public static bool StartLicenseCheck(OptionManagement.ModuleType moduleType)
		{
			// Overwrites any earlier state, so a value set through LicenseType before startup does
			// not survive this call.
			licenseType = LicenseCheck();
			if (licenseType != LicenseCheckType.IC_LICENSE)
			{
				// No key is registered: the license manager's trial check decides between
				// VALID_LICENSE and staying NoData, and startup continues either way, so this
				// branch always returns true.
				if (GetLMWrapper().TrialLicenseCheck(moduleType, string.Empty))
				{
					licenseType = LicenseCheckType.VALID_LICENSE;
				}
				Log.Output(Log.LogType.Info, "CommonMethods", "StartLicenseCheck", "ライセンス未登録({0})", licenseType.ToString());
				return true;
			}

			// Only TM maps to the TM module; every other module type is checked as DM.
			UDPWrapper.ModuleType module = (moduleType == OptionManagement.ModuleType.TM) ? UDPWrapper.ModuleType.TM : UDPWrapper.ModuleType.DM;
			if (GetUDPWrapper().LicenseInitWithoutTrial(module))
			{
				licenseType = LicenseCheckType.VALID_LICENSE;
				// Sets the static UDPWrapper.InitCheck flag once the start-up check has passed.
				UDPWrapper.InitCheck = true;
				return true;
			}

			// On rejection licenseType is left as IC_LICENSE, so GetLicenseCheck stays false, and
			// the false return tells the caller that startup failed.
			Log.Output(Log.LogType.Error, "CommonMethods", "StartLicenseCheck", "ライセンスサーバがライセンスを拒否");
			MessageBox.Show(Glossary.GetString(Glossary.LICENSE_MESSAGE), Glossary.GetString(Glossary.LICENSE_KEY),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// 有効なライセンスが確認できているかどうか
		/// </summary>
		public static bool GetLicenseCheck()
		{
			// Only VALID_LICENSE counts; IC_LICENSE alone, a key that has not been confirmed,
			// returns false.
			return licenseType == LicenseCheckType.VALID_LICENSE;
		}

		/// <summary>
		/// ライセンスキーが入力された後、ライセンスの状態を確認し直します。
		/// </summary>
		public static void ResetLicenseCheck()
		{
			// The state is recomputed from the registry key, so a trial state that
			// StartLicenseCheck had raised to VALID_LICENSE drops back to NoData when no key is
			// registered.
			licenseType = LicenseCheck();
			// The wrapper is read through the field, not through GetUDPWrapper: if no UDP client
			// was ever created, the state stays IC_LICENSE instead of becoming VALID_LICENSE.
			if (licenseType == LicenseCheckType.IC_LICENSE && udpWrapper != null && udpWrapper.Licensed)
			{
				licenseType = LicenseCheckType.VALID_LICENSE;
			}
		}

		/// <summary>
		/// ライセンスが確認できていないことを知らせます。
		/// </summary>
		public static void LicenseEnptyMessageShow()
		{
			// Uses the same texts as the rejection message in StartLicenseCheck, but with a
			// warning icon instead of an error icon.
			MessageBox.Show(Glossary.GetString(Glossary.LICENSE_MESSAGE), Glossary.GetString(Glossary.LICENSE_KEY),
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// ライセンス、又は設定によってオプション設定が無効かどうか（Demo 状態では無効）
		/// </summary>
		public static bool IsOptionDisable()
		{
			// Always the inverse of GetLicenseCheck.
			return licenseType != LicenseCheckType.VALID_LICENSE;
		}

		/// <summary>ICライセンスのクライアント</summary>
		public static UDPWrapper GetUDPWrapper()
		{
			// Created on the first call and kept for the process; ResetLicenseCheck reads the
			// Licensed flag of this same instance.
			if (udpWrapper == null)
			{
				udpWrapper = new UDPWrapper();
			}
			return udpWrapper;
		}

		/// <summary>ライセンスマネージャのクライアント</summary>
		public static LMwrapper GetLMWrapper()
		{
			// Created on the first call and reused by every later trial check.
			if (lmWrapper == null)
			{
				lmWrapper = new LMwrapper();
			}
			return lmWrapper;
		}

		/// <summary>
		/// モジュールのインストール日時（実行ファイルの作成日時）
		/// </summary>
		public static DateTime GetInstalledDate()
		{
			// Taken from the creation time of the running executable file.
			return File.GetCreationTime(Application.ExecutablePath);
		}

		/// <summary>
		/// Express のインストール日時（インストール先の実行ファイルの作成日時）
		/// </summary>
		public static DateTime GetExpressInstalledDate()
		{
			// Reads the Path value under the cREGKEY_EXPRESS_INSTALL key in HKLM.
			string path = ReadRegistryString(Registry.LocalMachine, cREGKEY_EXPRESS_INSTALL, cREGVAL_PATH);
			// When that Path is empty or is not an existing folder, this falls back to the date of
			// this module's executable; otherwise the folder's own creation time is returned.
			if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
			{
				return Directory.GetCreationTime(path);
			}
			return GetInstalledDate();
		}

		/// <summary>
		/// トライアルライセンスの残り日数のメッセージを最後に表示した日時。表示したことがなければ DateTime.MinValue
		/// </summary>
		public static DateTime GetTrialLicenseMessageLastDisplayDateTime()
		{
			// Stored per user in HKCU; a missing value reads as an empty string, which fails the
			// parse below.
			string value = ReadRegistryString(Registry.CurrentUser, cREGKEY_TRIAL_MESSAGE, cREGVAL_LASTDISPLAY);
			DateTime dateTime;
			// The exact parse with the invariant culture matches how
			// SetTrialLicenseMessageLastDisplayDateTime writes the value, so the round trip keeps
			// the seconds and ignores the user's locale. Any other text yields DateTime.MinValue,
			// which reads as never shown.
			if (DateTime.TryParseExact(value, cDATETIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
			{
				return dateTime;
			}
			return DateTime.MinValue;
		}

		/// <summary>
		/// トライアルライセンスの残り日数のメッセージを表示した日時を保存します。
		/// </summary>
		public static void SetTrialLicenseMessageLastDisplayDateTime(DateTime dateTime)
		{
			try
			{
				// CreateSubKey opens the key, or creates it when it is missing, so the first save
				// works on a fresh profile.
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(cREGKEY_TRIAL_MESSAGE))
				{
					key.SetValue(cREGVAL_LASTDISPLAY, dateTime.ToString(cDATETIME_FORMAT, CultureInfo.InvariantCulture));
				}
			}
			catch (Exception ex)
			{
				// A failed write is only logged, so the next read still returns the earlier time
				// or MinValue.
				Log.Output(Log.LogType.Error, "CommonMethods", "SetTrialLicenseMessageLastDisplayDateTime", "保存できない", ex);
			}
		}

		/// <summary>
		/// 残り日数がこの日数以下になったら、メッセージを毎回表示する
		/// </summary>
		public static int GetTrialLicenseMessageEveryDisplayDays()
		{
			// Falls back to 7 when the value is absent or is not an integer; a stored value
			// overrides it for that user.
			return ReadRegistryInt(Registry.CurrentUser, cREGKEY_TRIAL_MESSAGE, cREGVAL_EVERYDISPLAYDAYS, cTRIAL_EVERY_DISPLAY_DAYS);
		}

		/// <summary>
		/// メッセージを表示する間隔（日数）
		/// </summary>
		public static int GetTrialLicenseMessageDisplayInterval()
		{
			// Falls back to 3 days when the value is absent or is not an integer.
			return ReadRegistryInt(Registry.CurrentUser, cREGKEY_TRIAL_MESSAGE, cREGVAL_DISPLAYINTERVAL, cTRIAL_DISPLAY_INTERVAL);
		}
		#endregion

		#region 起動
		/// <summary>
		/// コマンドライン（先頭は実行ファイル）
		/// </summary>
		public static string[] GetCommandLines()
		{
			// Element 0 is the program itself, so the real arguments begin at index 1.
			return Environment.GetCommandLineArgs();
		}

		/// <summary>
		/// システムのロケールに対応する言語（ENU、DEU など）
		/// </summary>
		public static string GetDefaultLanguageBySystemLocale()
		{
			try
			{
				// ThreeLetterWindowsLanguageName gives codes such as ENU; the invariant culture
				// reports IVL, which is treated the same as no language.
				string language = CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName;
				if (!string.IsNullOrEmpty(language) && language != "IVL")
				{
					return language;
				}
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Warn, "CommonMethods", "GetDefaultLanguageBySystemLocale", "ロケールが取得できない", ex);
			}
			// Reached when the name is empty or IVL, or when reading the culture threw.
			return CommonData.DefaultLanguage;
		}

		/// <summary>
		/// Opens the trademarks notice (i18n\(language)\Trademarks.txt in the program's folder).
		/// </summary>
		public static void ShowTrademarks(IWin32Window owner = null)
		{
			// Delegates to ShowLegalFile, which picks the language folder and the fallback.
			ShowLegalFile("Trademarks.txt");
		}

		/// <summary>
		/// Opens the third-party software notice (i18n\(language)\ThirdPartySoftware.txt).
		/// </summary>
		public static void ShowThirdPartySoftware(IWin32Window owner = null)
		{
			ShowLegalFile("ThirdPartySoftware.txt");
		}

		/// <summary>
		/// Opens the privacy policy (i18n\(language)\PrivacyPolicy.txt).
		/// </summary>
		public static void ShowPrivacyPolicy()
		{
			ShowLegalFile("PrivacyPolicy.txt");
		}

		/// <summary>
		/// The legal notice of the glossary's language, else the English one, opened with the
		/// program the system gives its kind of file; nothing when neither is installed.
		/// </summary>
		private static void ShowLegalFile(string fileName)
		{
			// Looks under i18n in the application base directory, not under the StartupPath that
			// the help lookup uses.
			string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "i18n");
			// An empty Glossary.NowLnag means no language is set yet, so the default language
			// folder is tried first.
			string path = Path.Combine(Path.Combine(root, string.IsNullOrEmpty(Glossary.NowLnag) ? CommonData.DefaultLanguage : Glossary.NowLnag), fileName);
			if (!File.Exists(path))
			{
				// The second try uses the same file name in the default language folder.
				path = Path.Combine(Path.Combine(root, CommonData.DefaultLanguage), fileName);
			}
			if (File.Exists(path))
			{
				// Process.Start on a document path opens it with the program the shell associates
				// with its extension; no process handle is kept.
				System.Diagnostics.Process.Start(path);
			}
			else
			{
				// Nothing is shown to the user when neither file exists; only the last path tried
				// is logged.
				Log.Output(Log.LogType.Warn, "CommonMethods", "ShowLegalFile", "no notice file: " + path);
			}
		}

		/// <summary>
		/// 辞書の初期化結果を判定します。指定の言語がなく英語で初期化できた場合も成功です。
		/// </summary>
		public static bool GlossaryInitializeResult(Glossary.GlossaryResult result)
		{
			// AddLangNotFound also counts as success because the glossary still loaded; every
			// other result is logged and returns false.
			if (result == Glossary.GlossaryResult.Success || result == Glossary.GlossaryResult.AddLangNotFound)
			{
				return true;
			}
			Log.Output(Log.LogType.Error, "CommonMethods", "GlossaryInitializeResult", "辞書の初期化に失敗({0})", result.ToString());
			return false;
		}

		/// <summary>
		/// エラーメッセージの表を作成します。結果コードの名前の末尾の番号が、そのメッセージの文言IDです。
		/// </summary>
		public static void CreateErrorMessages()
		{
			// A new table is filled and assigned only at the end, so errorMessages never points at
			// a half-built table.
			Dictionary<ResultCode, int> table = new Dictionary<ResultCode, int>();
			// Matches an underscore followed by digits at the very end of a member name. A name
			// such as Example_1234 gets text ID 1234, and a name without such a suffix gets no
			// entry.
			Regex textId = new Regex(@"_(\d+)$");
			foreach (string name in Enum.GetNames(typeof(ResultCode)))
			{
				Match match = textId.Match(name);
				// Enum.GetNames also lists alias names. Parsing each name back to its value lets
				// the ContainsKey test keep the first name per value and skip the rest, where Add
				// would throw on a duplicate.
				ResultCode code = (ResultCode)Enum.Parse(typeof(ResultCode), name);
				if (match.Success && !table.ContainsKey(code))
				{
					table.Add(code, int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture));
				}
			}
			errorMessages = table;
		}

		/// <summary>
		/// 管理者として実行しているかどうか
		/// </summary>
		public static bool IsAnAdministrator()
		{
			try
			{
				// Checks the identity of the current process token; under UAC, an administrator
				// whose process is not elevated is reported as not in the role.
				WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
				return principal.IsInRole(WindowsBuiltInRole.Administrator);
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Warn, "CommonMethods", "IsAnAdministrator", "権限が取得できない", ex);
				// Any failure to read the identity counts as not an administrator.
				return false;
			}
		}

		/// <summary>
		/// 設定の管理方法
		/// </summary>
		public static ConfigManagementMode GetConfigManagementMode()
		{
			// This is an HKLM value; -1 is the default when the value is missing or is not an
			// integer, and -1 ends in the NONE branch below.
			int value = ReadRegistryInt(Registry.LocalMachine, cREGKEY_INSTALL, cREGVAL_CONFIGMANAGEMENTMODE, (int)ConfigManagementMode.NONE);
			switch (value)
			{
				case (int)ConfigManagementMode.INDIVIDUAL:
				case (int)ConfigManagementMode.ALL_USERS:
				case (int)ConfigManagementMode.SCP_MANAGEMENT:
					// For example, a stored 20 returns SCP_MANAGEMENT, while 2 or 5 falls to the
					// default branch and returns NONE.
					return (ConfigManagementMode)value;
				default:
					return ConfigManagementMode.NONE;
			}
		}

		/// <summary>
		/// 仕向け先コード（インストール時に登録された "Destination"）
		/// </summary>
		public static void GetDestinationCode(out string destination)
		{
			// The DM install key is read first, and the TM key is read only when DM has no
			// Destination, so when both are present the DM value wins.
			destination = ReadRegistryString(Registry.LocalMachine, cREGKEY_DM_INSTALL, cREGVAL_DESTINATION);
			if (string.IsNullOrEmpty(destination))
			{
				destination = ReadRegistryString(Registry.LocalMachine, cREGKEY_TM_INSTALL, cREGVAL_DESTINATION);
			}
		}

		/// <summary>
		/// 仕向け先（インストール時に登録された "Destination" の番号）
		/// </summary>
		public enum DestinationCode
		{
			DestinationCodeUnknown = 0,
			DestinationCodeOT = 2,
			DestinationCodeTELRIVAN = 4,
			DestinationCodeMELVENO = 6,
			DestinationCodeASIA = 8,
		}

		/// <summary>
		/// 仕向け先（登録されていない、又は不明な番号は DestinationCodeUnknown）
		/// </summary>
		public static DestinationCode GetDestinationCode()
		{
			string destination;
			GetDestinationCode(out destination);
			int code;
			// Both tests must pass. Text that is not a number, or a number with no member such as
			// 3, returns DestinationCodeUnknown; for example, "6" returns the member with value 6.
			if (int.TryParse(destination, out code) && Enum.IsDefined(typeof(DestinationCode), code))
			{
				return (DestinationCode)code;
			}
			return DestinationCode.DestinationCodeUnknown;
		}
		#endregion

		#region デバイス
		/// <summary>
		/// デバイスへのアクセスを実行し、成功したかどうかを返します。例外はログに残して失敗とします。
		/// </summary>
		public static bool CatchError(Func<DSS.DeviceOperation.ResultCode> deviceAccess)
		{
			try
			{
				// Only DeviceOperation.ResultCode.Success counts. Any other code returns false,
				// and so does any exception the delegate throws, after the exception is logged.
				return deviceAccess() == DSS.DeviceOperation.ResultCode.Success;
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "CommonMethods", "CatchError", ex.ToString());
				return false;
			}
		}
		#endregion

		#region エラーメッセージ
		/// <summary>
		/// 結果コードのエラーメッセージを表示します。成功、又はメッセージのない結果コードは何も表示しません。
		/// </summary>
		public static void ErrorMessageShow(CommandModuleType moduleType, ResultCode result)
		{
			// Success shows nothing, so callers can pass every result through this method.
			if (result == ResultCode.Success)
			{
				return;
			}
			// The text is looked up through the shared table; a result code without a numeric
			// suffix has no entry and gives an empty string.
			string message = ErrorMessage(result);
			if (string.IsNullOrEmpty(message))
			{
				Log.Output(Log.LogType.Warn, "CommonMethods", "ErrorMessageShow", "メッセージのない結果コード({0}:{1})", moduleType.ToString(), result.ToString());
				return;
			}
			// Shown as a warning, with the product name as the caption.
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// 結果コードのエラーメッセージを返します。メッセージのない結果コードは空文字列です。
		/// </summary>
		public static string ErrorMessage(ResultCode result)
		{
			// The table is built on first use, so no startup call to CreateErrorMessages is
			// needed.
			if (errorMessages == null)
			{
				CreateErrorMessages();
			}
			int textId;
			// A code with no entry gives an empty string, never null.
			return errorMessages.TryGetValue(result, out textId) ? Glossary.GetString(textId) : string.Empty;
		}

		/// <summary>
		/// 転送の結果のエラーメッセージを表示します。
		/// </summary>
		public static void ErrorMessageShow(CommandModuleType moduleType, DSS.TransferOperationLib.TransferResult result)
		{
			// Only Success and E_Invalid have their own mapping; every other transfer result is
			// shown as the generic ResultCode.Error message.
			switch (result)
			{
				case DSS.TransferOperationLib.TransferResult.Success:
					// Routed through the other overload, which shows nothing for Success.
					ErrorMessageShow(moduleType, ResultCode.Success);
					break;
				case DSS.TransferOperationLib.TransferResult.E_Invalid:
					ErrorMessageShow(moduleType, ResultCode.ErrorInvalidArgument);
					break;
				default:
					ErrorMessageShow(moduleType, ResultCode.Error);
					break;
			}
		}
		#endregion

		#region ファイル操作
		/// <summary>
		/// 全てのワークアイテムに対して、フォルダでコマンドが実行できるかどうか
		/// </summary>
		public static bool GetFOCommandCheck<T>(List<T> workItems, FolderReference folder, MainCommand command) where T : WorkItemProperties
		{
			// A missing file-operation service, a null list and an empty list all return false, so
			// an empty selection never enables a command.
			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			if (fileOperation == null || workItems == null || workItems.Count == 0)
			{
				return false;
			}
			foreach (T item in workItems)
			{
				// Stops at the first item the command is not allowed for; the module type passed
				// matches the running module, TM or DM.
				if (fileOperation.CommandCheck(item, folder, command, GetFileOperationModuleType()) != ResultCode.Success)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// ワークアイテムに対して、フォルダでコマンドが実行できるかどうか
		/// </summary>
		public static bool GetCommandCarry(WorkItemProperties workItem, FolderReference folder, MainCommand command)
		{
			// Wraps the single item in a list so it goes through the same checks as a selection.
			return GetFOCommandCheck(new List<WorkItemProperties>() { workItem }, folder, command);
		}

		/// <summary>
		/// 受け付けられない状態（書き起こし中など）のディクテーションを変更するか確認します。
		/// </summary>
		public static showDialogResult isShowDialogOfUnacceptableStatus(WorkItemProperties workItem, FolderReference folder, MainCommand command)
		{
			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			// When there is no service, or the service decides no confirmation is needed, NotShown
			// is returned without any dialog.
			if (fileOperation == null || !fileOperation.isShowDialogOfUnacceptableStatus(workItem, folder, command, GetFileOperationModuleType()))
			{
				return showDialogResult.NotShown;
			}
			DialogResult answer = MessageBox.Show(Glossary.GetString(Glossary.CONFIRM_CHANGE_TRANSCRIBED), Application.ProductName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Only Yes maps to True; closing the box in any other way gives False.
			return (answer == DialogResult.Yes) ? showDialogResult.True : showDialogResult.False;
		}

		/// <summary>
		/// ロックされているファイルの名前を変更するか確認します。ロックされていなければ確認しません。
		/// </summary>
		public static bool ConfirmLockedFileRenaming(WorkItemProperties workItem, string newFileName)
		{
			// A null or unlocked item is allowed without asking.
			if (workItem == null || !workItem.IsLocked)
			{
				return true;
			}
			// The new name is shown on its own line below the question.
			DialogResult answer = MessageBox.Show(Glossary.GetString(Glossary.CONFIRM_RENAME_LOCKED) + Environment.NewLine + newFileName,
				Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			return answer == DialogResult.Yes;
		}

		/// <summary>
		/// 変更できるプロセスとステータスの組み合わせ（書き起こしと音声認識の、各段階の状態）
		/// </summary>
		public static List<ProcessStatus> GetDefaultProcessStatus()
		{
			List<ProcessStatus> list = new List<ProcessStatus>();
			// Two processes times four statuses gives eight entries: all the Transcription pairs
			// first, then the VoiceRecognition pairs in the same status order.
			foreach (DictationProcess process in new DictationProcess[] { DictationProcess.Transcription, DictationProcess.VoiceRecognition })
			{
				foreach (DictationStatus status in new DictationStatus[] { DictationStatus.Pending, DictationStatus.Inprogress, DictationStatus.Interrupted, DictationStatus.Finished })
				{
					list.Add(new ProcessStatus() { Process = process, Status = status });
				}
			}
			return list;
		}

		/// <summary>
		/// ディクテーションが LP モード（長時間録音）の音質かどうか
		/// </summary>
		public static bool IsLPMode(DictationReference dictation)
		{
			// A null dictation is treated as not LP.
			if (dictation == null)
			{
				return false;
			}
			// Only the five LP quality values listed here count; every other quality returns
			// false.
			switch (dictation.QualityDetail.Quality)
			{
				case DssQuality.LP:
				case DssQuality.LP_SCVA:
				case DssQuality.DDS2_LP:
				case DssQuality.DDS2_LP8:
				case DssQuality.DDS2_LP8WAV:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// オプションに保存されたパス（エイリアスを含む）を実際のパスにします。
		/// </summary>
		public static string OptionToPath(string optionPath)
		{
			// Starts from the input, so a path that is not an alias, or one read while the option
			// manager is unavailable, comes back unchanged.
			string path = optionPath;
			UtilDataManager manager = UtilDataManager.GetInstance();
			if (optionPath != null && manager != null && manager.OptionManager != null)
			{
				string dirPath;
				// When Alias2Dir returns false, dirPath is ignored and the input path is kept.
				if (manager.OptionManager.Alias2Dir(optionPath, out dirPath))
				{
					path = dirPath;
				}
			}
			// Backslashes become the platform separator, which on Windows leaves the path as it
			// is; null stays null.
			return (path == null) ? null : path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// ファイル名の拡張子を、選択された拡張子にします。リストにある拡張子は取り除きます。
		/// </summary>
		public static string GetSelectedExtensionCombinedFileName(string fileName, string extension, List<string> extensionList)
		{
			// Null becomes an empty string, and surrounding spaces are trimmed before matching.
			string name = (fileName ?? string.Empty).Trim();
			if (extensionList != null)
			{
				foreach (string ext in extensionList)
				{
					// The match ignores case, and only the first matching entry is removed. The
					// name must be longer than the extension, so a name that is only ".txt" keeps
					// it. For example, "Memo.TXT", with a list holding ".txt" and extension
					// ".doc", becomes "Memo.doc".
					if (!string.IsNullOrEmpty(ext) && name.Length > ext.Length && name.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
					{
						name = name.Substring(0, name.Length - ext.Length);
						break;
					}
				}
			}
			// The new extension is appended exactly as given, so it must include its dot.
			return name + extension;
		}

		/// <summary>
		/// ファイル名の入力欄から、ファイル名に使用できない文字を取り除きます。
		/// </summary>
		/// <param name="textBox">入力欄</param>
		/// <param name="isFileName">ファイル名の入力欄かどうか</param>
		public static void TextBoxChanged(TextBox textBox, bool isFileName)
		{
			// Returns early when nothing needs removing, so setting Text below triggers at most
			// one more pass, which finds no invalid character and stops.
			if (textBox == null || !isFileName || textBox.Text.IndexOfAny(cINVALID_FILENAME_CHARS) < 0)
			{
				return;
			}
			int position = textBox.SelectionStart;
			string text = textBox.Text;
			// Splitting on the invalid characters and joining the pieces drops every one of them.
			string valid = string.Concat(text.Split(cINVALID_FILENAME_CHARS));
			textBox.Text = valid;
			// The caret moves back by the total number of characters removed and is clamped to the
			// text. For example, "ab:c" with the caret at 4 becomes "abc" with the caret at 3.
			textBox.SelectionStart = Math.Max(0, Math.Min(valid.Length, position - (text.Length - valid.Length)));
		}

		/// <summary>
		/// 入力欄に空白以外の文字が入力されているかどうか
		/// </summary>
		public static bool LengthCheckTextBox(TextBox textBox)
		{
			// Text that is only whitespace counts as empty, and a null box returns false.
			return textBox != null && textBox.Text.Trim().Length > 0;
		}
		#endregion

		#region デバイス
		/// <summary>
		/// デバイスとファイルのやり取りができるかどうか（オーディオ/HIDのみのモードではできない）
		/// </summary>
		public static bool CheckFileExchange(Device device)
		{
			// Without a device there is no file exchange.
			if (device == null)
			{
				return false;
			}
			uint mode = GetNowDeviceMode(device);
			// Any mode other than HID with audio, or HID alone, allows exchange; when the mode
			// read fails, GetNowDeviceMode gives 0, which is compared like any other mode.
			return mode != (uint)SetModeKind.HIDAudio && mode != (uint)SetModeKind.HID;
		}

		/// <summary>
		/// デバイスのモードが切り替えられるかどうか
		/// </summary>
		public static bool GetCanChangeDeviceMode(Device device)
		{
			uint supportSetMode = 0;
			// A null device, or a failed read of the supported modes, means the mode cannot be
			// changed.
			if (device == null || device.GetSupportSetMode(out supportSetMode) != DeviceOperation.ResultCode.Sts_OK)
			{
				return false;
			}
			return GetCanChangeDeviceMode(supportSetMode);
		}

		/// <summary>
		/// 変更可能なモード（SupportSetModeKind のビット）から、モードが切り替えられるかどうか。二つ以上のモードに対応していれば切り替えられます。
		/// </summary>
		public static bool GetCanChangeDeviceMode(uint supportSetMode)
		{
			int count = 0;
			// Tests each member of SupportSetModeKind against the bit mask; a member whose value
			// is 0 never counts.
			foreach (SupportSetModeKind kind in Enum.GetValues(typeof(SupportSetModeKind)))
			{
				if ((supportSetMode & (uint)kind) != 0)
				{
					count++;
				}
			}
			// At least two supported modes are needed to switch. For example, a mask with the bits
			// of exactly two members set returns true, and a mask with one returns false.
			return count >= 2;
		}

		/// <summary>
		/// デバイスの現在のモード（SetModeKind）
		/// </summary>
		public static uint GetNowDeviceMode(Device device)
		{
			uint mode = 0;
			// 0 is returned for a null device or a failed read.
			if (device == null || device.GetMode(out mode) != DeviceOperation.ResultCode.Sts_OK)
			{
				return 0;
			}
			return mode;
		}

		/// <summary>
		/// デバイスにデータ流出防止（Read Only モード）が適用されているかどうか
		/// </summary>
		public static bool IsApplyVPNCompliant(Device device)
		{
			// A null device counts as not restricted; otherwise the device's EnablesReadOnlyMode
			// decides.
			return device != null && device.EnablesReadOnlyMode();
		}
		#endregion

		#region 描画
		/// <summary>
		/// 文字列を、領域の幅に収まらない部分を省略して描画します。
		/// </summary>
		public static void DrawString(Graphics graphics, string text, Font font, Brush brush, RectangleF bounds)
		{
			// NoWrap keeps the text on one line, and EllipsisCharacter ends it with an ellipsis
			// where it no longer fits; the StringFormat is disposed after drawing.
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.Trimming = StringTrimming.EllipsisCharacter;
				// Centers the text vertically; horizontal alignment stays at the default near
				// edge.
				format.LineAlignment = StringAlignment.Center;
				graphics.DrawString(text, font, brush, bounds, format);
			}
		}

		/// <summary>
		/// 画像と文字列を並べて描画します。
		/// </summary>
		/// <param name="selected">選択状態（反転色で描画する）かどうか</param>
		public static void DrawImageText(Graphics graphics, Image image, string text, Font font, Color foreColor, Rectangle bounds, bool selected)
		{
			int x = bounds.X;
			if (image != null)
			{
				// The image is never scaled up: its drawn height is the smaller of the row height
				// and its own height, and its width keeps the aspect ratio.
				int size = Math.Min(bounds.Height, image.Height);
				// Math.Max(1, ...) avoids a division by zero for an image of height 0. For
				// example, a 16x32 image in a 20-pixel row is drawn 10 wide and 20 high, centred
				// vertically.
				graphics.DrawImage(image, new Rectangle(x, bounds.Y + (bounds.Height - size) / 2, size * image.Width / Math.Max(1, image.Height), size));
				// The text starts 2 pixels after the image, so in that example x advances by 12.
				x += size * image.Width / Math.Max(1, image.Height) + 2;
			}
			if (!string.IsNullOrEmpty(text))
			{
				// Selected rows use the system highlight text colour instead of foreColor; the
				// brush is created on each call and disposed.
				using (Brush brush = new SolidBrush(selected ? SystemColors.HighlightText : foreColor))
				{
					// The text area narrows by the image width and is clamped at 0 when the image
					// fills the row.
					DrawString(graphics, text, font, brush, new RectangleF(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height));
				}
			}
		}
		#endregion

		#region ヘルプ
		/// <summary>
		/// ヘルプのトピックを表示します。
		/// </summary>
		public static void Contents(HelpTopic topic, Control parent)
		{
			// The help file name depends on the running module, TM or DM.
			string helpPath = GetHelpTextPath(GetHelpName(), null);
			if (!File.Exists(helpPath))
			{
				// A missing help file is only logged, so the user sees nothing.
				Log.Output(Log.LogType.Warn, "CommonMethods", "Contents", "ヘルプファイルがない({0})", helpPath);
				return;
			}
			if (topic == HelpTopic.Common)
			{
				// Common opens the table of contents; every other topic is passed as its numeric
				// value, used as the topic ID in the help file.
				Help.ShowHelp(parent, helpPath, HelpNavigator.TableOfContents);
			}
			else
			{
				// The topic number is formatted with the invariant culture, so the ID string has
				// no locale-specific digits or signs.
				Help.ShowHelp(parent, helpPath, HelpNavigator.TopicId, ((int)topic).ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// モジュールのヘルプファイル名
		/// </summary>
		public static string GetHelpName()
		{
			UtilDataManager manager = UtilDataManager.GetInstance();
			// When there is no UtilDataManager instance, the dictation help file is used.
			bool transcription = manager != null && manager.ModuleType == OptionManagement.ModuleType.TM;
			return transcription ? "TranscriptionModule.chm" : "DictationModule.chm";
		}

		/// <summary>
		/// ヘルプファイルのパス（実行ファイルのフォルダの Help\言語\ファイル名）
		/// </summary>
		/// <param name="helpName">ヘルプファイル名</param>
		/// <param name="language">言語。null は現在の言語</param>
		public static string GetHelpTextPath(string helpName, string language)
		{
			if (string.IsNullOrEmpty(language))
			{
				language = CommonData.DefaultLanguage;
			}
			// Built as StartupPath, then the Help folder, then the language folder, then the file
			// name.
			return Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, cHELP_FOLDER), language), helpName);
		}
		#endregion

		#region 内部処理
		/// <summary>
		/// UtilDataManager のモジュールに対応する、ファイル操作のモジュール
		/// </summary>
		private static DSS.FileOperationLib.ModuleType GetFileOperationModuleType()
		{
			// Same module test as GetHelpName: anything other than TM, including a missing
			// manager, is treated as the dictation module.
			UtilDataManager manager = UtilDataManager.GetInstance();
			bool transcription = manager != null && manager.ModuleType == OptionManagement.ModuleType.TM;
			return transcription ? DSS.FileOperationLib.ModuleType.TranscriptionModule : DSS.FileOperationLib.ModuleType.DictationModule;
		}

		/// <summary>
		/// Every registry read in this class goes through here. A missing key, a missing value or
		/// any exception yields an empty string, never null, and the key is disposed after reading.
		/// </summary>
		private static string ReadRegistryString(RegistryKey root, string subKey, string name)
		{
			try
			{
				using (RegistryKey key = root.OpenSubKey(subKey))
				{
					object value = (key == null) ? null : key.GetValue(name);
					// Values that are not strings, such as DWORDs, become text through ToString,
					// so ReadRegistryInt can parse them.
					return (value == null) ? string.Empty : value.ToString();
				}
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Warn, "CommonMethods", "ReadRegistryString", subKey + "\\" + name, ex);
				return string.Empty;
			}
		}

		/// <summary>
		/// Parses the string form with the invariant culture; empty or non-numeric text returns
		/// defaultValue. For example, an absent EveryDisplayDays gives 7, and a stored "10" gives
		/// 10.
		/// </summary>
		private static int ReadRegistryInt(RegistryKey root, string subKey, string name, int defaultValue)
		{
			int value;
			return int.TryParse(ReadRegistryString(root, subKey, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}
		#endregion

		#region 編集ウィンドウのツールバー
		/// <summary>
		/// デバイス操作ボタンの画像の ID（録音機のボタン ID）
		/// </summary>
		public enum VRButtonId : uint
		{
			/// <summary>
			/// Each member takes the value of the matching interop oaButtonID constant, so a button
			/// ID from that interop casts straight to this enum.
			/// </summary>
			RESOURCE_ID_BTN_PREVUEID = interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY,
			RESOURCE_ID_BTN_REVUEID = interop.SoltaRel.oaButtonID.OA_BUTTONID_REW,
			RESOURCE_ID_BTN_FASTID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FF,
			RESOURCE_ID_BTN_RECID = interop.SoltaRel.oaButtonID.OA_BUTTONID_REC,
			RESOURCE_ID_BTN_INDEXID = interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX,
			RESOURCE_ID_BTN_NEWEDID = interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW,
			RESOURCE_ID_BTN_BACKID = interop.SoltaRel.oaButtonID.OA_BUTTONID_REV,
			RESOURCE_ID_BTN_VOLDOWNID = interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEDOWN,
			RESOURCE_ID_BTN_VOLUPID = interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEUP,
			RESOURCE_ID_BTN_F1ID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A,
			RESOURCE_ID_BTN_F2ID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B,
			RESOURCE_ID_BTN_F3ID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C,
			RESOURCE_ID_BTN_F4ID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D,
			RESOURCE_ID_BTN_FAID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E,
			RESOURCE_ID_BTN_FBID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_F,
			RESOURCE_ID_BTN_FCID = interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_G,
			RESOURCE_ID_BTN_INSOVERID = interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT,
			RESOURCE_ID_BTN_MOUSELID = interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L,
			RESOURCE_ID_BTN_MOUSERID = interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R,
			RESOURCE_ID_BTN_TRACKBALLID = interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C,
		}

		/// <summary>
		/// デバイス操作ボタンに割り当てた修飾キー（Shift、Ctrl）の状態
		/// </summary>
		public enum DeviceCondition : uint
		{
			/// <summary>修飾キーを押したまま操作する</summary>
			CONDITION_ID_EXE = 1,
		}

		/// <summary>ツールバーのボタンの並び順（SetToolButtonIndex で付けたもの）</summary>
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ToolStripItem, object> toolButtonOrders =
			new System.Runtime.CompilerServices.ConditionalWeakTable<ToolStripItem, object>();

		/// <summary>
		/// 表示するボタンを並び順（設定の order）の位置にリストへ入れる（同じ並び順は入れた順）。
		/// </summary>
		public static void SetToolButtonIndex(List<ToolStripItem> items, ToolStripItem item, uint order)
		{
			// The order is kept in a ConditionalWeakTable keyed by the item, so the item itself is
			// not changed and the entry goes away once the item is collected. Add throws for a key
			// that is already present, hence the Remove first when an item is registered again.
			toolButtonOrders.Remove(item);
			toolButtonOrders.Add(item, order);
			int index = items.Count;
			// Walks back from the end past every item with a larger order, so equal orders keep
			// insertion order. For example, with orders 1, 3, 5, a new item with order 3 stops at
			// the existing 3 and goes in at index 2, giving 1, 3, 3, 5.
			while (index > 0)
			{
				object previous;
				// An item with no recorded order stops the walk, so the new item is never placed
				// before it.
				if (!toolButtonOrders.TryGetValue(items[index - 1], out previous) || (uint)previous <= order)
				{
					break;
				}
				index--;
			}
			items.Insert(index, item);
		}

		/// <summary>
		/// リストのボタンをその順にツールバーの先頭から並べる（リストにないボタンはその後ろ）。
		/// </summary>
		public static void RealizeToolButton(List<ToolStripItem> items, ToolStrip toolStrip)
		{
			// Layout is suspended so the removes and inserts are laid out only once, at the end.
			toolStrip.SuspendLayout();
			for (int i = 0; i < items.Count; i++)
			{
				// Removing first and then inserting at i moves each listed button to position i,
				// and a button not yet on the strip is simply added there. Buttons that are not in
				// the list are pushed behind the listed ones, keeping their existing order.
				toolStrip.Items.Remove(items[i]);
				toolStrip.Items.Insert(i, items[i]);
			}
			toolStrip.ResumeLayout();
		}
		#endregion
	}
}
