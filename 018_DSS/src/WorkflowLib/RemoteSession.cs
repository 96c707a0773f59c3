using System;
using System.Runtime.InteropServices;
using AlmeLor;

namespace DSS.WorkflowLib
{
    /// <summary>
    /// The session this process runs in, as the terminal service reports its client's protocol
    /// (051's TerminalSessionHelpers): ICA is a Citrix session, RDP a terminal service session;
    /// with neither, a session whose host names its client machine is one of a client reached over
    /// TCP/IP (the client file access), else the machine's own console.
    /// </summary>
    public static class RemoteSession
    {
        private static RemoteMode? session;

        /// <summary>
        /// The kind of the session, asked once.
        /// </summary>
        public static RemoteMode Session
        {
            get
            {
                if (session == null)
                {
                    AlmeLor.RemoteMode? protocol = TerminalSessionHelpers.DetermineRemoteMode();
                    session = protocol == AlmeLor.RemoteMode.ICA ? RemoteMode.Citrix
                        : protocol == AlmeLor.RemoteMode.RDP ? RemoteMode.TerminalService
                        : !string.IsNullOrEmpty(ClientName()) ? RemoteMode.TcpIpClient
                        : RemoteMode.Local;
                }
                return session.Value;
            }
        }

        /// <summary>
        /// The name of the session's client machine as the session's host reports it (WTSClientName), or null.
        /// </summary>
        private static string ClientName()
        {
            IntPtr name;
            uint length;
            if (!WTSQuerySessionInformation(IntPtr.Zero, -1, 10, out name, out length))
            {
                return null;
            }
            string clientName = Marshal.PtrToStringAnsi(name);
            WTSFreeMemory(name);
            return clientName;
        }

        [DllImport("Wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, int infoClass, out IntPtr buffer, out uint length);

        [DllImport("Wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr memory);

        /// <summary>
        /// Whether the devices are those of a client reached by the client file access over TCP/IP
        /// (CFAWrapperLib), rather than this machine's own.
        /// </summary>
        public static bool IsVpnMode
        {
            get { return Session == RemoteMode.TcpIpClient; }
        }

        /// <summary>
        /// Whether the device customization tool works on the devices of a client reached over
        /// TCP/IP (as IsVpnMode does for the modules).
        /// </summary>
        public static bool IsVpnMode4DCP
        {
            get { return IsVpnMode; }
        }

        /// <summary>
        /// Whether the audio devices may be switched: not in a terminal service session, whose
        /// sound is the remote desktop's.
        /// </summary>
        public static bool AudioDeviceChangeIsPossible
        {
            get { return Session != RemoteMode.TerminalService; }
        }

        /// <summary>
        /// The id of the session this process runs in (as Windows numbers the logon sessions).
        /// </summary>
        public static int SessionID
        {
            get { return System.Diagnostics.Process.GetCurrentProcess().SessionId; }
        }

        /// <summary>
        /// Whether the recorders of the client reach this session through the client's own driver
        /// (the client file access over TCP/IP).
        /// </summary>
        public static bool EnableClientDriver
        {
            get { return IsVpnMode; }
        }

        /// <summary>
        /// Whether the recorders of the client reach this session through the session's virtual
        /// channel (Citrix's or the terminal service's).
        /// </summary>
        public static bool EnableServerVD
        {
            get { return Session == RemoteMode.Citrix || Session == RemoteMode.TerminalService; }
        }

        /// <summary>
        /// Whether this session runs on a Linux system (the process runs under Mono there).
        /// </summary>
        public static bool IsLinuxSession
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }
    }
}
