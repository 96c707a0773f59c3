namespace RichTextFormat
{
    /// <summary>
    /// Result of the document and builder operations. OKAY is the name some callers test success
    /// under.
    /// </summary>
    public enum ResultCode
    {
        Success,
        OKAY = Success,
        ErrUnknown,
        ErrFileNotFound,
        ErrInvalidDocumentObject,
        ErrNoPlaybackData,
        ErrFormatStringNull
    }
}
