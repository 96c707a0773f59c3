namespace DSS.UtilityLib
{
    /// <summary>
    /// A word to add to the vocabulary of an author's speech profile: how it is written and, where
    /// it is said otherwise, how it is spoken.
    /// </summary>
    public class vocAdaptWord
    {
        public string author;
        public string writtenForm;
        public string spokenForm;

        public vocAdaptWord(string author, string writtenForm, string spokenForm)
        {
            this.author = author;
            this.writtenForm = writtenForm;
            this.spokenForm = spokenForm;
        }
    }
}
