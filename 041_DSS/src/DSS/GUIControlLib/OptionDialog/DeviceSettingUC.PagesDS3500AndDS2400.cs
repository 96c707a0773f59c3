/*
 * Routes the options dialog's load, apply and reset actions for DS3500-class and DS-2400-class
 * devices to per-subcategory detail page controls, then merges their results and commits the
 * device. The "Only" methods act on the one page named by selectSubCategory. The "All" methods
 * first make sure every page control exists, write back the open page, and call each page in a
 * fixed order. They then drop result arrays whose first entry reads "NoUpdate" and, while holding
 * an AutoCriticalSection, transfer all pages to the system page and Flush before the merged
 * results are shown. SetJobNumberDS3500 reads the device job number, shows a reused dialog, and
 * checks extensions before writing a lower value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.WorkflowLib;
using DSS.GUIResourceLib;
using Dev = DSS.DeviceOperation;
using Res = DSS.GUIResourceLib.Glossary;

// IDユニークチェック後の、DS-2×00、DS-3×00、DS-5×00、DS-7×00 デバイス用プロパティ設定ダイアログ
namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// デバイス設定UC
    /// </summary>
    public partial class DeviceSettingUC : SettingUC
    {
        #region ■DS-3500デバイス用■
        /// <summary>
        /// デバイスから設定内容を読み込む DS3500デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void LoadOnlyPageDS3500(Dev.Device targetDevice)
        {
            // With no device nothing is loaded and no page control is touched.
            if (targetDevice == null) return;

            // 共通設定－基本
            if (selectSubCategory == SubCategoryTypeDS3500.CommonSettingsGeneral.ToString())
            {
                // Each branch compares selectSubCategory with an enum member's ToString() name, so
                // exactly one page reloads; a name that matches no branch loads nothing.
                _ucCommonSettingsGeneralDS3500.LoadDataFromDevice(targetDevice);
            }
            // 共通設定－再生/録音
            else if (selectSubCategory == SubCategoryTypeDS3500.Recording.ToString())
            {
                _ucRecordingDS3500.LoadDataFromDevice(targetDevice);
            }
            // 共通設定－表示
            else if (selectSubCategory == SubCategoryTypeDS3500.Display.ToString())
            {
                _ucCommonSettingsDisplayDS3500.LoadDataFromDevice(targetDevice);
            }
            // 管理者設定－基本
            else if (selectSubCategory == SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString())
            {
                _ucAdministrativeSettingsGeneralDS3500.LoadDataFromDevice(targetDevice);
            }
            // 管理者設定－表示
            else if (selectSubCategory == SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString())
            {
                _ucAdministrativeSettingsDisplayDS3500.LoadDataFromDevice(targetDevice);
            }
            //セキュリティー
            else if (selectSubCategory == SubCategoryTypeDS3500.Security.ToString())
            {
                _ucSecurityDS3500.LoadDataFromDevice(targetDevice);
            }
            //ワーク・タイプリスト
            else if (selectSubCategory == SubCategoryTypeDS3500.WorktypeList.ToString())
            {
                _ucWorktypeListDS3500.LoadDataFromDevice(targetDevice);
            }
            //オーサーリスト
            else if (selectSubCategory == SubCategoryTypeDS3500.AuthorList.ToString())
            {
                _ucAuthorListDS3500.LoadDataFromDevice(targetDevice);
            }
            //フォルダ
            else if (selectSubCategory == SubCategoryTypeDS3500.Folder.ToString())
            {
                // The folder page goes through the shared LoadDataFromDevice overload, which takes
                // the subcategory name, DeviceType.DS3500 and the control, instead of calling a
                // method on the page itself like the other branches.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS3500, _ucFolderDS3500, targetDevice);
            }
            //録音作成
            else if (selectSubCategory == SubCategoryTypeDS3500.Dictation.ToString())
            {
                _ucDictationDS3500.LoadDataFromDevice(targetDevice);
            }
            //ボタン
            else if (selectSubCategory == SubCategoryTypeDS3500.Button.ToString())
            {
                _ucButtonDS3500.LoadDataFromDevice(targetDevice);
            }
            //ハンズフリー
            else if (selectSubCategory == SubCategoryTypeDS3500.HandsFree.ToString())
            {
                _ucHandsFreeDS3500.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS3500デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void UpdateAllPageDS3500(Dev.Device targetDevice)
        {
            // Returning here also skips the write-back, so edits on the open page stay only in the
            // UI.
            if (targetDevice == null) return;

            // The Hashtable indexer returns null for a missing key, so an unknown subcategory
            // gives a null detailUC and skips the write-back. WriteBackOptions moves the open
            // page's edits into its data before any page is sent to the device.
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null) detailUC.WriteBackOptions();

            // update
            CreateAllPageDataDS3500();   // 使用する詳細ページを始めに作成しておく

            #region  update
            // Every result starts null. If one update call throws, that array and all later ones
            // in the try stay null and are left out of the merge below.
            DeviceSettingResult.DeviceUpdateResult[] resultGenaralAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultRecordingAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultCommonSettingsDisplayAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsGeneralAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsDisplayAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultSecurityAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultWorktypeListAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultAuthorListAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultFolderAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultDictationAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultButtonAll = null;
            DeviceSettingResult.DeviceUpdateResult[] resultHandsFreeAll = null;

            // One try covers all twelve calls, so an exception stops the remaining pages from
            // being sent. The method still goes on to merge, commit and show whatever finished.
            try
            {
                // Worktype list and dictation are sent first and with NotOverwriteJobNumber. All
                // the pages after them pass OverwriteJobNumber.
                resultWorktypeListAll = _ucWorktypeListDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
                resultDictationAll = _ucDictationDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);                                  // 録音作成 共通設定開始ナンバーの設定で再起動するのでJobNumberは更新しない
                resultGenaralAll = _ucCommonSettingsGeneralDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                           // 共通設定-基本
                resultRecordingAll = _ucRecordingDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                                      // 共通設定-再生/録音
                resultCommonSettingsDisplayAll = _ucCommonSettingsDisplayDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                            // 共通設定-表示
                resultAdministrativeSettingsGeneralAll = _ucAdministrativeSettingsGeneralDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);        // 管理者設定-基本
                resultAdministrativeSettingsDisplayAll = _ucAdministrativeSettingsDisplayDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);      // 管理者設定-詳細
                resultSecurityAll = _ucSecurityDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                                        // セキュリティ
                resultAuthorListAll = _ucAuthorListDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                                    // オーサーリスト
                resultFolderAll = _ucFolderDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                                            // フォルダ
                resultButtonAll = _ucButtonDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                                            // ボタン
                resultHandsFreeAll = _ucHandsFreeDS3500.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);                                      // ハンズフリー
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the failure is not shown to the user here.
                Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS3500", ex.Message);
            }

            #endregion
            // Arrays are appended in page order: general, recording, display, admin general, admin
            // display, security, worktype, author, folder, dictation, button, hands-free. This
            // differs from the call order. Only element [0] decides whether a whole array is kept,
            // so a non-null array must have at least one element. Example: security returns
            // [{NoUpdate}] and folder returns [{A},{B}]; resultAll then holds A and B.
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();
            if (resultGenaralAll != null && resultGenaralAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultGenaralAll);
            }
            if (resultRecordingAll != null && resultRecordingAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultRecordingAll);
            }
            if (resultCommonSettingsDisplayAll != null && resultCommonSettingsDisplayAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultCommonSettingsDisplayAll);
            }
            if (resultAdministrativeSettingsGeneralAll != null && resultAdministrativeSettingsGeneralAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultAdministrativeSettingsGeneralAll);
            }
            if (resultAdministrativeSettingsDisplayAll != null && resultAdministrativeSettingsDisplayAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultAdministrativeSettingsDisplayAll);
            }
            if (resultSecurityAll != null && resultSecurityAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultSecurityAll);
            }
            if (resultWorktypeListAll != null && resultWorktypeListAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultWorktypeListAll);
            }
            if (resultAuthorListAll != null && resultAuthorListAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultAuthorListAll);
            }
            if (resultFolderAll != null && resultFolderAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultFolderAll);
            }
            if (resultDictationAll != null && resultDictationAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultDictationAll);
            }
            if (resultButtonAll != null && resultButtonAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultButtonAll);
            }
            if (resultHandsFreeAll != null && resultHandsFreeAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultHandsFreeAll);
            }

            // The commit runs inside the device critical section. If it cannot be entered, the
            // method logs and returns before the transfer, flush, reconnect and result display, so
            // the pages already sent are never shown to the user.
            using (AutoCriticalSection autoCriticalSection = new AutoCriticalSection(targetDevice))
            {
                if (!autoCriticalSection.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS3500", "デバイスが存在しない");
                    return;
                }

                // 全ての設定をシステムページに転送
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

                // システムページに保存
                targetDevice.Flush();
            }


            // 共通設定-基本ページで、リモートオブジェクトを再取得する
            _ucCommonSettingsGeneralDS3500.DeviceReconnect(targetDevice);

            // 結果の表示
            ShowUpdateResultDS3500(resultAll.ToArray());
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS3500デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void UpdateOnlyPageDS3500(Dev.Device targetDevice)
        {
            // Returning here skips both the write-back and the update.
            if (targetDevice == null) return;

            // Only the currently open page is written back, because only that page is sent below.
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null) detailUC.WriteBackOptions();

            // update
            #region  update
            DeviceSettingResult.DeviceUpdateResult[] result = null;

            // Every single-page update passes NotOverwriteJobNumber, unlike the all-page path.
            // This method does no TransferAllPages or Flush of its own.
            if (selectSubCategory == SubCategoryTypeDS3500.CommonSettingsGeneral.ToString())
            {
                // 共通設定-基本
                result = _ucCommonSettingsGeneralDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Recording.ToString())
            {
                // 共通設定－再生/録音
                result = _ucRecordingDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Display.ToString())
            {
                // 共通設定－表示
                result = _ucCommonSettingsDisplayDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString())
            {
                // 管理者設定－基本
                result = _ucAdministrativeSettingsGeneralDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString())
            {
                // 管理者設定－詳細
                result = _ucAdministrativeSettingsDisplayDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Security.ToString())
            {
                // セキュリティ
                result = _ucSecurityDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.WorktypeList.ToString())
            {
                // ワーク・タイプリスト
                result = _ucWorktypeListDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.AuthorList.ToString())
            {
                // オーサーリスト
                result = _ucAuthorListDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Folder.ToString())
            {
                // フォルダ
                result = _ucFolderDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Dictation.ToString())
            {
                // 録音作成
                result = _ucDictationDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Button.ToString())
            {
                // ボタン
                result = _ucButtonDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.HandsFree.ToString())
            {
                // ハンズフリー
                result = _ucHandsFreeDS3500.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else
            {
                // 何もしない
                return;
            }
            #endregion

            // 変更の無いとき処理を抜ける
            if (result != null && result[0].resultString == "NoUpdate")
            {
                // A page that reports nothing changed ends the method silently. A null result is
                // not caught here and is passed on to ShowUpdateResultDS5000's DS3500 counterpart,
                // ShowUpdateResultDS3500.
                return;
            }

            // 結果の表示
            ShowUpdateResultDS3500(result);
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS3500デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void ResetAllPageDS3500(Dev.Device targetDevice)
        {
            // The pages are created and every ResetData call runs before the device null check
            // below. Each call receives targetDevice even when it is null; the check only stops
            // merging, committing and display. There is no try/catch, so an exception from any
            // reset reaches the caller.
            CreateAllPageDataDS3500();   // 使用する詳細ページを始めに作成しておく

            #region  update
            // Dictation and administrator display reset first with NotOverwriteJobNumber. In the
            // update path, administrator display is sent with OverwriteJobNumber instead.
            DeviceSettingResult.DeviceUpdateResult[] resultDictation = _ucDictationDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);                                  // 録音作成 共通設定開始ナンバーの設定で再起動するのでJobNumberは更新しない
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsDisplayAll = _ucAdministrativeSettingsDisplayDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);      // 管理者設定-詳細
            // The remaining ten pages reset with OverwriteJobNumber.
            DeviceSettingResult.DeviceUpdateResult[] resultGenaralAll = _ucCommonSettingsGeneralDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                           // 共通設定-基本
            DeviceSettingResult.DeviceUpdateResult[] resultRecordingAll = _ucRecordingDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                      // 共通設定-再生/録音
            DeviceSettingResult.DeviceUpdateResult[] resultCommonSettingsDisplayAll = _ucCommonSettingsDisplayDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                     // 共通設定-表示
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsGeneralAll = _ucAdministrativeSettingsGeneralDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber); // 管理者設定-基本
            DeviceSettingResult.DeviceUpdateResult[] resultSecurityAll = _ucSecurityDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                        // セキュリティ
            DeviceSettingResult.DeviceUpdateResult[] resultWorktypeListAll = _ucWorktypeListDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                    // ワーク・タイプリスト
            DeviceSettingResult.DeviceUpdateResult[] resultAuthorListAll = _ucAuthorListDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                    // オーサーリスト
            DeviceSettingResult.DeviceUpdateResult[] resultFolderAll = _ucFolderDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                            // フォルダ
            DeviceSettingResult.DeviceUpdateResult[] resultButtonAll = _ucButtonDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                            // ボタン
            DeviceSettingResult.DeviceUpdateResult[] resultHandsFreeAll = _ucHandsFreeDS3500.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);                                      // ハンズフリー
            #endregion

            // Without a device the reset results are discarded and nothing is committed or shown.
            if (targetDevice == null) return;

            // The merge uses the same page order and "NoUpdate" rule as the update path, with
            // dictation appended after folder.
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();
            if (resultGenaralAll != null && resultGenaralAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultGenaralAll);
            }
            if (resultRecordingAll != null && resultRecordingAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultRecordingAll);
            }
            if (resultCommonSettingsDisplayAll != null && resultCommonSettingsDisplayAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultCommonSettingsDisplayAll);
            }
            if (resultAdministrativeSettingsGeneralAll != null && resultAdministrativeSettingsGeneralAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultAdministrativeSettingsGeneralAll);
            }
            if (resultAdministrativeSettingsDisplayAll != null && resultAdministrativeSettingsDisplayAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultAdministrativeSettingsDisplayAll);
            }
            if (resultSecurityAll != null && resultSecurityAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultSecurityAll);
            }
            if (resultWorktypeListAll != null && resultWorktypeListAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultWorktypeListAll);
            }
            if (resultAuthorListAll != null && resultAuthorListAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultAuthorListAll);
            }
            if (resultFolderAll != null && resultFolderAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultFolderAll);
            }
            if (resultDictation != null && resultDictation[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultDictation);
            }
            if (resultButtonAll != null && resultButtonAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultButtonAll);
            }
            if (resultHandsFreeAll != null && resultHandsFreeAll[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultHandsFreeAll);
            }

            // As in the update path, a critical section that cannot be entered stops the method
            // before the transfer, flush, reconnect and result display.
            using (AutoCriticalSection autoCriticalSection = new AutoCriticalSection(targetDevice))
            {
                if (!autoCriticalSection.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "ResetAllPageDS3500", "デバイスが存在しない");
                    return;
                }

                // 全ての設定をシステムページに転送
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

                // システムページに保存
                targetDevice.Flush();
            }


            // 共通設定-基本ページで、リモートオブジェクトを再取得する
            _ucCommonSettingsGeneralDS3500.DeviceReconnect(targetDevice);

            // 結果の表示
            ShowUpdateResultDS3500(resultAll.ToArray());
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS3500デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void ResetOnlyPageDS3500(Dev.Device targetDevice)
        {
            // No device null check comes before the dispatch, so ResetData receives targetDevice
            // as it is; only the result display checks for a device.
            DeviceSettingResult.DeviceUpdateResult[] result = null;

            // Every single-page reset passes NotOverwriteJobNumber, and an unmatched subcategory
            // returns without resetting anything.
            if (selectSubCategory == SubCategoryTypeDS3500.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Recording.ToString())
            {
                result = _ucRecordingDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Display.ToString())
            {
                result = _ucCommonSettingsDisplayDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString())
            {
                result = _ucAdministrativeSettingsGeneralDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString())
            {
                result = _ucAdministrativeSettingsDisplayDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Security.ToString())
            {
                result = _ucSecurityDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.WorktypeList.ToString())
            {
                result = _ucWorktypeListDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.AuthorList.ToString())
            {
                result = _ucAuthorListDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Folder.ToString())
            {
                result = _ucFolderDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Dictation.ToString())
            {
                result = _ucDictationDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.Button.ToString())
            {
                result = _ucButtonDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else if (selectSubCategory == SubCategoryTypeDS3500.HandsFree.ToString())
            {
                result = _ucHandsFreeDS3500.ResetData(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            else
            {
                // 何もしない
                return;
            }

            // 変更の無いとき処理を抜ける
            if (result != null && result[0].resultString == "NoUpdate")
            {
                // A reset that reports nothing changed shows no result window.
                return;
            }

            // 結果の表示
            if (targetDevice != null)
            {
                // Results are shown only when a device is present, so a reset with a null device
                // ends silently.
                ShowUpdateResultDS3500(result);
            }
        }

        /// <summary>
        /// ジョブナンバーを設定する DS3500デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void SetJobNumberDS3500(Device targetDevice)
        {
            // The lock is taken on the device's RemoteObject kind. If it cannot be entered the
            // method returns without any message or dialog.
            using (AutoCriticalSection autoCriticalSection =
                                new AutoCriticalSection(targetDevice, DeviceObjectKind.RemoteObject))
            {
                if (!autoCriticalSection.IsEnable())
                {
                    return;
                }

                uint nowJobNumber = 0;  //ダイアログ内数値上限10000
                uint jobNumber = 0;     //デバイス内数値上限20000

                // If the current job number cannot be read, no dialog is shown and nothing is
                // written.
                if (targetDevice.storageDev.GetJobNumber(out jobNumber) != DSS.DeviceOperation.ResultCode.SUCCESS)
                    return;

                // The dialog is kept in the dlgJobNumber field. It is created on first use and
                // later reloaded with the fresh job number and device through ReadyFormLoad.
                if (dlgJobNumber == null)
                {
                    dlgJobNumber = new JobNumberSettingDialog(jobNumber, targetDevice);
                }
                else
                {
                    dlgJobNumber.ReadyFormLoad(jobNumber, targetDevice);
                }


                // Only OK goes on; any other result leaves the device job number unchanged.
                if (dlgJobNumber.ShowDialog() == DialogResult.OK)
                {
                    //ジョブ番号変更ダイアログ上の数値取得
                    nowJobNumber = dlgJobNumber.GetNowJobNumber();      //0<=nowJobNumber<=9999

                    //端数を切り捨て(1万、2万　%1万)
                    uint tmpNowJobNumber = nowJobNumber % 10000;
                    // Both values are reduced modulo 10000 before they are compared. Example:
                    // device 15000 and dialog 3000 give 5000 against 3000, so the lower value
                    // triggers the extension check. Device 12000 and dialog 4000 give 2000 against
                    // 4000, so the value is written without the check.
                    uint tmpJobNumber = jobNumber % 10000;

                    /* チェックを追加（状態異常でも、ジョブナンバーは最大値まで開始番号を歌えたい）*/
                    if (tmpNowJobNumber < tmpJobNumber)
                    {
                        /* 入力値が比較値以下 */

                        /* extensionサイズの取得及び判定確認 */
                        bool isError;

                        // && binds tighter than ||, so the VPN search is used when the tool is not
                        // the customization tool and IsVpnMode is set, or when it is the
                        // customization tool and IsVpnMode4DCP is set. Any other case uses the
                        // normal search.
                        bool isSearched = false;
                        if (!IsDeviceCustomizationTool && RemoteSession.IsVpnMode || IsDeviceCustomizationTool && RemoteSession.IsVpnMode4DCP)
                        {
                            isSearched = SearchExtension_VPN(targetDevice, out isError);
                        }
                        else
                        {
                            isSearched = SearchExtension(targetDevice, out isError);
                        }

                        // A failed search returns without a message and without writing the job
                        // number.
                        if (!isSearched)
                        {
                            return; /* 検索が失敗したため、失敗を返して終了 */
                        }

                        // isError comes from the same search. When it is set, a warning box is
                        // shown and the job number is left unchanged.
                        if (isError)
                        {
                            /* Extension id と J番号の不整合の可能有り */
                            MessageBox.Show(Glossary.GetString(2180), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    // The value written is the full dialog value, not the modulo-10000 value used
                    // only for the comparison.
                    jobNumber = nowJobNumber;

                    // A second critical section on storageDev is nested inside the remote-object
                    // one. If it cannot be entered, the write is skipped silently.
                    using (AutoCriticalSection autoSS2 =
                        new AutoCriticalSection(targetDevice.storageDev))
                    {
                        if (autoSS2.IsEnable())
                        {
                            targetDevice.storageDev.SetJobNumber(jobNumber);
                        }
                    }
                }
            }
        }
        #endregion

        #region ■DS-2400デバイス用（始まり）■
        /// <summary>
        /// 全ページの作成 DS-2400デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        private void CreateAllPageDataDS2400()
        {
            // Each of the five page controls is created only while its field is null, so repeated
            // calls keep existing pages and their edits. After each creation, _hstSubCategory is
            // pointed at _hstDS2400 and the page is set up through SetSettingDetailUCData. When
            // all pages already exist, neither happens.
            string subCategory = "";

            // 使うページを作成しておく
            if (_ucBasicTypeDS2400 == null)
            {
                subCategory = SubCategoryTypeDS2400.Basic.ToString();
                CreateDS2400SubCategory(subCategory);
                // Later lookups by selectSubCategory, such as the write-back in the update
                // methods, read this table.
                _hstSubCategory = _hstDS2400;
                SetSettingDetailUCData(subCategory, true, false, true);
            }
            if (_ucCommonSettingsGeneralDS2400 == null)
            {
                subCategory = SubCategoryTypeDS2400.CommonSettingsGeneral.ToString();
                CreateDS2400SubCategory(subCategory);
                _hstSubCategory = _hstDS2400;
                SetSettingDetailUCData(subCategory, true, false, true);
            }
            if (_ucCommonSettingsRecordingDS2400 == null)
            {
                subCategory = SubCategoryTypeDS2400.CommonSettingsRecording.ToString();
                CreateDS2400SubCategory(subCategory);
                _hstSubCategory = _hstDS2400;
                SetSettingDetailUCData(subCategory, true, false, true);
            }
            if (_ucCommonSettingsDisplayDS2400 == null)
            {
                subCategory = SubCategoryTypeDS2400.CommonSettingsDisplay.ToString();
                CreateDS2400SubCategory(subCategory);
                _hstSubCategory = _hstDS2400;
                SetSettingDetailUCData(subCategory, true, false, true);
            }
            if (_ucPCLinkButtonFunctionDS2400 == null)
            {
                subCategory = SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString();
                CreateDS2400SubCategory(subCategory);
                _hstSubCategory = _hstDS2400;
                SetSettingDetailUCData(subCategory, true, false, true);
            }
        }

        /// <summary>
        /// デバイスから設定内容を読み込む DS-2400デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void LoadAllPageDS2400(Dev.Device targetDevice)
        {
            // The null check comes before page creation, so without a device no pages are created.
            if (targetDevice == null) return;

            CreateAllPageDataDS2400();   // 使用する詳細ページを始めに作成しておく

            // Four pages are loaded in a fixed order, starting with the basic page.
            _ucBasicTypeDS2400.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS2400.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsRecordingDS2400.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS2400.LoadDataFromDevice(targetDevice);
        }

        /// <summary>
        /// デバイスから設定内容を読み込む DS-2400デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void LoadOnlyPageDS2400(Dev.Device targetDevice)
        {
            // Only the open page reloads; a subcategory that matches none of the four branches
            // loads nothing.
            if (targetDevice == null) return;

            // 基本タイプ
            if (selectSubCategory == SubCategoryTypeDS2400.Basic.ToString())
            {
                _ucBasicTypeDS2400.LoadDataFromDevice(targetDevice);
            }
            // 共通設定－基本
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS2400.LoadDataFromDevice(targetDevice);
            }
            // 共通設定－再生/録音
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsRecording.ToString())
            {
                _ucCommonSettingsRecordingDS2400.LoadDataFromDevice(targetDevice);
            }
            // 共通設定－表示
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsDisplay.ToString())
            {
                _ucCommonSettingsDisplayDS2400.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS-2400デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void UpdateAllPageDS2400(Dev.Device targetDevice)
        {
            // 開いている詳細ページの内容はまだ書き込まれていないので、書き込む
            if (targetDevice == null) return;

            // The open page is written back before CreateAllPageDataDS2400 runs, using whichever
            // table _hstSubCategory refers to at that moment.
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null) detailUC.WriteBackOptions();

            // update
            CreateAllPageDataDS2400();   // 使用する詳細ページを始めに作成しておく

            // The basic page receives targetDevice by ref, so the call can replace the local
            // reference. The later pages, the commit and the AuthorID reread all use whatever
            // reference it leaves. There is no try/catch here, so an exception from any page
            // reaches the caller.
            DeviceSettingResult.DeviceUpdateResult[] resultBasic = _ucBasicTypeDS2400.UpdateDataToDevice(ref targetDevice, UpdateOption.OverwriteJobNumber);
            DeviceSettingResult.DeviceUpdateResult[] resultGenaral = _ucCommonSettingsGeneralDS2400.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);  // 共通設定-基本
            DeviceSettingResult.DeviceUpdateResult[] resultRecording = _ucCommonSettingsRecordingDS2400.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);  // 共通設定-再生/録音
            DeviceSettingResult.DeviceUpdateResult[] resultDisplay = _ucCommonSettingsDisplayDS2400.UpdateDataToDevice(targetDevice, UpdateOption.OverwriteJobNumber);  // 共通設定-表示

            // Arrays are merged in call order (basic, general, recording, display); one whose [0]
            // entry reads "NoUpdate" is dropped whole.
            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();

            if (resultBasic != null && resultBasic[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultBasic);
            }
            if (resultGenaral != null && resultGenaral[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultGenaral);
            }
            if (resultRecording != null && resultRecording[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultRecording);
            }
            if (resultDisplay != null && resultDisplay[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultDisplay);
            }

            // Transfer and Flush run under the device lock, followed by the basic page's AuthorID
            // reread, again by ref, after the data is saved. Results are shown through
            // ShowUpdateResultDS5000, the same routine the other DS-2400 methods use.
            using (AutoCriticalSection autoCriticalSection = new AutoCriticalSection(targetDevice))
            {
                if (!autoCriticalSection.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS2400", "デバイスが存在しない");
                    // Returning here skips the AuthorID reread and the result display.
                    return;
                }

                // 全ての設定をシステムページに転送
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

                // システムページに保存
                targetDevice.Flush();

                // 基本ページの、AuthorIDを再取得する
                _ucBasicTypeDS2400.UpdateAuthorID(ref targetDevice);
            }

            // 結果の表示
            ShowUpdateResultDS5000(resultAll.ToArray());
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS-2400デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void UpdateOnlyPageDS2400(Dev.Device targetDevice)
        {
            // 開いている詳細ページの内容はまだ書き込まれていないので、書き込む
            if (targetDevice == null) return;

            // Only the open page is written back, because only that page is sent below.
            SettingDetailUC detailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (detailUC != null) detailUC.WriteBackOptions();

            // This method has no else branch, so a subcategory matching none of the four pages
            // leaves result null. That null is passed to ShowUpdateResultDS5000 below.
            DeviceSettingResult.DeviceUpdateResult[] result = null;

            // 基本タイプ
            if (selectSubCategory == SubCategoryTypeDS2400.Basic.ToString())
            {
                // The basic page uses its overload that takes only the device, with no ref and no
                // job-number option.
                result = _ucBasicTypeDS2400.UpdateDataToDevice(targetDevice);
            }
            // 共通設定－基本
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsGeneral.ToString())
            {
                result = _ucCommonSettingsGeneralDS2400.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            // 共通設定－再生/録音
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsRecording.ToString())
            {
                result = _ucCommonSettingsRecordingDS2400.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }
            // 共通設定－表示
            else if (selectSubCategory == SubCategoryTypeDS2400.CommonSettingsDisplay.ToString())
            {
                result = _ucCommonSettingsDisplayDS2400.UpdateDataToDevice(targetDevice, UpdateOption.NotOverwriteJobNumber);
            }

            // 変更の無いとき処理を抜ける
            if (result != null && result[0].resultString == "NoUpdate")
            {
                // Nothing changed, so no result window is shown.
                return;
            }

            // 結果の表示
            ShowUpdateResultDS5000(result);
        }

        /// <summary>
        /// 設定内容をデバイスに適用する DS-2400デバイス用のインスタンスである場合に呼ばれます。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void ResetAllPageDS2400(Dev.Device targetDevice)
        {
            // Only the three common-settings pages are reset; the basic page is left as it is. The
            // resets run before the device null check below and receive targetDevice even when it
            // is null.
            CreateAllPageDataDS2400();   // 使用する詳細ページを始めに作成しておく

            DeviceSettingResult.DeviceUpdateResult[] resultGeneral = _ucCommonSettingsGeneralDS2400.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);  // 共通設定-基本
            DeviceSettingResult.DeviceUpdateResult[] resultRecording = _ucCommonSettingsRecordingDS2400.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);  // 共通設定-再生/録音
            DeviceSettingResult.DeviceUpdateResult[] resultDisplay = _ucCommonSettingsDisplayDS2400.ResetData(targetDevice, UpdateOption.OverwriteJobNumber);  // 共通設定-表示

            // Without a device the reset results are discarded and nothing is committed.
            if (targetDevice == null) return;

            List<DeviceSettingResult.DeviceUpdateResult> resultAll = new List<DeviceSettingResult.DeviceUpdateResult>();

            if (resultGeneral != null && resultGeneral[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultGeneral);
            }
            if (resultRecording != null && resultRecording[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultRecording);
            }
            if (resultDisplay != null && resultDisplay[0].resultString != "NoUpdate")
            {
                resultAll.AddRange(resultDisplay);
            }

            // The commit mirrors the update path but does not reread the AuthorID afterwards.
            using (AutoCriticalSection autoCriticalSection = new AutoCriticalSection(targetDevice))
            {
                if (!autoCriticalSection.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS3400", "デバイスが存在しない");
                    return;
                }

                // 全ての設定をシステムページに転送
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

                // システムページに保存
                targetDevice.Flush();
            }

            // 結果の表示
            ShowUpdateResultDS5000(resultAll.ToArray());
        }
        #endregion
    }
}
