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
        ErrFormatStringNull,

        // Names VRMCommon's document objects give success, and the failure to write the document
        RTFCode_OK = Success, RTFCode_File_Write_Failed = 6,
    }
}
