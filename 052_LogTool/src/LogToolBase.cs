using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DSS.GUIResourceLib;
using System.Diagnostics;
using System.IO.Compression;

namespace LogTool
{
    /// <summary>
    /// DORVETROLogTool feature class. 
    /// </summary>
    public class LogToolBase : System.Windows.Forms.Form
    {
        #region class resource

        /// <summary>
        /// Holds one value to write into a registry key that CreateRegistrySubKey has just created.
        /// </summary>
        private class RegistryEntry
        {
            #region Life cycle management
            public RegistryEntry(string name, string value, RegistryValueKind kind)
            {
                m_name = name;
                m_value = value;
                m_kind = kind;
            }
            #endregion
            // Type name
            public string m_name;

            // Value
            public string m_value;

            // Type
            public RegistryValueKind m_kind;
        }

        // Start boot message
        private static string cINFOBOOTMESSAGE = "Start DORVETRO and continue to operate until a problem occurs.";
        // Stop unnecessary message
        private static string cINFOSTOPMESSAGE = "Are you sure you want to stop outputting the component log? ";
        // Start boot message
        private static string cINFOSTARTMESSAGE = "Restart DORVETRO and continue to operate until a problem occurs.";
        // Stop all message
        private static string cINFOALLSTOPMESSAGE = "Are you sure you want to stop outputting all of the component logs?";
        // Send failure message
        private static string cWARNCREATEMAIL = "Send {0}, which is stored in the folder set in Output Path via e-mail.";
        // Save error message
        private static string cERRORSAVEREG = "Failed to save the settings.";
        // Read error message
        private static string cERRORREADREG = "Failed to read the settings.";
        // Stop confirmation message
        private static string cCLOSEMESSAGE = "Do you want to stop outputting all of the component logs?";
        // start
        private static string cSTART = "Start";
        // stop
        private static string cSTOP = "Stop";
        // apply
        private static string cAPPLY = "Apply";

        #endregion

        #region Key registry

        // Registry Key for Dictation Module (configuration setting application check)
        private const string cREGISTORY_DICTATION_MODULE = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
        // Registry Key for Transcription Module (during resetting check)
        private const string cREGISTORY_TRANSCRIPTION_MODULE = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";
		// Registry Key for log setting（DORVETRO old version)
        private const string cREGISTORY_LOGGING = @"Software\Minoza\DSSPlayerPro\Logging";
        // Registry Key for log setting (AudioSDK)
        private const string cREGISTORY_AUDIOSDK_LOGGING = @"Software\Minoza\AudioSDK\Logging";
        // Registry Key for installation setting (DORVETRO latest version)
        private const string cREGISTORY_PRO_INSTALL = @"SOFTWARE\Minoza\ODMSR8\Install";
        // Registry Key for Wireless Downloader Module (during resetting check)
        private const string cREGISTORY_WIRELESS_DOWNLOADER_MODULE = @"SOFTWARE\Minoza\ODMSR8\WirelessDownloader\Install";
        // Registry Key for log setting (Wireless Downloader)
        private const string cREGISTORY_WIRELESS_DOWNLOADER_LOGGING = @"SOFTWARE\Minoza\ODMSR8\WirelessDownloader\Logging";
        // Registry  output folder path
        private const string cVALUENAME_OUTPUTPATH = "OutputPath";

		// Registry function block name
        private const string cCOMPONENT_DICTATIONMODULE = "DictationModule";
        private const string cCOMPONENT_TRANSCRIPTIONMODULE = "TranscriptionModule";
        private const string cCOMPONENT_DEVICEDETECTOR = "DeviceDetector";
        private const string cCOMPONENT_DIRECTRECORDINGWINDOW = "DirectRecordingWindow";
        private const string cCOMPONENT_PLAYBACKCONTROLWINDOW = "PlaybackControlWindow";
        private const string cCOMPONENT_TRANSCRIBEBAR = "TranscribeBar";
        /// <summary>
        /// Also the registry name for the Device Manager row; see convertComponentToRegistryName.
        /// </summary>
        private const string cCOMPONENT_AUDIOSDK = "AudioSDK";
        private const string cCOMPONENT_AUDIOPROCEDURE = "AudioProcedure";
        private const string cCOMPONENT_OPTIONMANAGER = "OptionManager";
        private const string cCOMPONENT_NOTIFICATIONMANAGER = "NotificationManager";
        private const string cCOMPONENT_EMAILFTP = "EMailFTP";
		//licensing
		private const string cCOMPONENT_LICENSING = "Licensing";
		private const string cCOMPONENT_UPDATE_MANAGER = "UpdateManager";
        private const string cCOMPONENT_VOICERECOGNITION = "VoiceRecognition";
        private const string cCOMPONENT_PROFILECONVERTER = "ProfileConverter";
        // Registry log output check
        private const string cENABLELOGGING = "EnableLogging";
        // Registry log output level
        private const string cLEVEL = "Level";
        // Registry log output trace
        private const string cENABLETRACE = "EnableTrace";
        // Registry log write method
        private const string cLOCKINGMODEL = "LockingModel";
        // LogIcon column image
        private const string cIMAGE = "LoggingOn";
        // Registry Configuration Management mode
        private const string cCONFIGMANAGEMENTMODE = "ConfigManagementMode";
        // Registry Installation mode
        private const string cINSTALLMODE = "InstallMode";

        //Data Grid View Column Name
        private const string cGRIDCELLTRACE = "Trace";
        private const string cGRIDCELLCOMPONENT = "Component";
        private const string cGRIDCELLLOGICON = "LogIcon";

        // Log file extension
        private const string cLOGEXTENSION = @"*.log";
        // Save  files output to specified folder
        private const string cLOGPATH = @"DORVETRO\Log";
        // Output file name by zip compression
        private const string cZIPFILENAME = "DORVETROLog.ZIP";
        // Process name TranscriptionModule
        private const string cPROCESS_TRANSCRIPTIONMODULE = "TranscriptionModule";
        // Process name DictationModule
        private const string cPROCESS_DICTATIONMODULE = "DictationModule";


        //Target form name displayed in Log Tool；DSSPro<->DORVETRO modification
        internal const string cDICTATION_MODULE = "Dictation Module";
        /// <summary>
        /// These display names are both the grid text and the switch labels that map rows to
        /// registry keys, so renaming one changes the mapping.
        /// </summary>
        internal const string cTRANSCRIPTION_MODULE = "Transcription Module";

        internal const string cDEVICE_DETECTOR = "Device Detector";
        internal const string cDIRECT_RECORDING_WINDOW = "Direct Recording Window";
        internal const string cPLAYBACK_CONTROL_WINDOW = "Playback Control Window";
        internal const string cTRANSCRIBE_BAR = "Transcribe Bar";
        internal const string cDEVICE_MANAGER = "Device Manager";
        internal const string cAUDIO_PROCEDURE = "Audio Procedure";
        internal const string cOPTION_MANAGER = "Option Manager";
        internal const string cNOTIFICATION_MANAGER = "Notification Manager";
        internal const string cEMAIL_FTP = "Email/FTP";
        internal const string cLICENSING = "Licensing";
		internal const string cUPDATE_MANAGER = "Update Manager";
        internal const string cVOICE_RECOGNITION = "Speech Recognition";
        internal const string cWIRELESS_DOWNLOADER = "Wireless Downloader";
        // Folder name for profile output
        private const string cPROFILE_COPY_FOLDER = @"Profiles";
        // Profile file name for preference
        private const string cPREFERENCE_FILE = @"Preference.xml";
        // Profile files Extension
        private const string cEXT_REPO = ".repo";
        private const string cEXT_BACKUPXML = ".BackupXML";
        private const string cEXT_ERROR = ".Error";
        private const string cEXT_ERROR2 = ".Error2";
        #endregion
      
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LogToolBase()
        {
            //
            // Necessary to support Windows Forms Designer
            //
            InitializeComponent();
        }

        #endregion

        #region Status variable

        /// <summary>
        /// The role of btnDynamicRole. UpdateButtonState chooses it, and the click handler acts on
        /// it.
        /// </summary>
        enum ButtonState
        {
            Start,
            Stop,
            Apply
        }

        // Output folder before changed
        private string oldPath;
        // Initialize complete
        private bool isLoaded;

        // State
        ButtonState dynamicButtonState;

        /// <summary>
        /// Any state not listed gives an empty string.
        /// </summary>
        private string GetButtonText(ButtonState state)
        {
            string text = string.Empty;
            switch (state)
            {
                case ButtonState.Start:
                    text = cSTART;
                    break;
                case ButtonState.Stop:
                    text = cSTOP;
                    break;
                case ButtonState.Apply:
                    text = cAPPLY;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Component running or not
        /// </summary>
        private bool IsRunning
        {
            // A row counts as logging when its LogIcon cell holds an image. Load, LogStart and
            // setResetAllRegistry keep the icons in step with EnableLogging.
            get
            {
                for (int i = 0; i < grdComponent.Rows.Count; i++)
                {
                    if (grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value != null)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        private bool _isSettingsChanged = false;

        private bool IsSettingsChanged
        {
            get
            {
                return _isSettingsChanged;
            }
            set
            {
                _isSettingsChanged = value;
                // Every change of the flag refreshes the button text so that it matches
                // dynamicButtonState.
                UpdateButtonState();
            }
        }

        /// <summary>
        /// The button reads Start when nothing logs. It reads Stop when something logs and nothing
        /// changed, and Apply when something logs and the checks or the folder changed.
        /// </summary>
        private void UpdateButtonState()
        {
            if (IsRunning)
            {
                //Running
                if (IsSettingsChanged)
                {
                    // apply
                    dynamicButtonState = ButtonState.Apply;
                }
                else
                {
                    // stop
                    dynamicButtonState = ButtonState.Stop;
                }

            }
            else
            {
                //Not running
                dynamicButtonState = ButtonState.Start;
            }

            btnDynamicRole.Text = GetButtonText(dynamicButtonState);
        }

        #endregion
   
        #region Windows Form Designer generated code
        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView grdComponent;
        private System.Windows.Forms.Button close;
        private System.Windows.Forms.Button btnFolderDialogOpen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOutputPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Label labelBoder;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnDynamicRole;
        private System.Windows.Forms.Button btnUncheckAll;
        private System.Windows.Forms.Button btnSendLog;
        private System.Data.DataSet grdComponentDataSet;
        private System.Windows.Forms.DataGridViewImageColumn LogIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn Component;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Trace;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProfileOutputPath;
        private System.Windows.Forms.Button btnCopyProfiles;
        private System.Windows.Forms.Button btnCheckAll;
        #endregion

        #region Accessor

        /// <summary>
        /// Close button clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void close_Click(object sender, System.EventArgs e)
        {
            // Whether there is  operating TranscriptionModule process
            bool DSSTranscriptionModule = getDSSProcess(cPROCESS_TRANSCRIPTIONMODULE);
            // Whether there is  operating DictationModule process
            bool DSSDictationModule = getDSSProcess(cPROCESS_DICTATIONMODULE);

            //Ask whether to stop all the logs while a process is running
            if ((DSSTranscriptionModule || DSSDictationModule) && (MessageBox.Show(cCLOSEMESSAGE, Glossary.GetString(2804), MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                // The question is asked only while a module process is running; with none running,
                // the form closes without touching the registry.
                if (false == setResetAllRegistry())
                {
                    MessageBox.Show(cERRORSAVEREG, Glossary.GetString(2804), MessageBoxButtons.OK);
                }
            }
            Close();
        }

        /// <summary>
        /// Form is loaded
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void LogToolBase_Load(object sender, System.EventArgs e)
        {
            bool isLogNotExist = true;
            try
            {
                //
                //Reading information of the registry and Grid data configuration
                //Reading the saved values of the registry
                GridDataList listGridData = new GridDataList();
                if(false==createNewRegistory(ref listGridData))
                {
                    MessageBox.Show(cERRORREADREG,Glossary.GetString(2804),MessageBoxButtons.OK);
                    // After a read failure the grid and output path stay empty; isLoaded is still
                    // set by the finally block.
                    return;
                }
            

                //Extract OutputPath attribute from setting file
                string outputPath = string.Empty;
                RegistryKey key = null;
                try
                {
                    // Opened writable so that a missing OutputPath value can be seeded as an empty
                    // string.
                    key = Registry.CurrentUser.OpenSubKey(GetOutputRegistryKey(), true);
                    if (key != null)
                    {
                        outputPath = (string)key.GetValue(cVALUENAME_OUTPUTPATH);
                        if (outputPath == null)
                        {
                            // If the output destination value is zero (new installation, etc.)
                            key.SetValue(cVALUENAME_OUTPUTPATH, string.Empty, RegistryValueKind.String);
                            outputPath = string.Empty;
                        }
                    }
                    // An empty path falls back to Documents\DORVETRO\Log. The folder is created now,
                    // but the path is written to the registry only on Start or Apply.
                    if (outputPath == string.Empty)
                    {
                        outputPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        outputPath = System.IO.Path.Combine(outputPath, cLOGPATH);
                        // If output folder does not exist
                        if (!Directory.Exists(outputPath))
                        {
                            // create a folder
                            Directory.CreateDirectory(outputPath);
                        }

                    }
                    txtOutputPath.Text = outputPath;
                    txtProfileOutputPath.Text = Path.Combine(outputPath, cPROFILE_COPY_FOLDER);
                    //Record before value (check the Apply application / correspondence at the time of changed output place confirmation message)
                    oldPath = outputPath;
               
                }
                catch (Exception)
                {
                    MessageBox.Show(cERRORREADREG,Glossary.GetString(2804),MessageBoxButtons.OK);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                        key = null;
                    }
                }

                //NULL display
                grdComponent.Columns[cGRIDCELLLOGICON].DefaultCellStyle.NullValue = null;

                //Add block, File name, Output switch of Log to DataGrid
                int no = 0;
                DataGridViewRowCollection row =grdComponent.Rows;
                foreach (GridData target in listGridData)
                {
                    bool flgComponent = false;
                    try
                    {
                        //Installed or not the setting of display block
                        switch (target.ComponentName)
                        {
                            // The Dictation and Transcription rows, and the windows grouped with
                            // them, are listed only when their install key exists under HKLM.
                            // Wireless Downloader likewise needs its key, and all other components
                            // are always listed.
                            case cDICTATION_MODULE:
                            case cDIRECT_RECORDING_WINDOW:
                                //Registry  Dictation  check
                                if (null != Registry.LocalMachine.OpenSubKey(cREGISTORY_DICTATION_MODULE))
                                {
                                    flgComponent = true;
                                }
                                break;
                            case cTRANSCRIPTION_MODULE:
                            case cTRANSCRIBE_BAR:
                                //Registry  Transcription  check
                                if (null != Registry.LocalMachine.OpenSubKey(cREGISTORY_TRANSCRIPTION_MODULE))
                                {
                                    flgComponent = true;
                                }
                                break;
                            case cWIRELESS_DOWNLOADER:
                                //Registry  Wireless Downloader  check
                                if (null != Registry.LocalMachine.OpenSubKey(cREGISTORY_WIRELESS_DOWNLOADER_MODULE))
                                {
                                    flgComponent = true;
                                }
                                break;

                        
                            default:
                                flgComponent = true;
                                break;
                        }
                        //if installed, set the grid contents to be displayed.
                        if (flgComponent)
                        {
                            // Add returns the new row's index. Rows for components that are not
                            // installed are skipped, so grid indexes need not match listGridData
                            // indexes.
                            no = row.Add();

                            //Switch images according to the literal
                            if (target.TraceStatus)
                            {
                                // Each icon cell gets its own copy of the image.
                                Bitmap cell = new Bitmap(Accessor.GetImage(cIMAGE));
                                grdComponent.Rows[no].Cells[cGRIDCELLLOGICON].Value = cell;
                                isLogNotExist = false;
                            }
                            else
                            {
                                grdComponent.Rows[no].Cells[cGRIDCELLLOGICON].Value = null;
                            }
                            grdComponent.Rows[no].Cells[cGRIDCELLCOMPONENT].Value = target.ComponentName;
                            grdComponent.Rows[no].Cells[cGRIDCELLTRACE].Value = target.TraceStatus;
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(cERRORREADREG,Glossary.GetString(2804),MessageBoxButtons.OK);
                    }
                }
                //unselectable
                grdComponent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            finally
            {
                isLoaded = true;
            }

            // When no component was logging at load time, every row starts checked, so pressing
            // Start turns all components on. This runs after isLoaded is set, so it marks the
            // settings as changed; with no icon shown, the button still reads Start.
            if (isLogNotExist)
            {
                //Default value is checked all
                int selectIndex;
                for (selectIndex = 0; selectIndex < grdComponent.Rows.Count; selectIndex++)
                {
                    grdComponent.Rows[selectIndex].Cells[cGRIDCELLTRACE].Value = true;
                }
            }

            UpdateButtonState();
        }

        /// <summary>
        /// Folder Dialog Open
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnFolderDialogOpen_Click(object sender, System.EventArgs e)
        {
            //Setting of folder opening
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            //take over the current path
            fbd.SelectedPath = txtOutputPath.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtOutputPath.Text = fbd.SelectedPath;
                txtProfileOutputPath.Text = Path.Combine(fbd.SelectedPath, cPROFILE_COPY_FOLDER);
                // Picking a folder marks the settings as changed, so while logging runs the button
                // shows Apply.
                IsSettingsChanged = true;
            }
        }

        /// <summary>
        /// UncheckAll Button clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnUncheckAll_Click(object sender, System.EventArgs e)
        {
            //delete all the checks
            int selectIndex;
            // Each change raises CellValueChanged, so once the form is loaded this marks the
            // settings as changed.
            for (selectIndex = 0; selectIndex < grdComponent.Rows.Count; selectIndex++)
            {
				grdComponent.Rows[selectIndex].Cells[cGRIDCELLTRACE].Value = false;
            }
        }

        /// <summary>
        /// CheckAll Button clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnCheckAll_Click(object sender, System.EventArgs e)
        {
            //Check all
            int selectIndex;
            // Each change raises CellValueChanged, so once the form is loaded this marks the
            // settings as changed.
            for (selectIndex = 0; selectIndex < grdComponent.Rows.Count; selectIndex++)
            {
                grdComponent.Rows[selectIndex].Cells[cGRIDCELLTRACE].Value = true;
            }
        }

        /// <summary>
        /// Start/Stop button clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnDynamicRole_Click(object sender, System.EventArgs e)
        {
            // Apply reuses LogStart, which rewrites every row from the current checks. LogStop
            // leaves IsSettingsChanged as it was.
            switch (dynamicButtonState)
            {
                case ButtonState.Stop:
                    LogStop();
                    break;
                case ButtonState.Start:
                case ButtonState.Apply:
                    LogStart();
                    break;
            }
            // Runs after either branch so that the button follows the icons just changed.
            UpdateButtonState();
        }

        #endregion

        #region Function

        /// <summary>
        /// Output locations update
        /// </summary>
        /// <param name="outputPath">Output place</param>
        private void UpdateOutputPath(string outputPath)
        {
            //Hold the value after a change to compare
            oldPath = outputPath;

            //Write a value in the output destination
            WriteOutputPath(GetOutputRegistryKey(), outputPath);
            //Write a value in the output destination
            WriteOutputPath(cREGISTORY_AUDIOSDK_LOGGING, outputPath);
            //Write a value in the output destination
            WriteOutputPath(cREGISTORY_WIRELESS_DOWNLOADER_LOGGING, outputPath);
		}

        /// <summary>
        /// Write output destinations to the registry
        /// </summary>
        /// <param name="subkey">Registry  keys</param>
        /// <param name="outputPath">Log output destination</param>
        private void WriteOutputPath(string subkey,string outputPath)
        {
            // Open the output destination registry. 
            RegistryKey setting = null;
            try
            {
                // The key is created when missing, so the path is written even on a first run.
                setting = Registry.CurrentUser.OpenSubKey(subkey, true);
                if (setting == null)
                {
                    setting = Registry.CurrentUser.CreateSubKey(subkey);
                }
                setting.SetValue(cVALUENAME_OUTPUTPATH, outputPath, RegistryValueKind.String);
            }
            catch
            {
                // Rethrown so that LogStart can mark the save as failed.
                throw;
            }
            finally
            {
                if (setting != null)
                {
                    setting.Close();
                }
            }
        }

        /// <summary>
        /// Stop  updates
        /// </summary>
        private void LogStop()
        {
            //Is it okay to update a log output setting (Registry)?
            if (MessageBox.Show(cINFOALLSTOPMESSAGE, Glossary.GetString(2804), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                //After changed the setting, reflect it to the registry
                if (false == setResetAllRegistry())
                {
                    MessageBox.Show(cERRORSAVEREG,Glossary.GetString(2804),MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Log start
        /// </summary>
        private void LogStart()
        {
            //Change of log output setting alert initialization
            bool flgBoot = false;
            bool flgStart = false;
            bool changeMessageFlag = false;
            // Whether there is  operating TranscriptionModule process
            bool DSSTranscriptionModule = false;
            // Whether there is  operating DictationModule process
            bool DSSDictationModule = false;

            bool isSavingSettingsFailed = false;
            //Activation of a running process
            DSSTranscriptionModule = getDSSProcess(cPROCESS_TRANSCRIPTIONMODULE);
            DSSDictationModule = getDSSProcess(cPROCESS_DICTATIONMODULE);

            //Check the change of the output destination
            if (oldPath != txtOutputPath.Text)
            {
                changeMessageFlag = true;
            }
            else
            {
                //Check the change of block choice
                int selectIndex;
                for (selectIndex = 0; selectIndex < grdComponent.Rows.Count; selectIndex++)
                {
                    // Load fills every Trace cell with a bool, so this cast holds for the
                    // displayed rows.
                    if (((bool)grdComponent.Rows[selectIndex].Cells[cGRIDCELLTRACE].Value == false) && (grdComponent.Rows[selectIndex].Cells[cGRIDCELLLOGICON].Value != null))
                    {
                        changeMessageFlag = true;
                    }
                }
            }

            // The confirmation appears only when the output folder changed or a component showing
            // the icon was unchecked. Answering No leaves the grid and the registry untouched.
            if ((changeMessageFlag) && (MessageBox.Show(cINFOSTOPMESSAGE, Glossary.GetString(2804), MessageBoxButtons.YesNo) == DialogResult.No))
            {
                return;
            }
            //Changing the state of log settings
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                if ((bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value == true)
                {
                    //load the state
                    switch (grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString())
                    {
                        case cDICTATION_MODULE:
                        case cDIRECT_RECORDING_WINDOW:
                            if (DSSDictationModule)
                            {
                                flgStart = true;
                            }
                            else
                            {
                                flgBoot = true;
                            }
                            break;

                        case cTRANSCRIPTION_MODULE:
                        case cTRANSCRIBE_BAR:
                            if (DSSTranscriptionModule)
                            {
                                flgStart = true;
                            }
                            else
                            {
                                flgBoot = true;
                            }
                            break;

                        // Components without their own process count as running if either module
                        // process is running.
                        default:
                            if (DSSTranscriptionModule || DSSDictationModule)
                            {
                                flgStart = true;
                            }
                            else
                            {
                                flgBoot = true;
                            }
                            break;
                    }
                    // The icon is set from the checkbox here, before any registry write.
                    Bitmap cell = new Bitmap(Accessor.GetImage(cIMAGE));
                    grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value = cell;
                }
                else
                {
                    grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value = null;
                }
            }

            // Outputting log of running process does not work. Message is shown.
            if (flgStart)
            {
                MessageBox.Show(cINFOSTARTMESSAGE, Glossary.GetString(2804), MessageBoxButtons.OK);
            }
            else if (flgBoot)
            {
                // Some log have been output generally. Message is shown.
                MessageBox.Show(cINFOBOOTMESSAGE, Glossary.GetString(2804), MessageBoxButtons.OK);
            }


            //When you check the changes the first is all off
            //Check the change the registry reflects
            RegistryKey writeKey = null;
            // This first pass turns off the unchecked components. The output path is written next,
            // and the second pass then turns on the checked components.
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                string subkey = convertComponentToLoggingKey(grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString());
                if (!string.IsNullOrEmpty(subkey))
                {
                    try
                    {
                        //Set registry to off
                        writeKey = Registry.CurrentUser.OpenSubKey(subkey, true);
                        if (writeKey != null)
                        {
                            // Only rows that are now unchecked and are currently on get switched
                            // off; checked rows are left for the second pass.
                            if (0 == string.Compare(writeKey.GetValue(cENABLELOGGING).ToString(), "1") && (true != (bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value))
                            {
                                writeKey.SetValue(cENABLELOGGING, "0", RegistryValueKind.DWord);
                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                        ex.Message.ToString();
                        isSavingSettingsFailed = true;
                    }
                    finally
                    {
                        if (null != writeKey)
                        {
                            writeKey.Close();
                            writeKey = null;
                        }
                    }
                }
            }
            // A failed path write is recorded but does not stop the switch-on pass.
            try
            {
                UpdateOutputPath(txtOutputPath.Text);
            }
            catch
            {
                isSavingSettingsFailed = true;
            }
           //Change the registry
            writeKey = null;
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                writeKey = null;
                if (true == (bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value)
                {
                    //Registry  Registry of block selected
                    try
                    {
                        //Setting key, name to change log
                        string component = grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString();
                        string subkey = convertComponentToLoggingKey(component);
                        if (!string.IsNullOrEmpty(subkey))
                        {
                            //Open Registry start
                            writeKey = Registry.CurrentUser.OpenSubKey(subkey, true);
                            //"create the Registry sub-key when you do not have one"
                            if (writeKey == null)
                            {
                                writeKey = Registry.CurrentUser.CreateSubKey(subkey);
                            }

                            if ((0 == string.Compare(writeKey.GetValue(cENABLELOGGING).ToString(), "0")) && (true == (bool)grdComponent.Rows[i].Cells[cGRIDCELLTRACE].Value) && (component != cCOMPONENT_AUDIOSDK))
                            {
                                // In case the previous setting is off, and off later, log file will be deleted before the process is restarted. 
                                // Note that AudioSDK module does not change running anytime.
                                string filePath = System.IO.Path.Combine(txtOutputPath.Text.ToString(), convertComponentToRegistryName(component) + System.IO.Path.GetExtension(cLOGEXTENSION));
                                if (File.Exists(filePath))
                                    File.Delete(filePath);
                            }
                            //Setting of  registry of log output switch on
                            writeKey.SetValue(cENABLELOGGING, "1", RegistryValueKind.DWord);
                        }

                    }
                    catch (System.Exception ex)
                    {
                        ex.Message.ToString();
                        isSavingSettingsFailed = true;
                    }
                    finally
                    {
                        if (null != writeKey)
                        {
                            writeKey.Close();
                            writeKey = null;
                        }
                    }
                }
            }
            //If there is a processing failure, message should be shown
            if (isSavingSettingsFailed)
            {
                MessageBox.Show(cERRORSAVEREG, Glossary.GetString(2804), MessageBoxButtons.OK);
            }

            //The status of log is saved
            IsSettingsChanged = false;
        }

        /// <summary>
        /// Log transmission Button is clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnSendLog_Click(object sender, System.EventArgs e)
        {
            // Processing is stopped because error is not found. e.g) no log file created
            if (string.IsNullOrEmpty(txtOutputPath.Text))
            {
                return;
            }

            IEnumerable<string> logFileEnumerator;
            try
            {
                // Only .log files directly in the output folder are taken; the zip itself and the
                // Profiles subfolder are not matched.
                logFileEnumerator = Directory.EnumerateFiles(txtOutputPath.Text, cLOGEXTENSION, SearchOption.TopDirectoryOnly);
            }
            catch (System.Exception)
            {
                // Processing is stopped because error is not found. e.g) Do not have access permission
                return;
            }

            // This stays null when the Profiles folder is missing or unreadable; the zip then
            // holds only logs.
            IEnumerable<string> profileFileEnumerator = null;
            try
            {
                profileFileEnumerator = Directory.EnumerateFiles(txtProfileOutputPath.Text, "*", System.IO.SearchOption.TopDirectoryOnly);
            }
            catch
            {
                // Nothig happens because it is possible that profiles files are not found. e.g) Do not have access permission
            }

            // If files found
            if (logFileEnumerator.Any() || (profileFileEnumerator != null && profileFileEnumerator.Any()))
            {
                // Delete zip file because DORVETRO.zip is unnecessary in using this tool
                if (File.Exists(Path.Combine(txtOutputPath.Text, cZIPFILENAME)))
                {
                    // If this delete fails, Update mode below opens the old archive and adds the
                    // entries to it.
                    try
                    {
                        File.Delete(Path.Combine(txtOutputPath.Text, cZIPFILENAME));
                    }
                    catch (System.Exception)
                    {
                        // Continue even if the old zip file cannot be deleted
                    }
                }

                // Open target zip file in Update mode.
                // If specified file is not found, please create new zip file. If already created, please add the file.
                using (var archive = ZipFile.Open(Path.Combine(txtOutputPath.Text, cZIPFILENAME), ZipArchiveMode.Update))
                {
                    // Compress all log files found in Output Path
                    foreach (string filePath in logFileEnumerator)
                    {
                        // Remove the drive root path. e.g) turns "C:/DORVETRO/Log/Dictation Module.log" into "DORVETRO/Log/Dictation Module.log"
                        string entryPath = filePath.Substring(Path.GetPathRoot(filePath).Length);

                        // Entry names keep the folder path, so a log and a profile with the same
                        // file name end up in different folders of the archive.
                        archive.CreateEntryFromFile(filePath, entryPath, CompressionLevel.Optimal);
                    }

                    // Compress all profiles files if found in Profile Output Path
                    if (profileFileEnumerator != null)
                    {
                        foreach (string filePath in profileFileEnumerator)
                        {
                            // Remove the drive root path. e.g) turns "C:/DORVETRO/Log/Dictation Module.log" into "DORVETRO/Log/Dictation Module.log"
                            string entryPath = filePath.Substring(Path.GetPathRoot(filePath).Length);

                            archive.CreateEntryFromFile(filePath, entryPath, CompressionLevel.Optimal);
                        }
                    }
                }

                // If a zip file is created, send it
                if (File.Exists(Path.Combine(txtOutputPath.Text, cZIPFILENAME)))
                {
                    try
                    {
                        // Fetch DORVETRO.zip and store it as the mail's attachment
                        string attachFilePath = Path.Combine(txtOutputPath.Text, cZIPFILENAME);

                        // Constructing the mail parameter
                        LogMailParam logMailParam = new LogMailParam();
                        LogMailer logMailer = new LogMailer();

                        // Storing the attachment's filepaths
                        logMailParam.attachFileList.Add(attachFilePath);

                        // Send mail
                        logMailer.Send(logMailParam);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(string.Format(cWARNCREATEMAIL, cZIPFILENAME), Glossary.GetString(2804), MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Create subkey
        /// </summary>
        /// <param name="subkey">Sub-key</param>
        /// <param name="entries">name of registry and value</param>
        private void CreateRegistrySubKey(string subkey, List<RegistryEntry> entries)
        {
            // Check setting of log output destination
            RegistryKey setting = null;
            try
            {
                // Open registry sub-key (non-Writable)
                setting = Registry.CurrentUser.OpenSubKey(subkey);
                if (setting == null)
                {
                    // Setting the log output destination
                    setting = Registry.CurrentUser.CreateSubKey(subkey);
                    // Entries are written only to a newly created key, so running this again never
                    // overwrites values already in place.
                    if (entries != null)
                    {
                        foreach (RegistryEntry item in entries)
                        {
                            setting.SetValue(item.m_name, item.m_value, item.m_kind);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (setting != null)
                {
                    setting.Close();
                }
            }
        }

        /// <summary>
        /// Load log enable
        /// </summary>
        private bool LoadLoggingEnable(string subkey)
        {
            // Check setting of log output destination
            RegistryKey setting = null;
            try
            {
                // Open registry sub-key (non-Writable)
                setting = Registry.CurrentUser.OpenSubKey(subkey);
                if (setting == null)
                {
                    // Setting the log output destination
                    setting = Registry.CurrentUser.CreateSubKey(subkey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    // The string "0" with DWord kind is stored as the number 0. A missing key is
                    // seeded here so that the later passes in LogStart find a value to compare.
                    setting.SetValue(cENABLELOGGING, "0", RegistryValueKind.DWord);
                }
                // EnableLogging is a DWORD, so GetValue returns an int and ToString gives "1" or
                // "0"; any number other than 1 reads as off. If an existing key has no
                // EnableLogging value, GetValue returns null and the ToString throws, which the
                // caller reports as a read failure.
                return (0 == string.Compare((setting.GetValue(cENABLELOGGING).ToString()), "1"));
            }
            catch
            {
                // Rethrown so that createNewRegistory returns false and Load shows the read error.
                throw;
            }
            finally
            {
                if (setting != null)
                {
                    setting.Close();
                }
            }
        }

        /// <summary>
        /// Create new registries
        /// </summary>
        /// <param name="dataList">Grid data arrangment</param>
        private bool createNewRegistory(ref GridDataList dataList)
        {
            // Keys and values are seeded only when a key is absent; existing OutputPath and
            // EnableLogging values are left as they are. The Wireless Downloader key also gets
            // EnableLogging because it is itself the logging key for that row.
            try
            {
                // Create the log output destination registry and name
                CreateRegistrySubKey(cREGISTORY_LOGGING, new List<RegistryEntry>{
                    new RegistryEntry(cVALUENAME_OUTPUTPATH, string.Empty, RegistryValueKind.String),
                });
                // Create the AudioSDK log output destination registry and name
                CreateRegistrySubKey(cREGISTORY_AUDIOSDK_LOGGING, new List<RegistryEntry>{
                    new RegistryEntry(cVALUENAME_OUTPUTPATH, string.Empty, RegistryValueKind.String),
                });
                // Create the Wireless Downloader log output destination registry and name
                CreateRegistrySubKey(cREGISTORY_WIRELESS_DOWNLOADER_LOGGING, new List<RegistryEntry>{
                    new RegistryEntry(cVALUENAME_OUTPUTPATH, string.Empty, RegistryValueKind.String),
                    new RegistryEntry(cENABLELOGGING, "0", RegistryValueKind.DWord),
                });

                //Configuration setting of log parameter
                string subkey = string.Empty;
                string setting = string.Empty;
                for (int i = 0; i < dataList.Count; i++)
                {
                    //construct the name of subkey.
                    string component = dataList[i].ComponentName;
                    subkey = convertComponentToLoggingKey(component);
                    if (!string.IsNullOrEmpty(subkey))
                    {
                        // Rows without a logging key keep their default TraceStatus.
                        dataList[i].TraceStatus = LoadLoggingEnable(subkey);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Set Reset of the all registry
        /// </summary>
        private bool setResetAllRegistry()
        {
            //Execution was successful
            bool IsDone = true;

            //remove images of all the icon
            RegistryKey writeKey = null;
            string subkey;
            string setting = string.Empty;
            // Icons are cleared for every row before its registry write, so the grid shows
            // everything off even when a write fails.
            for (int i = 0; i < grdComponent.Rows.Count; i++)
            {
                //Images setting
                grdComponent.Rows[i].Cells[cGRIDCELLLOGICON].Value = null;

                subkey = convertComponentToLoggingKey(grdComponent.Rows[i].Cells[cGRIDCELLCOMPONENT].Value.ToString());
                if (!string.IsNullOrEmpty(subkey))
                {
                    writeKey = null;
                    //Setting of  registry of log Off
                    try
                    {
                        // Missing keys are skipped, not created.
                        writeKey = Registry.CurrentUser.OpenSubKey(subkey, true);
                        if (writeKey != null)
                        {
                            if (0 == string.Compare(writeKey.GetValue(cENABLELOGGING).ToString(), "1"))
                            {
                                writeKey.SetValue(cENABLELOGGING, "0", RegistryValueKind.DWord);
                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                        ex.Message.ToString();
                        IsDone = false;
                    }
                    finally
                    {
                        if (null != writeKey)
                        {
                            writeKey.Close();
                            writeKey = null;
                        }
                    }
                }
            }

            return IsDone;
        }

        /// <summary>
        /// Is there any DSS process started
        /// </summary>
        /// <param name="type">Type of target DSS process</param>
        /// <returns >The result what is judges the running by DSS process. It returns true if there is a process running. </returns>
        private bool getDSSProcess(string type)
        {
            // The name is matched without the .exe extension, and any error counts as not running.
            bool flgstartup = false;
            try
            {
                //Whether a process exist or not
                if (Process.GetProcessesByName(type).Length != 0)
                {
                    flgstartup = true;
                }
                return flgstartup;
            }
            catch (System.Exception ex)
            {
                ex.Message.ToString();
            }
            return flgstartup;
        }

        /// <summary>
        /// Registry the key conversion of component for the logging
        /// </summary>
        /// <param name="Component">Component name</param>
        private string convertComponentToRegistryName(string Component)
        {
            switch (Component)
            {
                case cDICTATION_MODULE:
                    return cCOMPONENT_DICTATIONMODULE;
                case cTRANSCRIPTION_MODULE:
                    return cCOMPONENT_TRANSCRIPTIONMODULE;
                case cDEVICE_DETECTOR:
                    return cCOMPONENT_DEVICEDETECTOR;
                case cDIRECT_RECORDING_WINDOW:
                    return cCOMPONENT_DIRECTRECORDINGWINDOW;
                case cPLAYBACK_CONTROL_WINDOW:
                    return cCOMPONENT_PLAYBACKCONTROLWINDOW;
                case cTRANSCRIBE_BAR:
                    return cCOMPONENT_TRANSCRIBEBAR;
                case cDEVICE_MANAGER:
                    // The Device Manager row is stored under the AudioSDK name, and
                    // convertComponentToRegistryKey places it under the AudioSDK logging key,
                    // giving Software\Minoza\AudioSDK\Logging\AudioSDK.
                    return cCOMPONENT_AUDIOSDK;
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
                case cUPDATE_MANAGER:
                    return cCOMPONENT_UPDATE_MANAGER;
                case cVOICE_RECOGNITION:
                    return cCOMPONENT_VOICERECOGNITION;
                default:
                    // Names not listed, such as Wireless Downloader, give an empty string.
                    return string.Empty;
            }
        }

        // Save the key conversion of component for the logging
        private string convertComponentToRegistryKey(string Component)
        {
            switch (Component)
            {
                case cDEVICE_MANAGER:
                    return cREGISTORY_AUDIOSDK_LOGGING;
                case cDICTATION_MODULE:
                case cTRANSCRIPTION_MODULE:
                case cDEVICE_DETECTOR:
                case cDIRECT_RECORDING_WINDOW:
                case cPLAYBACK_CONTROL_WINDOW:
                case cTRANSCRIBE_BAR:
                case cAUDIO_PROCEDURE:
                case cOPTION_MANAGER:
                case cNOTIFICATION_MANAGER:
                case cEMAIL_FTP:
                case cLICENSING:
                case cUPDATE_MANAGER:
                case cVOICE_RECOGNITION:
                    // All listed components except Device Manager share the DSSPlayerPro logging
                    // key, each under its own subkey.
                    return cREGISTORY_LOGGING;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Convert Component to registry Log offset key path (Empty if not supported)
        /// </summary>
        /// <param name="component"> Component name defined in DORVETROLogTool</param>
        private string convertComponentToLoggingKey(string component) 
        {
            // Examples: "Dictation Module" gives
            // Software\Minoza\DSSPlayerPro\Logging\DictationModule, and "Wireless Downloader"
            // gives the Wireless Downloader logging key itself. A name missing from either switch
            // gives an empty string, and every caller skips such rows.
            string subkey;

            // WirelessDownloader does not matching rule whether it is from the registry or loaded module.
            if (component == cWIRELESS_DOWNLOADER)
            {
                // This key holds EnableLogging directly and has no per-component subkey.
                subkey = cREGISTORY_WIRELESS_DOWNLOADER_LOGGING;
            }
            else
            {
                // Set the name of subkey.
                string subkeyPath  = convertComponentToRegistryKey(component);
                string subkeyName = convertComponentToRegistryName(component);
                if ((string.Empty != subkeyPath) &&
                    (string.Empty != subkeyName))
                {
                    // Compose registry path
                    subkey = subkeyPath + "\\" + subkeyName;
                }
                else 
                {
                    // Notify "not supported" by empty string
                    subkey = string.Empty; 
                }
            }
            return subkey;
        }

        /// <summary>
        /// Returns the registry subkey where the value for the output destination is stored
        /// </summary>
        private string GetOutputRegistryKey()
        {
            //All values for the output destination in the Log Tool are written to here
            return cREGISTORY_LOGGING;
        }

        /// <summary>
        /// Callback when Copy Profiles is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyProfiles_Click(object sender, EventArgs e)
        {
            // The profile folder is always the Profiles subfolder of the output path and is reset
            // whenever the output path changes.
            String outputPath = txtProfileOutputPath.Text;

            // Output folder if it does not exist
            try
            {
                if (!Directory.Exists(outputPath))
                {
                    Directory.CreateDirectory(outputPath);
                }
            }
            catch
            {
                MessageBox.Show("Failed to create a folder.",Glossary.GetString(2804),MessageBoxButtons.OK);
                return;
            }

            // CONFIG_NONE returns without a message, after the folder may already have been
            // created.
            ConfigManagementMode mode = GetConfigManagementMode();
            if (mode == ConfigManagementMode.CONFIG_NONE)
            {
                return ;
            }

            // The profile is named after the Windows user in individual and SCP modes and after
            // the machine in all-users mode, e.g. "<UserName>.xml".
            string profileFilename = GetProfileName(mode);
            //If there is a file
            if (File.Exists(Path.Combine(outputPath,profileFilename)))
            {
                // Display message whether to overwrite?
                if (MessageBox.Show("The user profile already exists. Do you wish to overwrite it?", Glossary.GetString(2804), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            //Deletes existing files
            DeleteFilesInFolder(outputPath, "*.xml");
            // Old copies are removed first, so the folder then holds only the files copied below.
            DeleteFilesInFolder(outputPath, "*" + cEXT_REPO);
            DeleteFilesInFolder(outputPath, "*" + cEXT_BACKUPXML);
            DeleteFilesInFolder(outputPath, "*" + cEXT_ERROR);
            DeleteFilesInFolder(outputPath, "*" + cEXT_ERROR2);

            try
            {
                // Each CopyProfile call skips a missing file, so the success message appears even
                // when no file was found.
                String srcPath = GetProfileBasePath(mode);
                CopyProfile(srcPath, outputPath, profileFilename);
                CopyProfile(srcPath, outputPath, profileFilename + cEXT_REPO);
                CopyProfile(srcPath, outputPath, profileFilename + cEXT_BACKUPXML);
                CopyProfile(srcPath, outputPath, profileFilename + cEXT_ERROR);
                CopyProfile(srcPath, outputPath, profileFilename + cEXT_ERROR2);

                // Preference files always come from the individual path, whatever the mode.
                String prefPath = GetPreferenceBasePath(mode);
                CopyProfile(prefPath, outputPath, cPREFERENCE_FILE);
                CopyProfile(prefPath, outputPath, cPREFERENCE_FILE + ".BackupXML");
                CopyProfile(prefPath, outputPath, cPREFERENCE_FILE + ".Error");
                CopyProfile(prefPath, outputPath, cPREFERENCE_FILE + ".Error2");
                MessageBox.Show("The user profile was successfully copied.");
            }

            // Failed to copy the file for some reasons
            catch (Exception ex)
            {
                ex.Message.ToString();
                MessageBox.Show("Failed to copy the profiles.",Glossary.GetString(2804),MessageBoxButtons.OK);
            }
            
        }


        /// <summary>
        /// Callback when grdComponent is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdComponent_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The content is committed only when the CheckBox is changed
            if (grdComponent.CurrentCellAddress.X == 2 && grdComponent.IsCurrentCellDirty)
            {
                grdComponent.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// When the cell of the component grid changes state
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void grdComponent_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Load fills the cells in code, which raises CellValueChanged; without this guard the
            // newly loaded grid would already count as changed.
            if (!isLoaded) return;

            if (e.ColumnIndex == 2) //column "Trace"
            {
                IsSettingsChanged = true;
            }
        }

        //Configuration Management Setting
        private enum ConfigManagementMode {
            /// <summary>
            /// These numbers match the ConfigManagementMode DWORD under the ODMSR8 install key.
            /// </summary>
            CONFIG_NONE = -1,
            CONFIG_INDIVIDUAL = 0,
            CONFIG_ALLUSERS = 1,
            CONFIG_SCP = 20,
        };

        /// <summary>
        /// Obtain the Configuration Management mode
        /// </summary>
        /// <returns></returns>
        private ConfigManagementMode GetConfigManagementMode()
        {
            ConfigManagementMode ret = ConfigManagementMode.CONFIG_NONE;

            RegistryKey setting = null;
            try
            {
                setting = Registry.LocalMachine.OpenSubKey(cREGISTORY_PRO_INSTALL);
                if (setting != null)
                {
                    // The cast throws when the value is missing or is not a DWORD, and the catch
                    // then leaves CONFIG_NONE. Values other than 0, 1 and 20 also give
                    // CONFIG_NONE.
                    int val = (int)setting.GetValue(cCONFIGMANAGEMENTMODE);
                    if (val == (int)ConfigManagementMode.CONFIG_INDIVIDUAL)
                    {
                        ret = ConfigManagementMode.CONFIG_INDIVIDUAL;
                    }
                    else if (val == (int)ConfigManagementMode.CONFIG_ALLUSERS)
                    {
                        ret = ConfigManagementMode.CONFIG_ALLUSERS;
                    }
                    else if (val == (int)ConfigManagementMode.CONFIG_SCP)
                    {
                        ret = ConfigManagementMode.CONFIG_SCP;
                    }
                }
            }
            catch
            {
                ;
            }
            finally
            {
                if (setting != null)
                {
                    setting.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Get the user configuration （User Profile）file name
        /// </summary>
        /// <returns>User profile file name (empty if this file is not created)</returns>
        private string GetProfileName(ConfigManagementMode mode)
        {
            string filename = null;

            if (mode == ConfigManagementMode.CONFIG_INDIVIDUAL || mode == ConfigManagementMode.CONFIG_SCP)
            {
                // individual or individual + SCP 
                filename = Environment.UserName + ".xml";
            }
            else if (mode == ConfigManagementMode.CONFIG_ALLUSERS)
            {
                // all users
                filename = Environment.MachineName + ".xml";
            }
            else
            {
                // undefined
                filename = "";
            }
            return filename;
        }

        enum InstallMode
        {
            INSTALLMODE_NONE = -1,
            INSTALLMODE_STANDALONE = 0,
            /// <summary>
            /// Takes the value 1, following STANDALONE = 0.
            /// </summary>
            INSTALLMODE_WORKGROUP,
        };

        /// <summary>
        /// Get installation mode
        /// </summary>
        /// <returns>Installation mode</returns>
        private InstallMode GetInstallMode()
        {
            InstallMode ret = InstallMode.INSTALLMODE_NONE;

            RegistryKey setting = null;
            try
            {
                setting = Registry.LocalMachine.OpenSubKey(cREGISTORY_PRO_INSTALL);
                if (setting != null)
                {
                    // Same rule as GetConfigManagementMode: a missing or non-DWORD value, or any
                    // number other than 0 or 1, gives INSTALLMODE_NONE.
                    int val = (int)setting.GetValue(cINSTALLMODE);
                    if (val == (int)InstallMode.INSTALLMODE_STANDALONE)
                    {
                        ret = InstallMode.INSTALLMODE_STANDALONE;
                    }
                    else if (val == (int)InstallMode.INSTALLMODE_WORKGROUP)
                    {
                        ret = InstallMode.INSTALLMODE_WORKGROUP;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (setting != null)
                {
                    setting.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Obtain the path to where the user profile resides
        /// </summary>
        /// <returns>Base path for the user profile (empty if the specified configuration management mode is not supported)</returns>
        private String GetProfileBasePath(ConfigManagementMode mode)
        {
            string path = null;

            if (mode == ConfigManagementMode.CONFIG_INDIVIDUAL || mode == ConfigManagementMode.CONFIG_SCP)
            {
                // No matter install mode
                // Personal part "%USERPROFILE%\AppData\Roaming\"
                path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"Minoza\ODMSR8\DMTM");
            }
            else if (mode == ConfigManagementMode.CONFIG_ALLUSERS)
            {
                // Common Part "C:\ProgramData\"
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\ODMSR8\DMTM");
            }
            else
            {
                // No-supported mode
                path = "";
            }

            return path;
        }

        /// <summary>
        /// Obtain the path to where the preference resides
        /// </summary>
        /// <returns>Base path for the preference (always the base path of CONFIG_INDIVIDUAL)</returns>
        private String GetPreferenceBasePath(ConfigManagementMode mode)
        {
            // The mode argument is not used.
            return GetProfileBasePath(ConfigManagementMode.CONFIG_INDIVIDUAL);
        }

        private void DeleteFilesInFolder(String path, String pattern)
        {
            try
            {
                // Any error ends the loop silently, so files after the failing one remain.
                IEnumerable<string> enumeratedFiles = Directory.EnumerateFiles(path, pattern);

                foreach (String filePath in enumeratedFiles)
                {
                    // Delete the file
                    File.Delete(filePath);
                }

            }
            catch
            {
            }
        }

        private void CopyProfile(String srcPath, String dstPath, String targetFile)
        {
            // An empty source path, as returned for an unsupported mode, or an empty file name
            // makes the copy do nothing.
            if (String.IsNullOrEmpty(srcPath) || String.IsNullOrEmpty(dstPath) || String.IsNullOrEmpty(targetFile))
            {
                return;
            }

            String srcFilePath = Path.Combine(srcPath, targetFile);
            String dstFilePath = Path.Combine(dstPath, targetFile);

            // Skip if the file does not exist
            if (!File.Exists(srcFilePath))
            {
                return;
            }

            // Copy the file
            // (Overwrite if the file already exists)
            System.IO.File.Copy(srcFilePath, dstFilePath, true);
        }

        #endregion

        /// <summary>
        /// The column order LogIcon, Component, Trace puts Trace at index 2, the number the grid
        /// event handlers test.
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
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.btnCopyProfiles = new System.Windows.Forms.Button();
            this.txtProfileOutputPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSendLog = new System.Windows.Forms.Button();
            this.btnUncheckAll = new System.Windows.Forms.Button();
            this.btnDynamicRole = new System.Windows.Forms.Button();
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
            this.grdComponent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdComponent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdComponent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogIcon,
            this.Component,
            this.Trace});
            this.grdComponent.Location = new System.Drawing.Point(12, 12);
            this.grdComponent.Name = "grdComponent";
            this.grdComponent.RowHeadersVisible = false;
            this.grdComponent.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdComponent.RowTemplate.Height = 21;
            this.grdComponent.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdComponent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdComponent.Size = new System.Drawing.Size(342, 340);
            this.grdComponent.TabIndex = 0;
            this.grdComponent.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdComponent_CellValueChanged);
            this.grdComponent.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdComponent_CurrentCellDirtyStateChanged);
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
            this.Component.Width = 220;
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
            this.close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.close.Location = new System.Drawing.Point(369, 466);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(107, 24);
            this.close.TabIndex = 12;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // btnFolderDialogOpen
            // 
            this.btnFolderDialogOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFolderDialogOpen.Location = new System.Drawing.Point(369, 381);
            this.btnFolderDialogOpen.Name = "btnFolderDialogOpen";
            this.btnFolderDialogOpen.Size = new System.Drawing.Size(34, 24);
            this.btnFolderDialogOpen.TabIndex = 5;
            this.btnFolderDialogOpen.Text = "...";
            this.btnFolderDialogOpen.UseVisualStyleBackColor = true;
            this.btnFolderDialogOpen.Click += new System.EventHandler(this.btnFolderDialogOpen_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 369);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "Output Path:";
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtOutputPath.Location = new System.Drawing.Point(12, 384);
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.ReadOnly = true;
            this.txtOutputPath.Size = new System.Drawing.Size(342, 19);
            this.txtOutputPath.TabIndex = 8;
            this.txtOutputPath.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Component";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 250;
            // 
            // labelBoder
            // 
            this.labelBoder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBoder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBoder.Location = new System.Drawing.Point(6, 454);
            this.labelBoder.Name = "labelBoder";
            this.labelBoder.Size = new System.Drawing.Size(480, 3);
            this.labelBoder.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCheckAll);
            this.panel3.Controls.Add(this.btnCopyProfiles);
            this.panel3.Controls.Add(this.txtProfileOutputPath);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.btnSendLog);
            this.panel3.Controls.Add(this.labelBoder);
            this.panel3.Controls.Add(this.btnUncheckAll);
            this.panel3.Controls.Add(this.close);
            this.panel3.Controls.Add(this.btnDynamicRole);
            this.panel3.Controls.Add(this.txtOutputPath);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btnFolderDialogOpen);
            this.panel3.Controls.Add(this.grdComponent);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(491, 502);
            this.panel3.TabIndex = 0;
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Location = new System.Drawing.Point(369, 73);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(106, 25);
            this.btnCheckAll.TabIndex = 2;
            this.btnCheckAll.Text = "Check All";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnCopyProfiles
            // 
            this.btnCopyProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopyProfiles.Location = new System.Drawing.Point(369, 420);
            this.btnCopyProfiles.Name = "btnCopyProfiles";
            this.btnCopyProfiles.Size = new System.Drawing.Size(107, 24);
            this.btnCopyProfiles.TabIndex = 6;
            this.btnCopyProfiles.Text = "Copy Profiles";
            this.btnCopyProfiles.UseVisualStyleBackColor = true;
            this.btnCopyProfiles.Click += new System.EventHandler(this.btnCopyProfiles_Click);
            // 
            // txtProfileOutputPath
            // 
            this.txtProfileOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtProfileOutputPath.Location = new System.Drawing.Point(12, 423);
            this.txtProfileOutputPath.Name = "txtProfileOutputPath";
            this.txtProfileOutputPath.ReadOnly = true;
            this.txtProfileOutputPath.Size = new System.Drawing.Size(342, 19);
            this.txtProfileOutputPath.TabIndex = 10;
            this.txtProfileOutputPath.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 408);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "Profile Output Path:";
            // 
            // btnSendLog
            // 
            this.btnSendLog.Location = new System.Drawing.Point(369, 152);
            this.btnSendLog.Name = "btnSendLog";
            this.btnSendLog.Size = new System.Drawing.Size(107, 24);
            this.btnSendLog.TabIndex = 4;
            this.btnSendLog.Text = "Send Log Files";
            this.btnSendLog.UseVisualStyleBackColor = true;
            this.btnSendLog.Click += new System.EventHandler(this.btnSendLog_Click);
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.Location = new System.Drawing.Point(369, 104);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(107, 24);
            this.btnUncheckAll.TabIndex = 3;
            this.btnUncheckAll.Text = "Uncheck All";
            this.btnUncheckAll.UseVisualStyleBackColor = true;
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // btnDynamicRole
            // 
            this.btnDynamicRole.Location = new System.Drawing.Point(369, 12);
            this.btnDynamicRole.Name = "btnDynamicRole";
            this.btnDynamicRole.Size = new System.Drawing.Size(107, 40);
            this.btnDynamicRole.TabIndex = 1;
            this.btnDynamicRole.Text = "Start/Stop/Apply";
            this.btnDynamicRole.UseVisualStyleBackColor = true;
            this.btnDynamicRole.Click += new System.EventHandler(this.btnDynamicRole_Click);
            // 
            // grdComponentDataSet
            // 
            this.grdComponentDataSet.DataSetName = "grdComponentDataSet";
            // 
            // LogToolBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 502);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LogToolBase";
            this.Text = "DORVETRO Log Tool";
            this.Load += new System.EventHandler(this.LogToolBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdComponent)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdComponentDataSet)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
