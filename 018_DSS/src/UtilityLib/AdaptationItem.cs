namespace DSS.UtilityLib
{
    /// <summary>
    /// One dictation of the speech adaptation list: its audio, the document that was corrected from
    /// its recognition, its author (whose speech profile is adapted), how far it is adapted, the
    /// folder it lies in and the random folder name that identifies it in the list.
    /// </summary>
    public class AdaptationItem
    {
        public string dictationPath;
        public string accDocument;
        public string author;
        public int adaptationStatus;
        public string folder;
        public string randomFolder;

        public AdaptationItem(string dictationPath, string accDocument, string author, int adaptationStatus, string folder, string randomFolder)
        {
            this.dictationPath = dictationPath;
            this.accDocument = accDocument;
            this.author = author;
            this.adaptationStatus = adaptationStatus;
            this.folder = folder;
            this.randomFolder = randomFolder;
        }
    }
}
