/*
 * Reports a folder's item lists to handlers: the folder plus lists of dictations, documents, logs
 * and speech recognition files. The library fills the internal fields and handlers get read-only
 * properties. The lists are returned as they are, so a handler can still change their contents.
 */
using System;
using System.Collections.Generic;

using DSS.DictationLib;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 音声メモ一覧変更通知イベント引数クラス
    /// </summary>
    public class ItemStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 音声メモ一覧のフォルダ情報
        /// </summary>
        internal FolderReference targetFolder;

        /// <summary>
        ///  音声ファイル一覧
        /// </summary>
        internal List<DictationReference> dictationList;

        /// <summary>
        ///  管理ファイル一覧
        /// </summary>
        internal List<DocumentReference> documentList;

        /// <summary>
        ///  リソース一覧
        /// </summary>
        internal List<LogReference> logList;

        /// <summary>
        /// 音声認識ファイル
        /// </summary>
        internal List<SRReference> speechRecognitionList;

        /// <summary>
        ///  音声メモ一覧のフォルダ情報を取得する
        /// </summary>
        public FolderReference TargetFolder { get { return this.targetFolder; } }
        /// <summary>
        /// Each getter returns null if the library left that list unset.
        /// </summary>
        public List<DictationReference> DictationList { get { return this.dictationList; } }
        public List<DocumentReference> DocumentList { get { return this.documentList; } }
        public List<LogReference> LogList { get { return this.logList; } }
        public List<SRReference> SpeechRecognitionList { get { return this.speechRecognitionList; } }
    }
}
