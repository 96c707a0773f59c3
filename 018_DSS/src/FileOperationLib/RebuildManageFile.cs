namespace DSS.FileOperationLib
{
    /// <summary>
    /// The rebuild marker of a manage file (WorkItemProperties/DictationXML.RebuildManagefile): 1
    /// when the manage file was made anew from the audio file, 9 once the dictation went on from
    /// there (its process changed, its transcription ended).
    /// </summary>
    internal enum RebuildManageFile
    {
        None = 0,
        CreateProcess = 1,
        CreateStatus = 9,

        // The names the transcription gives the same markers
        TextNormal = CreateProcess,
        TextComplete = CreateStatus,
    }
}
