using System;

namespace OptionManagement
{
    /// <summary>
    /// DORVETRO External Settings
    /// </summary> 
    public static class ExternalSettings
    {
        /// <summary>
        /// Bit values of the DORVETROExternalSettings registry DWORD. Setting a bit turns on the
        /// matching behaviour.
        /// </summary>
        [Flags]
        private enum DORVETROExternalSettings : uint
        {
            Enable_Standalone_RemoteEnv     = 0x00000001,
            Disable_UDP_License_Check       = 0x00000002,
            Disable_Software_Update         = 0x00000004,
            Disable_Firmware_Update         = 0x00000008,
            Disable_Startup_Wizard          = 0x00000010,
            Disable_DeviceSetup_Wizard      = 0x00000020,
            Disable_WD_AutoStart            = 0x00000040
        }

        private static uint dorvetro_external_settings;

        /// <summary>
        /// Initializes the <see cref="ExternalSettings"/> class.
        /// </summary>
        static ExternalSettings()
        {
            const String subKey = "SOFTWARE\\Minoza\\ODMSR8\\ExternalSettings";
            const String valueName = "DORVETROExternalSettings";

            // Read once per process; a registry change is only seen after a restart. The signed
            // registry value is cast to uint, so a bit set in the high position keeps its meaning.
            // When the value is missing, the default of 0 leaves every feature enabled.
            dorvetro_external_settings = (uint)RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, subKey, valueName, (int)0);
        }
       /// <summary>
        /// Determines whether [is valid flag] [the specified data].
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="flag">The flag.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid flag] [the specified data]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsValidFlag(uint data, uint flag)
        {
            // All bits of flag must be set, so a combined mask passes only when every bit in it is
            // present.
            if ((data & flag) != flag)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Determines whether [is enabled standalone remote env].
        /// </summary>
        /// <returns>
        /// 	Always <c>true</c>.
        /// </returns>
        public static bool IsEnabledStandaloneRemoteEnv()
        {
            // Enable_Standalone_RemoteEnv is never consulted; this always returns true whatever
            // the registry holds.
            return true; // because this technology preview is complete.
        }

        /// <summary>
        /// Determines whether [is disabled UDP license check].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is disabled UDP license check]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDisabledUDPLicenseCheck()
        {
            return IsValidFlag(dorvetro_external_settings, (uint)DORVETROExternalSettings.Disable_UDP_License_Check);
        }

        /// <summary>
        /// Determines whether [is disabled software update].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is disabled software update]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDisabledSoftwareUpdate()
        {
            return IsValidFlag(dorvetro_external_settings, (uint)DORVETROExternalSettings.Disable_Software_Update);
        }

        /// <summary>
        /// Determines whether [is disabled firmware update].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is disabled firmware update]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDisabledFirmwareUpdate()
        {
            return IsValidFlag(dorvetro_external_settings, (uint)DORVETROExternalSettings.Disable_Firmware_Update);
        }

        /// <summary>
        /// Determines whether [is disabled startup wizard].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is disabled startup wizard]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDisabledStartupWizard()
        {
            return IsValidFlag(dorvetro_external_settings, (uint)DORVETROExternalSettings.Disable_Startup_Wizard);
        }

        /// <summary>
        /// Determines whether [is disabled device setup wizard].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is disabled device setup wizard]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDisabledDeviceSetupWizard()
        {
            return IsValidFlag(dorvetro_external_settings, (uint)DORVETROExternalSettings.Disable_DeviceSetup_Wizard);
        }

        /// <summary>
        /// Determines whether [is disabled WD_AutoStart].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is disabled WD_AutoStart]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDisabledWirelessDownloaderAutoStart()
        {
            return IsValidFlag(dorvetro_external_settings, (uint)DORVETROExternalSettings.Disable_WD_AutoStart);
        }
    }

}
