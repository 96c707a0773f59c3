namespace DSS.GUIControlLib
{
    /// <summary>
    /// The document file formats of the convert dialog
    /// </summary>
    public enum FileFormat
    {
        TXT,
        WORD,
        RTF,
        OASIS
    }
}
