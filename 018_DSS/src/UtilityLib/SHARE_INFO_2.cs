/*
 * Matches the native level-2 share record in field order. Each LPWStr field arrives as a pointer
 * to a wide string and is converted into a managed string when the record is read.
 */
using System.Runtime.InteropServices;

namespace DSS.UtilityLib
{
    /// <summary>
    /// A network share as Win32.NetShareGetInfo hands it out at level 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHARE_INFO_2
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_netname;
        public uint shi2_type;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_remark;
        public uint shi2_permissions;
        public uint shi2_max_uses;
        public uint shi2_current_uses;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_path;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string shi2_passwd;
    }
}
