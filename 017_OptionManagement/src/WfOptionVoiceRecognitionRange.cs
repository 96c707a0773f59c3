namespace OptionManagement
{
    /// <summary>
    /// What of a dictation the speech application recognizes (CfgWfVoiceRecognition.uiRange):
    /// all of it, or the part between its first index marks.
    /// </summary>
    public enum WfOptionVoiceRecognitionRange : uint
    {
        ALL = 0,
        SELECTION_AREA = 1,
    }
}
