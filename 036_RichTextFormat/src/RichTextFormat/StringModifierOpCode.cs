namespace RichTextFormat
{
    /// <summary>
    /// The first argument of a string modifier.
    /// </summary>
    public enum StringModifierOpCode
    {
        InsertString,
        DeleteString
    }
}
