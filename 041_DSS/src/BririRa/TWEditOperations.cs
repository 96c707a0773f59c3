/*
 * Forwards undo, redo and find requests to the inherited edit delegate as editor operations, and
 * does nothing when no delegate is assigned.
 */
namespace BririRa
{
    using System.Windows.Forms;

    public class TWEditOperations : VRMCommon.EditOperations
    {
        public override void Undo()
        {
            if (edit != null)
            {
                edit(VRMCommon.EditorOperation.Undo);
            }
        }

        public override void Redo()
        {
            if (edit != null)
            {
                edit(VRMCommon.EditorOperation.Redo);
            }
        }

        /// <summary>
        /// Unlike Undo and Redo this is not an override, so it is reachable only through this type.
        /// </summary>
        public void Find()
        {
            if (edit != null)
            {
                edit(VRMCommon.EditorOperation.Find);
            }
        }

    }
}
