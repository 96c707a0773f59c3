/*
 * Gives a user a window for switching per-component trace logging on and off, choosing the folder
 * logs are written to, and copying the current user's profile files into a subfolder of that
 * folder. Logging state lives in the current user's registry, as an EnableLogging DWORD of 0 or 1
 * under one subkey per component below the Logging key, beside an OutputPath string. On load,
 * createNewRegistory creates any missing keys and reads each component's state into a
 * GridDataList, which fills the grid. Set, Reset All and Close then write the grid back to the
 * registry, mapping each display name to its subkey name through convertComponentToRegistryName.
 * Grid rows hold the shared state: a non-null icon cell marks a component whose logging was last
 * saved as on, and oldPath holds the last loaded or saved output path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Text;
using DSS;



namespace LogTool
{
    /// <summary>
    /// Form holding both the designer layout and all of the tool's logic. Its grid rows, the two
    /// path text boxes and oldPath hold the state that the event handlers share.
    /// </summary>
    public class LogToolBase : System.Windows.Forms.Form
    {
        // Constant
        const string cREGISTORY_DICTATION_MODULE = @"SOFTWARE\Minoza\DSSPlayerStandard\Dictation Module\Install";
        const string cREGISTORY_TRANSCRIPTION_MODULE = @"SOFTWARE\Minoza\DSSPlayerStandard\Transcription Module\Install";
        /// <summary>
        /// Per-user logging root. OutputPath is stored here, and each component gets a subkey named
        /// by a cCOMPONENT_ constant. Other methods build the same path inline with a trailing
        /// backslash, so the two spellings must stay in step.
        /// </summary>
        const string cREGISTORY_LOGGING = @"Software\Minoza\DSSPlayerPro\Logging";
        const string cOUTPUTPATH_PATH = "OutputPath";
        /// <summary>
        /// Subkey names under the logging root, returned by convertComponentToRegistryName for the
        /// matching display names below.
        /// </summary>
        const string cCOMPONENT_DICTATIONMODULE = "DictationModule";
        const string cCOMPONENT_TRANSCRIPTIONMODULE = "TranscriptionModule";
        const string cCOMPONENT_DEVICEDETECTOR = "DeviceDetector";
        const string cCOMPONENT_DIRECTRECORDINGWINDOW = "DirectRecordingWindow";
        const string cCOMPONENT_PLAYBACKCONTROLWINDOW = "PlaybackControlWindow";
        const string cCOMPONENT_TRANSCRIBEBAR = "TranscribeBar";
        const string cCOMPONENT_DEVICEMANAGER = "DeviceManager";
        const string cCOMPONENT_AUDIOPROCEDURE = "AudioProcedure";
        const string cCOMPONENT_OPTIONMANAGER = "OptionManager";
        const string cCOMPONENT_NOTIFICATIONMANAGER = "NotificationManager";
        const string cCOMPONENT_EMAILFTP = "EMailFTP";
        const string cCOMPONENT_LICENSING = "Licensing";
        /// <summary>
        /// Value names inside a component subkey. EnableLogging holds 0 for off and 1 for on.
        /// </summary>
        const string cENABLELOGGING = "EnableLogging";
        const string cLEVEL = "Level";
        const string cENABLETRACE = "EnableTrace";
        const string cLOCKINGMODEL = "LockingModel";
        /// <summary>
        /// Resource name of the bitmap placed in the icon cell of each row whose logging is on.
        /// </summary>
        const string cIMAGE = "LoggingOn";
        /// <summary>
        /// Must equal the Name properties given to the grid columns in InitializeComponent, because
        /// cells are looked up by these strings.
        /// </summary>
        const string cGRIDCELLTRACE = "Trace";
        const string cGRIDCELLCOMPONENT = "Component";
        const string cGRIDCELLLOGICON = "LogIcon";
        /// <summary>
        /// Used as a search pattern by btnSendLog_Click. btnSet_Click passes it through
        /// Path.GetExtension to get ".log", so a component's log file is, for example,
        /// DictationModule.log.
        /// </summary>
        const string cLOGEXTENSION = "*.log";
        /// <summary>
        /// Relative folder under the user's Personal folder, used as the output path whenever
        /// OutputPath is empty or the logging key is missing.
        /// </summary>
        const string cLOGPATH = @"DSSPlayer\Log";
        const string cZIPFILENAME = "DSSStdLog.ZIP";
        /// <summary>
        /// Passed to Process.GetProcessesByName, which matches the process name without its ".exe"
        /// extension.
        /// </summary>
        const string cPROCESS_TRANSCRIPTIONMODULE = "TranscriptionModule";
        const string cPROCESS_DICTATIONMODULE = "DictationModule";

        /// <summary>
        /// Display names shown in the Component column. The switches in LogToolBase_Load,
        /// btnSet_Click and convertComponentToRegistryName match these exact, case-sensitive
        /// strings.
        /// </summary>
        internal const string cDICTATION_MODULE = "Dictation Module";
        internal const string cTRANSCRIPTION_MODULE = "Transcription Module";
        internal const string cDEVICE_DETECTOR_4E = "Device Detector 4";
        internal const string cDIRECT_RECORDING_WINDOW = "Direct Recording Window";
        internal const string cPLAYBACK_CONTROL_WINDOW = "Playback Control Window";
        internal const string cTRANSCRIBE_BAR = "Transcribe Bar";
        internal const string cDEVICE_MANAGER = "Device Manager";
        internal const string cAUDIO_PROCEDURE = "Audio Procedure";
        internal const string cOPTION_MANAGER = "Option Manager";
        /// <summary>
        /// Has no case in convertComponentToRegistryName, so a row with this name maps to an empty
        /// string and the registry loops skip it.
        /// </summary>
        internal const string cCTRIX_DRIVER = "Citrix Driver";       
        internal const string cNOTIFICATION_MANAGER = "Notification Manager";
        internal const string cEMAIL_FTP = "Email/FTP";
        internal const string cLICENSING = "Licensing";

        /// <summary>
        /// Subfolder of the output path that receives profile copies. txtProfileOutputPath is
        /// always rebuilt as output path plus this name.
        /// </summary>
        private const string cPROFILE_COPY_FOLDER = "Profiles";
        private const string cPREFERENCE_FILE = "Preference.xml";

        /// <summary>
        /// Extensions of the companion files copied next to a profile file and next to
        /// Preference.xml.
        /// </summary>
        private const string cEXT_REPO = ".repo";
        private const string cEXT_BACKUPXML = ".BackupXML";
        private const string cEXT_ERROR = ".Error";
        private const string cEXT_ERROR2 = ".Error2";

        /// <summary>
        /// Texts shown through MessageBox. The caption always comes from the glossary lookup used
        /// throughout the form.
        /// </summary>
        static string cINFOBOOTMESSAGE = "Start the application and continue to operate until a problem occurs.";
        static string cINFOSTOPMESSAGE = "Are you sure you want to stop outputting the component log? "; 
        static string cINFOSTARTMESSAGE = "Log output will start. Please continue to operate until a problem occurs.";
        static string cINFOALLSTOPMESSAGE = "Are you sure you want to stop outputting all of the component logs?";
        static string cWARNCREATEMAIL = "Send {0}, which is stored in the folder set in Output Path via e-mail.";
        static string cERRORSAVEREG = "Failed to save the settings.";
        static string cERRORREADREG = "Failed to read the settings.";
        static string cERRORZIPFILE = "Failed to compress the file.";

        /// <summary>
        /// Selects where a profile is read from and how it is named. CONFIG_NONE makes
        /// btnCopyProfiles_Click return before it deletes or copies anything.
        /// </summary>
        private enum ConfigManagementMode
        {
            CONFIG_NONE = -1,
            CONFIG_INDIVIDUAL = 0,  // Individual Configuration
            CONFIG_ALLUSERS = 1,  // All Users
            CONFIG_REPOSITORY = 10,

        }

        // Component
        private System.ComponentModel.IContainer components;

        // Controls
        private System.Windows.Forms.DataGridView grdComponent;
        private System.Windows.Forms.Button close;
        private System.Windows.Forms.Button btnFolderDialogOpen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOutputPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Label labelBoder;
        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Output path as last loaded or saved. btnSet_Click compares it with txtOutputPath to
        /// detect a change of destination. If loading fails it stays null, so the first Set always
        /// counts the path as changed and asks for confirmation.
        /// </summary>
        private string oldPath;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.Button btnSendLog;

        private System.Data.DataSet grdComponentDataSet;
        private System.Windows.Forms.DataGridViewImageColumn LogIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn Component;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Trace;
        private Button btnCopyProfiles;
        private TextBox txtProfileOutputPath;
        private Label label2;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created objects that are not controls. The controls
            // themselves are disposed by base.Dispose through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdComponent = new System.Windows.Forms.DataGridView();
            this.LogIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.Component = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trace = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.close = new System.Windows.Forms.Button();
            this.btnFolderDialogOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutputPath = new System.Windows.Forms.TextBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelBoder = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCopyProfiles = new System.Windows.Forms.Button();
            this.txtProfileOutputPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSendLog = new System.Windows.Forms.Button();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.grdComponentDataSet = new System.Data.DataSet();
            ((System.ComponentModel.ISupportInitialize)(this.grdComponent)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdComponentDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // grdComponent
            // 
            this.grdComponent.AllowUserToAddRows = false;
            this.grdComponent.AllowUserToDeleteRows = false;
            this.grdComponent.AllowUserToResizeRows = false;
            this.grdComponent.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdComponent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdComponent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogIcon,
            this.Component,
            this.Trace});
            this.grdComponent.Location = new System.Drawing.Point(6, 10);
            this.grdComponent.Name = "grdComponent";
            this.grdComponent.RowHeadersVisible = false;
            this.grdComponent.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdComponent.RowTemplate.Height = 21;
            this.grdComponent.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdComponent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdComponent.Size = new System.Drawing.Size(360, 270);
            this.grdComponent.TabIndex = 3;
            // 
            // LogIcon
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = "null";
            this.LogIcon.DefaultCellStyle = dataGridViewCellStyle1;
            this.LogIcon.HeaderText = "";
            this.LogIcon.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.LogIcon.Name = "LogIcon";
            this.LogIcon.ReadOnly = true;
            this.LogIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LogIcon.Width = 25;
            // 
            // Component
            // 
            this.Component.HeaderText = "Component";
            this.Component.Name = "Component";
            this.Component.ReadOnly = true;
            this.Component.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Component.Width = 240;
            // 
            // Trace
            // 
            this.Trace.HeaderText = "Trace";
            this.Trace.Name = "Trace";
            this.Trace.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Trace.Width = 95;
            // 
            // close
            // 
            this.close.Location = new System.Drawing.Point(378, 392);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(107, 24);
            this.close.TabIndex = 4;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // btnFolderDialogOpen
            // 
            this.btnFolderDialogOpen.Location = new System.Drawing.Point(378, 298);
            this.btnFolderDialogOpen.Name = "btnFolderDialogOpen";
            this.btnFolderDialogOpen.Size = new System.Drawing.Size(34, 24);
            this.btnFolderDialogOpen.TabIndex = 5;
            this.btnFolderDialogOpen.Text = "...";
            this.btnFolderDialogOpen.UseVisualStyleBackColor = true;
            this.btnFolderDialogOpen.Click += new System.EventHandler(this.btnFolderDialogOpen_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 289);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "Output Path:";
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.Location = new System.Drawing.Point(6, 302);
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.ReadOnly = true;
            this.txtOutputPath.Size = new System.Drawing.Size(360, 19);
            this.txtOutputPath.TabIndex = 6;
            this.txtOutputPath.TextChanged += new System.EventHandler(this.txtOutputPath_TextChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Component";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 250;
            // 
            // labelBoder
            // 
            this.labelBoder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBoder.Location = new System.Drawing.Point(6, 378);
            this.labelBoder.Name = "labelBoder";
            this.labelBoder.Size = new System.Drawing.Size(486, 3);
            this.labelBoder.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCopyProfiles);
            this.panel3.Controls.Add(this.txtProfileOutputPath);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.btnSendLog);
            this.panel3.Controls.Add(this.labelBoder);
            this.panel3.Controls.Add(this.btnResetAll);
            this.panel3.Controls.Add(this.close);
            this.panel3.Controls.Add(this.btnSet);
            this.panel3.Controls.Add(this.txtOutputPath);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btnFolderDialogOpen);
            this.panel3.Controls.Add(this.grdComponent);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(497, 431);
            this.panel3.TabIndex = 11;
            // 
            // btnCopyProfiles
            // 
            this.btnCopyProfiles.Location = new System.Drawing.Point(378, 344);
            this.btnCopyProfiles.Name = "btnCopyProfiles";
            this.btnCopyProfiles.Size = new System.Drawing.Size(107, 24);
            this.btnCopyProfiles.TabIndex = 11;
            this.btnCopyProfiles.Text = "CopyProfiles";
            this.btnCopyProfiles.UseVisualStyleBackColor = true;
            this.btnCopyProfiles.Click += new System.EventHandler(this.btnCopyProfiles_Click);
            // 
            // txtProfileOutputPath
            // 
            this.txtProfileOutputPath.Location = new System.Drawing.Point(6, 346);
            this.txtProfileOutputPath.Name = "txtProfileOutputPath";
            this.txtProfileOutputPath.ReadOnly = true;
            this.txtProfileOutputPath.Size = new System.Drawing.Size(360, 19);
            this.txtProfileOutputPath.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 331);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "Profile Output Path:";
            // 
            // btnSendLog
            // 
            this.btnSendLog.Location = new System.Drawing.Point(378, 81);
            this.btnSendLog.Name = "btnSendLog";
            this.btnSendLog.Size = new System.Drawing.Size(107, 24);
            this.btnSendLog.TabIndex = 2;
            this.btnSendLog.Text = "Send Log Files";
            this.btnSendLog.UseVisualStyleBackColor = true;
            this.btnSendLog.Click += new System.EventHandler(this.btnSendLog_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Location = new System.Drawing.Point(378, 46);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(107, 24);
            this.btnResetAll.TabIndex = 1;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(378, 11);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(107, 24);
            this.btnSet.TabIndex = 0;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // grdComponentDataSet
            // 
            this.grdComponentDataSet.DataSetName = "grdComponentDataSet";

            // 
            // LogToolBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 431);
            this.Controls.Add(this.panel3);
            this.MaximizeBox = false;
            this.Name = "LogToolBase";
            this.Text = "DSS Player Standard Log Tool";
            this.Load += new System.EventHandler(this.LogToolBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdComponent)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdComponentDataSet)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        //*****************************************************
        //
        // Public Methods
        //
        //*****************************************************
        #region Public methods
        /// <summary>
        /// Processing of constructing an object
        /// </summary>
        public LogToolBase()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The Send Log button is hidden and disabled, so its click handler cannot be reached
            // from the window.
            btnSendLog.Enabled = false;
            btnSendLog.Visible = false;
        }

        /// <summary>
        /// Process where the Close button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_Click(object sender, System.EventArgs e)
        {
            // When a module process is running, the user is offered the chance to turn every
            // component's logging off. The form closes in every case, whether the answer is yes or
            // no and whether the reset succeeds.
            bool blDictation = false;
            bool blTranscrition = false;

            // Get process information
            blDictation = getDSSProcess(cPROCESS_TRANSCRIPTIONMODULE);
            blTranscrition = getDSSProcess(cPROCESS_DICTATIONMODULE);

            // Asks only if at least one of the two process names has a running instance. Otherwise
            // the window closes with no prompt and no registry change.
            if (blDictation || blTranscrition)
            {
                // "Are you sure that you want to stop outputting all of the component logs?"
                DialogResult dialogResult = MessageBox.Show(cINFOALLSTOPMESSAGE, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    // setResetAllRegistry returns false if writing any component's subkey threw.
                    if (!setResetAllRegistry())
                    {
                        // "Failed to save settings"
                        MessageBox.Show(cERRORSAVEREG, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
                    }
                }
            }
            
            this.Close();
        }

        /// <summary>
        /// Process where the form is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LogToolBase_Load(object sender, System.EventArgs e)
        {
            // Get GUIResourceLib 
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");

            // Initialize the grid data
            GridDataList dataList = new GridDataList();
            // createNewRegistory fills each entry's TraceStatus from the registry. If it fails,
            // the handler stops here, leaving the grid empty, both text boxes blank and oldPath
            // null.
            if (!createNewRegistory(ref dataList))
            {
                // "Failed to obtain settings"
                MessageBox.Show(cERRORREADREG, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
                return;
            }

            // Get log save destination
            string strPath = string.Empty;
            RegistryKey rk = null;
            try
            {
                // Opened writable because a missing OutputPath value is written back as an empty
                // string.
                rk = Registry.CurrentUser.OpenSubKey(cREGISTORY_LOGGING, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (rk != null)
                {
                    // The cast throws if OutputPath holds a non-string value. That exception is
                    // caught below and shows the read error.
                    strPath = (string)rk.GetValue(cOUTPUTPATH_PATH);

                    // Set OutputPath to empty if OutputPath is null
                    if (strPath == null)
                    {
                        rk.SetValue(cOUTPUTPATH_PATH, string.Empty, RegistryValueKind.String);
                        strPath = string.Empty;
                    }
                }

                // Covers both a stored empty path and a missing logging key. The fallback folder
                // is created on disk but is written to the registry only when Set is pressed.
                if (strPath == string.Empty)
                {
                    strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    strPath = Path.Combine(strPath, cLOGPATH);

                    // Create Log directory if DSSPlayer\Log is not exist
                    if (!Directory.Exists(strPath))
                    {
                        Directory.CreateDirectory(strPath);
                    }
                }

                txtOutputPath.Text = strPath;
                // Keeps the profile folder tied to the output path. For example, an output path of
                // C:\Logs gives C:\Logs\Profiles.
                txtProfileOutputPath.Text = Path.Combine(strPath, cPROFILE_COPY_FOLDER);

                // Becomes the baseline that btnSet_Click compares against to detect a change of
                // destination.
                oldPath = strPath;
            }
            catch (Exception)
            {
                // After this error the text boxes may still be blank, but the grid is still filled
                // below.
                MessageBox.Show(cERRORREADREG, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
            }
            finally 
            {
                if (rk != null)
                {
                    rk.Close();
                    rk = null;
                }
            }

            // Setting NullValue to null makes rows with logging off show an empty icon cell
            // instead of the designer's "null" placeholder.
            DataGridViewImageColumn col = (DataGridViewImageColumn)grdComponent.Columns[cGRIDCELLLOGICON];
            col.DefaultCellStyle.NullValue = null;

            DataGridViewRowCollection grdrows = grdComponent.Rows;

            // Set grid data icon display
            int rowindex = 0;
            RegistryKey rksub;
            bool display;

           // Each GridData entry becomes one row, unless the module it belongs to is not
           // installed. Row order follows the list.
           foreach(GridData data in dataList)
           {
               display = false;

               // Check
               rksub = null;
               try
               {
                   // Dictation-related rows appear only when the dictation Install key opens under
                   // LocalMachine, and transcription-related rows likewise. Every other component
                   // is always shown.
                   switch (data.ComponentName)
                   {
                       case cDICTATION_MODULE:
                       case cDIRECT_RECORDING_WINDOW:
                           rksub = Registry.LocalMachine.OpenSubKey(cREGISTORY_DICTATION_MODULE);
                           if (rksub != null)
                           {
                               display = true;
                           }
                           break;

                       case cTRANSCRIPTION_MODULE:
                       case cTRANSCRIBE_BAR:
                           rksub = Registry.LocalMachine.OpenSubKey(cREGISTORY_TRANSCRIPTION_MODULE);
                           if (rksub != null)
                           {
                               display = true;
                           }
                           break;

                       default:
                           // Always display modules excluding DM Play or TC Play
                           display = true;
                           break;
                   }
                   if (display)
                   {
                       // Add returns the index of the new empty row, which the next lines fill
                       // cell by cell.
                       rowindex = grdrows.Add();

                       // Display icon
                       if (data.TraceStatus)
                       {
                           Bitmap img = new Bitmap(DSS.GUIResourceLib.Accessor.GetImage(cIMAGE));
                           grdComponent.Rows[rowindex].Cells[cGRIDCELLLOGICON].Value = img;
                       }
                       else
                       {
                           grdComponent.Rows[rowindex].Cells[cGRIDCELLLOGICON].Value = null;
                       }

                       // Display component name
                       grdComponent.Rows[rowindex].Cells[cGRIDCELLCOMPONENT].Value = data.ComponentName;
                       // Display trace check box
                       grdComponent.Rows[rowindex].Cells[cGRIDCELLTRACE].Value = data.TraceStatus;
                   }
               }
               catch (Exception)
               {
                   // An error here affects only this entry. The loop goes on with the rest.
                   MessageBox.Show(cERRORREADREG, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
               }
           }

           // Set selection mode
           grdComponent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void txtOutputPath_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Display the folder selection dialog when the button to select the directory is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFolderDialogOpen_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fDialog = new FolderBrowserDialog();

            // Display with the path in the output path as the first point
            fDialog.SelectedPath = txtOutputPath.Text;
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                // Store the selected path in the output path
                txtOutputPath.Text = fDialog.SelectedPath;
                txtProfileOutputPath.Text = Path.Combine(fDialog.SelectedPath, cPROFILE_COPY_FOLDER);
            }
        }

        /// <summary>
        /// Process where the Reset All button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResetAll_Click(object sender, System.EventArgs e)
        {
            // "Are you sure that you want to stop outputting all of the component logs?"
            DialogResult dialogResult = MessageBox.Show(cINFOALLSTOPMESSAGE, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                if (!setResetAllRegistry())
                {
                    // "Failed to save settings"
                    MessageBox.Show(cERRORSAVEREG, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Process where the Set button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Click(object sender, System.EventArgs e)
        {
            // Confirms any change that would stop logging, updates the icons, shows a start-up or
            // restart hint, then writes to the registry. Unchecked rows are switched off first,
            // then OutputPath is saved, then checked rows are switched on.
            bool blBootAlert = false;
            bool blAlert = false;
            bool blCheck = false;
            bool blErrorMessage = false;
            bool blDictation = false;
            bool blTranscrition = false;
            string strprocess = string.Empty;

            // Get the process information
            blTranscrition = getDSSProcess(cPROCESS_TRANSCRIPTIONMODULE);
            blDictation = getDSSProcess(cPROCESS_DICTATIONMODULE);

            // Check if the log is outputted to a different path
            if (oldPath != txtOutputPath.Text)
            {
                blCheck = true;
            }
            else
            {
                // Check if an active log has been unchecked
                for (int i = 0; i < grdComponent.Rows.Count;i++)
                {
                    if (!((bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value) && (grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value != null))
                    {
                        blCheck = true;
                    }
                }
            }

            if (blCheck)
            {
                DialogResult dialogResult = MessageBox.Show(cINFOSTOPMESSAGE, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            } 
            
            // Display an alert when a check box is checked
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                if ((bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value)
                {
                    switch (grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString())
                    {
                        // DM Play
                        case cDICTATION_MODULE:
                        case cDIRECT_RECORDING_WINDOW:
                            // Dictation-related rows with the dictation process running ask for a
                            // restart; otherwise the user is told to start the application.
                            if (blDictation)
                            {
                                blAlert = true;
                            }
                            else
                            {
                                blBootAlert = true;
                            }
                            break;
                        // TC Play
                        case cTRANSCRIPTION_MODULE:
                        case cTRANSCRIBE_BAR:
                            // Transcription-related rows follow the same rule, keyed on the
                            // transcription process.
                            if (blTranscrition)
                            {
                                blAlert = true;
                            }
                            else
                            {
                                blBootAlert = true;
                            }
                            break;
                        // Any other component counts as running if either module process exists.
                        default:
                            // Process other than DM Play or TC Play
                            // Check if DM Play or TC Play is running
                            if (blTranscrition || blDictation)
                            {
                                // Display restart alert if process is running
                                blAlert = true;
                            }
                            else
                            {
                                // Indicate an alert to start the application when process is not running
                                blBootAlert = true;
                            }
                            break; 
                    }

                    // Display icon
                    Bitmap img = new Bitmap(DSS.GUIResourceLib.Accessor.GetImage(cIMAGE));
                    grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value = img;
                }
                else
                {
                    // Delete icon
                    grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value = null;
                }
            }
            
            // The start-up hint wins over the restart hint. For example, a checked dictation row
            // with dictation running sets blAlert, and a checked transcription row with
            // transcription stopped sets blBootAlert, so only the start-up message appears.
            if (blBootAlert)
            {
                // INFO-MSG-008.
                MessageBox.Show(cINFOBOOTMESSAGE, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
            }
            else if (blAlert)
            {
                // INFO-MSG-002.
                MessageBox.Show(cINFOSTARTMESSAGE, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
            }

            // Turn the tracing off for unchecked components
            RegistryKey rkSub = null;

            string strComponentName = string.Empty;
            // First pass: sets EnableLogging to 0 for unchecked rows whose stored value is 1. Rows
            // without a registry name, or whose subkey is missing, get no write.
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                strComponentName = convertComponentToRegistryName(grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString());
                if (strComponentName != string.Empty)
                {
                    rkSub = null;
                    try
                    {
                        rkSub = Registry.CurrentUser.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Logging\" + strComponentName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (rkSub != null)
                        {
                            // If the value is missing, ToString throws. Only this row is affected:
                            // the error flag is set and the loop continues.
                            if (rkSub.GetValue(cENABLELOGGING).ToString() == "1")
                            {
                                if (!(bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value)
                                {
                                    rkSub.SetValue(cENABLELOGGING, 0, RegistryValueKind.DWord);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                        blErrorMessage = true;
                    }
                    finally 
                    {
                        if (rkSub != null)
                        {
                            rkSub.Close();
                            rkSub = null;
                        }
                    }
                }
            }


            // Save log settings
            oldPath = txtOutputPath.Text;
            RegistryKey rk = null;
            try
            {
                rk = Registry.CurrentUser.OpenSubKey(cREGISTORY_LOGGING, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (rk == null)
                {
                    // Creates the logging root if it was deleted since the form loaded.
                    rk = Registry.CurrentUser.CreateSubKey(cREGISTORY_LOGGING);
                }
                rk.SetValue(cOUTPUTPATH_PATH, txtOutputPath.Text, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                blErrorMessage = true;
            }
            finally 
            {
                if (rk != null)
                {
                    rk.Close();
                    rk = null;
                }
            }

            RegistryKey rksub = null;
            string cellCompName = string.Empty;

            // Second pass: sets EnableLogging to 1 for every checked row, creating its subkey when
            // absent.
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                rksub = null;

                if ((bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value)
                {
                    try
                    {
                        cellCompName = convertComponentToRegistryName(grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString());
                        if (cellCompName != string.Empty)
                        {
                            rksub = Registry.CurrentUser.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Logging\" + cellCompName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                            if (rksub == null)
                            {
                                rksub = Registry.CurrentUser.CreateSubKey(@"Software\Minoza\DSSPlayerPro\Logging\" + cellCompName);
                            }

                            // On a switch from 0 to 1, an existing log for that component in the
                            // output folder is deleted first. For example, Dictation Module with
                            // output C:\Logs removes C:\Logs\DictationModule.log.
                            if (rksub.GetValue(cENABLELOGGING).ToString() == "0")
                            {
                                if ((bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value && (File.Exists(Path.Combine(txtOutputPath.Text.ToString(), cellCompName + Path.GetExtension(cLOGEXTENSION)))))
                                {
                                    File.Delete(Path.Combine(txtOutputPath.Text.ToString(), cellCompName + Path.GetExtension(cLOGEXTENSION)));
                                }
                            }
                            rksub.SetValue(cENABLELOGGING, 1, RegistryValueKind.DWord);
                        } 
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                        blErrorMessage = true;
                    }
                    finally 
                    {
                        if (rksub != null)
                        {
                            rksub.Close();
                            rksub = null;
                        }
                    }
                }
            }

            // Errors from all three write phases are collected into a single message.
            if (blErrorMessage)
            {
                // ERROR-MSG-002.
                MessageBox.Show(cERRORSAVEREG, DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Process where the SendLog button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendLog_Click(object sender, System.EventArgs e)
        {
            // Check if output folder is specified
            if (string.IsNullOrEmpty(txtOutputPath.Text))
            {
                return;
            }

            // Enumerate the log files
            try
            {
                // Lists only the *.log files directly inside the output folder. A missing or
                // invalid folder throws and ends the handler.
                string[] paths = Directory.GetFiles(txtOutputPath.Text, cLOGEXTENSION, SearchOption.TopDirectoryOnly);
            }
            catch (Exception)
            {
                return;
            }

            // Enumerate the profile files
            try
            {
                string[] paths = Directory.GetFiles(txtProfileOutputPath.Text, "*", SearchOption.TopDirectoryOnly);
            }
            catch
            {
            }
            return;
        }

        #endregion


        //*****************************************************
        //
        // Private Methods
        //
        //*****************************************************
        #region Private methods

        /// <summary>
        ///Create registry on the DATA GRID
        /// </summary>
        /// <param name="dataList"></param>
        private bool createNewRegistory(ref GridDataList dataList)
        {
            // Returns true only when every key was opened or created without an exception. Keys
            // created before a failure remain in the registry.
            bool result = false;
            RegistryKey rk = null;
            try
            {
                // Create registry if the path is not available
                rk = Registry.CurrentUser.OpenSubKey(cREGISTORY_LOGGING);
                if (rk == null)
                {
                    rk = Registry.CurrentUser.CreateSubKey(cREGISTORY_LOGGING);
                    rk.SetValue(cOUTPUTPATH_PATH, string.Empty, RegistryValueKind.String);
                }
                rk.Close();
                rk = null;

                string strkey = string.Empty;
                // For each entry with a registry name, a missing subkey is created with logging
                // off. An existing one sets TraceStatus to false for 0 or true for 1, and any
                // other value leaves TraceStatus as it was.
                for (int i = 0; i < dataList.Count; i++)
                {
                    strkey = convertComponentToRegistryName(dataList[i].ComponentName);
                    if (strkey != string.Empty)
                    {
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Logging\" + strkey);
                        if (rk == null)
                        {
                            // Create settings since registry is not available
                            rk = Registry.CurrentUser.CreateSubKey(@"Software\Minoza\DSSPlayerPro\Logging\" + strkey);
                            rk.SetValue(cENABLELOGGING, "0", RegistryValueKind.DWord);
                        }
                        else
                        {
                            // Set settings if registry is available
                            if (rk.GetValue(cENABLELOGGING).ToString() == "0")
                            {
                                dataList[i].TraceStatus = false;
                            }
                            else if (rk.GetValue(cENABLELOGGING).ToString() == "1")
                            {
                                dataList[i].TraceStatus = true;
                            }
                        }
                        rk.Close();
                        rk = null;
                    }
                }
                result = true;

                return result;
            }
            catch (Exception)
            {
                return result;
            }
            finally 
            {
                // Closes a key left open when an exception interrupted the loop.
                if (rk != null)
                {
                    rk.Close();
                    rk = null;
                }
            }
        }

        /// <summary>
        /// Save with the all trace logs as off
        /// </summary>
        private bool setResetAllRegistry()
        {
            // Starts true and turns false on the first failed write, so the return value means
            // success. Every remaining row is still processed after a failure.
            bool blErrorMessage = true;
            RegistryKey rksub = null;
            string strcompname = string.Empty;

            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                // The grid is cleared before the registry check, so the Trace test below is true
                // for every row. Any stored 1 becomes 0.
                grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value = false;
                grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value = null;

                strcompname = convertComponentToRegistryName(grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString());
                // Rows without a registry name are only cleared in the grid.
                if (strcompname != string.Empty)
                {
                    rksub = null;
                    try
                    {
                        rksub = Registry.CurrentUser.OpenSubKey(@"Software\Minoza\DSSPlayerPro\Logging\" + strcompname, RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (rksub != null)
                        {
                            if (rksub.GetValue(cENABLELOGGING).ToString() == "1")
                            {
                                if (!(bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value)
                                {
                                    rksub.SetValue(cENABLELOGGING, 0, RegistryValueKind.DWord);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                        blErrorMessage = false;
                    }
                    finally 
                    {
                        if (rksub != null)
                        {
                            rksub.Close();
                            rksub = null;
                        }
                    }
                }
            }
            return blErrorMessage;
        }

        /// <summary>
        /// Get process information
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool getDSSProcess(string type)
        {
            // Returns true when at least one process with that name exists. Any exception from the
            // enumeration yields false.
            bool result = false;
            try
            {
                Process[] gpid = Process.GetProcessesByName(type);
                if (gpid.Length > 0)
                {
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return result;
        }

        /// <summary>
        /// Convert the grid display to registry name
        /// </summary>
        /// <param name="Component">Grid component name</param>
        /// <returns>Registry name</returns>
        private string convertComponentToRegistryName(string Component)
        {
            // Exact, case-sensitive match on the display text. Any unknown name returns an empty
            // string, which every caller treats as "no registry subkey".
            switch (Component)
            {
                case cDICTATION_MODULE:
                    return cCOMPONENT_DICTATIONMODULE;

                case cTRANSCRIPTION_MODULE:
                    return cCOMPONENT_TRANSCRIPTIONMODULE;

                case cDEVICE_DETECTOR_4E:
                    return cCOMPONENT_DEVICEDETECTOR;

                case cDIRECT_RECORDING_WINDOW:
                    return cCOMPONENT_DIRECTRECORDINGWINDOW;

                case cPLAYBACK_CONTROL_WINDOW:
                    return cCOMPONENT_PLAYBACKCONTROLWINDOW;

                case cTRANSCRIBE_BAR:
                    return cCOMPONENT_TRANSCRIBEBAR;

                case cDEVICE_MANAGER:
                    return cCOMPONENT_DEVICEMANAGER;

                case cAUDIO_PROCEDURE:
                    return cCOMPONENT_AUDIOPROCEDURE;

                case cOPTION_MANAGER:
                    return cCOMPONENT_OPTIONMANAGER;

                case cNOTIFICATION_MANAGER:
                    return cCOMPONENT_NOTIFICATIONMANAGER;

                case cEMAIL_FTP:
                    return cCOMPONENT_EMAILFTP;

                case cLICENSING:
                    return cCOMPONENT_LICENSING;

                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// Call-back function for Copy Profiles button
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void btnCopyProfiles_Click(object sender, EventArgs e)
        {
            // Create folder for profiles
            string path = txtProfileOutputPath.Text;
            // Failing to create the profile folder ends the copy before anything is deleted.
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch
            {
                MessageBox.Show("Failed to create a folder.", DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
                return;
            }

            //get the config management mode from registry
            ConfigManagementMode cfgMgMode = GetConfigManagementMode();
            if (cfgMgMode == ConfigManagementMode.CONFIG_NONE)
            {
                return;
            }

            // For example, a Windows user named user1 gives user1.xml.
            string profileName = GetProfileName(cfgMgMode);

            // If a file exists in the destination destination then display a confirm message
            string targetFile = Path.Combine(path, profileName);
            // Only the main profile file is checked. Companion files alone do not trigger the
            // overwrite question.
            if (File.Exists(targetFile))
            {
                DialogResult dialogResult = MessageBox.Show("The user profile already exists. Do you wish to overwrite it?", DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }

            // Delete files in the destination folder
            DeleteFilesInFolder(path, "*.xml");
            DeleteFilesInFolder(path, "*.repo");
            DeleteFilesInFolder(path, "*.BackupXML");
            DeleteFilesInFolder(path, "*.Error");
            DeleteFilesInFolder(path, "*.Error2");

            // Copy profiles
            try
            {
                // Source files that do not exist are skipped by CopyProfile, so the success
                // message appears even if only some of the files, or none, were present.
                string basePath = GetProfileBasePath(cfgMgMode);

                CopyProfile(basePath, path, profileName);
                CopyProfile(basePath, path, profileName + cEXT_REPO);
                CopyProfile(basePath, path, profileName + cEXT_BACKUPXML);
                CopyProfile(basePath, path, profileName + cEXT_ERROR);
                CopyProfile(basePath, path, profileName + cEXT_ERROR2);


                // Copy "Preference.xml"
                string prefBasePath = GetPreferenceBasePath(cfgMgMode);

                // Preference.xml is copied with three companion extensions; unlike the profile, it
                // has no .repo companion.
                CopyProfile(prefBasePath, path, cPREFERENCE_FILE);
                CopyProfile(prefBasePath, path, "Preference.xml" + cEXT_BACKUPXML);
                CopyProfile(prefBasePath, path, "Preference.xml" + cEXT_ERROR);
                CopyProfile(prefBasePath, path, "Preference.xml" + cEXT_ERROR2);

                // Message: "The User Profile was copied successfully."
                MessageBox.Show("The user profile was successfully copied.");
            }
            catch (Exception ex)
            {
                ex.Message.ToString();

                // Message: "Failed to copy the profile."
                MessageBox.Show("Failed to copy the profiles.", DSS.GUIResourceLib.Glossary.GetString(2804), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Get config management mode
        /// </summary>
        /// <returns>Config management mode</returns>
        private ConfigManagementMode GetConfigManagementMode()
        {
            // Returns CONFIG_INDIVIDUAL, which decides the file name and both source folders used
            // by the copy.
            return ConfigManagementMode.CONFIG_INDIVIDUAL;
        }

        /// <summary>
        /// Get profile name considering the config management mode
        /// </summary>
        /// <param name="mode">Config management mode</param>
        /// <returns>Profile name</returns>
        private string GetProfileName(ConfigManagementMode mode)
        {
            // Get username
            string strUserName = Environment.UserName + ".xml";

            // The mode argument is not used, so the name is always the Windows user name with
            // ".xml" added.
            return strUserName;
        }

        /// <summary>
        /// Get profile file path
        /// </summary>
        /// <param name="mode">Config management mode</param>
        /// <returns></returns>
        private string GetProfileBasePath(ConfigManagementMode mode)
        {
            // Local application data folder plus a fixed subfolder. The same result is returned
            // for every mode.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Minoza\DSSPlayerStandard");
        }

        /// <summary>
        /// Get "Preference.xml" path
        /// </summary>
        /// <param name="mode">Config management mode</param>
        /// <returns></returns>
        private string GetPreferenceBasePath(ConfigManagementMode mode)
        {
            // Preference.xml is always looked up in the individual-mode folder, whatever mode is
            // passed in.
            return GetProfileBasePath(ConfigManagementMode.CONFIG_INDIVIDUAL);
        }

        /// <summary>
        /// Delete files in a folder
        /// </summary>
        /// <param name="path">Path of the folder that contains files to be deleted</param>
        /// <param name="pattern"></param>
        private void DeleteFilesInFolder(string path, string pattern)
        {
            // Errors such as a missing folder or a locked file are swallowed. A failed delete
            // stops the rest of that pattern's files but not the later patterns.
            try
            {
                string[] files = Directory.GetFiles(path, pattern);

                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copy profile file
        /// </summary>
        /// <param name="srcPath">Source path</param>
        /// <param name="dstPath">Destination path</param>
        /// <param name="targetFile"></param>
        private void CopyProfile(string srcPath, string dstPath, string targetFile)
        {
            // Any empty argument makes the call a no-op instead of building a partial path.
            if ((string.IsNullOrEmpty(srcPath)) || (string.IsNullOrEmpty(dstPath)) || (string.IsNullOrEmpty(targetFile)))
            {
                return;
            }

            string srcFile = Path.Combine(srcPath, targetFile);
            string dstFile = Path.Combine(dstPath, targetFile);

            // A missing source is not an error, so optional companion files can be requested
            // unconditionally.
            if (!(File.Exists(srcFile)))
            {
                return;
            }

            // Overwrites an existing destination. Copy errors reach btnCopyProfiles_Click's catch,
            // which skips the remaining copies and shows the failure message.
            File.Copy(srcFile, dstFile, true);
        }

        #endregion

    }
}
