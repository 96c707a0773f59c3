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
        NonVRText,

        // Names VRMCommon's document objects give the tokens, and the white space token
        tkn_Text = Text, tkn_Whitespace = 2,
    }
}
