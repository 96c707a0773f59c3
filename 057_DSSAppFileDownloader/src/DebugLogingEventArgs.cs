/*
 * Carries one read-only flag that tells event handlers whether debug log output is wanted. The
 * flag is fixed when the object is built and cannot be changed afterwards.
 */
using System;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// デバッグログ表示
    /// </summary>
    public class DebugLogingEventArgs : EventArgs
    {
        private bool isOutputDebugLog;     //ログを表示するかどうかを示すフラグ

        /// <summary>
        /// ログ出力したいかどうか
        /// </summary>
        public bool IsOutputDebugLog
        {
            get { return this.isOutputDebugLog; }
        }

        /// <summary>
        /// ログ出力するかどうかを受け取る
        /// </summary>
        /// <param name="isOutputDebugLog">ログ出力するかどうか</param>
        public DebugLogingEventArgs(bool isOutputDebugLog)
        {
            this.isOutputDebugLog = isOutputDebugLog;
        }
    }
}
