/*
 * Connects the panes inherited from WorkAreaView to the file operation engine and the device
 * controller, and re-raises their notifications as this control's own events for the main window.
 * The constructor hooks the play, device tree, option and contents-list notices. Initialize must
 * then be called once: it builds the dictation tree, lists the recorders already connected,
 * subscribes to connect and disconnect notices and selects the first folder. MainClosed and
 * Dispose remove the subscriptions on shared objects. Device and item notices may arrive on other
 * threads and are moved to the UI thread with BeginInvoke before any pane is touched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The Dictation Module's work area: the panes of <see cref="WorkAreaView"/> joined to the
    /// file operation and the recorders, with the notifications the main window follows (folder
    /// changes, connected recorders, pane visibility, option changes).
    /// </summary>
    public class WorkArea : WorkAreaView
    {
        #region デリゲート
        public delegate void ChangeFolderEvent();
        public delegate void xmlChange();
        public delegate void UpdateDevice();
        public delegate void VisibleChangeEventHandler(object sender, EventArgs e);
        #endregion

        #region イベント
        /// <summary>another folder was selected in the dictation tree</summary>
        public event ChangeFolderEvent ChangeFolder;
        /// <summary>the options were written (the mail profiles may have changed)</summary>
        public event xmlChange XMLChange;
        /// <summary>a recorder was connected or disconnected</summary>
        public event UpdateDevice UpdateDevcieEvent;
        public event EventHandler AddDevice;
        public event EventHandler DeleteDevice;
        public event VisibleChangeEventHandler FolderNavigationVisibleChange;
        public event VisibleChangeEventHandler PropertyWindowVisibleChange;
        public event VisibleChangeEventHandler InformationWindowVisibleChange;
        public event EventHandler informationWindowVisibleChanged;
        /// <summary>the tool buttons are to be checked again (the selection changed)</summary>
        public event PaneBase.ToolbarRefreshEvent ToolbarRefresh;
        /// <summary>the playback window was closed</summary>
        public event EventHandler PlayBackFormClose;
        /// <summary>a host application asks the main window to hide</summary>
        public event EventHandler mainHide;

        /// <summary>
        /// Accessor events keep no field here: subscribing adds the handler directly to the pane's
        /// event object, so the handler stays attached there.
        /// </summary>
        public event EventHandler ToolBarCustomized
        {
            add { ViewEvent.ToolBarCustomized += value; }
            remove { ViewEvent.ToolBarCustomized -= value; }
        }
        public event EventHandler NewDictationEvent
        {
            add { PlayEvent.NewDictationEvent += value; }
            remove { PlayEvent.NewDictationEvent -= value; }
        }
        public event EventHandler EditDictationEvent
        {
            add { PlayEvent.EditDictationEvent += value; }
            remove { PlayEvent.EditDictationEvent -= value; }
        }
        public event EventHandler HotkeysOnOffEvent
        {
            add { PlayEvent.PlayButtonEventOperation.HotkeysOnOffEvent += value; }
            remove { PlayEvent.PlayButtonEventOperation.HotkeysOnOffEvent -= value; }
        }
        public event EventHandler DownloadAllEvent
        {
            add { PlayEvent.PlayButtonEventOperation.DownloadAllEvent += value; }
            remove { PlayEvent.PlayButtonEventOperation.DownloadAllEvent -= value; }
        }
        public event EventHandler GetPCTimeEvent
        {
            add { PlayEvent.PlayButtonEventOperation.GetPCTimeEvent += value; }
            remove { PlayEvent.PlayButtonEventOperation.GetPCTimeEvent -= value; }
        }
        public event EventHandler DirectRecordingEvent
        {
            add { PlayEvent.PlayButtonEventOperation.DirectRecordingEvent += value; }
            remove { PlayEvent.PlayButtonEventOperation.DirectRecordingEvent -= value; }
        }
        /// <summary>the contents list's totals changed (the status bar shows them)</summary>
        public event ItemStatusChangedEventHandler StatusBarChange
        {
            add { contentsList.CalcSumContents += value; }
            remove { contentsList.CalcSumContents -= value; }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// May be null; every use below tests it, and with no engine the trees and device notices
        /// are not wired to it.
        /// </summary>
        private FileOperation fileOperation;
        /// <summary>
        /// Set in Initialize. When GetInstance returns null, no recorders are listed or followed,
        /// and MainClosed skips the unsubscribe.
        /// </summary>
        private DeviceController deviceController;
        /// <summary>
        /// Called by DictationTree_AfterSelect after the list and property pane have been updated.
        /// </summary>
        private TreeViewEventHandler afterSelectEvent;
        #endregion

        public WorkArea()
        {
            fileOperation = AppCoreModule.GetFileOperation();
            // Re-raises the play operation's close notice with the same sender and arguments.
            PlayEvent.PlayBackFormClose += delegate (object sender, FormClosedEventArgs e)
            {
                if (PlayBackFormClose != null) PlayBackFormClose(sender, e);
            };
            deviceTree.AddDeviceEvent += delegate (object sender, EventArgs e) { if (AddDevice != null) AddDevice(sender, e); };
            deviceTree.DeleteDeviceEvent += delegate (object sender, EventArgs e) { if (DeleteDevice != null) DeleteDevice(sender, e); };
            // A static event keeps a reference to this instance, so Dispose removes the handler
            // again; removal works because delegates compare equal by target and method.
            UtilDataManager.OptionDataUpdated += new EventHandler(OptionManagerUploaded);
            // Assignment rather than +=, so it replaces any earlier current-cell handler.
            contentsList.CurrentCellChangedEvent = new EventHandler(ContentsList_CurrentCellChanged);
            // All three item notices share one handler, which refreshes the kept views of the
            // affected folder.
            contentsList.ItemAddedHander += new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged);
            contentsList.ItemDeletedHander += new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged);
            contentsList.ItemChangedHandler += new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged);
        }

        #region プロパティ
        /// <summary>the main window's handler of a new folder selection</summary>
        public TreeViewEventHandler AfterSelectEvent
        {
            set { afterSelectEvent = value; }
        }

        public DSSStatusStrip StatusStripBar
        {
            set
            {
                // Set-only: the value is pushed to every operation in Operations.
                foreach (EventOperation operation in Operations) operation.StatusStripBar = value;
            }
        }

        public Form ParentFormMain
        {
            // Get reads FileEvent's form, while set writes the form to each operation in
            // Operations.
            get { return FileEvent.ParentFormMain; }
            set
            {
                foreach (EventOperation operation in Operations) operation.ParentFormMain = value;
            }
        }

        public DataGridViewCellEventHandler CellClickEvent
        {
            set { contentsList.CellClickEvent = value; }
        }

        public EventHandler SelectionChangedEvent
        {
            set { contentsList.SelectionChangedEvent = value; }
        }

        public override bool DisplayNavigationPane
        {
            // The base setter runs first, so handlers see the new visibility.
            set { base.DisplayNavigationPane = value; OnVisibleChange(FolderNavigationVisibleChange); }
        }

        public override bool DisplayPropertyPane
        {
            set { base.DisplayPropertyPane = value; OnVisibleChange(PropertyWindowVisibleChange); }
        }

        public override bool DisplayInformationPane
        {
            set
            {
                base.DisplayInformationPane = value;
                OnVisibleChange(InformationWindowVisibleChange);
                // Raised after InformationWindowVisibleChange, for listeners of the second event.
                if (informationWindowVisibleChanged != null) informationWindowVisibleChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Builds the dictation tree from the file operation's folders, lists the connected
        /// recorders and selects the first folder, so its list is shown.
        /// </summary>
        public void Initialize()
        {
            // Hooked before InitSelect runs, so the first selection also passes through
            // DictationTree_AfterSelect.
            dictationTree.AfterSelectEvent = new TreeViewEventHandler(DictationTree_AfterSelect);
            if (fileOperation != null)
            {
                dictationTree.Initialize();
            }
            // A recorder's folder selected in its tree is listed as a dictation folder is; the
            // file operation, told of each recorder, hands the tree its folders.
            deviceTree.Tree.AfterSelect += new TreeViewEventHandler(contentsList.DSSTreeView_AfterSelect);
            if (fileOperation != null)
            {
                fileOperation.DeviceFolderAdded += new DeviceFolderStatusChangedEventHandler(deviceTree.DeviceFolderAdded);
            }
            // Recorders already connected are added from the current list, and later changes
            // arrive through DeviceConnectionNotify.
            deviceController = DeviceController.GetInstance(false);
            if (deviceController != null)
            {
                Device[] devices;
                deviceController.GetDeviceList(out devices);
                foreach (Device device in devices) ConnectDevice(device);
                deviceController.DeviceConnectionNotify += new DeviceController.DelegateDeviceConnectionNotify(DeviceController_DeviceConnectionNotify);
            }
            if (fileOperation != null)
            {
                // Runs last, once both trees, the device nodes and the handlers are in place.
                dictationTree.InitSelect();
            }
        }

        public void RestoreOptionManagerData()
        {
            dictationTree.RestoreOptionManagerData();
            contentsList.RestoreOptionManagerData();
            informationPane.RestoreOptionManagerData();
            propertyPane.RestoreOptionManagerData();
        }

        /// <summary>the selected folder's path as the tree shows it</summary>
        public string GetVirtualSelectedItmPath()
        {
            FolderReference folder = dictationTree.SelectedFolder;
            // Returns null when no folder is selected.
            return (folder == null) ? null : dictationTree.GetVirtualFolderPath(folder);
        }

        public GeneralDataGridView GetCurrentView()
        {
            return contentsList.CurrentViewEx;
        }

        /// <summary>
        /// Returns the same view as GetCurrentView.
        /// </summary>
        public GeneralDataGridView GetCurrentContentListPaneView()
        {
            return contentsList.CurrentViewEx;
        }

        public GeneralDataGridView GetCurrentInformationPaneView()
        {
            return informationPane.CurrentViewEx;
        }

        /// <summary>F2: renames the selected folder when the tree has the focus</summary>
        public void BeginEdit()
        {
            // If the tree does not have the focus, nothing is renamed.
            if (dictationTree.FocusedPane)
            {
                dictationTree.DictationRenameFolder();
            }
        }

        /// <summary>F6: moves the focus to the next pane shown</summary>
        public void FocusNextPane()
        {
            MoveFocus(1);
        }

        public void FocusPreviousPane()
        {
            MoveFocus(-1);
        }

        /// <summary>
        /// The cycle order is tree (if shown), list, then property pane (if shown). With all three
        /// shown and the focus in the property pane (index 2), step 1 gives (2+1+3)%3 = 0, the
        /// tree. With no pane focused, index is -1: step 1 gives 0, and step -1 gives (-1-1+3)%3 =
        /// 1, the list. Adding Count keeps the left operand non-negative, since C#'s % keeps the
        /// dividend's sign.
        /// </summary>
        private void MoveFocus(int step)
        {
            List<Control> panes = new List<Control>();
            if (DisplayNavigationPane) panes.Add(dictationTree);
            panes.Add(contentsList);
            if (DisplayPropertyPane) panes.Add(propertyPane);
            int index = panes.FindIndex(pane => pane.ContainsFocus);
            panes[(index + step + panes.Count) % panes.Count].Focus();
        }

        public void MainClosed()
        {
            if (deviceController != null)
            {
                // A new delegate with the same target and method removes the one added in
                // Initialize.
                deviceController.DeviceConnectionNotify -= new DeviceController.DelegateDeviceConnectionNotify(DeviceController_DeviceConnectionNotify);
            }
            if (fileOperation != null)
            {
                fileOperation.DeviceFolderAdded -= new DeviceFolderStatusChangedEventHandler(deviceTree.DeviceFolderAdded);
            }
            dictationTree.MainClosed();
            contentsList.MainClosed();
            propertyPane.MainClosed();
        }

        public void ContentsHelp()
        {
            CommonMethods.Contents(CommonMethods.HelpTopic.Common, this);
        }

        /// <summary>once the window is shown: the last selected item is selected again</summary>
        public void ExcuteAfterVisibleAction()
        {
            contentsList.SelectLastSelectedItem();
        }

        /// <summary>recovers the dictations a playback or recording left unfinished and tells of them</summary>
        public void ShowRecoveryMessage()
        {
            // Without a file operation nothing is recovered.
            if (fileOperation == null) return;
            CommandSpecification commandSpec;
            fileOperation.RecoveryDictation(out commandSpec, new List<string>());
        }

        public bool GetIsFileOperationEndProcess()
        {
            // A missing file operation counts as finished.
            return (fileOperation == null) || fileOperation.IsEndProcess();
        }

        private void OnVisibleChange(VisibleChangeEventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void DictationTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The list is updated first, then the property pane, then the main window's handler,
            // ChangeFolder and the toolbar refresh, so listeners see the new folder's list.
            contentsList.DSSTreeView_AfterSelect(sender, e);
            FolderReference folder = dictationTree.SelectedFolder;
            if (folder != null)
            {
                propertyPane.ChangeFolderPropety(folder);
            }
            if (afterSelectEvent != null) afterSelectEvent(sender, e);
            if (ChangeFolder != null) ChangeFolder();
            if (ToolbarRefresh != null) ToolbarRefresh();
        }

        private void DeviceController_DeviceConnectionNotify(object sender, DeviceController.DeviceConnectEventArgs e)
        {
            // A notice from another thread is re-posted asynchronously to the UI thread with the
            // same arguments, and this call returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DeviceController.DelegateDeviceConnectionNotify(DeviceController_DeviceConnectionNotify), sender, e);
                return;
            }
            if (e.connectEvent == DeviceController.DeviceConnectEvent.Connect)
            {
                ConnectDevice(e.targetDevice);
            }
            else if (e.connectEvent == DeviceController.DeviceConnectEvent.Disconnect)
            {
                // The list that showed a folder of the recorder shows none, as for a selection without a folder
                // (Mono's tree tells nothing when its selected node is removed).
                bool shown = contentsList.CurrentView.Device == e.targetDevice;
                // shown is computed before the node is removed, because after removal the
                // comparison could no longer be made against the tree.
                deviceTree.DeleteDevice(e.targetDevice);
                if (shown) contentsList.DSSTreeView_AfterSelect(deviceTree.Tree, null);
                // The file operation is told last, after the tree and the list no longer show the
                // recorder.
                if (fileOperation != null) fileOperation.DisconnectedToDevice(e.targetDevice);
            }
            // Raised for every notice that reaches this point, whether a connect, a disconnect or
            // another kind.
            if (UpdateDevcieEvent != null) UpdateDevcieEvent();
        }

        /// <summary>a connected recorder: its node in the tree, and the file operation told of it</summary>
        private void ConnectDevice(Device device)
        {
            deviceTree.AddDevice(device);
            MediaSetting media;
            // The node is added to the tree first; the file operation is told only when it exists.
            if (fileOperation != null) fileOperation.ConnectedToDevice(device, false, 0, out media);
        }

        /// <summary>another dictation became the list's current one: the play operation opens it</summary>
        private void ContentsList_CurrentCellChanged(object sender, EventArgs e)
        {
            DictationReference dictation = contentsList.CurrentDictation;
            // A null dictation or the one already open is ignored, so reselecting the same row
            // does not reopen it.
            if (dictation == null || dictation == PlayEvent.Dictation)
            {
                return;
            }
            // Folder is set before Dictation, and both are set before OpenDictation, which uses
            // them.
            PlayEvent.Folder = contentsList.Folder;
            PlayEvent.Dictation = dictation;
            PlayEvent.OpenDictation();
        }

        /// <summary>the engine added, deleted or changed items: the kept list of their folder, shown or not, is read again</summary>
        private void FileOperation_ItemStatusChanged(object sender, ItemStatusChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged), sender, e);
                return;
            }
            foreach (DSSDataGridView view in contentsList.Views)
            {
                // Folders are matched by FolderType and FolderID rather than by reference, and
                // every kept view is checked, not only the one shown. For example, a notice for
                // type X, ID 5 refreshes each view whose folder is type X, ID 5. Views or notices
                // without a folder are skipped.
                if (view.Folder != null && e.TargetFolder != null && view.Folder.FolderType == e.TargetFolder.FolderType && view.Folder.FolderID == e.TargetFolder.FolderID)
                {
                    view.DataRefresh();
                }
            }
        }

        private void OptionManagerUploaded(object sender, EventArgs e)
        {
            // The option update is re-raised as XMLChange, with no arguments.
            if (XMLChange != null) XMLChange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handlers added in the constructor, with equal delegates, so the
                // static event no longer holds this instance.
                UtilDataManager.OptionDataUpdated -= new EventHandler(OptionManagerUploaded);
                contentsList.ItemAddedHander -= new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged);
                contentsList.ItemDeletedHander -= new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged);
                contentsList.ItemChangedHandler -= new ItemStatusChangedEventHandler(FileOperation_ItemStatusChanged);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
