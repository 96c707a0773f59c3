namespace BririRa
{
    /// <summary>
    /// The state of the document whose fields (tags) the window fills, as the file operations pass
    /// it: 2 when the job is finished.
    /// </summary>
    public enum WordState
    {
        WE_Finished = 2,
    }
}
