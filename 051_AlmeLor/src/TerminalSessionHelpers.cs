/*
 * Asks Terminal Services for the current session's client protocol type and maps it to a
 * RemoteMode: 1 gives ICA, 2 gives RDP, and any other value or a failed query gives null.
 */
using System;
using System.Runtime.InteropServices;

namespace AlmeLor
{
    public class TerminalSessionHelpers
    {
        private static int WTS_CURRENT_SESSION = -1;
        
        [DllImport("Wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(System.IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out uint pBytesReturned);

        [DllImport("wtsapi32.dll", ExactSpelling = true, SetLastError = false )]
        public static extern void WTSFreeMemory(IntPtr memory);
        
        public static RemoteMode? DetermineRemoteMode()
        {   
            if (WTSQuerySessionInformation(IntPtr.Zero, WTS_CURRENT_SESSION, TerminalSessionHelpers.WTS_INFO_CLASS.WTSClientProtocolType, out var sessionProtocolPtr, out var protocolLength)) 
            {
                // The buffer holds a 16-bit value, which is read before WTSFreeMemory releases it.
                // Freeing first would leave the pointer dangling.
                var sessionProtocol = Marshal.ReadInt16(sessionProtocolPtr);
                WTSFreeMemory(sessionProtocolPtr);
                switch (sessionProtocol)
                {
                    case 1:
                        return RemoteMode.ICA;
                    case 2:
                        return RemoteMode.RDP;
                    default:
                        return null;
                }
            }

            return null;
       }

        /// <summary>
        /// The declaration order gives the implicit values passed to the native call.
        /// WTSClientProtocolType is 16 here, so inserting or reordering members changes what is
        /// queried.
        /// </summary>
        private enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }
    }
}
