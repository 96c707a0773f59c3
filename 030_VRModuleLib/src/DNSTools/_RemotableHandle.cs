namespace DNSTools
{
    /// <summary>
    /// A window handle as it crosses a process boundary.
    /// </summary>
    public struct _RemotableHandle
    {
    }
}
