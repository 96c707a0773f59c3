using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Protection of a new file mapping (Win32.CreateFileMapping).
    /// </summary>
    [Flags]
    public enum FILEMAPPING_PROTECT : uint
    {
        PAGE_READONLY = 0x2,
        PAGE_READWRITE = 0x4,
    }
}
