using System;
using System.Collections;
using System.Collections.Generic;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 進捗通知イベント引数クラス
    /// </summary>
    public class UpdateProgressEventArgs: EventArgs
    {
        /// <summary>
        /// 進捗量
        /// </summary>
        internal long progress;

        /// <summary>
        /// 待ちタイムアウト
        /// </summary>
        internal bool waitTimeout = false;

        /// <summary>
        /// メッセージ一覧
        /// </summary>
        internal Queue<String> message = new Queue<String>();

        /// <summary>
        /// 残量
        /// </summary>
        internal long remainingValue;

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        internal bool cancel;

        /// <summary>
        /// 進捗量を取得する
        /// </summary>
        public long Progress { get { return this.progress; } }

        /// <summary>
        /// 待ちタイムアウトを取得する
        /// </summary>
        public bool WaitTimeout { get { return this.waitTimeout; } }

        /// <summary>
        /// メッセージ一覧を取得する
        /// </summary>
        public Queue<String> Message { get { return this.message; } }

        /// <summary>
        /// 残量を取得する
        /// </summary>
        public long RemainingValue { get { return this.remainingValue; } }

        /// <summary>
        /// キャンセルフラグを設定/取得する
        /// </summary>
        public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
    }
}
