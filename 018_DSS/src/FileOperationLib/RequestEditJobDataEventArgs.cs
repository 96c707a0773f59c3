using System;

using DSS.DictationLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 登録情報編集要求通知イベント引数クラス
    /// </summary>
    public class RequestEditJobDataEventArgs: EventArgs
    {
        /// <summary>
        /// 音声メモ
        /// </summary>
        internal DictationReference dictation;

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        internal bool cancel;

        /// <summary>
        /// 音声メモを取得する
        /// </summary>
        public DictationReference Dictation { get { return this.dictation; } }

        /// <summary>
        /// キャンセルフラグを設定/取得する
        /// </summary>
        public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
    }
}
