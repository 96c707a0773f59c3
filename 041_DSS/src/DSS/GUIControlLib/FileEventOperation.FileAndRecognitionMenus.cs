using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The File and Voice recognition menus of the main window: each command is checked against
    /// the contents list's selection, asks what it needs in its dialog and is run by the file
    /// operation on the selected folder's dictations.
    /// </summary>
    public partial class FileEventOperation
    {
        /// <summary>the main window's playback control bar, which a recording bar takes over while it is open</summary>
        public ControlPanel ControlPanel { get; set; }

        /// <summary>whether the real-time recognition window is working</summary>
        public bool IsRealTimeVRProcessing { get; set; }

        /// <summary>
        /// the recognition queue and the recognised dictations (VRLists_DM.xml), read when the operation is
        /// made and written by saveLists
        /// </summary>
        private SRList srList;
        public SRList SRList { get { return srList; } }

        #region チェック
        public bool NewDictationCheck() { return playButtonOperation != null && playButtonOperation.NewDictationCheck(); }
        public bool EditDictationCheck() { return ContentList.EditDictationCheck(); }
        public bool ConvertDictationCheck() { return ContentList.ConvertDictationCheck(); }
        public bool ImportDictationCheck() { return ContentList.ImportDictationCheck(); }
        public bool ExportDictationCheck() { return ContentList.ExportDictationCheck(); }
        public bool SplitCheck() { return ContentList.SplitCheck(); }
        public bool joinCheck() { return ContentList.joinCheck(); }
        public bool EncryptCheck() { return ContentList.EncryptCheck(); }
        public bool DecryptCheck() { return ContentList.DecryptCheck(); }
        public bool OpenDocumentOrCorrectionCheck() { return ContentList.OpenDocumentCheck(); }
        public bool AssociateWithDocumentCheck(bool menu) { return ContentList.AssociateWithDocumentCheck(); }
        public bool RemoveAssociationWithDocumentCheck(bool menu) { return ContentList.RemoveAssociationWithDocumentCheck(); }
        public bool ChangeStatusCheck() { return ContentList.ChangeStatusCheck(); }
        public bool EditJobDataCheck() { return ContentList.EditJobDataCheck(); }
        public bool ExitCheck() { return true; }
        public bool AddToRecognitionQueueCheck() { return ContentList.AddToRecognitionQueueCheck(); }
        public bool EnablesAddToAdaptationWaitingList() { return ContentList.EnablesAddToAdaptationWaitingList(); }
        public bool CheckSRItemVisibility() { return ContentList.CheckSRFolderVisibility(); }

        /// <summary>the recognition queue runs (it can be stopped)</summary>
        public bool StopVoiceRecognitionQueueCheck()
        {
            return fileOperation != null && fileOperation.IsBackgroundVRRunning();
        }

        /// <summary>the recognition queue is shown with dictations selected, and nothing is recognized</summary>
        public bool MoveToTopQueueCheck() { return IsQueueShown() && QueueView.SelectedRows.Count > 0 && !StopVoiceRecognitionQueueCheck(); }
        public bool RequeueCheck() { return MoveToTopQueueCheck(); }
        public bool RemoveFromQueueCheck() { return MoveToTopQueueCheck(); }
        public bool DetailCheck() { return IsQueueShown() && QueueView.SelectedRows.Count == 1; }
        public bool CheckAllItemsCheck() { return IsQueueShown() && srList.SRListQueue.Count > 0; }
        public bool UncheckAllItemsCheck() { return CheckAllItemsCheck(); }
        public bool CleartheQueueCheck() { return IsQueueShown() && QueueView.Rows.Count > 0 && !StopVoiceRecognitionQueueCheck(); }

        /// <summary>the folder's recognized dictations can be added to the adaptation data</summary>
        public bool AdaptAllFilesCheck()
        {
            return fileOperation != null && ContentList.Folder != null && fileOperation.GetDictationCountForAdaptation(ContentList.Folder) > 0;
        }

        public bool DoVocAdaptCheck() { return AdaptationWaiting().Count > 0 && !fileOperation.IsVocAdaptRunning(); }
        public bool DoAcoAdaptCheck() { return AdaptationWaiting().Count > 0 && !fileOperation.IsAcoAdaptRunning(); }

        /// <summary>
        /// The real-time recognition and the template fields work in the speech recognition editor
        /// (VRELib), which this build does not hold.
        /// </summary>
        public bool DoRealTimeVoiceRecognitionCheck() { return false; }
        public bool AddFieldsToTemplateCheck() { return false; }

        private bool IsQueueShown()
        {
            return srList != null && QueueView != null;
        }

        /// <summary>the list of the recognition queue, when the contents list shows it</summary>
        private VRResultGridView QueueView { get { return ContentList.CurrentViewEx as VRResultGridView; } }
        #endregion

        #region ファイル
        /// <summary>
        /// Records a new dictation: the recording bar opens over the control bar's player, ready
        /// to record into the recording folder.
        /// </summary>
        public void NewDictation()
        {
            if (!NewDictationCheck()) return;
            if (introStop != null) introStop(true);
            OpenRecordingBar(null);
        }

        /// <summary>the selected dictation is opened in the recording bar to record more of it</summary>
        public void EditDictation()
        {
            if (!EditDictationCheck()) return;
            if (introStop != null) introStop(true);
            OpenRecordingBar(ContentList.CurrentDictation);
        }

        private void OpenRecordingBar(DictationReference dictation)
        {
            string fileName = (dictation == null) ? null : dictation.FileName;
            FolderReference recordingTray = null;
            if (dictation == null)
            {
                // The player records a new dictation as a capture (PlayerWrapper.InitializeToRecord), into a
                // folder under a name: the Recording Tray, the name the workflow gives a new recording.
                fileOperation.GetFolder(out recordingTray, FolderType.RecordingTray);
                fileName = new DSS.WorkflowLib.ComposeFileName(UtilDataManager.GetInstance().OptionManager).GetFileName(null, DssPriorityStatus.Normal, DateTime.Now, DateTime.Now, false);
            }
            CreateTranscribeBar(true, dictation, false, true, fileName, AudioFormat.None);
            if (dictation == null)
            {
                ExecutingNewDictation = true;
                playBar.Folder = recordingTray;
            }
            else
            {
                ExecutingEditDictation = true;
                playButtonOperation.Folder = ContentList.Folder;
                playButtonOperation.PlayDictationData = dictation;
            }
            playBar.FormClosed += delegate (object sender, FormClosedEventArgs e)
            {
                ExecutingNewDictation = false;
                ExecutingEditDictation = false;
                if (ControlPanel != null) playButtonOperation.ButtonInterface = ControlPanel;
                if (toolItemRefreshEvent != null) toolItemRefreshEvent();
            };
            playBar.Show(ParentFormMain);
            // The bar, once shown, makes a new dictation ready itself (TranscribeBar.OnShown)
            if (dictation != null)
            {
                string name = fileName;
                playButtonOperation.InitializeToRecord(false, ref name);
            }
        }

        /// <summary>converts the selected dictations to the audio format chosen in the dialog</summary>
        public void ConvertDictation()
        {
            if (!ConvertDictationCheck()) return;
            if (introStop != null) introStop(true);
            using (ConvertDictationDialog dialog = new ConvertDictationDialog())
            {
                // the format and the deletion of the original (not a folder's automatic conversion, whose check box holds the format disabled)
                dialog.Setting = ConvertDictationDialog.SettingOption.OriginalFileDelete;
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                FolderReference folder = ContentList.Folder;
                CommandSpecification commandSpec;
                ResultCode result = fileOperation.ConvertDictation(folder, folder.TargetPath.PathIs, ContentList.SelectedDictations,
                    dialog.AudioFormat, dialog.DeleteCheck, FileOperationLib.CommandParams.DeleteKinds.Deletecompletely, out commandSpec);
                ShowResult(result);
            }
        }

        /// <summary>imports the audio files chosen in the file dialog into the selected folder</summary>
        public void ImportDictation(IntPtr owner)
        {
            if (!ImportDictationCheck()) return;
            if (introStop != null) introStop(true);
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Title = Glossary.GetStringTrimAccesskey(1086);
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                FolderReference folder = ContentList.Folder;
                SetDestinatioinFolder(folder);
                CommandSpecification commandSpec;
                ShowResult(fileOperation.ImportFile(new List<string>(dialog.FileNames), folder, false, out commandSpec));
            }
        }

        /// <summary>exports the selected dictations into the folder the user chooses (the last one proposed)</summary>
        public void ExportDictation()
        {
            if (!ExportDictationCheck()) return;
            if (introStop != null) introStop(true);
            string proposed = string.IsNullOrEmpty(exportDefaultPath) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : exportDefaultPath;
            StringBuilder path = new StringBuilder(1024);
            if (!GetExportPath(proposed, path, path.Capacity, Glossary.GetStringTrimAccesskey(1082), string.Empty)) return;
            exportDefaultPath = path.ToString();
            CommandSpecification commandSpec;
            ShowResult(fileOperation.ExportFile(ContentList.Folder, ContentList.SelectedDictations, exportDefaultPath, false,
                FileOperationLib.CommandParams.DeleteKinds.Deletecompletely, out commandSpec));
        }

        /// <summary>splits the selected dictation at the place chosen in the split dialog</summary>
        public void Split()
        {
            if (!SplitCheck()) return;
            if (introStop != null) introStop(true);
            using (SplitFile dialog = new SplitFile())
            {
                dialog.FolderInfo = ContentList.Folder;
                dialog.DictationData = ContentList.CurrentDictation;
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                CommandSpecification commandSpec;
                ShowResult(fileOperation.SplitDictation(ContentList.Folder, ContentList.CurrentDictation, dialog.SplitName,
                    dialog.SplitPosition, dialog.AudioFormat, out commandSpec));
            }
        }

        /// <summary>joins the selected dictations, in the order of the join dialog, into one</summary>
        public void Join()
        {
            if (!joinCheck()) return;
            if (introStop != null) introStop(true);
            using (JoinFiles dialog = new JoinFiles())
            {
                dialog.SelectedFolder = ContentList.Folder;
                dialog.DictationListData = ContentList.SelectedDictations;
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                CommandSpecification commandSpec;
                ShowResult(fileOperation.JoinDictation(ContentList.Folder, dialog.DictationListData, dialog.JoinFileName,
                    dialog.AudioFormat, out commandSpec));
            }
        }

        /// <summary>the selected dictations are encrypted (the file operation asks for the password)</summary>
        private void EncryptSelected()
        {
            CommandSpecification commandSpec;
            if (DSSTreeView.IsDocumentFolder(ContentList.Folder.FolderType))
            {
                ShowResult(fileOperation.DoEncryptFile(ContentList.Folder, ContentList.SelectedDocuments, out commandSpec));
                return;
            }
            ShowResult(fileOperation.DoEncryptFile(ContentList.Folder, ContentList.SelectedDictations, out commandSpec));
        }

        /// <summary>the selected dictations are decrypted (the file operation asks for the password)</summary>
        private void DecryptSelected()
        {
            CommandSpecification commandSpec;
            if (DSSTreeView.IsDocumentFolder(ContentList.Folder.FolderType))
            {
                ShowResult(fileOperation.DoDecryptFile(ContentList.Folder, ContentList.SelectedDocuments, out commandSpec));
                return;
            }
            ShowResult(fileOperation.DoDecryptFile(ContentList.Folder, ContentList.SelectedDictations, out commandSpec));
        }

        /// <summary>the job data (author, work type, notes, priority) of the selected dictation, edited in its dialog</summary>
        public void EditJobData()
        {
            if (!EditJobDataCheck()) return;
            if (introStop != null) introStop(true);
            DictationReference dictation = ContentList.CurrentDictation;
            using (EditJobDataDialog dialog = new EditJobDataDialog())
            {
                dialog.Priority = dictation.PriorityStatus == DssPriorityStatus.PriorityOn;
                dialog.PriorityLevel = (uint)dictation.PriorityLevel;
                dialog.FileLocked = dictation.IsLocked;
                dialog.Style = EditJobDataDialog.StyleType.Directrecording;
                dialog.DictationList = new List<DictationReference> { dictation };
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                DictationReference edited = dialog.TargetDictation;
                CommandSpecification commandSpec;
                ResultCode result = fileOperation.ChangeDictationAuthorID(dictation, edited.AuthorID, out commandSpec);
                if (result == ResultCode.Success) result = fileOperation.ChangeDictationWorkTypeID(dictation, edited.WorkTypeID, out commandSpec);
                if (result == ResultCode.Success) result = fileOperation.ChangeDictationNotes(dictation, edited.Notes, out commandSpec);
                if (result == ResultCode.Success) result = fileOperation.ChangeDictationPriority(dictation, edited.PriorityStatus, out commandSpec);
                ShowResult(result);
            }
        }

        /// <summary>the process and status chosen in the dialog are given to the selected dictations</summary>
        public void ChangeStatus()
        {
            if (!ChangeStatusCheck()) return;
            if (introStop != null) introStop(true);
            using (ChangeStatusCommonDialog dialog = new ChangeStatusCommonDialog(optionManager))
            {
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                DSS.CommonGUILib.ProcessStatus choice = dialog.SelectProcessStatus;
                foreach (DictationReference dictation in ContentList.SelectedDictations)
                {
                    CommandSpecification commandSpec;
                    ResultCode result = fileOperation.ChangeDictationProcessStatus(dictation, choice.Process, choice.Status, out commandSpec);
                    if (result != ResultCode.Success)
                    {
                        ShowResult(result);
                        return;
                    }
                }
            }
        }

        /// <summary>the document chosen in the file dialog is linked to the selected dictation</summary>
        public void AssociateWithDocument()
        {
            if (!AssociateWithDocumentCheck(true)) return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(ParentFormMain) != DialogResult.OK) return;
                CommandSpecification commandSpec;
                ShowResult(fileOperation.AssociateDocument(dialog.FileName, ContentList.Folder, ContentList.CurrentDictation, out commandSpec));
            }
        }

        public void RemoveAssociationWithDocument()
        {
            if (!RemoveAssociationWithDocumentCheck(true)) return;
            CommandSpecification commandSpec;
            ShowResult(fileOperation.RemoveAssociateDocument(ContentList.Folder, ContentList.CurrentDictation, out commandSpec));
        }

        /// <summary>Exit: playback ends before the main window closes.</summary>
        public void Exit()
        {
            if (introStop != null) introStop(true);
            if (formClose != null) formClose();
        }

        /// <summary>
        /// Start video-conference recording: the speaker's and microphone's audio is recorded in the conference
        /// recording window (027's CoreRecControl) into the selected folder, named as a new dictation is named,
        /// in the options' conference recording format; the play buttons' operation is in the conference recording mode while it is open
        /// </summary>
        public void StartVideoConferenceRecording()
        {
            FolderReference folder = ContentList.Folder;
            if (folder == null) return;
            if (introStop != null) introStop(true);
            string fileName = new DSS.WorkflowLib.ComposeFileName(UtilDataManager.GetInstance().OptionManager).GetFileName(null, null, DssPriorityStatus.None, DateTime.Now, DateTime.Now, true);
            PlayButtonEventOperation.Module module = PlayButtonEventOperation.Module.MainWindow;
            if (playButtonOperation != null)
            {
                module = playButtonOperation.ModuleType;
                playButtonOperation.ModuleType = PlayButtonEventOperation.Module.VideoConferenceRecording;
            }
            try
            {
                using (VideoConferenceRecordingWindow window = new VideoConferenceRecordingWindow(folder, fileName, OptionOtherData.emVideoConferenceRecordingFormat))
                {
                    window.ShowDialog(ParentFormMain);
                    ShowResult(window.Result);
                }
            }
            finally
            {
                if (playButtonOperation != null) playButtonOperation.ModuleType = module;
            }
        }

        /// <summary>the list settings of the main window are written to the options</summary>
        public void saveLists()
        {
            UtilDataManager.GetInstance().WriteOptionData();
            if (srList != null) srList.SaveLists();
        }

        private void ShowResult(ResultCode result)
        {
            if (result != ResultCode.Success)
            {
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
            }
        }
        #endregion

        #region 音声認識
        /// <summary>
        /// the selected dictations are put at the end of the recognition queue (once each), checked and
        /// waiting: their status is that of a dictation waiting for the background recognition
        /// </summary>
        public void AddSelectedDictationtoToRecognitionQueue()
        {
            if (!AddToRecognitionQueueCheck()) return;
            int objID = 0;
            foreach (SRReference listed in AllQueueItems()) objID = Math.Max(objID, listed.ObjID);
            foreach (DictationReference dictation in ContentList.SelectedDictations)
            {
                if (Find(srList.SRListQueue, dictation.FilePath) != null) continue;
                SRReference queued = new SRReference(dictation);
                queued.DictationPath = dictation.FilePath;
                queued.ObjID = ++objID;
                queued.ErrID = (int)VRResultGridView.VoiceResultErrorIndex.ERROR_UNDONE;
                queued.ErrDetail = string.Empty;
                queued.DateTime = DateTime.Now;
                queued.IsChecked = true;
                srList.SRListQueue.Add(queued);
                CommandSpecification commandSpec;
                fileOperation.ChangeDictationProcessStatus(dictation, DictationProcess.BackgroundVR, DictationStatus.BackgroundVRWaiting, out commandSpec);
            }
            ContentList.RefreshRecognitionQueue();
        }

        /// <summary>
        /// A dictation's recognition has ended (its progress at 100): it leaves the queue for the recognised
        /// dictations, with its result.
        /// </summary>
        private void fileOperation_ItemProgress(object sender, ItemProgressChangedEventArgs e)
        {
            if (e.progressMode != 0 || e.progress != 100 || e.vrItem == null) return;
            foreach (SRReference queued in srList.SRListQueue)
            {
                if (queued.ObjID != e.vrItem.objectID) continue;
                srList.SRListQueue.Remove(queued);
                queued.ErrID = e.errorCode;
                queued.ErrDetail = e.errorInDetail;
                queued.DateTime = e.endDateTime;
                srList.SRListFinished.Add(queued);
                return;
            }
        }

        public void StartBackgroundVoiceRecognition()
        {
            StartVoiceRecognition();
        }

        public void StopBackgroundVoiceRecognition()
        {
            if (!StopVoiceRecognitionQueueCheck()) return;
            ShowResult(fileOperation.StopBackgroundVR());
        }

        /// <summary>the selected queued dictations are recognized first</summary>
        public void MoveToTheTopPosition()
        {
            if (!MoveToTopQueueCheck()) return;
            List<SRReference> selected = Selected(srList.SRListQueue);
            for (int i = selected.Count - 1; i >= 0; i--)
            {
                srList.SRListQueue.Remove(selected[i]);
                srList.SRListQueue.Insert(0, selected[i]);
            }
        }

        /// <summary>the selected recognised dictations wait to be recognized again</summary>
        public void Requeue()
        {
            if (!RequeueCheck()) return;
            foreach (SRReference done in Selected(srList.SRListFinished))
            {
                srList.SRListFinished.Remove(done);
                done.ErrID = (int)VRResultGridView.VoiceResultErrorIndex.ERROR_UNDONE;
                done.ErrDetail = string.Empty;
                srList.SRListQueue.Add(done);
            }
            ContentList.RefreshRecognitionQueue();
        }

        public void RemoveFromTheQueue()
        {
            if (!RemoveFromQueueCheck()) return;
            foreach (SRReference listed in Selected(srList.SRListQueue)) srList.SRListQueue.Remove(listed);
            foreach (SRReference listed in Selected(srList.SRListFinished)) srList.SRListFinished.Remove(listed);
            ContentList.RefreshRecognitionQueue();
        }

        public void ClearQueue()
        {
            if (!CleartheQueueCheck()) return;
            srList.SRListQueue.Clear();
            srList.SRListFinished.Clear();
            ContentList.RefreshRecognitionQueue();
        }

        /// <summary>every queued dictation is checked: the recognition takes it</summary>
        public void CheckAllItemsInQueue()
        {
            if (!CheckAllItemsCheck()) return;
            foreach (SRReference queued in srList.SRListQueue) queued.IsChecked = true;
        }

        /// <summary>no queued dictation is checked: the recognition leaves them waiting</summary>
        public void UncheckAllItemsInQueue()
        {
            if (!UncheckAllItemsCheck()) return;
            foreach (SRReference queued in srList.SRListQueue) queued.IsChecked = false;
        }

        /// <summary>the recognition result of the selected dictation of the queue</summary>
        public void Details()
        {
            if (DetailCheck()) QueueView.showDetail();
        }

        /// <summary>the dictations of the list that are selected in the queue's list</summary>
        private List<SRReference> Selected(IEnumerable<SRReference> list)
        {
            List<SRReference> selected = new List<SRReference>();
            foreach (string path in QueueView.SelectedDictations)
            {
                SRReference listed = Find(list, path);
                if (listed != null) selected.Add(listed);
            }
            return selected;
        }

        private static SRReference Find(IEnumerable<SRReference> list, string dictationPath)
        {
            foreach (SRReference listed in list)
            {
                if (string.Equals(listed.DictationPath, dictationPath, StringComparison.OrdinalIgnoreCase)) return listed;
            }
            return null;
        }

        private IEnumerable<SRReference> AllQueueItems()
        {
            foreach (SRReference listed in srList.SRListQueue) yield return listed;
            foreach (SRReference listed in srList.SRListFinished) yield return listed;
        }

        public bool DoRealTimeVoiceRecognition()
        {
            return false;
        }

        public void ShowAddFieldsDialog(ProfileType profileType)
        {
        }

        /// <summary>the selected recognized dictations are added to the adaptation waiting list</summary>
        public void AddToAdaptationWaitingList()
        {
            if (!EnablesAddToAdaptationWaitingList()) return;
            MoveToAdaptation(ContentList.SelectedDictations);
        }

        /// <summary>all the folder's recognized dictations are added to the adaptation waiting list</summary>
        public void AdaptAllFiles()
        {
            if (!AdaptAllFilesCheck()) return;
            MoveToAdaptation(ContentList.AllDictations);
        }

        private void MoveToAdaptation(List<DictationReference> dictations)
        {
            FolderReference adaptation;
            fileOperation.GetFolder(out adaptation, FolderType.Adaptation);
            List<string> files = new List<string>();
            foreach (DictationReference dictation in dictations) files.Add(dictation.FilePath);
            CommandSpecification commandSpec;
            ShowResult(fileOperation.PasteFile(adaptation, files, CopyEffect.EFFECT_COPY, out commandSpec));
        }

        public void DoVocAdapt()
        {
            if (!DoVocAdaptCheck()) return;
            CommandSpecification commandSpec;
            ShowResult(fileOperation.StartVocAdaptation(AdaptationWaiting(), out commandSpec));
        }

        public void DoAcoAdapt()
        {
            if (!DoAcoAdaptCheck()) return;
            CommandSpecification commandSpec;
            ShowResult(fileOperation.StartAcoAdaptation(AdaptationWaiting(), out commandSpec));
        }

        /// <summary>the dictations of the adaptation waiting list, as the adaptation takes them</summary>
        private List<AdaptationItem> AdaptationWaiting()
        {
            List<AdaptationItem> items = new List<AdaptationItem>();
            FolderReference adaptation = null;
            List<DictationReference> dictations = null;
            if (fileOperation != null && fileOperation.GetFolder(out adaptation, FolderType.Adaptation) == ResultCode.Success && adaptation != null)
            {
                fileOperation.GetAllDictations(adaptation, null, out dictations);
            }
            foreach (DictationReference dictation in dictations ?? new List<DictationReference>())
            {
                items.Add(new AdaptationItem(dictation.FilePath, null, dictation.AuthorID, 0, adaptation.TargetPath.PathIs, null));
            }
            return items;
        }
        #endregion
    }
}
