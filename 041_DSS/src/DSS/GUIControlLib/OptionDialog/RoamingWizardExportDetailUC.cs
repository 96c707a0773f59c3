/*
 * Shows a wizard page that copies speaker profile folders from a local directory into a roaming
 * folder and deletes profiles from that folder. The constructor first runs ThreadFunc on a
 * separate STA thread and waits for it to finish, so the local and roaming name lists are filled
 * before the two list views are built from them. An export copies the chosen profile's folder tree
 * with a BackgroundWorker. The click handler counts directories for progress, DoWork locks the
 * wizard buttons and copies, and the completion handler reports failure or adds the new name to
 * the roaming list. Copy progress, the chosen profile and the copy result are kept in static
 * fields, which the click handler, the worker and the completion handler all share.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.ComponentModel;
using DSS.GUIResourceLib;
using System.Threading;
using Label = System.Windows.Forms.Label;


namespace DSS.GUIControlLib.OptionDialog
{
    public class RoamingWizardExportDetailUC : WizardDetailUC
    {
        
        /// <summary>
        /// Names of the local profiles, filled by ThreadFunc and read once by SetControls to build
        /// the local list view.
        /// </summary>
        private ArrayList _arrDefaultSpeakerList=null;
        /// <summary>
        /// Names of the profiles already in the roaming folder. Exports and removals keep it in
        /// step with the view, because the view is rebuilt from this list whenever the page becomes
        /// visible.
        /// </summary>
        private ArrayList _arrRoamingSpeakerList=null;
        //All default speaker profile diriectory
        private string LocalDirectory;
        //Roaming Folder
        private string RoamingDir;
        //New copied profile ID
        private string newProfileID;
        //for copy
        private static double dirCount;
        /// <summary>
        /// Number of directories copied so far in the current export. Together with dirCount it
        /// gives the progress percentage, and both are reset to zero after each copy.
        /// </summary>
        private static double copiedDirCount;
        /// <summary>
        /// Name of the local profile being exported, captured on the UI thread at click time and
        /// read by the worker to build the source path.
        /// </summary>
        private static string exportProfile;
        /// <summary>
        /// Result of the last CopyAll, set on the worker and read, then reset to Sucsess, by the
        /// completion handler.
        /// </summary>
        private static ExportErrCode fileCopyErrorStatus;
        
        /// <summary>
        /// Delegate for disabling control outside thread.
        /// </summary>
        public BoolDelegate DisableExportBtn;

        /// <summary>
        /// Signature of the callbacks passed to Invoke; the bool is the new Enabled value for a
        /// button.
        /// </summary>
        public delegate void BoolDelegate(bool pBool);

        /// <summary>
        /// Outcome of CopyAll; only Failed makes the completion handler show an error.
        /// </summary>
        private enum ExportErrCode
        {
            Sucsess            = 0,
            Aborted            = 1,
            Failed             = 2
        }

         

        /// <summary>
        /// Setting this after construction does not refresh the local list view, because
        /// SetControls reads the list only once, in the constructor.
        /// </summary>
        public ArrayList DefaultSpeakerList
        {
            get
            {
                return _arrDefaultSpeakerList;
            }
            set
            {
                _arrDefaultSpeakerList=value;
            }
        }

        /// <summary>
        /// Write-only. ThreadFunc has already read RoamingDir during construction, so a new value
        /// here only changes the paths used by later exports and removals.
        /// </summary>
        public string RoamingDiectory
        {
            set
            {
                RoamingDir=value;
            }
        }

        //To execute heavy file copying in worker thread
        private System.ComponentModel.BackgroundWorker bgWorker;
        /// <summary>
        /// Wizard that owns this page; its button delegates are called through Invoke to lock and
        /// unlock navigation during a copy.
        /// </summary>
        private RoamingWizard roam;
        /// <summary>
        /// The order matters: StartDNS blocks until the speaker lists and the local directory are
        /// loaded, and only then can initListControls and SetControls fill the views from them.
        /// </summary>
        public RoamingWizardExportDetailUC(RoamingWizard roaming)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            roam = roaming;
            RoamingDir = roaming.RomingFolder;
            DisableExportBtn = new BoolDelegate(DisableExport);
            StartDNS();
            initListControls();

            SetControls();
        }

        //To initialize List view of roaming wizard at welcome page
        public void initListControls()
        {
            // The if below guards the whole loop, so a null list leaves the view empty; entries
            // with empty names are skipped.
            lvwRoamingUsers.Items.Clear();
            if(_arrRoamingSpeakerList!=null)
    
            for(int i=0;i<_arrRoamingSpeakerList.Count;i++)
            {
                ListViewItem item = new ListViewItem(_arrRoamingSpeakerList[i].ToString());
                // Name is set to the same text as Text, so items can also be looked up by key in
                // the Items collection.
                item.Name = _arrRoamingSpeakerList[i].ToString();
                if (string.IsNullOrEmpty(item.Name) == false)
                {
                    lvwRoamingUsers.Items.Add(item);
                }
            }

        }

        private void SetControls()
        {
            // Column headers, note and labels come from Glossary string IDs; the export button
            // shows a fixed arrow instead.
            clmLocal.Text = Glossary.GetString(3806);
            clmRoaming.Text = Glossary.GetString(3807);
            
            lblNote.Text = Glossary.GetString(3810);
            btnExport.Text = ">>";
            btnRemove.Text = Glossary.GetString(3809);
            lblExporting.Text = Glossary.GetString(3808);
            // Unlike the roaming view, local names are not filtered for empty strings; when any
            // exist, the first one is selected.
            if(_arrDefaultSpeakerList!=null)
            {
            for(int i=0;i<_arrDefaultSpeakerList.Count;i++)
            {
                ListViewItem item = new ListViewItem(_arrDefaultSpeakerList[i].ToString());
                item.Name = _arrDefaultSpeakerList[i].ToString();
                lvwLocalUsers.Items.Add(item);
            }
            if (lvwLocalUsers.Items.Count > 0)
            {
                lvwLocalUsers.Items[0].Selected = true;
            }
            }
        }

        /// <summary>
        /// Runs ThreadFunc on a new background STA thread and joins it, so the caller blocks until
        /// loading ends. Returns false only when the thread cannot start; a failure inside
        /// ThreadFunc still returns true and leaves the lists null.
        /// </summary>
        public bool StartDNS()
        {
            Thread t = new Thread(new ThreadStart(ThreadFunc));
            t.Name = "Roaming Wizard";
            t.IsBackground = true;
            // The apartment state has to be set before Start; setting it on a started thread
            // throws.
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            try
            {
                t.Start();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "StartDNS", ex.Message);
                t = null;
                return false;
            }

            if (t != null)
            {
                // Join makes the call synchronous; without it the constructor could read the
                // speaker lists before ThreadFunc has assigned them.
                t.Join();
            }
            t = null;
            return true;
        }

        /// <summary>
        /// Creates the engine control and asks the controller for the default speaker names, the
        /// local profile directory and the names found in RoamingDir, each written into a field
        /// through a ref argument. If the engine cannot be created, the error is logged and none of
        /// the three fields is touched.
        /// </summary>
        public void ThreadFunc()
        {
            DNSTools.ZalmeroEngineControl objZalmeroEngineControl = null;

            try
            {
                VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "ThreadFunc()", "Create Dragon Engine");

                objZalmeroEngineControl = new DNSTools.ZalmeroEngineControl();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "ThreadFunc()", ex.Message);
                return;
            }

            OptionManagement.CfgWfVRDragonController dgc = new OptionManagement.CfgWfVRDragonController(objZalmeroEngineControl);

            dgc.getSpeakersDefaultDirectory(ref this._arrDefaultSpeakerList);
            
            dgc.getDefaultDirectory(ref LocalDirectory);
            dgc.getSpeakersInDirectory(ref this._arrRoamingSpeakerList, this.RoamingDir);
        }

        /// <summary>
        /// Requests cancellation only while a copy runs. CopyAll checks CancellationPending before
        /// each directory, file and subdirectory, so the copy stops at the next check rather than
        /// at once.
        /// </summary>
        public void cancelFileCopying()
        {
            VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "cancelFileCopying", "Cancelled file copying");
            if (bgWorker != null && bgWorker.IsBusy)
            {
                bgWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Counts dir itself plus every directory below it. Example: a profile folder with
        /// subfolders A and B, where A has one child, gives 1 + (1 + 1) + 1 = 4.
        /// </summary>
        public double DirectoryCount(DirectoryInfo dir)
        {
            double DirCount = 0;
            /*
                 enumerate the directories and enumerate the count
             */
            var dirs = dir.EnumerateDirectories();
            DirCount++;
            foreach (var di in dirs)
                DirCount += DirectoryCount(di);

            return DirCount;
        }

        /// <summary>
        /// Copies source into target recursively, creating target when missing and overwriting
        /// files that already exist. Once a directory's own files are copied, copiedDirCount goes
        /// up and copiedDirCount / dirCount is reported as a percentage. With dirCount 4, the first
        /// directory reports 25 and the fourth reports 100. Any exception ends the copy with
        /// Failed.
        /// </summary>
        private ExportErrCode CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            ExportErrCode errStatus = ExportErrCode.Sucsess;
            try
            {
                if (bgWorker != null && bgWorker.CancellationPending)
                {
                    return ExportErrCode.Aborted;
                }
                if (!Directory.Exists(target.FullName))
                {
                    Directory.CreateDirectory(target.FullName);
                }
                //copy the files of the folder
                foreach (FileInfo fi in source.EnumerateFiles())
                {
                    if (bgWorker != null && bgWorker.CancellationPending)
                    {
                        return ExportErrCode.Aborted;
                    }
                    fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                }

                copiedDirCount++;            //We have copied one directory
                // Progress is reported only while dirCount is above zero; DoWork sets it back to
                // zero after each copy until the next click counts again.
                if (bgWorker != null && dirCount > 0)
                {
                    double progress = (copiedDirCount / dirCount) * 100;
                    bgWorker.ReportProgress((int)progress);
                }
                //Recursively do the copying on sub directories
                foreach (DirectoryInfo diSourceSubDir in source.EnumerateDirectories())
                {
                    if (bgWorker != null && bgWorker.CancellationPending)
                    {
                        return ExportErrCode.Aborted;
                    }
                    DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);

                    // Only Failed from a subdirectory returns at once; on Aborted the loop goes on
                    // to its next cancellation check.
                    errStatus = CopyAll(diSourceSubDir, nextTargetSubDir);
                    if (errStatus == ExportErrCode.Failed)
                    {
                        return errStatus;
                    }

                }
                return ExportErrCode.Sucsess;
            }
            catch
            {
                return ExportErrCode.Failed;
            }
        }

        /// <summary>
        /// Export button onclick event raised
        /// checks for the local user already exists in roaming then 
        /// asks for new user ID else directly exports
        /// here uses background worker for copying.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            // MultiSelect is off for this list, so exactly one selected item is the only case that
            // exports; with none, the click does nothing.
            if (lvwLocalUsers.SelectedItems.Count == 1)
            {
                exportProfile = lvwLocalUsers.SelectedItems[0].Text;
                // The selected name is compared with every roaming name, and all roaming names are
                // collected to pass to the rename dialog.
                bool bExits = false;
                ArrayList roamingUsers = new ArrayList();
                foreach (ListViewItem item in lvwRoamingUsers.Items)
                {
                    roamingUsers.Add(item.Text);
                    if (lvwLocalUsers.SelectedItems[0].Text == item.Text)
                    {
                        bExits = true;
                    }
                }
                if (bExits)
                {
                    ExportLocalProfile local = new ExportLocalProfile(roamingUsers);
                    local.AuthorID = lvwLocalUsers.SelectedItems[0].Text;
                    if (local.ShowDialog() == DialogResult.OK)
                    {
                        newProfileID = local.NewAuthorID;
                    }
                    else
                    {
                        // Closing the dialog without OK ends the click before any copy starts.
                        return;
                    }
                }
                else
                {
                    // With no clash, the profile keeps its local name in the roaming folder.
                    newProfileID = lvwLocalUsers.SelectedItems[0].Text;
                }
                lblExporting.Visible = true;
                Exportprogress.Visible = true;
                // A new worker is made for each export, so each worker gets its handlers attached
                // exactly once.
                bgWorker = new BackgroundWorker();
                // The source path is built by plain concatenation, so LocalDirectory has to end
                // with a separator; the roaming paths add a backslash themselves.
                DirectoryInfo diSource = new DirectoryInfo(LocalDirectory + lvwLocalUsers.SelectedItems[0].Text);
                
                // Counted here on the UI thread, before the worker starts, so CopyAll has its
                // total from the first directory on.
                dirCount = DirectoryCount(diSource);
                
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
                // Both flags must be set before RunWorkerAsync, or CancelAsync and ReportProgress
                // throw InvalidOperationException.
                bgWorker.WorkerSupportsCancellation = true;
                bgWorker.WorkerReportsProgress = true;
                bgWorker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Background worker thread to do file copying 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // DoWork runs off the UI thread, so the wizard's buttons and this page's button
                // are changed through Invoke, and false locks them for the copy. An Invoke failure
                // is only logged, and the copy still runs.
                roam.Invoke(roam.DisableFinishBtn, new object[] { false });
                roam.Invoke(roam.DisableBackBtn, new object[] { false });
                roam.Invoke(roam.DisableCancelBtn, new object[] { false });
                this.Invoke(DisableExportBtn, new object[] { false });
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "bgWorker_DoWork", ex.Message);
            }
            // An empty newProfileID skips the copy, so fileCopyErrorStatus keeps its previous
            // value.
            if (!string.IsNullOrEmpty(newProfileID))
            {
                
                DirectoryInfo diSource = new DirectoryInfo(LocalDirectory + exportProfile);
                DirectoryInfo diTarget = new DirectoryInfo(RoamingDir + "\\" + newProfileID);
                fileCopyErrorStatus = CopyAll(diSource, diTarget);
                // The counters are cleared after every copy, whatever its result, so the next
                // export's percentages start from zero.
                dirCount = 0;
                copiedDirCount = 0;
            }
        }
        /// <summary>
        /// When background work finish copying this event gets raised this shows message 
        /// for copy failuory and enable controls on export panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "bgWorker_RunWorkerCompleted", "In");
            
            lblExporting.Visible = false;
            Exportprogress.Visible = false;
            // Aborted is handled like success here. Only Failed shows the error; otherwise a
            // non-empty newProfileID is added to both the roaming view and _arrRoamingSpeakerList,
            // so the rebuild on visibility keeps it.
            if(fileCopyErrorStatus==ExportErrCode.Failed)
            {
                MessageBox.Show(Glossary.GetString(3811), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if(!string.IsNullOrEmpty(newProfileID))
            {
                ListViewItem item = new ListViewItem();
                item.Text = newProfileID;
                lvwRoamingUsers.Items.Add(item);
                if (_arrRoamingSpeakerList == null)
                {
                    _arrRoamingSpeakerList = new ArrayList();
                }
                _arrRoamingSpeakerList.Add(newProfileID);
            }
            // Reset so that a failure is not reported again after a later run that skips the copy.
            fileCopyErrorStatus = ExportErrCode.Sucsess;
            try
            {
                // true unlocks the wizard navigation and the export button again.
                roam.Invoke(roam.DisableFinishBtn, new object[] { true });
                roam.Invoke(roam.DisableBackBtn, new object[] { true });
                roam.Invoke(roam.DisableCancelBtn, new object[] { true });
                this.Invoke(DisableExportBtn, new object[] { true });
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "bgWorker_RunWorkerCompleted", ex.Message);
            }
        }

        /// <summary>
        /// On percentage progress change this event gets raised so that progress bar is updated here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws outside Minimum..Maximum, so values outside the default 0
            // to 100 range are dropped rather than assigned.
            if (e.ProgressPercentage <= 100 && e.ProgressPercentage >= 0)
            {
                Exportprogress.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Local users list view change index event raised to select to the user account.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLvwSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Export stays disabled with no selection and is not re-enabled while a copy runs; the
            // completion handler enables it again.
            if (lvwLocalUsers.SelectedItems.Count == 0)
            {
                btnExport.Enabled = false;
                return;
            }
            if (bgWorker != null && bgWorker.IsBusy == true)
            {
                return;
            }
            btnExport.Enabled = true;
        }
        /// <summary>
        /// When ever the export panel is visible the roaming users are updated here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLvwRoamingVisibleChanged(object sender, System.EventArgs e)
        {
            // Rebuilds the roaming view from the list loaded at construction, not from the disk.
            // Exports and removals made on the page update that list, so they are kept.
            if (this.Visible)
            {
                lvwRoamingUsers.Items.Clear();
                if (_arrRoamingSpeakerList != null)
                    for (int i = 0; i < _arrRoamingSpeakerList.Count; i++)
                    {
                        ListViewItem item = new ListViewItem(_arrRoamingSpeakerList[i].ToString());
                        item.Name = _arrRoamingSpeakerList[i].ToString();
                        if (string.IsNullOrEmpty(item.Name) == false)
                        {
                            lvwRoamingUsers.Items.Add(item);
                        }
                    }
            }

        }
        
        /// <summary>
        /// Roaming users list view event raise which enables the remove button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRoamingLvwSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvwRoamingUsers.SelectedItems.Count == 0)
            {
                btnRemove.Enabled = false;
                return;
            }
            btnRemove.Enabled = true;
        }
        /// <summary>
        /// On click of remove button gets raised to delete selceted user from roaming folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // After OK in the confirmation, the profile folder and everything in it are deleted. A
            // missing folder is not an error: the entry is still removed from the view and from
            // the list.
            if (lvwRoamingUsers.SelectedItems.Count == 1)
            {
                if (MessageBox.Show(string.Format(Glossary.GetString(4061), lvwRoamingUsers.SelectedItems[0].Text), Glossary.GetString(3796), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                {
                    string strDeleteDir = RoamingDir + "\\" + lvwRoamingUsers.SelectedItems[0].Text;
                    try
                    {
                        if (Directory.Exists(strDeleteDir))
                        {
                            Directory.Delete(strDeleteDir, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // On a delete error, the message is shown and the entry stays in both the
                        // view and the list.
                        VRLog.Output(VRLog.LogType.Info, "RoamingWizardExportDetailUC", "btnRemove_Click", ex.Message);
                        MessageBox.Show(Glossary.GetString(3812), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string removedName = lvwRoamingUsers.SelectedItems[0].Text;
                    if (_arrRoamingSpeakerList != null)
                    {
                        // Walks backward so RemoveAt does not shift entries not yet checked, and
                        // removes every entry with that name, not just the first.
                        for (int i = _arrRoamingSpeakerList.Count - 1; i >= 0; i--)
                        {
                            if (_arrRoamingSpeakerList[i] != null && _arrRoamingSpeakerList[i].ToString() == removedName)
                            {
                                _arrRoamingSpeakerList.RemoveAt(i);
                            }
                        }
                    }
                    lvwRoamingUsers.SelectedItems[0].Remove();
                }
            }    
        

        }
        
        /// <summary>
        /// Background worker handles this delegate for disabling this control when doing file copying.
        /// </summary>
        /// <param name="isDisable"></param>
        private void DisableExport(bool isDisable)
        {
            // isDisable is used directly as Enabled, so false disables the button and true enables
            // it.
            btnExport.Enabled = isDisable;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Source Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnExport;
        private Label lblNote;
        private ListView lvwLocalUsers;
        private ListView lvwRoamingUsers;
        private ColumnHeader clmLocal;
        private ColumnHeader clmRoaming;
        private ProgressBar Exportprogress;
        private Label lblExporting;
        private Button btnRemove;

        /// <summary>
        /// Builds the layout and wires the handlers above. The placeholder texts set here are
        /// replaced by SetControls, and the page's own VisibleChanged event drives the rebuild of
        /// the roaming view.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExport = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.lvwLocalUsers = new System.Windows.Forms.ListView();
            this.clmLocal = new System.Windows.Forms.ColumnHeader();
            this.lvwRoamingUsers = new System.Windows.Forms.ListView();
            this.clmRoaming = new System.Windows.Forms.ColumnHeader();
            this.Exportprogress = new System.Windows.Forms.ProgressBar();
            this.lblExporting = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(249, 127);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(96, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(37, 12);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(523, 57);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "lblNote\r\n\r\n";
            // 
            // lvwLocalUsers
            // 
            this.lvwLocalUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmLocal});
            this.lvwLocalUsers.FullRowSelect = true;
            this.lvwLocalUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwLocalUsers.HideSelection = false;
            this.lvwLocalUsers.Location = new System.Drawing.Point(44, 76);
            this.lvwLocalUsers.MultiSelect = false;
            this.lvwLocalUsers.Name = "lvwLocalUsers";
            this.lvwLocalUsers.Size = new System.Drawing.Size(197, 165);
            this.lvwLocalUsers.TabIndex = 0;
            this.lvwLocalUsers.UseCompatibleStateImageBehavior = false;
            this.lvwLocalUsers.View = System.Windows.Forms.View.Details;
            this.lvwLocalUsers.SelectedIndexChanged += new System.EventHandler(this.OnLvwSelectedIndexChanged);
            // 
            // clmLocal
            // 
            this.clmLocal.Text = "clmLocal";
            this.clmLocal.Width = 194;
            // 
            // lvwRoamingUsers
            // 
            this.lvwRoamingUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmRoaming});
            this.lvwRoamingUsers.FullRowSelect = true;
            this.lvwRoamingUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwRoamingUsers.HideSelection = false;
            this.lvwRoamingUsers.Location = new System.Drawing.Point(354, 75);
            this.lvwRoamingUsers.MultiSelect = false;
            this.lvwRoamingUsers.Name = "lvwRoamingUsers";
            this.lvwRoamingUsers.Size = new System.Drawing.Size(197, 165);
            this.lvwRoamingUsers.TabIndex = 3;
            this.lvwRoamingUsers.UseCompatibleStateImageBehavior = false;
            this.lvwRoamingUsers.View = System.Windows.Forms.View.Details;
            this.lvwRoamingUsers.SelectedIndexChanged += new System.EventHandler(this.OnRoamingLvwSelectedIndexChanged);
            // 
            // clmRoaming
            // 
            this.clmRoaming.Text = "clmRoaming";
            this.clmRoaming.Width = 195;
            // 
            // Exportprogress
            // 
            this.Exportprogress.Location = new System.Drawing.Point(44, 270);
            this.Exportprogress.Name = "Exportprogress";
            this.Exportprogress.Size = new System.Drawing.Size(505, 14);
            this.Exportprogress.TabIndex = 8;
            this.Exportprogress.Visible = false;
            // 
            // lblExporting
            // 
            this.lblExporting.AutoSize = true;
            this.lblExporting.Location = new System.Drawing.Point(41, 252);
            this.lblExporting.Name = "lblExporting";
            this.lblExporting.Size = new System.Drawing.Size(71, 15);
            this.lblExporting.TabIndex = 9;
            this.lblExporting.Text = "lblExporting";
            this.lblExporting.Visible = false;
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(249, 158);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(96, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // RoamingWizardExportDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblExporting);
            this.Controls.Add(this.Exportprogress);
            this.Controls.Add(this.lvwRoamingUsers);
            this.Controls.Add(this.lvwLocalUsers);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnExport);
            this.Name = "RoamingWizardExportDetailUC";
            this.VisibleChanged += new System.EventHandler(this.OnLvwRoamingVisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
