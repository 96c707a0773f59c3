namespace RichTextFormat
{
    /// <summary>
    /// The kinds of change a document records for undo and redo; RichTextDocument.CreateModifier
    /// makes the modifier for each kind it carries out.
    /// </summary>
    public enum ModifierType
    {
        FormatBold,
        FormatItalic,
        FormatUnderline,
        ManipulateChar,
        ManipulateStrings,
        InsertNode,
        FontChange,
        HorizontalAlignment,
        Bullet,
        Null
    }
}
