/*
 * Provides a settings page with three radio-button groups (DSS mode, recording mode and which
 * files to download), each inside a lockable group box. It moves their values between the screen,
 * a cached DictationSetting object, the parent page's device-information manager and a connected
 * device. LoadOptions fetches the cached setting from the manager by device name and shows it, and
 * WriteBackOptions reads the screen back into that object and stores it in the manager. The
 * ILoadableFromDevice members read the setting from the device under an ODI critical section, or
 * write it back, returning one result per group in a fixed order. On the customization-tool path
 * every screen value and lock flag is written, while the other path keeps groups the device
 * reports as locked; in both, writing Classic mode first rewrites the basic recording, folder and
 * function-button settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS;
using DSS.GUIControlLib.OptionDialog;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
	using ResultCode = DSS.DeviceOperation.ResultCode;
	using UpdateOption = DSS.DeviceOperation.UpdateOption;
	/// <summary>
	/// Dictation情報のプロパティページ
	/// </summary>
	public class DeviceDictationDetailUC : SettingDetailUC, ILoadableFromDevice
	{
		#region フィールド

		/// <summary>
		/// Cached dictation setting shared by LoadOptions, WriteBackOptions and ResetDataImpl. It
		/// stays null until a device-name branch in LoadOptions or the initial-value lookup in
		/// ResetDataImpl fills it, and while it is null WriteDeviceInfoData and LoadDeviceInfoData
		/// return without doing anything.
		/// </summary>
		private DSS.DeviceOperation.DictationSetting dictationSettingData = null;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 初期化処理を行います
		/// </summary>
		public DeviceDictationDetailUC()
		{
			// この呼び出しはデザイナ用に必要です。
			InitializeComponent();
		}

		#endregion

		#region プロパティ、メソッド

		/// <summary>
		/// 接続製品別に表示テキストを設定する処理を行います
		/// </summary>
		private void SetControls()
		{
			// Captions come from the glossary by number, so they replace the underscore-prefixed
			// placeholder texts assigned in InitializeComponent.
			grpDSSMode.Text = DSS.GUIResourceLib.Glossary.GetString(1348);					// DSSモードを表示テキストに設定
			rbtClassicDSS.Text = DSS.GUIResourceLib.Glossary.GetString(1664);				// クラシックDSSを表示テキストに設定
			rbtDSSPro.Text = DSS.GUIResourceLib.Glossary.GetString(1349);					// DSS Proを表示テキストに設定
			grpRecordingMode.Text = DSS.GUIResourceLib.Glossary.GetString(1876);			// 録音モード(Same CPM以降)を表示テキストに設定
			rbtOverwrite.Text = DSS.GUIResourceLib.Glossary.GetString(1666);				// オーバーライトを表示テキストに設定
			rbtAppend.Text = DSS.GUIResourceLib.Glossary.GetString(1663);					// アペンドを表示テキストに設定
			rbtInsert.Text = DSS.GUIResourceLib.Glossary.GetString(1665);					// インサートを表示テキストに設定
			grpDownloadFile.Text = DSS.GUIResourceLib.Glossary.GetString(1677);				// ファイルの取得方法を表示テキストに設定
			rbtAllFiles.Text = DSS.GUIResourceLib.Glossary.GetString(1018);					// 全てを表示テキストに設定
			rbtFinishedFiles.Text = DSS.GUIResourceLib.Glossary.GetString(1877);			// 終了済みを表示テキストに設定

			if (null != this.parentSettingUC)
			{
				// An exact type comparison, so a subclass of DeviceSettingUC does not pass; the
				// same test gates every access to the parent in this class.
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;

					// Administrative画面の場合はロックを表示する
					grpDownloadFile.CheckControlView	= deviceSettingUC.IsDeviceCustomizationTool;
					// The three groups are given the same IsDeviceCustomizationTool value, so
					// their CheckControlView settings always match.
					grpDSSMode.CheckControlView			= deviceSettingUC.IsDeviceCustomizationTool;
					grpRecordingMode.CheckControlView	= deviceSettingUC.IsDeviceCustomizationTool;
				}
			}

			// ロッククリック時にオプション編集を行うためのイベントをセッティングする
			this.AddLockCheckedEvent(this.Controls);
		}

		/// <summary>
		/// プロパティの値を設定情報に書き戻します
		/// </summary>
		/// <returns>true:更新成功、false：更新失敗</returns>
		public override bool WriteBackOptions()
		{
			// The base class check runs first; if it fails, nothing is converted or stored and
			// false is returned.
			if (false == base.WriteBackOptions())
			{
				return false;
			}

			if (null != this.parentSettingUC)
			{
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;

					// デバイスに設定する値を変換する
					this.WriteDeviceInfoData(ref this.dictationSettingData);

					// 取得した値を設定情報に書き戻す
					if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(1343))		// DS5000の場合
					{
						// The device name is compared against glossary strings in turn and the
						// first match decides which manager setter receives the cached object.
						// With no match, the object is still updated from the screen but stored
						// nowhere.
						deviceSettingUC.DeviceInfoManager.SetDS5000DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2198))	// DS3400の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS3400DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2261))	// DS7000の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS7000DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(3021))	// DS9000の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS9000DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(3023))	// DS9100の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS9100DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(3020))	// DS9500の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS9500DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2262))	// DS3500の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS3500DictationSetting(this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2444))	// DS5500の場合
					{
						deviceSettingUC.DeviceInfoManager.SetDS5500DictationSetting(this.dictationSettingData);
					}
				}
			}

			// Also reached when the parent is not exactly DeviceSettingUC, so true means only that
			// the base check passed.
			return true;
		}

		/// <summary>
		/// 各Profileに合わせて画面を変更する
		/// </summary>
		/// <remarks>デフォルト(99*99)で接続された場合に本メソッドを明示的に呼び出す</remarks>
		protected override void SetEachProfileSettings()
		{
			// Reapplies captions and lock-view flags; note that SetControls also calls
			// AddLockCheckedEvent each time it runs.
			this.SetControls();
		}

		/// <summary>
		/// プロパティにデータを表示する処理を行います
		/// </summary>
		protected override void LoadOptions()
		{
			// 読み込み中フラグをオンにする
			this._blnDataLoading = true;

			// 読込み
			if (null != this.parentSettingUC)
			{
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					// The loading flag stays set while LoadDeviceInfoData checks radio buttons,
					// which raises CheckedChanged and so InputValue_Changed for each button whose
					// state changes.
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;

					// Dictationの取得
					if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2198))						// DS3400
					{
						// Each getter writes the manager's stored setting into the field through
						// out; if no name matches, the field keeps whatever it held from an
						// earlier load or reset.
						deviceSettingUC.DeviceInfoManager.GetDS3400DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(1343))					// DS5000
					{
						deviceSettingUC.DeviceInfoManager.GetDS5000DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2261))					// DS7000
					{
						deviceSettingUC.DeviceInfoManager.GetDS7000DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(3021))					// DS9000
					{
						deviceSettingUC.DeviceInfoManager.GetDS9000DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(3023))					// DS9100
					{
						deviceSettingUC.DeviceInfoManager.GetDS9100DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(3020))					// DS9500
					{
						deviceSettingUC.DeviceInfoManager.GetDS9500DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2262))					// DS3500
					{
						deviceSettingUC.DeviceInfoManager.GetDS3500DictationSetting(out this.dictationSettingData);
					}
					else if (DeviceName == DSS.GUIResourceLib.Glossary.GetString(2444))					// DS5500
					{
						deviceSettingUC.DeviceInfoManager.GetDS5500DictationSetting(out this.dictationSettingData);
					}
					
					// 取得した値を画面に表示する
					this.LoadDeviceInfoData(this.dictationSettingData);

					// 読み込み中フラグをオフにする
					this._blnDataLoading = false;
				}
			}
		}

		/// <summary>
		/// プロパティにデータを表示する処理呼出を行います
		/// </summary>
		/// <remarks>デフォルト(99*99)で接続された場合のオプション取込処理</remarks>
		public override void CallLoadOptions()
		{
			// Public entry that forwards to the protected LoadOptions, so a caller can refresh the
			// screen from the manager's cached setting.
			this.LoadOptions();
		}

		/// <summary>
		/// フォームの入力値と設定値とのチェック処理を行います(漏れチェック)
		/// </summary>
		/// <returns>判定結果</returns>
		protected override bool CheckForLack()
		{
			// No page-specific check is added; the base class result is returned as is.
			return base.CheckForLack();
		}

		/// <summary>
		/// プロパティ画面の値をチェック処理を行います(エラーチェック)
		/// </summary>
		/// <returns>判定結果</returns>
		protected override bool CheckValue()
		{
			// No page-specific value check is added; the base class result is returned as is.
			return base.CheckValue();
		}

		/// <summary>
		/// 表示データ(DictationSetting)をデバイスに設定する値に変換する処理を行います
		/// </summary>
		/// <param name="dictationInfo">変換したDictationにセットするためのパラメータ</param>
		private void WriteDeviceInfoData(ref DSS.DeviceOperation.DictationSetting dictationInfo)
		{
			// A null target leaves nothing to fill, so the method returns and the caller's object
			// stays null.
			if (null == dictationInfo)
			{
				return;
			}

			// DSSモードの値を取得する
			if (rbtClassicDSS.Checked == true)
			{
				// Within each group the first checked button decides the value; if none is
				// checked, the field keeps the value it already had, for example one read from the
				// device.
				dictationInfo.dssModeSetting = (DSS.DeviceOperation.DSSMode)DSS.DeviceOperation.DSSMode.CLASSIC;
			}
			else if (rbtDSSPro.Checked == true)
			{
				dictationInfo.dssModeSetting = (DSS.DeviceOperation.DSSMode)DSS.DeviceOperation.DSSMode.PRO;
			}
			// The lock flag is set separately from the value and is always written, LOCK or
			// UNLOCK, from the group box's ControlLocked state.
			if (true == this.grpDSSMode.ControlLocked)
			{
				dictationInfo.dssModeLockSetting = DSS.DeviceOperation.LockSetting.LOCK;
			}
			else
			{
				dictationInfo.dssModeLockSetting = DSS.DeviceOperation.LockSetting.UNLOCK;
			}

			// 録音モードの値を取得する
			if (rbtAppend.Checked == true)
			{
				dictationInfo.recordingModeSetting = (DSS.DeviceOperation.RecFunction)DSS.DeviceOperation.RecFunction.APPEND;
			}
			else if (rbtInsert.Checked == true)
			{
				dictationInfo.recordingModeSetting = (DSS.DeviceOperation.RecFunction)DSS.DeviceOperation.RecFunction.INSERT;
			}
			else if (rbtOverwrite.Checked == true)
			{
				dictationInfo.recordingModeSetting = (DSS.DeviceOperation.RecFunction)DSS.DeviceOperation.RecFunction.OVERWRITE;
			}
			if (true == this.grpRecordingMode.ControlLocked)
			{
				dictationInfo.recordingModeLockSetting = DSS.DeviceOperation.LockSetting.LOCK;
			}
			else
			{
				dictationInfo.recordingModeLockSetting = DSS.DeviceOperation.LockSetting.UNLOCK;
			}

			// ファイルの取得方法の値を取得する
			if (rbtAllFiles.Checked == true)
			{
				dictationInfo.downloadFileSetting = (DSS.DeviceOperation.DownloadSetting)DSS.DeviceOperation.DownloadSetting.ALL;
			}
			else if (rbtFinishedFiles.Checked == true)
			{
				dictationInfo.downloadFileSetting = (DSS.DeviceOperation.DownloadSetting)DSS.DeviceOperation.DownloadSetting.FINISHED_ONLY;
			}
			if (true == this.grpDownloadFile.ControlLocked)
			{
				dictationInfo.downloadFileLockSetting = DSS.DeviceOperation.LockSetting.LOCK;
			}
			else
			{
				dictationInfo.downloadFileLockSetting = DSS.DeviceOperation.LockSetting.UNLOCK;
			}
		}

		/// <summary>
		/// デバイスから取得したDictationの情報を画面に表示する形に変換する処理を行います
		/// </summary>
		/// <param name="dictationInfo">変換したDictation情報が入ったパラメータ</param>
		private void LoadDeviceInfoData(DSS.DeviceOperation.DictationSetting dictationInfo)
		{
			// Null means nothing was fetched, so the current screen state is left as it is.
			if (null == dictationInfo)
			{
				return;
			}

			// DSSモードの値を表示する
			if (dictationInfo.dssModeSetting == DSS.DeviceOperation.DSSMode.CLASSIC)
			{
				// Assigning Checked raises CheckedChanged when the state changes, and the radio
				// button clears its siblings in the same group box.
				this.rbtClassicDSS.Checked		= true;
			}
			else if (dictationInfo.dssModeSetting == DSS.DeviceOperation.DSSMode.PRO)
			{
				this.rbtDSSPro.Checked			= true;
			}
			// Lock state is copied unconditionally: any value other than LOCK clears a lock left
			// from an earlier load.
			if (DSS.DeviceOperation.LockSetting.LOCK == dictationInfo.dssModeLockSetting)
			{
				this.grpDSSMode.ControlLocked = true;
			}
			else
			{
				this.grpDSSMode.ControlLocked = false;
			}

			// 録音モードの値を表示する
			if (dictationInfo.recordingModeSetting == DSS.DeviceOperation.RecFunction.APPEND)
			{
				// A recording mode outside the three handled values, such as SAME_CPM_EARLIER,
				// checks no button, so the previous or designer-default selection stays on screen.
				this.rbtAppend.Checked			= true;
			}
			else if (dictationInfo.recordingModeSetting == DSS.DeviceOperation.RecFunction.INSERT)
			{
				this.rbtInsert.Checked			= true;
			}
			else if (dictationInfo.recordingModeSetting == DSS.DeviceOperation.RecFunction.OVERWRITE)
			{
				this.rbtOverwrite.Checked		= true;
			}
			if (DSS.DeviceOperation.LockSetting.LOCK == dictationInfo.recordingModeLockSetting)
			{
				this.grpRecordingMode.ControlLocked = true;
			}
			else
			{
				this.grpRecordingMode.ControlLocked = false;
			}

			// ファイルの取得方法の値を表示する
			if (dictationInfo.downloadFileSetting == DSS.DeviceOperation.DownloadSetting.ALL)
			{
				this.rbtAllFiles.Checked		= true;
			}
			else if (dictationInfo.downloadFileSetting == DSS.DeviceOperation.DownloadSetting.FINISHED_ONLY)
			{
				this.rbtFinishedFiles.Checked	= true;
			}
			if (DSS.DeviceOperation.LockSetting.LOCK == dictationInfo.downloadFileLockSetting)
			{
				this.grpDownloadFile.ControlLocked = true;
			}
			else
			{
				this.grpDownloadFile.ControlLocked = false;
			}
		}
		#region GetDeviceInformation

		/// <summary>
		/// デバイスから、Dictation情報を取得します
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <returns>取得したDictation情報</returns>
		private DSS.DeviceOperation.DictationSetting GetDeviceInformation(DSS.DeviceOperation.Device targetDevice)
		{
			// The ODI critical section is held for the whole read and released by the using block
			// on every return path, including the early null returns.
			using (AutoCriticalSection autoLock = new AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.ODI))
			{
				if (autoLock.IsEnable() != true)
				{
					return null;
				}

				// Each level of the storage, ODI and system chain is checked in turn; a missing
				// level gives null, which LoadDataFromDeviceImpl treats as nothing to load.
				if (targetDevice.storageDev.odiDev == null)
				{
					return null;
				}
				if (targetDevice.storageDev.odiDev.systemInfo == null)
				{
					return null;
				}
				if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
				{
					return null;
				}

				Log.Output(Log.LogType.Info, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - Dictation情報をデバイスから取得する");
				DSS.DeviceOperation.DictationSetting retDictationSettingInfo;

				// Dictation情報取得
				if (ResultCode.Success != targetDevice.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out retDictationSettingInfo))
				{
					// A failed read is only logged; the method still returns whatever the getter
					// assigned to the out variable, so the caller's null check is what decides
					// whether loading goes on.
					Log.Output(Log.LogType.Error, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - Dictation情報の取得に失敗");
				}

				return retDictationSettingInfo;
			}
		}

		/// <summary>
		/// デバイスから、Dictation、Basic recording、Folder、Function Buttonの情報を取得します
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <param name="dictationSettingInfo">Dictation情報</param>
		/// <param name="basicRecordInfo">basic-record情報</param>
		/// <param name="folderInfo">フォルダー設定情報</param>
		/// <param name="functionButtonInfo">Function Button情報</param>
		private void GetDeviceInformation(DSS.DeviceOperation.Device targetDevice, out DSS.DeviceOperation.DictationSetting dictationSettingInfo, out DSS.DeviceOperation.BasicRecordingSetting basicRecordInfo, out DSS.DeviceOperation.FolderPropertyList folderInfo, out DSS.DeviceOperation.FunctionButtonSetting functionButtonInfo)
		{
			// All four outputs are cleared first so that every early return below leaves them
			// null, which the update paths test to choose the no-data result.
			dictationSettingInfo = null;
			basicRecordInfo = null;
			folderInfo = null;
			functionButtonInfo = null;
			
			using (AutoCriticalSection autoLock = new AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.ODI))
			{
				if (autoLock.IsEnable() != true)
				{
					return;
				}

				if (targetDevice.storageDev.odiDev == null)
				{
					return;
				}
				if (targetDevice.storageDev.odiDev.systemInfo == null)
				{
					return;
				}
				if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
				{
					return;
				}

				Log.Output(Log.LogType.Info, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - Dictation情報をデバイスから取得する");

				// Dictation情報取得
				if (ResultCode.Success != targetDevice.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out dictationSettingInfo))
				{
					// The four reads are independent: a failure is logged and the next read still
					// runs, so some outputs may be filled while others are not.
					Log.Output(Log.LogType.Error, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - Dictation情報の取得に失敗");
				}

				// Folder情報取得
				if (ResultCode.Success != targetDevice.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out folderInfo))
				{
					Log.Output(Log.LogType.Error, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - Folder情報の取得に失敗");
				}
				// BasicRecord情報取得
				if (ResultCode.Success != targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out basicRecordInfo))
				{
					Log.Output(Log.LogType.Error, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - BasicRecording情報の取得に失敗");
				}
				// Fn情報取得
				if (ResultCode.Success != targetDevice.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out functionButtonInfo))
				{
					Log.Output(Log.LogType.Error, "DeviceDictationDetailUC", "GetDeviceInformation", "Adnubustrative Settings - FunctionButtonSettings情報の取得に失敗");
				}
			}
		}
		#endregion

		/// <summary>
		/// 既に失敗している場合はその結果を保持し、そうでなければ次の結果を返します
		/// </summary>
		/// <param name="current">これまでの結果</param>
		/// <param name="next">次の処理の結果</param>
		/// <returns>最初の失敗結果、または次の結果</returns>
		private static ResultCode KeepFirstFailure(ResultCode current, ResultCode next)
		{
			// Keeps the first error. Once current is not Success it is returned unchanged. Because
			// callers pass the next device call as an argument, that call still runs after an
			// earlier failure. Example: Success then X gives X; X then Success stays X; X then Y
			// stays X.
			return (ResultCode.Success != current) ? current : next;
		}

		#region ILoadableFormDevice メンバ

		/// <summary>
		/// 表示データをデバイスから取得して、設定される処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <remarks>dss管理画面から使われます</remarks>
		public void LoadDataFromDevice(DSS.DeviceOperation.Device targetDevice)
		{
			// A null device is ignored before the parent is consulted.
			if (targetDevice == null)
			{
				return;
			}
			if (null != this.parentSettingUC)
			{
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;
					// The customization tool loads directly; otherwise SkipOnOptionEdit is set
					// true only for the duration of the load and set back to false right after it.
					if (deviceSettingUC.IsDeviceCustomizationTool)
					{
						this.LoadDataFromDeviceImpl(targetDevice);
					}
					else
					{
						this.SkipOnOptionEdit = true;
						this.LoadDataFromDeviceImpl(targetDevice);
						this.SkipOnOptionEdit = false;
					}
				}
			}
		}

		/// <summary>
		/// 表示データをデバイスに設定する処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <param name="option">設定する際のオプション</param>
		/// <returns>更新結果</returns>
		/// <remarks>dss管理画面から使われます</remarks>
		public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
		{
			// Returns null rather than a result array when the device is null or the parent is not
			// exactly DeviceSettingUC, so callers must handle a null result.
			if (null == targetDevice)
			{
				return null;
			}

			DeviceSettingResult.DeviceUpdateResult[] results = null;
			if (null != this.parentSettingUC)
			{
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;
					// The customization-tool path writes every value and lock flag from the
					// screen; the other path keeps settings the device already reports as locked.
					if (deviceSettingUC.IsDeviceCustomizationTool)
					{
						results = this.UpdateDataToDeviceForDCP(targetDevice, option);
					}
					else
					{
						results = this.UpdateDataToDeviceForDM(targetDevice, option);
					}
				}
			}

			return results;
		}

		/// <summary>
		/// 表示データを初期値に設定する処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <param name="option">設定する際のオプション</param>
		/// <returns>更新結果</returns>
		public DeviceSettingResult.DeviceUpdateResult[] ResetData(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
		{
			DeviceSettingResult.DeviceUpdateResult[] results = null;
			if (null != this.parentSettingUC)
			{
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;
					// A null targetDevice still reaches ResetDataImpl: the screen is reset to
					// initial values and the update step inside it returns null for that device.
					results = this.ResetDataImpl(targetDevice, option);
				}
			}

			return results;
		}

		/// <summary>
		/// デバイスから情報を取得できなかった場合の更新結果を取得します
		/// </summary>
		/// <returns>更新結果</returns>
		private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
		{
			// Builds three entries in the same order as the update paths' lists (DSS mode,
			// recording mode, download file), all UnSupportFail. It is used both when the device
			// data could not be read and when a write failed.
			List<DeviceSettingResult.DeviceUpdateResult> listResult = new List<DeviceSettingResult.DeviceUpdateResult>();

			DeviceSettingResult.DeviceUpdateResult updateResult = null;
			updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1348), // DSSモード
				DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);							   // 非対応のデバイスでのためエラー
			listResult.Add(updateResult);

			updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1876), // 録音モード(Same CPM以降)
				DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
			listResult.Add(updateResult);

			updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1677), // Download File
				DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
			listResult.Add(updateResult);

			return listResult.ToArray();
		}

		/// <summary>
		/// 表示データをデバイスから取得して、設定される処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <remarks>内部処理用</remarks>
		private void LoadDataFromDeviceImpl(DSS.DeviceOperation.Device targetDevice)
		{
			// デバイスから情報を取得する
			DSS.DeviceOperation.DictationSetting dictationSettingInfo = this.GetDeviceInformation(targetDevice);
			// A null read ends the load with the screen and the manager untouched.
			if (null == dictationSettingInfo)
			{
				return;
			}

			// 取得したデータを画面に反映させる
			this.LoadDeviceInfoData(dictationSettingInfo);
			// WriteBackOptions copies the screen into the cached field, not into
			// dictationSettingInfo, and stores that field in the manager for the current device
			// name.
			this.WriteBackOptions();
		}

		/// <summary>
		/// 表示データをデバイスに設定する処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <param name="option">設定する際のオプション</param>
		/// <returns>更新結果</returns>
		/// <remarks>内部処理用(デバイスカスタマイズツール)</remarks>
		private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
		{
			DSS.DeviceOperation.DictationSetting dictationSettingInfo;
			DSS.DeviceOperation.BasicRecordingSetting basicRecordInfo;
			DSS.DeviceOperation.FolderPropertyList folderInfo;
			DSS.DeviceOperation.FunctionButtonSetting functionButtonInfo;
			
			// デバイスから情報を取得する
			this.GetDeviceInformation(targetDevice, out dictationSettingInfo, out basicRecordInfo, out folderInfo, out functionButtonInfo);
			// Missing dictation, basic-recording or folder data returns the all-UnSupportFail list
			// before anything is written.
			if (null == dictationSettingInfo || null == basicRecordInfo || null == folderInfo)
			{
				return GetUpdateResultListForNoData();
			}

			// 返却するリストの作成
			List<DeviceSettingResult.DeviceUpdateResult> listResult = new List<DeviceSettingResult.DeviceUpdateResult>();

			DeviceSettingResult.DeviceUpdateResult updateResult = null;
			// Each item's status is decided from the values just read from the device, before the
			// screen values are applied; SAME_CPM_EARLIER marks an item the device does not
			// support.
			if (dictationSettingInfo.dssModeSetting != DSS.DeviceOperation.DSSMode.SAME_CPM_EARLIER)		// 非対応のデバイスではない場合
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1348),	// DSSモード
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);										// 成功
			}
			else
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1348),	// DSSモード
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);									// 非対応のデバイスでのためエラー
			}
			listResult.Add(updateResult);

			if (dictationSettingInfo.recordingModeSetting != DSS.DeviceOperation.RecFunction.SAME_CPM_EARLIER)	// 非対応のデバイスではない場合
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1876),	// 録音モード(Same CPM以降)
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);										// 成功
			}
			else
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1876),	// 録音モード(Same CPM以降)
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);									// 非対応のデバイスでのためエラー
			}
			listResult.Add(updateResult);

			if (dictationSettingInfo.downloadFileSetting != DSS.DeviceOperation.DownloadSetting.SAME_CPM_EARLIER)	// 非対応のデバイスではない場合
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1677),	// Download File
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);										// 成功
			}
			else
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1677),	// Download File
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);									// 非対応のデバイスでのためエラー
			}
			listResult.Add(updateResult);

			// デバイスに設定する値を変換する
			this.WriteDeviceInfoData(ref dictationSettingInfo);

			// Unlike the other update path, WriteDeviceInfoData above copied every screen value
			// and lock flag, whatever the device reported.
			Log.Output(Log.LogType.Info, "DeviceDictatonDetailUC", "UpdateDataToDeviceForDCP", "Common Settings - General情報をデバイスに設定する");
			ResultCode result = ResultCode.Success;
			using (AutoCriticalSection autoLock = new AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.ODI))
			{
				if (autoLock.IsEnable() != true)
				{
					// If the critical section cannot be taken, nothing is written and the result
					// becomes AUTO_LOCK_FAIL, which leads to the all-UnSupportFail list.
					result = ResultCode.AUTO_LOCK_FAIL;
				}
				else
				{
					// DSS Modeのみ他の情報にも、変更を加える
					if (dictationSettingInfo.dssModeSetting == DSS.DeviceOperation.DSSMode.CLASSIC)
					{
						// DSS ModeをClassicに切り替えると、それに伴い、初期化すべき値がdevice_infoファイルで決められている
						DeviceInformationManager.SetDssModeClassicData(ref basicRecordInfo,	// Basic recordingの初期化
							ref folderInfo,		// Folderの初期化
							ref functionButtonInfo,	// Function buttonの初期化
							this.DeviceName);
						// SetDssModeClassicData has rewritten the three related objects for this
						// device name. They are written before the dictation setting, and each
						// write is attempted even if an earlier one failed.
						result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(basicRecordInfo, option));
						result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(folderInfo, option));
						result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(functionButtonInfo, option));
					}
					result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(dictationSettingInfo, option));
				}
			}
			// Any failure discards the per-item list and reports every item as UnSupportFail
			// instead.
			if (ResultCode.Success != result)
			{
				Log.Output(Log.LogType.Error, "DeviceDictatonDetailUC", "UpdateDataToDeviceForDCP", "Common Settings - General情報の設定に失敗");
				return GetUpdateResultListForNoData();
			}

			return listResult.ToArray();
		}

		/// <summary>
		/// 表示データをデバイスに設定する処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <param name="option">設定する際のオプション</param>
		/// <returns>更新結果</returns>
		/// <remarks>内部処理用(dss管理画面)</remarks>
		private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
		{
			DSS.DeviceOperation.DictationSetting dictationSettingInfo;
			DSS.DeviceOperation.BasicRecordingSetting basicRecordInfo;
			DSS.DeviceOperation.FolderPropertyList folderInfo;
			DSS.DeviceOperation.FunctionButtonSetting functionButtonInfo;
			
			// デバイスから情報を取得する
			this.GetDeviceInformation(targetDevice, out dictationSettingInfo, out basicRecordInfo, out folderInfo, out functionButtonInfo);
			if (null == dictationSettingInfo || null == basicRecordInfo || null == folderInfo)
			{
				return GetUpdateResultListForNoData();
			}

			// 返却するリストの作成
			List<DeviceSettingResult.DeviceUpdateResult> listResult = new List<DeviceSettingResult.DeviceUpdateResult>();

			DeviceSettingResult.DeviceUpdateResult updateResult = null;
			// Each item follows the same pattern: a device lock gives LockFail and keeps the
			// device's value, an unsupported item gives UnSupportFail, and only otherwise is the
			// screen selection copied in. Lock settings are never changed on this path. Example:
			// DSS mode unlocked and PRO with Classic checked gives Success and CLASSIC; a locked
			// recording mode gives LockFail with the device's mode kept.
			if (dictationSettingInfo.dssModeLockSetting != DSS.DeviceOperation.LockSetting.LOCK)			// LOCKされていないデバイス
			{
				if (dictationSettingInfo.dssModeSetting != DSS.DeviceOperation.DSSMode.SAME_CPM_EARLIER)	// 非対応のデバイスではない
				{
					// 画面内容をデバイスオブジェクトに反映させる
					if (this.rbtClassicDSS.Checked == true)
					{
						dictationSettingInfo.dssModeSetting = (DSS.DeviceOperation.DSSMode)DSS.DeviceOperation.DSSMode.CLASSIC;
					}
					else if (this.rbtDSSPro.Checked == true)
					{
						dictationSettingInfo.dssModeSetting = (DSS.DeviceOperation.DSSMode)DSS.DeviceOperation.DSSMode.PRO;
					}

					updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1348),	// DSSモード
						DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);										// 成功
				}
				else																						// 非対応のデバイスの場合
				{
					updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1348),	// DSSモード
						DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);									// 非対応のデバイスでのためエラー
				}
			}
			else																							// LOCKされているデバイス
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1348),	// DSSモード
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);										// Lock設定でのため失敗
			}
			listResult.Add(updateResult);

			if (dictationSettingInfo.recordingModeLockSetting != DSS.DeviceOperation.LockSetting.LOCK)			// LOCKされていないデバイス
			{
				if (dictationSettingInfo.recordingModeSetting != DSS.DeviceOperation.RecFunction.SAME_CPM_EARLIER)	// 非対応のデバイスではない
				{
					// 画面内容をデバイスオブジェクトに反映させる
					if (this.rbtOverwrite.Checked == true)
					{
						dictationSettingInfo.recordingModeSetting = (DSS.DeviceOperation.RecFunction)DSS.DeviceOperation.RecFunction.OVERWRITE;
					}
					else if (this.rbtInsert.Checked == true)
					{
						dictationSettingInfo.recordingModeSetting = (DSS.DeviceOperation.RecFunction)DSS.DeviceOperation.RecFunction.INSERT;
					}
					else if (this.rbtAppend.Checked == true)
					{
						dictationSettingInfo.recordingModeSetting = (DSS.DeviceOperation.RecFunction)DSS.DeviceOperation.RecFunction.APPEND;
					}

					updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1876),	// 録音モード(Same CPM以降)
						DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);										// 成功
				}
				else																						// 非対応のデバイスの場合
				{
					updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1876),	// 録音モード(Same CPM以降)
						DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);									// 非対応のデバイスでのためエラー
				}
			}
			else																							// LOCKされているデバイス
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1876),	// 録音モード(Same CPM以降)
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);										// Lock設定でのため失敗
			}
			listResult.Add(updateResult);

			if (dictationSettingInfo.downloadFileLockSetting != DSS.DeviceOperation.LockSetting.LOCK)	// LOCKされていないデバイス
			{
				if (dictationSettingInfo.downloadFileSetting != DSS.DeviceOperation.DownloadSetting.SAME_CPM_EARLIER)	// 非対応のデバイスではない
				{
					// 画面内容をデバイスオブジェクトに反映させる
					if (this.rbtAllFiles.Checked == true)
					{
						dictationSettingInfo.downloadFileSetting = (DSS.DeviceOperation.DownloadSetting)DSS.DeviceOperation.DownloadSetting.ALL;
					}
					else if (this.rbtFinishedFiles.Checked == true)
					{
						dictationSettingInfo.downloadFileSetting = (DSS.DeviceOperation.DownloadSetting)DSS.DeviceOperation.DownloadSetting.FINISHED_ONLY;
					}

					updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1677),	// Download File
						DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);										// Success
				}
				else																						// 非対応のデバイスの場合
				{
					updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1677),	// Download File
						DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);									// 非対応のデバイスでのためエラー
				}
			}
			else																							// LOCKされているデバイス
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(DSS.GUIResourceLib.Glossary.GetString(1677),	// Download File
					DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);										// Lock設定でのため失敗	
			}
			listResult.Add(updateResult);

			Log.Output(Log.LogType.Info, "DeviceDictatonDetailUC", "UpdateDataToDeviceForDM", "Common Settings - General情報をデバイスに設定する");
			ResultCode result = ResultCode.Success;
			using (AutoCriticalSection autoLock = new AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.ODI))
			{
				if (autoLock.IsEnable() != true)
				{
					result = ResultCode.AUTO_LOCK_FAIL;
				}
				else
				{
					// DSS Modeのみ他の情報にも、変更を加える
					if (dictationSettingInfo.dssModeSetting == DSS.DeviceOperation.DSSMode.CLASSIC)
					{
						// DSS ModeをClassicに切り替えると、それに伴い、初期化すべき値がdevice_infoファイルで決められている
						DeviceInformationManager.SetDssModeClassicData(ref basicRecordInfo,	// Basic recordingの初期化
							ref folderInfo,		// Folderの初期化
							ref functionButtonInfo,	// Function buttonの初期化
							this.DeviceName);
						// The Classic test uses the value after the screen was applied, so a
						// device whose locked DSS mode already reads CLASSIC still gets its
						// related settings rewritten.
						result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(basicRecordInfo, option));
						result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(folderInfo, option));
						result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(functionButtonInfo, option));
					}
					result = KeepFirstFailure(result, targetDevice.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(dictationSettingInfo, option));
				}
			}
			// Same reporting as the customization-tool path: one failed write turns every entry
			// into UnSupportFail.
			if (ResultCode.Success != result)
			{
				Log.Output(Log.LogType.Error, "DeviceDictatonDetailUC", "UpdateDataToDeviceForDM", "Common Settings - General情報の設定に失敗");
				return GetUpdateResultListForNoData();
			}

			return listResult.ToArray();
		}

		/// <summary>
		/// 表示データを初期値に設定する処理を行います
		/// </summary>
		/// <param name="targetDevice">デバイスオブジェクト</param>
		/// <param name="option">設定する際のオプション</param>
		/// <returns>更新結果</returns>
		/// <remarks>内部処理用</remarks>
		private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
		{
			// Initial values are fetched into the cached field through ref for this device name
			// and tool mode; if the parent is not exactly DeviceSettingUC, the field keeps its
			// current content.
			if (null != this.parentSettingUC)
			{
				if (this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
				{
					DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;

					// 初期値を取得する
					deviceSettingUC.DeviceInfoManager.GetInitDictationSetting(this.DeviceName, ref this.dictationSettingData, deviceSettingUC.IsDeviceCustomizationTool);
				}
			}

			// 初期値を画面に反映させる
			this.LoadDeviceInfoData(this.dictationSettingData);

			// 画面からデバイスに値を設定する
			DeviceSettingResult.DeviceUpdateResult[] results = this.UpdateDataToDevice(targetDevice, option);

			// Order matters here. The screen is filled first because UpdateDataToDevice reads the
			// radio buttons, and on the customization-tool path also the lock boxes.
			// WriteBackOptions then stores the same screen state in the manager.
			this.WriteBackOptions();

			return results;
		}
		#endregion // ILoadableFormDevice メンバ

		#endregion // プロパティ、メソッド

		#region ラジオボタンのイベント

		/// <summary>
		/// 表示値の変更を行った際に発生するイベント
		/// </summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="e">イベントデータ</param>
		private void InputValue_Changed(object sender, EventArgs e)
		{
			// 適応ボタン活性化
			this.ApplySetting();
		}

		#endregion // ラジオボタンのイベント

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container before the base class disposes the control and its
			// child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDictationDetailUC));
			this.grpDownloadFile = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.rbtFinishedFiles = new System.Windows.Forms.RadioButton();
			this.rbtAllFiles = new System.Windows.Forms.RadioButton();
			this.grpRecordingMode = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.rbtInsert = new System.Windows.Forms.RadioButton();
			this.rbtAppend = new System.Windows.Forms.RadioButton();
			this.rbtOverwrite = new System.Windows.Forms.RadioButton();
			this.grpDSSMode = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.rbtDSSPro = new System.Windows.Forms.RadioButton();
			this.rbtClassicDSS = new System.Windows.Forms.RadioButton();
			this.grpDownloadFile.SuspendLayout();
			this.grpRecordingMode.SuspendLayout();
			this.grpDSSMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDownloadFile
			// 
			this.grpDownloadFile.Controls.Add(this.rbtFinishedFiles);
			this.grpDownloadFile.Controls.Add(this.rbtAllFiles);
			this.grpDownloadFile.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDownloadFile.ExecudeControls")));
			this.grpDownloadFile.Location = new System.Drawing.Point(16, 224);
			this.grpDownloadFile.Name = "grpDownloadFile";
			this.grpDownloadFile.Size = new System.Drawing.Size(352, 80);
			this.grpDownloadFile.TabIndex = 2;
			this.grpDownloadFile.TabStop = false;
			this.grpDownloadFile.Text = "_Download File";
			// 
			// rbtFinishedFiles
			// 
			this.rbtFinishedFiles.AutoSize = true;
			this.rbtFinishedFiles.Location = new System.Drawing.Point(16, 48);
			this.rbtFinishedFiles.Name = "rbtFinishedFiles";
			this.rbtFinishedFiles.Size = new System.Drawing.Size(106, 19);
			this.rbtFinishedFiles.TabIndex = 1;
			this.rbtFinishedFiles.Text = "_Finished files";
			this.rbtFinishedFiles.UseVisualStyleBackColor = true;
			this.rbtFinishedFiles.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// rbtAllFiles
			// 
			this.rbtAllFiles.AutoSize = true;
			this.rbtAllFiles.Checked = true;
			this.rbtAllFiles.Location = new System.Drawing.Point(16, 24);
			this.rbtAllFiles.Name = "rbtAllFiles";
			this.rbtAllFiles.Size = new System.Drawing.Size(71, 19);
			this.rbtAllFiles.TabIndex = 0;
			this.rbtAllFiles.TabStop = true;
			this.rbtAllFiles.Text = "_All files";
			this.rbtAllFiles.UseVisualStyleBackColor = true;
			this.rbtAllFiles.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// grpRecordingMode
			// 
			this.grpRecordingMode.Controls.Add(this.rbtInsert);
			this.grpRecordingMode.Controls.Add(this.rbtAppend);
			this.grpRecordingMode.Controls.Add(this.rbtOverwrite);
			this.grpRecordingMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpRecordingMode.ExecudeControls")));
			this.grpRecordingMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpRecordingMode.Location = new System.Drawing.Point(16, 104);
			this.grpRecordingMode.Name = "grpRecordingMode";
			this.grpRecordingMode.Size = new System.Drawing.Size(352, 104);
			this.grpRecordingMode.TabIndex = 1;
			this.grpRecordingMode.TabStop = false;
			this.grpRecordingMode.Text = "_Recording mode";
			// 
			// rbtInsert
			// 
			this.rbtInsert.AutoSize = true;
			this.rbtInsert.Location = new System.Drawing.Point(15, 72);
			this.rbtInsert.Name = "rbtInsert";
			this.rbtInsert.Size = new System.Drawing.Size(63, 19);
			this.rbtInsert.TabIndex = 2;
			this.rbtInsert.Text = "_Insert";
			this.rbtInsert.UseVisualStyleBackColor = true;
			this.rbtInsert.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// rbtAppend
			// 
			this.rbtAppend.AutoSize = true;
			this.rbtAppend.Location = new System.Drawing.Point(16, 48);
			this.rbtAppend.Name = "rbtAppend";
			this.rbtAppend.Size = new System.Drawing.Size(74, 19);
			this.rbtAppend.TabIndex = 1;
			this.rbtAppend.Text = "_Append";
			this.rbtAppend.UseVisualStyleBackColor = true;
			this.rbtAppend.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// rbtOverwrite
			// 
			this.rbtOverwrite.AutoSize = true;
			this.rbtOverwrite.Checked = true;
			this.rbtOverwrite.Location = new System.Drawing.Point(16, 24);
			this.rbtOverwrite.Name = "rbtOverwrite";
			this.rbtOverwrite.Size = new System.Drawing.Size(83, 19);
			this.rbtOverwrite.TabIndex = 0;
			this.rbtOverwrite.TabStop = true;
			this.rbtOverwrite.Text = "_Overwrite";
			this.rbtOverwrite.UseVisualStyleBackColor = true;
			this.rbtOverwrite.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// grpDSSMode
			// 
			this.grpDSSMode.Controls.Add(this.rbtDSSPro);
			this.grpDSSMode.Controls.Add(this.rbtClassicDSS);
			this.grpDSSMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDSSMode.ExecudeControls")));
			this.grpDSSMode.Location = new System.Drawing.Point(16, 8);
			this.grpDSSMode.Name = "grpDSSMode";
			this.grpDSSMode.Size = new System.Drawing.Size(352, 80);
			this.grpDSSMode.TabIndex = 0;
			this.grpDSSMode.TabStop = false;
			this.grpDSSMode.Text = "_DSS mode";
			// 
			// rbtDSSPro
			// 
			this.rbtDSSPro.AutoSize = true;
			this.rbtDSSPro.Location = new System.Drawing.Point(16, 48);
			this.rbtDSSPro.Name = "rbtDSSPro";
			this.rbtDSSPro.Size = new System.Drawing.Size(79, 19);
			this.rbtDSSPro.TabIndex = 1;
			this.rbtDSSPro.Text = "_DSS Pro";
			this.rbtDSSPro.UseVisualStyleBackColor = true;
			this.rbtDSSPro.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// rbtClassicDSS
			// 
			this.rbtClassicDSS.AutoSize = true;
			this.rbtClassicDSS.Checked = true;
			this.rbtClassicDSS.Location = new System.Drawing.Point(16, 24);
			this.rbtClassicDSS.Name = "rbtClassicDSS";
			this.rbtClassicDSS.Size = new System.Drawing.Size(99, 19);
			this.rbtClassicDSS.TabIndex = 0;
			this.rbtClassicDSS.TabStop = true;
			this.rbtClassicDSS.Text = "_classic DSS";
			this.rbtClassicDSS.UseVisualStyleBackColor = true;
			this.rbtClassicDSS.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
			// 
			// DeviceDictationDetailUC
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grpDownloadFile);
			this.Controls.Add(this.grpRecordingMode);
			this.Controls.Add(this.grpDSSMode);
			this.Name = "DeviceDictationDetailUC";
			this.grpDownloadFile.ResumeLayout(false);
			this.grpDownloadFile.PerformLayout();
			this.grpRecordingMode.ResumeLayout(false);
			this.grpRecordingMode.PerformLayout();
			this.grpDSSMode.ResumeLayout(false);
			this.grpDSSMode.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Designer container; InitializeComponent adds nothing to it, so it stays null and Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Lockable group box whose ControlLocked state is read by WriteDeviceInfoData and set by
		/// LoadDeviceInfoData; SetControls sets its CheckControlView.
		/// </summary>
		private LockGroupBox grpDSSMode;
		/// <summary>
		/// The designer checks Classic DSS, Overwrite and All files initially, so each group starts
		/// with one selection before any data is loaded.
		/// </summary>
		private System.Windows.Forms.RadioButton rbtDSSPro;
		private System.Windows.Forms.RadioButton rbtClassicDSS;
		private System.Windows.Forms.RadioButton rbtAppend;
		private System.Windows.Forms.RadioButton rbtOverwrite;
		private System.Windows.Forms.RadioButton rbtInsert;
		private LockGroupBox grpRecordingMode;
		private LockGroupBox grpDownloadFile;
		private System.Windows.Forms.RadioButton rbtFinishedFiles;
		private System.Windows.Forms.RadioButton rbtAllFiles;
	}
}
