using System.Runtime.InteropServices;

namespace Minoza.Audio.WCSCore.Common.Win32
{
    /// <summary>
    /// A share's information at level 2, as NetShareGetInfo returns it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SHARE_INFO_2
    {
        public string shi2_netname;
        public uint shi2_type;
        public string shi2_remark;
        public uint shi2_permissions;
        public uint shi2_max_uses;
        public uint shi2_current_uses;
        public string shi2_path;
        public string shi2_passwd;
    }
}
