namespace VRELib
{
    /// <summary>
    /// The rich edit messages the editor sends to format its selection.
    /// </summary>
    public enum TexteditorMessages
    {
        EM_GETCHARFORMAT = 0x043A,
        EM_GETPARAFORMAT = 0x043D,
        EM_SETCHARFORMAT = 0x0444,
        EM_SETPARAFORMAT = 0x0447,
    }
}
