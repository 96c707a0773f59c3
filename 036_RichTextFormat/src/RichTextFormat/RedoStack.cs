namespace RichTextFormat
{
    /// <summary>
    /// The redo history: each modifier pushed is taken back, and applied again when it moves back
    /// to the undo stack.
    /// </summary>
    public class RedoStack : ModifierStack
    {
        protected override void Perform(IModifier modifier)
        {
            modifier.Undo();
        }
    }
}
