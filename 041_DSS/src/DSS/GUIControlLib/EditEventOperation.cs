/*
 * Runs the edit commands of the content list (cut, copy, paste, delete and select all) and the
 * checks that say whether each is enabled. Cut and Copy put the file paths of the selected
 * dictations or documents on the clipboard with a move or copy effect. Paste reads that list back
 * and hands it to the shared file operation, with the folder of the current view as the target.
 * Cut, Copy, Paste and Delete first ask their check method and raise introStop. Progress handlers
 * obey the ProgressCancel flag, and the completion handler stops the progress display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS;
using DSS.UtilityLib;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using OptionManagement;


namespace DSS.GUIControlLib
{
    /// <summary>
    /// ContentList, StatusStripBar, ProgressCancel, UpdateProgress and ProgressStop are not
    /// declared in this class and come through EventOperation.
    /// </summary>
    public class EditEventOperation : EventOperation
    {
        /// <summary>
        /// CheckFocus yields contents when the content pane has focus and none otherwise.
        /// </summary>
        public enum FocusSelect
        {
            none = 0,
            contents,
            information,
        }

        public enum SelectFile
        {
            none = 0,
            dictation,
            document,
        };

        public enum SendKind
        {
            EMail,
            FTP,
        }

        public delegate void SendviaManually(SendKind kind);

        public delegate void ToolItemRefresh();

        /// <summary>
        /// Taken once in the constructor and shared by Paste and Delete; it is null if
        /// AppCoreModule returns none.
        /// </summary>
        private FileOperation fileoperation;

        private OptionManagement.UsrOtherSettings _usrOther;


        public event IntroScanStopEvent introStop;


        public event ToolItemRefresh ToolItemRefreshEvent;


        public event SendviaManually SendViaManuallyEvent;


        /// <summary>
        /// Set to true by Copy and false by Cut, and false until either runs; the paste progress
        /// handler reads it to report the paste as Copy or Move.
        /// </summary>
        private bool copyCheck = false;

        public EditEventOperation()
        {

            // Read before the null test below, so the settings are set even when no file operation
            // exists.
            _usrOther = UtilDataManager.GetInstance().UserOtherSettings;

            fileoperation = AppCoreModule.GetFileOperation();
            // With no file operation the constructor returns before it subscribes to command
            // completion and before it logs.
            if (fileoperation == null) { return; }
            fileoperation.AsyncCommandConmpleted += new AsyncCommandCompletedEventHandler(fileoperation_AsyncCommandConmpleted);
            Log.Output(Log.LogType.Info, "EditEventOperation", "EditEventOperation", "コンストラクタがコールされた");

        }


        public void Cut()
        {
            if (!CutCheck())
            {
                return;
            }
            // Raised with true before the clipboard is changed.
            if (introStop != null) introStop(true);

            DSSDataGridView listView = ContentList.CurrentView;
            // Makes a later paste report its progress as a move.
            copyCheck = false;
            SetSelectedFilesToClipboard(ClipboardEffect.move);
        }


        public void Copy()
        {
            if (!CopyCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            DSSDataGridView listView = ContentList.CurrentView;
            // Makes a later paste report its progress as a copy.
            copyCheck = true;
            SetSelectedFilesToClipboard(ClipboardEffect.copy);
        }

        /// <summary>
        /// The files of the selected dictations (or else documents) go to the clipboard as a
        /// file list, to be copied or moved by the next paste.
        /// </summary>
        private void SetSelectedFilesToClipboard(ClipboardEffect effect)
        {
            List<DictationReference> dictations = GetSelectedDictation();
            List<DocumentReference> documents = GetSelectedDocument();
            // Dictations win over documents. With two dictations and one document selected, only
            // the two dictation paths are used. With nothing selected, an empty array still goes
            // to the clipboard.
            string[] paths = (dictations != null) ? ChangePath(dictations) : (documents != null) ? ChangePath(documents) : new string[0];
            ClipboardHelper.SetFileList(paths, effect);
            if (ToolItemRefreshEvent != null)
            {
                ToolItemRefreshEvent();
            }
        }


        public void Paste()
        {
            if (!PasteCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            FolderReference parentFolder = ContentList.CurrentView.Folder;

            if (parentFolder == null)
            {
                Log.Output(Log.LogType.Info, "EditEventOperation", "Paste", "リストビュー表示しているFolderがない");
                return;
            }

            string[] paths = null;
            ClipboardEffect eff = ClipboardEffect.none;

            // Fills paths and eff by reference; PasteCheck has already required this call to
            // return Success.
            ClipboardHelper.GetFileList(ref paths, ref eff);
            CommandSpecification newCommand = null;
            List<string> dic = new List<string>();
            // Only null entries are dropped here, while PasteCheck also ignores empty strings.
            foreach (string s in paths) if (s != null) dic.Add(s);
            // A copy effect gives EFFECT_COPY and a move effect gives EFFECT_MOVE. Any other
            // effect returns at once, without refresh, event or log.
            if (eff == ClipboardEffect.copy)
            {
                fileoperation.PasteFile(parentFolder, dic, CopyEffect.EFFECT_COPY, out newCommand);
            }
            else if (eff == ClipboardEffect.move)
            {
                fileoperation.PasteFile(parentFolder, dic, CopyEffect.EFFECT_MOVE, out newCommand);
            }
            else
                return;

            // The list is refreshed right after the call, whatever its result.
            this.ContentList.Refresh();
            if (ToolItemRefreshEvent != null)
            {
                ToolItemRefreshEvent();
            }

            Log.Output(Log.LogType.Info, "EditEventOperation", "Paste", "処理終了");

        }


        public void Delete()
        {
            if (!DeleteCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            // Shift inverts the delete option (to the recycle box or completely), as the
            // file operation takes it.
            bool keyStatus = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            // The folder of the current view is passed as the folder the items are deleted from.
            FolderReference parentFolder = ContentList.CurrentView.Folder;
            List<DictationReference> dictations = GetSelectedDictation();
            List<DocumentReference> documents = GetSelectedDocument();
            CommandSpecification newCommand = null;
            // Dictations take precedence over documents. With neither selected nothing is deleted,
            // but the list is still refreshed and the event raised.
            if (dictations != null)
            {
                fileoperation.DeleteDictation(parentFolder, dictations, keyStatus, out newCommand);
            }
            else if (documents != null)
            {
                fileoperation.DeleteDocument(parentFolder, documents, keyStatus, out newCommand);
            }

            this.ContentList.Refresh();
            if (ToolItemRefreshEvent != null)
            {
                ToolItemRefreshEvent();
            }

            Log.Output(Log.LogType.Info, "EditEventOperation", "Delete", "処理終了");

        }


        public void SelectAll()
        {
            // SelectAllCheck is not consulted here.
            ContentList.CurrentView.SelectAll();
            Log.Output(Log.LogType.Info, "EditEventOperation", "SelectAll", "メソッド終了");

        }



        public void CopyToFolder()
        {
        }


        /// <summary>
        /// Returns a new list without the dictations that are both Edited and NotAssigned. A null
        /// list gives null and an empty list gives an empty list. For three entries of which one is
        /// Edited and NotAssigned, two are returned.
        /// </summary>
        private List<DictationReference> GetCopyToFolderDictatioinList(List<DictationReference> dictationList)
        {
            if (dictationList == null)
            {
                return null;
            }

            List<DictationReference> copyTarget = new List<DictationReference>();

            foreach (DictationReference dicRef in dictationList)
            {
                if (dicRef.DictationProcess == DictationProcess.Edited
                    && dicRef.DictationStatus == DictationStatus.NotAssigned)
                {
                    continue;
                }
                copyTarget.Add(dicRef);
            }
            return copyTarget;

        }


        public void MoveToFolder()
        {
            Log.Output(Log.LogType.Info, "EditEventOperation", "MoveToFolder", "処理終了");
        }



        public bool CutCheck()
        {
            return ContentList.CutCheck();
        }


        public bool CopyCheck()
        {
            return ContentList.CopyCheck();
        }


        /// <summary>
        /// Returns false when the SR folder is visible, when there is no list or view, or when the
        /// clipboard read fails. Otherwise paste is allowed only if the view has a folder and the
        /// clipboard holds a non-empty path.
        /// </summary>
        public bool PasteCheck()
        {

            if (ContentList.CheckSRFolderVisibility())
            {
                return false;
            }

            if (ContentList == null || ContentList.CurrentView == null)
            {
                return false;
            }

            string[] paths = null;
            ClipboardEffect eff = ClipboardEffect.none;

            // Any result other than Success disables paste.
            if (ClipboardHelper.GetFileList(ref paths, ref eff) != DssResult.Success)
            {
                return false;
            }

            FolderReference parentFolder = ContentList.CurrentView.Folder;

            List<string> dic = new List<string>();

            foreach (string s in paths)
            {
                // Null and empty paths are not counted, so a clipboard holding only empty strings
                // disables paste.
                if (s != null && s.Length > 0)
                    dic.Add(s);
            }

            // Something can be pasted into the folder of the list.
            return parentFolder != null && dic.Count > 0;
        }


        public bool DeleteCheck()
        {
            return ContentList.DeleteCheck();
        }


        /// <summary>
        /// Never enabled while the SR folder is visible. With the content pane focused, at least
        /// one item (TotalCount above zero) is needed; otherwise ContentList.EnablesSelectAll
        /// decides.
        /// </summary>
        public bool SelectAllCheck()
        {
            if (ContentList.CheckSRFolderVisibility())
            {
                return false;
            }

            if (ContentList.FocusedPane == true)
            {
                if (ContentList.TotalCount > 0)
                {
                    return true;
                }
            }
            else
            {
                if (ContentList.EnablesSelectAll())
                {
                    return true;
                }
            }
            return false;
        }


        public bool CopyToFolderCheck()
        {
            return ContentList.CopyToFolderCheck();

        }


        public bool MoveToFolderCheck()
        {
            return ContentList.MoveToFolderCheck();
        }


        /// <summary>
        /// Only the content pane is tested; every other focus gives none.
        /// </summary>
        public FocusSelect CheckFocus()
        {
            if (ContentList.FocusedPane)
            {
                return FocusSelect.contents;
            }

            return FocusSelect.none;
        }


        /// <summary>
        /// Returns null both when the list gives null and when it gives an empty list, so callers
        /// need to test for null only.
        /// </summary>
        private List<DictationReference> GetSelectedDictation()
        {
            List<DictationReference> selectdictationList = new List<DictationReference>();
            List<DictationReference> listdic = new List<DictationReference>();

            selectdictationList = ContentList.SelectedDictations;

            if (selectdictationList != null)
            {
                if (selectdictationList.Count > 0)
                    return selectdictationList;
            }
            return null;
        }


        /// <summary>
        /// Same rule as for dictations: null or empty gives null.
        /// </summary>
        private List<DocumentReference> GetSelectedDocument()
        {
            List<DocumentReference> selectdocumentList = new List<DocumentReference>();

            selectdocumentList = ContentList.SelectedDocuments;

            if (selectdocumentList != null)
            {
                if (selectdocumentList.Count > 0)
                    return selectdocumentList;
            }
            return null;
        }


        /// <summary>
        /// Same rule for logs: null or empty gives null.
        /// </summary>
        private List<LogReference> GetSelectedLog()
        {
            List<LogReference> selectLogList = new List<LogReference>();

            selectLogList = ContentList.SelectedLogs;

            if (selectLogList != null)
            {
                if (selectLogList.Count > 0)
                    return selectLogList;
            }

            return null;
        }


        /// <summary>
        /// Null entries are skipped, so the array can be shorter than the list. Three entries with
        /// one null give two paths.
        /// </summary>
        private string[] ChangePath(List<DictationReference> dictations)
        {
            var filePaths = new ArrayList();

            foreach (DictationReference dictation in dictations)
            {
                if (dictation != null)
                {
                    filePaths.Add(dictation.FilePath);
                }
            }
            return (string[])filePaths.ToArray(typeof(string));
        }


        private string[] ChangePath(List<DocumentReference> documents)
        {
            var filePaths = new ArrayList();

            foreach (DocumentReference document in documents)
            {
                if (document != null)
                {
                    filePaths.Add(document.FilePath);
                }
            }
            return (string[])filePaths.ToArray(typeof(string));
        }


        /// <summary>
        /// Drops null and empty strings and keeps the order. For { "a", null, "" } the result is a
        /// list holding "a" alone.
        /// </summary>
        private List<string> ToStringList(string[] strArray)
        {
            List<string> dic = new List<string>();
            foreach (string s in strArray)
                if ((s != null) && (s != ""))
                    dic.Add(s);
            return dic;
        }


        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// A pending cancel is passed to the operation through e.Cancel and cleared, so it cannot
        /// cancel a later operation; no progress is reported for that call.
        /// </summary>
        private void fileOperation_UpdateProgressDeleteFolder(object sender, UpdateProgressEventArgs e)
        {
            if (ProgressCancel == true)
            {
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }

            UpdateProgress(ProgressType.DeleteFolder, sender, e);
        }


        private void fileOperation_UpdateProgressDeleteDictation(object sender, UpdateProgressEventArgs e)
        {
            if (ProgressCancel == true)
            {
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }

            UpdateProgress(ProgressType.DeleteDictaion, sender, e);

            // At 100 or more, the status bar is reset and progress stopped; below that, status
            // slot 1 shows the deleting message.
            if (e.Progress >= 100)
            {
                StatusStripBar.SetDefaultStatus();
                ProgressStop();
            }
            else
            {
                StatusStripBar.SetText(1, Glossary.GetString(Glossary.IDMS_STATUSBAR_FILE_DELETEING));
            }
        }


        private void fileOperation_UpdateProgressPasteFile(object sender, UpdateProgressEventArgs e)
        {
            if (ProgressCancel == true)
            {
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }

            // Whether the last clipboard command was Copy or Cut decides the progress type shown
            // for the paste.
            if (copyCheck == true)
            {
                UpdateProgress(ProgressType.Copy, sender, e);
            }
            else
            {
                UpdateProgress(ProgressType.Move, sender, e);
            }

            // Only the status bar is reset here; the completion handler stops progress once
            // PasteFile completes.
            if (e.Progress >= 100)
            {
                StatusStripBar.SetDefaultStatus();
            }
        }


        /// <summary>
        /// Same cancel handling as the other progress handlers, reported as FileDrop.
        /// </summary>
        private void fileOperation_UpdateProgressFileDrop(object sender, UpdateProgressEventArgs e)
        {
            if (ProgressCancel == true)
            {
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }

            UpdateProgress(ProgressType.FileDrop, sender, e);
        }


        /// <summary>
        /// Only these five command kinds stop the progress display; completions of other kinds are
        /// ignored.
        /// </summary>
        private void fileoperation_AsyncCommandConmpleted(object sender, AsyncCommandCompletedEventArgs e)
        {
            AsyncCommand command = e.CommandKind;

            if (command == AsyncCommand.FileDrop
                || command == AsyncCommand.PasteFile
                || command == AsyncCommand.DeleteDictation
                || command == AsyncCommand.asyncCopyFolder
                || command == AsyncCommand.DeleteFolder)
            {
                ProgressStop();
            }
        }
    }
}
