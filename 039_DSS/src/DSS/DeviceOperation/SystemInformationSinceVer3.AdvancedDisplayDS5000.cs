using System;
using System.Reflection;

namespace DSS.DeviceOperation
{
    public partial class SystemInformationSinceVer3 : IDisposable
    {
        /// <summary>
        /// Writes the two display areas (upper and lower) and their locks, for the models without a
        /// middle area; the rules are those of the three-area models: a non-BLANK item may stand in
        /// one area only, and both areas are set to BLANK first so that an item can move from one
        /// area to the other.
        /// </summary>
        private bool SetAdvancedDisplaySettingDataForDS5000(interop.SoltaRel.IOADvrSettings3 settings, AdvancedDisplaySetting advancedDisplay, AdvancedDisplaySetting settingsForCheck)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            if (advancedDisplay.upperAreaSetting != DisplayAreaSetting.BLANK && advancedDisplay.upperAreaSetting == advancedDisplay.lowerAreaSetting)
            {
                return false;
            }

            this.SetAdvancedDisplaySettingUpperData(settings, DisplayAreaSetting.BLANK, settingsForCheck.upperAreaSetting);
            this.SetAdvancedDisplaySettingLowerData(settings, DisplayAreaSetting.BLANK, settingsForCheck.lowerAreaSetting);

            bool bRet = false;
            if (!this.SetAdvancedDisplaySettingUpperData(settings, advancedDisplay.upperAreaSetting, settingsForCheck.upperAreaSetting))
            {
                bRet = true;
            }
            if (!this.SetAdvancedDisplaySettingLowerData(settings, advancedDisplay.lowerAreaSetting, settingsForCheck.lowerAreaSetting))
            {
                bRet = true;
            }

            try
            {
                if (settingsForCheck.upperAreaLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Display_UpperArea_Lock = (interop.SoltaRel.oaLock)advancedDisplay.upperAreaLockSetting;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }
            try
            {
                if (settingsForCheck.lowerAreaLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Display_LowerArea_Lock = (interop.SoltaRel.oaLock)advancedDisplay.lowerAreaLockSetting;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(med, e);
                bRet = true;
            }

            return !bRet;
        }
    }
}
