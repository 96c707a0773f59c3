/*
 * Reads single string or binary values from HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE and formats
 * bytes as hex text. Each read opens the key read-only, fetches the value and closes the key in
 * finally. Every failure becomes null: empty arguments, an unknown hive, a missing key, or a value
 * of another type.
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace DSS.RegCodecFilterTool.Utility
{
    /// <summary>
    /// Only these two hives are handled; any other number cast to RegType makes both readers return
    /// null.
    /// </summary>
    public enum RegType : int
    {
        HKEY_CURRENT_USER = 2,
        HKEY_LOCAL_MACHINE = 3
    }

    class RegistryAccessor
    {
        public static string GetRegistryString(RegType hKey, string keyName, string valueName)
        {
            string s = null;
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return null;
            }
            RegistryKey regKey = null;
            try
            {
                if (hKey == RegType.HKEY_CURRENT_USER)
                {
                    regKey = Registry.CurrentUser.OpenSubKey(keyName);
                }
                else if (hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(keyName);
                }
                else
                {
                    return null;
                }
                // A missing key leaves regKey null, so this throws and the catch returns null; a
                // missing value returns null directly.
                s = (string)regKey.GetValue(valueName);
            }
            catch(System.Exception)
            {
                s = null;
            }
            finally
            {
                if(regKey != null)regKey.Close();
            }
            return s;
        }

        public static byte[] GetRegistryBinary(RegType hKey, string keyName, string valueName)
        {
            if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
            {
                return null;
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
                    return null;
                }

                // A value that is not binary fails the cast and is reported as null, the same as a
                // missing one.
                return (byte[])rk.GetValue(valueName);
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                if (rk != null) rk.Close();
            }
        }

        /// <summary>
        /// Each byte becomes a space plus two lowercase hex digits, so {0x0A, 0xFF} gives " 0a ff"
        /// with a leading space; null or empty input gives an empty string.
        /// </summary>
        public static string BinaryToString(byte[] bytes)
        {
            if(bytes == null || bytes.Length == 0)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < bytes.Length; i++)
            {
                sb.AppendFormat(" {0:x2}", bytes[i]);
            }
            return sb.ToString();
        }
    }
}
