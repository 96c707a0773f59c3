/*
 * Pairs a NotifyFolder with a dictation reference. Both are set once by the constructor and are
 * only readable afterwards.
 */
namespace Notification
{
    /// <summary>
    /// NotifyDictation
    /// 未作成による更新通知である場合、ディクテーションの情報はここに入る
    /// </summary>
    class NotifyDictation
    {
        /// <summary>
        /// Neither field is reassigned after construction. Null arguments are stored as given and
        /// returned unchanged by the properties.
        /// </summary>
        private NotifyFolder folder = null;
        private DSS.DictationLib.DictationReference dictation = null;


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="folder">NotifyFolder</param>
        /// <param name="dictation">DictationReference</param>
        internal NotifyDictation(NotifyFolder folder, DSS.DictationLib.DictationReference dictation)
        {
            this.folder = folder;
            this.dictation = dictation;
        }


        /// <summary>
        /// NotifyFolder
        /// </summary>
        internal NotifyFolder Folder
        {
            get { return this.folder; }
        }


        /// <summary>
        /// DictationReference
        /// </summary>
        internal DSS.DictationLib.DictationReference Dictation
        {
            get { return this.dictation; }
        }
    }
}
