namespace RichTextFormat
{
    /// <summary>
    /// Stands in the history for a formatting change that the rich text box made itself, so the
    /// history still counts it.
    /// </summary>
    public class NullModifier : Modifier
    {
    }
}
