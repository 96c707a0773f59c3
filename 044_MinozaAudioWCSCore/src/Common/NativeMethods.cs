using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// Shell and network path functions (Windows); where they are missing, the callers' try/catch
    /// gives up softly.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, [MarshalAs(UnmanagedType.Bool)] bool fCreate);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        internal static extern uint WNetGetConnection(string lpLocalName, [Out] StringBuilder lpRemoteName, ref uint lpnLength);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern int NetShareGetInfo(string servername, string netname, int level, ref IntPtr bufptr);

        [DllImport("netapi32.dll")]
        internal static extern int NetApiBufferFree(IntPtr buffer);

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool PathIsNetworkPath(string pszPath);
    }
}
