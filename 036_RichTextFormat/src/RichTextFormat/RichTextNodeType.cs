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
        BinaryDataNode,

        // Name VRMCommon's document objects give the text node
        NODE_TEXT = Text,
    }
}
