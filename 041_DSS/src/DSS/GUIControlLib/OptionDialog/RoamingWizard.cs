/*
 * Runs a dialog that either walks the user from choosing a roaming folder to an export page, or,
 * in export mode, shows only the export page. The constructor builds both page controls in
 * SetControls and passes itself to them, so the pages can enable or disable the Finish, Back and
 * Cancel buttons through the public BoolDelegate fields. Next checks the folder on the directory
 * page, copies its path into the export page and starts that page; Back swaps the pages back.
 * Finish checks the folder again, stores it and calls ChangeToRoamingMode, which runs ThreadFunc
 * on a separate STA thread and blocks until it ends. ThreadFunc registers a new engine control and
 * switches the user mode to the folder, and modechanged records success. Closing the form in any
 * way cancels file copying on the export page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

using DSS.GUIResourceLib;
using OptionManagement;
using DNSTools;
using Log = DSS.GUIControlLib.VRLog;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Roaming setting wizard
    /// </summary>
    public class RoamingWizard : CommonForm
    {
        /// <summary>
        /// Form object bool delegate
        /// </summary>
        public delegate void BoolDelegate(bool pBool);
        /// <summary>
        /// DNS command IDs
        /// </summary>
        public enum DNSCommands {

            /// <summary>
            /// GetAvailable speacker list for this new roaming
            /// </summary>
            SpeakerChanged = 1,
            /// <summary>
            /// Start training of choosed user
            /// </summary>
            TrainingUser,
            /// <summary>
            /// Take care of Command from training mode when its has been closed.
            /// </summary>
            TrainingModeUserChanged,

            /// <summary>
            /// Check choosed user for IsTrained state of system.
            /// </summary>
            CheckIsTrained

        }

        /// <summary>
        /// Struct for DNS command message
        /// </summary>
        public struct drgmessage
        {
            /// <summary>
            /// Command ID
            /// </summary>
            public DNSCommands commandID;
            /// <summary>
            /// Parameters
            /// </summary>
            public object parms;
            /// <summary>
            /// Window handler for message
            /// </summary>
            public IntPtr Handler;

            ///	<summary>
            ///	Constructor
            /// </summary>
            /// <param name="pCommandID">Command ID</param>
            /// <param name="Parametaers">Parameters</param>
            public drgmessage(DNSCommands pCommandID, object Parametaers)
            {
                commandID = pCommandID;
                parms = Parametaers;
                // Without a handle argument, Handler gets a fixed default value rather than a
                // window handle taken from a caller.
                Handler = (IntPtr)268435455;
            }

            ///	<summary>
            ///	Constructor
            /// </summary>
            /// <param name="pCommandID">Command ID</param>
            /// <param name="Parametaers">Parameters</param>
            /// <param name="pHandler">Window handle</param>
            public drgmessage(DNSCommands pCommandID, object Parametaers, IntPtr pHandler)
            {
                commandID = pCommandID;
                parms = Parametaers;
                Handler = pHandler;
            }
        };

        #region private member valuables
        /// <summary>
        /// Directory page shown first outside export mode; SetControls creates it from
        /// strRoamingFolder and this form.
        /// </summary>
        private RoamingWizardDirectoryDetailUC _ucRoamingFolder;
        /// <summary>
        /// Export page, added to pnlDetail by the constructor in export mode, or by btnNext_Click
        /// after the folder passes its checks.
        /// </summary>
        private RoamingWizardExportDetailUC _ucExportUsers;
        private System.Collections.ArrayList _arrDefaultSpeakers;

        /// <summary>
        /// Holds the folder passed to the constructor until Finish overwrites it with the directory
        /// page's path; ThreadFunc passes this value to setUsermode.
        /// </summary>
        private string strRoamingFolder;

        private bool isExportMode;

        private DNSTools.ZalmeroEngineControl ZalmeroEngineControl1;

        /// <summary>
        /// Set to true only at the end of ThreadFunc, after engine registration and setUsermode
        /// both succeed; callers read it through isModechanged once the dialog has closed.
        /// </summary>
        private bool modechanged;


        /// <summary>
        /// Bound in the constructor to DisableFinish, DisableBack and DisableCancel; the directory
        /// page calls DisableFinishBtn through Invoke, so the button change runs on the form's
        /// thread.
        /// </summary>
        public BoolDelegate DisableFinishBtn;
        public BoolDelegate DisableBackBtn;
        public BoolDelegate DisableCancelBtn;

        protected CommonMethods.HelpTopic _enumHelpTopic;
        #endregion

        #region Control members
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Label lblSeparator;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnNext;
        protected System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel pnlTitle;
        protected System.Windows.Forms.Label lblTitle;
        protected System.Windows.Forms.Panel pnlDetail;
        protected System.Windows.Forms.Button btnFinish;
        private System.ComponentModel.IContainer components;
        #endregion

        #region public member valuables
        /// <summary>
        /// isExport hides Back, Next and Finish and shows only the export page; isFoderSelectOnly
        /// hides Back and Next, so outside export mode the folder is confirmed with Finish alone.
        /// </summary>
        public RoamingWizard(string roamingDirectory, bool isExport = false, bool isFoderSelectOnly = false)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.HelpButton = false;

            this.RomingFolder = roamingDirectory;

            this.isExportMode = isExport;

            this._enumHelpTopic = CommonMethods.HelpTopic.Common;

            this.DisableFinishBtn = new BoolDelegate(this.DisableFinish);
            this.DisableBackBtn = new BoolDelegate(this.DisableBack);
            this.DisableCancelBtn = new BoolDelegate(this.DisableCancel);

            // Define Controls
            this.SetControls();

            // SetControls has already run at this point, so both branches can add the page
            // controls it created.
            if (isExport)
            {
                this.lblTitle.Text = Glossary.GetString(3798);
                this.Text = Glossary.GetString(3797);

                this.btnBack.Visible = false;
                this.btnNext.Visible = false;
                this.btnFinish.Visible = false;

                // In export mode Cancel takes the same glossary text as Finish, and
                // btnCancel_Click then sets the dialog result to OK.
                this.btnCancel.Text = Glossary.GetString(2640);

                this.pnlDetail.Controls.Add(this._ucExportUsers);
            }
            else
            {
                this.Text = Glossary.GetString(3796);
                this.lblTitle.Text = Glossary.GetString(3799);

                this.pnlDetail.Controls.Add(this._ucRoamingFolder);
            }

            // This runs after the mode branch, so its title replaces the one set by either branch.
            if (isFoderSelectOnly)
            {
                this.lblTitle.Text = Glossary.GetString(3767);

                this.btnBack.Visible = false;
                this.btnNext.Visible = false;
            }

            Log.Output(VRLog.LogType.Info, "RoamingWizard", "RoamingWizard", "In");
        }

        /// <summary>
        /// Passing true enables the Finish button and false disables it.
        /// </summary>
        private void DisableFinish(bool isDisable)
        {
            this.btnFinish.Enabled = isDisable;
        }

        /// <summary>
        /// Same convention as DisableFinish: true enables Back and false disables it.
        /// </summary>
        private void DisableBack(bool isDisable)
        {
            this.btnBack.Enabled = isDisable;
        }

        private void DisableCancel(bool isDisable)
        {
            this.btnCancel.Enabled = isDisable;
        }
		public DNSTools.ZalmeroEngineControl DNSEngine
        {
            get { return this.ZalmeroEngineControl1; }
        }

        public bool isModechanged
        {
            get { return this.modechanged; }
        }

        public ArrayList DefaultSpeakerList
        {
            get { return this._arrDefaultSpeakers; }
            set { this._arrDefaultSpeakers = value; }
        }

        public string RomingFolder
        {
            get { return strRoamingFolder; }
            set { strRoamingFolder = value; }
        }
        #endregion

        #region Control functions
        /// <summary>
        /// Creates each page control once. The directory page gets strRoamingFolder here, so
        /// RomingFolder must be set before this call, as the constructor does.
        /// </summary>
        private void SetControls()
        {
            this.btnBack.Text = Glossary.GetString(2695);
            // Back starts disabled because the directory page comes first; btnNext_Click enables
            // it.
            this.btnBack.Enabled = false;
            this.btnNext.Text = Glossary.GetString(2717);
            this.btnCancel.Text = Glossary.GetString(1014);
            this. btnFinish.Text = Glossary.GetString(2640);

            this._ucRoamingFolder = new RoamingWizardDirectoryDetailUC(this.strRoamingFolder, this);
            this._ucExportUsers = new RoamingWizardExportDetailUC(this);
        }

        #endregion

        #region protected members
        /// <summary>
        /// Returns true when either name is non-empty. For example, ("", "x") gives true, while
        /// (null, "") gives false.
        /// </summary>
        protected bool GetLockCondition(UserManagementCategory enumCategory, string groupname, string username)
        {
            bool blnReturn = true;
            if (String.IsNullOrEmpty(groupname) && String.IsNullOrEmpty(username))
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        private void ShowHelp()
        {
            // Nonuse turns help off; the constructor sets the topic to Common.
            if (this._enumHelpTopic == CommonMethods.HelpTopic.Nonuse)
                return;
            
            CommonMethods.Contents(this._enumHelpTopic);
        }

        private void WizardForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp();
        }

        private void WizardForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        /// <summary>
        /// Only exactly 1 maps to true; 0, 2 or any other value gives false.
        /// </summary>
        protected bool UintToBool(uint value)
        {
            if (value == 1)
            {
                return true;
            }

            return false;
        }
        protected uint BoolToUint(bool value)
        {
            if (value)
            {
                return 1;
            }

            return 0;
        }
        #endregion

        #region Control Event handlers
        /// <summary>
        /// Event handler called by Next Button when any item is clicked.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // Only the directory page is checked. If the export page is already showing, nothing
            // changes and layout simply resumes.
            if (this._ucRoamingFolder.Visible)
            {//ReturnEvent event occured on RoamingWizardDirectoryDetailUC that change roming folder

                // The existence check comes before the access check. Each failing check marks the
                // text box and calls ResumeLayout before returning, to balance the SuspendLayout
                // above.
                if (!Directory.Exists(this._ucRoamingFolder.RomingDirectory))
                {
                    Log.Output(VRLog.LogType.Info, "RoamingWizard", "btnNext_Click", "!Directory.Exists(this._ucRoamingFolder.RomingDirectory)");
                    this._ucRoamingFolder.setFolderError();
                    this.ResumeLayout();
                    return;
                }
                else if (!this._ucRoamingFolder.hasWriteAccess(this._ucRoamingFolder.RomingDirectory))
                {
                    Log.Output(VRLog.LogType.Info, "RoamingWizard", "btnNext_Click", "!this._ucRoamingFolder.hasWriteAccess(this._ucRoamingFolder.RomingDirectory)");
                    this._ucRoamingFolder.setPermissionError();
                    this.ResumeLayout();
                    return;
                }

                this._ucRoamingFolder.Visible = false;
                this.lblTitle.Text = Glossary.GetString(3798);

                // The path is copied before StartDNS and initListControls, so the export page
                // starts with the folder that just passed both checks.
                this._ucExportUsers.RoamingDiectory = this._ucRoamingFolder.RomingDirectory;

                // The first visit adds the page to the panel, and later visits after Back make it
                // visible again; both paths restart the engine and refill the lists.
                if (!this.pnlDetail.Controls.Contains(this._ucExportUsers))
                {
                    this.pnlDetail.Controls.Add(this._ucExportUsers);

                    this._ucExportUsers.StartDNS();
                    this._ucExportUsers.initListControls();
                }
                else
                {
                    this._ucExportUsers.Visible = true;

                    this._ucExportUsers.StartDNS();
                    this._ucExportUsers.initListControls();
                }

                // On the export page Next is disabled and Back enabled; btnBack_Click reverses
                // both.
                this.btnNext.Enabled = false;
                this.btnBack.Enabled = true;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Event handler called by Back Button when any item is clicked.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            this.SuspendLayout();

            if (this._ucExportUsers.Visible)
            {
                this._ucExportUsers.Visible = false;
                this._ucRoamingFolder.Visible = true;
                this.lblTitle.Text = Glossary.GetString(3799);

                this.btnNext.Enabled = true;
                this.btnBack.Enabled = false;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Event handler called by Finish Button when any item is clicked.
        /// </summary>
        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            // The folder is checked again here because Finish can be pressed while the directory
            // page is still showing, without going through Next.
            if (!Directory.Exists(this._ucRoamingFolder.RomingDirectory))
            {
                Log.Output(VRLog.LogType.Info, "RoamingWizard", "btnFinish_Click", "!Directory.Exists(this._ucRoamingFolder.RomingDirectory)");
                this._ucRoamingFolder.setFolderError();

                MessageBox.Show(Glossary.GetString(3804),Glossary.GetString(1038),MessageBoxButtons.OK,MessageBoxIcon.Error);
                // btnFinish carries DialogResult.OK, which would close the dialog after this
                // handler; resetting the result to None keeps the dialog open so the path can be
                // corrected.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The path is stored before ChangeToRoamingMode because ThreadFunc reads
            // strRoamingFolder.
            this.strRoamingFolder = this._ucRoamingFolder.RomingDirectory;
            // Runs synchronously: this handler returns only after the worker thread has ended, and
            // the dialog then closes with the button's OK result.
            this.ChangeToRoamingMode();
        }
        /// <summary>
        /// event handler called when form is closing
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether from a button or the title bar, so any file copy
            // started on the export page is cancelled.
            if (this._ucExportUsers != null)
                this._ucExportUsers.cancelFileCopying();
        }


        /// <summary>
        /// Starts ThreadFunc on a new thread and waits for it with Join, so the UI thread stays
        /// blocked until ThreadFunc finishes. Returns false only if Start throws. The apartment
        /// state is set before Start, as SetApartmentState requires.
        /// </summary>
        private bool ChangeToRoamingMode()
        {
            //Start Thread
            Thread thdChangeInitialiRoamingMode = new Thread(new ThreadStart(this.ThreadFunc));

            thdChangeInitialiRoamingMode.Name = "Roaming Wizard";
            // Because it is a background thread, it does not keep the process alive if the
            // application exits.
            thdChangeInitialiRoamingMode.IsBackground = true;
            thdChangeInitialiRoamingMode.SetApartmentState(ApartmentState.STA);

            try
            {
                thdChangeInitialiRoamingMode.Start();
            }
            catch
            {
                thdChangeInitialiRoamingMode = null;
                return false;
            }

            //wait for thread return
            if (thdChangeInitialiRoamingMode != null)
                thdChangeInitialiRoamingMode.Join();

            thdChangeInitialiRoamingMode = null;
            return true;

        }

        /// <summary>
        /// Thread starter for ChangeToRoamingMode
        /// </summary>
        public void ThreadFunc()
        {
            uint result = 0;

            DNSTools.ZalmeroEngineControl dnscontrol = null;

            try
            {
                // A new engine control is created and registered on this worker thread each time
                // the method runs.
                Log.Output(VRLog.LogType.Info, "RoamingWizard", "ThreadFunc", "Create Dragon Engine");
                dnscontrol =
                    new DNSTools.ZalmeroEngineControl();

                Log.Output(VRLog.LogType.Info, "RoamingWizard", "ThreadFunc", "Register Dragon Engine");
                dnscontrol.Register(ZalmeroRegisterConstants.dgnregNoTrayMic);
            }
            catch (Exception e)
            {
                Log.Output(VRLog.LogType.Info, "RoamingWizard", "ThreadFunc", e.Message);

                MessageBox.Show(e.Message.ToString(), Glossary.GetString(4018), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here leaves modechanged false, so the caller can tell that the switch
                // did not happen.
                return;
            }

            string errorString = null;

            if (result == 0)
            {
                // The controller wraps the engine registered above. setUsermode gets true and the
                // folder; when it returns false, it has filled errorString, which is logged and
                // shown to the user, and modechanged stays false.
                CfgWfVRDragonController cetConfigWfScansoftController = new CfgWfVRDragonController(dnscontrol);
                if (cetConfigWfScansoftController.setUsermode(true, this.strRoamingFolder, ref errorString) == false)
                {
                    Log.Output(VRLog.LogType.Info, "RoamingWizard", "ThreadFunc", "setUsermode failed: " + errorString);

                    MessageBox.Show(errorString, Glossary.GetString(4018), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            this.modechanged = true;
        }

        /// <summary>
        /// Event handler called by Cancel Button when any item is clicked.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Outside export mode the button's own Cancel result stands.
            if(this.isExportMode)
                this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.pnlButton.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnFinish);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnNext);
            this.pnlButton.Controls.Add(this.btnBack);
            this.pnlButton.Controls.Add(this.lblSeparator);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 336);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(594, 52);
            this.pnlButton.TabIndex = 2;
            // 
            // btnFinish
            // 
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.Location = new System.Drawing.Point(390, 17);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(90, 23);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(492, 17);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(287, 17);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(182, 17);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(90, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSeparator.Location = new System.Drawing.Point(0, 0);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(594, 3);
            this.lblSeparator.TabIndex = 0;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(594, 40);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblTitle.Location = new System.Drawing.Point(24, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(560, 40);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(0, 40);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(594, 296);
            this.pnlDetail.TabIndex = 1;
            // 
            // RoamingWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(594, 388);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlButton);
            this.Name = "RoamingWizard";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.pnlButton.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
