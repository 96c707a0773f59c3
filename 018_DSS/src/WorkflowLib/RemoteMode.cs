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
    }
}
