/*
 * Declares two Windows API imports that turn a mapped drive path into a UNC path: one tests
 * whether a path points to a network location, and the other looks up the remote name behind a
 * local drive.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Minoza.Audio.WCSDictStatusManager
{
    /// <summary>
    /// ネイティヴメソッド
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool PathIsNetworkPath([MarshalAs(UnmanagedType.LPWStr)]string pszPath);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern UInt32 WNetGetConnection(
            [In, MarshalAs(UnmanagedType.LPWStr)] string lpLocalName,
            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpRemoteName,
            [In, Out, MarshalAs(UnmanagedType.U4)] ref UInt32 lpnLength);
    }
}
