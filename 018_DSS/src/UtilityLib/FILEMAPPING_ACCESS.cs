using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Access asked of a file mapping (Win32.OpenFileMapping, MapViewOfFile).
    /// </summary>
    [Flags]
    public enum FILEMAPPING_ACCESS : uint
    {
        COPY = 0x1,
        WRITE = 0x2,
        READ = 0x4,
        ALL_ACCESS = 0xF001F,
    }
}
