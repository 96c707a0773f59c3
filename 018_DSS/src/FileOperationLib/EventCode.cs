namespace DSS.FileOperationLib
{
    /// <summary>
    /// What starting a transcription changed, as the bits of its notice flags: an item changed
    /// (1, an item-changed notice) or an item or folder was added (2, a folder notice).
    /// </summary>
    [System.Flags]
    internal enum EventCode : uint
    {
        DictationItemEvent = 1,
        DocumentItemEvent = 2,
    }
}
