/*
 * Builds, loads, writes and resets the DS5500 settings pages of the device setting control. It
 * also builds the DS7000 pages and applies a recording-page customization for DS7000 devices whose
 * recorder reports a given mode bit. Page controls are created lazily by the CreateAllPageData
 * methods, which register them in a per-model table and point _hstSubCategory at it. The All
 * variants call these creators first, while the Only variants act on the page named by
 * selectSubCategory and expect it to exist already. Writes and resets gather per-page result
 * arrays, drop those whose first entry reads NoUpdate, and show the rest in a result dialog; the
 * all-page paths also transfer every page, flush the device under its lock and reconnect it.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Reflection;

    using DSS.DeviceOperation;


    public partial class DeviceSettingUC : SettingUC
    {
        #region FW customized for customer

        /// <summary>
        /// Apply customized new options to device, if exist.
        /// </summary>
        /// <param name="subCategory"></param>
        private void NotifyConnectCustomFWDS7000(string subCategory)
        {
            // Only the DS7000 device type takes part in the custom firmware pass; for every other
            // type the method returns at once without looking at the subcategory.
            if (_enumDeviceType != DeviceType.DS7000)
                return;

            //--------------------------------------------------
            // Recording
            //--------------------------------------------------
            if (subCategory == SubCategoryTypeDS7000.Recording.ToString())
            {
                // The scan has two passes: the first fills matchdevice with every connected device
                // whose model name matches, and the second asks each of those devices about its
                // recorder capabilities.
                bool match = false;
                List<Device> matchdevice = new List<Device>();
                foreach (Device device in deviceList)
                {
                    // Null slots in deviceList are skipped rather than treated as a failure, so a
                    // list holding only nulls ends in the early return below.
                    if (device == null)
                        continue;

                    string modelname = string.Empty;
                    // GetModelName fills modelname through its out parameter, and the test is C#
                    // string equality, so the match is exact and case-sensitive; "DS7000" and
                    // "ds7000" would not be treated as the same name.
                    device.GetModelName(out modelname);
                    if (modelname == ds7000ModelName)
                    {
                        match = true;
                        matchdevice.Add(device);
                    }
                }
                // With no matching device the else branch returns and no page is touched; match is
                // cleared again before the second pass and is not read after that.
                if (match == true)
                {
                    match = false;
                    foreach (Device device in matchdevice)
                    {
                        // Each matching device is checked on its own, so two matching devices that
                        // both pass lead to ApplyCustomFWDS7000 running twice on the same
                        // Recording page. That page is taken from _hstSubCategory and cast to
                        // DeviceRecordingDetailUCForDS2600, so the entry must be of that type, or
                        // the cast throws.
                        if (CheckCustomizedDS7000(device))
                        {
                            ((DeviceRecordingDetailUCForDS2600)_hstSubCategory[subCategory]).ApplyCustomFWDS7000();
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Check on specific device to determine customization capabilities.
        /// </summary>
        /// <returns></returns>
        private bool CheckCustomizedDS7000(Device device)
        {
            // The device's local critical section (DEVICE_CS_LOCAL) is held while the recorder
            // info is read, and the using block releases it on every return path, including the
            // early false returns inside it.
            using (AutoCriticalSection acs = new AutoCriticalSection(device, DeviceObjectKind.DEVICE_CS_LOCAL))
            {
                // When IsEnable reports false, the method answers false without reading any device
                // data.
                if (acs.IsEnable() == false)
                {
                    return false;
                }

                // Each link in storageDev, odiDev and recorderInfo is checked for null. If any
                // link is missing, the block is skipped and the method falls through to the final
                // false.
                if (device.storageDev != null && device.storageDev.odiDev != null && device.storageDev.odiDev.recorderInfo != null)
                {
                    RecordSupportInfo info = null;
                    // GetRecordSupportInfo hands its data back through the out parameter. A null
                    // result means there is nothing to test, so the device counts as not
                    // customized.
                    device.storageDev.odiDev.recorderInfo.GetRecordSupportInfo(out info);

                    if (info == null)
                    {
                        return false;
                    }

                    // Only the single bit 8192 (0x2000) of recMode decides the answer, and the
                    // other bits are ignored. For example, recMode 8193 gives 8193 & 8192 = 8192,
                    // which is greater than 0, so the method returns true; recMode 4096 gives 0,
                    // so it returns false.
                    if ((info.recMode & 8192u) > 0)
                    {
                        // mode is matched
                        return true;
                    }
                }
            }
            // Reached when a link in the chain was null or the tested bit was clear.
            return false;
        }

        #endregion

        /// <summary>
        /// Creates each DS5500 page control whose field is still null, using
        /// CreateDS5500SubCategory, and initialises it with SetSettingDetailUCData. Pages that
        /// already exist are skipped, so the All methods can call this before every operation.
        /// </summary>
        private void CreateAllPageDataDS5500()
        {
            // subCategory is reused as the page key for each block in turn.
            string subCategory = "";
            if (_ucCommonSettingsGeneralDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.CommonSettingsGeneral.ToString();
                CreateDS5500SubCategory(subCategory);
                // _hstSubCategory is switched to the DS5500 table before SetSettingDetailUCData
                // runs for the new page, and it stays there afterwards. If every page already
                // exists, no block runs and _hstSubCategory keeps whatever table it held before.
                _hstSubCategory = _hstDS5500;
                // Every page is initialised with the same flag triple (true, false, true), and a
                // newly added page block would follow the same pattern.
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucRecordingDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.Recording.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucCommonSettingsDisplayDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.Display.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAdministrativeSettingsGeneralDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAdministrativeSettingsDisplayDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucSecurityDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.Security.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucFolderDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.Folder.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucWorktypeListDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.WorktypeList.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAuthorListDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.AuthorList.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucButtonDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.Button.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucDictationDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.Dictation.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucHandsFreeDS5500 == null)
            {
                subCategory = SubCategoryTypeDS5500.HandsFree.ToString();
                CreateDS5500SubCategory(subCategory);
                _hstSubCategory = _hstDS5500;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            // The ButtonFunction page is built only outside device customization tool mode. None
            // of the load, update or reset methods in this class touch it, so it never takes part
            // in the device transfers here.
            if (!deviceCustomizationTool)
            {
                if (_ucButtonFunctionDS5500 == null)
                {
                    subCategory = SubCategoryTypeDS5500.ButtonFunction.ToString();
                    CreateDS5500SubCategory(subCategory);
                    _hstSubCategory = _hstDS5500;
                    SetSettingDetailUCData(subCategory, true, false, true);
                }
            }
        }

        /// <summary>
        /// Fills twelve DS5500 pages from targetDevice, leaving out ButtonFunction, after creating
        /// any pages that are missing.
        /// </summary>
        private void LoadAllPageDS5500(Device targetDevice)
        {
            // A null device returns before any page is created or loaded.
            if (targetDevice == null)
                return;

            CreateAllPageDataDS5500();

            // All twelve pages read from the same device object, with Dictation loaded first; this
            // load order differs from the order in which the pages are created.
            _ucDictationDS5500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsGeneralDS5500.LoadDataFromDevice(targetDevice);
            _ucRecordingDS5500.LoadDataFromDevice(targetDevice);
            _ucCommonSettingsDisplayDS5500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsGeneralDS5500.LoadDataFromDevice(targetDevice);
            _ucAdministrativeSettingsDisplayDS5500.LoadDataFromDevice(targetDevice);
            _ucSecurityDS5500.LoadDataFromDevice(targetDevice);
            _ucWorktypeListDS5500.LoadDataFromDevice(targetDevice);
            _ucAuthorListDS5500.LoadDataFromDevice(targetDevice);
            _ucFolderDS5500.LoadDataFromDevice(targetDevice);
            _ucButtonDS5500.LoadDataFromDevice(targetDevice);
            _ucHandsFreeDS5500.LoadDataFromDevice(targetDevice);
        }

        /// <summary>
        /// Loads only the page named by selectSubCategory. It does not call
        /// CreateAllPageDataDS5500, so the selected page must already have been created.
        /// </summary>
        private void LoadOnlyPageDS5500(Device targetDevice)
        {
            if (targetDevice == null)
                return;

            // selectSubCategory is compared with enum names as strings, so the value "Recording"
            // selects the Recording branch. A name with no branch, such as ButtonFunction, loads
            // nothing.
            if (selectSubCategory == SubCategoryTypeDS5500.CommonSettingsGeneral.ToString())
            {
                _ucCommonSettingsGeneralDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Recording.ToString())
            {
                _ucRecordingDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Display.ToString())
            {
                _ucCommonSettingsDisplayDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString())
            {
                _ucAdministrativeSettingsGeneralDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString())
            {
                _ucAdministrativeSettingsDisplayDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Security.ToString())
            {
                _ucSecurityDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.WorktypeList.ToString())
            {
                _ucWorktypeListDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AuthorList.ToString())
            {
                _ucAuthorListDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Folder.ToString())
            {
                // The Folder page goes through the shared LoadDataFromDevice helper, which takes
                // the category name, DeviceType.DS5500, the page and the device. Every other
                // branch calls the page's own load method instead.
                LoadDataFromDevice(selectSubCategory, DeviceType.DS5500, _ucFolderDS5500, targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Dictation.ToString())
            {
                _ucDictationDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Button.ToString())
            {
                _ucButtonDS5500.LoadDataFromDevice(targetDevice);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.HandsFree.ToString())
            {
                _ucHandsFreeDS5500.LoadDataFromDevice(targetDevice);
            }
        }

        /// <summary>
        /// My deviceで選択したデバイスへ「共通の設定値」を書き戻す
        /// </summary>
        /// <param name="targetDevice"></param>
        private void UpdateAllPageDS5500(Device targetDevice)
        {
            // A null device returns before the visible page is written back or any page is
            // created.
            if (targetDevice == null)
                return;

            // The page on screen is found in _hstSubCategory by selectSubCategory, and
            // WriteBackOptions is called on it before any page is created or sent to the device.
            SettingDetailUC subCategory = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (subCategory != null)
            {
                subCategory.WriteBackOptions();
            }

            // Missing pages are created after that write-back and before the first
            // UpdateDataToDevice call.
            CreateAllPageDataDS5500();

            // Each result array starts as null. A page whose update is never reached keeps null
            // and is left out of the result list.
            DeviceSettingResult.DeviceUpdateResult[] commonResult = null;
            DeviceSettingResult.DeviceUpdateResult[] recordingResult = null;
            DeviceSettingResult.DeviceUpdateResult[] commonDisplaypResult = null;
            DeviceSettingResult.DeviceUpdateResult[] adminSettingsGeneralResult = null;
            DeviceSettingResult.DeviceUpdateResult[] adminSettingsDisplayResult = null;
            DeviceSettingResult.DeviceUpdateResult[] securityResult = null;
            DeviceSettingResult.DeviceUpdateResult[] WorktypeResult = null;
            DeviceSettingResult.DeviceUpdateResult[] AuthorResult = null;
            DeviceSettingResult.DeviceUpdateResult[] FolderResult = null;
            DeviceSettingResult.DeviceUpdateResult[] DictationResult = null;
            DeviceSettingResult.DeviceUpdateResult[] ButtonResult = null;
            DeviceSettingResult.DeviceUpdateResult[] HandsFreeResult = null;
            try
            {
                // WorktypeList and Dictation are sent first with OPTION_NO, and the other ten
                // pages follow with OPTION_YES. Changing a page's option or its place in this
                // sequence changes what UpdateDataToDevice is asked to do for it.
                WorktypeResult = _ucWorktypeListDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
                DictationResult = _ucDictationDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
                commonResult = _ucCommonSettingsGeneralDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                recordingResult = _ucRecordingDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                commonDisplaypResult = _ucCommonSettingsDisplayDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                adminSettingsGeneralResult = _ucAdministrativeSettingsGeneralDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                adminSettingsDisplayResult = _ucAdministrativeSettingsDisplayDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                securityResult = _ucSecurityDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                AuthorResult = _ucAuthorListDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                FolderResult = _ucFolderDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                ButtonResult = _ucButtonDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
                HandsFreeResult = _ucHandsFreeDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_YES);
            }
            catch (Exception ex)
            {
                // Any exception from an update is logged and swallowed. The pages after the
                // failing call are not sent and their results stay null, but the method still goes
                // on to transfer, flush, reconnect and show the dialog.
                Log.OutputAndAssert(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "Ignore the exception including the COM exception.", ex);
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            // Only the first entry of each array is examined. If it reads NoUpdate, the whole
            // array is dropped; otherwise every entry is added, in this fixed page order rather
            // than the order in which the updates ran.
            if (commonResult != null && commonResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(commonResult);
            }
            if (recordingResult != null && recordingResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(recordingResult);
            }
            if (commonDisplaypResult != null && commonDisplaypResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(commonDisplaypResult);
            }
            if (adminSettingsGeneralResult != null && adminSettingsGeneralResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(adminSettingsGeneralResult);
            }
            if (adminSettingsDisplayResult != null && adminSettingsDisplayResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(adminSettingsDisplayResult);
            }
            if (securityResult != null && securityResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(securityResult);
            }
            if (WorktypeResult != null && WorktypeResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(WorktypeResult);
            }
            if (AuthorResult != null && AuthorResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(AuthorResult);
            }
            if (FolderResult != null && FolderResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(FolderResult);
            }
            if (DictationResult != null && DictationResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(DictationResult);
            }
            if (ButtonResult != null && ButtonResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(ButtonResult);
            }
            if (HandsFreeResult != null && HandsFreeResult[0].resultString != "NoUpdate")
            {
                resultList.AddRange(HandsFreeResult);
            }

            // Transfer and flush run under the device's critical section of the default kind, not
            // the local kind used in CheckCustomizedDS7000.
            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
            {
                // If the section is not enabled, an error is logged and the method returns. In
                // that case no reconnect happens and no result dialog is shown, even when pages
                // were already updated.
                if (acs.IsEnable() == false)
                {
                    Log.OutputAndAssert(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "デバイスが存在しない");
                    return;
                }
                // TransferAllPages runs before Flush, and both run before the lock is released.
                // The chain storageDev.odiDev.systemInfo.system3Info is dereferenced without
                // checks, so it must be non-null at this point.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();
                targetDevice.Flush();
            }

            // The reconnect goes through the CommonSettingsGeneral page and happens only after the
            // critical section has been released.
            _ucCommonSettingsGeneralDS5500.DeviceReconnect(targetDevice);

            // When every page reported NoUpdate or no result was collected, an empty array is
            // passed.
            ShowUpdateResultDS5000(resultList.ToArray());
        }

        /// <summary>
        /// Sends only the selected page, always with OPTION_NO. Unlike the all-page path, it runs
        /// no TransferAllPages, Flush or reconnect afterwards.
        /// </summary>
        private void UpdateOnlyPageDS5500(Device targetDevice)
        {
            if (targetDevice == null)
                return;

            // As in the all-page path, the visible page writes back its options before its data is
            // sent; no missing pages are created here.
            SettingDetailUC subCategory = (SettingDetailUC)_hstSubCategory[selectSubCategory];
            if (subCategory != null)
            {
                subCategory.WriteBackOptions();
            }

            DeviceSettingResult.DeviceUpdateResult[] DeviceUpdateResult = null;
            // Each branch sends only its own page; the chain ends with an else that returns early.
            if (selectSubCategory == SubCategoryTypeDS5500.CommonSettingsGeneral.ToString())
            {
                DeviceUpdateResult = _ucCommonSettingsGeneralDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Recording.ToString())
            {
                DeviceUpdateResult = _ucRecordingDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Display.ToString())
            {
                DeviceUpdateResult = _ucCommonSettingsDisplayDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString())
            {
                DeviceUpdateResult = _ucAdministrativeSettingsGeneralDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString())
            {
                DeviceUpdateResult = _ucAdministrativeSettingsDisplayDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Security.ToString())
            {
                DeviceUpdateResult = _ucSecurityDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.WorktypeList.ToString())
            {
                DeviceUpdateResult = _ucWorktypeListDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AuthorList.ToString())
            {
                DeviceUpdateResult = _ucAuthorListDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Folder.ToString())
            {
                DeviceUpdateResult = _ucFolderDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Dictation.ToString())
            {
                DeviceUpdateResult = _ucDictationDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Button.ToString())
            {
                DeviceUpdateResult = _ucButtonDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.HandsFree.ToString())
            {
                DeviceUpdateResult = _ucHandsFreeDS5500.UpdateDataToDevice(targetDevice, UpdateOption.OPTION_NO);
            }
            else
            {
                // A category without a branch, such as ButtonFunction, returns quietly, with
                // nothing sent and no dialog shown.
                return;
            }

            // A null result skips this test and is passed as null to ShowUpdateResultDS5000. A
            // result whose first entry reads NoUpdate ends the method with no dialog.
            if (DeviceUpdateResult != null
                && DeviceUpdateResult[0].resultString == "NoUpdate")
            {
                return;
            }

            ShowUpdateResultDS5000(DeviceUpdateResult);
        }

        /// <summary>
        /// Resets twelve DS5500 pages, leaving out ButtonFunction. Only for a non-null device does
        /// it then collect results, transfer and flush under the lock, reconnect and show the
        /// dialog.
        /// </summary>
        private void ResetAllPageDS5500(Device targetDevice)
        {
            // Missing pages are created first. Unlike the update paths, the visible page is not
            // written back beforehand.
            CreateAllPageDataDS5500();

            //使わないオプションも取得
            DeviceSettingResult.DeviceUpdateResult[] DictationResult = _ucDictationDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            // Dictation and AdministrativeSettingDisplay are reset with OPTION_NO, and the other
            // ten pages with OPTION_YES. This pairing differs from UpdateAllPageDS5500, where
            // WorktypeList and Dictation take OPTION_NO. No try/catch surrounds these calls, so an
            // exception leaves the method.
            DeviceSettingResult.DeviceUpdateResult[] adminDetailSettingsDisplayResult = _ucAdministrativeSettingsDisplayDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            DeviceSettingResult.DeviceUpdateResult[] commonResult = _ucCommonSettingsGeneralDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] recordingResult = _ucRecordingDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] commonDisplayResult = _ucCommonSettingsDisplayDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] adminSettingsGeneral = _ucAdministrativeSettingsGeneralDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] securityResult = _ucSecurityDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] WorktypeResult = _ucWorktypeListDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] AuthorResult = _ucAuthorListDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] FolderResult = _ucFolderDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] ButtonResult = _ucButtonDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);
            DeviceSettingResult.DeviceUpdateResult[] HandsFreeResult = _ucHandsFreeDS5500.ResetData(targetDevice, UpdateOption.OPTION_YES);

            // Every ResetData call above has already run even when targetDevice is null. This
            // check only gates result collection, transfer, flush, reconnect and the dialog.
            if (targetDevice != null)
            {
                List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
                // The same filter as the update path applies: the first entry alone decides
                // whether each whole array is kept.
                if (commonResult != null && commonResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(commonResult);
                }
                if (recordingResult != null && recordingResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(recordingResult);
                }
                if (commonDisplayResult != null && commonDisplayResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(commonDisplayResult);
                }
                if (adminSettingsGeneral != null && adminSettingsGeneral[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(adminSettingsGeneral);
                }
                if (adminDetailSettingsDisplayResult != null && adminDetailSettingsDisplayResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(adminDetailSettingsDisplayResult);
                }
                if (securityResult != null && securityResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(securityResult);
                }
                if (WorktypeResult != null && WorktypeResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(WorktypeResult);
                }
                if (AuthorResult != null && AuthorResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(AuthorResult);
                }
                if (FolderResult != null && FolderResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(FolderResult);
                }
                if (DictationResult != null && DictationResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(DictationResult);
                }
                if (ButtonResult != null && ButtonResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(ButtonResult);
                }
                if (HandsFreeResult != null && HandsFreeResult[0].resultString != "NoUpdate")
                {
                    resultList.AddRange(HandsFreeResult);
                }

                // Transfer and flush of the reset pages follow the same locked
                // TransferAllPages-then-Flush sequence as the all-page update.
                using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice))
                {
                    if (acs.IsEnable() == false)
                    {
                        Log.OutputAndAssert(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "デバイスが存在しない");
                        // When the section is not enabled, the method returns after logging, so
                        // the reset results are never shown and the device is not reconnected.
                        return;
                    }
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.TransferAllPages();
                    targetDevice.Flush();
                }

                // The reconnect happens after the lock is released, as in the update path.
                _ucCommonSettingsGeneralDS5500.DeviceReconnect(targetDevice);

                // The filtered reset results are shown through the same ShowUpdateResultDS5000
                // dialog used for updates.
                ShowUpdateResultDS5000(resultList.ToArray());
            }
        }

        /// <summary>
        /// Resets only the selected page with OPTION_NO. It has no null-device early return, no
        /// write-back of the visible page and no page creation, so the selected page must already
        /// exist.
        /// </summary>
        private void ResetOnlyPageDS5500(Device targetDevice)
        {
            DeviceSettingResult.DeviceUpdateResult[] DeviceUpdateResult = null;
            if (selectSubCategory == SubCategoryTypeDS5500.CommonSettingsGeneral.ToString())
            {
                DeviceUpdateResult = _ucCommonSettingsGeneralDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Recording.ToString())
            {
                DeviceUpdateResult = _ucRecordingDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Display.ToString())
            {
                DeviceUpdateResult = _ucCommonSettingsDisplayDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AdministrativeSettingGeneral.ToString())
            {
                DeviceUpdateResult = _ucAdministrativeSettingsGeneralDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AdministrativeSettingDisplay.ToString())
            {
                DeviceUpdateResult = _ucAdministrativeSettingsDisplayDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Security.ToString())
            {
                DeviceUpdateResult = _ucSecurityDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.WorktypeList.ToString())
            {
                DeviceUpdateResult = _ucWorktypeListDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.AuthorList.ToString())
            {
                DeviceUpdateResult = _ucAuthorListDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Folder.ToString())
            {
                DeviceUpdateResult = _ucFolderDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Dictation.ToString())
            {
                DeviceUpdateResult = _ucDictationDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.Button.ToString())
            {
                DeviceUpdateResult = _ucButtonDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else if (selectSubCategory == SubCategoryTypeDS5500.HandsFree.ToString())
            {
                DeviceUpdateResult = _ucHandsFreeDS5500.ResetData(targetDevice, UpdateOption.OPTION_NO);
            }
            else
            {
                // A category without a branch, such as ButtonFunction, returns with nothing reset
                // and no dialog shown.
                return;
            }

            // A null result passes this test. A result whose first entry reads NoUpdate ends the
            // method with no dialog.
            if (DeviceUpdateResult != null
                && DeviceUpdateResult[0].resultString == "NoUpdate")
            {
                return;
            }

            // The dialog is shown only for a non-null device, even though the reset itself has
            // already run for a null one.
            if (targetDevice != null)
            {
                ShowUpdateResultDS5000(DeviceUpdateResult);
            }
        }

        /// <summary>
        /// Performs the same lazy page creation as the DS5500 version, but through
        /// CreateDS7000SubCategory and the _hstDS7000 table. Whenever it creates a page,
        /// _hstSubCategory is left pointing at _hstDS7000, the table from which
        /// NotifyConnectCustomFWDS7000 reads the Recording page.
        /// </summary>
        private void CreateAllPageDataDS7000()
        {
            string subCategory = "";
            if (_ucCommonSettingsGeneralDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.CommonSettingsGeneral.ToString();
                CreateDS7000SubCategory(subCategory);
                // The table is switched before SetSettingDetailUCData runs for each newly created
                // page, just as in the DS5500 version.
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucRecordingDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.Recording.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucCommonSettingsDisplayDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.Display.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAdministrativeSettingsGeneralDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAdministrativeSettingsDisplayDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucSecurityDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.Security.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucFolderDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.Folder.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucWorktypeListDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.WorktypeList.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucAuthorListDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.AuthorList.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucButtonDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.Button.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucDictationDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.Dictation.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            if (_ucHandsFreeDS7000 == null)
            {
                subCategory = SubCategoryTypeDS7000.HandsFree.ToString();
                CreateDS7000SubCategory(subCategory);
                _hstSubCategory = _hstDS7000;
                SetSettingDetailUCData(subCategory, true, false, true);
            }

            // The DS7000 ButtonFunction page follows the same rule as DS5500 and is built only
            // outside device customization tool mode.
            if (!deviceCustomizationTool)
            {
                if (_ucButtonFunctionDS7000 == null)
                {
                    subCategory = SubCategoryTypeDS7000.ButtonFunction.ToString();
                    CreateDS7000SubCategory(subCategory);
                    _hstSubCategory = _hstDS7000;
                    SetSettingDetailUCData(subCategory, true, false, true);
                }
            }
        }

        /// <summary>
        /// Shows a modal DeviceSettingResult for the given results. isOK is true only for a
        /// non-empty array, so a null array and a zero-length array both open the dialog with isOK
        /// false.
        /// </summary>
        private void ShowUpdateResultDS7000(DeviceSettingResult.DeviceUpdateResult[] resultList)
        {
            bool isOK = false;
            if (resultList != null && resultList.Length != 0)
            {
                isOK = true;
            }

            DeviceSettingResult resultDialog = new DeviceSettingResult(isOK, resultList);
            // CreateControl forces the dialog and its child controls to be created. ShowDialog
            // then blocks the caller until the user closes the dialog.
            resultDialog.CreateControl();
            resultDialog.ShowDialog();
        }
    }
}
