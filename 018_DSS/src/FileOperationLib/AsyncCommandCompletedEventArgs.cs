using System;
using System.Collections.Generic;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// コマンド終了通知イベント引数クラス
    /// </summary>
    public class AsyncCommandCompletedEventArgs: EventArgs
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        internal ResultCode resultCode;

        /// <summary>
        /// 実行された非同期コマンドの種別
        /// </summary>
        internal AsyncCommand commandKind;

        /// <summary>
        /// エラー情報(音声メモ)
        /// </summary>
        internal List<ERROR_DICTATION> errorDictaions;

        /// <summary>
        /// エラー情報(付属ファイル)
        /// </summary>
        internal List<ERROR_DOCUMENT> errorDocuments;

        /// <summary>
        /// エラー情報(リソースファイル)
        /// </summary>
        internal List<ERROR_LOG> errorLogs;

        /// <summary>
        ///  処理結果を取得する
        /// </summary>
        public ResultCode ResultCode { get { return this.resultCode; } }

        /// <summary>
        ///  実行された非同期コマンドの種別を取得する
        /// </summary>
        public AsyncCommand CommandKind { get { return this.commandKind; } }

        /// <summary>
        /// エラー情報(音声メモ)を取得する
        /// </summary>
        public List<ERROR_DICTATION> ErrorDictaions { get { return this.errorDictaions; } }

        /// <summary>
        /// エラー情報(付属ファイル)を取得する
        /// </summary>
        public List<ERROR_DOCUMENT> ErrorDocuments { get { return this.errorDocuments; } }

        /// <summary>
        /// エラー情報(リソースファイル)を取得する
        /// </summary>
        public List<ERROR_LOG> ErrorLogs { get { return this.errorLogs; } }
    }
}
