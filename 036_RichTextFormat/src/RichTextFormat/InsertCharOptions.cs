namespace RichTextFormat
{
    /// <summary>
    /// How a character is inserted by the char modifier.
    /// </summary>
    public enum InsertCharOptions
    {
        Default,
        NoBoundaryChecking
    }
}
