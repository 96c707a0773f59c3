using DSS.FileOperationLib;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// One dictation offered in the download selection dialog.
    /// </summary>
    public class ItemSelect
    {
        /// <summary>The recorder folder it lies in.</summary>
        public FolderType FolderType { get; set; }
        public string FileName { get; set; }
        /// <summary>Its length in milliseconds.</summary>
        public int RecordingTime { get; set; }
        /// <summary>Whether it is to be downloaded.</summary>
        public bool Select { get; set; }
    }
}
