namespace DSS.UtilityLib
{
    /// <summary>
    /// Results of the utility functions.
    /// </summary>
    public static class Def
    {
        public const ResultCode ERR_NONE = ResultCode.Success;
        public const ResultCode E_PARAM = ResultCode.ErrorInvalidArgument;
    }
}
