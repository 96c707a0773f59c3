using System;
using System.Collections.Generic;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 取込対象選択要求通知イベント引数クラス
    /// </summary>
    public class RequestDownloadSelectionEventArgs: EventArgs
    {
        /// <summary>
        /// 選択一覧
        /// </summary>
        internal List<DictationSelect> selectList = new List<DictationSelect>();

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        internal bool cancel;

        /// <summary>
        /// 選択一覧を取得する
        /// </summary>
        public List<DictationSelect> Selection { get { return this.selectList; } }

        /// <summary>
        /// キャンセルフラグを設定/取得する
        /// </summary>
        public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
    }
}
