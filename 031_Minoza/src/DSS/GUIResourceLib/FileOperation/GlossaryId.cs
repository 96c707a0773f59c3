namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the file operations. (In a folder of its own: GlossaryID.cs differs from
    /// this file's name only by case.)
    /// </summary>
    public static class GlossaryId
    {
        public const int GLOSSARY_FILE_OP_DECRYPT_ERR = 912000;
        public const int GLOSSARY_FILE_OP_TITLE_DSS = 912001;
    }
}
