namespace DSS.App.FileDownloader
{
    /// <summary>
    /// デバッグログを出力中かどうか通知する時に使用する引数クラス
    /// </summary>
    public class DebugLogingEventArgs : System.EventArgs
    {
        #region Fields

        /// <summary>
        /// デバッグログを出力中フラグ
        /// </summary>
        private bool isOutputDebugLog;

        #endregion

        #region Properties

        /// <summary>
        /// デバッグログを出力中かどうかを取得する。
        /// </summary>
        public bool IsOutputDebugLog
        {
            get { return this.isOutputDebugLog; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// <see cref="DebugLogingEventArgs"/> クラスの新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="isOutputDebugLog"> デバッグログを出力中かどうか </param>
        public DebugLogingEventArgs(bool isOutputDebugLog)
        {
            // The value is fixed at construction with no setter, so all handlers of a single
            // notification read the same debug-logging state.
            this.isOutputDebugLog = isOutputDebugLog;
        }

        #endregion
    }
}
