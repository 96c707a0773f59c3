/*
 * Runs the DS3400 pages of the device settings control, plus the import, export and text-output
 * commands. Each DS3400 page is a settings control kept in its own field. CreateAllPageDataDS3400
 * builds any field that is still null, using CreateDS3400SubCategory and SetSettingDetailUCData.
 * The all-page paths work on these pages against one Device. For update and reset they then commit
 * with TransferAllPages and Flush inside an AutoCriticalSection and show a DeviceSettingResult
 * dialog. The single-page paths act only on the page named by selectSubCategory. Before writing,
 * the page now selected is asked to WriteBackOptions.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    public partial class DeviceSettingUC: SettingUC
    {
        #region DS3400
        //create all page
        private void CreateAllPageDataDS3400()
        {
            // targetSubCategory is reused by every block and holds the enum member's name, the
            // same string form that selectSubCategory is compared against elsewhere in this file.
            string targetSubCategory = "";
            // Each block runs only while its page field is still null, so a page that already
            // exists is never rebuilt and keeps whatever values it holds. Every block also points
            // _hstSubCategory at _hstDS3400 before SetSettingDetailUCData, so after any page is
            // created here the shared lookup refers to the DS3400 table.
            if (_ucCommonSettingsGeneralDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.CommonSettingsGeneral.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucRecordingDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.Recording.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucCommonSettingsDisplayDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.Display.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucAdministrativeSettingsGeneralDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucAdministrativeSettingsDisplayDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucSecurityDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.Security.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucFolderDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.Folder.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);

            }
            if (_ucWorktypeListDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.WorktypeList.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucAuthorListDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.AuthorList.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            if (_ucButtonDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.Button.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }

            if (_ucDictationDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.Dictation.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
            // ButtonFunction is built only when deviceCustomizationTool is false. None of the
            // load, update or reset methods below use this page, so its field can stay null
            // without affecting them.
            if (deviceCustomizationTool == false && _ucButtonFunctionDS3400 == null)
            {
                targetSubCategory = SubCategoryTypeDS3400.ButtonFunction.ToString();
                CreateDS3400SubCategory(targetSubCategory);
                _hstSubCategory = _hstDS3400;
                SetSettingDetailUCData(targetSubCategory, true, false, true);
            }
        }
        //Show Update Result DS3400
        private void ShowUpdateResultDS3400(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            // hasDifference is true only for a non-null array with at least one entry. A null
            // array or a zero-length array gives false, and the dialog is still shown in both
            // cases.
            bool hasDifference = false;
            if (resultList != null && resultList.Length != 0)
            {
                hasDifference = true;
            }
            DeviceSettingResult settingResult = new DeviceSettingResult(hasDifference, resultList);
            // CreateControl builds the dialog's controls first; ShowDialog then blocks until the
            // user closes it.
            settingResult.CreateControl();
            settingResult.ShowDialog();
        }
        //Load All Page DS3400
        private void LoadAllPageDS3400(Device targetDevice)
        {
            // A null device returns before any page is created, so the page fields may still be
            // null afterwards.
            if (targetDevice == null)
            {
                return;
            }
            #region Create All Page Data
            //Always create data,because Setting Detail Page Memory Storage in each subCategory
            CreateAllPageDataDS3400();
            #endregion;
            #region Load Data From Device
            // Pages are filled one after another from the same Device, starting with Dictation;
            // ButtonFunction is not loaded. Nothing here catches exceptions, so a throwing page
            // stops the loads after it.
            _ucDictationDS3400.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS3400.LoadDataFromDevice(targetDevice);
            _ucRecordingDS3400.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS3400.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsGeneralDS3400.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsDisplayDS3400.LoadDataFromDevice(targetDevice);
            _ucSecurityDS3400.LoadDataFromDevice(targetDevice);
            _ucWorktypeListDS3400.LoadDataFromDevice(targetDevice);
            _ucAuthorListDS3400.LoadDataFromDevice(targetDevice);
            _ucFolderDS3400.LoadDataFromDevice(targetDevice);
            _ucButtonDS3400.LoadDataFromDevice(targetDevice);
            #endregion
        }
        //Load Only Page DS3400
        private void LoadOnlyPageDS3400(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            #region Load Data From Device
            // Only the page whose enum name exactly equals selectSubCategory is reloaded. A name
            // matching no branch, such as ButtonFunction, loads nothing. This path does not call
            // CreateAllPageDataDS3400, so the selected page's field must already exist.
            if (selectSubCategory == SubCategoryTypeDS3400.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Recording.ToString())
            {
                _ucRecordingDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Display.ToString())
            {
                _ucCommonSettingsDisplayDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString())
            {
                _ucAdministrativeSettingsGeneralDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString())
            {
                _ucAdministrativeSettingsDisplayDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Security.ToString())
            {
                _ucSecurityDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.WorktypeList.ToString())
            {
                _ucWorktypeListDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AuthorList.ToString())
            {
                _ucAuthorListDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Folder.ToString())
            {
                // The Folder page goes through the shared LoadDataFromDevice helper with
                // DeviceType.DS3400, rather than being called directly like the other branches.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS3400, _ucFolderDS3400, targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Dictation.ToString())
            {
                _ucDictationDS3400.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Button.ToString())
            {
                _ucButtonDS3400.LoadDataFromDevice(targetDevice);
            }
            #endregion
        }
        //Update All Page DS3400
        private void UpdateAllPageDS3400(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The page currently selected in _hstSubCategory writes back its options before
            // anything is sent. This way the updates below read the values it now holds.
            SettingDetailUC selectTarget = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (selectTarget != null)
            {
                selectTarget.WriteBackOptions();
            }
            // Ensures every page field exists before the update calls below use them.
            CreateAllPageDataDS3400();
            // Each result stays null until its page's update returns. A page that is never reached
            // is therefore left out of the summary.
            DeviceSettingResult.DeviceUpdateResult[] common1Res = null;
            DeviceSettingResult.DeviceUpdateResult[] securityRes = null;
            DeviceSettingResult.DeviceUpdateResult[] recRes = null;
            DeviceSettingResult.DeviceUpdateResult[] adm1Res = null;
            DeviceSettingResult.DeviceUpdateResult[] show1Res = null;
            DeviceSettingResult.DeviceUpdateResult[] show2Res = null;
            DeviceSettingResult.DeviceUpdateResult[] authRes = null;
            DeviceSettingResult.DeviceUpdateResult[] wtypeRes = null;
            DeviceSettingResult.DeviceUpdateResult[] dicRes = null;
            DeviceSettingResult.DeviceUpdateResult[] folderRes = null;
            DeviceSettingResult.DeviceUpdateResult[] buttonRes = null;
            try
            {
                // The worktype list and Dictation pages are written first with
                // UpdateOption.Standardized; every other page uses UpdateOption.Single.
                wtypeRes = _ucWorktypeListDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
                dicRes = _ucDictationDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);

                common1Res = _ucCommonSettingsGeneralDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                recRes = _ucRecordingDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                show1Res = _ucCommonSettingsDisplayDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                adm1Res = _ucAdministrativeSettingsGeneralDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                show2Res = _ucAdministrativeSettingsDisplayDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                securityRes = _ucSecurityDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);

                authRes = _ucAuthorListDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                folderRes = _ucFolderDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
                buttonRes = _ucButtonDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Single);
            }
            catch (System.Exception ex)
            {
                // Only the message is logged. The method continues with the results gathered so
                // far, so pages after the failing call are neither written nor listed, and the
                // transfer below still runs.
                Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS3400", ex.Message);
            }

            // Results are appended in a fixed order that differs from the update order. Each
            // page's array is kept or dropped as a whole based on its first entry. If element 0
            // has resultString "NoUpdate", the page adds none of its entries, even if later
            // entries differ.
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

            //add to list
            if (common1Res != null && common1Res[0].resultString != "NoUpdate")
            {
                resultList.AddRange(common1Res);
            }
            if (recRes != null && recRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(recRes);
            }
            if (show1Res != null && show1Res[0].resultString != "NoUpdate")
            {
                resultList.AddRange(show1Res);
            }
            if (adm1Res != null && adm1Res[0].resultString != "NoUpdate")
            {
                resultList.AddRange(adm1Res);
            }
            if (show2Res != null && show2Res[0].resultString != "NoUpdate")
            {
                resultList.AddRange(show2Res);
            }
            if (securityRes != null && securityRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(securityRes);
            }
            if (wtypeRes != null && wtypeRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(wtypeRes);
            }
            if (authRes != null && authRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(authRes);
            }
            if (folderRes != null && folderRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(folderRes);
            }
            if (dicRes != null && dicRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(dicRes);
            }
            if (buttonRes != null && buttonRes[0].resultString != "NoUpdate")
            {
                resultList.AddRange(buttonRes);
            }

            // The device is locked for the commit. If the lock cannot be taken, an error is logged
            // and the method returns without TransferAllPages, Flush or the result dialog,
            // although the page updates above have already run.
            using (AutoCriticalSection auto = new AutoCriticalSection(targetDevice))
            {
                if (!auto.IsEnable())
                {
                    Log.Output(Log.LogType.Error, "DeviceSettingUC", "UpdateAllPageDS3400", "デバイスが存在しない");
                    return;
                }
                // TransferAllPages on system3Info comes first, then Flush on the Device, both
                // while the lock is held.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();
                targetDevice.Flush();
            }
            // The dialog is shown even when resultList is empty; in that case hasDifference is
            // false.
            ShowUpdateResultDS3400(resultList.ToArray());
        }
        //Update Only Page DS3400
        private void UpdateOnlyPageDS3400(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            // The selected page writes back as in the all-page update, but no pages are created
            // here, so the selected field must already exist.
            SettingDetailUC selectTarget = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (selectTarget != null)
            {
                selectTarget.WriteBackOptions();
            }
            DeviceSettingResult.DeviceUpdateResult[] common1Res = null;
            // Every single-page branch uses UpdateOption.Standardized, unlike the all-page path
            // where most pages use Single. No TransferAllPages or Flush follows on this path.
            if (selectSubCategory == SubCategoryTypeDS3400.CommonSettingsGeneral.ToString())
            {
                common1Res = _ucCommonSettingsGeneralDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Recording.ToString())
            {
                common1Res = _ucRecordingDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Display.ToString())
            {
                common1Res = _ucCommonSettingsDisplayDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString())
            {
                common1Res = _ucAdministrativeSettingsGeneralDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString())
            {
                common1Res = _ucAdministrativeSettingsDisplayDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Security.ToString())
            {
                common1Res = _ucSecurityDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.WorktypeList.ToString())
            {
                common1Res = _ucWorktypeListDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AuthorList.ToString())
            {
                common1Res = _ucAuthorListDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Folder.ToString())
            {
                common1Res = _ucFolderDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Dictation.ToString())
            {
                common1Res = _ucDictationDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Button.ToString())
            {
                common1Res = _ucButtonDS3400.UpdateDataToDevice(targetDevice, UpdateOption.Standardized);
            }
            else
            {
                // A selection outside these eleven names, such as ButtonFunction, returns without
                // a dialog.
                return;
            }

            // If the first entry is NoUpdate, no dialog is shown. A null result still reaches
            // ShowUpdateResultDS3400, which then shows the dialog with hasDifference false.
            if (common1Res != null && common1Res[0].resultString == "NoUpdate")
            {
                return;
            }

            ShowUpdateResultDS3400(common1Res);
        }
        //Reset All Page DS3400
        private void ResetAllPageDS3400(Device targetDevice)
        {
            #region Create All Page Data
            //Always create data,because Setting Detail Page Memory Storage in each subCategory
            CreateAllPageDataDS3400();
            #endregion;
            // Every page is reset before targetDevice is checked, so the device is passed on as
            // given. No exception is caught here. Dictation and the administrative display page
            // use Standardized and the rest use Single; wordTypeRes holds the Dictation result.
            DeviceSettingResult.DeviceUpdateResult[] wordTypeRes = _ucDictationDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            DeviceSettingResult.DeviceUpdateResult[] show2Res = _ucAdministrativeSettingsDisplayDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            DeviceSettingResult.DeviceUpdateResult[] common1Res = _ucCommonSettingsGeneralDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common2Res = _ucRecordingDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common3Res = _ucCommonSettingsDisplayDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common4Res = _ucAdministrativeSettingsGeneralDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common5Res = _ucSecurityDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common6Res = _ucWorktypeListDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common7Res = _ucAuthorListDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common8Res = _ucFolderDS3400.ResetData(targetDevice, UpdateOption.Single);
            DeviceSettingResult.DeviceUpdateResult[] common9Res = _ucButtonDS3400.ResetData(targetDevice, UpdateOption.Single);
            // Results are collected, committed and shown only for a non-null device. Collection
            // uses the same first-entry NoUpdate rule as UpdateAllPageDS3400.
            if (targetDevice != null)
            {
                List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

                //add to list
                if (common1Res != null && common1Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common1Res);
                }
                if (common2Res != null && common2Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common2Res);
                }
                if (common3Res != null && common3Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common3Res);
                }
                if (common4Res != null && common4Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common4Res);
                }
                if (show2Res != null && show2Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(show2Res);
                }
                if (common5Res != null && common5Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common5Res);
                }
                if (common6Res != null && common6Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common6Res);
                }
                if (common7Res != null && common7Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common7Res);
                }
                if (common8Res != null && common8Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common8Res);
                }
                if (wordTypeRes != null && wordTypeRes[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(wordTypeRes);
                }
                if (common9Res != null && common9Res[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(common9Res);
                }
                // The device is locked as in the update path. If the lock is unavailable, an error
                // is logged and neither the transfer nor the dialog happens.
                using (AutoCriticalSection auto = new AutoCriticalSection(targetDevice))
                {
                    if (!auto.IsEnable())
                    {
                        Log.Output(Log.LogType.Error, "DeviceSettingUC", "ResetAllPageDS3400", "デバイスが存在しない");
                        return;
                    }
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();
                    targetDevice.Flush();
                }
                ShowUpdateResultDS3400(resultList.ToArray());
            }
        }
        //Reset Only Page DS3400
        private void ResetOnlyPageDS3400(Device targetDevice)
        {
            // Unlike UpdateOnlyPageDS3400, this method does no null check before ResetData and no
            // WriteBackOptions. Each branch uses Standardized.
            DeviceSettingResult.DeviceUpdateResult[] common1Res = null;
            if (selectSubCategory == SubCategoryTypeDS3400.CommonSettingsGeneral.ToString())
            {
                common1Res = _ucCommonSettingsGeneralDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Recording.ToString())
            {
                common1Res = _ucRecordingDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Display.ToString())
            {
                common1Res = _ucCommonSettingsDisplayDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AdministrativeSettingGeneral.ToString())
            {
                common1Res = _ucAdministrativeSettingsGeneralDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AdministrativeSettingDisplay.ToString())
            {
                common1Res = _ucAdministrativeSettingsDisplayDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Security.ToString())
            {
                common1Res = _ucSecurityDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.WorktypeList.ToString())
            {
                common1Res = _ucWorktypeListDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.AuthorList.ToString())
            {
                common1Res = _ucAuthorListDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Folder.ToString())
            {
                common1Res = _ucFolderDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Dictation.ToString())
            {
                common1Res = _ucDictationDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else if (selectSubCategory == SubCategoryTypeDS3400.Button.ToString())
            {
                common1Res = _ucButtonDS3400.ResetData(targetDevice, UpdateOption.Standardized);
            }
            else
            {
                // A selection matching none of the eleven names returns without resetting
                // anything.
                return;
            }
            // If the first entry is NoUpdate, the method returns quietly; otherwise the dialog
            // appears only when targetDevice is non-null.
            if (common1Res != null && common1Res[0].resultString == "NoUpdate")
            {
                return;
            }
            if (targetDevice != null)
            {
                ShowUpdateResultDS3400(common1Res);
            }
        }
        /// <summary>
        /// Reload the device
        /// </summary>
        /// <param name="targetDevice"></param>
        private void ReloadDvr(Device targetDevice)
        {
            // The lock covers DeviceObjectKind.SystemInfo rather than the whole device. If the
            // lock cannot be taken, the method returns, and no error is logged.
            using (AutoCriticalSection auto = new AutoCriticalSection(targetDevice, DeviceObjectKind.SystemInfo))
            {
                if (!auto.IsEnable())
                {
                    return;
                }
                // Each link of storageDev.odiDev.systemInfo.system3Info is checked in turn. A null
                // link returns without reloading and without logging.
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
                targetDevice.storageDev.odiDev.systemInfo.system3Info.LoadDvrSettings();
            }
        }
        #endregion
        #region Import/Export/Reset
        /// <summary>
        /// Import Setting From File
        /// </summary>
        public void ImportDeviceData()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // DS9000, DS9100 and DS9000AC are offered .bin and all-files filters; every other
                // type also gets an .xml filter. Labels come from Glossary by numeric ID. Each
                // filter is a label|pattern pair, and the first pair is the one selected by
                // default.
                if (_enumDeviceType == DeviceType.DS9000 || _enumDeviceType == DeviceType.DS9100 || _enumDeviceType == DeviceType.DS9000AC)
                {
                    dlg.Filter = DSS.GUIResourceLib.Glossary.GetString(2678) + "(*.bin)|*.bin|" + DSS.GUIResourceLib.Glossary.GetString(1001) + "(*.*)|*.*";
                }
                else
                {
                    dlg.Filter = DSS.GUIResourceLib.Glossary.GetString(2678) + "(*.bin)|*.bin|" + DSS.GUIResourceLib.Glossary.GetString(1552) + "(*.xml)|*.xml|" + DSS.GUIResourceLib.Glossary.GetString(1001) + "(*.*)|*.*";
                }
                // With both checks on, the dialog only accepts an existing file, so
                // ImportDeviceSettingFile gets an existing path when OK is chosen.
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The import targets the current _enumDeviceType; cancelling the dialog does
                    // nothing.
                    ImportDeviceSettingFile(_enumDeviceType, dlg.FileName);
                }
            }
        }
        /// <summary>
        /// Export Setting To File
        /// </summary> 
        public void ExportDeviceData()
        {
            // Only these eight device types can be exported; any other type returns before a
            // dialog opens.
            if (_enumDeviceType != DeviceType.DS5500 && _enumDeviceType != DeviceType.DS7000 && _enumDeviceType != DeviceType.DS9000 && _enumDeviceType != DeviceType.DS9100 && _enumDeviceType != DeviceType.DS9000AC
                && _enumDeviceType != DeviceType.DS3500 && _enumDeviceType != DeviceType.DS5000 && _enumDeviceType != DeviceType.DS3400)
            {
                return;
            }
            using (SaveFileDialog Dialog = new SaveFileDialog())
            {
                Dialog.Filter = DSS.GUIResourceLib.Glossary.GetString(2678) + "(*.bin)|*.bin|" + DSS.GUIResourceLib.Glossary.GetString(1001) + "(*.*)|*.*";
                Dialog.DefaultExt = "xml";
                // The device for the current type is fetched and locked only long enough to read
                // its serial number. If the lock is unavailable or the serial is empty, the dialog
                // opens with no suggested name. Otherwise, a serial of ABC123 proposes ABC123.bin.
                Device tmpDeviceDs5500 = GetTargetDevice(_enumDeviceType);
                using (AutoCriticalSection auto = new AutoCriticalSection(tmpDeviceDs5500))
                {
                    if (auto.IsEnable())
                    {
                        string serialNumber = "";
                        tmpDeviceDs5500.GetSerialNumber(out serialNumber);
                        if (!string.IsNullOrEmpty(serialNumber))
                        {
                            Dialog.FileName = serialNumber + ".bin"; 
                        }
                    }
                }
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    // The export runs after the lock has been released; cancelling skips it.
                    ExportDeviceSettingFile(_enumDeviceType, Dialog.FileName);
                }
            }
        }

        public void ExportDeviceData(DeviceType targetDeviceType,string saveFileName)
        {
            // Uses the same eight-type check as the dialog version, but shows no dialog and does
            // no serial-based naming. The type comes from the caller instead of _enumDeviceType,
            // and a null or empty file name returns without exporting.
            if (targetDeviceType != DeviceType.DS5500 && targetDeviceType != DeviceType.DS7000 && targetDeviceType != DeviceType.DS9000 && targetDeviceType != DeviceType.DS9100 && targetDeviceType != DeviceType.DS9000AC &&
                 targetDeviceType != DeviceType.DS3500 && targetDeviceType != DeviceType.DS5000 && targetDeviceType != DeviceType.DS3400)
            {
                return;
            }
            if (string.IsNullOrEmpty(saveFileName))
            {
                return;
            }
            ExportDeviceSettingFile(targetDeviceType, saveFileName);
        }

        /// <summary>
        /// Output Setting To Text
        /// </summary>
        public void OutputToFileDeviceData()
        {
            //DS5500 DS7000 DS9000 DS9100
            if (_enumDeviceType != DeviceType.DS5500 && _enumDeviceType != DeviceType.DS7000 && _enumDeviceType != DeviceType.DS9000 && _enumDeviceType != DeviceType.DS9100 && _enumDeviceType != DeviceType.DS9000AC &&
                _enumDeviceType != DeviceType.DS3500 && _enumDeviceType != DeviceType.DS5000 && _enumDeviceType != DeviceType.DS3400)
            {
                return;
            }
            // Uses the same eight-type check as the export. The text output offers a .txt filter
            // and proposes the serial number plus .txt as the name, read under the device lock
            // just as ExportDeviceData does.
            using (SaveFileDialog Dialog = new SaveFileDialog())
            {
                Dialog.Filter = DSS.GUIResourceLib.Glossary.GetString(2147) + "(*.txt)|*.txt|" + DSS.GUIResourceLib.Glossary.GetString(1001) + "(*.*)|*.*";
                Dialog.DefaultExt = "txt";
                Device tmpDeviceDs5500 = GetTargetDevice(_enumDeviceType);
                using (AutoCriticalSection auto = new AutoCriticalSection(tmpDeviceDs5500))
                {
                    if (auto.IsEnable())
                    {
                        string serialNumber = "";
                        tmpDeviceDs5500.GetSerialNumber(out serialNumber);
                        if (!string.IsNullOrEmpty(serialNumber))
                        {
                            Dialog.FileName = serialNumber + ".txt";
                        }
                    }
                }
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    // The selected page writes back only after the user confirms the save, so
                    // cancelling leaves its data untouched. The same Device fetched for the serial
                    // number is then passed on, after its lock has been released.
                    SettingDetailUC selectTarget = (SettingDetailUC)_hstSubCategory[selectSubCategory];
                    if (selectTarget != null)
                    {
                        selectTarget.WriteBackOptions();
                    }
                    WriteSettingDataToTextFile(_enumDeviceType, Dialog.FileName, tmpDeviceDs5500);
                }
            }
        }
        #endregion 
    }
}
