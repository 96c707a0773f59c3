namespace RichTextFormat
{
    /// <summary>
    /// The first argument of a char modifier.
    /// </summary>
    public enum CharModifierOpCode
    {
        InsertChar,
        DeleteChar
    }
}
