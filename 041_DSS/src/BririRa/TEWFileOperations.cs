/*
 * Saves dictated text and exports the finished document through hooks supplied by the base class.
 * Save writes the recognized text to a temp-folder copy of the document and then stores it via
 * VREventOperation. Finished asks for an export format, writes and exports the document into a
 * Document folder under the user's Personal folder, then passes the wave, saved and exported paths
 * on together. DocumentPath must be set before either save path property is read, or reading them
 * throws.
 */
using DSS.GUIControlLib;
using System;
using System.IO;
using System.Windows.Forms;

namespace BririRa
{
    public class TEWFileOperations : VRMCommon.FileOperations
    {
        public VoiceRecognitionEventOperation.ExportFormat ExportFormat;
        private string sDocumentPath;
        private string sWavePath;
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
            // Appends the part after the last backslash to VRTempFolder, so "C:\a\b.doc" gives
            // VRTempFolder + "b.doc"; with no backslash, LastIndexOf gives -1, +1 gives 0, and the
            // whole path is appended.
            get { return VRTempFolder + DocumentPath.Substring(DocumentPath.LastIndexOf("\\") + 1); }
        }
        public string DocumentSavePathWithoutTimeData
        {
            // The same name with an "NTD_" prefix; all exports read from this file, not from
            // DocumentSavePath.
            get { return VRTempFolder + "NTD_" + DocumentPath.Substring(DocumentPath.LastIndexOf("\\") + 1); }
        }

        /// <summary>
        /// Returns true only when the text hook writes the file and SaveDocument succeeds; a
        /// missing hook, a locked file or any logged exception yields false.
        /// </summary>
        public override bool Save(bool playmode = false)
        {
            bool blnvalue = false;
            try
            {
                if (SaveVoiceRecognizedText != null && !IsFileBeingUsedByAnotherProcess(DocumentSavePath))
                {
                    if (SaveVoiceRecognizedText(DocumentSavePath, false))
                        blnvalue = VREventOperation.SaveDocument(DocumentSavePath);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Save", ex.Message);
            }
            return blnvalue;
        }

        /// <summary>
        /// Returns false with an empty path when DocumentPath is null.
        /// </summary>
        private bool SaveInTemporaryFolder(VoiceRecognitionEventOperation.ExportFormat format, out string sExportedPath)
        {
            FileInfo fileinfo = null;
            sExportedPath = "";
            // The result is a field, so it is reset here to keep a previous call's outcome from
            // being returned.
            blnRTFExportResult = false;

            try
            {
                if (DocumentPath == null)
                    return false ;

                fileinfo = new FileInfo(DocumentPath);
                string foldername = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO Desktop App\\Document");
                if (!Directory.Exists(foldername))
                    Directory.CreateDirectory(foldername);

                // Needed because the export paths below are built by plain string concatenation.
                foldername += "\\";

                if (SaveVoiceRecognizedText != null)
                {
                    // A locked file ends the export with false and an empty exported path.
                    if (IsFileBeingUsedByAnotherProcess(DocumentSavePath))
                        return false;

                    if (SaveVoiceRecognizedText(DocumentSavePath, true))
                    {
                        if (format == VoiceRecognitionEventOperation.ExportFormat.RTF)
                        {
                            // "b.doc" with extension ".doc" becomes "b.rtf"; Replace swaps every
                            // occurrence of the extension text in the name.
                            sExportedPath = foldername + fileinfo.Name.Replace(fileinfo.Extension, ".rtf");
                            // File.Copy below does not overwrite, so an existing target is removed
                            // first; File.Delete does not throw when the file is absent.
                            File.Delete(sExportedPath);
                            File.Copy(DocumentSavePathWithoutTimeData, sExportedPath);
                            blnRTFExportResult = true;
                        }
                        else if (format == default(VoiceRecognitionEventOperation.ExportFormat))
                        {
                            // The default format counts as success without writing any export
                            // file.
                            blnRTFExportResult = true;
                        }
                    }
                    else
                        return false;
                }

                // These branches also run when the text save above was skipped,
                // exporting whatever NTD_ file already exists.
                if (format == VoiceRecognitionEventOperation.ExportFormat.DOC)
                {
                    sExportedPath = foldername + fileinfo.Name.Replace(fileinfo.Extension, ".doc");
                    oDocumentExporter = new VRMExporter.DocExport();
                    File.Delete(sExportedPath);
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePathWithoutTimeData, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.DOCX)
                {
                    sExportedPath = foldername + fileinfo.Name.Replace(fileinfo.Extension, ".docx");
                    oDocumentExporter = new VRMExporter.DocXExport();
                    File.Delete(sExportedPath);
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePathWithoutTimeData, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.TXT)
                {
                    sExportedPath = foldername + fileinfo.Name.Replace(fileinfo.Extension, ".txt");
                    oDocumentExporter = new VRMExporter.TextFileExport();
                    File.Delete(sExportedPath);
                    // The text exporter alone is also handed the rich text container.
                    oDocumentExporter.RichTextContainer = RichTextContainer;
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePathWithoutTimeData, sExportedPath);
                }
            }
            catch (IOException ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TWFileOperations", "SaveInTemporaryFolder", ex.Message);
                blnRTFExportResult = false;
            }

            return blnRTFExportResult;
        }


        public override int Finished(System.Windows.Forms.IWin32Window owner = null)
        {
            // 2 is the failure result and stays unless the export and the final save both succeed,
            // which sets 1.
            int iRet = 2;

            try
            {
                VoiceRecognitionEventOperation.ExportFormat nExportFormat;

                if (VREventOperation.ShowFinishedDialog(out nExportFormat, owner) != DialogResult.OK)
                    nExportFormat = VoiceRecognitionEventOperation.ExportFormat.DoNotExport;

                // Tags are set only when an owner is given; without one the current time is the
                // finish time.
                if (owner != null)
                    ((TEWMainWnd)owner).SetVRTagValues(2);
                string exportfilename = "";
                if (SaveInTemporaryFolder(nExportFormat, out exportfilename) == true)
                {
                    // The finish time comes from the window when one is given, otherwise from the
                    // current time.
                    if (VREventOperation.SaveDictationAndDocumentFile(WavePath, DocumentSavePath, exportfilename, owner != null ? ((TEWMainWnd)owner).FinishDateTime : DateTime.Now))
                        iRet = 1;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TWDictationOperations", "Finished", ex.Message);
            }
            return iRet;
        }

        public override bool Pending()
        {
            // Always reports pending as allowed.
            return true ;
        }

        public override bool Cancel(System.Windows.Forms.IWin32Window owner = null)
        {
            // Always reports the cancel as successful without doing anything.
            return true;
        }
    }
}
