using System;
using System.Collections.Generic;
using System.Reflection;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// System Information Ver.3.1 Series Get/Set
    /// </summary>
    public partial class SystemInformationSinceVer3 : IDisposable
    {
        #region Advanced Display Setting

        /// <summary>
        /// Set device advanced display settings data
        /// </summary>
        /// <param name="settings">Advanced display settings information SDK data</param>
        /// <param name="advancedDisplay">Advanced display information</param>
        /// <returns>true: Success, false: Failure</returns>
        private bool SetAdvancedDisplaySettingData(interop.SoltaRel.IOADvrSettings3 settings, AdvancedDisplaySetting advancedDisplay)
        {
            // Returns true only when every write the device supports succeeded; false also covers
            // failing to read the current settings used for the support checks.
            MethodBase med = MethodBase.GetCurrentMethod();

            bool bRet = false;

            AdvancedDisplaySetting settingsForCheck;
            // The current device values act as a support map: any item that reads back as
            // UnSupport is skipped on write, so this read must happen before any write.
            ResultCode ret = this.GetAdvancedDisplaySetting(out settingsForCheck);
            if(ret != ResultCode.SUCCESS)
            {
                Logger.LogError(med, "Error GetAdvancedDisplaySetting()=[{0}]", ret.ToString());
                return false;
            }

            // Only models that report a middle display area take the three-area path. All others
            // go through the DS5000 path, which receives the same support map.
            if(settingsForCheck.middleAreaSetting != DisplayAreaSetting.UnSupport)
            {
                // DS-7000 Execute SetAdvancedDisplaySettingDataForDS7000
                if(!this.SetAdvancedDisplaySettingDataForDS7000(settings, advancedDisplay, settingsForCheck))
                {
                    // bRet here means a failure occurred, the inverse of the method's return
                    // value.
                    bRet = true;
                }
            }
            else
            {
                // DS-5000 Execute SetAdvancedDisplaySettingDataForDS5000
                if(!this.SetAdvancedDisplaySettingDataForDS5000(settings, advancedDisplay, settingsForCheck))
                {
                    bRet = true;
                }
            }

            if(bRet == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the three display areas and their locks. Rejects a layout where a non-BLANK item
        /// is used in more than one area, and writes nothing in that case. Each area and lock write
        /// that fails is logged and recorded, and the remaining writes still run.
        /// </summary>
        private bool SetAdvancedDisplaySettingDataForDS7000(interop.SoltaRel.IOADvrSettings3 settings, AdvancedDisplaySetting advancedDisplay, AdvancedDisplaySetting settingsForCheck)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            // BLANK may repeat across areas; any other item may appear in only one area.
            if(advancedDisplay.upperAreaSetting != DisplayAreaSetting.BLANK)
            {
                if(advancedDisplay.upperAreaSetting == advancedDisplay.middleAreaSetting || advancedDisplay.upperAreaSetting == advancedDisplay.lowerAreaSetting)
                {
                    return false;
                }
            }

            if(advancedDisplay.lowerAreaSetting != DisplayAreaSetting.BLANK)
            {
                if(advancedDisplay.lowerAreaSetting == advancedDisplay.upperAreaSetting || advancedDisplay.lowerAreaSetting == advancedDisplay.middleAreaSetting)
                {
                    return false;
                }
            }

            // Copied before the blanking pass so the caller's values are not affected by it.
            DisplayAreaSetting upperAreaSetting = advancedDisplay.upperAreaSetting;
            DisplayAreaSetting middleAreaSetting = advancedDisplay.middleAreaSetting;
            DisplayAreaSetting lowerAreaSetting = advancedDisplay.lowerAreaSetting;


            // -------- Divided into two --------
            // Duplicate option error occurs when the settings are modified or released on the device side.
            // "Time" -> "BLANK"

            this.SetAdvancedDisplaySettingUpperData(settings, DisplayAreaSetting.BLANK, settingsForCheck.upperAreaSetting);
            // Every area is first reset to BLANK, with results ignored. The device rejects an item
            // already shown in another area, so moving an item, for example Time from upper to
            // lower, would fail if the old layout were still in place when the new values are
            // written.
            this.SetAdvancedDisplaySettingMiddleData(settings, DisplayAreaSetting.BLANK, settingsForCheck.middleAreaSetting);
            this.SetAdvancedDisplaySettingLowerData(settings, DisplayAreaSetting.BLANK, settingsForCheck.lowerAreaSetting);


            // Each area is written even if an earlier one failed, so one rejected item does not
            // stop the others.
            bool bRet = false;
            if(!this.SetAdvancedDisplaySettingUpperData(settings, upperAreaSetting, settingsForCheck.upperAreaSetting))
            {
                bRet = true;
            }

            if(!this.SetAdvancedDisplaySettingMiddleData(settings, middleAreaSetting, settingsForCheck.middleAreaSetting))
            {
                bRet = true;
            }

            if(!this.SetAdvancedDisplaySettingLowerData(settings, lowerAreaSetting, settingsForCheck.lowerAreaSetting))
            {
                bRet = true;
            }
            // -------- Divided into two --------


            // Lock setting of the advanced display information
            // UpperArea
            try
            {
                // A lock is written only when the device reported the lock as supported; the
                // caller's value is cast directly to the SDK lock enum.
                if(settingsForCheck.upperAreaLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Display_UpperArea_Lock = (interop.SoltaRel.oaLock)advancedDisplay.upperAreaLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // MiddleArea
            try
            {
                if(settingsForCheck.middleAreaLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Display_MiddleArea_Lock = (interop.SoltaRel.oaLock)advancedDisplay.middleAreaLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // LowerArea
            try
            {
                if(settingsForCheck.lowerAreaLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Display_LowerArea_Lock = (interop.SoltaRel.oaLock)advancedDisplay.lowerAreaLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            if(bRet == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The property is written only when the device's current value for this area is not
        /// UnSupport. Skipping an unsupported area counts as success.
        /// </summary>
        private bool SetAdvancedDisplaySettingUpperData(interop.SoltaRel.IOADvrSettings3 settings, DisplayAreaSetting upperAreaSetting, DisplayAreaSetting settingsForCheck)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            try
            {
                if(settingsForCheck != DisplayAreaSetting.UnSupport)
                {
                    // The cast assumes DisplayAreaSetting values match the SDK display item values
                    // one to one.
                    settings.Advanced_Display_UpperArea = (interop.SoltaRel.oaDisplayItem)upperAreaSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rules as the upper area: an unsupported area is skipped and reported as success.
        /// </summary>
        private bool SetAdvancedDisplaySettingLowerData(interop.SoltaRel.IOADvrSettings3 settings, DisplayAreaSetting lowerAreaSetting, DisplayAreaSetting settingsForCheck)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            try
            {
                if(settingsForCheck != DisplayAreaSetting.UnSupport)
                {
                    settings.Advanced_Display_LowerArea = (interop.SoltaRel.oaDisplayItem)lowerAreaSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rules as the upper area. Outside the blanking pass, this method is only reached on
        /// models whose middle area is supported.
        /// </summary>
        private bool SetAdvancedDisplaySettingMiddleData(interop.SoltaRel.IOADvrSettings3 settings, DisplayAreaSetting middleAreaSetting, DisplayAreaSetting settingsForCheck)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            try
            {
                if(settingsForCheck != DisplayAreaSetting.UnSupport)
                {
                    settings.Advanced_Display_MiddleArea = (interop.SoltaRel.oaDisplayItem)middleAreaSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return false;
            }

            return true;
        }
        #endregion Advanced Display Setting

        #region Advanced Security Setting
        /// <summary>
        /// This method gets advanced security functions information from a device.
        /// All advanced security functions is set to default if any error occurs.
        /// </summary>
        /// <param name="securityInfo">Security infomation get from the device.</param>
        /// <returns>ResultCode.SUCCESS if getting the security infomation successfully, otherwise an error code.</returns>
        public ResultCode GetSecuritySetting(out SecuritySetting securityInfo)
        {
            // The out value stays null on ERROR_NOINIT; on every other path a fully populated
            // object is returned.
            securityInfo = null;

            MethodBase med = MethodBase.GetCurrentMethod();
            // Reads use the getter settings object, which must already exist; unlike the setters,
            // this method does not try to create it.
            if(this.dvrSettingsForGet == null)
            {
                Logger.LogError(med, "dvrSettingsForGet == null");
                return ResultCode.ERROR_NOINIT;
            }

            securityInfo = new SecuritySetting();

            // Locl setting of Advanced Security.
            // Before DSS Ver2.3, "Lock" or "Unlock" cannot specify, because SDK did not have these properties.
            // After DSS Ver2.3, "Lock" or "Unlock" can specify.
            //
            // [Note] When using Ver2.2, specfying "Unlock" is restricted by the specification for avoiding a risky operaton.
            //        This restriction that can be released, from Ver2.3, by setting of configure file information.
            //        Intentionally implementing "Unlock" is actions when products of risks have some bugs.
            //        Before Ver2.3 officially release, DSS cannot set "Lock" or "Unlock" by the policy.
            //        After Ver2.3 release, DSS can set "Lock" or "Unlock". But set "Lock" is set to some Lock property. Alse set "Unlock" to specify Lock property is not triggered when DSS start for restricting risky operation.

            // PIN code Lock
            securityInfo.pinCodeLockSettng = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Security_PINCode_Lock; });

            // Unlock Authentication Lock
            securityInfo.authenticationLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Security_Authentication_Lock; });

            // PIN authentication
            securityInfo.supportPINAuthentication = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_Security_Authentication_EnablePINAuth; });

            // Timing for PIN code authentication
            byte pinAuthenticationTimingValue = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Security_Authentication_PINAuthMode; });
            // The raw mode byte is mapped through ToTiming rather than cast directly, so SDK
            // values and Timing values need not line up.
            securityInfo.pinAuthenticationTiming = SecuritySetting.ToTiming(pinAuthenticationTimingValue);

            // The number of PIN codes Authentication for recognizing an error
            securityInfo.pinAuthenticationCount = Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_Security_Authentication_PINAuthTryCount; });

            // Unlock when unlock PIN is entered
            securityInfo.enableUINUnlock = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_Security_Authentication_EnableUINUnlock; });

            // Data Loss Prevention Lock
            securityInfo.dataLossPreventionLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Security_DataLossPrevention_Lock; });

            // Read-Only Mode
            securityInfo.enableReadOnlyMode = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_Security_DataLossPrevention; });

            // Each field is read through CatchAudioSdkReturnCode, so a failed read of one property
            // does not abort the others, and SUCCESS is returned regardless.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// This method sets advanced security functions information to a device.
        /// Set security setting to device. If the option is UpdateOption.UpdateRightNow,
        /// the device does update right now. If the option is UpdateOption.UpdateLater,
        /// the update is postpone until next updating.
        /// </summary>
        /// <param name="securityInfo">Security infomation you want to set.</param>
        /// <param name="option">Setting option.</param>
        /// <returns>ResultCode.SUCCESS if setting successfully, otherwise an error code.</returns>
        public ResultCode SetSecuritySetting(SecuritySetting securityInfo, UpdateOption option)
        {
            MethodBase med = MethodBase.GetCurrentMethod();
            if(securityInfo == null)
            {
                Logger.LogError(med, "securityInfo == null");
                return ResultCode.ERROR_INVALID_PARAMETER;
            }

            // The setter object is created on first use and reused by later Set calls. This lets
            // UpdateLater changes gather on it until a later call commits them.
            if(this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if(this.dvrSettingsForSet == null)
                {
                    Logger.LogError(med, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_NOINIT;
                }
            }

            // Field values are staged on the setter object before the commit decision. With
            // UpdateLater the staged values stay pending and SUCCESS is returned even if some
            // fields were rejected.
            bool setData = this.SetSecuritySettingData(this.dvrSettingsForSet, securityInfo);
            if(option == UpdateOption.UpdateLater)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                // The commit runs even when some fields failed, so the fields that were accepted
                // are still applied. An exception here takes precedence over field failures in the
                // returned code.
                this.UpdateDvrSettings();
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return ResultCode.ERROR_SETSYSTEMINFO;
            }

            if(!setData)
            {
                Logger.LogError(med, "setData == false");
                return ResultCode.ERROR_SETSYSTEMFORMATION_FAILED;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Set device advanced security functions information to the device.
        /// This method sets only the advanced security functions information to the device,
        /// and does not update the device.
        /// </summary>
        /// <param name="settings">Object for setting the value that is setted on the device side.</param>
        /// <param name="securityInfo">Security infomation you want to set.</param>
        /// <returns>true if setting successfully, otherwise false.</returns>
        private bool SetSecuritySettingData(interop.SoltaRel.IOADvrSettings3 settings, SecuritySetting securityInfo)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            SecuritySetting settingsForCheck;
            // The support check reads the device through the getter object. Values staged earlier
            // with UpdateLater are not reflected in it.
            ResultCode ret = this.GetSecuritySetting(out settingsForCheck);
            if(ret != ResultCode.SUCCESS)
            {
                Logger.LogError(med, "Error GetSecuritySetting()=[{0}]", ret.ToString());
                return false;
            }

            bool bRet = false;

            // PIN code Lock
            try
            {
                // Every item follows the same pattern. It is written only when the device reported
                // it supported. A failure is logged and remembered, and the remaining items are
                // still written.
                if(settingsForCheck.pinCodeLockSettng != LockSetting.UnSupport)
                {
                    settings.Advanced_Security_PINCode_Lock = (interop.SoltaRel.oaLock)securityInfo.pinCodeLockSettng;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Unlock Authentication Lock
            try
            {
                if(settingsForCheck.authenticationLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Security_Authentication_Lock = (interop.SoltaRel.oaLock)securityInfo.authenticationLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // PIN authentication
            try
            {
                if(settingsForCheck.supportPINAuthentication != OnOffSetting.UnSupport)
                {
                    // Any value other than On, including UnSupport, is written as false.
                    settings.Advanced_Security_Authentication_EnablePINAuth = ((securityInfo.supportPINAuthentication == OnOffSetting.On) ? (true) : (false));
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Timing for PIN code authentication
            try
            {
                if(settingsForCheck.pinAuthenticationTiming != Timing.UnSupport)
                {
                    // Converted through ToOaPINAuthModes instead of a direct cast, mirroring
                    // ToTiming on the read side.
                    settings.Advanced_Security_Authentication_PINAuthMode = SecuritySetting.ToOaPINAuthModes(securityInfo.pinAuthenticationTiming);
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // The number of PIN codes Authentication for recognizing an error
            try
            {
                // 0xFA is the value this count reads as when the device gives no support, so it
                // serves the same role as UnSupport for the other fields.
                if(settingsForCheck.pinAuthenticationCount != 0xFA/*250*/)
                {
                    // The count is passed through as given; no range check is made here.
                    settings.Advanced_Security_Authentication_PINAuthTryCount = securityInfo.pinAuthenticationCount;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Unlock when unlock PIN is entered
            try
            {
                if(settingsForCheck.enableUINUnlock != OnOffSetting.UnSupport)
                {
                    settings.Advanced_Security_Authentication_EnableUINUnlock = ((securityInfo.enableUINUnlock == OnOffSetting.On) ? (true) : (false));
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Data Loss Prevention Lock
            try
            {
                if(settingsForCheck.dataLossPreventionLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Security_DataLossPrevention_Lock = (interop.SoltaRel.oaLock)securityInfo.dataLossPreventionLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Read-Only Mode
            try
            {
                if(settingsForCheck.enableReadOnlyMode != OnOffSetting.UnSupport)
                {
                    settings.Advanced_Security_DataLossPrevention = ((securityInfo.enableReadOnlyMode == OnOffSetting.On) ? (true) : (false));
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            if(bRet == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set PIN code for unlocking a device.
        /// </summary>
        /// <param name="oldPinCode">Current PIN code for a device.</param>
        /// <param name="newPinCode">New PIN code.</param>
        /// <returns>ResultCode.SUCCESS is valid.</returns>
        public ResultCode SetPinCode(string oldPinCode, string newPinCode)
        {
            MethodBase med = MethodBase.GetCurrentMethod();
            if(this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if(this.dvrSettingsForSet == null)
                {
                    Logger.LogError(med, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_NOINIT;
                }
            }

            try
            {
                // Neither PIN string is validated here; rejection is left to the SDK, which
                // surfaces as ERROR_SETSYSTEMINFO.
                this.dvrSettingsForSet.set_Advanced_Security_PINCode(oldPinCode, newPinCode);
                this.UpdateDvrSettings();
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return ResultCode.ERROR_SETSYSTEMINFO;
            }

            return ResultCode.SUCCESS;
        }
        #endregion Advanced Security Setting

        #region Advanced Dictation Setting
        /// <summary>
        /// This method gets Dictation functions information from a device.
        /// All Dictation functions is set to default if any error occurs.
        /// </summary>
        /// <param name="dictationInfo">Dictation information get from the device.</param>
        /// <returns>ResultCode.SUCCESS if getting the Dictation infomation successfully, otherwise an error code.</returns>
        public ResultCode GetDictationSetting(out DictationSetting dictationInfo)
        {
            dictationInfo = null;

            if(this.dvrSettingsForGet == null)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "dvrSettingsForGet == null");
                return ResultCode.ERROR_NOINIT;
            }

            dictationInfo = new DictationSetting();

            // Specified for the ability.
            // Before DSS ver4.0 (SDK ver4.0), the SDK did not have this ability.
            // From DSS ver4.1 (SDK ver4.1), this ability can be specified.
            // If set this ability from DSS ver4.1, the device that only supports SDK ver4.0 or below will get error.
            // If this ability acquisition failed, DSS ver5.2 or later will be May not able to build a DSS settings reflect file,
            // because will be treated as "HP" is selected in "Dictation - Connection Mode (Multi-Connection Type)"

            // DSS Mode
            byte dssModeVal = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Dictation_DSSMode;});
            // DSS mode is mapped through ToDSSMode. If the read fails, the result depends on how
            // ToDSSMode treats the fallback byte.
            dictationInfo.dssModeSetting = DictationSetting.ToDSSMode(dssModeVal);

            // DSS Mode Lock
            dictationInfo.dssModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Dictation_DSSMode_Lock; });

            // Recording Mode
            byte recordingModeVal = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Dictation_RecordingOperation; });
            dictationInfo.recordingModeSetting = DictationSetting.ToRecFunction(recordingModeVal);

            // Recording Mode Lock
            dictationInfo.recordingModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Dictation_RecordingOperation_Lock; });

            // Download Setting
            byte downloadSettingVal = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Dictation_DownloadFileType; });
            dictationInfo.downloadFileSetting = DictationSetting.ToDownloadSetting(downloadSettingVal);

            // Download Setting Lock
            dictationInfo.downloadFileLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Dictation_DownloadFileType_Lock; });

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Set Dictation settings to device. If the option is UpdateOption.UpdateRightNow,
        /// the device does update right now. If the option is UpdateOption.UpdateLater,
        /// the update is postpone until next updating.
        /// </summary>
        /// <param name="dictationInfo">Dictation information you want to set.</param>
        /// <param name="option">Setting option.</param>
        /// <returns>ResultCode.SUCCESS if setting successfully, otherwise an error code.</returns>
        public ResultCode SetDictationSetting(DictationSetting dictationInfo, UpdateOption option)
        {
            MethodBase med = MethodBase.GetCurrentMethod();
            if(dictationInfo == null)
            {
                Logger.LogError(med, "dictationInfo == null");
                return ResultCode.ERROR_INVALID_PARAMETER;
            }

            if(this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if(this.dvrSettingsForSet == null)
                {
                    Logger.LogError(med, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_NOINIT;
                }
            }

            // Same staging and commit rules as SetSecuritySetting: UpdateLater returns SUCCESS
            // even when some fields were rejected.
            bool setData = this.SetDictationSettingData(this.dvrSettingsForSet, dictationInfo);
            if(option == UpdateOption.UpdateLater)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                this.UpdateDvrSettings();
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return ResultCode.ERROR_SETSYSTEMINFO;
            }

            // Unlike the security setter, this failure is returned without a log entry; the
            // individual field errors were already logged.
            if(!setData)
            {
                return ResultCode.ERROR_SETSYSTEMFORMATION_FAILED;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Set device Dictation settings data without updating the device.
        /// </summary>
        /// <param name="settings">Object for setting the value that is setted on the device side.</param>
        /// <param name="dictationInfo">Dictation information you want to set.</param>
        /// <returns>true if setting successfully, otherwise false.</returns>
        private bool SetDictationSettingData(interop.SoltaRel.IOADvrSettings3 settings, DictationSetting dictationInfo)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            DictationSetting settingsForCheck;
            // Supported items are decided from the device's current values. An UnSupport value for
            // an item means the write for that item is skipped.
            ResultCode ret = this.GetDictationSetting(out settingsForCheck);
            if(ret != ResultCode.SUCCESS)
            {
                Logger.LogError(med, "Error GetDictationSetting()=[{0}]", ret.ToString());
                return false;
            }

            bool bRet = false;

            // DSS Mode
            try
            {
                if(settingsForCheck.dssModeSetting != DSSMode.UnSupport)
                {
                    // Enum values go through the To* converters rather than being cast, because
                    // the local enums and SDK enums are not assumed to share values.
                    settings.Advanced_Dictation_DSSMode = DictationSetting.ToOaDSSModes(dictationInfo.dssModeSetting);
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // DSS Mode Lock
            try
            {
                if(settingsForCheck.dssModeLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Dictation_DSSMode_Lock = (interop.SoltaRel.oaLock)dictationInfo.dssModeLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Recording Mode
            try
            {
                if(settingsForCheck.recordingModeSetting != RecFunction.UnSupport)
                {
                    settings.Advanced_Dictation_RecordingOperation = DictationSetting.ToOaRecordingOperations(dictationInfo.recordingModeSetting);
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Recording Mode Lock
            try
            {
                if(settingsForCheck.recordingModeLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Dictation_RecordingOperation_Lock = (interop.SoltaRel.oaLock)dictationInfo.recordingModeLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Download Setting
            try
            {
                if(settingsForCheck.downloadFileSetting != DownloadSetting.UnSupport)
                {
                    settings.Advanced_Dictation_DownloadFileType = DictationSetting.ToOaDownloadFileTypes(dictationInfo.downloadFileSetting);
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Download Setting Lock
            try
            {
                if(settingsForCheck.downloadFileLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Dictation_DownloadFileType_Lock = (interop.SoltaRel.oaLock)dictationInfo.downloadFileLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            if(bRet == true)
            {
                return false;
            }

            return true;
        }
        #endregion Advanced Dictation Setting

        #region Advanced Worktype List Setting
        /// <summary>
        /// Get worktype list infomation from device.
        /// If getting infomation from device failed, the infomation is set to default.
        /// </summary>
        /// <param name="workTypeInfo">Worktype list information get from the device.</param>
        /// <returns>ResultCode.SUCCESS on success, otherwise an error code.</returns>
        public ResultCode GetWorkTypeList(out WorkTypeList workTypeInfo)
        {
            // Null only on ERROR_NOINIT. After a partial failure the object may be partly filled
            // and is still returned with ERROR_VALUENOTFOUND_NOTCOMPLETE.
            workTypeInfo = null;

            MethodBase med = MethodBase.GetCurrentMethod();
            if(this.dvrSettingsForGet == null)
            {
                Logger.LogError(med, "IOADvrSettings3 interface is null");
                return ResultCode.ERROR_NOINIT;
            }

            bool bRet = false;

            try
            {
                // Prompt Setting acquisition
                workTypeInfo = new WorkTypeList();
                workTypeInfo.promptSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_WorktypeList_SelectionPrompt; });
                workTypeInfo.promptLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_WorktypeList_SelectionPrompt_Lock; });

                // Maximum number acquisition
                workTypeInfo.maxWorkTypeList = this.dvrCapabilities.Advanced_WorktypeList_MaxCount;

                // List count acquisition
                workTypeInfo.workTypeListEntry = Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_WorktypeList_EntryCount; });

                // Current List acquisition
                workTypeInfo.activeWorkTypeList = Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_WorktypeList_ActiveEntryNo; });

                // WorkType Lock Setting acquisition
                workTypeInfo.workTypeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_WorktypeList_Worktype_Lock; });

                // Preparation
                List<string> workTypeLists = new List<string>();
                List<BarcodeOption> barcodeOptionList = new List<BarcodeOption>();
                List<OptionItemData> optionItemDataList = new List<OptionItemData>();

                // List acquisition
                if(workTypeInfo.workTypeListEntry != 0xFAFA/*64250*/)
                {
                    // Reads exactly EntryCount entries; an entry count of zero also gives empty
                    // lists.
                    for(ushort i = 0; i < workTypeInfo.workTypeListEntry; ++i)
                    {
                        // Prepare interface/structure
                        interop.SoltaRel.OA_WORKTYPE workType = this.dvrSettingsForGet.get_Advanced_WorktypeList_WorkType(i);

                        // Worktype name
                        string temp = workType.id;
                        // A null id becomes an empty string, and trailing padding is trimmed so
                        // names compare cleanly with user input.
                        if(temp == null)
                        {
                            temp = "";
                        }
                        temp = temp.TrimEnd();
                        workTypeLists.Add(temp);

                        // BarcodeOption
                        BarcodeOption barcord = (BarcodeOption)workType.barcodeOption;
                        barcodeOptionList.Add(barcord);

                        // OptionItem
                        OptionItemData oitem;
                        // A failed option item read still adds its, possibly partial, object. This
                        // keeps the name, barcode and option lists aligned by index.
                        if(!this.GetOptionItemData(out oitem, workType.optionItem))
                        {
                            bRet = true;
                        }

                        optionItemDataList.Add(oitem);
                    }
                }

                workTypeInfo.workTypeNameList = workTypeLists.ToArray();
                workTypeInfo.barcodeOptionList = barcodeOptionList.ToArray();
                workTypeInfo.optionItemDataList = optionItemDataList.ToArray();
            }
            catch(Exception e)
            {
                // Any exception loses the three lists built so far; those arrays stay unassigned
                // on the result.
                bRet = true;
                Logger.LogError(med, e);
            }

            if(bRet == true)
            {
                return ResultCode.ERROR_VALUENOTFOUND_NOTCOMPLETE;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Get Optional Item acquisition
        /// </summary>
        /// <param name="optionItemData">Optional Item information</param>
        /// <param name="dvrOptionItems">Optional Item information by SDK</param>
        /// <returns>true: Success, false: Failure</returns>
        private bool GetOptionItemData(out OptionItemData optionItemData, interop.SoltaRel.OA_DVROPTIONITEM[] dvrOptionItems)
        {
            // Always reads exactly ten slots. If the SDK array is shorter, the slots already read
            // are kept and false is returned.
            bool bRet = true;

            OptionItemData optionItem = null;

            try
            {
                optionItem = new OptionItemData();

                for(int i = 0; i < 10; ++i)
                {
                    // Ensure there are actually 10 value.
                    if(i > dvrOptionItems.Length - 1)
                    {
                        bRet = false;
                        break;
                    }

                    // Label
                    optionItem.labelList[i] = dvrOptionItems[i].label;
                    if(optionItem.labelList[i] == null)
                    {
                        optionItem.labelList[i] = "";
                    }

                    optionItem.labelList[i] = optionItem.labelList[i].TrimEnd();

                    // Input
                    OnOffSetting i_setting;
                    // itemInput uses the COM boolean convention: 0 is false and -1 is true. Any
                    // other value is treated as UnSupport.
                    if(dvrOptionItems[i].itemInput == 0)
                    {
                        i_setting = OnOffSetting.Off;
                    }
                    else if(dvrOptionItems[i].itemInput == -1)
                    {
                        i_setting = OnOffSetting.On;
                    }
                    else
                    {
                        i_setting = OnOffSetting.UnSupport;
                    }

                    optionItem.inputList[i] = i_setting;

                    // Input Button Default
                    optionItem.inputButtonDefaultList[i] = (InputButtonDefault)dvrOptionItems[i].initailValue;

                    // Barcode Start Digits (StartPos)
                    optionItem.barcordStartDigitsList[i] = dvrOptionItems[i].startPos;

                    // Barcode Stop Digits (EndPos)
                    optionItem.barcordStopDigitsList[i] = dvrOptionItems[i].endPos;

                    // Default Value
                    optionItem.defaultList[i] = dvrOptionItems[i].defaultValue;
                    if(optionItem.defaultList[i] == null)
                    {
                        optionItem.defaultList[i] = "";
                    }

                    optionItem.defaultList[i] = optionItem.defaultList[i].TrimEnd();
                }
            }
            catch(Exception e)
            {
                bRet = false;
                Logger.LogError(MethodBase.GetCurrentMethod(), e);
            }

            // The out value is set even on failure, and is null only if creating the
            // OptionItemData object threw.
            optionItemData = optionItem;

            return bRet;
        }

        /// <summary>
        /// Set worktype list information to device.
        /// </summary>
        /// <param name="workTypeInfo">Worktype list information you want to set.</param>
        /// <param name="option">Setting option.</param>
        /// <returns>ResultCode.SUCCESS on success, otherwise an error code.</returns>
        public ResultCode SetWorkTypeList(WorkTypeList workTypeInfo, UpdateOption option)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            if(workTypeInfo == null)
            {
                return ResultCode.ERROR_INVALID_PARAMETER;
            }

            if(this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if(this.dvrSettingsForSet == null)
                {
                    Logger.LogError(med, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_NOINIT;
                }
            }

            // Same staging and commit rules as the other setters: UpdateLater returns SUCCESS even
            // when the list was only partly staged.
            bool setData = this.SetWorkTypeListData(this.dvrSettingsForSet, workTypeInfo);
            if(option == UpdateOption.UpdateLater)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                this.UpdateDvrSettings();
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                return ResultCode.ERROR_SETSYSTEMINFO;
            }
            if(!setData)
            {
                return ResultCode.ERROR_SETSYSTEMFORMATION_FAILED;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Setting WorkType List acquisition
        /// </summary>
        /// <param name="settings">Object of setting acquisition</param>
        /// <param name="workTypeInfo">WorkType List information</param>
        /// <returns>true: Success, false: Failure</returns>
        private bool SetWorkTypeListData(interop.SoltaRel.IOADvrSettings3 settings, WorkTypeList workTypeInfo)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            WorkTypeList settingsForCheck;
            // The current list is needed both for the support checks and for the old entry count
            // used to clear the device list.
            ResultCode ret = this.GetWorkTypeList(out settingsForCheck);
            if(ret != ResultCode.SUCCESS)
            {
                Logger.LogError(med, "Error GetWorkTypeList()=[{0}]", ret.ToString());
                return false;
            }

            bool bRet = false;

            // Whether to display the prompt for selecting the Worktype List
            try
            {
                if(settingsForCheck.promptSetting != OnOffSetting.UnSupport)
                {
                    settings.Advanced_WorktypeList_SelectionPrompt = ((workTypeInfo.promptSetting == OnOffSetting.On) ? (true) : (false));
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Lock of Whether to display the prompt for selecting the Worktype List
            try
            {
                if(settingsForCheck.promptLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_WorktypeList_SelectionPrompt_Lock = (interop.SoltaRel.oaLock)workTypeInfo.promptLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // Lock of WorkType List
            try
            {
                if(settingsForCheck.workTypeLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_WorktypeList_Worktype_Lock = (interop.SoltaRel.oaLock)workTypeInfo.workTypeLockSetting;
                }
            }
            catch(Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            // WorkType List
            try
            {
                // 0xFAFA means the device has no worktype list support, so the list writes are
                // skipped entirely.
                if(settingsForCheck.workTypeListEntry != 0xFAFA/*64250*/)
                {
                    ushort maxCount = this.dvrCapabilities.Advanced_WorktypeList_MaxCount;
                    ushort tempEntry = workTypeInfo.workTypeListEntry;

                    // An entry count above the device maximum is flagged, but entries up to the
                    // maximum are still written.
                    if(tempEntry > maxCount)
                    {
                        bRet = true;
                    }

                    if(workTypeInfo.optionItemDataList.Length > maxCount)
                    {
                        bRet = true;
                    }

                    // Preparation
                    interop.SoltaRel.OA_WORKTYPE temp = new interop.SoltaRel.OA_WORKTYPE();

                    // Since it is overwritten in continuous addition or changing, delete it once.
                    // (Setting values will not be deleted unless overwriting)
                    for(ushort i = 0; (i < settingsForCheck.workTypeListEntry) && (i < maxCount); ++i)
                    {
                        // Index 0 is written each time, once per old entry up to the maximum. Per
                        // the note above, writing an empty worktype deletes it rather than leaving
                        // stale values. Because later entries shift down, slot 0 is repeatedly
                        // removed. For example, three old entries means three deletes at index 0.
                        settings.set_Advanced_WorktypeList_WorkType(0, temp);
                    }

                    // Set process
                    for(ushort i = 0; (i < tempEntry) && (i < maxCount); ++i)
                    {
                        // WorkType
                        interop.SoltaRel.OA_WORKTYPE tempWork = new interop.SoltaRel.OA_WORKTYPE();

                        // WorkType name
                        if(i < workTypeInfo.workTypeNameList.Length)
                        {
                            // Names longer than 16 bytes in the system default ANSI code page are
                            // rejected. The entry is still written with its id left unset, so the
                            // list length is preserved.
                            if(System.Text.Encoding.Default.GetBytes(workTypeInfo.workTypeNameList[i]).Length > 16)
                            {
                                bRet = true;
                            }
                            else
                            {
                                tempWork.id = workTypeInfo.workTypeNameList[i];
                            }
                        }

                        // BarcodeOption
                        if(i < workTypeInfo.barcodeOptionList.Length)
                        {
                            tempWork.barcodeOption = (interop.SoltaRel.oaBarcodeOption)workTypeInfo.barcodeOptionList[i];
                        }

                        // OptionItem
                        interop.SoltaRel.OA_DVROPTIONITEM[] optionArrays = null;
                        // Entries beyond the caller's option list get ten empty option items. An
                        // entry whose OptionItemData is null gets a null option array instead.
                        if(i < workTypeInfo.optionItemDataList.Length)
                        {
                            OptionItemData optionItemData = workTypeInfo.optionItemDataList[i];

                            if(optionItemData != null)
                            {
                                if(!this.SetOptionItemData(out optionArrays, optionItemData))
                                {
                                    bRet = true;
                                }
                            }
                        }
                        else
                        {
                            // Clear Option Item
                            this.SetEmptyOptionItemData(out optionArrays);
                        }

                        tempWork.optionItem = optionArrays;

                        // Setting in SDK interface
                        settings.set_Advanced_WorktypeList_WorkType(i, tempWork);
                    }
                }
            }
            catch(Exception e)
            {
                bRet = true;
                Logger.LogError(med, e);
            }

            // Current List
            if(workTypeInfo.activeWorkTypeList > workTypeInfo.workTypeListEntry)
            {
                bRet = true;
            }
            else
            {
                try
                {
                    // Written only when the device reported an active entry number; 0xFAFA is the
                    // unsupported marker here too.
                    if(settingsForCheck.activeWorkTypeList != 0xFAFA/*64250*/)
                    {
                        settings.Advanced_WorktypeList_ActiveEntryNo = workTypeInfo.activeWorkTypeList;
                    }
                }
                catch(Exception e)
                {
                    Logger.LogError(med, e);
                    bRet = true;
                }
            }

            if(bRet == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create empty data as Optional Item
        /// </summary>
        /// <param name="optionItemsArray">Optional Item data</param>
        /// <returns>true: Success, false: failure</returns>
        private bool SetEmptyOptionItemData(out interop.SoltaRel.OA_DVROPTIONITEM[] optionItemsArray)
        {
            // Always builds ten slots, matching the fixed size that GetOptionItemData reads.
            interop.SoltaRel.OA_DVROPTIONITEM[] empty = new interop.SoltaRel.OA_DVROPTIONITEM[10];

            for(int i = 0; i < 10; ++i)
            {
                // Label
                empty[i].label = "";

                // Input
                empty[i].itemInput = -1;

                // Input button default
                empty[i].initailValue = interop.SoltaRel.oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_DEFAULT;

                // Conversion data
                empty[i].startPos = 1;          // Minimum value
                // Barcode positions use the smallest values accepted for a start and stop pair, 1
                // and 2, rather than 0.
                empty[i].endPos = 2;            // Minimum value

                // Default value (Length 20)
                empty[i].defaultValue = ""; // Empty
            }

            optionItemsArray = empty;

            return true;
        }

        /// <summary>
        /// Optional Item information setting
        /// </summary>
        /// <param name="optionItemsArry">Optional Item setting data</param>
        /// <param name="optionItemDataList">Optional Item information</param>
        /// <returns>true: Success, false: failure</returns>
        private bool SetOptionItemData(out interop.SoltaRel.OA_DVROPTIONITEM[] optionItemsArry, OptionItemData optionItemDataList)
        {
            // The SDK array always has ten slots, whatever the caller's lists hold.
            interop.SoltaRel.OA_DVROPTIONITEM[] tmp = new interop.SoltaRel.OA_DVROPTIONITEM[10];

            // Error of parameter exists
            bool bRet = false;

            // Check the number of existing elements
            if((optionItemDataList.labelList.Length > 10)
               || (optionItemDataList.inputList.Length > 10)
               || (optionItemDataList.inputButtonDefaultList.Length > 10)
               || (optionItemDataList.barcordStartDigitsList.Length > 10)
               || (optionItemDataList.barcordStopDigitsList.Length > 10)
               || (optionItemDataList.defaultList.Length > 10))
            {
                // Lists longer than ten are flagged, but the first ten entries are still copied.
                bRet = true;
            }

            // SDK Value set
            for(int i = 0; i < 10; ++i)
            {
                // Label
                tmp[i].label = optionItemDataList.labelList[i];

                // Input
                if(optionItemDataList.inputList[i] == OnOffSetting.On)
                {
                    // On is written as COM true (-1). Off and UnSupport are both written as 0.
                    tmp[i].itemInput = -1;
                }
                else
                {
                    tmp[i].itemInput = 0;
                }

                // Input button default
                tmp[i].initailValue = (interop.SoltaRel.oaOptionItemInitialValue)optionItemDataList.inputButtonDefaultList[i];

                // Conversion data
                tmp[i].startPos = optionItemDataList.barcordStartDigitsList[i];
                tmp[i].endPos = optionItemDataList.barcordStopDigitsList[i];

                // Default value (Default)
                if(optionItemDataList.inputButtonDefaultList[i].Equals(InputButtonDefault.Default))
                {
                    if(optionItemDataList.defaultList[i] == null)
                    {
                        bRet = true;
                    }
                    else if(System.Text.Encoding.Default.GetBytes(optionItemDataList.defaultList[i]).Length > 20)
                    {
                        bRet = true;
                    }
                    else
                    {
                        tmp[i].defaultValue = optionItemDataList.defaultList[i];
                    }
                }
                else
                {
                    // With other button defaults the text is passed through unchecked, including
                    // null.
                    tmp[i].defaultValue = optionItemDataList.defaultList[i];
                }
            }
            // The array is returned even on failure, so the caller still writes the items that
            // were valid.
            optionItemsArry = tmp;

            // Whether there was the thing that could not be set
            if(bRet == true)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Some values cannot be set");
                return false;
            }

            return true;
        }
        #endregion
    }
}
