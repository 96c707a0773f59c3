namespace DSS.UtilityLib
{
    /// <summary>
    /// Platform ids of OSVERSIONINFOEX.dwPlatformId.
    /// </summary>
    public enum VER_PLATFORM : uint
    {
        WIN32s = 0,
        WIN32_WINDOWS = 1,
        WIN32_NT = 2,
    }
}
