/*
 * Shows a checkable list of device files and returns the ones the user leaves checked. The caller
 * passes the candidate files to the constructor. On Load, each file becomes a
 * DictationListViewItem with its name, an hh:mm:ss duration and a folder icon picked from its
 * SourceFolderType. Items start checked, and the check handler keeps the download button enabled
 * only while at least one item is checked. The download click copies the checked files into
 * SelectedDictationFileList before closing with OK. Each handler catches exceptions, logs them and
 * shows a glossary error message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DSS.App.FileDownloader.Properties;


namespace DSS.App.FileDownloader
{
  public class DownloadSelectionDialog : Form
  {
    /// <summary>
    /// Keys into folderImageList that are also given to each list item as its image key, so every
    /// key used in Load must be one added in InitializeFolderImageList.
    /// </summary>
    private const string ImageKeyFolderA     = "FolderA";
    private const string ImageKeyFolderB     = "FolderB";
    private const string ImageKeyFolderC     = "FolderC";
    private const string ImageKeyFolderD     = "FolderD";
    private const string ImageKeyFolderE     = "FolderE";
    private const string ImageKeyFolderF     = "FolderF";
    private const string ImageKeyFolderG     = "FolderG";
    private const string ImageKeyFolderOther = "FolderOther";

    private IContainer components;
    private Button downloadButton;
    private Button cancelButton;
    private ImageList folderImageList;
    private ListView fileListView;
    private Button selectAllButton;
    private Button clearAllButton;
    private ColumnHeader fileName;
    private ColumnHeader duration;

    /// <summary>
    /// Refers to the caller's list itself once the constructor assigns it; Load reads it to build
    /// the items.
    /// </summary>
    List<DictationDeviceFile> candidateDictationFileList = new List<DictationDeviceFile>();
    List<DictationDeviceFile> selectedDictationFileList  = new List<DictationDeviceFile>();
    /// <summary>
    /// Filled only by the download click, so it stays empty when the dialog is cancelled.
    /// </summary>
    public List<DictationDeviceFile> SelectedDictationFileList
    {
      get { return selectedDictationFileList; }
    }

    /// <summary>
    /// InitializeComponent must run first, because the buttons, the image list and the two columns
    /// indexed below exist only after it.
    /// </summary>
    public DownloadSelectionDialog(List<DictationDeviceFile> dictationFileList)
    {
      candidateDictationFileList = dictationFileList;

      InitializeComponent();
      InitializeFolderImageList();

      Text                          = Glossary.GetString(GlossaryID.ID_WCS_3206);  // auto download
      Icon                          = Resources.Icon_FD;
      downloadButton.Text           = Glossary.GetString(GlossaryID.ID_WCS_3703);  // download
      cancelButton.Text             = Glossary.GetString(GlossaryID.ID_WCS_1002);  // cancel
      selectAllButton.Text          = Glossary.GetString(GlossaryID.ID_WCS_2012);  // select all
      clearAllButton.Text           = Glossary.GetString(GlossaryID.ID_WCS_2013);  // uncheck
      fileListView.Columns[0].Text  = Glossary.GetString(GlossaryID.ID_WCS_2010);  // file name
      fileListView.Columns[1].Text  = Glossary.GetString(GlossaryID.ID_WCS_2011);  // duration
    }

    private void InitializeFolderImageList()
    {
      folderImageList.Images.Clear();

      folderImageList.Images.Add(ImageKeyFolderA, Resources.DM_TM_Icon_CloseFolderA_22);
      folderImageList.Images.Add(ImageKeyFolderB, Resources.DM_TM_Icon_CloseFolderB_22);
      folderImageList.Images.Add(ImageKeyFolderC, Resources.DM_TM_Icon_CloseFolderC_22);
      folderImageList.Images.Add(ImageKeyFolderD, Resources.DM_TM_Icon_CloseFolderD_22);
      folderImageList.Images.Add(ImageKeyFolderE, Resources.DM_TM_Icon_CloseFolderE_22);
      folderImageList.Images.Add(ImageKeyFolderF, Resources.DM_TM_Icon_CloseFolderF_22);
      folderImageList.Images.Add(ImageKeyFolderG, Resources.DM_TM_Icon_CloseFolderG_22);
      folderImageList.Images.Add(ImageKeyFolderOther, Resources.DM_TM_Icon_Folder_22);
    }

    /// <summary>
    /// Attaches this thread's input to the thread reported for the foreground window and calls
    /// Activate while attached, so the dialog can take focus from that window. It then detaches, so
    /// the two threads do not stay linked.
    /// </summary>
    private void ShowTopScreen()
    {
      int processId = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
      int threadId  = AppDomain.GetCurrentThreadId();
      Win32.AttachThreadInput(threadId, processId, true);
      Activate();
      Win32.AttachThreadInput(threadId, processId, false);
    }

    private void DownloadSelectionDialog_Load(object sender, EventArgs e)
    {
      try
      {
        foreach (DictationDeviceFile dictation in candidateDictationFileList)
        {
          // Fallback for any folder type not matched below. For example, a type outside FolderA to
          // FolderG gets the plain folder icon and a logged warning.
          string folderImageKey = ImageKeyFolderOther;

          switch (dictation.SourceFolderType)
          {
          case DictationFolder.FolderType.FolderA:
            folderImageKey = ImageKeyFolderA;
            break;
          case DictationFolder.FolderType.FolderB:
            folderImageKey = ImageKeyFolderB;
            break;
          case DictationFolder.FolderType.FolderC:
            folderImageKey = ImageKeyFolderC;
            break;
          case DictationFolder.FolderType.FolderD:
            folderImageKey = ImageKeyFolderD;
            break;
          case DictationFolder.FolderType.FolderE:
            folderImageKey = ImageKeyFolderE;
            break;
          case DictationFolder.FolderType.FolderF:
            folderImageKey = ImageKeyFolderF;
            break;
          case DictationFolder.FolderType.FolderG:
            folderImageKey = ImageKeyFolderG;
            break;
          default:
            DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "dictation.SourceFolderType=[{0}]", dictation.SourceFolderType.ToString());
            break;
          }

          DictationListViewItem item = new DictationListViewItem(dictation, folderImageKey);
          fileListView.Items.Add(item);
        }

        ShowTopScreen();
      }
      catch (Exception exp)
      {
        // An error while filling leaves the dialog open with the items already added.
        DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exp);
        MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new string[] {exp.Message}));
      }
    }

    /// <summary>
    /// Runs on downloadButton's Click, and on Enter because that button is the form's AcceptButton.
    /// Clearing first makes a second click rebuild the selection instead of appending duplicates.
    /// The cast in the foreach holds because Load adds only DictationListViewItem objects.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      try
      {
        selectedDictationFileList.Clear();
        foreach (DictationListViewItem item in fileListView.Items)
        {
          if (item.Checked == true)
          {
            selectedDictationFileList.Add(item.Dictation);
          }
        }

        DialogResult = DialogResult.OK;
        Close();
      }
      catch (Exception exp)
      {
        DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exp);
        MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new string[] {exp.Message}));
      }
    }

    /// <summary>
    /// Also reached by Esc, because this button is the form's CancelButton.
    /// </summary>
    private void cancelButton_Click(object sender, EventArgs e)
    {
      try
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }
      catch (Exception exp)
      {
        DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exp);
        MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new string[] {exp.Message}));
      }
    }

    /// <summary>
    /// Each item whose state actually changes raises ItemChecked, so the download button is
    /// re-evaluated along the way.
    /// </summary>
    private void selectAllButton_Click(object sender, EventArgs e)
    {
      try
      {
        foreach (ListViewItem item in fileListView.Items)
        {
          item.Checked = true;
        }
      }
      catch (Exception exp)
      {
        DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exp);
        MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new string[] {exp.Message}));
      }
    }

    private void clearAllButton_Click(object sender, EventArgs e)
    {
      try
      {
        foreach (ListViewItem item in fileListView.Items)
        {
          item.Checked = false;
        }
      }
      catch (Exception exp)
      {
        DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exp);
        MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new string[] {exp.Message}));
      }
    }

    /// <summary>
    /// Stops at the first checked item; unchecking the last checked item disables the download
    /// button. The button's Enabled state is changed only here.
    /// </summary>
    private void fileListView_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      try
      {
        bool isAnyItemChecked = false;
        foreach (ListViewItem item in fileListView.Items)
        {
          if (item.Checked == true)
          {
            isAnyItemChecked = true;
            break;
          }
        }
        if (isAnyItemChecked == true)
        {
          downloadButton.Enabled = true;
        }
        else
        {
          downloadButton.Enabled = false;
        }
      }
      catch (Exception exp)
      {
        DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", exp);
        MessageBox.ShowError(Glossary.GetFormatString(GlossaryID.ID_MSG_83002, new string[] {exp.Message}));
      }
    }

    /// <summary>
    /// folderImageList was created with components as its container, so disposing components
    /// releases it as well.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components        = new Container();
      this.downloadButton    = new Button();
      this.cancelButton      = new Button();
      this.folderImageList   = new ImageList(this.components);
      this.fileListView      = new ListView();
      this.fileName          = new ColumnHeader();
      this.duration          = new ColumnHeader();
      this.selectAllButton   = new Button();
      this.clearAllButton    = new Button();
      this.SuspendLayout();
      // 
      // downloadButton
      // 
      this.downloadButton.Font     = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
      this.downloadButton.Location = new Point(327, 256);
      this.downloadButton.Margin   = new Padding(3, 4, 3, 4);
      this.downloadButton.Name     = "downloadButton";
      this.downloadButton.Size     = new Size(150, 25);
      this.downloadButton.TabIndex = 1;
      this.downloadButton.Text     = "download";
      this.downloadButton.UseVisualStyleBackColor = true;
      this.downloadButton.Click   += new EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Font         = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
      this.cancelButton.Location     = new Point(483, 256);
      this.cancelButton.Margin       = new Padding(3, 4, 3, 4);
      this.cancelButton.Name         = "cancelButton";
      this.cancelButton.Size         = new Size(150, 25);
      this.cancelButton.TabIndex     = 2;
      this.cancelButton.Text         = "cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click       += new EventHandler(this.cancelButton_Click);
      // 
      // folderImageList
      // 
      this.folderImageList.ColorDepth           = ColorDepth.Depth32Bit;
      this.folderImageList.ImageSize            = new Size(16, 16);
      this.folderImageList.TransparentColor     = Color.Transparent;
      // 
      // fileListView
      // 
      this.fileListView.CheckBoxes   = true;
      this.fileListView.Columns.AddRange(new ColumnHeader[] {
      this.fileName,
      this.duration});
      this.fileListView.Font         = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.fileListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
      this.fileListView.Location     = new Point(12, 12);
      this.fileListView.Margin       = new Padding(3, 4, 3, 4);
      this.fileListView.Name         = "fileListView";
      this.fileListView.Size         = new Size(621, 235);
      this.fileListView.SmallImageList  = this.folderImageList;
      this.fileListView.TabIndex        = 3;
      this.fileListView.UseCompatibleStateImageBehavior = false;
      this.fileListView.View            = View.Details;
      this.fileListView.ItemChecked    += new ItemCheckedEventHandler(this.fileListView_ItemChecked);
      // 
      // fileName
      // 
      this.fileName.Text  = "fileName";
      this.fileName.Width = 380;
      // 
      // duration
      // 
      this.duration.Text  = "duration";
      this.duration.Width = 180;
      // 
      // selectAllButton
      // 
      this.selectAllButton.Font     = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
      this.selectAllButton.Location = new Point(12, 256);
      this.selectAllButton.Margin   = new Padding(3, 4, 3, 4);
      this.selectAllButton.Name     = "selectAllButton";
      this.selectAllButton.Size     = new Size(150, 25);
      this.selectAllButton.TabIndex = 4;
      this.selectAllButton.Text     = "selectAll";
      this.selectAllButton.UseVisualStyleBackColor = true;
      this.selectAllButton.Click   += new EventHandler(this.selectAllButton_Click);
      // 
      // clearAllButton
      // 
      this.clearAllButton.Font     = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
      this.clearAllButton.Location = new Point(171, 256);
      this.clearAllButton.Margin   = new Padding(3, 4, 3, 4);
      this.clearAllButton.Name     = "clearAllButton";
      this.clearAllButton.Size     = new Size(150, 25);
      this.clearAllButton.TabIndex = 5;
      this.clearAllButton.Text     = "clearAll";
      this.clearAllButton.UseVisualStyleBackColor = true;
      this.clearAllButton.Click   += new EventHandler(this.clearAllButton_Click);
      // 
      // DownloadSelectionDialog
      // 
      this.AcceptButton       = this.downloadButton;
      this.AutoScaleDimensions= new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode      = AutoScaleMode.Font;
      this.CancelButton       = this.cancelButton;
      this.ClientSize         = new Size(645, 289);
      this.Controls.Add(this.clearAllButton);
      this.Controls.Add(this.selectAllButton);
      this.Controls.Add(this.fileListView);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.downloadButton);
      this.Font               = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
      this.FormBorderStyle    = FormBorderStyle.FixedDialog;
      this.Margin             = new Padding(3, 4, 3, 4);
      this.MaximizeBox        = false;
      this.MinimizeBox        = false;
      this.Name               = "DownloadSelectionDialog";
      this.StartPosition      = FormStartPosition.CenterScreen;
      this.Text               = "autoDownload";
      this.Load              += new EventHandler(this.DownloadSelectionDialog_Load);
      this.ResumeLayout(false);

    }
  }

  /// <summary>
  /// One list row: the file name as text, the formatted duration as a subitem, and the source file
  /// object exposed by Dictation.
  /// </summary>
  public class DictationListViewItem : ListViewItem
  {
    DictationDeviceFile dictation = null;
    public DictationDeviceFile Dictation
    {
      get { return dictation; }
    }

    /// <summary>
    /// The base receives empty text only so the image key is set; the real text comes from the file
    /// name. Items start checked, so every file is selected by default.
    /// </summary>
    public DictationListViewItem(DictationDeviceFile dictation, string imageKey) : base(string.Empty, imageKey)
    {
      this.dictation = dictation;

      this.Text = this.dictation.FileName;
      string durationText = GetRecordingTimeText(this.dictation.RecordingTime);
      this.SubItems.Add(durationText);
      this.Checked = true;
    }

    /// <summary>
    /// Divides by 1000, dropping the remainder, then splits the seconds. For example, 3,725,500
    /// gives 3725 s, which is hour 1, remainder 125, min 2 and sec 5, so "01:02:05". Above 99
    /// hours, more digits print, since "00" only sets a minimum width.
    /// </summary>
    private string GetRecordingTimeText(int recordingTime)
    {
      recordingTime /= 1000;
      int hour   = recordingTime / 3600;
      int minRem = recordingTime % 3600;
      int min    = minRem / 60;
      int sec    = minRem % 60;

      return String.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
    }
  }
}
