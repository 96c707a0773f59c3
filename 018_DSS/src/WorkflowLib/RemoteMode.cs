namespace DSS.WorkflowLib
{
    /// <summary>
    /// The kind of session this process runs in: on the machine itself, or remote through Citrix
    /// (ICA), the terminal service (RDP) or the client file access over TCP/IP (VPN).
    /// </summary>
    public enum RemoteMode
    {
        Local,
        Citrix,
        TerminalService,
        TcpIpClient,

        // The remote sessions 041's About boxes name: the dictation and transcription modules'
        // speech and driverless remote sessions, and the express player's remote recording and
        // remote playback
        SpeechRemote,
        DriverlessRemote,
        remotely,
        playback,
    }
}
