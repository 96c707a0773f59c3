/*
 * Generic wrappers around Microsoft.Win32.Registry for reading, writing and deleting one named
 * value under a subkey of HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE. Each method opens the key
 * inside a using block so the key is closed, and turns every failure into a fallback: the default
 * value for reads, false for writes and nothing for deletes. Empty key or value names, and any
 * other hive, are rejected before the registry is touched.
 */
namespace Minoza.Audio.WCSCore.Util
{
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Win32;

    /// <summary>
    /// レジストリ操作操作を実現するためのメソッドを提供する
    /// </summary>
    public static class RegistryAccessor<T>
    {
        /// <summary>
        /// レジストリ値を取得する
        /// </summary>
        /// <param name="hKey">取得対象のハンドル</param>
        /// <param name="keyName">取得対象のキー</param>
        /// <param name="valueName">取得対象のパラメータ</param>
        /// <param name="defaultValue">レジストリアクセスに失敗したときの代替値</param>
        /// <returns>レジストリ値</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static T GetRegistryValue(RegType hKey, string keyName, string valueName, T defaultValue)
        {
            T ret = defaultValue;

            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return ret;
            }

            RegistryKey regkey = null;
            try
            {
                if (hKey == RegType.HKEY_CURRENT_USER)
                {
                    regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName);
                }
                else if(hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName);
                }
                else
                {
                    return ret;
                }

                using (regkey)
                {
                    // OpenSubKey returns null for a missing key, so the GetValue call throws and
                    // the catch returns defaultValue. A missing value comes back as null; for a
                    // value type T such as int, the unboxing cast throws and lands in the same
                    // catch. A stored value of another type, such as a string read as int, fails
                    // the cast the same way.
                    ret = (T)regkey.GetValue(valueName);

                    // This check only matters for reference types, where a missing value casts to
                    // null.
                    if (ret == null)
                    {
                        ret = defaultValue;
                    }
                }
            }
            catch
            {
                ret = defaultValue;
            }

            return ret;
        }

        /// <summary>
        /// レジストリ値を設定する
        /// </summary>
        /// <param name="hKey">設定対象のハンドル</param>
        /// <param name="keyName">設定対象のキー</param>
        /// <param name="valueName">設定対象のパラメータ</param>
        /// <param name="value">設定する値</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool SetRegistryValue(RegType hKey, string keyName, string valueName, T value)
        {
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return false;
            }

            RegistryKey regkey = null;
            try
            {
                if (hKey == RegType.HKEY_CURRENT_USER)
                {
                    // CreateSubKey opens the key for writing and creates it, along with any
                    // missing parents, if it does not exist. A write that is refused, for example
                    // under HKEY_LOCAL_MACHINE without sufficient rights, ends in the catch and
                    // returns false.
                    regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);
                }
                else if(hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    regkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyName);
                }
                else
                {
                    return false;
                }

                using (regkey)
                {
                    // SetValue picks the registry kind from the runtime type, so an int is stored
                    // as a DWORD and a string as a string value.
                    regkey.SetValue(valueName, value);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// レジストリ値を削除する
        /// </summary>
        /// <param name="hKey">設定対象のハンドル</param>
        /// <param name="keyName">設定対象のキー</param>
        /// <param name="valueName">設定対象のパラメータ</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void DeleteRegistryValue(RegType hKey, string keyName, string valueName)
        {
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return;
            }

            RegistryKey regkey = null;
            try
            {
                if (hKey == RegType.HKEY_CURRENT_USER)
                {
                    // The key is opened through CreateSubKey, so deleting from a missing key
                    // creates that key empty. DeleteValue with false ignores a missing value.
                    regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);
                }
                else if(hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    regkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyName);
                }
                else
                {
                    return;
                }

                using (regkey)
                {
                    regkey.DeleteValue(valueName, false);
                }
            }
            catch
            {
            }
        }
    }
}
