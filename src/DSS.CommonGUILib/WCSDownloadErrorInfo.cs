namespace DSS.CommonGUILib
{
    /// <summary>
    /// A dictation that a wireless download could not take, and why.
    /// </summary>
    public class WCSDownloadErrorInfo
    {
        private readonly string fileName;
        private readonly string message;

        public WCSDownloadErrorInfo(string fileName, string message)
        {
            this.fileName = fileName;
            this.message = message;
        }

        public string FileName
        {
            get { return fileName; }
        }

        public string Message
        {
            get { return message; }
        }
    }
}
