namespace AlmeLor
{
    /// <summary>
    /// Remote communication standard
    /// </summary>
    public enum RemoteMode
    {
        /// <summary>
        /// Null Mode on a communication object means neither of these, as for the simulated source.
        /// </summary>
        ICA = 0,
        RDP = 1
    }
}
