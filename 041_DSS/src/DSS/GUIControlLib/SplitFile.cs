/*
 * Presents a modal dialog for splitting an opened dictation in two: the user picks a position and
 * two output names, and the caller reads back the names, the position and the chosen file and
 * audio formats. The caller sets DictationData, which opens the dictation in a private Player,
 * fills in the default names and picks a starting format. Load then builds the display tables and
 * reapplies that format, and the first OpenProcessEnded sets up the duration fields and trackbar.
 * Player and trackbar events keep the time boxes and button states in step. splitButton_Click
 * either stores the final names and position or sets DialogResult to None, which keeps the dialog
 * open.
 */
namespace DSS.GUIControlLib
{
    using DSS;
    using DSS.CommonGUILib;
    using DSS.DictationLib;
    using DSS.FileOperationLib;
    using DSS.FolderLib;
    using DSS.GUIResourceLib;
    using Label = System.Windows.Forms.Label;
    using DSS.PlayerLib;
    using DSS.UtilityLib;
    using OptionManagement;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class SplitFile : Form
    {
        /// <summary>
        /// The source dictation. It is set through DictationData and is read again when a decrypt
        /// password is requested.
        /// </summary>
        private DictationReference _objMotherDictationData;
        /// <summary>
        /// Holds the split point in Player.Position units, which ConvertTime formats as
        /// milliseconds. It is written by Position and by a successful split.
        /// </summary>
        private int _splitPosition;
        /// <summary>
        /// Holds the two output names: index 0 is the first half and index 1 the last half.
        /// FilenameGenerater.GetSplitName fills them, and splitButton_Click replaces them with the
        /// finished names.
        /// </summary>
        private string[] _destList;
        private Queue<string> _objDestName;
        private Player _objPlayer;
        private FolderReference _folderInfo;
        private AudioFormat _enumAudioFormat;
        /// <summary>
        /// Holds four display-name to AudioFormat tables in the order WAV, DSS Pro, DSS, WMA. This
        /// is the same order as the fileFormatComboBox items, so a combo index picks its table
        /// directly.
        /// </summary>
        private ArrayList _arrAudioFormatHashtables;
        private Hashtable _hstWaveFormatAttribute;
        private Hashtable _hstDSSFormatAttribute;
        private Hashtable _hstDSSProFormatAttribute;
        private Hashtable _hstWMAFormatAttribute;
        /// <summary>
        /// Stays true until the first OpenProcessEnded, which performs the one-time duration and
        /// trackbar setup.
        /// </summary>
        private bool _flgFirstOpen;
        /// <summary>
        /// Holds the display names of each table in the order they are listed in
        /// audioFormatComboBox, indexed like _arrAudioFormatHashtables.
        /// </summary>
        private ArrayList _arrFormatKey;
        private List<string> _lstWAVString;
        private List<string> _lstDSSProString;
        private List<string> _lstDSSString;
        private List<string> _lstWMAString;
        /// <summary>
        /// Base offset into _wavList: it is 0 for stereo, and SetSplitFormat sets it to 7 for mono
        /// before adding a rate offset.
        /// </summary>
        private int _wavIndex;
        private AudioFormat _splitFormat;
        private UsrOtherSettings _usrOtherData;
        /// <summary>
        /// True while the mouse button is held on the trackbar. While it is set, the Split button
        /// stays disabled.
        /// </summary>
        private bool _flgKeepDragStatus;
        /// <summary>
        /// Entries 0–3 are the plain extensions, indexed by the file-format combo selection.
        /// Entries 4–7 are the same four with a '$' after the dot.
        /// </summary>
        private List<string> _extensionList;
        /// <summary>
        /// Extra extensions from user settings, each with a leading dot. It is null when no user
        /// settings were available.
        /// </summary>
        private List<string> _addedExtensionList;
        /// <summary>
        /// Set by DictationData when the source is in LP mode. When set, the display tables and
        /// lists gain their extra LP/XP entries.
        /// </summary>
        private bool _flgLargeComponent;
        private DeviceType _deviceType;
        private IContainer components;
        private PictureBox imagePictureBox;
        private Label messageLabel;
        private Label inputLabel;
        private Label RecordingLabel;
        private Label outputLabel;
        private Label firstLabel;
        private Label lastLabel;
        private GroupBox positionGroupBox;
        private Button splitButton;
        private Button cancelButton;
        private TextBox inputNameTextBox;
        private TextBox inputTimeTextBox;
        private TextBox firstNameTextBox;
        private TextBox lastNameTextBox;
        private TextBox firstTimeTextBox;
        private TextBox lastTimeTextBox;
        private TrackBar positionTrackBar;
        private Label _lblEndTime;
        private CheckBox displayCheckBox;
        private Button stopButton;
        private Button playButton;
        private ImageList _imglstButton;
        private Label _lblStartTime;
        private Label fileFormatLabel;
        private ComboBox fileFormatComboBox;
        private Label audioFormatLabel;
        private ComboBox audioFormatComboBox;
        private Label formatLabel;
        /// <summary>
        /// Maps a source DssFileFormat to a table from source quality to default output
        /// AudioFormat. The three WMA file kinds share _wmaHash.
        /// </summary>
        private Hashtable _formatHash = new Hashtable();
        private Hashtable _dssproHash = new Hashtable();
        private Hashtable _dssHash = new Hashtable();
        private Hashtable _wmaHash = new Hashtable();
        /// <summary>
        /// Holds fourteen WAV formats: seven stereo from 8 kHz to 44 kHz, then the same seven rates
        /// in mono. SetSplitFormat indexes it as base plus rate offset.
        /// </summary>
        private List<AudioFormat> _wavList = new List<AudioFormat>();

        public SplitFile()
        {
            this.InitializeComponent();
            this._objPlayer = new Player();
            // Separator appended to most of the label captions below.
            string colon = Glossary.GetString(0xd99);
            this.Text = Glossary.GetString(0xaca);
            this.messageLabel.Text = Glossary.GetString(0xac7);
            this.inputLabel.Text = Glossary.GetStringTrimAccesskey(0xac5) + colon;
            this.RecordingLabel.Text = Glossary.GetString(0x475);
            this.outputLabel.Text = Glossary.GetString(0xac8) + colon;
            this.firstLabel.Text = Glossary.GetString(0xac4) + colon;
            this.lastLabel.Text = Glossary.GetString(0xac6) + colon;
            this.positionGroupBox.Text = Glossary.GetString(0xac9);
            this.displayCheckBox.Text = Glossary.GetString(0xac3);
            this.splitButton.Text = Glossary.GetStringTrimAccesskey(0x44a);
            this.cancelButton.Text = Glossary.GetString(0x3f6);
            this.fileFormatLabel.Text = Glossary.GetString(0x497) + colon;
            this.audioFormatLabel.Text = "&" + Glossary.GetString(0x5ac) + colon;
            this.formatLabel.Text = Glossary.GetString(0x52e);
            // Image list order is 0 play, 1 play disabled, 2 stop, 3 stop disabled. The
            // EnabledChanged handlers rely on these indices.
            this._imglstButton.Images.Add(Accessor.GetImage("play_btn"));
            this._imglstButton.Images.Add(Accessor.GetImage("Play_btn_Disable"));
            this._imglstButton.Images.Add(Accessor.GetImage("Stop_btn"));
            this._imglstButton.Images.Add(Accessor.GetImage("Stop_btn_Disable"));
            this.fileFormatComboBox.Items.Add(Glossary.GetString(0x493));
            this.fileFormatComboBox.Items.Add(Glossary.GetString(0x59d));
            this.fileFormatComboBox.Items.Add(Glossary.GetString(0x408));
            this.fileFormatComboBox.Items.Add(Glossary.GetString(0x494));
            this.playButton.ImageIndex = 0;
            this.stopButton.ImageIndex = 3;
            this.imagePictureBox.Image = Accessor.GetImage("DM_TM_Icon_TB_Split_32");
            // Split, Stop and Play stay disabled until the dictation has opened and the player
            // reports a usable state.
            this.splitButton.Enabled = false;
            this.stopButton.Enabled = false;
            this.playButton.ImageIndex = 1;
            this.playButton.Enabled = false;
            this._flgKeepDragStatus = false;
            this._flgFirstOpen = true;
            this._usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
            this._arrAudioFormatHashtables = new ArrayList();
            this._hstWaveFormatAttribute = new Hashtable();
            this._hstDSSFormatAttribute = new Hashtable();
            this._hstDSSProFormatAttribute = new Hashtable();
            this._hstWMAFormatAttribute = new Hashtable();
            this._arrFormatKey = new ArrayList();
            this._lstWAVString = new List<string>();
            this._lstDSSProString = new List<string>();
            this._lstDSSString = new List<string>();
            this._lstWMAString = new List<string>();
            // Only the source-quality tables are built here. The display tables wait for Load
            // because they depend on _flgLargeComponent, which DictationData sets after
            // construction.
            this.CreateFirstFormatTable();
            this.CreateExtensionList();
            // These three subscriptions are removed again in Dispose before the player is
            // disposed.
            this._objPlayer.UpdatePosition += new NumericValueEventHandler(this.Player_EventUpdatePosition);
            this._objPlayer.UpdateState += new UpdateStateEventHandler(this.Player_UpdateState);
            this._objPlayer.OpenProcessEnded += new EventHandler(this.Player_OpenProcessEnded);
            // Speed is stored as a percentage, so a uiSpeed of 150 gives a SpeedFilterSetting of
            // 1.5.
            if (this._usrOtherData != null)
            {
                this._objPlayer.SpeakerVolume = (int) this._usrOtherData.uiVolume;
                this._objPlayer.SpeedFilterSetting = ((double) this._usrOtherData.uiSpeed) / 100.0;
                this._objPlayer.NoiseCancelSetting = (NCParam) this._usrOtherData.uiNoiseCancellation;
                this._objPlayer.ToneControlSetting = (int) this._usrOtherData.uiTone;
            }
            else
            {
                Log.Output(Log.LogType.Error, "SplitFile", "SplitFile", "Other Settingオプションマネージャ情報が取得できませんでした。");
                // Fallback playback settings when user settings are unavailable: full volume,
                // normal speed, noise cancelling off and neutral tone.
                this._objPlayer.SpeakerVolume = 100;
                this._objPlayer.SpeedFilterSetting = 1.0;
                this._objPlayer.NoiseCancelSetting = NCParam.Off;
                this._objPlayer.ToneControlSetting = 0;
            }
            this._flgLargeComponent = false;
            Log.Output(Log.LogType.Info, "SplitFile", "SplitFile", "コンストラクタがコールされた");
        }

        /// <summary>
        /// Builds the display-name to AudioFormat tables for the four file kinds. Keys are
        /// localized strings, so two equal strings within one table would make Hashtable.Add throw.
        /// Each call appends another four tables to _arrAudioFormatHashtables, and only Load calls
        /// it.
        /// </summary>
        private void CreateFormatAttributeHashtable()
        {
            this._hstWaveFormatAttribute.Clear();
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x49f), AudioFormat.WAV_44kHz_Stereo);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4a0), AudioFormat.WAV_44kHz_Mono);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4a1), AudioFormat.WAV_32kHz_Stereo);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4a4), AudioFormat.WAV_32kHz_Mono);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4a5), AudioFormat.WAV_22kHz_Mono);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4a6), AudioFormat.WAV_16kHz_Stereo);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4aa), AudioFormat.WAV_12kHz_Mono);
            this._hstWaveFormatAttribute.Add(Glossary.GetString(0x4af), AudioFormat.WAV_8kHz_Mono);
            this._hstDSSFormatAttribute.Clear();
            // The LP entry for DSS is offered only when the source itself is in LP mode.
            if (this._flgLargeComponent)
            {
                this._hstDSSFormatAttribute.Add(Glossary.GetString(0x4b0), AudioFormat.DSS_LP);
            }
            this._hstDSSFormatAttribute.Add(Glossary.GetString(0x4b1), AudioFormat.DSS_SP);
            this._hstDSSProFormatAttribute.Clear();
            if (this._flgLargeComponent)
            {
                // The XP entry for DSS Pro is likewise limited to LP-mode sources.
                this._hstDSSProFormatAttribute.Add(Glossary.GetString(0xba7), AudioFormat.DSS_PLUS_XP);
            }
            this._hstDSSProFormatAttribute.Add(Glossary.GetString(0xba8), AudioFormat.DSS_PLUS_SP);
            this._hstDSSProFormatAttribute.Add(Glossary.GetString(0xba9), AudioFormat.DSS_PLUS_QP);
            this._hstWMAFormatAttribute.Clear();
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b3), AudioFormat.WMA);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b4), AudioFormat.WMAPRO_M);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b5), AudioFormat.WMAPRO_L);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b6), AudioFormat.WMAPRO);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b7), AudioFormat.WMA_10PRO_M);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b8), AudioFormat.WMA_10PRO_L);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4b9), AudioFormat.WMA_10PRO);
            this._hstWMAFormatAttribute.Add(Glossary.GetString(0x4ba), AudioFormat.WMA_LOSSLESS);
            // The append order WAV, DSS Pro, DSS, WMA must match the fileFormatComboBox items and
            // _arrFormatKey.
            this._arrAudioFormatHashtables.Add(this._hstWaveFormatAttribute);
            this._arrAudioFormatHashtables.Add(this._hstDSSProFormatAttribute);
            this._arrAudioFormatHashtables.Add(this._hstDSSFormatAttribute);
            this._arrAudioFormatHashtables.Add(this._hstWMAFormatAttribute);
        }

        /// <summary>
        /// Builds the combo display order for each file kind. The strings must equal the keys added
        /// in CreateFormatAttributeHashtable, because audioFormatComboBox_SelectedIndexChanged
        /// looks the selected item up in those tables.
        /// </summary>
        private void CreateSortStringList()
        {
            this._lstWAVString.Clear();
            // WAV names are listed stereo first and then mono, which differs from the insertion
            // order of the WAV table.
            this._lstWAVString.Add(Glossary.GetString(0x49f));
            this._lstWAVString.Add(Glossary.GetString(0x4a1));
            this._lstWAVString.Add(Glossary.GetString(0x4a4));
            this._lstWAVString.Add(Glossary.GetString(0x4a6));
            this._lstWAVString.Add(Glossary.GetString(0x4a0));
            this._lstWAVString.Add(Glossary.GetString(0x4a5));
            this._lstWAVString.Add(Glossary.GetString(0x4aa));
            this._lstWAVString.Add(Glossary.GetString(0x4af));
            this._lstDSSString.Clear();
            this._lstDSSString.Add(Glossary.GetString(0x4b1));
            if (this._flgLargeComponent)
            {
                this._lstDSSString.Add(Glossary.GetString(0x4b0));
            }
            this._lstDSSProString.Clear();
            this._lstDSSProString.Add(Glossary.GetString(0xba9));
            this._lstDSSProString.Add(Glossary.GetString(0xba8));
            if (this._flgLargeComponent)
            {
                this._lstDSSProString.Add(Glossary.GetString(0xba7));
            }
            this._lstWMAString.Clear();
            this._lstWMAString.Add(Glossary.GetString(0x4ba));
            this._lstWMAString.Add(Glossary.GetString(0x4b9));
            this._lstWMAString.Add(Glossary.GetString(0x4b8));
            this._lstWMAString.Add(Glossary.GetString(0x4b7));
            this._lstWMAString.Add(Glossary.GetString(0x4b6));
            this._lstWMAString.Add(Glossary.GetString(0x4b5));
            this._lstWMAString.Add(Glossary.GetString(0x4b4));
            this._lstWMAString.Add(Glossary.GetString(0x4b3));
            // Appended in the same order as _arrAudioFormatHashtables so that one combo index
            // selects both.
            this._arrFormatKey.Add(this._lstWAVString);
            this._arrFormatKey.Add(this._lstDSSProString);
            this._arrFormatKey.Add(this._lstDSSString);
            this._arrFormatKey.Add(this._lstWMAString);
        }

        private void CreateExtensionList()
        {
            this._extensionList = new List<string>();
            this._extensionList.Clear();
            this._extensionList.Add("." + Glossary.GetString(0x493));
            this._extensionList.Add("." + Glossary.GetString(0xa25));
            this._extensionList.Add("." + Glossary.GetString(0x408));
            this._extensionList.Add("." + Glossary.GetString(0x494));
            this._extensionList.Add(".$" + Glossary.GetString(0x493));
            this._extensionList.Add(".$" + Glossary.GetString(0xa25));
            this._extensionList.Add(".$" + Glossary.GetString(0x408));
            this._extensionList.Add(".$" + Glossary.GetString(0x494));
            // With no user settings there is nothing to add. RemoveAddedFormat treats null as
            // leaving names unchanged.
            if (this._usrOtherData == null)
            {
                this._addedExtensionList = null;
                return;
            }
            this._addedExtensionList = new List<string>();
            this._addedExtensionList.Clear();
            // The setting is split on ';', and empty items are skipped. For example, "mp3;;ogg"
            // yields ".mp3" and ".ogg".
            foreach (string extension in this._usrOtherData.strAdditionalFormat.Split(new char[] { ';' }))
            {
                if (!this._extensionList.Contains(extension) && (extension != null) && (extension != ""))
                {
                    this._addedExtensionList.Add("." + extension);
                }
            }
        }

        /// <summary>
        /// Formats a millisecond count as HH:MM:SS, truncating fractions, so 65,999 gives 00:01:05.
        /// Values of 360,000,000 ms (100 hours) or more return 00:00:00.
        /// </summary>
        private string ConvertTime(int nTime)
        {
            if (nTime >= 360000000)
            {
                return "00:00:00";
            }
            TimeSpan span = new TimeSpan(0, 0, 0, 0, nTime);
            return string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
        }

        /// <summary>
        /// Formats the remaining time after startTime. Both halves are truncated to whole seconds,
        /// which can leave their sum a second short of the total. The last digit of the duration's
        /// seconds is compared with the last digit of the two halves' seconds added together, and
        /// on a mismatch one second is added to the remainder. For example, duration 10,000 and
        /// start 3,500 give a remainder of 6,500; 3 + 6 = 9 does not match 0, so 00:00:07 is shown.
        /// </summary>
        private string ConvertEndTime(int durationTime, int startTime)
        {
            if ((durationTime >= 360000000) || (startTime >= 360000000))
            {
                return "00:00:00";
            }
            TimeSpan durationSpan = new TimeSpan(0, 0, 0, 0, durationTime);
            TimeSpan startSpan = new TimeSpan(0, 0, 0, 0, startTime);
            TimeSpan lastPartSpan = durationSpan - startSpan;
            int durationLastDigit = durationSpan.Seconds % 10;
            int partsLastDigit = (startSpan.Seconds + lastPartSpan.Seconds) % 10;
            if (durationLastDigit != partsLastDigit)
            {
                return string.Format("{0:00}:{1:00}:{2:00}", lastPartSpan.Hours, lastPartSpan.Minutes, lastPartSpan.Seconds + 1);
            }
            return string.Format("{0:00}:{1:00}:{2:00}", lastPartSpan.Hours, lastPartSpan.Minutes, lastPartSpan.Seconds);
        }

        /// <summary>
        /// With the check box clear, the trackbar spans the whole dictation with twenty tick
        /// intervals, so a 60,000 duration gives ticks every 3,000. With it checked, the trackbar
        /// shows a 20-second window with 1-second ticks.
        /// </summary>
        private void SetTrackBarScale()
        {
            if (!this.displayCheckBox.Checked)
            {
                this.positionTrackBar.Minimum = 0;
                this.positionTrackBar.Maximum = this._objPlayer.Duration;
                this.positionTrackBar.TickFrequency = this.positionTrackBar.Maximum / 20;
            }
            else
            {
                // The window is pinned to 0–20,000 near the start and to the last 20,000 near the
                // end. Elsewhere it is centred on the current trackbar value. The check box can
                // only be enabled when Duration is at least 20,000, so Duration − 20,000 is not
                // negative.
                if (this._objPlayer.Position <= 10000)
                {
                    this.positionTrackBar.Minimum = 0;
                    this.positionTrackBar.Maximum = 20000;
                }
                else if (this._objPlayer.Position >= (this._objPlayer.Duration - 10000))
                {
                    this.positionTrackBar.Minimum = this._objPlayer.Duration - 20000;
                    this.positionTrackBar.Maximum = this._objPlayer.Duration;
                }
                else
                {
                    this.positionTrackBar.Maximum = this.positionTrackBar.Value + 10000;
                    this.positionTrackBar.Minimum = this.positionTrackBar.Value - 10000;
                }
                this.positionTrackBar.TickFrequency = 1000;
            }
            // The value is set after the range, and the start and end labels then show the window
            // bounds rather than the dictation bounds.
            this.positionTrackBar.Value = this._objPlayer.Position;
            this._lblStartTime.Text = this.ConvertTime(this.positionTrackBar.Minimum);
            this._lblEndTime.Text = this.ConvertTime(this.positionTrackBar.Maximum);
        }

        /// <summary>
        /// Refills the audio-format list for one file kind and selects its first entry. That
        /// selection raises audioFormatComboBox_SelectedIndexChanged, which sets _enumAudioFormat
        /// to the first format of the kind.
        /// </summary>
        private void SetAttribute(int intIndex)
        {
            if ((intIndex < 0) && (intIndex >= 4))
            {
                return;
            }
            this.audioFormatComboBox.BeginUpdate();
            this.audioFormatComboBox.Items.Clear();
            foreach (string formatName in (List<string>) this._arrFormatKey[intIndex])
            {
                this.audioFormatComboBox.Items.Add(formatName);
            }
            this.audioFormatComboBox.SelectedIndex = 0;
            this.audioFormatComboBox.EndUpdate();
        }

        private string SetNameExtension(string name)
        {
            if ((name == null) || (name.Length == 0))
            {
                return "";
            }
            int startIndex = 0;
            string ext = Path.GetExtension(name).ToUpper();
            if (this._extensionList.Contains(ext))
            {
                if (ext != this._extensionList[this.fileFormatComboBox.SelectedIndex])
                {
                    startIndex = name.LastIndexOf(".");
                    name = name.Remove(startIndex);
                    name = name + this._extensionList[this.fileFormatComboBox.SelectedIndex].ToLower();
                }
            }
            else
            {
                name = name + this._extensionList[this.fileFormatComboBox.SelectedIndex].ToLower();
            }
            return name;
        }

        /// <summary>
        /// Strips the final extension when it equals, after ToUpper, one of the user-added
        /// extensions. For example, with ".MP3" added, "Memo0001.mp3" becomes "Memo0001". Null,
        /// empty or unmatched names, and any name when no list exists, come back unchanged.
        /// </summary>
        private string RemoveAddedFormat(string fileName)
        {
            if ((fileName == null) || (fileName == ""))
            {
                return fileName;
            }
            if (this._addedExtensionList == null)
            {
                return fileName;
            }
            int startIndex = 0;
            string ext = Path.GetExtension(fileName).ToUpper();
            string result = fileName;
            foreach (string added in this._addedExtensionList)
            {
                if (!this._extensionList.Contains(added) && (ext == added))
                {
                    startIndex = fileName.LastIndexOf(".");
                    result = fileName.Remove(startIndex);
                }
            }
            return result;
        }

        /// <summary>
        /// Asks for a password for the source file and passes it to the player on OK. On cancel,
        /// the dialog is closed and the player is left as it was.
        /// </summary>
        private void DecryptDictation()
        {
            string password = null;
            DecryptDialog dialog = new DecryptDialog();
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.FileName = this._objMotherDictationData.FileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                password = dialog.inputPassword;
                this._objPlayer.Decrypt(password);
                return;
            }
            dialog.Close();
        }

        /// <summary>
        /// The source tables mix DssQuality keys with the string keys "OUTCONDITION",
        /// "OUTCONDITION1" and "OUTCONDITION2". SetSplitFormat uses the string keys as fallbacks
        /// when the source quality is not listed.
        /// </summary>
        private void CreateFirstFormatTable()
        {
            this._dssproHash.Clear();
            this._dssproHash.Add(DssFormat.DssQuality.LP, AudioFormat.DSS_PLUS_XP);
            this._dssproHash.Add(DssFormat.DssQuality.LP4FEC, AudioFormat.DSS_PLUS_XP);
            this._dssproHash.Add(DssFormat.DssQuality.SP, AudioFormat.DSS_PLUS_SP);
            this._dssproHash.Add(DssFormat.DssQuality.SP4FEC, AudioFormat.DSS_PLUS_SP);
            this._dssproHash.Add(DssFormat.DssQuality.QP, AudioFormat.DSS_PLUS_QP);
            this._dssproHash.Add(DssFormat.DssQuality.QP4FEC, AudioFormat.DSS_PLUS_QP);
            // Fallback for DSS Pro sources with an unlisted quality.
            this._dssproHash.Add("OUTCONDITION", AudioFormat.DSS_PLUS_QP);
            this._dssHash.Clear();
            this._dssHash.Add(DssFormat.DssQuality.LP, AudioFormat.DSS_LP);
            this._dssHash.Add(DssFormat.DssQuality.LP4FEC, AudioFormat.DSS_LP);
            this._dssHash.Add(DssFormat.DssQuality.SP, AudioFormat.DSS_SP);
            this._dssHash.Add(DssFormat.DssQuality.SP4FEC, AudioFormat.DSS_SP);
            this._dssHash.Add("OUTCONDITION", AudioFormat.DSS_SP);
            this._wmaHash.Clear();
            this._wmaHash.Add(DssFormat.DssQuality.WMA, AudioFormat.WMA);
            this._wmaHash.Add(DssFormat.DssQuality.WMAPRO_M, AudioFormat.WMAPRO_M);
            this._wmaHash.Add(DssFormat.DssQuality.WMAPRO_L, AudioFormat.WMAPRO_L);
            this._wmaHash.Add(DssFormat.DssQuality.WMAPRO, AudioFormat.WMAPRO);
            this._wmaHash.Add(DssFormat.DssQuality.WMA_10PRO_M, AudioFormat.WMA_10PRO_M);
            this._wmaHash.Add(DssFormat.DssQuality.WMA_10PRO_L, AudioFormat.WMA_10PRO_L);
            this._wmaHash.Add(DssFormat.DssQuality.WMA_10PRO, AudioFormat.WMA_10PRO);
            this._wmaHash.Add(DssFormat.DssQuality.WMA_LOSSLESS, AudioFormat.WMA_LOSSLESS);
            // For WMA sources the channel count is appended to the fallback key: "OUTCONDITION1"
            // (one channel) gives WMAPRO, "OUTCONDITION2" gives WMA_LOSSLESS, and any other count
            // uses the bare key, which also gives WMA_LOSSLESS.
            this._wmaHash.Add("OUTCONDITION", AudioFormat.WMA_LOSSLESS);
            this._wmaHash.Add("OUTCONDITION1", AudioFormat.WMAPRO);
            this._wmaHash.Add("OUTCONDITION2", AudioFormat.WMA_LOSSLESS);
            this._formatHash.Clear();
            this._formatHash.Add(DssFormat.DssFileFormat.DssProFile, this._dssproHash);
            this._formatHash.Add(DssFormat.DssFileFormat.DssFile, this._dssHash);
            this._formatHash.Add(DssFormat.DssFileFormat.WmaFile, this._wmaHash);
            this._formatHash.Add(DssFormat.DssFileFormat.WmaProFile, this._wmaHash);
            this._formatHash.Add(DssFormat.DssFileFormat.Wma10ProFile, this._wmaHash);
            // Stereo entries occupy indices 0–6 and mono entries 7–13, each in ascending rate, and
            // SetSplitFormat depends on this layout. Each call appends fourteen more entries, and
            // only the constructor calls it.
            this._wavList.Add(AudioFormat.WAV_8kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_11kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_12kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_16kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_22kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_32kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_44kHz_Stereo);
            this._wavList.Add(AudioFormat.WAV_8kHz_Mono);
            this._wavList.Add(AudioFormat.WAV_11kHz_Mono);
            this._wavList.Add(AudioFormat.WAV_12kHz_Mono);
            this._wavList.Add(AudioFormat.WAV_16kHz_Mono);
            this._wavList.Add(AudioFormat.WAV_22kHz_Mono);
            this._wavList.Add(AudioFormat.WAV_32kHz_Mono);
            this._wavList.Add(AudioFormat.WAV_44kHz_Mono);
        }

        /// <summary>
        /// Picks the default output format from the source. A DSS or WMA file kind uses its quality
        /// table, falling back to an "OUTCONDITION" key. A WAV source maps channels and rate onto
        /// _wavList. Any other kind gives WAV_44kHz_Stereo. The result is also kept in
        /// _splitFormat.
        /// </summary>
        private AudioFormat SetSplitFormat(DictationReference dictation)
        {
            string key = "OUTCONDITION";
            string channels;
            DssFormat.DssQualityDetail detail = dictation.QualityDetail;
            channels = detail.Channels.ToString();
            if (this._formatHash.Contains(dictation.FileFormat))
            {
                Hashtable hashtable = (Hashtable) this._formatHash[dictation.FileFormat];
                if (hashtable.Contains(dictation.QualityDetail.Quality))
                {
                    this._splitFormat = (AudioFormat) hashtable[dictation.QualityDetail.Quality];
                }
                else
                {
                    // Channel counts other than 1 or 2 leave the fallback key without a suffix.
                    if ((dictation.QualityDetail.Channels != 1) && (dictation.QualityDetail.Channels != 2))
                    {
                        channels = "";
                    }
                    if ((dictation.FileFormat == DssFormat.DssFileFormat.Wma10ProFile) || (dictation.FileFormat == DssFormat.DssFileFormat.WmaFile) || (dictation.FileFormat == DssFormat.DssFileFormat.WmaProFile))
                    {
                        key = key + channels;
                    }
                    this._splitFormat = (AudioFormat) hashtable[key];
                }
            }
            else if (dictation.FileFormat == DssFormat.DssFileFormat.WavFile)
            {
                // Mono moves the base to the mono half of _wavList. For any other channel count,
                // _wavIndex keeps its current value, which starts at 0.
                if (dictation.QualityDetail.Channels == 1)
                {
                    this._wavIndex = 7;
                }
                // BitsPerSec is bucketed at 8000, 11025, 12000, 16000, 22050 and 32000. For
                // example, mono at 16,000 gives 7 + 3 = 10, which is WAV_16kHz_Mono, and stereo at
                // 44,100 gives 0 + 6, which is WAV_44kHz_Stereo.
                if (dictation.QualityDetail.BitsPerSec <= 8000)
                {
                    // 8 kHz is the base entry, so the index is left as it is.
                }
                else if ((dictation.QualityDetail.BitsPerSec > 8000) && (dictation.QualityDetail.BitsPerSec <= 11025))
                {
                    this._wavIndex++;
                }
                else if (dictation.QualityDetail.BitsPerSec <= 12000)
                {
                    this._wavIndex += 2;
                }
                else if (dictation.QualityDetail.BitsPerSec <= 16000)
                {
                    this._wavIndex += 3;
                }
                else if (dictation.QualityDetail.BitsPerSec <= 22050)
                {
                    this._wavIndex += 4;
                }
                else if (dictation.QualityDetail.BitsPerSec <= 32000)
                {
                    this._wavIndex += 5;
                }
                else
                {
                    this._wavIndex += 6;
                }
                this._splitFormat = this._wavList[this._wavIndex];
            }
            else
            {
                this._splitFormat = AudioFormat.WAV_44kHz_Stereo;
            }
            return this._splitFormat;
        }

        /// <summary>
        /// Both checks always run, because &amp; does not short-circuit. The result is true only
        /// when both name boxes pass.
        /// </summary>
        private bool CheckOutputNames()
        {
            bool firstNameValid = CommonMethods.LengthCheckTextBox(this.firstNameTextBox);
            bool lastNameValid = CommonMethods.LengthCheckTextBox(this.lastNameTextBox);
            return (firstNameValid & lastNameValid);
        }

        /// <summary>
        /// A split at position 0 would leave the first half empty, so SetSplitButton refuses it.
        /// </summary>
        private bool CheckStartPosition()
        {
            bool atStart = false;
            if (this._objPlayer.Position == 0)
            {
                atStart = true;
            }
            return atStart;
        }

        /// <summary>
        /// A split at the full duration would leave the last half empty, so SetSplitButton refuses
        /// it.
        /// </summary>
        private bool CheckEndPosition()
        {
            bool atEnd = false;
            if (this._objPlayer.Position == this._objPlayer.Duration)
            {
                atEnd = true;
            }
            return atEnd;
        }

        private bool CheckTrackbarPosition()
        {
            return true;
        }

        /// <summary>
        /// Split is enabled only when both names pass the length check, the position lies strictly
        /// between 0 and Duration, the player is stopped or still encrypted, and no trackbar drag
        /// is in progress.
        /// </summary>
        private void SetSplitButton()
        {
            bool playerIdle = false;
            if ((this._objPlayer.State == PlayerState.Stop) || (this._objPlayer.State == PlayerState.Encrypted))
            {
                playerIdle = true;
            }
            this.splitButton.Enabled = ((this.CheckOutputNames() && !this.CheckStartPosition() && !this.CheckEndPosition()) & playerIdle) && !this._flgKeepDragStatus;
        }

        /// <summary>
        /// Play is enabled only when the thumb is below the trackbar maximum and the player is
        /// stopped or encrypted. In the 20-second view, this maximum is the window end rather than
        /// the dictation end.
        /// </summary>
        private void SetPlayButton()
        {
            bool beforeEnd = false;
            bool playerIdle = false;
            if (this.positionTrackBar.Value < this.positionTrackBar.Maximum)
            {
                beforeEnd = true;
            }
            if ((this._objPlayer.State == PlayerState.Stop) || (this._objPlayer.State == PlayerState.Encrypted))
            {
                playerIdle = true;
            }
            this.playButton.Enabled = beforeEnd & playerIdle;
        }

        private void SetStopButton()
        {
            if (this._objPlayer.State == PlayerState.Play)
            {
                this.stopButton.Enabled = true;
                return;
            }
            this.stopButton.Enabled = false;
        }

        /// <summary>
        /// The 20-second view needs a dictation at least 20,000 long, and it cannot be toggled
        /// while playing or paused.
        /// </summary>
        private void SetDisplayCheckBox()
        {
            bool longEnough = true;
            bool notPlaying = true;
            if (this._objPlayer.Duration < 20000)
            {
                longEnough = false;
            }
            if ((this._objPlayer.State == PlayerState.Play) || (this._objPlayer.State == PlayerState.Pause))
            {
                notPlaying = false;
            }
            this.displayCheckBox.Enabled = longEnough & notPlaying;
        }

        public DictationReference DictationData
        {
            get
            {
                return this._objMotherDictationData;
            }
            // A null value is stored and nothing else happens. A failed open returns before any
            // field is filled, leaving _destList unset.
            set
            {
                this._objMotherDictationData = value;
                if (this._objMotherDictationData == null)
                {
                    return;
                }
                string pPassword = null;
                if (this._objMotherDictationData.IsEncrypted)
                {
                    // For an encrypted source, the default decrypt password is fetched and used to
                    // open it.
                    FileOperation.Instance.GetDefaultDecryptPassword(this._objMotherDictationData, out pPassword);
                }
                if (((int) this._objPlayer.OpenDictation(this._objMotherDictationData, pPassword, OpenMode.ReadWrite)) != 0)
                {
                    return;
                }
                this.inputNameTextBox.Text = this._objMotherDictationData.FileName;
                // GetSplitName writes the two default output names into _destList. Added
                // extensions are removed before they are shown.
                FilenameGenerater.GetSplitName(out this._destList, this._objMotherDictationData.FileName);
                this.firstTimeTextBox.Text = this.ConvertTime(0);
                this.firstNameTextBox.Text = this.RemoveAddedFormat(this._destList[0]);
                this.lastNameTextBox.Text = this.RemoveAddedFormat(this._destList[1]);
                this._lblStartTime.Text = this.ConvertTime(0);
                // "EndTime" is the designer placeholder. It is replaced only while still present,
                // so a duration already written by OpenProcessEnded is kept.
                if (this._lblEndTime.Text == "EndTime")
                {
                    this._lblEndTime.Text = this.ConvertTime(0);
                }
                // This must happen before Load, because CreateFormatAttributeHashtable and
                // CreateSortStringList read the flag.
                if (CommonMethods.IsLPMode(this._objMotherDictationData))
                {
                    this._flgLargeComponent = true;
                }
                // Before Load the display tables are empty, so this only stores the format.
                // SplitFile_Load applies it to the combos.
                this.AudioFormat = this.SetSplitFormat(this._objMotherDictationData);
            }
        }

        public int SplitPosition
        {
            get
            {
                return this._splitPosition;
            }
            set
            {
                this._splitPosition = value;
            }
        }

        /// <summary>
        /// Builds a new queue on every read, with the first-half name followed by the last-half
        /// name.
        /// </summary>
        public Queue<string> SplitName
        {
            get
            {
                this._objDestName = new Queue<string>();
                this._objDestName.Enqueue(this._destList[0]);
                this._objDestName.Enqueue(this._destList[1]);
                return this._objDestName;
            }
            set
            {
                this._objDestName = value;
            }
        }

        /// <summary>
        /// Returns the file-format combo index, 0–3, in the same order as _arrAudioFormatHashtables
        /// and the first four _extensionList entries.
        /// </summary>
        public int FileFormat
        {
            get
            {
                return this.fileFormatComboBox.SelectedIndex;
            }
        }

        public FolderReference FolderInfo
        {
            set
            {
                this._folderInfo = value;
            }
        }

        public AudioFormat AudioFormat
        {
            get
            {
                return this._enumAudioFormat;
            }
            // Finds the first table that contains the format and selects its file kind, which
            // refills the audio list through SelectedIndexChanged. It then selects the matching
            // name, whose change event writes the same value back. If no table holds the format,
            // only the stored value changes.
            set
            {
                this._enumAudioFormat = value;
                int index = 0;
                foreach (Hashtable hashtable in this._arrAudioFormatHashtables)
                {
                    if (hashtable.ContainsValue(this._enumAudioFormat))
                    {
                        this.fileFormatComboBox.SelectedIndex = index;
                        foreach (DictionaryEntry entry in hashtable)
                        {
                            if (((AudioFormat) entry.Value) == value)
                            {
                                this.audioFormatComboBox.SelectedItem = entry.Key;
                                return;
                            }
                        }
                    }
                    index++;
                }
            }
        }

        public string AudioFormatString
        {
            // Reverse lookup from the stored format to its display name. It returns "" when no
            // table holds the format, including before Load.
            get
            {
                foreach (Hashtable hashtable in this._arrAudioFormatHashtables)
                {
                    if (hashtable.ContainsValue(this._enumAudioFormat))
                    {
                        foreach (DictionaryEntry entry in hashtable)
                        {
                            if (((AudioFormat) entry.Value) == this._enumAudioFormat)
                            {
                                return (string) entry.Key;
                            }
                        }
                    }
                }
                return "";
            }
            // Looks the display name up in each table. An unknown name leaves everything
            // unchanged.
            set
            {
                foreach (Hashtable hashtable in this._arrAudioFormatHashtables)
                {
                    if (hashtable[value] != null)
                    {
                        this.AudioFormat = (AudioFormat) hashtable[value];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Both accessors tolerate a missing player. The setter also records the value as the split
        /// position.
        /// </summary>
        public int Position
        {
            get
            {
                if (this._objPlayer == null)
                {
                    return 0;
                }
                return this._objPlayer.Position;
            }
            set
            {
                if (this._objPlayer == null)
                {
                    return;
                }
                this._objPlayer.Position = value;
                this._splitPosition = value;
            }
        }

        public DeviceType DeviceType
        {
            // The player's speaker device is switched only when the player allows it and its
            // device differs from the one given.
            set
            {
                this._deviceType = value;
                if (this._objPlayer.IsExecuteChangeSpeakerDevice() && (this._objPlayer.SpeakerDeviceType != this._deviceType))
                {
                    Log.Output(Log.LogType.Info, "SplitFile", "SplitFile", "Mainと同じスピーカー設定に切り替える");
                    this._objPlayer.ChangeSpeakerDevice(this._deviceType);
                }
            }
        }

        /// <summary>
        /// Keeps both time boxes in step with the thumb. The last-half time is the remainder
        /// computed by ConvertEndTime.
        /// </summary>
        private void positionTrackBar_ValueChanged(object sender, EventArgs e)
        {
            this.firstTimeTextBox.Text = this.ConvertTime(this.positionTrackBar.Value);
            this.lastTimeTextBox.Text = this.ConvertEndTime(this._objPlayer.Duration, this.positionTrackBar.Value);
        }

        /// <summary>
        /// A click jumps the thumb to the pointer. For example, with width 385, range 0–60,000 and
        /// X 96, 60,000 × 96 / 385 + 0.5 truncates to 14,961. Playing is paused and the drag flag
        /// is set, which keeps Split disabled until MouseUp.
        /// </summary>
        private void positionTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            this._flgKeepDragStatus = true;
            if (this._objPlayer.State == PlayerState.Play)
            {
                this._objPlayer.Pause();
            }
            double trackBarWidth = this.positionTrackBar.Size.Width;
            this.positionTrackBar.Value = ((int) (((this.positionTrackBar.Maximum - this.positionTrackBar.Minimum) * (((double) e.X) / trackBarWidth)) + 0.5)) + this.positionTrackBar.Minimum;
            this.SetSplitButton();
            this.SetPlayButton();
        }

        private void positionTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse clears the drag flag, resumes a paused player and seeks it to
            // the thumb position.
            this._flgKeepDragStatus = false;
            if (this._objPlayer.State == PlayerState.Pause)
            {
                this._objPlayer.Play();
            }
            this._objPlayer.Position = this.positionTrackBar.Value;
            this.SetSplitButton();
            this.SetPlayButton();
        }

        /// <summary>
        /// Playback is stopped at the trackbar maximum. In the 20-second view this keeps playing
        /// inside the visible window. During a drag the Split button is not re-evaluated, because
        /// MouseUp does that.
        /// </summary>
        private void Player_EventUpdatePosition(object sender, NumericValueEventArgs e)
        {
            if (this._objPlayer.Position >= this.positionTrackBar.Maximum)
            {
                this._objPlayer.Stop();
                this._objPlayer.Position = this.positionTrackBar.Maximum;
                this.positionTrackBar.Value = this.positionTrackBar.Maximum;
            }
            else
            {
                this.positionTrackBar.Value = this._objPlayer.Position;
            }
            if (!this._flgKeepDragStatus)
            {
                this.SetSplitButton();
            }
            this.SetPlayButton();
        }

        /// <summary>
        /// Any player state change re-evaluates all four state-dependent controls.
        /// </summary>
        private void Player_UpdateState(object sender, UpdateStateEventArgs e)
        {
            this.SetSplitButton();
            this.SetPlayButton();
            this.SetStopButton();
            this.SetDisplayCheckBox();
        }

        /// <summary>
        /// On the first completion the duration fields, the view check box and the trackbar are set
        /// up and Play is enabled. On later completions an encrypted state triggers the password
        /// prompt. An encrypted first open is left to playButton_Click.
        /// </summary>
        private void Player_OpenProcessEnded(object sender, EventArgs e)
        {
            if ((this._objPlayer.State == PlayerState.Encrypted) && !this._flgFirstOpen)
            {
                this.DecryptDictation();
            }
            if (this._flgFirstOpen)
            {
                this._flgFirstOpen = false;
                string durationText = this.ConvertTime(this._objPlayer.Duration);
                this.inputTimeTextBox.Text = durationText;
                this.lastTimeTextBox.Text = durationText;
                this._lblEndTime.Text = durationText;
                this.SetDisplayCheckBox();
                this.SetTrackBarScale();
                this.playButton.Enabled = true;
                this.SetSplitButton();
            }
            Log.Output(Log.LogType.Info, "SplitFile", "Player_OpenProcessEnded", "ファイルのオープン処理終了");
        }

        /// <summary>
        /// The trackbar is hidden while its range and value change, then shown again.
        /// </summary>
        private void displayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.positionTrackBar.Visible = false;
            this.SetTrackBarScale();
            this.positionTrackBar.Visible = true;
            this.SetPlayButton();
        }

        /// <summary>
        /// An encrypted dictation prompts for a password first. Play is then called whether or not
        /// a password was entered.
        /// </summary>
        private void playButton_Click(object sender, EventArgs e)
        {
            if (this._objPlayer.State == PlayerState.Encrypted)
            {
                this.DecryptDictation();
            }
            Log.Output(Log.LogType.Info, "SplitFile", "PlayButton_Click", "Play開始");
            this._objPlayer.Play();
        }

        /// <summary>
        /// Stop acts only while playing. In any other state the click is just logged.
        /// </summary>
        private void stopButton_Click(object sender, EventArgs e)
        {
            if (this._objPlayer.State == PlayerState.Play)
            {
                Log.Output(Log.LogType.Info, "SplitFile", "StopButton_Click", "Stop処理");
                this._objPlayer.Stop();
                return;
            }
            Log.Output(Log.LogType.Info, "SplitFile", "StopButton_Click", "Dictationの状態が異常");
        }

        /// <summary>
        /// The Split button's DialogResult is OK, so the dialog closes after this handler unless
        /// DialogResult is set to None. Names are compared case-sensitively, so "A" and "a" count
        /// as different.
        /// </summary>
        private void splitButton_Click(object sender, EventArgs e)
        {
            if (this.firstNameTextBox.Text.Equals(this.lastNameTextBox.Text))
            {
                MessageBox.Show(Glossary.GetString(0xd20), Glossary.GetString(0x40e), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                base.DialogResult = DialogResult.None;
                return;
            }
            // The selected extension is combined with both names before checking. For example,
            // with index 0 selected, entry 0 of _extensionList is lower-cased and applied.
            string ext = this._extensionList[this.fileFormatComboBox.SelectedIndex].ToLower();
            string fileName = CommonMethods.GetSelectedExtensionCombinedFileName(this.firstNameTextBox.Text, ext, this._extensionList);
            string lastFileName = CommonMethods.GetSelectedExtensionCombinedFileName(this.lastNameTextBox.Text, ext, this._extensionList);
            string firstPath = this._folderInfo.TargetPath.PathIs + @"\" + fileName;
            string lastPath = this._folderInfo.TargetPath.PathIs + @"\" + lastFileName;
            if (NameAndPathCheck.IsFileNameTooLong(firstPath) || NameAndPathCheck.IsFileNameTooLong(lastPath))
            {
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.NAME_ERROR_TOO_LONG);
                base.DialogResult = DialogResult.None;
            }
            // Spaces are removed before the name rules are checked.
            fileName = NameAndPathCheck.RemoveSpace(fileName);
            lastFileName = NameAndPathCheck.RemoveSpace(lastFileName);
            if (!NameAndPathCheck.IsValidName(fileName, true, true) || !NameAndPathCheck.IsValidName(lastFileName, true, true))
            {
                base.DialogResult = DialogResult.None;
                return;
            }
            // SetFinishedFileName can change the name passed by reference, which is why the full
            // paths are rebuilt and their length checked again afterwards.
            if (!NameAndPathCheck.SetFinishedFileName(this._folderInfo, ref fileName, UtilDataManager.GetInstance().ConfigureGeneral, true))
            {
                base.DialogResult = DialogResult.None;
                return;
            }
            if (!NameAndPathCheck.SetFinishedFileName(this._folderInfo, ref lastFileName, UtilDataManager.GetInstance().ConfigureGeneral, true))
            {
                base.DialogResult = DialogResult.None;
                return;
            }
            firstPath = this._folderInfo.TargetPath.PathIs + @"\" + fileName;
            lastPath = this._folderInfo.TargetPath.PathIs + @"\" + lastFileName;
            if (NameAndPathCheck.IsFileNameTooLong(firstPath) || NameAndPathCheck.IsFileNameTooLong(lastPath))
            {
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.NAME_ERROR_TOO_LONG);
                base.DialogResult = DialogResult.None;
                return;
            }
            // On success the final names replace the defaults in _destList, and the thumb value
            // becomes the split position read by the caller.
            base.DialogResult = DialogResult.OK;
            this._destList[0] = fileName;
            this._destList[1] = lastFileName;
            this._splitPosition = this.positionTrackBar.Value;
        }

        /// <summary>
        /// Switches between image 0 (play) and image 1 (play disabled).
        /// </summary>
        private void playButton_EnabledChanged(object sender, EventArgs e)
        {
            if (this.playButton.Enabled)
            {
                this.playButton.ImageIndex = 0;
                return;
            }
            this.playButton.ImageIndex = 1;
        }

        /// <summary>
        /// Switches between image 2 (stop) and image 3 (stop disabled).
        /// </summary>
        private void stopButton_EnabledChanged(object sender, EventArgs e)
        {
            if (this.stopButton.Enabled)
            {
                this.stopButton.ImageIndex = 2;
                return;
            }
            this.stopButton.ImageIndex = 3;
        }

        /// <summary>
        /// Changing the file kind refills the audio list and replaces the extension of both output
        /// names with the newly selected one.
        /// </summary>
        private void fileFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetAttribute(this.fileFormatComboBox.SelectedIndex);
            this.firstNameTextBox.Text = CommonMethods.GetSelectedExtensionCombinedFileName(this.firstNameTextBox.Text, this._extensionList[this.fileFormatComboBox.SelectedIndex], this._extensionList);
            this.lastNameTextBox.Text = CommonMethods.GetSelectedExtensionCombinedFileName(this.lastNameTextBox.Text, this._extensionList[this.fileFormatComboBox.SelectedIndex], this._extensionList);
        }

        /// <summary>
        /// Maps the selected display name back to its AudioFormat through the current kind's table.
        /// A name missing from the table leaves the stored format unchanged.
        /// </summary>
        private void audioFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.fileFormatComboBox.SelectedIndex;
            Hashtable hashtable = (Hashtable) this._arrAudioFormatHashtables[index];
            if (hashtable[this.audioFormatComboBox.SelectedItem] != null)
            {
                this._enumAudioFormat = (AudioFormat) hashtable[this.audioFormatComboBox.SelectedItem];
            }
        }

        /// <summary>
        /// After TextBoxChanged handles the edited box, the Split button is re-evaluated against
        /// the new name.
        /// </summary>
        private void firstNameTextBox_TextChanged(object sender, EventArgs e)
        {
            CommonMethods.TextBoxChanged(this.firstNameTextBox, true);
            this.SetSplitButton();
        }

        private void lastNameTextBox_TextChanged(object sender, EventArgs e)
        {
            CommonMethods.TextBoxChanged(this.lastNameTextBox, true);
            this.SetSplitButton();
        }

        /// <summary>
        /// The tables must be built before the lists, and both before the stored format is
        /// reapplied to the combos. This relies on DictationData having already set
        /// _flgLargeComponent.
        /// </summary>
        private void SplitFile_Load(object sender, EventArgs e)
        {
            this.CreateFormatAttributeHashtable();
            this.CreateSortStringList();
            this.AudioFormat = this._enumAudioFormat;
        }

        protected override void Dispose(bool disposing)
        {
            // The player events are detached and the player is disposed on every call, whatever
            // the value of disposing.
            this._objPlayer.UpdatePosition -= new NumericValueEventHandler(this.Player_EventUpdatePosition);
            this._objPlayer.UpdateState -= new UpdateStateEventHandler(this.Player_UpdateState);
            this._objPlayer.OpenProcessEnded -= new EventHandler(this.Player_OpenProcessEnded);
            this._objPlayer.Dispose();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The Split button's
        /// DialogResult is OK and the form's CancelButton is cancelButton, so either one closes the
        /// dialog unless a handler resets DialogResult. The trackbar starts with Maximum 20 and is
        /// rescaled by SetTrackBarScale once the dictation has opened.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.imagePictureBox = new PictureBox();
            this.messageLabel = new Label();
            this.inputLabel = new Label();
            this.RecordingLabel = new Label();
            this.outputLabel = new Label();
            this.firstLabel = new Label();
            this.lastLabel = new Label();
            this.positionGroupBox = new GroupBox();
            this._lblStartTime = new Label();
            this.stopButton = new Button();
            this._imglstButton = new ImageList(this.components);
            this.playButton = new Button();
            this.displayCheckBox = new CheckBox();
            this._lblEndTime = new Label();
            this.positionTrackBar = new TrackBar();
            this.splitButton = new Button();
            this.cancelButton = new Button();
            this.inputNameTextBox = new TextBox();
            this.inputTimeTextBox = new TextBox();
            this.firstNameTextBox = new TextBox();
            this.lastNameTextBox = new TextBox();
            this.firstTimeTextBox = new TextBox();
            this.lastTimeTextBox = new TextBox();
            this.fileFormatLabel = new Label();
            this.fileFormatComboBox = new ComboBox();
            this.audioFormatLabel = new Label();
            this.audioFormatComboBox = new ComboBox();
            this.formatLabel = new Label();
            ((ISupportInitialize) this.imagePictureBox).BeginInit();
            this.positionGroupBox.SuspendLayout();
            ((ISupportInitialize) this.positionTrackBar).BeginInit();
            this.SuspendLayout();
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.imagePictureBox.Location = new Point(15, 10);
            this.imagePictureBox.Margin = new Padding(2);
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.Size = new Size(32, 32);
            this.imagePictureBox.TabIndex = 0;
            this.imagePictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.messageLabel.Location = new Point(68, 10);
            this.messageLabel.Margin = new Padding(2, 0, 2, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(357, 51);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Message Label";
            // 
            // inputLabel
            // 
            this.inputLabel.AutoSize = true;
            this.inputLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.inputLabel.Location = new Point(7, 61);
            this.inputLabel.Margin = new Padding(2, 0, 2, 0);
            this.inputLabel.Name = "inputLabel";
            this.inputLabel.Size = new Size(94, 15);
            this.inputLabel.TabIndex = 1;
            this.inputLabel.Text = "Input File Name";
            // 
            // RecordingLabel
            // 
            this.RecordingLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.RecordingLabel.Location = new Point(253, 61);
            this.RecordingLabel.Margin = new Padding(2, 0, 2, 0);
            this.RecordingLabel.Name = "RecordingLabel";
            this.RecordingLabel.Size = new Size(179, 15);
            this.RecordingLabel.TabIndex = 2;
            this.RecordingLabel.Text = "Recording time";
            this.RecordingLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // outputLabel
            // 
            this.outputLabel.AutoSize = true;
            this.outputLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.outputLabel.Location = new Point(7, 115);
            this.outputLabel.Margin = new Padding(2, 0, 2, 0);
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.Size = new Size(99, 15);
            this.outputLabel.TabIndex = 5;
            this.outputLabel.Text = "Output file Name";
            // 
            // firstLabel
            // 
            this.firstLabel.AutoSize = true;
            this.firstLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.firstLabel.Location = new Point(32, 136);
            this.firstLabel.Margin = new Padding(2, 0, 2, 0);
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.Size = new Size(61, 15);
            this.firstLabel.TabIndex = 6;
            this.firstLabel.Text = "First half_";
            // 
            // lastLabel
            // 
            this.lastLabel.AutoSize = true;
            this.lastLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.lastLabel.Location = new Point(32, 179);
            this.lastLabel.Margin = new Padding(2, 0, 2, 0);
            this.lastLabel.Name = "lastLabel";
            this.lastLabel.Size = new Size(61, 15);
            this.lastLabel.TabIndex = 9;
            this.lastLabel.Text = "Last half_";
            // 
            // positionGroupBox
            // 
            this.positionGroupBox.Controls.Add(this._lblStartTime);
            this.positionGroupBox.Controls.Add(this.stopButton);
            this.positionGroupBox.Controls.Add(this.playButton);
            this.positionGroupBox.Controls.Add(this.displayCheckBox);
            this.positionGroupBox.Controls.Add(this._lblEndTime);
            this.positionGroupBox.Controls.Add(this.positionTrackBar);
            this.positionGroupBox.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.positionGroupBox.Location = new Point(10, 221);
            this.positionGroupBox.Margin = new Padding(2);
            this.positionGroupBox.Name = "positionGroupBox";
            this.positionGroupBox.Padding = new Padding(2);
            this.positionGroupBox.Size = new Size(415, 130);
            this.positionGroupBox.TabIndex = 12;
            this.positionGroupBox.TabStop = false;
            // 
            // _lblStartTime
            // 
            this._lblStartTime.AutoSize = true;
            this._lblStartTime.Location = new Point(5, 60);
            this._lblStartTime.Name = "_lblStartTime";
            this._lblStartTime.Size = new Size(60, 15);
            this._lblStartTime.TabIndex = 1;
            this._lblStartTime.Text = "StartTime";
            // 
            // stopButton
            // 
            this.stopButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (128)));
            this.stopButton.ImageList = this._imglstButton;
            this.stopButton.Location = new Point(82, 97);
            this.stopButton.Margin = new Padding(2);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new Size(30, 24);
            this.stopButton.TabIndex = 3;
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.EnabledChanged += new EventHandler(this.stopButton_EnabledChanged);
            this.stopButton.Click += new EventHandler(this.stopButton_Click);
            // 
            // _imglstButton
            // 
            this._imglstButton.ColorDepth = ColorDepth.Depth32Bit;
            this._imglstButton.ImageSize = new Size(16, 16);
            this._imglstButton.TransparentColor = Color.Silver;
            // 
            // playButton
            // 
            this.playButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (128)));
            this.playButton.ImageList = this._imglstButton;
            this.playButton.Location = new Point(53, 97);
            this.playButton.Margin = new Padding(2);
            this.playButton.Name = "playButton";
            this.playButton.Size = new Size(30, 24);
            this.playButton.TabIndex = 2;
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.EnabledChanged += new EventHandler(this.playButton_EnabledChanged);
            this.playButton.Click += new EventHandler(this.playButton_Click);
            // 
            // displayCheckBox
            // 
            this.displayCheckBox.AutoSize = true;
            this.displayCheckBox.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.displayCheckBox.Location = new Point(135, 102);
            this.displayCheckBox.Margin = new Padding(2);
            this.displayCheckBox.Name = "displayCheckBox";
            this.displayCheckBox.Size = new Size(115, 19);
            this.displayCheckBox.TabIndex = 4;
            this.displayCheckBox.Text = "Second Change";
            this.displayCheckBox.UseVisualStyleBackColor = true;
            this.displayCheckBox.CheckedChanged += new EventHandler(this.displayCheckBox_CheckedChanged);
            // 
            // _lblEndTime
            // 
            this._lblEndTime.AutoSize = true;
            this._lblEndTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this._lblEndTime.Location = new Point(334, 60);
            this._lblEndTime.Margin = new Padding(2, 0, 2, 0);
            this._lblEndTime.Name = "_lblEndTime";
            this._lblEndTime.Size = new Size(57, 15);
            this._lblEndTime.TabIndex = 5;
            this._lblEndTime.Text = "EndTime";
            // 
            // positionTrackBar
            // 
            this.positionTrackBar.AutoSize = false;
            this.positionTrackBar.LargeChange = 0;
            this.positionTrackBar.Location = new Point(15, 20);
            this.positionTrackBar.Margin = new Padding(2);
            this.positionTrackBar.Maximum = 20;
            this.positionTrackBar.Name = "positionTrackBar";
            this.positionTrackBar.Size = new Size(385, 30);
            this.positionTrackBar.SmallChange = 0;
            this.positionTrackBar.TabIndex = 0;
            this.positionTrackBar.ValueChanged += new EventHandler(this.positionTrackBar_ValueChanged);
            this.positionTrackBar.MouseDown += new MouseEventHandler(this.positionTrackBar_MouseDown);
            this.positionTrackBar.MouseUp += new MouseEventHandler(this.positionTrackBar_MouseUp);
            // 
            // splitButton
            // 
            this.splitButton.DialogResult = DialogResult.OK;
            this.splitButton.Enabled = false;
            this.splitButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.splitButton.Location = new Point(228, 450);
            this.splitButton.Margin = new Padding(2);
            this.splitButton.Name = "splitButton";
            this.splitButton.Size = new Size(90, 23);
            this.splitButton.TabIndex = 18;
            this.splitButton.UseVisualStyleBackColor = true;
            this.splitButton.Click += new EventHandler(this.splitButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.cancelButton.Location = new Point(335, 450);
            this.cancelButton.Margin = new Padding(2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 23);
            this.cancelButton.TabIndex = 19;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // inputNameTextBox
            // 
            this.inputNameTextBox.Location = new Point(62, 79);
            this.inputNameTextBox.Margin = new Padding(2);
            this.inputNameTextBox.Name = "inputNameTextBox";
            this.inputNameTextBox.ReadOnly = true;
            this.inputNameTextBox.Size = new Size(270, 21);
            this.inputNameTextBox.TabIndex = 3;
            // 
            // inputTimeTextBox
            // 
            this.inputTimeTextBox.Location = new Point(340, 79);
            this.inputTimeTextBox.Margin = new Padding(2);
            this.inputTimeTextBox.Name = "inputTimeTextBox";
            this.inputTimeTextBox.ReadOnly = true;
            this.inputTimeTextBox.Size = new Size(65, 21);
            this.inputTimeTextBox.TabIndex = 4;
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.Location = new Point(62, 153);
            this.firstNameTextBox.Margin = new Padding(2);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new Size(270, 21);
            this.firstNameTextBox.TabIndex = 7;
            this.firstNameTextBox.TextChanged += new EventHandler(this.firstNameTextBox_TextChanged);
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.Location = new Point(62, 196);
            this.lastNameTextBox.Margin = new Padding(2);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new Size(270, 21);
            this.lastNameTextBox.TabIndex = 10;
            this.lastNameTextBox.TextChanged += new EventHandler(this.lastNameTextBox_TextChanged);
            // 
            // firstTimeTextBox
            // 
            this.firstTimeTextBox.Location = new Point(340, 153);
            this.firstTimeTextBox.Margin = new Padding(2);
            this.firstTimeTextBox.Name = "firstTimeTextBox";
            this.firstTimeTextBox.ReadOnly = true;
            this.firstTimeTextBox.Size = new Size(65, 21);
            this.firstTimeTextBox.TabIndex = 8;
            // 
            // lastTimeTextBox
            // 
            this.lastTimeTextBox.Location = new Point(340, 196);
            this.lastTimeTextBox.Margin = new Padding(2);
            this.lastTimeTextBox.Name = "lastTimeTextBox";
            this.lastTimeTextBox.ReadOnly = true;
            this.lastTimeTextBox.Size = new Size(65, 21);
            this.lastTimeTextBox.TabIndex = 11;
            // 
            // fileFormatLabel
            // 
            this.fileFormatLabel.AutoSize = true;
            this.fileFormatLabel.Location = new Point(33, 388);
            this.fileFormatLabel.Name = "fileFormatLabel";
            this.fileFormatLabel.Size = new Size(69, 15);
            this.fileFormatLabel.TabIndex = 14;
            this.fileFormatLabel.Text = "File Format";
            // 
            // fileFormatComboBox
            // 
            this.fileFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fileFormatComboBox.FormattingEnabled = true;
            this.fileFormatComboBox.Location = new Point(141, 384);
            this.fileFormatComboBox.Name = "fileFormatComboBox";
            this.fileFormatComboBox.Size = new Size(250, 23);
            this.fileFormatComboBox.TabIndex = 15;
            this.fileFormatComboBox.SelectedIndexChanged += new EventHandler(this.fileFormatComboBox_SelectedIndexChanged);
            // 
            // audioFormatLabel
            // 
            this.audioFormatLabel.AutoSize = true;
            this.audioFormatLabel.Location = new Point(33, 417);
            this.audioFormatLabel.Name = "audioFormatLabel";
            this.audioFormatLabel.Size = new Size(80, 15);
            this.audioFormatLabel.TabIndex = 16;
            this.audioFormatLabel.Text = "Audio Format";
            // 
            // audioFormatComboBox
            // 
            this.audioFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.audioFormatComboBox.FormattingEnabled = true;
            this.audioFormatComboBox.Location = new Point(141, 413);
            this.audioFormatComboBox.Name = "audioFormatComboBox";
            this.audioFormatComboBox.Size = new Size(250, 23);
            this.audioFormatComboBox.TabIndex = 17;
            this.audioFormatComboBox.SelectedIndexChanged += new EventHandler(this.audioFormatComboBox_SelectedIndexChanged);
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.formatLabel.Location = new Point(8, 363);
            this.formatLabel.Margin = new Padding(2, 0, 2, 0);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new Size(100, 15);
            this.formatLabel.TabIndex = 13;
            this.formatLabel.Text = "保存するフォーマット";
            // 
            // SplitFile
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(438, 480);
            this.Controls.Add(this.formatLabel);
            this.Controls.Add(this.fileFormatLabel);
            this.Controls.Add(this.audioFormatLabel);
            this.Controls.Add(this.fileFormatComboBox);
            this.Controls.Add(this.lastTimeTextBox);
            this.Controls.Add(this.audioFormatComboBox);
            this.Controls.Add(this.firstTimeTextBox);
            this.Controls.Add(this.lastNameTextBox);
            this.Controls.Add(this.firstNameTextBox);
            this.Controls.Add(this.inputTimeTextBox);
            this.Controls.Add(this.inputNameTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.splitButton);
            this.Controls.Add(this.positionGroupBox);
            this.Controls.Add(this.lastLabel);
            this.Controls.Add(this.firstLabel);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.RecordingLabel);
            this.Controls.Add(this.inputLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.imagePictureBox);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.SplitFile_Load);
            ((ISupportInitialize) this.imagePictureBox).EndInit();
            this.positionGroupBox.ResumeLayout(false);
            this.positionGroupBox.PerformLayout();
            ((ISupportInitialize) this.positionTrackBar).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
