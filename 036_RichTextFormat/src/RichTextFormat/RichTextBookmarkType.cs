namespace RichTextFormat
{
    /// <summary>
    /// A bookmark group is either the start ({\*\bkmkstart name}) or the end ({\*\bkmkend name}).
    /// </summary>
    public enum RichTextBookmarkType
    {
        Start,
        End
    }
}
