/*
 * Finishes, suspends, cancels or sends a voice-recognition job by writing its files into
 * VRTempFolder and handing them to VREventOperation. The fixed paths are the temp folder plus the
 * current dictation's name without its extension, with a suffix such as .wav, .dra, .rtf, .idx or
 * _TD.rtf. Finishing and sending both save an audio snapshot, tag the owner window, save the .dra,
 * and write the text through the OnSave handler and any exporter. Then, if the audio has data,
 * they map the IDX into a time-data RTF and pass audio plus document on; otherwise they save only
 * the document.
 */
using System;
using System.IO;
using DSS.GUIControlLib;
using VRModuleLib;
using VRMCommon;
using VRMExporter;
using System.Windows.Forms;
using VRManager = VRELib.VRManager;

namespace VRELib
{
    public class VRFileOperations :FileOperations
    {
        /// <summary>
        /// One builder is reused for every IDX-to-RTF mapping this instance performs.
        /// </summary>
        private RichTextFormat.RichTextDocumentBuilder _oRichTextBuilder = new RichTextFormat.RichTextDocumentBuilder();
        public string DictationSavePath
        {
            get
            {
                // The paths are joined without a separator, so VRTempFolder must end with one; a
                // current name of Job01 gives Job01.wav, Job01.dra, Job01.rtf, Job01.idx,
                // Job01_TD.rtf and Job01_temp.wav in that folder.
                return VRTempFolder + CurrentFileName + ".wav";
            }
        }

        public string DRASavePath
        {
            get
            {
                return VRTempFolder + CurrentFileName + ".dra";
            }
        }

        /// <summary>
        /// Rich Text File or If RTF not working RTF File Path
        /// </summary>
        public string DocumentSavePath
        { 
            get
            {
                return VRTempFolder + CurrentFileName+ ".rtf";
            }
        }

        public string IDXSavePath
        {
            get
            {
                return VRTempFolder + CurrentFileName + ".idx";
            }
        }

        public string TimeDataSavePath
        {
            get
            {
                return VRTempFolder + CurrentFileName + "_TD.rtf";
            }
        }


        public string DictationTempPath
        {
            get
            {
                return VRTempFolder + CurrentFileName + "_temp.wav";
            }
        }

        public string CurrentFileName
        {
            get
            {
                string sFileName = "";

                // Cutting at the last dot turns Job01.dra into Job01; a name with no dot makes
                // LastIndexOf return -1 and Substring throw, which the calling methods' catch
                // blocks log.
                VREventOperation.GetFileName(out sFileName);
                //remove extension
                return sFileName.Substring(0, sFileName.LastIndexOf('.'));

            }
        }

        public override bool Save(bool playmode=false)
        {
            bool bSaved = false;


            try
            {
                // Only the .dra is written; an exception is logged and reported as false.
                bSaved = VREngine.SaveDictation(DRASavePath);

            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "Save", ex.Message);

            }



            return bSaved;
        }

        public override int Finished(IWin32Window owner=null)
        {


            // Stays 0 when the dialog is not confirmed or an exception is logged; otherwise
            // FinishVoiceRecognition decides, with 1 for success, 2 for failure, and 0 when only
            // the document could be saved and that save failed.
            int nFinishResult = 0;

            try
            {

                // "DoNotExport", "TXT", "DOC", "DOCX", "RTF"
                // "txt", "doc", "docx", "rtf"
                VoiceRecognitionEventOperation.ExportFormat oSelectedFormat;

                // The dialog also returns the export format the user picked; nothing is written
                // unless the user confirms.
                DialogResult oFinishResult = VREventOperation.ShowFinishedDialog(out oSelectedFormat, owner);



                if (oFinishResult == System.Windows.Forms.DialogResult.OK)
                {
                    nFinishResult = FinishVoiceRecognition(oSelectedFormat, owner);
                }


            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "Finished", ex.Message);

            }
            return nFinishResult;
        }

        public override bool Pending()
        {
            try
            {


                string sExportedPath = "";




                //If current dictation isnt dra dictation then wave file is not deleted
                if (((DSS.DictationLib.WorkItemProperties)VREventOperation.CurrentDictation).FileName == ".wav")
                {
                    return false;
                }

                // The folder is created on demand so the saves below do not fail on a missing
                // directory.
                if (System.IO.Directory.Exists(VRTempFolder) == false)
                {
                    System.IO.Directory.CreateDirectory(VRTempFolder);
                }

                if (VREngine.SaveDictation(DRASavePath) == false)
                {
                    return false;
                }



                // DoNotExport writes only the RTF through the OnSave handler; with no handler
                // attached this returns false and the job is not suspended.
                if (SaveInTemporaryFolder(VoiceRecognitionEventOperation.ExportFormat.DoNotExport, out sExportedPath) == false)
                {

                    return false;
                }

                System.Threading.Thread.Sleep(0);//Some time to let the process release access to files
                // Suspension gets the .dra and .rtf paths just written; any earlier false return
                // leaves the job unsuspended.
                return VREventOperation.SuspendVoiceRecognition(DRASavePath, DocumentSavePath);

            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "Pending", ex.Message);
            }
            return false;
        }

        public override bool Cancel(IWin32Window owner=null)
        {
            try
            {
                // Returns true only when the user confirms, and only then are the job's files
                // cleaned up.
                DialogResult oCancelResult = VREventOperation.ShowCancelConfirmationDialog(owner);

                if (oCancelResult == System.Windows.Forms.DialogResult.OK)
                {
                    VREventOperation.CleanUp();
                }

                return (oCancelResult == System.Windows.Forms.DialogResult.OK);

            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "Cancel", ex.Message);
            }
            return false;
        }

        private int FinishVoiceRecognition(VoiceRecognitionEventOperation.ExportFormat format,IWin32Window owner=null)
        {
            int nFinishResult = 2;//1==Successful  2=Fail

            try
            {

                string sExportedPath="";

                //If current dictation isnt dra dictation then wave file is not deleted
                if (((DSS.DictationLib.WorkItemProperties)VREventOperation.CurrentDictation).FileName == ".wav")
                {
                    return nFinishResult;
                }

                if (System.IO.Directory.Exists(VRTempFolder) == false)
                {
                    System.IO.Directory.CreateDirectory(VRTempFolder);
                }


                // The audio snapshot is saved first; its size later decides whether audio is
                // delivered with the document.
                if (VREngine.SaveSnapShot(DictationSavePath) == false)
                {

                    return nFinishResult;
                }

                // When given, owner must be a VREMainWnd; another window type fails the cast,
                // which is logged and leaves the result at 2. The tag is set before the .dra is
                // saved.
                if (owner != null)
                {
                    ((VREMainWnd)owner).SetVRTagValues((int)VRManager.eVRTagType.eVRTagTypeFinished);
                }

                if (VREngine.SaveDictation(DRASavePath) == false)
                {
                    return nFinishResult;
                }



                // A handler that returns false, or a failed exporter, stops here with 2.
                if (SaveInTemporaryFolder(format, out sExportedPath) == false)
                {

                    return nFinishResult;
                }


                // A missing or empty .wav sends control to the document-only branch.
                if (IsValidDictation(DictationSavePath))
                {
                    //IDX
                    bool blnMappingOperationResult = false;

                    // If the IDX cannot be saved or mapped, the plain RTF is delivered instead of
                    // the time-data one.
                    if (VREngine.SaveIDX(IDXSavePath))
                    {
                        // The callback for replacing specified strings will generaly 
                        //  inlude, but not be limited to including, the following RTF keyword
                        //  replacement pairs (key => value):
                        //  ------------------------------------------------------------
                        //  replace_URL      => link_{url}
                        //  replace_Google   => link_http://www.google.com
                        //  replace_position => position_{start}_{duration}

                        blnMappingOperationResult = (_oRichTextBuilder.BuildRtfFromIDX(DocumentSavePath, IDXSavePath, TimeDataSavePath, "position_{start}_{duration}") == RichTextFormat.ResultCode.OKAY);
                    }

                    System.Threading.Thread.Sleep(0);//Some time to let the process release access to files


                    // A successful mapping picks _TD.rtf over the plain .rtf as the document
                    // passed on with the audio.
                    if (blnMappingOperationResult)
                    {
                        if (owner != null)
                        {
                            // With an owner, its FinishDateTime is recorded; without one the
                            // current time is used.
                            if(VREventOperation.SaveDictationAndDocumentFile(DictationSavePath, TimeDataSavePath, sExportedPath, ((VREMainWnd)owner).FinishDateTime))
                                nFinishResult=1;
                        }
                        else
                        {
                            if(VREventOperation.SaveDictationAndDocumentFile(DictationSavePath, TimeDataSavePath, sExportedPath,System.DateTime.Now))
                                nFinishResult=1;
                        }
                    }
                    else
                    {
                        if (owner != null)
                        {
                            if(VREventOperation.SaveDictationAndDocumentFile(DictationSavePath, DocumentSavePath, sExportedPath,((VREMainWnd)owner).FinishDateTime))
                                nFinishResult=1;
                        }
                        else
                        {
                            if(VREventOperation.SaveDictationAndDocumentFile(DictationSavePath, DocumentSavePath, sExportedPath,System.DateTime.Now))
                                nFinishResult=1;
                        }
                    }
                }
                else
                {

                    System.Threading.Thread.Sleep(0);//Some time to let the process release access to files


                    // Here a failed save gives 0, not 2.
                    if (VREventOperation.SaveDocumentWithoutAudio(DocumentSavePath))
                        nFinishResult = 1;
                    else
                        nFinishResult = 0;
                }

            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "FinishVoiceRecognition", ex.Message);


            }
            return nFinishResult;
        }

        /// <summary>
        /// Returns 0 when the user declines, 1 on success and 2 on failure; the document-only path
        /// returns 0 when its save fails.
        /// </summary>
        public int SendForCorrection(IWin32Window owner=null)
        {
            int nSendResult = 2;//1==Successful  2=Fail


            string sExportedPath="";
            try
            {

                DialogResult oSendResult = VREventOperation.ShowSendForCorrectionDialog(owner);

                if (oSendResult != System.Windows.Forms.DialogResult.OK)
                {
                    return 0;
                }
                //If current dictation isnt dra dictation then wave file is not deleted
                if (((DSS.DictationLib.WorkItemProperties)VREventOperation.CurrentDictation).FileName == ".wav")
                {
                    return nSendResult;
                }

                // Any earlier snapshot is removed before a new one is written; File.Delete does
                // not throw when the file is absent.
                System.IO.File.Delete(DictationSavePath);

                if (VREngine.SaveSnapShot(DictationSavePath) == false)
                {

                    return nSendResult;
                }

                if (owner != null)
                {
                    ((VREMainWnd)owner).SetVRTagValues((int)VRManager.eVRTagType.eVRTagTypeSentForCorrection);
                }

                // Validity is taken from the fresh snapshot before the .dra is saved.
                bool blnIsValidDictation = IsValidDictation(DictationSavePath);


                if (VREngine.SaveDictation(DRASavePath) == false)
                {
                    return nSendResult;
                }

                //must export because difference dictations might be created by the correctionist
                //document 문서보관
                if (SaveInTemporaryFolder2(VoiceRecognitionEventOperation.ExportFormat.RTF , out sExportedPath) == false)
                {

                    return nSendResult;
                }

                // Audio plus document go out only when the snapshot had data; otherwise only the
                // document is saved.
                if (blnIsValidDictation)
                {
                    //IDX
                    bool blnMappingOperationResult = false;

                    if (VREngine.SaveIDX(IDXSavePath))
                    {
                        // The callback for replacing specified strings will generaly 
                        //  inlude, but not be limited to including, the following RTF keyword
                        //  replacement pairs (key => value):
                        //  ------------------------------------------------------------
                        //  replace_URL      => link_{url}
                        //  replace_Google   => link_http://www.google.com
                        //  replace_position => position_{start}_{duration}

                        blnMappingOperationResult = (_oRichTextBuilder.BuildRtfFromIDX(DocumentSavePath, IDXSavePath, TimeDataSavePath, "position_{start}_{duration}") == RichTextFormat.ResultCode.OKAY);
                    }

                    if (blnMappingOperationResult)
                    {
                        System.Threading.Thread.Sleep(0);//Some time to let the process release access to files
                   
                        // The time-data RTF goes with the audio when the mapping succeeded, and
                        // the plain RTF otherwise.
                        if (VREventOperation.SendDictationAndDocumentFile(DictationSavePath, TimeDataSavePath))
                            nSendResult = 1;
                    }
                    else
                    {
                        if (VREventOperation.SendDictationAndDocumentFile(DictationSavePath, DocumentSavePath))
                            nSendResult = 1;
                    }
                }
                else
                {

                    System.Threading.Thread.Sleep(0);//Some time to let the process release access to files


                    if (VREventOperation.SaveDocumentWithoutAudio(DocumentSavePath))
                        nSendResult = 1;
                    else
                        nSendResult = 0;
                }



            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VREEditorOperations", "SendForCorrection", ex.Message);

            }
            return nSendResult;

        }

        public bool IsValidDictation(string sDictation)
        {
            try
            {
                // FileInfo.Length throws for a missing file; that case is logged and counted as
                // invalid, like a zero-length file.
                FileInfo oFileInfo = new FileInfo(sDictation);

                return oFileInfo.Length > 0;


            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "IsValidDictation", ex.Message);

            }

            return false;
        }

        private bool SaveInTemporaryFolder2(VoiceRecognitionEventOperation.ExportFormat format, out string sExportedPath)
        {
            sExportedPath = "";
            // The shared flag is reset so a result left from an earlier export cannot carry into
            // this one.
            blnRTFExportResult = false;


            try
            {
                //3 because if document cannot be exporter it will export as rtf, 
                //so always open RTFExport
                if (SaveVoiceRecognizedText != null && SaveVoiceRecognizedText(DocumentSavePath, false))
                {
                    // For RTF, the document the handler wrote is itself the export, so no copy is
                    // made and the path points at the .rtf.
                    if (format == VoiceRecognitionEventOperation.ExportFormat.RTF)
                    {
                        blnRTFExportResult = true;
                        sExportedPath = DocumentSavePath;
                    }
                }

                if (format == VoiceRecognitionEventOperation.ExportFormat.DOC)
                {
                    // The name comes from the dictation's file name with .dra replaced, so
                    // Job01.dra gives Job01.doc. Unlike in SaveInTemporaryFolder, these exports
                    // run even when the handler is absent or returns false.
                    sExportedPath = VRTempFolder + ((DSS.DictationLib.WorkItemProperties)VREventOperation.CurrentDictation).FileName.Replace(".dra", ".doc");
                    oDocumentExporter = new DocExport();
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePath, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.DOCX)
                {
                    sExportedPath = VRTempFolder + ((DSS.DictationLib.WorkItemProperties)VREventOperation.CurrentDictation).FileName.Replace(".dra", ".docx");
                    oDocumentExporter = new DocXExport();
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePath, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.TXT)
                {
                    sExportedPath = VRTempFolder + ((DSS.DictationLib.WorkItemProperties)VREventOperation.CurrentDictation).FileName.Replace(".dra", ".txt");
                    oDocumentExporter = new TextFileExport();
                    // The text exporter is given RichTextContainer before Export is called.
                    oDocumentExporter.RichTextContainer = RichTextContainer;
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePath, sExportedPath);

                }
                return blnRTFExportResult;

            }
            catch (Exception ex)
            {
                blnRTFExportResult = false;
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "SaveInTemporaryFolder2", ex.Message);
            }

            return blnRTFExportResult;

        }

        private bool SaveInTemporaryFolder(VoiceRecognitionEventOperation.ExportFormat format, out string sExportedPath)
        {
            sExportedPath = "";
            blnRTFExportResult = false;


            try
            {
                //3 because if document cannot be exporter it will export as rtf, 
                //so always open RTFExport
                if (SaveVoiceRecognizedText != null && SaveVoiceRecognizedText(DocumentSavePath, false))
                {
                    //add ".rtf" to the save file name
                    if (format == VoiceRecognitionEventOperation.ExportFormat.RTF)
                    {
                        // Length - 4 strips .rtf, so Job01.rtf becomes Job01_Exported.rtf in the
                        // same folder.
                        sExportedPath = DocumentSavePath.Substring(0, DocumentSavePath.Length - 4) + "_Exported.rtf";
                        // An older copy is deleted first, because File.Copy without an overwrite
                        // flag throws when the target exists.
                        if (File.Exists(sExportedPath))
                            File.Delete(sExportedPath);

                        File.Copy(DocumentSavePath, sExportedPath);
                        blnRTFExportResult = true;

                    }
                    else if (format == VoiceRecognitionEventOperation.ExportFormat.DoNotExport)
                    {
                        // DoNotExport succeeds as soon as the RTF is written and leaves
                        // sExportedPath empty.
                        blnRTFExportResult = true;
                    }
                }
                else if (SaveVoiceRecognizedText != null)
                    return false;

                // With no handler attached, control reaches here with the flag still false, so RTF
                // and DoNotExport return false and only DOC, DOCX and TXT can succeed.
                if (format == VoiceRecognitionEventOperation.ExportFormat.DOC)
                {
                    sExportedPath = VRTempFolder + CurrentFileName + ".doc";
                    oDocumentExporter = new DocExport();
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePath, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.DOCX)
                {
                    sExportedPath = VRTempFolder + CurrentFileName + ".docx";
                    oDocumentExporter = new DocXExport();
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePath, sExportedPath);
                }
                else if (format == VoiceRecognitionEventOperation.ExportFormat.TXT)
                {
                    sExportedPath = VRTempFolder + CurrentFileName + ".txt";
                    oDocumentExporter = new TextFileExport();
                    oDocumentExporter.RichTextContainer = RichTextContainer;
                    blnRTFExportResult = oDocumentExporter.Export(DocumentSavePath, sExportedPath);

                }
                return blnRTFExportResult;

            }
            catch (System.IO.IOException ex)
            {
                // All three catch blocks log the same way and fall through to return false.
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "SaveInTemporaryFolder", ex.Message);
            }
            catch (System.UnauthorizedAccessException ex)
            {

                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "SaveInTemporaryFolder", ex.Message);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "VRFileOperations", "SaveInTemporaryFolder", ex.Message);
            }

            return false;

        }
    }
}
