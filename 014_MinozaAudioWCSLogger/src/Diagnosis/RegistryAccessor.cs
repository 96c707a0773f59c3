/*
 * Reads single string, integer or binary values from the current-user or local-machine registry
 * hive and formats binary data as hex text. Each reader opens the key read-only, closes it in
 * finally, and turns every failure into null or the caller's default rather than throwing.
 */
using System.Text;
using Microsoft.Win32;

/// @file
///	@brief	RegistryAccessor.cs
namespace Minoza.Audio.WCSLogger.Diagnosis
{
	/// <summary>
	/// Only the two hive members are handled by the readers; None or any other value makes them
	/// return null or the default without touching the registry.
	/// </summary>
	public enum RegType{
		None			= 0,
		HKEY_CURRENT_USER = 2,
		HKEY_LOCAL_MACHINE = 3,
	}

    internal class RegistryAccessor
	{
		private RegistryAccessor()
		{
		}

        public static string GetRegistryString(RegType hKey, string keyName, string valueName)
		{
			string strVal = null;
			if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
			{
				return null;
			}
            RegistryKey key = null;
            try
			{
				if (hKey == RegType.HKEY_CURRENT_USER)
				{
					key = Registry.CurrentUser.OpenSubKey(keyName);
				}
				else if (hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    key = Registry.LocalMachine.OpenSubKey(keyName);
                }
				else
				{
					return null;
				}

				// A missing key leaves key null and a missing value yields null; the null
				// dereference and a cast of a non-string value both land in the catch, giving
				// null.
				strVal = (string)key.GetValue(valueName);
			}
            catch {
				strVal = null;
			}
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }

			return strVal;
		}

		public static int GetRegistryInteger(RegType hKey, string keyName, string valueName, int defaultValue)
		{
			int iVal = defaultValue;
			if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
			{
				return iVal;
			}

            RegistryKey key = null;
            try
            {
				if (hKey == RegType.HKEY_CURRENT_USER)
				{
					key = Registry.CurrentUser.OpenSubKey(keyName);
                }
				else if (hKey == RegType.HKEY_LOCAL_MACHINE)
                {
                    key = Registry.LocalMachine.OpenSubKey(keyName);
                }
				else
				{
					return iVal;
				}
				// GetValue returns defaultValue when the value is absent; a value that is not a
				// 32-bit integer, such as a string, fails the cast and falls back to the default
				// too.
				iVal = (int)key.GetValue(valueName, defaultValue);
			}
            catch {
				iVal = defaultValue;
			}
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }

			return iVal;
		}

		///	<param name="hKey">HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE</param>
		///	<param name="keyName">Registry key path</param>
		///	<param name="valueName">Value name</param>
		///	<returns>バイナリ値</returns>
		public static byte[] GetRegistryBinary(RegType hKey, string keyName, string valueName)
		{
			if (string.IsNullOrEmpty(keyName) || string.IsNullOrEmpty(valueName))
			{
				return null;
			}
			RegistryKey key = null;
			try
			{
				if (hKey == RegType.HKEY_CURRENT_USER)
				{
					key = Registry.CurrentUser.OpenSubKey(keyName);
				}
				else if (hKey == RegType.HKEY_LOCAL_MACHINE)
				{
					key = Registry.LocalMachine.OpenSubKey(keyName);
				}
				else
				{
					return null;
				}
				return (byte[])key.GetValue(valueName);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (key != null)
				{
					key.Close();
				}
			}
		}

		///	<summary>
		///	byte配列を文字列に変換
		///	</summary>
		///	<param name="bytes">byte配列</param>
		///	<returns>byte配列を文字列に変換した値</returns>
		public static string BinaryToString(byte[] bytes)
		{
			if ((bytes == null) || (bytes.Length == 0))
			{
				return "";
			}
			StringBuilder strBuilder = new StringBuilder();
			for (int i = 0; i < bytes.Length; i++)
			{
				// Each byte becomes a space plus two lowercase hex digits, so {0x0A, 0xFF} gives "
				// 0a ff" with a leading space.
				strBuilder.AppendFormat(" {0:x2}", bytes[i]);
			}
			return strBuilder.ToString();
		}

    }
}
