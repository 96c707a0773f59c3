namespace DNSIDX
{
    /// <summary>
    /// A playback token is recognized text with audio (VRText, which the RTF builder reads as
    /// Text) or text without audio (NonVRText).
    /// </summary>
    public enum IDXPlaybackTokenType
    {
        Text,
        VRText = Text,
        NonVRText
    }
}
