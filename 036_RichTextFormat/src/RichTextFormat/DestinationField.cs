/*
 * Contract for reading a field from one document and merging it into another.
 */
namespace RichTextFormat
{
    public abstract class DestinationField
    {
        public abstract void ExtractFrom(RichTextDocument document);
        public abstract void MergeTo(RichTextDocument document);
    }
}
