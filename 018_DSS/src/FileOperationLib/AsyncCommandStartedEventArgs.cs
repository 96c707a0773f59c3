using System;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// コマンド開始通知イベント引数クラス
    /// </summary>
    public class AsyncCommandStartedEventArgs: EventArgs
    {
        /// <summary>
        /// 実行された非同期コマンドの種別
        /// </summary>
        internal AsyncCommand commandKind;

        /// <summary>
        ///  実行された非同期コマンドの種別を取得する
        /// </summary>
        public AsyncCommand CommandKind { get { return this.commandKind; } }
    }
}
