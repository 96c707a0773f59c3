/*
 * Reads the Windows version into an OSVERSIONINFOEX structure through native calls.
 * GetOperatingSystemInfo sets the size field and tries RtlGetVersion from ntdll first. If that
 * fails, it falls back to GetVersionExW from kernel32, and retries that call once with
 * OSVERSIONINFO_SIZE when the first attempt returns zero.
 */
using System;
using System.Runtime.InteropServices;

namespace WCSSettingTool
{
    class OSChecker
    {
        public const short OSVERSIONINFOEX_SIZE = 156;
        public const short OSVERSIONINFO_SIZE = 148;

        /// <summary>
        /// The private constructor leaves callers with only the static members.
        /// </summary>
        private OSChecker()
        {
        }

        internal static class NativeMethods
        {

            [DllImport("kernel32.dll", EntryPoint = "GetVersionExW")]
            public static extern int GetVersionEx(ref OSVERSIONINFOEX o);

            [DllImport("ntdll.dll", SetLastError = true)]
            public static extern int RtlGetVersion(ref OSVERSIONINFOEX lpVersionINfo);
        }

        /// <summary>
        /// Sequential layout with the Unicode CharSet makes szCSDVersion marshal inline as 128
        /// two-byte characters, so Marshal.SizeOf includes them in the value written to
        /// dwOSVersionInfoSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OSVERSIONINFOEX
        {
            public Int32 dwOSVersionInfoSize;
            public Int32 dwMajorVersion;
            public Int32 dwMinorVersion;
            public Int32 dwBuildNumber;
            public Int32 dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public Int16 wServicePackMajor;
            public Int16 wServicePackMinor;
            public Int16 wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }


        public struct SYSTEM_INFO
        {
            public UInt16 processorArchitecture;
            UInt16 reserved;
            public UInt32 pageSize;
            public IntPtr minimumApplicationAddress;
            public IntPtr maximumApplicationAddress;
            public IntPtr activeProcessorMask;
            public UInt32 numberOfProcessors;
            public UInt32 processorType;
            public UInt32 allocationGranularity;
            public UInt16 processorLevel;
            public UInt16 processorRevision;
        }



        /// <summary>
        /// Returns true only when RtlGetVersion returns 0, the NTSTATUS success code. Any exception
        /// from loading or calling the entry point is caught and reported as false, which sends
        /// GetOperatingSystemInfo to its GetVersionEx path.
        /// </summary>
        private static bool CallRtlGetVersion(ref OSVERSIONINFOEX versionInfo)
        {
            bool bRtn = false;

            try
            {
                int success = NativeMethods.RtlGetVersion(ref versionInfo);

                if (success == 0)
                {
                    bRtn = true;
                }
                else
                {
                    bRtn = false;
                }
            }
            catch
            {
                bRtn = false;
            }

            return bRtn;
        }



        /// <summary>
        /// Returns the negation of bRtn, which is set only when both GetVersionEx calls return
        /// zero. A successful RtlGetVersion gives true, a nonzero first GetVersionEx gives true,
        /// and two zero returns give false. osInfo is assigned on every path.
        /// </summary>
        public static bool GetOperatingSystemInfo(out OSVERSIONINFOEX osInfo)
        {
            bool bRtn = false;
            osInfo = new OSVERSIONINFOEX();
            osInfo.dwOSVersionInfoSize = Marshal.SizeOf(osInfo);

            if (CallRtlGetVersion(ref osInfo) == false)
            {
                int success = NativeMethods.GetVersionEx(ref osInfo);

                if (success == 0)
                {
                    osInfo.dwOSVersionInfoSize = OSVERSIONINFO_SIZE;

                    success = NativeMethods.GetVersionEx(ref osInfo);
                    if (success == 0)
                    {
                        bRtn = true;
                    }
                }
            }

            return !(bRtn);
        }



    }

}
