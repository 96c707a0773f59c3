namespace RichTextFormat
{
    /// <summary>
    /// One change to a document. Apply carries it out with the Arguments set by the document, Undo
    /// takes it back. Flags is 2 for the members of an operation sequence, which undo and redo
    /// together.
    /// </summary>
    public interface IModifier
    {
        object[] Arguments { get; set; }

        ModifierType Type { get; }

        int Flags { get; set; }

        bool Apply();

        bool Undo();
    }
}
