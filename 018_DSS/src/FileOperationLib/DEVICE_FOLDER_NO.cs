namespace DSS.FileOperationLib
{
    /// <summary>
    /// Indexes of the device folder name table: the dictation folders come first.
    /// </summary>
    internal enum DEVICE_FOLDER_NO
    {
        DICTATION01 = 0,
    }
}
