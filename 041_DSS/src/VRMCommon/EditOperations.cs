using System;

namespace VRMCommon
{
    /// <summary>
    /// The edit menu's commands of an editor window. Each command is handed to the window's handler
    /// (OnEdit), which does it on its text.
    /// </summary>
    public abstract class EditOperations
    {
        protected Func<EditorOperation, bool> edit;

        public event Func<EditorOperation, bool> OnEdit
        {
            add { edit += value; }
            remove { edit -= value; }
        }

        public abstract void Undo();

        public abstract void Redo();
    }
}
