namespace DSS.UtilityLib
{
    /// <summary>
    /// One dictation of the background speech recognition list.
    /// </summary>
    public class VoiceRecognitionItem
    {
        public string dictationPath;

        public VoiceRecognitionItem(string dictationPath)
        {
            this.dictationPath = dictationPath;
        }
    }
}
