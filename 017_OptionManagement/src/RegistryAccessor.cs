/*
 * Reads and writes one registry value of type T under HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE,
 * chosen by RegType. A read returns the caller's default on an empty name, an unknown hive, a
 * missing key or value, or any exception; a write does nothing in the same cases. Each call opens
 * its own key and closes it in finally.
 */
using System;
using Microsoft.Win32;

namespace OptionManagement
{
    internal static class RegistryAccessor<T>
    {
        /// <summary>
        /// レジストリ値取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="hKey"></param>
        /// <param name="keyName"></param>
        /// <param name="valueName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        internal static T GetRegistryValue(RegType hKey, String keyName, String valueName, T defaultValue)
        {
            T retValue = defaultValue;
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return retValue;
            }

            RegistryKey rk = null;
            try
            {
                if (hKey == RegType.HKEY_CURRENT_USER)
                {
                    rk = Registry.CurrentUser.OpenSubKey(keyName);
                }
                else if (hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    rk = Registry.LocalMachine.OpenSubKey(keyName);
                }
                else
                {
                    return retValue;
                }

                // OpenSubKey returns null for a missing key, and the resulting exception lands in
                // the catch, which returns the default. The cast needs an exact type match: a
                // REG_DWORD comes back as Int32, so T=UInt32 fails the cast and yields the
                // default.
                retValue = (T)rk.GetValue(valueName);
                // For a reference T a missing value arrives as null here; for a value-type T the
                // cast above already threw instead.
                if (retValue == null)
                {
                    retValue = defaultValue;
                }
            }
            catch
            {
                retValue = defaultValue;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }

            }

            return retValue;
        }

        /// <summary>
        /// レジストリ値設定
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="hKey"></param>
        /// <param name="keyName"></param>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        internal static void SetRegistryValue(RegType hKey, String keyName, String valueName, T value)
        {
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return;
            }

            RegistryKey rk = null;
            try
            {

                if (hKey == RegType.HKEY_CURRENT_USER)
                {
                    // CreateSubKey opens the key with write access, creating it when it does not
                    // exist.
                    rk = Registry.CurrentUser.CreateSubKey(keyName);
                }
                else if (hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    rk = Registry.LocalMachine.CreateSubKey(keyName);
                }
                else
                {
                    return;
                }
                // The registry kind is inferred from value's runtime type, and any failure, such
                // as lacking rights under HKEY_LOCAL_MACHINE, is swallowed, so callers get no sign
                // the write failed.
                rk.SetValue(valueName, value);
            }
            catch
            {
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
            return;

        }
    }
}
