namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the reasons the file operation gives when it refuses a file.
    /// </summary>
    public static class ReasonCode
    {
        public const int INVALID_PASSWORD = 932000;
        public const int COMMON_ERROR_TITLE = 932001;
    }
}
