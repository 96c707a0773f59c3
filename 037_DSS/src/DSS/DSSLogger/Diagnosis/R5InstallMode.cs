namespace DSS.DSSLogger.Diagnosis
{
    /// <summary>
    ///     インストール形態
    /// </summary>
    public enum R5InstallMode
    {
        /// <summary>
        ///     個別版
        /// </summary>
        R5_STANDALONE = 0x00,

        /// <summary>
        ///     一般版
        /// </summary>
        R5_WORKGROUP = 0x01,

        /// <summary>
        ///     エラー
        /// </summary>
        R5_INVALID = -1
    }
}
