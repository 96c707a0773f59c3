using System;
using System.Collections.Generic;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 同期メソッド呼び出し異常終了通知イベント引数クラス
    /// </summary>
    public class SyncCommandErrorEventArgs: EventArgs
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        internal ResultCode resultCode;

        /// <summary>
        /// エラー情報(音声メモ)
        /// </summary>
        internal List<ERROR_DICTATION> errorDictaions;

        /// <summary>
        /// エラー情報(付属ファイル)
        /// </summary>
        internal List<ERROR_DOCUMENT> errorDocuments;

        /// <summary>
        ///  処理結果を取得する
        /// </summary>
        public ResultCode ResultCode { get { return this.resultCode; } }

        /// <summary>
        /// エラー情報(音声メモ)を取得する
        /// </summary>
        public List<ERROR_DICTATION> ErrorDictaions { get { return this.errorDictaions; } }

        /// <summary>
        /// エラー情報(付属ファイル)を取得する
        /// </summary>
        public List<ERROR_DOCUMENT> ErrorDocuments { get { return this.errorDocuments; } }
    }
}
