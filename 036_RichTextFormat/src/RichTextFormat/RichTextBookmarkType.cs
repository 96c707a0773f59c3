namespace RichTextFormat
{
    /// <summary>
    /// A bookmark group is either the start ({\*\bkmkstart name}) or the end ({\*\bkmkend name}).
    /// </summary>
    public enum RichTextBookmarkType
    {
        Start,
        End,

        // Names VRMCommon's document objects give the bookmarks' ends
        BK_START = Start, BK_END = End,
    }
}
