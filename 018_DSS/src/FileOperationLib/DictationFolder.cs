namespace DSS.FileOperationLib
{
    /// <summary>
    /// How many dictation folders a recorder has when it does not report it: a standard
    /// recorder's folders A to D.
    /// </summary>
    internal enum DictationFolder
    {
        NO_8_MASTER = 4,
    }
}
