namespace OptionManagement
{
    /// <summary>
    /// Encryption format of a folder or a file. A folder's setting is STANDARD or PARTIAL (the
    /// setting's stored value 1 is STANDARD); a file is encrypted in its own format (DSS or DS2)
    /// or, where the folder asks for it, with AES256.
    /// </summary>
    public enum EncryptionFormatType
    {
        None = 0,
        STANDARD = 1,
        PARTIAL = 2,
        AES256 = 3,

        // Other names the callers give these values
        DSS_FORMAT = STANDARD, DS2 = STANDARD,
    }
}
