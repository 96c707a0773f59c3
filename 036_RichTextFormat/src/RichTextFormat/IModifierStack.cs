namespace RichTextFormat
{
    /// <summary>
    /// The history of a document. Pushing a modifier onto the undo stack applies it; pushing one
    /// onto the redo stack takes it back. Pop and Peek return null on an empty stack.
    /// </summary>
    public interface IModifierStack
    {
        bool Enable { get; set; }

        void Push(IModifier modifier);

        IModifier Pop();

        IModifier Peek();

        bool IsEmpty();

        void BeginOpSequence();

        void EndOpSequence();
    }
}
