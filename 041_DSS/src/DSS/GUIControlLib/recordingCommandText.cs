using System.Collections.Generic;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 音声を再生している時のコマンド
    /// </summary>
    public class RecordingCommands
    {
        /// <summary>Undo function.</summary>
        GeneralCommand undo;
        /// <summary>Redo function.</summary>
        GeneralCommand redo;
        /// <summary>Move to the index mark after the current position.</summary>
        GeneralCommand nextIndexMark;
        /// <summary>Insert an index mark at the current position.</summary>
        GeneralCommand insertIndexMark;
        /// <summary>Delete an index mark at the current position.</summary>
        GeneralCommand deleteIndexMark;
        /// <summary>Return to the index mark before the current position.</summary>
        GeneralCommand previousIndexMark;
        /// <summary>Move to the verbal comment after the current position.</summary>
        GeneralCommand nextVerbalComment;
        /// <summary>Return to the verbal comment before the current position.</summary>
        GeneralCommand previousVerbalComment;
        /// <summary>Switch dictation mode and instruction/comment mode.</summary>
        GeneralCommand dictationInstructionCommentMode;
        /// <summary>Jump to the top of audio.</summary>
        GeneralCommand jumpToTop;
        /// <summary>Jump to the end of audio.</summary>
        GeneralCommand jumpToEnd;
        /// <summary>Jump to the previous point of audio.</summary>
        GeneralCommand movePreviousPoint;
        /// <summary>Jump to the next point of audio.</summary>
        GeneralCommand moveNextPoint;
        /// <summary>Change a name of index mark at the current position.</summary>
        GeneralCommand changeIndexMark;
        /// <summary>Change dictation file saving folder of audio cursor type.</summary>
        GeneralCommand hotkeyChangeSavingFolder;
        /// <summary>Server transmission of dictation file.</summary>
        GeneralCommand hotkeySendDictation;
        /// <summary>Delete instruction / comment file.</summary>
        GeneralCommand deleteInstructionComment;
        /// <summary>Move to pending folder of dictation file.</summary>
        GeneralCommand pendingDictation;
        /// <summary>Move to done folder of dictation file.</summary>
        GeneralCommand finishDictation;
        /// <summary>Move to finished folder of dictation file.</summary>
        GeneralCommand finishTranscription;
        /// <summary>Make a new dictation file (verification check is made).</summary>
        ReturnCommand newDictation;
        /// <summary>Dictation file editing (verification check is made).</summary>
        ReturnCommand editDictation;
        /// <summary>start/stop Noise-Cancellation.</summary>
        GeneralCommand hotkeyNoiseCancellation;

        /// <summary>
        /// Constructor
        /// </summary>
        public RecordingCommands()
        {
            // Every command starts unset, so a caller has to check for null before invoking one.
            // movePreviousPoint and moveNextPoint are not listed here and stay null only through
            // field defaults.
            undo = null;
            redo = null;
            nextIndexMark = null;
            insertIndexMark = null;
            deleteIndexMark = null;
            previousIndexMark = null;
            nextVerbalComment = null;
            previousVerbalComment = null;
            dictationInstructionCommentMode = null;
            jumpToTop = null;
            jumpToEnd = null;
            changeIndexMark = null;
            hotkeyChangeSavingFolder = null;
            hotkeySendDictation = null;
            deleteInstructionComment = null;
            pendingDictation = null;
            finishDictation = null;
            finishTranscription = null;
            newDictation = null;
            editDictation = null;
            hotkeyNoiseCancellation = null;
        }
        #region property

        /// <summary>Undo function.</summary>
        public GeneralCommand Undo
        {
            // Assigning null clears the binding. Assigning a new delegate replaces the old one
            // rather than combining with it, so only the last handler set is run.
            get { return undo; }
            set { undo = value; }
        }

        /// <summary>Redo function.</summary>
        public GeneralCommand Redo
        {
            get { return redo; }
            set { redo = value; }
        }

        /// <summary>Move to the index mark after the current position.</summary>
        public GeneralCommand NextIndexMark
        {
            get { return nextIndexMark; }
            set { nextIndexMark = value; }
        }

        /// <summary>Insert an index mark at the current position.</summary>
        public GeneralCommand InsertIndexMark
        {
            get { return insertIndexMark; }
            set { insertIndexMark = value; }
        }

        /// <summary>Delete an index mark at the current position.</summary>
        public GeneralCommand DeleteIndexMark
        {
            get { return deleteIndexMark; }
            set { deleteIndexMark = value; }
        }

        /// <summary>Return to the index mark before the current position.</summary>
        public GeneralCommand PreviousIndexMark
        {
            get { return previousIndexMark; }
            set { previousIndexMark = value; }
        }

        /// <summary>Move to the verbal comment after the current position.</summary>
        public GeneralCommand NextVerbalComment
        {
            get { return nextVerbalComment; }
            set { nextVerbalComment = value; }
        }

        /// <summary>Return to the verbal comment before the current position.</summary>
        public GeneralCommand PreviousVerbalComment
        {
            get { return previousVerbalComment; }
            set { previousVerbalComment = value; }
        }

        /// <summary>Switch dictation mode and instruction/comment mode.</summary>
        public GeneralCommand DictationInstructionCommentMode
        {
            get { return dictationInstructionCommentMode; }
            set { dictationInstructionCommentMode = value; }
        }

        /// <summary>Jump to the top of audio.</summary>
        public GeneralCommand JumpToTop
        {
            get { return jumpToTop; }
            set { jumpToTop = value; }
        }

        /// <summary>Jump to the end of audio.</summary>
        public GeneralCommand JumpToEnd
        {
            get { return jumpToEnd; }
            set { jumpToEnd = value; }
        }

        /// <summary>Change a name of index mark at the current position.</summary>
        public GeneralCommand ChangeIndexMark
        {
            get { return changeIndexMark; }
            set { changeIndexMark = value; }
        }

        /// <summary>Change dictation file saving folder of audio cursor type.</summary>
        public GeneralCommand HotkeyChangeSavingFolder
        {
            // The command only carries out the folder change; which folder is chosen and how it is
            // chosen are left to the assigned delegate.
            get { return hotkeyChangeSavingFolder; }
            set { hotkeyChangeSavingFolder = value; }
        }

        /// <summary>Server transmission of dictation file.</summary>
        public GeneralCommand HotkeySendDictation
        {
            // Sending is whatever the assigned delegate does. Nothing here checks whether a
            // dictation is open before it is invoked.
            get { return hotkeySendDictation; }
            set { hotkeySendDictation = value; }
        }

        /// <summary>Delete instruction / comment file.</summary>
        public GeneralCommand DeleteInstructionComment
        {
            get { return deleteInstructionComment; }
            set { deleteInstructionComment = value; }
        }

        /// <summary>Move to pending folder of dictation file.</summary>
        public GeneralCommand PendingDictation
        {
            get { return pendingDictation; }
            set { pendingDictation = value; }
        }

        /// <summary>Move to done folder of dictation file.</summary>
        public GeneralCommand FinishDictation
        {
            get { return finishDictation; }
            set { finishDictation = value; }
        }

        /// <summary>Move to finished folder of dictation file.</summary>
        public GeneralCommand FinishTranscription
        {
            get { return finishTranscription; }
            set { finishTranscription = value; }
        }

        /// <summary>Make a new dictation file (verification check is made).</summary>
        public ReturnCommand NewDictation
        {
            // Reading this while unset returns null, and invoking a null delegate throws
            // NullReferenceException, so test it or call it with ?.Invoke().
            get { return newDictation; }
            set { newDictation = value; }
        }

        /// <summary>Dictation file editing (verification check is made).</summary>
        public ReturnCommand EditDictation
        {
            get { return editDictation; }
            set { editDictation = value; }
        }

        /// <summary>start/stop Noise-Cancellation.</summary>
        public GeneralCommand HotkeyNoiseCancellation
        {
            get { return hotkeyNoiseCancellation; }
            set { hotkeyNoiseCancellation = value; }
        }

        /// <summary>Jump to the previous point of audio.</summary>
        public GeneralCommand MovePreviousPoint
        {
            // This property and MoveNextPoint sit outside the constructor's list but behave the
            // same way: null until assigned.
            get { return movePreviousPoint; }
            set { movePreviousPoint = value; }
        }

        /// <summary>Jump to the next point of audio.</summary>
        public GeneralCommand MoveNextPoint
        {
            get { return moveNextPoint; }
            set { moveNextPoint = value; }
        }
        #endregion

        #region delegate

        /// <summary>
        /// All commands take no arguments, so any state they act on, such as the current audio
        /// position, must be captured by the method or lambda assigned to them.
        /// </summary>
        public delegate void GeneralCommand();
        /// <summary>
        /// No property in this class is of this type; it is declared alongside the other command
        /// signatures.
        /// </summary>
        public delegate bool IsNewDictationCommand();
        /// <summary>
        /// A ReturnCommand reports a result where a GeneralCommand does not. NewDictation and
        /// EditDictation use it so the caller can tell whether the verification check let the
        /// action go ahead.
        /// </summary>
        public delegate bool ReturnCommand();

        #endregion
    }

    /// <summary>
    /// Pairs a key combination with the text shown for it. The two values are set independently, so
    /// nothing keeps KeyName in step with KeysList.
    /// </summary>
    public class KeyAndString
    {
        /// <summary>
        /// Null until assigned. Users of this class must allow for a null or empty list as well as
        /// one with several keys, such as a modifier plus a key.
        /// </summary>
        List<Keys> keysList;
        string keyName;

        public List<Keys> KeysList
        {
            // Returns the stored list itself, so changes a caller makes through it are seen by
            // every other holder of this object.
            get { return keysList; }
            set { keysList = value; }
        }

        public string KeyName
        {
            // Null until assigned. It is display text only and is not checked against KeysList.
            get { return keyName; }
            set { keyName = value; }
        }
    }
}
