using System;
using System.IO;
using System.Windows.Forms;
using DSS.GUIControlLib;

namespace VRMCommon
{
    /// <summary>
    /// The file commands of an editor window: save, finish, suspend (pending) and cancel the job.
    /// The window saves its text through OnSave into the temporary folder (VRTempFolder); the job's
    /// files are handed to the program through the voice recognition event operation.
    /// </summary>
    public abstract class FileOperations
    {
        protected Func<string, bool, bool> SaveVoiceRecognizedText;

        /// <summary>
        /// The exporter of the last export, and its result.
        /// </summary>
        protected VRMExporter.DocumentExporter oDocumentExporter;
        protected bool blnRTFExportResult;

        private string sVRTempFolderPath;

        /// <summary>
        /// Saves the editor's text to the given path (the flag: without the time data).
        /// </summary>
        public event Func<string, bool, bool> OnSave
        {
            add { SaveVoiceRecognizedText += value; }
            remove { SaveVoiceRecognizedText -= value; }
        }

        public VoiceRecognitionEventOperation VREventOperation { get; set; }

        /// <summary>
        /// The speech engine of the editor, which saves the dictation (DRA), its index (IDX) and audio.
        /// </summary>
        public VRELib.VRManager VREngine { get; set; }

        /// <summary>
        /// The editor whose text the exports read.
        /// </summary>
        public RichTextBox RichTextContainer { get; set; }

        /// <summary>
        /// The temporary folder of the job's files, ending with a separator; made when it is set.
        /// </summary>
        public string VRTempFolder
        {
            get { return sVRTempFolderPath; }
            set
            {
                sVRTempFolderPath = value;
                if (!string.IsNullOrEmpty(value) && !Directory.Exists(value))
                {
                    Directory.CreateDirectory(value);
                }
            }
        }

        public abstract bool Save(bool playmode = false);

        public abstract int Finished(IWin32Window owner = null);

        public abstract bool Pending();

        public abstract bool Cancel(IWin32Window owner = null);

        /// <summary>
        /// Whether another process (or this one) holds the file open, so that it can't be written.
        /// A file that does not exist is not in use.
        /// </summary>
        protected bool IsFileBeingUsedByAnotherProcess(string sFileName)
        {
            if (!File.Exists(sFileName))
            {
                return false;
            }
            try
            {
                using (File.Open(sFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
            catch (IOException ex)
            {
                VRLog.Output(VRLog.LogType.Error, "FileOperations", "IsFileBeingUsedByAnotherProcess", ex.Message);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the files left in the temporary folder when the window closes; a file still in
        /// use stays.
        /// </summary>
        public void ClearAllTempFiles()
        {
            if (string.IsNullOrEmpty(VRTempFolder) || !Directory.Exists(VRTempFolder))
            {
                return;
            }
            foreach (string sFile in Directory.GetFiles(VRTempFolder))
            {
                try
                {
                    File.Delete(sFile);
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "FileOperations", "ClearAllTempFiles", ex.Message);
                }
            }
        }
    }
}
