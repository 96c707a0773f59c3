/*
 * Turns each editing command into a call to the inherited edit delegate with the matching
 * EditorOperation value, so whatever handler is attached performs the undo, redo, word selection,
 * capitalizing or merging. Every method checks the delegate for null first, so with no handler
 * attached a command silently does nothing.
 */
using VRMCommon;

namespace VRELib
{
    public class VREditOperations : EditOperations
    {
        public override void Undo()
        {
            if (edit != null)
            {
                edit(EditorOperation.Undo);
            }
        }

        public override void Redo()
        {
            if (edit != null)
            {
                edit(EditorOperation.Redo);
            }
        }

        public void SelectNextWord()
        {
            if (edit != null)
            {
                edit(EditorOperation.SelectNextWord);
            }
        }

        public void SelectPreviousWord()
        {
            if (edit != null)
            {
                edit(EditorOperation.SelectPreviousWord);
            }
        }

        public void CaptilazeWord()
        {
            if (edit != null)
            {
                edit(EditorOperation.Capitalize);
            }
        }

        public void MergeWord()
        {
            if (edit != null)
            {
                edit(EditorOperation.Merge);
            }
        }
    }
}
