namespace RichTextFormat
{
    /// <summary>
    /// Which way a search walks the sibling nodes.
    /// </summary>
    public enum SearchDirection
    {
        Forward,
        Backward
    }
}
