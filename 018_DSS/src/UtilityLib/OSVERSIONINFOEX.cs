/*
 * Mirrors the native version structure field for field. Sequential Unicode layout keeps the
 * offsets, and szCSDVersion is an inline 128-character buffer.
 */
using System.Runtime.InteropServices;

namespace DSS.UtilityLib
{
    /// <summary>
    /// The operating system's version as Win32.GetVersionEx fills it in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OSVERSIONINFOEX
    {
        /// <summary>
        /// GetVersionEx reads this size to tell which structure it was given, so it must hold the
        /// marshalled size before the call.
        /// </summary>
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
        public ushort wServicePackMajor;
        public ushort wServicePackMinor;
        public ushort wSuiteMask;
        public byte wProductType;
        public byte wReserved;
    }
}
