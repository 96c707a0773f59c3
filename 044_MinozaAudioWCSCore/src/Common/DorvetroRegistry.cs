/*
 * Reads three machine-wide registry values through RegistryAccessor, each on every property access
 * with nothing cached. The constants name the key and value for each property, and each property
 * gives its own default when the value cannot be read.
 */
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// The DORVETRO and Windows registry values the DORVETRO profile's folder aliases need. A value
    /// that cannot be read gives null (the mode gives 99, no mode).
    /// </summary>
    internal static class DorvetroRegistry
    {
        private const string REG_KEY_ODMSINSTALL = @"Software\Minoza\ODMSR8\Install";
        private const string REG_NAME_CONFIGMANAGEMENTMODE = "ConfigManagementMode";
        private const string REG_KEY_WINDOWS_CURRENTVERSION = @"SOFTWARE\Microsoft\Windows\CurrentVersion";
        private const string REG_NAME_MEDIAPATH_UNEXPANDED = "MediaPathUnexpanded";
        private const string REG_KEY_USER_SHELL_FOLDERS = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
        private const string REG_NAME_COMMON_DOCUMENTS = "Common Documents";

        internal static uint UIConfigManagementMode
        {
            get
            {
                // The registry int is cast to uint, so 99 comes back as 99. A stored negative
                // wraps around: -1 becomes 4294967295.
                return (uint)RegistryAccessor<int>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_ODMSINSTALL, REG_NAME_CONFIGMANAGEMENTMODE, 99);
            }
        }

        internal static string MediaPathUnExpected
        {
            get
            {
                // Reads the value MediaPathUnexpanded as stored, with null when it cannot be read.
                return RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WINDOWS_CURRENTVERSION, REG_NAME_MEDIAPATH_UNEXPANDED, null);
            }
        }

        internal static string CommonDocuments
        {
            get
            {
                return RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_USER_SHELL_FOLDERS, REG_NAME_COMMON_DOCUMENTS, null);
            }
        }
    }
}
