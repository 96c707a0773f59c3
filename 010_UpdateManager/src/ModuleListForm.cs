/*
 * Fills a three-column list view (name, version, status text) from the model's module list. Each
 * row is found again by the module hash, which FillList stores as the item's key. Model events
 * update the status column in place and remove rows by hash. Selection changes and model events
 * run UpdateButtons, which decides from the selected module's state whether Install and Delete are
 * enabled. The list is rebuilt every time the form becomes visible, and install and delete
 * requests go to the model by hash.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.UpdateManagerLibrary;

namespace UpdateManager {
  /// <summary>
  /// Lists the modules the update manager holds, with their download status, and installs or
  /// deletes the one selected. Closing it only hides it, so the tray menu can show it again.
  /// </summary>
  public class ModuleListForm : UpdateManagerForm {
    private ListView moduleListView;
    private FlowLayoutPanel buttonPanel;
    private Button installButton;
    private Button deleteButton;
    private Button closeButton;

    public ModuleListForm() {
      InitializeComponent();
    }

    /// <summary>
    /// Returns null unless exactly one row is selected. The row's Tag holds the ModuleInformation
    /// that FillList put there.
    /// </summary>
    private ModuleInformation SelectedModule {
      get { return (moduleListView.SelectedItems.Count == 1) ? (ModuleInformation)moduleListView.SelectedItems[0].Tag : null; }
    }

    /// <summary>
    /// Install needs an executable module whose status is Completed and a model that is not
    /// executing anything. Delete needs a module that is not downloading and is not executing
    /// itself. With nothing selected, both buttons are disabled.
    /// </summary>
    public void UpdateButtons() {
      ModuleInformation info = SelectedModule;
      installButton.Enabled = info != null && info.IsExecutable && info.Status == ModuleStatus.Completed && !Model.IsExecuting;
      deleteButton.Enabled = info != null && info.Status != ModuleStatus.Downloading && !info.IsExecuting;
    }

    /// <summary>
    /// FillList set each row's Name to the hash, so RemoveByKey finds the row; an unknown hash
    /// removes nothing.
    /// </summary>
    public void Model_ModuleDeleted(string hash) {
      moduleListView.Items.RemoveByKey(hash);
      UpdateButtons();
    }

    public void Model_StatusChanged(ModuleInformation info, ModuleStatus status, int failCount, bool end) {
      SetStatus(info, status, info.Progress);
      UpdateButtons();
    }

    public void Model_InProgress(ModuleInformation info, int progress, long curSize, long totalSize) {
      SetStatus(info, info.Status, progress);
    }

    /// <summary>
    /// Subitem 2 is the status column. When no row matches, the whole list is rebuilt from the
    /// model instead of one row being added.
    /// </summary>
    private void SetStatus(ModuleInformation info, ModuleStatus status, int progress) {
      ListViewItem[] items = moduleListView.Items.Find(info.Hash, false);
      if (items.Length == 0) {
        // A module that was not there when the list was filled.
        FillList();
        return;
      }
      items[0].SubItems[2].Text = StatusText(status, progress);
    }

    private void FillList() {
      moduleListView.Items.Clear();
      foreach (ModuleInformation info in Model.ModuleList) {
        ListViewItem item = new ListViewItem(new string[] { info.PackageName + " " + info.ModuleName, info.ModuleVersionString, StatusText(info.Status, info.Progress) });
        item.Name = info.Hash;
        item.Tag = info;
        moduleListView.Items.Add(item);
      }
      UpdateButtons();
    }

    /// <summary>
    /// For Downloading, progress becomes the format's first argument; for example, 42 is placed
    /// into the glossary text. Completed and any status not listed give an empty status cell.
    /// </summary>
    private static string StatusText(ModuleStatus status, int progress) {
      switch (status) {
        case ModuleStatus.Downloading:
          return string.Format(Glossary.GetString(20014), progress);
        case ModuleStatus.DownloadCompleted:
          return Glossary.GetString(20016);
        case ModuleStatus.DownloadError:
          return Glossary.GetString(20015);
        case ModuleStatus.Pause:
          return Glossary.GetString(20034);
        default:
          return string.Empty;
      }
    }

    private void ModuleListForm_VisibleChanged(object sender, EventArgs e) {
      if (Visible) {
        FillList();
      }
    }

    private void ModuleListForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Only a close by the user is turned into a hide. Other close reasons, such as the
      // application exiting, let the form close for good.
      if (e.CloseReason == CloseReason.UserClosing) {
        e.Cancel = true;
        Hide();
      }
    }

    private void moduleListView_SelectedIndexChanged(object sender, EventArgs e) {
      UpdateButtons();
    }

    private void installButton_Click(object sender, EventArgs e) {
      ModuleInformation info = SelectedModule;
      if (info != null) {
        Model.Execute(info.Hash, string.Empty, string.Empty);
      }
      UpdateButtons();
    }

    private void deleteButton_Click(object sender, EventArgs e) {
      ModuleInformation info = SelectedModule;
      if (info != null) {
        // This handler leaves the row and the buttons as they are; only Model_ModuleDeleted
        // removes a row.
        Model.Delete(info.Hash);
      }
    }

    private void closeButton_Click(object sender, EventArgs e) {
      Hide();
    }

    private void InitializeComponent() {
      this.moduleListView = new ListView();
      this.buttonPanel = new FlowLayoutPanel();
      this.installButton = new Button();
      this.deleteButton = new Button();
      this.closeButton = new Button();
      this.buttonPanel.SuspendLayout();
      this.SuspendLayout();
      this.moduleListView.Dock = DockStyle.Fill;
      this.moduleListView.FullRowSelect = true;
      this.moduleListView.MultiSelect = false;
      this.moduleListView.View = View.Details;
      this.moduleListView.Columns.Add(Glossary.GetString(900000), 200);
      this.moduleListView.Columns.Add(Glossary.GetString(900001), 80);
      this.moduleListView.Columns.Add(Glossary.GetString(900002), 160);
      this.moduleListView.SelectedIndexChanged += new EventHandler(this.moduleListView_SelectedIndexChanged);
      this.buttonPanel.Dock = DockStyle.Bottom;
      this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
      this.buttonPanel.Height = 35;
      this.buttonPanel.Controls.AddRange(new Control[] { this.closeButton, this.deleteButton, this.installButton });
      this.installButton.Text = Glossary.GetString(900003);
      this.installButton.Click += new EventHandler(this.installButton_Click);
      this.deleteButton.Text = Glossary.GetString(900004);
      this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
      this.closeButton.Text = Glossary.GetString(900005);
      this.closeButton.Click += new EventHandler(this.closeButton_Click);
      this.ClientSize = new Size(460, 240);
      this.Controls.Add(this.moduleListView);
      this.Controls.Add(this.buttonPanel);
      this.Text = Glossary.GetString(20008);
      this.VisibleChanged += new EventHandler(this.ModuleListForm_VisibleChanged);
      this.FormClosing += new FormClosingEventHandler(this.ModuleListForm_FormClosing);
      this.buttonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
