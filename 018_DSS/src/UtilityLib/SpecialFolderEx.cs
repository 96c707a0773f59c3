namespace DSS.UtilityLib
{
    /// <summary>
    /// Folders AppEnvironment.GetFolderPath finds besides the shell's own (whose CSIDL number a
    /// member would carry): the shared folder of the maker's programs under Common Files.
    /// </summary>
    public enum SpecialFolderEx
    {
        MinozaShared = 0x10000,
    }
}
