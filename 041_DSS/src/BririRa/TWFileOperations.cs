/*
 * Carries a dictation session's document through saving, suspending, finishing and cancelling,
 * building on inherited members such as SaveVoiceRecognizedText, VREventOperation and
 * VRTempFolder. DocumentPath names the source document, the working copies are named after its
 * file name inside VRTempFolder, and WavePath is passed on with them. Finished and Cancel first
 * stop a running seek and pause running playback, and Pending pauses playback too. Each then saves
 * or discards the work and calls Clean on the player before handing the files to VREventOperation.
 * Save, Finished, Pending and Cancel catch and log exceptions and report failure through their
 * return values.
 */
namespace BririRa
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Threading;
    using DSS.GUIControlLib;
    using System.Security.Cryptography;
    using System.Management;
    using VRMCommon;

    public class TWFileOperations : FileOperations
    {
        public DSS.GUIControlLib.VoiceRecognitionEventOperation.ExportFormat ExportFormat;
        /// <summary>
        /// Optional; every use below is null-checked, so these operations also run with no player
        /// attached.
        /// </summary>
        TWDictationOperations oDictationOperations;
        TCAudioControl oAudioControl;
        string sDocumentPath;
        string sWavePath;

        public TWDictationOperations CurrentDictationOperations
        {
            get { return oDictationOperations; }
            set { oDictationOperations = value; }
        }

        public TCAudioControl AudioControl
        {
            get { return oAudioControl; }
            set { oAudioControl = value; }
        }

        public string DocumentPath
        {
            get { return sDocumentPath; }
            set { sDocumentPath = value; }
        }

        public string WavePath
        {
            get { return sWavePath; }
            set { sWavePath = value; }
        }

        public string DocumentSavePath
        {
            // Keeps the text after the last backslash, so "C:\Docs\b.rtf" gives VRTempFolder +
            // "b.rtf". With no backslash, LastIndexOf is -1, the +1 makes it 0 and the whole path
            // is used; a null DocumentPath throws.
            get { return VRTempFolder + DocumentPath.Substring(DocumentPath.LastIndexOf("\\") + 1); }
        }
        public string DocumentSavePathWithoutTimeData
        {
            // Same file name with an NTD_ prefix; the exports in SaveInTemporaryFolder read from
            // this file, not from DocumentSavePath.
            get { return VRTempFolder + "NTD_" + DocumentPath.Substring(DocumentPath.LastIndexOf("\\")+1); }
        }

        public bool DialogCancel { get; set; }
        /// <summary>
        /// Succeeds only when the save delegate is set, the working copy is not locked by another
        /// process and the delegate writes it with false as its second argument;
        /// VREventOperation.SaveDocument then gives the result. Any exception is logged and yields
        /// false.
        /// </summary>
        public override bool Save(bool playmode = false)
        {
            try
            {
                if (SaveVoiceRecognizedText != null && !IsFileBeingUsedByAnotherProcess(DocumentSavePath) && SaveVoiceRecognizedText(DocumentSavePath, false))
                {
                    return VREventOperation.SaveDocument(DocumentSavePath);
                }
            }
            catch (Exception objException)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Save", string.Empty, objException);
            }
            return false;
        }

        /// <summary>
        /// Writes the working copy, then exports it to a Document folder under the user's Personal
        /// folder, named after DocumentPath with its extension swapped: "C:\Docs\b.rtf" with DOCX
        /// gives "...\Document\b.docx". The outcome is kept in the inherited blnRTFExportResult,
        /// which is reset to false on entry. Only IOException is caught, so other exceptions reach
        /// the caller.
        /// </summary>
        private bool SaveInTemporaryFolder(VoiceRecognitionEventOperation.ExportFormat format, out string sExportedPath)
        {
            FileInfo fileInfo = null;
            sExportedPath = "";
            blnRTFExportResult = false;

            try
            {
                // Checked before FileInfo and the save path properties are used, since both would
                // throw on a null path.
                if (DocumentPath == null)
                    return false;
                fileInfo = new FileInfo(DocumentPath);
                string sDestinationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO Desktop App\\Document");
                if(!Directory.Exists(sDestinationPath))
                {
                    Directory.CreateDirectory(sDestinationPath);
                }
                // Needed because the export names below are joined to this folder by plain
                // concatenation.
                sDestinationPath += "\\";
                if (SaveVoiceRecognizedText != null)
                {
                    if (IsFileBeingUsedByAnotherProcess(DocumentSavePath))
                    {
                        return false;
                    }
                    // The RTF branch only runs when the text was saved here; DOC, DOCX and TXT
                    // below are attempted when this save succeeded or did not run.
                    if (SaveVoiceRecognizedText(DocumentSavePath, true))
                    {
                        if (format == VoiceRecognitionEventOperation.ExportFormat.RTF)
                        {
                            sExportedPath = sDestinationPath + fileInfo.Name.Replace(fileInfo.Extension, ".rtf");
                            // File.Copy without overwrite fails when the target exists, so an
                            // earlier export is removed first; File.Delete does nothing when the
                            // file is absent.
                            File.Delete(sExportedPath);
                            File.Copy(DocumentSavePathWithoutTimeData, sExportedPath);
                            blnRTFExportResult = true;
                        }
                        else if (format == 0)
                        {
                            blnRTFExportResult = true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                if (format == VoiceRecognitionEventOperation.ExportFormat.DOC)
                {
                    sExportedPath = sDestinationPath + fileInfo.Name.Replace(fileInfo.Extension, ".doc");
                    oDocumentExporter = new VRMExporter.DocExport();
                    // Any earlier export of the same name is deleted before the exporter writes
                    // it.
                    File.Delete(sExportedPath);
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePathWithoutTimeData, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.DOCX)
                {
                    sExportedPath = sDestinationPath + fileInfo.Name.Replace(fileInfo.Extension, ".docx");
                    oDocumentExporter = new VRMExporter.DocXExport();
                    File.Delete(sExportedPath);
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePathWithoutTimeData, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.TXT)
                {
                    sExportedPath = sDestinationPath + fileInfo.Name.Replace(fileInfo.Extension, ".txt");
                    oDocumentExporter = new VRMExporter.TextFileExport();
                    File.Delete(sExportedPath);
                    // Only the text exporter is given the rich text container in addition to the
                    // source file.
                    oDocumentExporter.RichTextContainer = RichTextContainer;
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePathWithoutTimeData, sExportedPath);
                }
            }
            catch (IOException exception)
            {
                VRLog.Output(VRLog.LogType.Error, "TWFileOperations", "SaveInTemporaryFolder", string.Empty, exception);
                blnRTFExportResult = false;
            }

            return blnRTFExportResult;
        }

        /// <summary>
        /// Returns 1 only when both the export and the hand-over to VREventOperation succeed, and 2
        /// otherwise, including on any exception. A dialog closed without OK does not abort the
        /// finish: the format becomes DoNotExport and the remaining steps still run.
        /// </summary>
        public override int Finished(IWin32Window owner = null)
        {
            int iConversionResult = 2;
            try
            {

                if (oDictationOperations != null)
                {
                    PlayerState ePlayerState = oDictationOperations.GetCurrentState();
                    // Stopping the seek and pausing running playback leaves the audio idle before
                    // the files are saved.
                    if (oDictationOperations.IsSeeking())
                    {
                        oDictationOperations.StopSeek();
                    }
                    if (ePlayerState == PlayerState.Running)
                    {
                        oDictationOperations.PausePlayback();
                    }
                }
                VoiceRecognitionEventOperation.ExportFormat fileFormat;
                if (VREventOperation.ShowFinishedDialog(out fileFormat, owner) != DialogResult.OK)
                {
                    fileFormat = VoiceRecognitionEventOperation.ExportFormat.DoNotExport;
                }
                // Tags are set only when an owner is given; without one the current time is the
                // finish time.
                if (owner != null)
                {
                    ((TCWMainWnd)owner).SetVRTagValues(2);
                }
                string exportedPath = "";
                if (SaveInTemporaryFolder(fileFormat, out exportedPath))
                {
                    if (oDictationOperations != null)
                    {
                        oDictationOperations.Clean();
                        // After Clean, the method waits one second before the wave and document
                        // files are passed on.
                        Thread.Sleep(1000);
                    }
                    // Sleep(0) only yields the rest of the thread's time slice.
                    Thread.Sleep(0);
                    // The owner must be a TCWMainWnd. Any other window type throws
                    // InvalidCastException, which is logged and leaves the result at 2.
                    if (VREventOperation.SaveDictationAndDocumentFile(WavePath, DocumentSavePath, exportedPath, owner != null ? ((TCWMainWnd)owner).FinishDateTime : DateTime.Now))
                    {
                        iConversionResult = 1;
                    }
                }
            }
            catch (Exception objException)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Finished", string.Empty, objException);
            }
            return iConversionResult;
        }

        /// <summary>
        /// Suspends the session: it pauses playback, saves the working copy, cleans the player and
        /// lets VREventOperation.SuspendVoiceRecognition decide the result. When the save delegate
        /// is missing or the save fails, PlayStop is called if the pause succeeded, and false is
        /// returned.
        /// </summary>
        public override bool Pending()
        {
            try
            {
                bool bIsPlaybackPaused = false;
                if (oDictationOperations != null)
                {
                    bIsPlaybackPaused = oDictationOperations.PausePlayback();
                }
                if (SaveVoiceRecognizedText == null)
                {
                    if (bIsPlaybackPaused && oDictationOperations != null)
                    {
                        oDictationOperations.PlayStop();
                    }
                    return false;
                }
                if (IsFileBeingUsedByAnotherProcess(DocumentSavePath))
                {
                    return false;
                }
                if (!SaveVoiceRecognizedText(DocumentSavePath, true))
                {
                    if (bIsPlaybackPaused && oDictationOperations != null)
                    {
                        oDictationOperations.PlayStop();
                    }
                    return false;
                }
                if (oDictationOperations != null)
                {
                    bIsPlaybackPaused = false;
                    oDictationOperations.Clean();
                }
                Thread.Sleep(0);
                return VREventOperation.SuspendVoiceRecognition(WavePath, DocumentSavePath);
            }
            catch (Exception objException)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Pending", string.Empty, objException);
            }
            return false;
        }

        /// <summary>
        /// Brings the player to rest as Finished does, then cleans it and calls
        /// VREventOperation.CleanUp without saving anything. isCancelled is set before the cleanup,
        /// so an exception from Clean or CleanUp is logged and true is still returned; only an
        /// exception while stopping or pausing returns false.
        /// </summary>
        public override bool Cancel(IWin32Window owner = null)
        {
            bool isCancelled = false;
            try
            {

                if (oDictationOperations != null)
                {
                    PlayerState ePlayerState = oDictationOperations.GetCurrentState();
                    if (oDictationOperations.IsSeeking())
                    {
                        oDictationOperations.StopSeek();
                    }
                    if (ePlayerState == PlayerState.Running)
                    {
                        oDictationOperations.PausePlayback();
                    }
                }

                isCancelled = true;
                if (oDictationOperations != null)
                {
                    oDictationOperations.Clean();
                    Thread.Sleep(1000);
                }
                VREventOperation.CleanUp();
            }
            catch (Exception objException)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Cancel", string.Empty, objException);
            }
            return isCancelled;
        }
        public void Print()
        {
        }

        public void PrintPreview()
        {
        }
    }
}
