/*
 * Reads and writes the per-user OLE paste format as a DWORD registry value. Reads fall back to
 * SERVER whenever the key, the value or the conversion is missing or fails. Writes create the key
 * if needed and let any error propagate.
 */
using System;
using Microsoft.Win32;

namespace DSS.UtilityLib
{
    /// <summary>
    /// 文書に貼り付けたディクテーションの OLE の形式。ユーザー毎にレジストリ（OptionManager が最初に
    /// リンクで作成する HKCU Software\Minoza\DSSOLE の OLEType）に保存する。
    /// </summary>
    public class OLESetting
    {
        private const string RegKey = @"Software\Minoza\DSSOLE";
        private const string RegOLEType = "OLEType";

        /// <summary>
        /// OLE の形式。値がなければリンク。
        /// </summary>
        public static OLELinkParam Value
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegKey))
                    {
                        object value = (key != null) ? key.GetValue(RegOLEType) : null;
                        // Only a stored number equal to AUTOMATIC selects it. A missing value or
                        // any other number, such as 5, gives SERVER.
                        return (value != null && Convert.ToInt32(value) == (int)OLELinkParam.AUTOMATIC) ? OLELinkParam.AUTOMATIC : OLELinkParam.SERVER;
                    }
                }
                catch (Exception)
                {
                    return OLELinkParam.SERVER;
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegKey))
                {
                    key.SetValue(RegOLEType, (int)value, RegistryValueKind.DWord);
                }
            }
        }
    }
}
