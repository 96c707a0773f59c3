namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the folder operations' messages.
    /// </summary>
    public static class SR
    {
        public const int DocumentNameAlreadyExistInMyDocumentFolder = 933000;
        public const int FolderOperationWarning = 933001;
    }
}
