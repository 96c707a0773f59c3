namespace DSS.DSSLogger.Diagnosis
{
    /// <summary>
    ///     管理モード
    /// </summary>
    public enum R5ManagementMode
    {
        /// <summary>
        ///     個人管理
        /// </summary>
        R5_INDIVIDUAL = 0x00,

        /// <summary>
        ///     全員管理
        /// </summary>
        R5_ALLUSERS = 0x01,

        /// <summary>
        ///     RepositoryServerあり
        /// </summary>
        R5_REPOSITORY = 0x0a,

        /// <summary>
        ///     エラー
        /// </summary>
        R5_INVALID = -1
    }
}
