//------------------------------------------------------------------------------
// 処理内容：ヘルプ、バージョン情報など選択時のイベント処理
//
// ファイル名：HelpEventOperation.cs
//------------------------------------------------------------------------------

using System;
using System.Collections;

using OptionManagement;
using DSS.FileOperationLib;
using ModuleType = OptionManagement.ModuleType;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Helpメニュー、バージョン情報メニュー選択時のイベント処理を扱うクラスです。
	/// </summary>
	public class HelpEventOperation : EventOperation
	{
		#region field
		/// <summary>
		/// These six model-name constants are the only names IsAllowDevice accepts. A device's
		/// reported model name must equal one of them exactly, with case and hyphens included.
		/// </summary>
		private const string ds5000ModelName   = "DS-5000";
		private const string ds5000IDModelName = "DS5000ID";
		private const string ds3400ModelName   = "DS-3400";
		private const string ds7000ModelName   = "DS-7000";
        private const string ds3500ModelName = "DS-3500";
        private const string ds5500ModelName = "DS-5500";
        /// <summary>
        /// This field is static, so every instance shares one help path. It stays empty until
        /// GetHelpTextPath runs.
        /// </summary>
        private static string helpTextPath = "";
		#endregion

		#region property

		/// <summary>
		/// Reads and writes the shared static help path with no validation. An assignment from any
		/// instance replaces the value for all instances.
		/// </summary>
		public static string HelpTextPath
		{
			set
			{ 
				helpTextPath = value;
			}
			get 
			{ 
				return helpTextPath;
			}

		}
		#endregion

		#region event

		/// <summary>列挙検索途中でメニューなど動作が発生した時に一旦列挙動作を停止させるイベント。</summary>
		public event IntroScanStopEvent introStop;
		#endregion
		#region constractor
		/// <summary>
		/// The constructor does no work. The device tree and the main form it relies on come from
		/// the EventOperation base class.
		/// </summary>
		public HelpEventOperation() {}
		#endregion
		#region private method

		/// <summary>
		/// ソフトウェアの最終アップデートチェック日時を更新する。
		/// </summary>
		private void UpdateLastTimeToSoftware()
		{
			// lastUpdateCheckに当日の日付を設定する
			UsrOtherSettings settings = UtilDataManager.GetInstance().UserOtherSettings;
			// Only the dictation and transcription module types get a date stamped. Any other
			// module type leaves the settings unchanged.
			switch (UtilDataManager.GetInstance().ModuleType)
			{
				case ModuleType.typeDM :
					settings.dtLastUpdateCheckDictationModule = DateTime.Today;
					break;

				case ModuleType.typeTM :
					settings.dtLastUpdateCheckTranscriptionModule = DateTime.Today;
					break;
			}
		}

		/// <summary>
		/// デバイスファームウェアの最終アップデートチェック日時を更新する。
		/// </summary>
		private void UpdateLastTimeToFirmware()
		{
			// lastUpdateCheckに当日の日付を設定する
			UsrOtherSettings settings = UtilDataManager.GetInstance().UserOtherSettings;
			// A single firmware check date is kept for every module type, unlike the software
			// date, which is stored separately per module.
			settings.dtLastUpdateCheckDeviceFirmware = DateTime.Today;
		}

        #endregion

        #region public method  

        /// <summary>
        /// 目次表示イベント
        /// </summary>
        /// <param name="topic"></param>
        public void Contents(CommonMethods.HelpTopic topic)
        {
            // Each public action raises introStop(true) first, so a device enumeration scan in
            // progress is paused before a menu action runs.
            if (introStop != null)
            {
                introStop(true);
            }
            // Opens the help contents at the requested topic, passing null as the second argument.
            CommonMethods.Contents(topic, null);
        }

		/// <summary>
		/// 音声認識プラグインのアップデートチェック(ダウンロードまで)イベント
		/// </summary>
		public void UpdatesDictationModule() 
		{
			if (introStop != null)
			{
				introStop(true);
			}
			UpdateServiceWrapper wrapper = new UpdateServiceWrapper();
			// The wrapper must be initialized with the option manager and module type before
			// CheckSoftwareUpdate is called on it.
			wrapper.Initialize(UtilDataManager.GetInstance().OptionManager, UtilDataManager.GetInstance().ModuleType, true);
			UpdateResult updateResult = wrapper.CheckSoftwareUpdate(UpdateServiceWrapper.UpdateModuleType.DSSPlayerPro, true, false);
			// Any result other than "none" or "success" counts as a check failure. The method logs
			// it and returns without recording a check date.
			if ((updateResult != UpdateResult.UPDATE_NONE) && (updateResult != UpdateResult.UPDATE_SUCCESS))
			{
				Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDictationModule", "アップデータのチェックエラー");
				return;
			}
			else if (updateResult == UpdateResult.UPDATE_NONE)
			{
				// Finding no update still counts as a completed check, so today's date is
				// recorded.
				UpdateLastTimeToSoftware();
				return;
			}
			string filePath;
			updateResult = wrapper.DownalodSoftwareUpdate(UpdateServiceWrapper.UpdateModuleType.DSSPlayerPro, out filePath);
			// If the user cancels the download, the check is still recorded as done. Other
			// download failures are only logged.
			if (updateResult == UpdateResult.UPDATE_CANCEL)
			{
				UpdateLastTimeToSoftware();
				return;
			}
			else if (updateResult != UpdateResult.UPDATE_SUCCESS)
			{
				Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDictationModule", "アップデータダウンロードエラー");
				return;
			}
			// The date is stamped before the update runs. A failed execution below therefore still
			// leaves today recorded as the last check.
			UpdateLastTimeToSoftware();
			updateResult = wrapper.ExecuteSoftwareUpdate(filePath, string.Empty);
			if (updateResult != UpdateResult.UPDATE_SUCCESS)
			{
				Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDictationModule", "アップデート実施エラー");                
				return;
			}

			Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDictationModule", "アップデート成功(Close処理)");
			// The main form is closed only after an update has been downloaded and executed
			// successfully.
			ParentFormMain.Close();
		}

		/// <summary>
		/// Returns true when at least one device in the tree is enabled and reports an accepted
		/// model name. Returns false when there is no tree or no such device.
		/// </summary>
		public bool IsConnectedDevice()
		{
			if (introStop != null)
			{
				introStop(true);
			}

            if (deviceTree == null)
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "IsConnectedDevice", "DeviceTreeViewオブジェクトがNULL");
                return false;
            }

            // 候補に上がったデバイスを、ArrayListに洗い出し
            ArrayList enableDeviceList = new ArrayList();

            foreach (Device enumeratedEnable in deviceTree.Devices)
            {
                // Each device is locked on its own while its enabled state and model name are
                // read. Devices that are not enabled are skipped.
                using (AutoCriticalSection autoEnable = new AutoCriticalSection(enumeratedEnable))
                {
                    if (autoEnable.IsEnable() == true)
                    {
                        // モデル決定
                        string detectedModelName;
                        enumeratedEnable.GetModelName(out detectedModelName);

                        if (IsAllowDevice(detectedModelName) == true)
                        {
                            enableDeviceList.Add(enumeratedEnable);
                        }
                    }
                }
            }

           

            // 対応デバイスが見つかったか？
            if (enableDeviceList.Count == 0)
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "IsConnectedDevice", "DS-5000のデバイスが見つからない");
                return false;
            }
			return true;

		}

		/// <summary>
		/// Matches the name against the six model constants using exact, case-sensitive string
		/// equality. A null or unknown name returns false.
		/// </summary>
		private bool IsAllowDevice(string deviceModelName)
		{
			if (deviceModelName == ds5000ModelName ||
				deviceModelName == ds5000IDModelName ||
				deviceModelName == ds3400ModelName ||
                deviceModelName == ds7000ModelName ||
                deviceModelName == ds3500ModelName ||
                 deviceModelName == ds5500ModelName
                )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// デバイスファームウェアのアップデートチェック(ダウンロードまで)イベント
		/// </summary>
		public void UpdatesDeviceFirmware() 
		{
            if (introStop != null)
            {
            introStop(true);
             }

			// Without a device tree there is nothing to update, so the method returns before
			// contacting the update service.
			if (deviceTree == null)
			{
                Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "DeviceTreeViewオブジェクトがNULL");
                return; 
			}
            // 候補に上がったデバイスを、ArrayListに洗い出し
            ArrayList enableDeviceList = new ArrayList();

            foreach (Device enumeratedEnable in deviceTree.Devices)
            {
                using (AutoCriticalSection autoEnable = new AutoCriticalSection(enumeratedEnable))
                {
                    if (autoEnable.IsEnable() == true)
                    {
                        // モデル決定
                        string detectedModelName;
                        enumeratedEnable.GetModelName(out detectedModelName);

                        if (IsAllowDevice(detectedModelName) == true)
                        {
                            enableDeviceList.Add(enumeratedEnable);
                        }
                    }
                }
            }

           int enableDeviceCount = enableDeviceList.Count;

            // 対応デバイスが見つかったか？
            if (enableDeviceCount == 0)
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "DS-5000のデバイスが見つからない");
                return;
            }

            // デバイスオブジェクト取得
            Device selectedDevice = (Device)enableDeviceList[0];

            DeviceInfo deviceInfo = null;
            // The device was unlocked after the scan, so its enabled state is checked again. If it
            // is no longer enabled, deviceInfo stays null and the method returns below.
            using (AutoCriticalSection auto = new AutoCriticalSection(selectedDevice))
            {
                // 選択デバイス確認
                if (auto.IsEnable())
                {
                    selectedDevice.GetDeviceInformation(out deviceInfo);
                }
            }

            if (deviceInfo == null)
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "デバイスのバージョンが取得できない。");
                return;
            }

            // The device's current firmware version, cast to int, is the baseline the update check
            // compares against.
            int basisVersion = (int)deviceInfo.version;

            // 更新モジュールダウンロード
            UpdateServiceWrapper service = new UpdateServiceWrapper();
            service.Initialize(UtilDataManager.GetInstance().OptionManager, UtilDataManager.GetInstance().ModuleType, true);
            string modelName = string.Empty;
            // The model name is read again here, outside the critical section, to choose the
            // firmware type to request.
            selectedDevice.GetModelName(out modelName);
            UpdateServiceWrapper.UpdateDeviceType updateDeviceType;
            // Four accepted names map to their own update types. The two remaining accepted names,
            // or any other name read here, fall to the DS5000 type in the else branch.
            if (modelName == ds3400ModelName)
            {
                updateDeviceType = UpdateServiceWrapper.UpdateDeviceType.DS3400;
            }
            else if (modelName == ds7000ModelName)
            {
                updateDeviceType = UpdateServiceWrapper.UpdateDeviceType.DS7000;
            }
            else if (modelName == ds3500ModelName)
            {
              updateDeviceType = UpdateServiceWrapper.UpdateDeviceType.DS3500;
            }
            else if (modelName == ds5500ModelName)
            {
                updateDeviceType = UpdateServiceWrapper.UpdateDeviceType.DS5500;
            }
            else
            {
                updateDeviceType = UpdateServiceWrapper.UpdateDeviceType.DS5000;
            }

            UpdateResult updateResult = service.CheckFirmwareUpdate(updateDeviceType, basisVersion, false);

            // Handles results in the same order as the software path: check, then download, then
            // execute. Each failure is logged and ends the method.
            if ((updateResult != UpdateResult.UPDATE_NONE) && (updateResult != UpdateResult.UPDATE_SUCCESS))
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "アップデータのチェックエラー");
                return;
            }
            else if (updateResult == UpdateResult.UPDATE_NONE)
            {
                UpdateLastTimeToFirmware();
                return;
            }
            string filePath;
            updateResult = service.DownalodFirmwareUpdate(updateDeviceType, out filePath);
            if (updateResult == UpdateResult.UPDATE_CANCEL)
            {
                UpdateLastTimeToFirmware();
                return;
            }
            else if (updateResult != UpdateResult.UPDATE_SUCCESS)
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "アップデータのダウンロードエラー");
                return;
            }
            // As in the software path, the check date is stamped before the firmware update
            // executes.
            UpdateLastTimeToFirmware();
            updateResult = service.ExecuteFirmwareUpdate(filePath);
            if (updateResult != UpdateResult.UPDATE_SUCCESS)
            {
                Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "アップデータの実行エラー");
                return;
            }
            // A successful firmware update only writes a log entry. Unlike the software update, it
            // does not close the main form.
            Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDeviceFirmware", "メソッド終了");
        }

		private void process_Exited(object sender, EventArgs e)
		{
		}

		public void AboutDictationModule()
		{
			if (introStop != null)
			{
				introStop(true);
			}

			// The dialog receives the trial-license flag and the remaining trial days. The using
			// block disposes it once the modal dialog closes.
			using (AboutDictationModule modalDlg = new AboutDictationModule(LMwrapper.IsFreeTrialLicense , LMwrapper.TrialLicenseRemainingDays))
			{
				modalDlg.ShowDialog();
			}
		}

		public void AboutTranscriptionModule()
		{
			if (introStop != null)
			{
				introStop(true);

			}

			// Same pattern as AboutDictationModule, but shows the transcription module's about
			// dialog.
			using (AboutTranscriptionModule modalDlg = new AboutTranscriptionModule(LMwrapper.IsFreeTrialLicense , LMwrapper.TrialLicenseRemainingDays))
			{
				modalDlg.ShowDialog();
			}
		}

		/// <summary>
		/// ヘルプファイルのパスを取得する
		/// </summary>
		public void GetHelpTextPath()
		{
			Log.Output(Log.LogType.Info, "HelpEventOperation", "GetHelpTextPath", "メソッドがコールされた");
            // The path is resolved from the current help name and stored in the static property,
            // where every instance sees it.
            HelpEventOperation.HelpTextPath  = CommonMethods.GetHelpTextPath(CommonMethods.GetHelpName(),null);
		}

		/// <summary>
		/// デバイスクラスから、デバイスマニュアルのダウンロードサイトを指示する
		/// </summary>
		public void DisplayDeviceManualDownloadSite()
		{

            if (introStop != null)
            {
                introStop(true);
            }
			DeviceManual deviceManual = new DeviceManual();

			// DeviceManual is initialized with the same option manager and module type as the
			// update wrapper, then shows the manual download site.
			deviceManual.Initialize(UtilDataManager.GetInstance().OptionManager, UtilDataManager.GetInstance().ModuleType, true);
			deviceManual.DisplayManualDownloadSite();
		}

		public bool UpdatesDictationModuleCheck()
		{
			// The external setting overrides everything else: when it disables software update,
			// the check is never allowed.
			if( ExternalSettings.IsDisabledSoftwareUpdate() )
			{
				// Disable
				Log.Output(Log.LogType.Info, "HelpEventOperation", "UpdatesDictationModuleCheck", "特殊設定によりSoftwareUpdateを無効化");
				return false;
			}

			// Only the SCREEN_BASE_F2 system type consults the configuration. Every other system
			// type goes straight to the final return and allows the check.
			if (AppCoreModule.SystemType == SystemType.SCREEN_BASE_F2)
			{
				CfgMnSoftwareUpdate cfgMnUpdateSW = UtilDataManager.GetInstance().CfgSoftwareUpdate;

				// A null software-update configuration disables the automatic check for
				// SCREEN_BASE_F2.
				if (cfgMnUpdateSW == null)
				{
					// 能動的チェックを行わない（起動直後）
					return false;
				}

				// Under SCP management, the check is allowed only when uiValue is 1. For example,
				// a value of 0 or 2 returns false. Outside SCP management, the method falls
				// through and returns true.
				if (CommonMethods.GetConfigManagementMode() == CommonMethods.ConfigManagementMode.SCP_MANAGEMENT) 
				{
					// 管理ツールによる能動的チェック無効化処理
					if (cfgMnUpdateSW.uiValue == 1)
					{
						return true;
					}
					else
					{
						// 能動的チェックを行わない
						return false;
					}
				}
			}
			return true;		
		}
        #endregion

        #region protected method

        /// <summary>
        /// Does nothing when the option manager raises this notification.
        /// </summary>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
