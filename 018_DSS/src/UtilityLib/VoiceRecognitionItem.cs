namespace DSS.UtilityLib
{
    /// <summary>
    /// One dictation of the background speech recognition list.
    /// </summary>
    public class VoiceRecognitionItem
    {
        public string dictationPath;
        public int objectID;
        public int priority;
        public string author;
        public string filename;

        public VoiceRecognitionItem(string dictationPath)
        {
            this.dictationPath = dictationPath;
        }
    }
}
