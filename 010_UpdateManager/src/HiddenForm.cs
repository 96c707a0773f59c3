/*
 * Hosts the update manager in an invisible tray-icon form that turns model events into dialogs,
 * balloon tips, tooltip text and icon animation. A private stub, registered with InitializeServer,
 * forwards remote commands to form methods, and those methods re-post themselves to the UI thread
 * when InvokeRequired is true. The _cliticalScreen counter tracks open dialogs and firmware
 * warnings. While it is nonzero, commands are refused and exit requests and automatic closing are
 * blocked. After each command or firmware result, CanAutoClose decides whether SetSelfCloseTimeout
 * arms a one-shot timer, whose tick closes the form only when the model holds no update data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.UpdateManagerLibrary;

namespace UpdateManager {
  public class HiddenForm : UpdateManagerForm {
    private IContainer components;
    private NotifyIcon notifyIcon;
    private System.Windows.Forms.Timer animTimer;
    private System.Windows.Forms.Timer selfCloseTimer;
    private ContextMenuStrip iconMenuStrip;
    private ToolStripMenuItem versionToolStripMenuItem;
    private ToolStripMenuItem showToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;

    /// <summary>
    /// Counts dialogs and warnings that are currently open; any value above 0 makes
    /// CanAcceptCommand and CanAutoClose false and makes exitReceiver_ReceiveExit ignore exit
    /// requests.
    /// </summary>
    private int _cliticalScreen = 0;
    private int _animIconIndex = 0;
    /// <summary>
    /// Last status drawn on the tray icon, so that SetIconStatus can skip repeated statuses without
    /// restarting the animation.
    /// </summary>
    private ModuleStatus _iconStatus = ModuleStatus.None;
    /// <summary>
    /// Non-modal warning shown during upload-method firmware updates; while it is set, it holds one
    /// count in _cliticalScreen that NotifyEndFirmwareUpdate releases.
    /// </summary>
    private CustomNotificationDialog warningDuringFwUpdating;

    private IconCollection _iconCollection = new IconCollection();
    private UpdateManagerStub _stub;
    private VersionDialog _versionDialog = null;
    private ModuleListForm _moduleListForm = null;
    private ExitReceiver exitReceiver;

    /// <summary>
    /// These delegate types let each command method re-post itself with BeginInvoke when it is
    /// called off the UI thread.
    /// </summary>
    private delegate bool CheckUpdateCommand(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck);
    private delegate bool ExecuteCommand(string updataPath, string requestAppPath, string dssRestartSwitch);
    private delegate void DownloadLatestFirmwareCommand(string serverUri);
    private delegate void UpdateFirmwareCommand(string deviceName, string serialNumber);

    /// <summary>
    /// Matches NotifyEndFirmwareUpdate so that it can re-post itself and wait for the return value
    /// with EndInvoke.
    /// </summary>
    public delegate int NotifyFirmwareUpdateEventHandler(Device device, bool success);

    /// <summary>
    /// As a MarshalByRefObject the stub is reached through a proxy, so its calls can arrive off the
    /// UI thread; each form method it calls checks InvokeRequired for that reason.
    /// </summary>
    private class UpdateManagerStub : MarshalByRefObject, IUpdateManager {
      private HiddenForm _form;

      public UpdateManagerStub(HiddenForm form) {
        _form = form;
      }

      public bool CheckUpdate(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck) {
        return _form.Stub_CheckUpdate(packageName, moduleName, managementType, currentVersion, updateInfoUri, showConfirm, autoCheck);
      }

      public bool Execute(string updataPath, string requestAppPath, string dssRestartSwitch) {
        return _form.Stub_Execute(updataPath, requestAppPath, dssRestartSwitch);
      }

      public void RequestToDownloadLatestFirmware(string serverUri) {
        _form.DownloadLatestFirmware(serverUri);
      }

      public void RequestToUpdateFirmware(string deviceName, string serialNumber) {
        _form.UpdateFirmware(deviceName, serialNumber);
      }
    }

    /// <summary>
    /// Commands are accepted only when no dialog or warning is counted and no download is running.
    /// </summary>
    private bool CanAcceptCommand {
      get {
        return 0 == _cliticalScreen && !Model.IsDownloading;
      }
    }

    /// <summary>
    /// Automatic closing additionally requires that the model holds no update data and no firmware
    /// update is running.
    /// </summary>
    private bool CanAutoClose {
      get { return 0 == _cliticalScreen && !Model.HasUpdata && !Model.IsUpdatingFirmware; }
    }

    public IconCollection Icons {
      get { return _iconCollection; }
    }

    public HiddenForm() {
      InitializeComponent();

      _stub = new UpdateManagerStub(this);

      exitReceiver = new ExitReceiver();
      exitReceiver.ReceiveExit += new EventHandler(exitReceiver_ReceiveExit);
    }

    /// <summary>
    /// Subscribes to the model's events before starting the server. If registration fails, the form
    /// closes before the model is restored or the icon is shown. A test-mode dialog is modal and
    /// holds up the auto-close check until it is dismissed.
    /// </summary>
    private void HiddenForm_Load(object sender, EventArgs e) {
      ManagerMode.SetMode(ManagerMode.ModeParam.Manager_Update);
      _versionDialog = new VersionDialog();
      _moduleListForm = new ModuleListForm();
      versionToolStripMenuItem.Text = Glossary.GetString(20007);
      showToolStripMenuItem.Text = Glossary.GetString(20006);
      exitToolStripMenuItem.Text = Glossary.GetString(20005);

      Model.DownloadConfim += new DownloadConfimEventHandler(Model_DownloadConfirm);
      Model.DownloadNothing += new DownloadNothingEventHandler(Model_DownloadNoting);
      Model.ModuleDeleted += new ModuleDeletedEventHandler(Model_ModuleDeleted);
      Model.DownloadError += new DownloadErrorEventHandler(Model_DownloadError);
      Model.StatusChanged += new StatusChangedEventHandler(Model_StatusChanged);
      Model.InProgress += new InProgressEventHandler(Model_InProgress);
      Model.UpdateBegin += new UpdateBeginEventHandler(Model_UpdateBegin);
      Model.UpdateEnd += new UpdateEndEventHandler(Model_UpdateEnd);
      Model.PreFirmwareUpdate += new PreFirmwareUpdateEventHandler(OnPreFirmwareUpdate);
      Model.BeginFirmwareUpdate += new BeginFirmwareUpdateEventHandler(OnBeginFirmwareUpdate);
      Model.EndFirmwareUpdate += new EndFirmwareUpdateEventHandler(OnEndFirmwareUpdate);

      if(!UpdateManagerCommon.InitializeServer(_stub, "100")) {
        Close();
        return;
      }

      // The icon is made visible only after the model has been restored, so its first state
      // reflects the restored data.
      Model.Restore();
      notifyIcon.Visible = true;

      if(Model.IsTestMode) {
        TestForm form = new TestForm();
        form.ShowDialog(this);
      }

      if(CanAutoClose) {
        SetSelfCloseTimeout(Model.SelfCloseTimeout);
      }
    }

    private void HiddenForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Mono's NotifyIcon, disposed while shown after a balloon tip, fails again when finalized at exit.
      notifyIcon.Visible = false;
      UpdateManagerCommon.UninitializeServer(_stub);
    }

    /// <summary>
    /// Together with zero opacity, the minimized state and no taskbar entry, hiding on first show
    /// keeps the form from ever appearing.
    /// </summary>
    private void HiddenForm_Shown(object sender, EventArgs e) {
      this.Hide();
    }

    /// <summary>
    /// Interlocked keeps the count exact even for handlers such as Model_DownloadConfirm that do
    /// not marshal to the UI thread.
    /// </summary>
    private void EnterCliticalScreen() {
      Interlocked.Increment(ref _cliticalScreen);
    }

    private void LeaveCriticalScreen() {
      Interlocked.Decrement(ref _cliticalScreen);
    }

    /// <summary>
    /// Returns true only when the user answers Yes. The count is held while the modal dialog is
    /// open, and finally releases it even if the dialog throws.
    /// </summary>
    private bool Model_DownloadConfirm(ModuleInformation info, string language, string descriptionFilePath, string styleSheetFilePath) {
      bool result = false;
      try {
        EnterCliticalScreen();
        NotificationDialog form = new NotificationDialog(language, descriptionFilePath, styleSheetFilePath, info.ModuleVersionString, info.FileSize);
        form.SetDisplayInformation();
        result = (DialogResult.Yes == form.ShowDialog());
        form.Dispose();
      } finally {
        LeaveCriticalScreen();
      }

      return result;
    }

    /// <summary>
    /// Off the UI thread this posts itself and then blocks in EndInvoke until the user answers, so
    /// the calling thread receives the Yes/No decision as its return value.
    /// </summary>
    private bool OnPreFirmwareUpdate(Device device, FirmwareInformation firmInfo) {
      if (this.InvokeRequired) {
        IAsyncResult asyncResult = BeginInvoke(new PreFirmwareUpdateEventHandler(OnPreFirmwareUpdate), device, firmInfo);
        return (bool)base.EndInvoke(asyncResult);
      }

      CustomNotificationDialog dlg = null;

      try {
        EnterCliticalScreen();
        
        string msg = string.Format(Glossary.GetString(20059), firmInfo.PackageName, firmInfo.ModuleVersionString);
        // The extra note is appended only when both the device type and the upload method match.
        if (Device.DeviceType.DorvetroCamera == device.Type && Device.UpdateMethod.Upload == device.FirmwareUpdateMethod) {
          msg += "\n" + Glossary.GetString(20064);
        }

        dlg = new CustomNotificationDialog(msg, SystemIcons.Information, CustomNotificationDialog.ButtonStyle.YesNoDetail);
        dlg.SetDescription(Model.Language, firmInfo.DescriptonPath, Model.SheetFilePath);

        // The return happens inside try, so finally still disposes the dialog and releases the
        // count after the answer.
        return (DialogResult.Yes == dlg.ShowDialog());
      } finally {
        if (dlg != null)
          dlg.Dispose();

        LeaveCriticalScreen();
      }
    }

    /// <summary>
    /// Posts itself without waiting. Only upload-method updates open the buttonless warning, and
    /// that warning keeps one count until NotifyEndFirmwareUpdate closes it; copy-method updates
    /// show no warning.
    /// </summary>
    private void OnBeginFirmwareUpdate(Device device) {
      if (this.InvokeRequired) {
        BeginInvoke(new BeginFirmwareUpdateEventHandler(OnBeginFirmwareUpdate), device);
        return;
      }

      if (null != _moduleListForm)
        _moduleListForm.UpdateButtons();

      if (device.FirmwareUpdateMethod == Device.UpdateMethod.Upload) {
        warningDuringFwUpdating = new CustomNotificationDialog(Glossary.GetString(20062), SystemIcons.Information,
          CustomNotificationDialog.ButtonStyle.None);
        EnterCliticalScreen();
        warningDuringFwUpdating.Show();
      }
    }

    /// <summary>
    /// The int result exists only for the marshalling delegate and is discarded here.
    /// </summary>
    private void OnEndFirmwareUpdate(Device device, bool success) {
      NotifyEndFirmwareUpdate(device, success);
    }

    /// <summary>
    /// Like OnPreFirmwareUpdate, this blocks a caller that is off the UI thread until the result
    /// dialog has been dismissed.
    /// </summary>
    private int NotifyEndFirmwareUpdate(Device device, bool success) {
      if (this.InvokeRequired) {
        IAsyncResult asyncResult = BeginInvoke(new NotifyFirmwareUpdateEventHandler(NotifyEndFirmwareUpdate), device, success);
        return (int)base.EndInvoke(asyncResult);
      }

      if (null != _moduleListForm)
        _moduleListForm.UpdateButtons();

      CustomNotificationDialog dlg = null;

      try {
        // Releases the count taken in OnBeginFirmwareUpdate, only when this update showed a warning:
        // the field is cleared once it is closed, so each warning is left once.
        if (warningDuringFwUpdating != null) {
          warningDuringFwUpdating?.Close();
          warningDuringFwUpdating = null;
          LeaveCriticalScreen();
        }

        // Example: a successful upload update starts at count 1 from the warning, drops to 0 when
        // the warning closes, rises to 1 here, shows no dialog and returns to 0 in finally, so the
        // auto-close check below can pass.
        EnterCliticalScreen();

        // A successful copy-method update shows a completion message and a successful upload
        // update shows nothing; any failure shows the error dialog whatever the method.
        if (success) {
          if (device.FirmwareUpdateMethod == Device.UpdateMethod.Copy) {
            dlg = new CustomNotificationDialog(Glossary.GetString(20060), SystemIcons.Information, CustomNotificationDialog.ButtonStyle.OK);
            dlg.ShowDialog();
          }
        } else {
          dlg = new CustomNotificationDialog(Glossary.GetString(20061), SystemIcons.Error, CustomNotificationDialog.ButtonStyle.OK);
          dlg.ShowDialog();
        }
      } finally {
        if (dlg != null)
          dlg.Dispose();

        LeaveCriticalScreen();

        // The auto-close check runs after the count has been released, so it reflects the state
        // once the dialog is gone.
        if (CanAutoClose) {
          SetSelfCloseTimeout(Model.SelfCloseTimeout);
        }
      }

      return 0;
    }

    /// <summary>
    /// With autoCheck, no dialog is shown, but the count is still taken and released.
    /// </summary>
    private void Model_DownloadNoting(bool isSoftware, bool autoCheck) {
      try {
        EnterCliticalScreen();

        if (!autoCheck) {
          DownloadNothingDialog form = new DownloadNothingDialog(isSoftware);
          form.ShowDialog();
        }
      } finally {
        LeaveCriticalScreen();
      }
    }

    private void Model_ModuleDeleted(string hash) {
      if (_moduleListForm != null && !_moduleListForm.IsDisposed) {
        _moduleListForm.Model_ModuleDeleted(hash);
      }

      // Unlike the command paths, this closes at once rather than through the self-close timer.
      if (CanAutoClose) {
        Close();
      }
    }

    private void Model_DownloadError(WebExceptionStatus webExpStatus, bool autoCheck) {
      try {
        EnterCliticalScreen();

        if (!autoCheck) {
          DownloadErrorDialog form = new DownloadErrorDialog(webExpStatus);
          form.ShowDialog();
        }
      } finally {
        LeaveCriticalScreen();
      }
    }

    /// <summary>
    /// Posts itself without waiting. Balloon tips appear only for the final report (end) of a
    /// download error or completion; other statuses only update the icon and the tooltip.
    /// </summary>
    private void Model_StatusChanged(ModuleInformation info, ModuleStatus status, int failCount, bool end) {
      if (this.InvokeRequired) {
        BeginInvoke(new StatusChangedEventHandler(Model_StatusChanged), info, status, failCount, end);
        return;
      }

      SetIconStatus(status);
      UpdateToolTipText(status, info.Progress);

      if (_moduleListForm != null && !_moduleListForm.IsDisposed) {
        _moduleListForm.Model_StatusChanged(info, status, failCount, end);
      }

      if (end) {
        try {
          switch (status) {
            case ModuleStatus.DownloadError:
              notifyIcon.ShowBalloonTip(30, Glossary.GetString(20008), Glossary.GetString(20017), ToolTipIcon.Error);
              break;
            case ModuleStatus.DownloadCompleted:
              notifyIcon.ShowBalloonTip(30, Glossary.GetString(20008), Glossary.GetString(20018), ToolTipIcon.Info);
              break;
          }
        } catch (Exception) {
          // notifyIcon 이 display 되지 않은 상태에서 balloon notify 를 display 하려는 경우
          // 간혹 예외가 발생하는 경우가 있어서 예외를 무시하도록 하였다.
        }
      }
    }

    private void Model_InProgress(ModuleInformation info, int progress, long curSize, long totalSize) {
      if (this.InvokeRequired) {
        BeginInvoke(new InProgressEventHandler(Model_InProgress), info, progress, curSize, totalSize);
        return;
      }

      // Reuses the module's current status, so the tooltip shows the percentage only while that
      // status is Downloading.
      UpdateToolTipText(info.Status, progress);

      if (_moduleListForm != null && !_moduleListForm.IsDisposed) {
        _moduleListForm.Model_InProgress(info, progress, curSize, totalSize);
      }
    }

    private void Model_UpdateBegin(ModuleInformation info, string restartPath) {
      if (this.InvokeRequired) {
        BeginInvoke(new UpdateBeginEventHandler(Model_UpdateBegin), info, restartPath);
        return;
      }

      if (null != _moduleListForm)
        _moduleListForm.UpdateButtons();

      try {
        notifyIcon.ShowBalloonTip(30, Glossary.GetString(20008), Glossary.GetString(20041), ToolTipIcon.Info);
      } catch (Exception) {
        // notifyIcon 이 display 되지 않은 상태에서 balloon notify 를 display 하려는 경우
        // 간혹 예외가 발생하는 경우가 있어서 예외를 무시하도록 하였다.
      }
    }

    /// <summary>
    /// Posts itself without waiting, then blocks the UI thread in info.WaitForEndOfExecute before
    /// acting on the result.
    /// </summary>
    private void Model_UpdateEnd(ModuleInformation info, string restartPath, int exitCode) {
      if (this.InvokeRequired) {
        BeginInvoke(new UpdateEndEventHandler(Model_UpdateEnd), info, restartPath, exitCode);
        return;
      }

      info.WaitForEndOfExecute(-1);

      // A software update closes the main form. A firmware module is deleted on success; on
      // failure the error is shown and the module list is brought forward so the user can act on
      // it.
      if (info.IsSoftwareUpdata) {
        MainForm.Close();
      } else {

        if (IsFirmUpSucceeded(exitCode)) {
          Model.Delete(info.Hash);
        } else {
          MessageBox.Show(Glossary.GetString(20045), Glossary.GetString(20008), MessageBoxButtons.OK, MessageBoxIcon.Hand);

          if (_moduleListForm != null && !_moduleListForm.IsDisposed) {
            if (!_moduleListForm.Visible) {
              _moduleListForm.Show();
            }

            _moduleListForm.BringToFront();
            _moduleListForm.Activate();
            _moduleListForm.UpdateButtons();
          }
        }
      }
    }

    /// <summary>
    /// Only exit code 0 counts as success; 1 or -1, for example, both fail.
    /// </summary>
    private bool IsFirmUpSucceeded(int exitCode) {
      if (0 == exitCode)
        return true;
      return false;
    }

    /// <summary>
    /// Acts only when the status changes. None clears the icon and its text. Downloading restarts
    /// the animation at frame 0 and draws that frame at once instead of waiting for the first tick.
    /// Statuses not listed here are stored but leave the icon unchanged.
    /// </summary>
    public void SetIconStatus(ModuleStatus status) {
      if (_iconStatus != status) {
        _iconStatus = status;

        switch(status) {
          case ModuleStatus.None:
            animTimer.Stop();
            notifyIcon.Icon = null;
            notifyIcon.Text = string.Empty;
            break;
          case ModuleStatus.Pause:
            animTimer.Stop();
            notifyIcon.Icon = _iconCollection.PauseIcon;
            break;
          case ModuleStatus.DownloadCompleted:
            animTimer.Stop();
            notifyIcon.Icon = _iconCollection.SuccessIcon;
            break;
          case ModuleStatus.DownloadError:
            animTimer.Stop();
            notifyIcon.Icon = _iconCollection.ErrorIcon;
            break;
          case ModuleStatus.Downloading:
            animTimer.Start();
            _animIconIndex = 0;
            animTimer_Tick(animTimer, EventArgs.Empty);
            break;
        }
      }
    }

    /// <summary>
    /// Wraps the frame index. With 16 frames, index 16 returns to 0, so frame 0 is shown next. The
    /// second check leaves the icon unchanged if the list is empty.
    /// </summary>
    private void animTimer_Tick(object sender, EventArgs e) {
      if(_animIconIndex >= _iconCollection.AnimIcon.Count) {
        _animIconIndex = 0;
      }

      if (_animIconIndex < _iconCollection.AnimIcon.Count) {
        notifyIcon.Icon = _iconCollection.AnimIcon[_animIconIndex++];
      }
    }

    /// <summary>
    /// A timeout of 0 posts the tick handler so that closing happens after the current message. A
    /// positive timeout starts the timer with that many milliseconds. A negative timeout leaves the
    /// form open.
    /// </summary>
    private void SetSelfCloseTimeout(int timeout) {
      if(0 == timeout) {
        BeginInvoke(new EventHandler(selfCloseTimer_Tick), selfCloseTimer, EventArgs.Empty);
      } else if(0 < timeout) {
        selfCloseTimer.Interval = timeout;
        selfCloseTimer.Start();
      }
    }

    /// <summary>
    /// Stopping first makes the timer one-shot; at the tick only HasUpdata is checked again, not
    /// the full CanAutoClose.
    /// </summary>
    private void selfCloseTimer_Tick(object sender, EventArgs e) {
      selfCloseTimer.Stop();
      
      if (!Model.HasUpdata)
      {
        Close();
      }
    }

    private void iconMenuStrip_Opening(object sender, CancelEventArgs e) {
      
    }

    private void showToolStripMenuItem_Click(object sender, EventArgs e) {
      if (_moduleListForm != null && !_moduleListForm.IsDisposed) {
        if (!_moduleListForm.Visible) {
          _moduleListForm.Show();
        }

        _moduleListForm.BringToFront();
        _moduleListForm.Activate();
      }
    }

    private void versionToolStripMenuItem_Click(object sender, EventArgs e) {
      if (_versionDialog != null && !_versionDialog.IsDisposed) {
        if (!_versionDialog.Visible) {
          _versionDialog.Show();
        }

        _versionDialog.BringToFront();
        _versionDialog.Activate();
      }
    }

    /// <summary>
    /// Exit closes the main form rather than this one.
    /// </summary>
    private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
      MainForm.Close();
    }

    private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e) {
      showToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Stops any pending self-close before acting. Off the UI thread it returns true at once and
    /// posts itself, so the caller never receives the check's own result. A download in progress
    /// gets a balloon tip and false. A false result re-arms automatic closing.
    /// </summary>
    public bool Stub_CheckUpdate(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck) {
      if (this.InvokeRequired) {
        BeginInvoke(new CheckUpdateCommand(Stub_CheckUpdate), packageName, moduleName, managementType, currentVersion, updateInfoUri, showConfirm, autoCheck);
        return true;
      }

      selfCloseTimer.Stop();

      if(Model.IsDownloading) {
        notifyIcon.ShowBalloonTip(30, Glossary.GetString(20008), Glossary.GetString(20020), ToolTipIcon.Info);
        return false;
      }

      if (!CanAcceptCommand) {
        return false;
      }

      bool result = Model.CheckUpdate(packageName, moduleName, managementType, currentVersion, updateInfoUri, showConfirm, autoCheck);

      if (result == false && CanAutoClose) {
        SetSelfCloseTimeout(Model.SelfCloseTimeout);
      }

      return result;
    }

    /// <summary>
    /// When nothing is pending (CanAutoClose is true), the form closes and returns false instead of
    /// running the update path; off the UI thread, true is returned before any of this runs.
    /// </summary>
    private bool Stub_Execute(string updataPath, string requestAppPath, string dssRestartSwitch) {
      if (this.InvokeRequired) {
        BeginInvoke(new ExecuteCommand(Stub_Execute), updataPath, requestAppPath, dssRestartSwitch);
        return true;
      }

      selfCloseTimer.Stop();

      if (!CanAcceptCommand) {
        return false;
      }

      if (CanAutoClose) {
        Close();
        return false;
      }

      Model.ExecutePath(updataPath, requestAppPath, dssRestartSwitch);
      return true;
    }

    /// <summary>
    /// Stops the self-close timer so it cannot fire while the model starts the download, then
    /// re-arms it if automatic closing is still allowed.
    /// </summary>
    private void DownloadLatestFirmware(string serverUri) {
      if (this.InvokeRequired) {
        BeginInvoke(new DownloadLatestFirmwareCommand(DownloadLatestFirmware), serverUri);
        return;
      }

      selfCloseTimer.Stop();
      Model.DownloadLatestFirmware(serverUri);

      if (CanAutoClose) {
        SetSelfCloseTimeout(Model.SelfCloseTimeout);
      }
    }

    /// <summary>
    /// Follows the same stop, run and re-arm order as DownloadLatestFirmware.
    /// </summary>
    private void UpdateFirmware(string deviceName, string serialNumber) {
      if (InvokeRequired) {
        BeginInvoke(new UpdateFirmwareCommand(UpdateFirmware), deviceName, serialNumber);
        return;
      }

      selfCloseTimer.Stop();

      Model.UpdateFirmware(deviceName, serialNumber);

      if (CanAutoClose) {
        SetSelfCloseTimeout(Model.SelfCloseTimeout);
      }
    }

    /// <summary>
    /// Statuses that are not listed get empty text, and the property is assigned only when the text
    /// actually changes.
    /// </summary>
    private void UpdateToolTipText(ModuleStatus status, int progress) {
      string toolTipText = string.Empty;

      switch(status) {
        case ModuleStatus.Downloading:
          toolTipText = string.Format(Glossary.GetString(20014), progress);
          break;
        case ModuleStatus.DownloadCompleted:
          toolTipText = Glossary.GetString(20016);
          break;
        case ModuleStatus.DownloadError:
          toolTipText = Glossary.GetString(20015);
          break;
        case ModuleStatus.Pause:
          toolTipText = Glossary.GetString(20034);
          break;
      }

      if (notifyIcon.Text != toolTipText) {
        notifyIcon.Text = toolTipText;
      }
    }

    /// <summary>
    /// An exit request that arrives while a dialog is counted is dropped, not deferred.
    /// </summary>
    private void exitReceiver_ReceiveExit(object sender, EventArgs e) {
      if (0 == _cliticalScreen) {
        Close();
      }
    }

    /// <summary>
    /// Clearing _iconCollection after disposing it means a repeated Dispose does not destroy the
    /// icon handles twice.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }

      if (_moduleListForm != null && !_moduleListForm.IsDisposed) {
        _moduleListForm.Dispose();
      }

      if (_versionDialog != null && !_versionDialog.IsDisposed) {
        _versionDialog.Dispose();
      }

      if (null != _iconCollection) {
        _iconCollection.Dispose();
        _iconCollection = null;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets up the invisible form, the tray menu and the two timers; the 10 ms self-close interval
    /// is replaced whenever SetSelfCloseTimeout starts the timer.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiddenForm));
      this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
      this.iconMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.animTimer = new System.Windows.Forms.Timer(this.components);
      this.selfCloseTimer = new System.Windows.Forms.Timer(this.components);
      this.iconMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // notifyIcon
      // 
      this.notifyIcon.ContextMenuStrip = this.iconMenuStrip;
      this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
      // 
      // iconMenuStrip
      // 
      this.iconMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.versionToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
      this.iconMenuStrip.Name = "iconMenuStrip";
      this.iconMenuStrip.Size = new System.Drawing.Size(110, 76);
      this.iconMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.iconMenuStrip_Opening);
      // 
      // showToolStripMenuItem
      // 
      this.showToolStripMenuItem.Name = "showToolStripMenuItem";
      this.showToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.showToolStripMenuItem.Text = "Show";
      this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
      // 
      // versionToolStripMenuItem
      // 
      this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
      this.versionToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.versionToolStripMenuItem.Text = "Version";
      this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(106, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // animTimer
      // 
      this.animTimer.Tick += new System.EventHandler(this.animTimer_Tick);
      // 
      // selfCloseTimer
      // 
      this.selfCloseTimer.Interval = 10;
      this.selfCloseTimer.Tick += new System.EventHandler(this.selfCloseTimer_Tick);
      // 
      // HiddenForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.ClientSize = new System.Drawing.Size(228, 89);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "HiddenForm";
      this.Opacity = 0D;
      this.ShowInTaskbar = false;
      this.Text = "DORVETRO Update Manager";
      this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HiddenForm_FormClosing);
      this.Load += new System.EventHandler(this.HiddenForm_Load);
      this.Shown += new System.EventHandler(this.HiddenForm_Shown);
      this.iconMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
