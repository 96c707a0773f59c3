namespace DSS.WCSCommunicator
{
    /// <summary>
    /// WCSの結果
    /// </summary>
    public enum WCSResult : uint
    {
        /// <summary>
        /// 成功
        /// </summary>
        SUCCESS = 0,

        /// <summary>
        /// エラーフラグ(判定用)
        /// </summary>
        __WCS_ERROR_FLAG__ = 0x80000000,

        /// <summary>
        /// データ通信エラー
        /// </summary>
        ERROR_CONNECTION = (__WCS_ERROR_FLAG__ | 0x00001000),

        /// <summary>
        /// ファイルエラー
        /// </summary>
        ERROR_NOFILE = (__WCS_ERROR_FLAG__ | 0x00002000),

        /// <summary>
        /// 予期せぬエラー
        /// </summary>
        ERROR_INTERNAL = (__WCS_ERROR_FLAG__ | 0x00009999)
    }

    /// <summary>
    /// WCSの結果判定
    /// </summary>
    public class WCSErrorCheck
    {
        /// <summary>
        /// 成功したか判定する。
        /// </summary>
        /// <param name="result">WCSResult</param>
        /// <returns>true:成功, false:失敗</returns>
        public static bool SUCCEEDED(WCSResult result)
        {
            // Any value without the top bit counts as success, not only SUCCESS itself. For
            // example, 0x1000 on its own would pass.
            return !((result & WCSResult.__WCS_ERROR_FLAG__) != 0);
        }

        /// <summary>
        /// 失敗したか判定する。
        /// </summary>
        /// <param name="result">WCSResult</param>
        /// <returns>true:失敗, false:成功</returns>
        public static bool FAILED(WCSResult result)
        {
            return !SUCCEEDED(result);
        }
    }
}
