/*
 * Reads and writes the machine's configuration mode and the automatic-start flag in the registry
 * through RegistryAccessor, and checks whether the process runs with administrator rights. The
 * mode is read from HKEY_LOCAL_MACHINE on every call. It decides where the automatic-start flag
 * lives: HKEY_CURRENT_USER for Individual and HKEY_LOCAL_MACHINE for AllUsers. In any other mode
 * the flag is neither read nor written.
 */
namespace Minoza.Audio.WCSCore.Util
{
    using Microsoft.Win32;
    using System.Security.Principal;

    /// <summary>
    /// WCS 内で使用できる汎用メソッドを提供します。
    /// </summary>
    public class CommonMethods
    {
        /// <summary>
        /// DORVETRO のインストール情報が格納されているレジストリキーのパス
        /// </summary>
        private const string REG_KEY_ODMSINSTALL = @"Software\Minoza\ODMSR8\Install";

        /// <summary>
        /// 運用モードを表すレジストリの名前
        /// </summary>
        private const string REG_NAME_CONFIGMANAGEMENTMODE = "ConfigManagementMode";

        /// <summary>
        /// Wireless Downloader の情報が格納されているレジストリキーのパス
        /// </summary>
        private const string REG_KEY_WIRELESSDOWNLOADER = @"Software\Minoza\ODMSR8\WirelessDownloader";

        /// <summary>
        /// 自動起動を表すレジストリの名前
        /// </summary>
        private const string REG_NAME_AUTOMATICSTART = "AutomaticStart";

        /// <summary>
        /// プロセスが管理者権限で実行されているかどうかを取得する
        /// </summary>
        public static bool IsAnAdministrator()
        {
            // Checks the current process token against the built-in Administrators group, so under
            // User Account Control a non-elevated process of an administrator account gets false.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// ODMSの動作設定が 以下のどのモードかを確認する。
        /// Individiual or AllUser or SCPManagemant or None
        /// </summary>
        public static ConfigManagementMode GetConfigManagementMode()
        {
            ConfigManagementMode mode = ConfigManagementMode.None;

            // 99 is the fallback when the value is missing or unreadable. Values map as 0 to
            // Individual, 1 to AllUsers and 20 to SCPManagement; everything else, including 99,
            // gives None.
            int modeNumber = RegistryAccessor<int>.GetRegistryValue(
                RegType.HKEY_LOCAL_MACHINE, REG_KEY_ODMSINSTALL, REG_NAME_CONFIGMANAGEMENTMODE, 99);

            switch (modeNumber)
            {
                case 0:
                    mode = ConfigManagementMode.Individual;
                    break;
                case 1:
                    mode = ConfigManagementMode.AllUsers;
                    break;
                case 20:
                    mode = ConfigManagementMode.SCPManagement;
                    break;
                default:
                    break;
            }

            return mode;
        }

        /// <summary>
        /// 自動起動が有効かどうかを確認する。
        /// </summary>
        public static bool IsEnableAutomaticStart()
        {
            bool enable = false;

            // Only Individual and AllUsers have a flag to read; in SCPManagement and None the flag
            // stays at 0 and the method reports disabled.
            ConfigManagementMode mode = CommonMethods.GetConfigManagementMode();
            int automaticStartFlag = 0;

            if (mode == ConfigManagementMode.Individual)
            {
                // Individualの自動起動フラグをとりあえず見る
                automaticStartFlag = RegistryAccessor<int>.GetRegistryValue(
                    RegType.HKEY_CURRENT_USER, REG_KEY_WIRELESSDOWNLOADER, REG_NAME_AUTOMATICSTART, 0);
            }
            else if (mode == ConfigManagementMode.AllUsers)
            {
                // AllUserの自動起動フラグをとりあえず見る
                automaticStartFlag = RegistryAccessor<int>.GetRegistryValue(
                    RegType.HKEY_LOCAL_MACHINE, REG_KEY_WIRELESSDOWNLOADER, REG_NAME_AUTOMATICSTART, 0);
            }

            // Only the value 1 counts as enabled. A missing value reads as 0, and any other
            // number, such as 2, also gives false.
            if (automaticStartFlag == 1)
            {
                enable = true;
            }

            return enable;
        }

        /// <summary>
        /// 自動起動モードを指定された値で上書きする。
        /// </summary>
        /// <param name="mode">自動起動モード</param>
        public static void SetEnableAutomaticStart(bool mode)
        {
            int automaticStartFlag = (mode == true ? 1 : 0);

            // The write follows the same mode-to-hive choice as IsEnableAutomaticStart, so a value
            // written here is the one that method reads back. In SCPManagement or None nothing is
            // written. The bool from SetRegistryValue is discarded, so a failed write, for example
            // to HKEY_LOCAL_MACHINE without administrator rights, is not reported to the caller.
            ConfigManagementMode configmode = CommonMethods.GetConfigManagementMode();

            if (configmode == ConfigManagementMode.Individual)
            {
                // Individualの場合
                RegistryAccessor<int>.SetRegistryValue(
                    RegType.HKEY_CURRENT_USER, REG_KEY_WIRELESSDOWNLOADER, REG_NAME_AUTOMATICSTART, automaticStartFlag);
            }
            else if (configmode == ConfigManagementMode.AllUsers)
            {
                // AllUserの場合
                RegistryAccessor<int>.SetRegistryValue(
                    RegType.HKEY_LOCAL_MACHINE, REG_KEY_WIRELESSDOWNLOADER, REG_NAME_AUTOMATICSTART, automaticStartFlag);
            }
        }
    }
}
