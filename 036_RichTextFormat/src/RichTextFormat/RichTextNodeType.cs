namespace RichTextFormat
{
    /// <summary>
    /// The kind of a tree node, and of what it evaluates to.
    /// </summary>
    public enum RichTextNodeType
    {
        None,
        Text,
        Control,
        Group,
        SpecialCharacter,
        WideChar,
        Picture,
        BinaryDataNode
    }
}
