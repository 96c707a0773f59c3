/*
 * Drives the option dialog's setting pages for two device families. It reads a device's values
 * into the pages, writes page edits back to the device, resets pages to defaults and sets the job
 * number. Each operation has an all-pages form and a selected-page form; the selected page is
 * found by comparing the shared selectSubCategory string with enum member names. The all-pages
 * update and reset build every page, collect each page's result array and drop arrays whose first
 * entry reads "NoUpdate". They then transfer and flush under an AutoCriticalSection, reconnect,
 * and show one result dialog.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using DSS.WorkflowLib;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
	using UpdateOption = DSS.DeviceOperation.UpdateOption;
	public partial class DeviceSettingUC : SettingUC
	{
		#region オプション設定の更新 DS7000
		/// <summary>すべてのページのデータを読み込み。フォーマット時</summary>
		/// <param name="targetDevice">デバイス情報</param>
		private void LoadAllPageDS7000(Device targetDevice)
		{
			// A null device ends the load before any page is built, so the page fields are left as
			// they were.
			if (targetDevice == null)
			{
				return;
			}
			// すべてのページのデータを読み込み。
			CreateAllPageDataDS7000();

			// CreateAllPageDataDS7000 is called first so the page objects used below are in place.
			// Each page then reads its own values from the same device, starting with the
			// dictation page.
			_ucDictationDS7000.LoadDataFromDevice(targetDevice);
			_ucCommonSettingsGeneralDS7000.LoadDataFromDevice(targetDevice);
			_ucRecordingDS7000.LoadDataFromDevice(targetDevice);
			_ucCommonSettingsDisplayDS7000.LoadDataFromDevice(targetDevice);
			_ucAdministrativeSettingsGeneralDS7000.LoadDataFromDevice(targetDevice);
			_ucAdministrativeSettingsDisplayDS7000.LoadDataFromDevice(targetDevice);
			_ucSecurityDS7000.LoadDataFromDevice(targetDevice);
			_ucWorktypeListDS7000.LoadDataFromDevice(targetDevice);
			_ucAuthorListDS7000.LoadDataFromDevice(targetDevice);
			_ucFolderDS7000.LoadDataFromDevice(targetDevice);
			_ucButtonDS7000.LoadDataFromDevice(targetDevice);
			_ucHandsFreeDS7000.LoadDataFromDevice(targetDevice);
		}

		/// <summary>選択されたページのみのデータを読み込み。再読込時</summary>
		/// <param name="targetDevice">デバイス情報</param>
		private void LoadOnlyPageDS7000(Device targetDevice)
		{
			// A null device reads nothing. Unlike the all-pages load, this path builds no pages,
			// so it reads into whatever page object the matching field already holds.
			if (targetDevice == null)
			{
				return;
			}
			// 選択されたページのみのデータを読み込み
			if (selectSubCategory == SubCategoryTypeDS7000.CommonSettingsGeneral.ToString())
			{
				// selectSubCategory holds an enum member name, so each branch compares it with the
				// string form of a SubCategoryTypeDS7000 value. A name that matches no branch
				// loads nothing.
				_ucCommonSettingsGeneralDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Recording.ToString())
			{
				_ucRecordingDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Display.ToString())
			{
				_ucCommonSettingsDisplayDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString())
			{
				_ucAdministrativeSettingsGeneralDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString())
			{
				_ucAdministrativeSettingsDisplayDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Security.ToString())
			{
				_ucSecurityDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.WorktypeList.ToString())
			{
				_ucWorktypeListDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AuthorList.ToString())
			{
				_ucAuthorListDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Folder.ToString())
			{
				// The folder page goes through the shared LoadDataFromDevice helper, passing the
				// sub-category name and DeviceType.DS7000, instead of calling the page directly.
				LoadDataFromDevice(selectSubCategory, DeviceType.DS7000, _ucFolderDS7000, targetDevice);

			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Dictation.ToString())
			{
				_ucDictationDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Button.ToString())
			{
				_ucButtonDS7000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.HandsFree.ToString())
			{
				_ucHandsFreeDS7000.LoadDataFromDevice(targetDevice);
			}
		}

		/// <summary>
		/// すべて更新ボタンの挙動。
		/// </summary>
		/// <param name="targetDevice"></param>
		private void UpdateAllPageDS7000(Device targetDevice)
		{
			// A null device returns before the visible page is written back or anything is sent.
			if (targetDevice == null)
			{
				return;
			}
			// 再選択前に現在の画面の内容を更新しておく
			SettingDetailUC selected = (SettingDetailUC)_hstSubCategory[selectSubCategory];
			// WriteBackOptions pushes the visible page's edits into its option data before
			// anything is sent, so on-screen changes are included. The null check covers a lookup
			// that yields no page for selectSubCategory.
			if (selected != null)
			{
				selected.WriteBackOptions();
			}

			// 全ページのデータを作成して、デバイスに内容を反映してから、画面を表示する。
			CreateAllPageDataDS7000();

			// データ更新前にデータの設定チェックを行ってデータを更新する
			DeviceSettingResult.DeviceUpdateResult[] resultCommon = null;
			DeviceSettingResult.DeviceUpdateResult[] resultRec = null;
			DeviceSettingResult.DeviceUpdateResult[] resultDisplay = null;
			DeviceSettingResult.DeviceUpdateResult[] resultAdminGeneral = null;
			DeviceSettingResult.DeviceUpdateResult[] resultAdminDisplay = null;
			DeviceSettingResult.DeviceUpdateResult[] resultSecurity = null;
			DeviceSettingResult.DeviceUpdateResult[] resultWorkType = null;
			DeviceSettingResult.DeviceUpdateResult[] resultDictation = null;
			DeviceSettingResult.DeviceUpdateResult[] resultAuthor = null;
			DeviceSettingResult.DeviceUpdateResult[] resultFolder = null;
			DeviceSettingResult.DeviceUpdateResult[] resultButton = null;
			DeviceSettingResult.DeviceUpdateResult[] resultHandsFree = null;

			try
			{
				// The worktype list and dictation pages are sent with UpdateOption.Inspect; every
				// other page uses UpdateOption.DataOnly. The pages are written in this order,
				// which differs from the order their results are listed below.
				resultWorkType = _ucWorktypeListDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
				resultDictation = _ucDictationDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);

				resultCommon = _ucCommonSettingsGeneralDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultRec = _ucRecordingDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultDisplay = _ucCommonSettingsDisplayDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultAdminGeneral = _ucAdministrativeSettingsGeneralDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultAdminDisplay = _ucAdministrativeSettingsDisplayDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultSecurity = _ucSecurityDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultAuthor = _ucAuthorListDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultFolder = _ucFolderDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultButton = _ucButtonDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
				resultHandsFree = _ucHandsFreeDS7000.UpdateDataToDevice(targetDevice, UpdateOption.DataOnly);
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining page updates and only its message is logged.
				// Results of pages not yet reached stay null, so the filters below skip them, and
				// the transfer and flush still run afterwards.
				Log.Output(Log.LogType.Error, nameof(DeviceSettingUC), nameof(UpdateAllPageDS7000), ex.Message);
			}
			// 取得結果を  リスト型にして表示できるようにする
			List<DeviceSettingResult.DeviceUpdateResult> myDeviceUpdateResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
			{
				// A page's result array joins the list only when it is non-null and its first
				// entry is not "NoUpdate". Only that first entry decides, so the whole array is
				// kept or dropped together. For example, a common-settings array whose first entry
				// reads "NoUpdate" adds nothing, even if later entries differ.
				if (resultCommon != null && resultCommon[0].resultString != "NoUpdate")
				{ myDeviceUpdateResultList.AddRange(resultCommon); }
			}

			if (resultRec != null && resultRec[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultRec); }

			if (resultDisplay != null && resultDisplay[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultDisplay); }

			if (resultAdminGeneral != null && resultAdminGeneral[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultAdminGeneral); }

			if (resultAdminDisplay != null && resultAdminDisplay[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultAdminDisplay); }

			if (resultSecurity != null && resultSecurity[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultSecurity); }

			if (resultWorkType != null && resultWorkType[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultWorkType); }

			if (resultAuthor != null && resultAuthor[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultAuthor); }

			if (resultFolder != null && resultFolder[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultFolder); }

			// The dialog rows follow this listing order: common, recording, display,
			// administrative general and display, security, worktype, author, folder, dictation,
			// button, then hands-free.
			if (resultDictation != null && resultDictation[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultDictation); }

			if (resultButton != null && resultButton[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultButton); }

			if (resultHandsFree != null && resultHandsFree[0].resultString != "NoUpdate")
			{ myDeviceUpdateResultList.AddRange(resultHandsFree); }

			// TransferAllPages runs first and Flush second, both inside an AutoCriticalSection on
			// the device. If the section cannot be entered, the failure is logged and the method
			// returns without reconnecting or showing results. Otherwise DeviceReconnect runs
			// after the section is released, and then the dialog is shown.
			using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
			{
				if (!acs.IsEnable())
				{
					Log.Output(Log.LogType.Error, nameof(DeviceSettingUC), nameof(UpdateAllPageDS7000), "デバイスが存在しない");
					return;
				}
				// システムに設定ファイル全体を転送させる。
				targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

				// デバイス反映
				targetDevice.Flush();
			}
			// 必要に応じて設定を再起動させる。
			_ucCommonSettingsGeneralDS7000.DeviceReconnect(targetDevice);

			// 結果を ダイアログ で表示する。
			ShowUpdateResultDS7000(myDeviceUpdateResultList.ToArray());

			// 転送終了。
		}

		/// <summary>
		/// 変更した設定項目だけ反映ボタン挙動。
		/// </summary>
		private void UpdateOnlyPageDS7000(Device targetDevice)
		{
			// A null device returns before the visible page is written back.
			if (targetDevice == null)
			{
				return;
			}

			// 再選択前に現在の画面の内容を更新しておく
			SettingDetailUC selected = (SettingDetailUC)_hstSubCategory[selectSubCategory];
			// This is the same write-back as in the all-pages update, so the page sent below
			// carries what is currently on screen.
			if (selected != null)
			{
				selected.WriteBackOptions();
			}

			// 選択されたページのみのデータを作成して、デバイスに内容を反映してから、結果を返す。
			DeviceSettingResult.DeviceUpdateResult[] ret = null;

			// データ更新前にデータの設定チェックを行ってデータを更新する
			if (selectSubCategory == SubCategoryTypeDS7000.CommonSettingsGeneral.ToString())
			{
				// Only the selected page is sent, always with UpdateOption.Inspect. No
				// AutoCriticalSection, TransferAllPages, Flush or reconnect follows in this
				// method.
				ret = _ucCommonSettingsGeneralDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Recording.ToString())
			{
				ret = _ucRecordingDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Display.ToString())
			{
				ret = _ucCommonSettingsDisplayDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString())
			{
				ret = _ucAdministrativeSettingsGeneralDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString())
			{
				ret = _ucAdministrativeSettingsDisplayDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Security.ToString())
			{
				ret = _ucSecurityDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.WorktypeList.ToString())
			{
				ret = _ucWorktypeListDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AuthorList.ToString())
			{
				ret = _ucAuthorListDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Folder.ToString())
			{
				ret = _ucFolderDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);

			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Dictation.ToString())
			{
				ret = _ucDictationDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Button.ToString())
			{
				ret = _ucButtonDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.HandsFree.ToString())
			{
				ret = _ucHandsFreeDS7000.UpdateDataToDevice(targetDevice, UpdateOption.Inspect);
			}
			else
			{
				// A sub-category name that matches no branch leaves the method without showing a
				// dialog.
				return;
			}

			// A first entry of "NoUpdate" means no dialog is shown. A null result is not filtered
			// and is passed to ShowUpdateResultDS7000 as it is.
			if (ret != null && ret[0].resultString == "NoUpdate")
			{
				return;
			}
			// 結果を ダイアログ で表示する。
			ShowUpdateResultDS7000(ret);

		}

		#endregion

		/// <summary>すべてのページのデータを初期化。フォーマット時</summary>
		/// <param name="targetDevice">デバイス情報</param>
		private void ResetAllPageDS7000(Device targetDevice)
		{
			// すべてのページのデータを初期化。
			CreateAllPageDataDS7000();

			// No null check comes before these calls, so every page's ResetData receives
			// targetDevice even when it is null. The null test further down only decides whether
			// results are gathered, transferred and shown. Dictation and administrative display
			// are reset with UpdateOption.Inspect.
			DeviceSettingResult.DeviceUpdateResult[] result = _ucDictationDS7000.ResetData(targetDevice, UpdateOption.Inspect);

			DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSetting = _ucAdministrativeSettingsDisplayDS7000.ResetData(targetDevice, UpdateOption.Inspect);

			// From here on, every page is reset with UpdateOption.DataOnly.
			DeviceSettingResult.DeviceUpdateResult[] resultCommon = _ucCommonSettingsGeneralDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultRe = _ucRecordingDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultCommonSetting = _ucCommonSettingsDisplayDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultAdm = _ucAdministrativeSettingsGeneralDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultSec = _ucSecurityDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultWork = _ucWorktypeListDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultAut = _ucAuthorListDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			DeviceSettingResult.DeviceUpdateResult[] resultFold = _ucFolderDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			// ファンクションキー
			DeviceSettingResult.DeviceUpdateResult[] resultFuncKey = _ucButtonDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			// HFTリモートコン
			DeviceSettingResult.DeviceUpdateResult[] resultHandsFree = _ucHandsFreeDS7000.ResetData(targetDevice, UpdateOption.DataOnly);
			// Results are collected, sent to the device and shown only when a device was given.
			// With null, the resets above have still run and the method ends silently.
			if (targetDevice != null)
			{
				// リストにまとめる
				List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

				// This is the same filter as in the all-pages update: each array is kept only if
				// it is non-null and its first entry is not "NoUpdate". The administrative display
				// result sits after administrative general, and dictation sits near the end, so
				// the row order differs from the reset order.
				if (resultCommon != null && resultCommon[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultCommon);
				}

				if (resultRe != null && resultRe[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultRe);
				}

				if (resultCommonSetting != null && resultCommonSetting[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultCommonSetting);
				}

				if (resultAdm != null && resultAdm[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultAdm);
				}

				if (resultAdministrativeSetting != null && resultAdministrativeSetting[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultAdministrativeSetting);
				}

				if (resultSec != null && resultSec[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultSec);
				}

				if (resultWork != null && resultWork[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultWork);
				}

				if (resultAut != null && resultAut[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultAut);
				}

				if (resultFold != null && resultFold[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultFold);
				}

				if (result != null && result[0].resultString != "NoUpdate")
				{
					resultList.AddRange(result);
				}

				if (resultFuncKey != null && resultFuncKey[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultFuncKey);
				}
				if (resultHandsFree != null && resultHandsFree[0].resultString != "NoUpdate")
				{
					resultList.AddRange(resultHandsFree);
				}

				// As in the all-pages update, TransferAllPages and Flush run under the device
				// lock. If the lock cannot be taken, the error is logged and neither the reconnect
				// nor the result dialog happens.
				using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
				{
					if (!acs.IsEnable())
					{
						Log.Output(Log.LogType.Error, nameof(DeviceSettingUC), nameof(ResetAllPageDS7000), "デバイスが存在しない");
						return;
					}
					// システムに設定ファイル全体を転送させる。
					targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

					// デバイス反映
					targetDevice.Flush();
				}
				// 必要に応じて設定を再起動させる。
				_ucCommonSettingsGeneralDS7000.DeviceReconnect(targetDevice);

				// 結果を ダイアログ で表示する。
				ShowUpdateResultDS7000(resultList.ToArray());
			}
		}

		/// <summary>選択されたページのみのデータを初期化。再読込時</summary>
		/// <param name="targetDevice">デバイス情報</param>
		private void ResetOnlyPageDS7000(Device targetDevice)
		{
			// 選択されたページのみのデータを初期化
			DeviceSettingResult.DeviceUpdateResult[] ret = null;
			// The selected page is reset with UpdateOption.Inspect. There is no null check before
			// this, so a null device still reaches ResetData.
			if (selectSubCategory == SubCategoryTypeDS7000.CommonSettingsGeneral.ToString())
			{
				ret = _ucCommonSettingsGeneralDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Recording.ToString())
			{
				ret = _ucRecordingDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Display.ToString())
			{
				ret = _ucCommonSettingsDisplayDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString())
			{
				ret = _ucAdministrativeSettingsGeneralDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString())
			{
				ret = _ucAdministrativeSettingsDisplayDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Security.ToString())
			{
				ret = _ucSecurityDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.WorktypeList.ToString())
			{
				ret = _ucWorktypeListDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.AuthorList.ToString())
			{
				ret = _ucAuthorListDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Folder.ToString())
			{
				ret = _ucFolderDS7000.ResetData(targetDevice, UpdateOption.Inspect);

			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Dictation.ToString())
			{
				ret = _ucDictationDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.Button.ToString())
			{
				ret = _ucButtonDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else if (selectSubCategory == SubCategoryTypeDS7000.HandsFree.ToString())
			{
				ret = _ucHandsFreeDS7000.ResetData(targetDevice, UpdateOption.Inspect);
			}
			else
			{
				// A sub-category name that matches no branch returns without a dialog.
				return;
			}

			// A first entry of "NoUpdate" suppresses the dialog; a null result is not filtered
			// here.
			if (ret != null && ret[0].resultString == "NoUpdate")
			{
				return;
			}
			// The dialog is shown only when a device was given, so a reset with a null device runs
			// but reports nothing.
			if (targetDevice != null)
			{
				// 結果を ダイアログ で表示する。
				ShowUpdateResultDS7000(ret);
			}
		}

		/// <summary>
		/// Reads the device's current job number, lets the user edit it in a reusable dialog, and
		/// writes the new value back. When the new number's last four digits would fall below the
		/// current ones, extensions are checked first. The outer AutoCriticalSection, opened with
		/// DeviceObjectKind.odiDevice, is held for the whole sequence, including while the modal
		/// dialog is open.
		/// </summary>
		private void SetJobNumberDS7000(Device targetDevice)
		{
			// 指定のデバイスで取得できるジョブ番号を取得するダイアログ
			using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice, DeviceObjectKind.odiDevice))
			{
				// If the device lock cannot be taken, nothing happens and the user sees no
				// message.
				if (!acs.IsEnable())
				{
					return;
				}

				uint nowGetJobNumber = 0;
				// A nonzero return from GetJobNumber is treated as failure and ends the method
				// before any dialog appears.
				if (targetDevice.storageDev.GetJobNumber(out nowGetJobNumber) != 0)
				{
					return;
				}

				// The dialog is kept in the dlgJobNumber field. It is built once with the current
				// number and device, and later calls reload it through ReadyFormLoad instead of
				// recreating it.
				if (dlgJobNumber == null)
				{
					dlgJobNumber = new JobNumberSettingDialog(nowGetJobNumber, targetDevice);
				}
				else
				{
					dlgJobNumber.ReadyFormLoad(nowGetJobNumber, targetDevice);
				}

				if (dlgJobNumber.ShowDialog() == DialogResult.OK)
				{
					// Only the last four decimal digits are compared. For example, a current 12345
					// gives 2345 and a chosen 20100 gives 100; since 100 < 2345, the extension
					// check below runs. A chosen 12400 gives 2400, which is not below 2345, so the
					// check is skipped.
					UInt32 bfr1 = (UInt32)(dlgJobNumber.GetNowJobNumber() % 10000);
					UInt32 bfr2 = (UInt32)(nowGetJobNumber % 10000);

					// ジョブ番号に設定しようとしている値のチェックを行う
					if (bfr1 < bfr2)
					{
						bool isExtensionError;
						bool cashAdditionCheckResult = false;
						// The VPN search variant is used in two cases: not the customization tool
						// with RemoteSession.IsVpnMode set, or the customization tool with
						// RemoteSession.IsVpnMode4DCP set. Otherwise the direct search runs.
						if ((!IsDeviceCustomizationTool && RemoteSession.IsVpnMode) ||
							 (IsDeviceCustomizationTool && RemoteSession.IsVpnMode4DCP))
						{
							cashAdditionCheckResult = SearchExtension_VPN(targetDevice, out isExtensionError);
						}
						else
						{
							cashAdditionCheckResult = SearchExtension(targetDevice, out isExtensionError);
						}

						// A false result from the search ends the method without a message and
						// without setting the number.
						if (!cashAdditionCheckResult)
						{
							return;
						}

						// An extension error shows a warning box built from glossary strings and
						// also leaves the job number unchanged.
						if (isExtensionError)
						{
							MessageBox.Show(Glossary.GetString(2180), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}


					// The full value from the dialog, not the four-digit remainder, is what gets
					// written.
					nowGetJobNumber = dlgJobNumber.GetNowJobNumber();

					// 設定
					using (AutoCriticalSection acs2 = new AutoCriticalSection(targetDevice.storageDev))
					{
						// The write opens a second AutoCriticalSection on storageDev while the
						// outer one is still held. If it cannot be entered, the new number is not
						// written and no message is shown.
						if (acs2.IsEnable())
						{
							targetDevice.storageDev.SetJobNumber(nowGetJobNumber);
						}
					}
				}
			}
		}
		#region オプション設定の更新 DS9000
		/// <summary>
		/// すべてのUCを作成（DS9000)
		/// </summary>
		private void CreateAllPageDataDS9000()
		{
			// Each block below builds one DS9000 page only while its field is still null, so
			// repeated calls skip pages already built. This relies on CreateDS9000SubCategory
			// filling the field for the given name.
			string name = "";
			if (_ucCommonSettingsGeneralDS9000 == null)
			{
				name = SubCategoryTypeDS9000.CommonSettingsGeneral.ToString();
				// After each creation, _hstSubCategory is pointed at _hstDS9000, so once any page
				// is built here, later lookups by selectSubCategory use the DS9000 table. If every
				// page already exists, the table is left unchanged. SetSettingDetailUCData is
				// called with the same flags for every page.
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 共通
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucRecordingDS9000 == null)
			{
				name = SubCategoryTypeDS9000.Recording.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 録音
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucCommonSettingsDisplayDS9000 == null)
			{
				name = SubCategoryTypeDS9000.Display.ToString();
				CreateDS9000SubCategory(name);
				_hstSubCategory = _hstDS9000;
				// 表示(共通)
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucAdministrativeSettingsGeneralDS9000 == null)
			{
				name = SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 管理者設定
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucAdministrativeSettingsDisplayDS9000 == null)
			{
				name = SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 表示(管理者設定)
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucSecurityDS9000 == null)
			{
				name = SubCategoryTypeDS9000.Security.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// セキュリティ
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucFolderDS9000 == null)
			{
				name = SubCategoryTypeDS9000.Folder.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// フォルダー
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucWorktypeListDS9000 == null)
			{
				name = SubCategoryTypeDS9000.WorktypeList.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 業務idリスト
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucAuthorListDS9000 == null)
			{
				name = SubCategoryTypeDS9000.AuthorList.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 録音者リスト
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucButtonDS9000 == null)
			{
				name = SubCategoryTypeDS9000.Button.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// ボタン
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucDictationDS9000 == null)
			{
				name = SubCategoryTypeDS9000.Dictation.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// 指示(LiNoや業務idの内容の設定)
				SetSettingDetailUCData(name, true, false, true);
			}
			if (_ucHandsFreeDS9000 == null)
			{
				name = SubCategoryTypeDS9000.HandsFree.ToString();
				CreateDS9000SubCategory(name);
				// 所属を入れ替えて保持
				_hstSubCategory = _hstDS9000;
				// HandsFreeRc
				SetSettingDetailUCData(name, true, false, true);
			}
			// The button-function page is built only when deviceCustomizationTool is false.
			if (deviceCustomizationTool == false)
			{
				if (_ucButtonFunctionDS9000 == null)
				{
					name = SubCategoryTypeDS9000.ButtonFunction.ToString();
					CreateDS9000SubCategory(name);
					// 所属を入れ替えて保持
					_hstSubCategory = _hstDS9000;
					// ファンクションキー
					SetSettingDetailUCData(name, true, false, true);
				}
			}
		}

		/// <summary>
		/// 設定の結果を表示 DS9000
		/// </summary>
		private void ShowUpdateResultDS9000(DeviceSettingResult.DeviceUpdateResult[] resultList)
		{
			bool enableBackbutton = false;
			// The result dialog's back button is enabled only for a non-null, non-empty result
			// list. Null or an empty array still opens the dialog, with the button disabled.
			if (resultList != null && resultList.Length != 0)
			{
				enableBackbutton = true;
			}
			DeviceSettingResult dlg = new DeviceSettingResult(enableBackbutton, resultList);

			// CreateControl makes the dialog's window handle exist before ShowDialog blocks until
			// the user closes it.
			dlg.CreateControl();     // Handle作成

			dlg.ShowDialog();
		}
		/// <summary>すべてのページのデータを読み込み。フォーマット時</summary>
		/// <param name="targetDevice">デバイス情報</param>
		/// <remarks>初期値セットした後、デバイスから読込む</remarks>
		private void LoadAllPageDS9000(Device targetDevice)
		{
			// A null device returns before any page is created.
			if (targetDevice == null)
			{
				return;
			}
			// すべてのページのデータを読み込み。
			CreateAllPageDataDS9000();

			// Pages are built first, then each reads its values from the device, starting with
			// dictation. The button-function page that CreateAllPageDataDS9000 may build is not
			// loaded here.
			_ucDictationDS9000.LoadDataFromDevice(targetDevice);
			_ucCommonSettingsGeneralDS9000.LoadDataFromDevice(targetDevice);
			_ucRecordingDS9000.LoadDataFromDevice(targetDevice);
			_ucCommonSettingsDisplayDS9000.LoadDataFromDevice(targetDevice);
			_ucAdministrativeSettingsGeneralDS9000.LoadDataFromDevice(targetDevice);
			_ucAdministrativeSettingsDisplayDS9000.LoadDataFromDevice(targetDevice);
			_ucSecurityDS9000.LoadDataFromDevice(targetDevice);
			_ucWorktypeListDS9000.LoadDataFromDevice(targetDevice);
			_ucAuthorListDS9000.LoadDataFromDevice(targetDevice);
			_ucFolderDS9000.LoadDataFromDevice(targetDevice);
			_ucButtonDS9000.LoadDataFromDevice(targetDevice);
			_ucHandsFreeDS9000.LoadDataFromDevice(targetDevice);

		}

		/// <summary>選択されたページのみのデータを読み込み。再読込時</summary>
		/// <param name="targetDevice">デバイス情報</param>
		/// <remarks>初期値セットした後、デバイスから読込む</remarks>
		private void LoadOnlyPageDS9000(Device targetDevice)
		{
			// Like the DS7000 version, this builds no pages and reads only into the page matching
			// selectSubCategory. A name that matches no branch reads nothing.
			if (targetDevice == null)
			{
				return;
			}

			// 選択されたページのみのデータを読み込み
			if (selectSubCategory == SubCategoryTypeDS9000.CommonSettingsGeneral.ToString())
			{
				_ucCommonSettingsGeneralDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.Recording.ToString())
			{
				_ucRecordingDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.Display.ToString())
			{
				_ucCommonSettingsDisplayDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString())
			{
				_ucAdministrativeSettingsGeneralDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString())
			{
				_ucAdministrativeSettingsDisplayDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.Security.ToString())
			{
				_ucSecurityDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.WorktypeList.ToString())
			{
				_ucWorktypeListDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.AuthorList.ToString())
			{
				_ucAuthorListDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.Folder.ToString())
			{
				// The folder page is loaded through the shared LoadDataFromDevice helper with
				// DeviceType.DS9000, while the other pages call their own LoadDataFromDevice.
				LoadDataFromDevice(selectSubCategory, DeviceType.DS9000, _ucFolderDS9000, targetDevice);

			}
			else if (selectSubCategory == SubCategoryTypeDS9000.Dictation.ToString())
			{
				_ucDictationDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.Button.ToString())
			{
				_ucButtonDS9000.LoadDataFromDevice(targetDevice);
			}
			else if (selectSubCategory == SubCategoryTypeDS9000.HandsFree.ToString())
			{
				_ucHandsFreeDS9000.LoadDataFromDevice(targetDevice);
			}
		}
		#endregion

	}
}
