/*
 * Lets the user pick which candidate dictation files to download. Each candidate becomes a checked
 * row with a folder icon and an hh:mm:ss length. Download copies the checked rows' files into
 * SelectedDictationFileList and closes with OK. The constructor stores the candidates, registers
 * icons and localizes captions, while rows are built only when the form loads, after which the
 * window forces itself to the front. Every check change sets the Download button's enabled state
 * from whether any row is checked, and handler exceptions are logged and shown rather than
 * propagated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    public partial class DownloadSelectionWCSDialog : Form
    {
        /// <summary>
        /// Returns the internal list itself, not a copy. It stays empty unless Download was
        /// clicked, so read it after the dialog returns OK.
        /// </summary>
        public List<WCSDownloadTargetDictationFile> SelectedDictationFileList
        {
            get
            {
                return this.selectedDictationFileList;
            }
        }

        /// <summary>
        /// Replaced by the constructor argument, so the caller's list is used by reference and
        /// edits made to it before the form loads still show up. A null argument makes the Load
        /// loop throw, which that handler catches and reports.
        /// </summary>
        private List<WCSDownloadTargetDictationFile> candidateDictationFileList = new List<WCSDownloadTargetDictationFile>();
        private List<WCSDownloadTargetDictationFile> selectedDictationFileList = new List<WCSDownloadTargetDictationFile>();

        /// <summary>
        /// These keys must match in three places: the images registered in
        /// InitializeFolderImageList, the key chosen per folder type in the Load handler, and the
        /// key each row is built with.
        /// </summary>
        private const string ImageKeyFolderA = "FolderA";
        private const string ImageKeyFolderB = "FolderB";
        private const string ImageKeyFolderC = "FolderC";
        private const string ImageKeyFolderD = "FolderD";
        private const string ImageKeyFolderE = "FolderE";
        private const string ImageKeyFolderF = "FolderF";
        private const string ImageKeyFolderG = "FolderG";
        private const string ImageKeyFolderOther = "FolderOther";

        public DownloadSelectionWCSDialog(List<WCSDownloadTargetDictationFile> dictationFileList)
        {
            this.candidateDictationFileList = dictationFileList;

            InitializeComponent();

            this.TopMost = true;

            // Must follow InitializeComponent, which creates folderImageList.
            this.InitializeFolderImageList();

            this.Text = Glossary.GetString(3206);
            this.Icon = Resources.Icon_FD;

            this.downloadButton.Text = Glossary.GetString(3703);
            this.cancelButton.Text = Glossary.GetString(1002);
            this.selectAllButton.Text = Glossary.GetString(2012);
            this.clearAllButton.Text = Glossary.GetString(2013);
            this.fileListView.Columns[0].Text = Glossary.GetString(2010);
            this.fileListView.Columns[1].Text = Glossary.GetString(2011);
        }

        /// <summary>
        /// Clearing first keeps a repeat call from adding a second image under each key.
        /// </summary>
        private void InitializeFolderImageList()
        {
            this.folderImageList.Images.Clear();

            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderA, Resources.DM_TM_Icon_CloseFolderA_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderB, Resources.DM_TM_Icon_CloseFolderB_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderC, Resources.DM_TM_Icon_CloseFolderC_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderD, Resources.DM_TM_Icon_CloseFolderD_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderE, Resources.DM_TM_Icon_CloseFolderE_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderF, Resources.DM_TM_Icon_CloseFolderF_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderG, Resources.DM_TM_Icon_CloseFolderG_22);
            this.folderImageList.Images.Add(DownloadSelectionWCSDialog.ImageKeyFolderOther, Resources.DM_TM_Icon_Folder_22);
        }

        /// <summary>
        /// Lets the dialog take focus even when another application owns the foreground. It joins
        /// this thread's input to the foreground window's thread so Activate is allowed, then
        /// detaches so the threads stay independent. Passing IntPtr.Zero asks only for the thread
        /// id.
        /// </summary>
        private void ShowTopScreen()
        {
            int foregroundWindowThreadId = DSS.App.FileDownloader.Win32.GetWindowThreadProcessId(DSS.App.FileDownloader.Win32.GetForegroundWindow(), IntPtr.Zero);
            int currenThreadId = AppDomain.GetCurrentThreadId();
            DSS.App.FileDownloader.Win32.AttachThreadInput(currenThreadId, foregroundWindowThreadId, true);
            Activate();
            DSS.App.FileDownloader.Win32.AttachThreadInput(currenThreadId, foregroundWindowThreadId, false);
        }

        /// <summary>
        /// Adds one row per candidate, in candidate order. An exception stops the loop, and since
        /// this handler does not close the form, the dialog stays open showing the rows added so
        /// far.
        /// </summary>
        private void DownloadSelectionWCSDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // 音声ファイルリスト欄にリストビューを追加する
                foreach (WCSDownloadTargetDictationFile dictation in this.candidateDictationFileList)
                {
                    // フォルダ情報を基にしてファイルのタイプを設定する
                    string imageType = DownloadSelectionWCSDialog.ImageKeyFolderOther;
                    switch (dictation.GetOriginalFolderLocation())
                    {
                        case DictationFolder.FolderType.FolderA:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderA;
                            break;
                        case DictationFolder.FolderType.FolderB:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderB;
                            break;
                        case DictationFolder.FolderType.FolderC:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderC;
                            break;
                        case DictationFolder.FolderType.FolderD:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderD;
                            break;
                        case DictationFolder.FolderType.FolderE:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderE;
                            break;
                        case DictationFolder.FolderType.FolderF:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderF;
                            break;
                        case DictationFolder.FolderType.FolderG:
                            imageType = DownloadSelectionWCSDialog.ImageKeyFolderG;
                            break;
                        // Folder types outside A to G keep the Other icon and are logged as a
                        // warning, not rejected.
                        default:
                            DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "dictation.SourceFolderType=[{0}]", dictation.GetOriginalFolderLocation().ToString());
                            break;
                    }

                    // リストビューに項目を追加する
                    DictationWCSListViewItem item = new DictationWCSListViewItem(dictation, imageType);
                    this.fileListView.Items.Add(item);
                }

                this.ShowTopScreen();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// Rebuilds the selection on every click, in list order. For example, with three rows where
        /// the first and third are checked, the list holds those two files in that order. The cast
        /// of each row holds because the Load handler adds only DictationWCSListViewItem rows.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.selectedDictationFileList.Clear();

                foreach (DictationWCSListViewItem item in this.fileListView.Items)
                {
                    if (item.Checked)
                    {
                        this.selectedDictationFileList.Add(item.Dictation);
                    }
                }

                // If an exception occurs before this line, the result stays unset and the dialog
                // stays open.
                this.DialogResult = DialogResult.OK;

                this.Close();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton, so Esc lands here too. SelectedDictationFileList is left unchanged.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;

                this.Close();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new object[] { ex.Message }));
            }
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Each row whose state changes raises ItemChecked, so the Download button state is
                // refreshed as rows flip.
                foreach (ListViewItem item in this.fileListView.Items)
                {
                    item.Checked = true;
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new object[] { ex.Message }));
            }
        }

        private void clearAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in this.fileListView.Items)
                {
                    item.Checked = false;
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// Scans all rows rather than looking at e.Item, stopping at the first checked one. It runs
        /// once for each row that changes, including during select all and clear all.
        /// </summary>
        private void fileListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                bool isChecked = false;

                foreach (ListViewItem item in this.fileListView.Items)
                {
                    if (item.Checked)
                    {
                        isChecked = true;
                        break;
                    }
                }

                if (isChecked)
                {
                    this.downloadButton.Enabled = true;
                }
                else
                {
                    this.downloadButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new object[] { ex.Message }));
            }
        }
    }

    /// <summary>
    /// 自動ダウンロードの対象となる音声ファイル情報を管理するクラス
    /// </summary>
    public class DictationWCSListViewItem : ListViewItem
    {
        private WCSDownloadTargetDictationFile dictation;
        public WCSDownloadTargetDictationFile Dictation
        {
            get
            {
                return this.dictation;
            }
        }

        /// <summary>
        /// The empty text is passed only to reach the base constructor that takes an image key. The
        /// file name then fills the first column and the recording time the second, matching the
        /// designer's two columns, and rows start checked.
        /// </summary>
        public DictationWCSListViewItem(WCSDownloadTargetDictationFile dictation, string imageKey)
            : base(string.Empty, imageKey)
        {
            this.dictation = dictation;

            this.Text = this.dictation.FileName;
            string recordingTimeText = this.GetRecordingTimeText(this.dictation.RecordingTime);
            this.SubItems.Add(recordingTimeText);
            this.Checked = true;
        }

        /// <summary>
        /// 録音時間表示文字列を返す
        /// </summary>
        private string GetRecordingTimeText(int recordingTime)
        {
            // The value is taken as milliseconds and truncated to whole seconds. For example,
            // 3,723,500 gives 3,723 s, which splits into 1 hour, 123 s left, then 2 minutes and 3
            // seconds, shown as 01:02:03. Hours above 99 print with more digits, and negative
            // input gives negative fields.
            recordingTime = recordingTime / 1000;
            int hour = recordingTime / 3600;
            int minitesSources = recordingTime % 3600;
            int minites = minitesSources / 60;
            int seconds = minitesSources % 60;
            return string.Format("{0:00}:{1:00}:{2:00}", hour, minites, seconds);
        }
    }
}
