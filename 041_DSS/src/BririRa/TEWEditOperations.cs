/*
 * Forwards undo, redo and find requests to the handler assigned to the inherited edit delegate,
 * and does nothing while no handler is set.
 */
using DSS.GUIControlLib;
using VRMCommon;

namespace BririRa
{
    public class TEWEditOperations : VRMCommon.EditOperations
    {
        public override void Undo()
        {
            if (edit != null)
                edit(EditorOperation.Undo);
        }

        public override void Redo()
        {
            if (edit != null)
                edit(EditorOperation.Redo);
        }
        public void Find()
        {
            if (edit != null)
                edit(EditorOperation.Find);
        }
    }
}
