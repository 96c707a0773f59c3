using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// What Win32.SHGetFileInfo is asked for.
    /// </summary>
    [Flags]
    public enum SHGFI : uint
    {
        ICON = 0x100,
        DISPLAYNAME = 0x200,
        TYPENAME = 0x400,
        SMALLICON = 0x1,
        USEFILEATTRIBUTES = 0x10,
    }
}
