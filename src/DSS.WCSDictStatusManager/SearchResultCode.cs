namespace DSS.WCSDictStatusManager
{
    /// <summary>
    /// Why a dictation could not be looked up or placed for the wireless communication service's
    /// status; the values are those of the same results in DSS.ResultCode.
    /// </summary>
    public enum SearchResultCode
    {
        PathNameTooLong = (int)DSS.ResultCode.ErrorFilePathLength,
    }
}
