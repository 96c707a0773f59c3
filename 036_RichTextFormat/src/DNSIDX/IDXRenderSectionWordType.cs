namespace DNSIDX
{
    /// <summary>
    /// What one entry of the render section stands for: NOSPEECH text, a recognized word (REF), or
    /// a space, new line, new paragraph or tab mark.
    /// </summary>
    public enum IDXRenderSectionWordType
    {
        NormalText,
        VRText,
        WhiteSpace,
        NewLine,
        NewParagraph,
        TAB
    }
}
