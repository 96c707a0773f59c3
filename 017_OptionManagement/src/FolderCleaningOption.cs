namespace OptionManagement
{
    /// <summary>
    /// What a folder's cleaning does with the files in the cleaning settings dialog: moves them to
    /// the recycle box (checked-out files) or deletes them all
    /// </summary>
    public enum FolderCleaningOption
    {
        Recycle,
        Delete,

        CHECKOUT = Recycle,
        ALLDELETE = Delete
    }
}
