using System;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// The edit dialog asks its owner to open the dictation it shows, for playback.
    /// </summary>
    public class OpenDictationEventArgs : EventArgs
    {
        private readonly string filePath;

        public OpenDictationEventArgs(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// The dictation to open.
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
        }
    }
}
