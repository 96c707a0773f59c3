/*
 * Carries one dictation's progress and error details as public fields that any code can set.
 */
using System;

using DSS.DictationLib;
using DSS.UtilityLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 音声メモ進捗通知イベント引数クラス
    /// </summary>
    public class ItemProgressChangedEventArgs : EventArgs
    {
        public String dictationName = "";
        public DictationReference dictation = null;
        public WorkItemProperties workitem = null;
        public int progressMode = 0;
        public int progress = 0;
        public int errorCode = 0;
        public String errorInDetail = "";
        /// <summary>
        /// The initializer runs when the object is constructed, so endDateTime holds the creation
        /// time until it is overwritten.
        /// </summary>
        public DateTime endDateTime = DateTime.Now;
        public VoiceRecognitionItem vrItem = null;
    }
}
