/*
 * Writes, resets and loads the DS9000 and DS9100 device-setting pages of the option dialog, and
 * sets the DS9000 job number. Every page is a separate control field, and selectSubCategory picks
 * which one the single-page methods act on. The all-page DS9000 paths first make sure every page
 * exists, then ask each page to send or reset its data and collect the result arrays. Under an
 * AutoCriticalSection lock on the device they transfer all pages and flush. They then reconnect
 * and show the result dialog. CreateAllPageDataDS9100 builds only the DS9100 pages that are still
 * null, and LoadAllPageDS9100 relies on it before reading every page back from the device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using System.Security.Principal;
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Linq;


using DSS.DeviceOperation;
using DSS.DssFormat;

using DSS.WorkflowLib;




using DSS.GUIResourceLib;
using DSS.UpdateManagerLibrary;
using DSS.DSSLogger;
using static System.Collections.Specialized.BitVector32;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// ｵﾌﾟｼｮﾝ設定ﾀﾌﾞUC
    /// </summary>
    public partial class DeviceSettingUC : SettingUC
    {
        #region DS9000 デバイス関連メソッド

        /// <summary>
        /// 設定を反映
        /// </summary>
        /// <param name="targetDevice"></param>
        private void UpdateAllPageDS9000(Device targetDevice)
        {
            // A null device leaves at once, before the write-back of the shown page, so nothing is
            // built, sent or shown.
            if (targetDevice == null)
            {
                return;
            }
            // The entry for the selected sub-category is cast to SettingDetailUC and gets
            // WriteBackOptions before any page data is created or sent. A null entry skips that
            // step.
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }

            
            // 最初に全ページの変更内容をﾒﾓﾘに作成する
            CreateAllPageDataDS9000();
            // ﾒﾓﾘ上のデータをデバイスに転送する

            DeviceSettingResult.DeviceUpdateResult[] resultCommonSettingsGeneral = null;
            DeviceSettingResult.DeviceUpdateResult[] resultRecord = null;
            DeviceSettingResult.DeviceUpdateResult[] resultCommonSettingsDisplay = null;
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsGeneral = null;
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsDisplay = null;
            DeviceSettingResult.DeviceUpdateResult[] resultSecurity = null;
            DeviceSettingResult.DeviceUpdateResult[] resultWorktype = null;
            DeviceSettingResult.DeviceUpdateResult[] resultAuthorList = null;
            DeviceSettingResult.DeviceUpdateResult[] resultFolder = null;
            DeviceSettingResult.DeviceUpdateResult[] resultDictation = null;
            DeviceSettingResult.DeviceUpdateResult[] resultButton = null;
            DeviceSettingResult.DeviceUpdateResult[] resultHandsFree = null;


            // All twelve sends share one try block. An exception from one page stops the pages
            // after it, and their result arrays stay null, so they drop out of the dialog list.
            // Results already returned are kept, and the lock, transfer and dialog below still
            // run.
            try
            {
                // Worktype and dictation go first and pass BULK_AND_RECORD. The ten pages after
                // them pass BULK_AND_DEVICE.
                resultWorktype = _ucWorktypeListDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);

                resultDictation = _ucDictationDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);

                resultCommonSettingsGeneral = _ucCommonSettingsGeneralDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultRecord = _ucRecordingDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultCommonSettingsDisplay = _ucCommonSettingsDisplayDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultAdministrativeSettingsGeneral = _ucAdministrativeSettingsGeneralDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultAdministrativeSettingsDisplay = _ucAdministrativeSettingsDisplayDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultSecurity = _ucSecurityDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultAuthorList = _ucAuthorListDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultFolder = _ucFolderDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultButton = _ucButtonDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);

                resultHandsFree = _ucHandsFreeDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_DEVICE);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the method carries on with whatever
                // results it has.
                Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS9000", ex.Message);
            }

            // Each page's array is kept or dropped whole, judged by its first entry alone: if
            // entry 0 reads "NoUpdate", the page counts as unchanged. The AddRange order, not the
            // send order, fixes the order in the dialog, so worktype results appear after security
            // even though worktype was sent first.
            List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
            if (resultCommonSettingsGeneral != null && resultCommonSettingsGeneral[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultCommonSettingsGeneral);
            }

            if (resultRecord != null && resultRecord[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultRecord);
            }

            if (resultCommonSettingsDisplay != null && resultCommonSettingsDisplay[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultCommonSettingsDisplay);
            }

            if (resultAdministrativeSettingsGeneral != null && resultAdministrativeSettingsGeneral[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultAdministrativeSettingsGeneral);
            }

            if (resultAdministrativeSettingsDisplay != null && resultAdministrativeSettingsDisplay[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultAdministrativeSettingsDisplay);

            }
            if (resultSecurity != null && resultSecurity[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultSecurity);
            }

            if (resultWorktype != null && resultWorktype[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultWorktype);
            }

            if (resultAuthorList != null && resultAuthorList[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultAuthorList);
            }

            if (resultFolder != null && resultFolder[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultFolder);
            }

            if (resultDictation != null && resultDictation[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultDictation);
            }

            if (resultButton != null && resultButton[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultButton);
            }

            if (resultHandsFree != null && resultHandsFree[0].resultString != "NoUpdate")
            {
                updateResult.AddRange(resultHandsFree);
            }

            // If the device lock can't be taken, the method logs and returns before the reconnect
            // and before the result dialog. The results collected above are then never shown.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice))
            {
                // ﾃﾞﾊﾞｲｽが排他出来なかったらﾃﾞﾊﾞｲｽが存在しない
                if (!critical.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS9000", "デバイスが存在しない");
                    return;
                }

                // All pages held in system3Info are transferred in one call, and Flush follows,
                // both while the lock is held.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();

                targetDevice.Flush();
            }

            // 共通の設定が反映された場合、再接続する
            _ucCommonSettingsGeneralDS9000.DeviceReconnect(targetDevice);

            //更新結果ﾀﾞｲｱﾛｸﾞを表示する
            ShowUpdateResultDS9000(updateResult.ToArray());
        }

        /// <summary>
        /// カレントページの設定を反映
        /// </summary>
        /// <param name="targetDevice"></param>
        private void UpdateOnlyPageDS9000(Device targetDevice)
        {
            // A null device returns before the write-back, as in the all-pages path.
            if (targetDevice == null)
            {
                return;
            }
            SettingDetailUC settingDetailUC = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (settingDetailUC != null)
            {
                settingDetailUC.WriteBackOptions();
            }
            // 最初に全ページの転送表示している公開ｻﾌﾞｶﾃｺﾞﾘをﾒﾓﾘに作成する
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            // selectSubCategory holds the ToString() text of a SubCategoryTypeDS9000 member, and
            // each branch sends only that one page with BULK_AND_RECORD. This path makes no
            // CreateAllPageDataDS9000 call and takes no lock. It also has no TransferAllPages,
            // Flush or reconnect.
            if (this.selectSubCategory == SubCategoryTypeDS9000.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneralDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Recording.ToString())
            {
                updateResult = _ucRecordingDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplayDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneralDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplayDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Security.ToString())
            {
                updateResult = _ucSecurityDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeListDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.AuthorList.ToString())
            {
                updateResult = _ucAuthorListDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Folder.ToString())
            {
                updateResult = _ucFolderDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Dictation.ToString())
            {
                updateResult = _ucDictationDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Button.ToString())
            {
                updateResult = _ucButtonDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.HandsFree.ToString())
            {
                updateResult = _ucHandsFreeDS9000.UpdateDataToDevice(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            //Nullとき、リターン
            else
            {
                // A name that matches no branch leaves without sending anything or showing a
                // dialog.
                return;
            }
            // Only entry 0 is tested, and "NoUpdate" means no dialog. A null result isn't caught
            // here and still reaches the dialog call.
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }

            //更新結果ﾀﾞｲｱﾛｸﾞを表示する
            ShowUpdateResultDS9000(updateResult);
        }

        /// <summary>
        /// 設定値を初期化
        /// </summary>
        /// <param name="targetDevice"></param>
        private void ResetAllPageDS9000(Device targetDevice)
        {
            // 最初に全ページのデフォルト設定内容をﾒﾓﾘに作成する
            CreateAllPageDataDS9000();

            // targetDevice isn't checked before the ResetData calls, so all twelve pages run their
            // reset even when it's null. Only the collecting, transfer, reconnect and dialog below
            // are guarded. There is no try block, so an exception from a page propagates out of
            // this method. Dictation and administrative display pass BULK_AND_RECORD; the ten
            // pages after them pass BULK_AND_DEVICE.
            DeviceSettingResult.DeviceUpdateResult[] resultDictation = _ucDictationDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsDisplay = _ucAdministrativeSettingsDisplayDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);

            DeviceSettingResult.DeviceUpdateResult[] resultCommonSettingsGeneral = _ucCommonSettingsGeneralDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultRecord = _ucRecordingDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultCommonSettingsDisplay = _ucCommonSettingsDisplayDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultAdministrativeSettingsGeneral = _ucAdministrativeSettingsGeneralDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultSecurity = _ucSecurityDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultWorktype = _ucWorktypeListDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultAuthorList = _ucAuthorListDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultFolder = _ucFolderDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultButton = _ucButtonDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);
            DeviceSettingResult.DeviceUpdateResult[] resultHandsFree = _ucHandsFreeDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_DEVICE);

            // With a null device the method ends here: no results are collected, nothing is
            // transferred, and no dialog appears.
            if (targetDevice != null)
            {
                List<DeviceSettingResult.DeviceUpdateResult> updateResult = new List<DeviceSettingResult.DeviceUpdateResult>();
                // The filter rule matches the update path: entry 0 decides for the whole array.
                // The AddRange order sets the dialog order.
                if (resultCommonSettingsGeneral != null && resultCommonSettingsGeneral[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultCommonSettingsGeneral);
                }

                if (resultRecord != null && resultRecord[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultRecord);
                }

                if (resultCommonSettingsDisplay != null && resultCommonSettingsDisplay[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultCommonSettingsDisplay);
                }

                if (resultAdministrativeSettingsGeneral != null && resultAdministrativeSettingsGeneral[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultAdministrativeSettingsGeneral);
                }

                if (resultAdministrativeSettingsDisplay != null && resultAdministrativeSettingsDisplay[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultAdministrativeSettingsDisplay);
                }
                if (resultSecurity != null && resultSecurity[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultSecurity);
                }

                if (resultWorktype != null && resultWorktype[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultWorktype);
                }

                if (resultAuthorList != null && resultAuthorList[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultAuthorList);
                }

                if (resultFolder != null && resultFolder[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultFolder);
                }

                if (resultDictation != null && resultDictation[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultDictation);
                }

                if (resultButton != null && resultButton[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultButton);
                }

                if (resultHandsFree != null && resultHandsFree[0].resultString != "NoUpdate")
                {
                    updateResult.AddRange(resultHandsFree);
                }

                // A failed lock logs and returns, skipping the reconnect and the dialog, so the
                // reset results are not shown.
                using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice))
                {
                    // ﾃﾞﾊﾞｲｽが排他出来なかったらﾃﾞﾊﾞｲｽが存在しない
                    if (!critical.IsEnable())
                    {
                        Log.Output(Log.LogType.Error, "DeviceSettingUC", "ResetAllPageDS9000", "デバイスが存在しない");
                        return;
                    }

                    // The reset values are transferred for all pages at once, then flushed, inside
                    // the lock.
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();
                    targetDevice.Flush();
                }

                // 共通の設定が反映された場合、再接続する
                _ucCommonSettingsGeneralDS9000.DeviceReconnect(targetDevice);

                // The reconnect above always runs before this dialog, whether or not common
                // settings changed.
                ShowUpdateResultDS9000(updateResult.ToArray());
            }
            
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="targetDevice"></param>
        private void ResetOnlyPageDS9000(Device targetDevice)
        {
            // No null check or write-back comes first. The selected page is reset with
            // BULK_AND_RECORD through the same string dispatch as UpdateOnlyPageDS9000, with no
            // lock, transfer or flush.
            DeviceSettingResult.DeviceUpdateResult[] updateResult = null;
            if (this.selectSubCategory == SubCategoryTypeDS9000.CommonSettingsGeneral.ToString())
            {
                updateResult = _ucCommonSettingsGeneralDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Recording.ToString())
            {
                updateResult = _ucRecordingDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Display.ToString())
            {
                updateResult = _ucCommonSettingsDisplayDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString())
            {
                updateResult = _ucAdministrativeSettingsGeneralDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString())
            {
                updateResult = _ucAdministrativeSettingsDisplayDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Security.ToString())
            {
                updateResult = _ucSecurityDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.WorktypeList.ToString())
            {
                updateResult = _ucWorktypeListDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.AuthorList.ToString())
            {
                updateResult = _ucAuthorListDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Folder.ToString())
            {
                updateResult = _ucFolderDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Dictation.ToString())
            {
                updateResult = _ucDictationDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.Button.ToString())
            {
                updateResult = _ucButtonDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9000.HandsFree.ToString())
            {
                updateResult = _ucHandsFreeDS9000.ResetData(targetDevice, UpdateOption.BULK_AND_RECORD);
            }
            //Nullとき、リターン
            else
            {
                // An unmatched sub-category does nothing at all.
                return;
            }
            // A "NoUpdate" in entry 0 ends the method silently. A null result passes through to
            // the device check.
            if (updateResult != null && updateResult[0].resultString == "NoUpdate")
            {
                return;
            }
            // With a null device the page's ResetData has still run, but no dialog is shown.
            if (targetDevice != null)
            {
                ShowUpdateResultDS9000(updateResult);
            }
        }

        /// <summary>
        /// ジョブ番号を設定する
        /// </summary>
        /// <param name="targetDevice"></param>
        private void SetJobNumberDS9000(Device targetDevice)
        {
            // The lock is taken on the STORAGE part of the device, and the whole read–dialog–write
            // sequence runs inside it. If the lock fails, the method returns with no message.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice, DeviceObjectKind.STORAGE))
            {
                // ﾃﾞﾊﾞｲｽが排他出来なかったらﾃﾞﾊﾞｲｽが存在しない
                if (!critical.IsEnable())
                {
                    return;
                }
                // The current number read here is the baseline for the comparison after the
                // dialog. A read failure returns with no message and no dialog.
                uint jobNumber = 0;
                // ジョブ番号を読む
                if (targetDevice.storageDev.GetJobNumber(out jobNumber) != DSS.DeviceOperation.ResultCode.OK)
                {
                    // ﾃﾞﾊﾞｲｽの読み込みに失敗した場合は終了する
                    return;
                }

                // One dialog instance is kept in dlgJobNumber and reused. Later calls reload it
                // through ReadyFormLoad with the fresh number and device instead of building a new
                // form.
                if (dlgJobNumber == null)
                {
                    this.dlgJobNumber = new JobNumberSettingDialog(jobNumber, targetDevice);
                }
                else
                {
                    this.dlgJobNumber.ReadyFormLoad(jobNumber, targetDevice);
                }

 
                // Cancelling the dialog writes nothing.
                if (this.dlgJobNumber.ShowDialog() == DialogResult.OK)
                {
                    // 設定されていたジョブ番号を10000未満の値にする
                    uint jobNumber4Digits = dlgJobNumber.GetNowJobNumber() % 10000u;
                    // Only the last four digits are compared. With old 12345 (2345) and new 10100
                    // (100), 100 < 2345, so the check below runs. With old 9999 and new 10003 (3),
                    // it also runs even though the full number grew. With old 5 and new 5 it is
                    // skipped.
                    uint jobNumber4Digit = jobNumber % 10000u;

                    if (jobNumber4Digits < jobNumber4Digit)
                    {
                        bool isReject;
                        bool IsSearchExtension = false;
                        // && binds tighter than ||, so the VPN variant is used when the tool flag
                        // is off and IsVpnMode is set, or when the tool flag is on and
                        // IsVpnMode4DCP is set. Every other combination uses the local
                        // SearchExtension.
                        if (!IsDeviceCustomizationTool && RemoteSession.IsVpnMode || IsDeviceCustomizationTool && RemoteSession.IsVpnMode4DCP)
                        {
                            // ﾃﾞｨｸﾃｰｼｮﾝ取込のﾌｧｲﾙ操作
                            IsSearchExtension = SearchExtension_VPN(targetDevice, out isReject);
                        }
                        else
                        {
                            // ﾃﾞｨｸﾃｰｼｮﾝ取込のﾌｧｲﾙ操作
                            IsSearchExtension = SearchExtension(targetDevice, out isReject);
                        }

                        // A false return aborts with no message and leaves the stored job number
                        // unchanged.
                        if (!IsSearchExtension)
                        {
                            return;
                        }

                        // A reject stops the write and shows a warning whose text and caption come
                        // from Glossary entries.
                        if (isReject)
                        {
                            MessageBox.Show(Glossary.GetString(2180), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }

                    // The full number from the dialog is stored, not its four-digit remainder used
                    // in the comparison.
                    jobNumber = dlgJobNumber.GetNowJobNumber();

                    // A second lock is taken on storageDev while the outer STORAGE lock is still
                    // held. If it isn't available, nothing is written and no message is shown.
                    // Both cases return from inside the using block.
                    using (AutoCriticalSection criticalAuto = new AutoCriticalSection(targetDevice.storageDev))
                    {
                        if (criticalAuto.IsEnable())
                        {
                            targetDevice.storageDev.SetJobNumber(jobNumber);
                        }
                        return;
                    }
                }
            }
        }
        #endregion DS9000 デバイス関連メソッド


        #region DS9100 デバイス関連メソッド
        /// <summary>
        /// すべてのﾃﾞｰﾀを作成する
        /// </summary>
        private void CreateAllPageDataDS9100()
        {
            // Each of the thirteen DS9100 pages is built only while its field is null, so repeated
            // calls build only what is missing and leave existing pages and their data alone.
            // subCategory is reused for every step.
            string subCategory = "";
            // After each CreateDS9100SubCategory, _hstSubCategory is pointed back at _hstDS9100
            // before SetSettingDetailUCData is called. The step repeats for each page in the same
            // order: create, restore, set data.
            if (_ucCommonSettingsGeneralDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.CommonSettingsGeneral.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucRecordingDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.Recording.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucCommonSettingsDisplayDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.Display.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAdministrativeSettingsGeneralDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAdministrativeSettingsDisplayDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucSecurityDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.Security.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucFolderDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.Folder.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucWorktypeListDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.WorktypeList.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAuthorListDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.AuthorList.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucButtonDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.Button.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucDictationDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.Dictation.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if(_ucHandsFreeDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.HandsFree.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }
            // ButtonFunction is built only when deviceCustomizationTool is false, so with the tool
            // flag set its field can remain null after this method.
            if(!deviceCustomizationTool && _ucButtonFunctionDS9100 == null)
            {
                subCategory = SubCategoryTypeDS9100.ButtonFunction.ToString();
                CreateDS9100SubCategory(subCategory);
                // 作業用にいれておいたものを戻す
                _hstSubCategory = _hstDS9100;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

        }

        /// <summary>
        /// ﾃﾞﾊﾞｲｽの更新結果を表示するﾀﾞｲｱﾛｸﾞを表示する
        /// </summary>
        /// <param name="resultList"></param>
        private void ShowUpdateResultDS9100(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            // ﾃﾞﾊﾞｲｽが存在しているとき
            bool isExist = false;
            // isExist is true only for a non-null, non-empty list. A null or empty list still
            // shows the dialog, with isExist false.
            if (resultList != null && resultList.Length > 0)
            {
                isExist = true;
            }

            // CreateControl forces the dialog and its child controls to be created before
            // ShowDialog is called.
            DeviceSettingResult settingResult = new DeviceSettingResult(isExist, resultList);
            //非接続機種が作成した設定ﾌｧｲﾙをﾛｰﾄﾞした場合にﾀﾞｲｱﾛｸﾞの表示が出来るようにControlを作成する
            settingResult.CreateControl();
            // The dialog is modal, so the caller resumes only once it closes.
            settingResult.ShowDialog();
        }

        /// <summary>
        /// デバイス全ページのデータをロードする
        /// </summary>
        /// <param name="targetDevice"></param>
        private void LoadAllPageDS9100(Device targetDevice)
        {
            // A null device returns before any page is built.
            if (targetDevice == null)
            {
                return;
            }

            //一旦、全ページのデータを作成する
            CreateAllPageDataDS9100();

            // CreateAllPageDataDS9100 has just filled every null field, so these twelve calls have
            // a page to work on. Dictation loads first. ButtonFunction, even when built, is not
            // loaded here.
            _ucDictationDS9100.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS9100.LoadDataFromDevice(targetDevice);
            _ucRecordingDS9100.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS9100.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsGeneralDS9100.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsDisplayDS9100.LoadDataFromDevice(targetDevice);
            _ucSecurityDS9100.LoadDataFromDevice(targetDevice);
            _ucWorktypeListDS9100.LoadDataFromDevice(targetDevice);
            _ucAuthorListDS9100.LoadDataFromDevice(targetDevice);
            _ucFolderDS9100.LoadDataFromDevice(targetDevice);
            _ucButtonDS9100.LoadDataFromDevice(targetDevice);
            _ucHandsFreeDS9100.LoadDataFromDevice(targetDevice);
        }


        /// <summary>
        /// デバイスページのデータをロードする
        /// </summary>
        /// <param name="targetDevice"></param>
        private void LoadOnlyPageDS9100(Device targetDevice)
        {
            // No pages are built here, so this works only on page fields that already exist.
            if (targetDevice == null)
            {
                return;
            }

            // selectSubCategory is compared with the ToString() text of each SubCategoryTypeDS9100
            // member. A name matching none of them, ButtonFunction included, loads nothing.
            if (this.selectSubCategory == SubCategoryTypeDS9100.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.Recording.ToString())
            {
                _ucRecordingDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.Display.ToString())
            {
                _ucCommonSettingsDisplayDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString())
            {
                _ucAdministrativeSettingsGeneralDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString())
            {
                _ucAdministrativeSettingsDisplayDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.Security.ToString())
            {
                _ucSecurityDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.WorktypeList.ToString())
            {
                _ucWorktypeListDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.AuthorList.ToString())
            {
                _ucAuthorListDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.Folder.ToString())
            {
                // Folder goes through the class-level LoadDataFromDevice helper with the
                // sub-category, DeviceType.DS9100 and the page. Every other branch calls the
                // page's own LoadDataFromDevice directly.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS9100, _ucFolderDS9100, targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.Dictation.ToString())
            {
                _ucDictationDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.Button.ToString())
            {
                _ucButtonDS9100.LoadDataFromDevice(targetDevice);
            }
            else if (this.selectSubCategory == SubCategoryTypeDS9100.HandsFree.ToString())
            {
                _ucHandsFreeDS9100.LoadDataFromDevice(targetDevice);
            }
        }
        #endregion DS9100 デバイス関連メソッド
    }
}
