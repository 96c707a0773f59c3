/*
 * Presents a modal dialog where the user puts several dictations in order, previews each one, and
 * picks a name and output audio format for the joined file. The caller sets SelectedFolder first,
 * then DictationListData. That setter reverses the input into _reverseList, builds a password list
 * in step with it, fills the list view and totals the recording time. Load then builds the format
 * tables, which need the LP flag worked out by that setter. It derives a default output format
 * through SetSplitFormat and pushes it through the AudioFormat setter, which keeps both combo
 * boxes in step. Moving rows up or down swaps the list view rows, _reverseList and _passwordList
 * together. A successful Join click leaves the validated name in JoinFileName.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// The dialog is only meant to be shown after SelectedFolder and DictationListData have been
	/// assigned, in that order.
	/// </summary>
	public class JoinFiles : System.Windows.Forms.Form
	{
		/// <summary>
		/// The caller's list as passed in; only the DictationListData setter and
		/// ReverseDictationList read it, and all other code works on _reverseList.
		/// </summary>
		private List<DictationLib.DictationReference>	dictationList	= null;
		/// <summary>
		/// Holds the final validated file name once the Join click succeeds, and is exposed through
		/// JoinFileName; it stays null until then.
		/// </summary>
		private string									dest			= null;
		private PlayerLib.Player						player			= null;
		private FolderLib.FolderReference				folder			= null;
		/// <summary>
		/// The output format currently chosen. The AudioFormat setter and the audio combo handler
		/// both write it, and the Join click reads it to pick the extension.
		/// </summary>
		private OptionManagement.AudioFormat			_enumAudioFormat;
		/// <summary>
		/// Four tables, mapping display string to AudioFormat, for WAV, DS2-pro, DSS and WMA in
		/// that order; the order matches fileFormatComboBox, whose SelectedIndex indexes this list.
		/// </summary>
		private ArrayList                               _arrAudioFormatHashtables	= null;
		private Hashtable 								_hstWaveFormatAttribute = null;
		private	Hashtable								_hstDSSFormatAttribute = null;
		private Hashtable								_hstDSSProFormatAttribute = null;
		private	Hashtable								_hstWMAFormatAttribute = null;
		/// <summary>
		/// Four ordered lists of display strings, in the same order as _arrAudioFormatHashtables,
		/// that SetAttribute loads into audioFormatComboBox.
		/// </summary>
		private	ArrayList								_arrFormatKey = null;
		private	List<string>							_lstWAVString = null;
		private	List<string>							_lstDSSProString = null;
		private	List<string>							_lstDSSString = null;
		private List<string>							_lstWMAString = null;
		/// <summary>
		/// Maps a source file format to its quality table (dssproHash, dssHash or wmaHash), which
		/// SetSplitFormat uses to choose a default output format.
		/// </summary>
		private	Hashtable 								formatHash = new Hashtable();
		private Hashtable 								dssproHash = new Hashtable();
		private Hashtable 								dssHash = new Hashtable();
		private Hashtable 								wmaHash = new Hashtable();
		/// <summary>
		/// True only when every listed dictation is in LP mode; when false, the LP entries are left
		/// out of the format tables and lists built in Load.
		/// </summary>
		private bool									supportLP = false;
		/// <summary>
		/// Offset into wavList that SetSplitFormat works out from channel count and rate.
		/// </summary>
		private int										wavIndex = 0;
		private OptionManagement.AudioFormat			splitFormat;
		private Hashtable								_hstDSSQualityString = null;
		private Hashtable								_hstFileFormatString = null;
		/// <summary>
		/// Fourteen WAV formats: indices 0 to 6 are stereo and 7 to 13 are mono, each group ordered
		/// to match SetSplitFormat's rate bands.
		/// </summary>
		private	List<OptionManagement.AudioFormat>		wavList = new List<OptionManagement.AudioFormat>();
		private OptionManagement.UsrOtherSettings		usrOtherData = null;
		/// <summary>
		/// Index of the last single-selected row; CheckSelectStatus reselects it when the selection
		/// is lost.
		/// </summary>
		private int										ListIndex = 0;
		/// <summary>
		/// Eight known extensions: the first four line up with fileFormatComboBox indices and the
		/// last four are "$"-prefixed variants.
		/// </summary>
		private List<string>							_extensionList = null;
		/// <summary>
		/// The name the dialog itself last wrote into joinTextBox; joinTextBox_TextChanged compares
		/// against it to detect a manual edit.
		/// </summary>
		private string									_topFileName = null;
		/// <summary>
		/// Set once the user edits the name; from then on ChangeJoinFileName no longer overwrites
		/// the text box.
		/// </summary>
		private bool									_flgChangeName = false;
		/// <summary>
		/// Working order of the dictations, the reverse of the input with nulls dropped; row i of
		/// joinListView always corresponds to index i here.
		/// </summary>
		private List<DictationLib.DictationReference>   _reverseList = null;
		/// <summary>
		/// Password per entry of _reverseList, kept index-aligned with it through every swap; null
		/// means no password is known yet.
		/// </summary>
		private List<string>							_passwordList	= null;
		/// <summary>
		/// Extensions from the user's additional-format setting, each prefixed with "."; set to
		/// null when no user settings are available.
		/// </summary>
		private List<string>							_addedExtensionList = null;
		private PlayerLib.DeviceType deviceType;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox joinPictureBox;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ListView joinListView;
		private System.Windows.Forms.Button playButton;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Button upButton;
		private System.Windows.Forms.Button downButton;
		private System.Windows.Forms.Label outputLabel;
		private System.Windows.Forms.Label recordingLabel;
		private System.Windows.Forms.Label timeLabel;
		private System.Windows.Forms.TextBox joinTextBox;
		private System.Windows.Forms.Button joinButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ImageList buttonImageList;
		private System.Windows.Forms.ComboBox fileFormatComboBox;
		private System.Windows.Forms.Label fileFormatLabel;
		private System.Windows.Forms.Label audioFormatLabel;
		private System.Windows.Forms.ComboBox audioFormatComboBox;
		private System.Windows.Forms.Label formatLabel;

		/// <summary>
		/// InitializeComponent must run first because every later step sets up controls it creates;
		/// the player is created before InitPlayer applies the saved settings to it.
		/// </summary>
		public JoinFiles()
		{
            InitializeComponent();

            player = new PlayerLib.Player();
            usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
			_topFileName = "";
			_flgChangeName = false;
			_reverseList = new List<DictationLib.DictationReference>();
			_passwordList = new List<string>();
			InitResources();
			InitGUIDesign();
			InitTables();
			InitPlayer();
			// Position, state and open-finished events drive the play/stop button images and start
			// playback once a dictation has opened.
			player.UpdatePosition += new PlayerLib.NumericValueEventHandler(Player_EventUpdatePosition);
			player.UpdateState += new PlayerLib.UpdateStateEventHandler(Player_UpdateState);
			player.OpenProcessEnded += new EventHandler(Player_OpenProcessEnded);
			supportLP = false;
		}
		private void InitResources()
		{
			// The suffix text is appended to the output, file format and audio format labels.
			string formatType = GUIResourceLib.Glossary.GetString(3481);

			this.Text = GUIResourceLib.Glossary.GetString(2683);
			this.messageLabel.Text = GUIResourceLib.Glossary.GetString(2681);
			this.upButton.Text = GUIResourceLib.Glossary.GetStringTrimAccesskey(1213);
			this.downButton.Text = GUIResourceLib.Glossary.GetStringTrimAccesskey(1078);
			this.outputLabel.Text = GUIResourceLib.Glossary.GetString(3279) + formatType;
			this.recordingLabel.Text = GUIResourceLib.Glossary.GetString(1139);
			this.joinButton.Text = GUIResourceLib.Glossary.GetStringTrimAccesskey(1089);
			this.cancelButton.Text = GUIResourceLib.Glossary.GetString(1014);
			this.fileFormatLabel.Text = GUIResourceLib.Glossary.GetString(1175) + formatType;
			// The leading "&" turns the first character into the label's access key.
			this.audioFormatLabel.Text = "&" + GUIResourceLib.Glossary.GetString(1452) + formatType;
			this.formatLabel.Text = GUIResourceLib.Glossary.GetString(1326);
        }
        /// <summary>
        /// List columns, button images and format items
        /// 2013.05.01
        /// </summary>
        private void InitGUIDesign()
        {
            string _number = GUIResourceLib.Glossary.GetString(1131);
            string _fileName = GUIResourceLib.Glossary.GetString(1041);
            string _kind = GUIResourceLib.Glossary.GetString(2680);
            string _time = GUIResourceLib.Glossary.GetString(2685);
            string _author = GUIResourceLib.Glossary.GetString(1066);

            //ListView
            joinListView.Columns.Add(_number, 40);
            // Width -2 asks WinForms to size the last column to fit, so it takes up the remaining
            // width.
            joinListView.Columns.Add(_fileName, 185);
            joinListView.Columns.Add(_kind, 80);
            joinListView.Columns.Add(_time, 80);
            joinListView.Columns.Add(_author, -2);

            //Player Button
            buttonImageList.Images.Add(GUIResourceLib.Accessor.GetImage("play_btn"));
            buttonImageList.Images.Add(GUIResourceLib.Accessor.GetImage("Stop_btn"));
            buttonImageList.Images.Add(GUIResourceLib.Accessor.GetImage("Play_btn_Disable"));
            buttonImageList.Images.Add(GUIResourceLib.Accessor.GetImage("Stop_btn_Disable"));
			
			//Format ComboBox
			fileFormatComboBox.Items.Add(GUIResourceLib.Glossary.GetString(1171));
			fileFormatComboBox.Items.Add(GUIResourceLib.Glossary.GetString(1437));
			fileFormatComboBox.Items.Add(GUIResourceLib.Glossary.GetString(1032));
			fileFormatComboBox.Items.Add(GUIResourceLib.Glossary.GetString(1172));

			//initialize Button Status
			playButton.ImageIndex = 0;
			stopButton.ImageIndex = 1;
			stopButton.Enabled = false;
			joinPictureBox.Image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TB_Join_32");
		}
        /// <summary>
        /// Hash & List
        /// 2013.2.4
        /// </summary>
		private void InitTables()
		{
			// Only creates the containers and fills the tables that don't depend on supportLP; the
			// format-attribute tables and sort lists are filled in Load, once the dictation list
			// has set supportLP.
			_arrAudioFormatHashtables		= new ArrayList();
			_hstWaveFormatAttribute			= new Hashtable();
			_hstDSSFormatAttribute			= new Hashtable();
			_hstDSSProFormatAttribute		= new Hashtable();
			_hstWMAFormatAttribute			= new Hashtable();
			_arrFormatKey					= new ArrayList();
			_lstWAVString					= new List<string>();
			_lstDSSProString				= new List<string>();
			_lstDSSString					= new List<string>();
			_lstWMAString					= new List<string>();
			_hstDSSQualityString			= new Hashtable();
			_hstFileFormatString			= new Hashtable();
			_extensionList			= new List<string>();
			_addedExtensionList		= new List<string>();

			CreateFirstFormatTable();
			CreateQualityTable();
			CreateHashFileFormatString();
			CreateListExtension();
			CreateListAddedExtension();			
		}
        /// <summary>
        /// Player settings
        /// 2013.2.4
        /// </summary>
		private void InitPlayer()
		{
			// Applies the saved volume, speed, noise-cancel and tone to the player; speed is
			// stored as a percentage, so 150 becomes a filter value of 1.5.
			if (this.usrOtherData != null)
			{
				player.SpeakerVolume = (int)this.usrOtherData.uiVolume;
				player.SpeedFilterSetting = (double)this.usrOtherData.uiSpeed / 100.0;
				player.NoiseCancelSetting = (PlayerLib.NCParam)this.usrOtherData.uiNoiseCancellation;
				player.ToneControlSetting = (int)this.usrOtherData.uiTone;
			}
			else
			{
				// Without user settings, neutral defaults are used: volume 100, speed 1.0, and no
				// noise cancel or tone.
				Log.Output(Log.LogType.Error, "JoinFiles", "JoinFiles", "Other Settingオプションマネージャ情報が取得できませんでした。");
				
				player.SpeakerVolume = 100;
				player.SpeedFilterSetting = 1.0;
				player.NoiseCancelSetting = 0;
				player.ToneControlSetting = 0;
			}
		}
        /// <summary>
        /// Format type
        /// 2013.2.5
        /// </summary>
		private void CreateFormatAttributeHashtable()
		{
			// Fills the display-string-to-format tables for each file type, with LP entries only
			// when supportLP is true, then appends them in combo order; the ArrayList itself is
			// not cleared here, so the indices assume this runs once.
			_hstWaveFormatAttribute.Clear();
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1183),OptionManagement.AudioFormat.WAV_8LIN_MON);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1184),OptionManagement.AudioFormat.WAV_8LIN_STE);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1185),OptionManagement.AudioFormat.WAV_8ALAW_MON);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1188),OptionManagement.AudioFormat.WAV_16LIN_MON);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1189),OptionManagement.AudioFormat.WAV_16LIN_STE);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1190),OptionManagement.AudioFormat.WAV_16ALAW_MON);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1194),OptionManagement.AudioFormat.WAV_8ULAW_MON);
			_hstWaveFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1199),OptionManagement.AudioFormat.WAV_16ULAW_MON);

			_hstDSSFormatAttribute.Clear();
			if (supportLP)
			{
				_hstDSSFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1200), OptionManagement.AudioFormat.DSS_LP);
			}
			_hstDSSFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1201), OptionManagement.AudioFormat.DSS);
			
			_hstDSSProFormatAttribute.Clear();

			if (supportLP)
			{
				_hstDSSProFormatAttribute.Add(GUIResourceLib.Glossary.GetString(2983),OptionManagement.AudioFormat.DS2_LP);
			}

			_hstDSSProFormatAttribute.Add(GUIResourceLib.Glossary.GetString(2984),OptionManagement.AudioFormat.DS2_STYPE1);
			_hstDSSProFormatAttribute.Add(GUIResourceLib.Glossary.GetString(2985),OptionManagement.AudioFormat.DS2_STYPE2);

			_hstWMAFormatAttribute.Clear();
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1203),OptionManagement.AudioFormat.WMA_16000M);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1204),OptionManagement.AudioFormat.WMA_16000S);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1205),OptionManagement.AudioFormat.WMA_22050M);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1206),OptionManagement.AudioFormat.WMA_22050S);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1207),OptionManagement.AudioFormat.WMA_32000M);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1208),OptionManagement.AudioFormat.WMA_32000S);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1209),OptionManagement.AudioFormat.WMA_44100M);
			_hstWMAFormatAttribute.Add(GUIResourceLib.Glossary.GetString(1210),OptionManagement.AudioFormat.WMA_44100S);

			_arrAudioFormatHashtables.Add(_hstWaveFormatAttribute);
			_arrAudioFormatHashtables.Add(_hstDSSProFormatAttribute);
			_arrAudioFormatHashtables.Add(_hstDSSFormatAttribute);
			_arrAudioFormatHashtables.Add(_hstWMAFormatAttribute);
		}
        /// <summary>
        /// Format Type List
        /// 2013.2.5
        /// </summary>
		private void CreateSortStringList()
		{
			// Sets the order in which audioFormatComboBox lists each file type's choices; every
			// string here must also be a key in the matching attribute table, or picking it leaves
			// _enumAudioFormat unchanged.
			_lstWAVString.Clear();
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1183));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1185));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1188));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1190));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1184));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1189));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1194));
			_lstWAVString.Add(GUIResourceLib.Glossary.GetString(1199));

			_lstDSSString.Clear();
			_lstDSSString.Add(GUIResourceLib.Glossary.GetString(1201));
			if (supportLP)
			{
				_lstDSSString.Add(GUIResourceLib.Glossary.GetString(1200));
			}

			_lstDSSProString.Clear();
			_lstDSSProString.Add(GUIResourceLib.Glossary.GetString(2985));
			_lstDSSProString.Add(GUIResourceLib.Glossary.GetString(2984));
			if (supportLP)
			{
				_lstDSSProString.Add(GUIResourceLib.Glossary.GetString(2983));
			}

			_lstWMAString.Clear();
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1210));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1209));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1208));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1207));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1206));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1205));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1204));
			_lstWMAString.Add(GUIResourceLib.Glossary.GetString(1203));

			// Appended in the same WAV, DS2-pro, DSS, WMA order as _arrAudioFormatHashtables,
			// without clearing, so this also assumes a single call.
			_arrFormatKey.Add(_lstWAVString);
			_arrFormatKey.Add(_lstDSSProString);
			_arrFormatKey.Add(_lstDSSString);
			_arrFormatKey.Add(_lstWMAString);
		}
        /// <summary>
        /// Quality Hash
        /// 2013.2.5
        /// </summary>
		private void CreateQualityTable()
		{
			// Quality label added after the file type in the list's kind column; several qualities
			// share one label.
			_hstDSSQualityString.Clear();
			_hstDSSQualityString.Add(DssFormat.DssQuality.DssQualityL1       ,GUIResourceLib.Glossary.GetString(1068));
			_hstDSSQualityString.Add(DssFormat.DssQuality.DssQualityL2       ,GUIResourceLib.Glossary.GetString(1068));
			_hstDSSQualityString.Add(DssFormat.DssQuality.DssQualityHQ1      ,GUIResourceLib.Glossary.GetString(1137));
			_hstDSSQualityString.Add(DssFormat.DssQuality.DssQualityHQ2      ,GUIResourceLib.Glossary.GetString(1137));
			_hstDSSQualityString.Add(DssFormat.DssQuality.DssQualityStd      ,GUIResourceLib.Glossary.GetString(1154));
			_hstDSSQualityString.Add(DssFormat.DssQuality.DssQualityMono     ,GUIResourceLib.Glossary.GetString(1154));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_16LIN_M,GUIResourceLib.Glossary.GetString(1060));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_WMA_LP ,GUIResourceLib.Glossary.GetString(1068));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_WMA_M  ,GUIResourceLib.Glossary.GetString(1705));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_WMA_S  ,GUIResourceLib.Glossary.GetString(2981));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_WMA_DS2,GUIResourceLib.Glossary.GetString(1154));			 
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_WMA_L  ,GUIResourceLib.Glossary.GetString(1704));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_WMA_HQ,GUIResourceLib.Glossary.GetString(1706));
			_hstDSSQualityString.Add(DssFormat.DssQuality.AudioFormat_8ALAW_M,GUIResourceLib.Glossary.GetString(2391));
		}
        /// <summary>
        /// File Format Hash
        /// 2013.2.5
        /// </summary>
		private void CreateHashFileFormatString()
		{
			// Label for each source file format in the kind column; the three WMA variants share
			// one label.
			_hstFileFormatString.Clear();
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_WAV,GUIResourceLib.Glossary.GetString(1171));
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_DSP,GUIResourceLib.Glossary.GetString(1437));
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_DS2,GUIResourceLib.Glossary.GetString(1032));
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_WMA,GUIResourceLib.Glossary.GetString(1172));
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_WMA_HQ,GUIResourceLib.Glossary.GetString(1172));
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_WMA_HS,GUIResourceLib.Glossary.GetString(1172));
			_hstFileFormatString.Add(DssFormat.DssFileFormat.FileFormat_WMA_DSS,GUIResourceLib.Glossary.GetString(2988));
		}
        /// <summary>
        /// First Format Hash
        /// 2013.2.8
        /// </summary>
		private void CreateFirstFormatTable()
		{
			// For each source format, maps a quality to the default output format. A string key
			// beginning with "OUTCONDITION" is the fallback SetSplitFormat uses when the quality
			// is not listed.
			dssproHash.Clear();
			dssproHash.Add(DssFormat.DssQuality.DssQualityL1      ,OptionManagement.AudioFormat.DS2_LP);
			dssproHash.Add(DssFormat.DssQuality.DssQualityL2      ,OptionManagement.AudioFormat.DS2_LP);
			dssproHash.Add(DssFormat.DssQuality.DssQualityStd     ,OptionManagement.AudioFormat.DS2_STYPE1);
			dssproHash.Add(DssFormat.DssQuality.DssQualityMono    ,OptionManagement.AudioFormat.DS2_STYPE1);
			dssproHash.Add(DssFormat.DssQuality.DssQualityHQ1     ,OptionManagement.AudioFormat.DS2_STYPE2);
			dssproHash.Add(DssFormat.DssQuality.DssQualityHQ2     ,OptionManagement.AudioFormat.DS2_STYPE2);
			dssproHash.Add("OUTCONDITION" , OptionManagement.AudioFormat.DS2_STYPE2);

			dssHash.Clear();
			dssHash.Add(DssFormat.DssQuality.DssQualityL1      ,OptionManagement.AudioFormat.DSS_LP);
			dssHash.Add(DssFormat.DssQuality.DssQualityL2      ,OptionManagement.AudioFormat.DSS_LP);
			dssHash.Add(DssFormat.DssQuality.DssQualityStd     ,OptionManagement.AudioFormat.DSS);
			dssHash.Add(DssFormat.DssQuality.DssQualityMono    ,OptionManagement.AudioFormat.DSS);
			dssHash.Add("OUTCONDITION" , OptionManagement.AudioFormat.DSS);

			wmaHash.Clear();
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_WMA_LP ,OptionManagement.AudioFormat.WMA_16000M);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_WMA_DS2,OptionManagement.AudioFormat.WMA_16000S);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_16LIN_M,OptionManagement.AudioFormat.WMA_22050M);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_8ALAW_M,OptionManagement.AudioFormat.WMA_22050S);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_WMA_S ,OptionManagement.AudioFormat.WMA_32000M);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_WMA_L ,OptionManagement.AudioFormat.WMA_32000S);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_WMA_M ,OptionManagement.AudioFormat.WMA_44100M);
			wmaHash.Add(DssFormat.DssQuality.AudioFormat_WMA_HQ,OptionManagement.AudioFormat.WMA_44100S);

			// WMA fallbacks are keyed by channel count: "OUTCONDITION1" (mono) gives WMA_22050S,
			// "OUTCONDITION2" gives WMA_44100S, and plain "OUTCONDITION" gives WMA_44100S for any
			// other count.
			wmaHash.Add("OUTCONDITION" , OptionManagement.AudioFormat.WMA_44100S);
			wmaHash.Add("OUTCONDITION1" , OptionManagement.AudioFormat.WMA_22050S);
			wmaHash.Add("OUTCONDITION2" , OptionManagement.AudioFormat.WMA_44100S);

			formatHash.Clear();
			formatHash.Add(DssFormat.DssFileFormat.FileFormat_DSP,dssproHash);
			formatHash.Add(DssFormat.DssFileFormat.FileFormat_DS2,dssHash);
			formatHash.Add(DssFormat.DssFileFormat.FileFormat_WMA_HS,wmaHash);
			formatHash.Add(DssFormat.DssFileFormat.FileFormat_WMA_HQ,wmaHash);
			formatHash.Add(DssFormat.DssFileFormat.FileFormat_WMA,wmaHash);

			// Indices 0 to 6 are stereo and 7 to 13 mono, each ordered from the lowest rate band
			// (up to 8000) to the highest (above 32000), as SetSplitFormat expects.
			wavList.Add(OptionManagement.AudioFormat.WAV_ADPCM_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_16ULAW_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_8ULAW_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_16ALAW_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_8ALAW_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_16LIN_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_8LIN_STE);
			wavList.Add(OptionManagement.AudioFormat.WAV_16ULAW_MON);
			wavList.Add(OptionManagement.AudioFormat.WAV_ADPCM_MON);
			wavList.Add(OptionManagement.AudioFormat.WAV_8ULAW_MON);
			wavList.Add(OptionManagement.AudioFormat.WAV_16ALAW_MON);
			wavList.Add(OptionManagement.AudioFormat.WAV_8ALAW_MON);
			wavList.Add(OptionManagement.AudioFormat.WAV_16LIN_MON);
			wavList.Add(OptionManagement.AudioFormat.WAV_8LIN_MON);
		}
        /// <summary>
        /// File Format List
        /// 2013.2.8
        /// </summary>
		private void CreateListExtension()
		{
			// The full list is also passed to GetSelectedExtensionCombinedFileName as the set of
			// extensions it treats as known.
			_extensionList.Clear();
			_extensionList.Add("." + GUIResourceLib.Glossary.GetString(1171));
			_extensionList.Add("." + GUIResourceLib.Glossary.GetString(2597));
			_extensionList.Add("." + GUIResourceLib.Glossary.GetString(1032));
			_extensionList.Add("." + GUIResourceLib.Glossary.GetString(1172));
			_extensionList.Add(".$" + GUIResourceLib.Glossary.GetString(1171));
			_extensionList.Add(".$" + GUIResourceLib.Glossary.GetString(2597));
			_extensionList.Add(".$" + GUIResourceLib.Glossary.GetString(1032));
			_extensionList.Add(".$" + GUIResourceLib.Glossary.GetString(1172));
		}
        /// <summary>
        /// Additional File Format List
        /// 2013.2.8
        /// </summary>
		private void CreateListAddedExtension()
		{
			// Splits the ';'-separated setting and keeps the non-empty entries not found in
			// _extensionList; for example "abc;;XYZ" yields ".abc" and ".XYZ".
			_addedExtensionList.Clear();
			if (this.usrOtherData == null)
			{
				this._addedExtensionList = null;
				return;
			}
			string[] addedExtension = new string[this.usrOtherData.strAdditionalFormat.Length];
			string[] strarr = this.usrOtherData.strAdditionalFormat.Split(new Char [] {';'});
			foreach (string ext in strarr)
			{
				if (!_extensionList.Contains(ext))
				{
					if( ext != null && ext != "" ){
						_addedExtensionList.Add("." + ext);
					}
				}
			}
		}
        /// <summary>
        /// File Format Remove
        /// 2013.06.18
        /// </summary>
		private string RemoveAddedFormat(string fileName)
		{
			// Strips the last extension when it matches an added extension. The file's extension
			// is upper-cased before the comparison while list entries are compared as stored, so
			// "memo.ABC" loses ".ABC" only when ".ABC" is stored in upper case.
			if (fileName == null || fileName == "")
			{
				return fileName;
			}
			if (this._addedExtensionList == null)
			{
				return fileName;
			}
			int index = 0;
			string extension = System.IO.Path.GetExtension(fileName).ToUpper();
			string removedName = fileName;
			foreach (string ext in this._addedExtensionList)
			{
				if (!_extensionList.Contains(ext) && extension == ext)
				{
					index = fileName.LastIndexOf(".");
					removedName = fileName.Remove(index);
				}
			}
			return removedName;
		}
        /// <summary>
        /// DictaionReference Set/Get
        /// 2013.2.8
        /// </summary>
		public List<DictationLib.DictationReference> DictationListData
		{
			// The getter returns the user's current order. The setter does nothing for null or
			// fewer than two items; otherwise it fills _reverseList, _passwordList, the list view,
			// supportLP and the total time. It reads folder, so SelectedFolder must be assigned
			// first.
			get{ return this._reverseList; }
			set
			{
				this.dictationList = value;
				if (this.dictationList == null || this.dictationList.Count < 2)
				{
					return;
				}
				int cumulativeTime = 0;
				int listNumber = 0;
				DssFormat.DssQualityDetail qualityDetail = dictationList[0].QualityDetail;
				_passwordList.Clear();
				ReverseDictationList();
				bool flgSupportLP = true;
				foreach (DictationLib.DictationReference dictation in _reverseList)
				{
					if (dictation != null)
					{
						// A single dictation that isn't in LP mode clears the flag for the whole
						// join.
						if (!CommonMethods.IsLPMode(dictation))
						{
							flgSupportLP = false;
						}
						AddJoinListView(dictation, listNumber);
						// Every entry receives the selected folder's password, or null when the
						// folder has none.
						if (folder.Password != null)
						{
							_passwordList.Add(folder.Password.PasswordIs);
						}
						else
						{
							_passwordList.Add(null);
						}
						// Recording times are in milliseconds, as ConvertTime expects.
						cumulativeTime += dictation.RecordingTime ;
						++listNumber;
					}
				}
				// If every entry was null nothing was listed, so LP support is switched off.
				if (listNumber == 0)
				{
					flgSupportLP = false;
				}
				this.supportLP = flgSupportLP;
				timeLabel.Text = this.ConvertTime(cumulativeTime);
			}
		}
        /// <summary>
        /// Dictation List Reverse
        /// 2013.2.8
        /// </summary>
		private void ReverseDictationList()
		{
			// Walks the input from last to first, so the last input item becomes row 0; null
			// entries are skipped so list rows and _reverseList indices stay aligned.
			int i = 0;
			i = dictationList.Count - 1;
			for (; i >= 0; i--)
			{
				if (dictationList[i] != null)
				{
					_reverseList.Add(dictationList[i]);
				}
			}
		}
        /// <summary>
        /// Join List View
        /// 2013.2.8
        /// </summary>
		private void AddJoinListView(DictationLib.DictationReference dictation, int listNumber)
		{
			// Row numbers are four digits, so listNumber 0 shows "0001". Items[listNumber]
			// addresses the row just added, which relies on rows being added in sequence starting
			// from an empty list.
			string fileFormat = "";

			joinListView.Items.Add(String.Format("{0:D4}", listNumber + 1));
			joinListView.Items[listNumber].SubItems.Add(dictation.FileName);
			// Uses the known label for the file format, or else the upper-cased extension taken
			// from the path.
			if(this._hstFileFormatString.Contains((DssFormat.DssFileFormat) dictation.FileFormat)){
				fileFormat = (string) this._hstFileFormatString[(DssFormat.DssFileFormat) dictation.FileFormat];
			}else{
				fileFormat = GeneralDataGridView.GetFileFormatString(dictation.FilePath).ToUpper();
			}

			if (this._hstDSSQualityString.Contains(dictation.QualityDetail.Quality)){
				fileFormat = fileFormat + " " + (String) this._hstDSSQualityString[dictation.QualityDetail.Quality].ToString();
			}
			joinListView.Items[listNumber].SubItems.Add(fileFormat);
			joinListView.Items[listNumber].SubItems.Add(this.ConvertTime(dictation.RecordingTime));
			joinListView.Items[listNumber].SubItems.Add(dictation.AuthorID);
		}

        /// <summary>
        /// Joined file name
        /// 2013.2.8
        /// </summary>
		public string JoinFileName
		{
			// Null until a Join click passes every name check.
			get{ return this.dest;}
		}
        /// <summary>
        /// File Format
        /// 2013.2.8
        /// </summary>
		public int FileFormat
		{
			// The chosen file-type index, 0 to 3, or -1 when nothing is selected.
			get{ return this.fileFormatComboBox.SelectedIndex;}
		}
        /// <summary>
        /// Target folder
        /// 2013.2.8
        /// </summary>
		public FolderLib.FolderReference SelectedFolder
		{
			set
			{
				folder = value;
				if (this.folder == null)
				{
					return;
				}
			}
		}
        /// <summary>
        /// Audio Format Set/Get
        /// 2013.2.8
        /// </summary>
		public OptionManagement.AudioFormat AudioFormat
		{
			// Looks for the first table that contains the value and selects that file type. This
			// fires SetAttribute, which reloads the audio combo, and only then is the matching
			// display string selected. If no table holds the value, the field changes but both
			// combos are left as they were.
			get{ return this._enumAudioFormat;}
			set
			{
				Console.WriteLine("Start AudioFormat");

				this._enumAudioFormat = value;

				int i = 0;
				foreach (Hashtable hash in this._arrAudioFormatHashtables)
				{
					if (hash.ContainsValue(this._enumAudioFormat))
					{
						this.fileFormatComboBox.SelectedIndex = i;
						foreach (DictionaryEntry entry in hash)
						{
							if ((OptionManagement.AudioFormat) entry.Value == value)
							{
								this.audioFormatComboBox.SelectedItem = entry.Key;
								break;
							}
						}
						break;
					}
					i++;
				}
			}
		}
		/// <summary>
		///  Devie Type
		/// </summary>
		public PlayerLib.DeviceType DeviceType
		{
			set
			{
				this.deviceType = value;
				// Switches the speaker only when the player reports that a switch is possible and
				// its current device differs.
				if (this.player.IsExecuteChangeSpeakerDevice() && (this.player.SpeakerDeviceType != deviceType))
				{
					Log.Output(Log.LogType.Info, "JoinFiles", "JoinFiles", "Mainと同じスピーカー設定に切り替える");
					player.ChangeSpeakerDevice(this.deviceType);
				}
			}
		}
        /// <summary>
        /// LP File Checking
        /// 2013.2.8
        /// </summary>
		private bool CheckContainLPFile(List<DictationLib.DictationReference> dictationList)
		{
			// Returns true at the first LP dictation found; null entries are skipped.
			foreach (DictationLib.DictationReference dictation in dictationList)
			{
				if (dictation != null)
				{
					if (DistinctionLPFile(dictation))
					{
						return true;
					}
				}
			}
			return false;
		}
        /// <summary>
        /// LP File Check
        /// 2013.2.8
        /// </summary>
		private bool DistinctionLPFile(DictationLib.DictationReference dictation)
		{
			// A file counts as LP here only when it is a DSP or DS2 file with L1 or L2 quality, a
			// test separate from CommonMethods.IsLPMode used in the list setter.
			if (dictation.FileFormat == DssFormat.DssFileFormat.FileFormat_DSP || 
				dictation.FileFormat == DssFormat.DssFileFormat.FileFormat_DS2)
			{
				if (dictation.QualityDetail.Quality == DssFormat.DssQuality.DssQualityL1 ||
					dictation.QualityDetail.Quality == DssFormat.DssQuality.DssQualityL2)
				{
					return true;
				}
			}
			return false;
		}
        /// <summary>
        /// Time Converting
        /// 2013.2.8
        /// </summary>
		private string ConvertTime(int nTime)
		{
			// Converts milliseconds to hh:mm:ss, dropping any fraction: 3,723,500 ms is 3723 s,
			// which gives 1 h, 2 min, 3 s, shown as "01:02:03". Values of 100 hours (360,000,000
			// ms) or more show "00:00:00".
			if (nTime >= 360 * 1000 * 1000)
			{
				return "00:00:00";
			}
			int i = 0, j = 0, k = 0;
			nTime = nTime / 1000;
			i = nTime / 3600;
			j = (nTime - i * 3600) / 60;
			k = nTime - i * 3600 - j * 60;
			return String.Format("{0:00}:{1:00}:{2:00}", i, j, k);
		}

        /// <summary>
        /// Renumber the list
        /// 2013.2.8
        /// </summary>
        public void SetPriority()
        {
            // Rewrites the number column from the current row order, since moved rows still carry
            // their old numbers.
            int index = 0;
            int itemNumber = 0;
            foreach (ListViewItem item in joinListView.Items)
            {
                itemNumber = index + 1;
                joinListView.Items[index].SubItems[0].Text = String.Format("{0:D4}", itemNumber);
                index++;
            }
        }
		public void PlayOpen(int openIndex)
		{
			// For an encrypted file with no stored password, asks for the default decrypt password
			// and caches it so later opens reuse it.
			if (this._reverseList[openIndex] != null)
			{
				if(this._reverseList[openIndex].IsEncrypted){
					if(string.IsNullOrEmpty(_passwordList[openIndex])){
						string password = null;
						FileOperationLib.FileOperation.Instance.GetDefaultDecryptPassword(_reverseList[openIndex],out password);
						_passwordList[openIndex] = password;
					}
				}
			}
			// Opening ends in Player_OpenProcessEnded, which either plays the file or asks for a
			// password.
			player.OpenDictation(this._reverseList[openIndex], _passwordList[openIndex], PlayerLib.OpenMode.NONSTOP);
		}
	  public void ExchangeItems(int move)
	  {
	    // move is -1 or +1; the callers make sure a row is selected and that its neighbour exists.
	    int selectedIndex = joinListView.SelectedItems[0].Index;
	    DictationLib.DictationReference tmpDictation = null;
	    string tmpPassword = null;
	    joinListView.BeginUpdate();
	    // Clones are assigned so that neither slot receives an item object that is still in the
	    // list at the other index.
	    ListViewItem toUpItem = (ListViewItem)joinListView.Items[selectedIndex].Clone();
	    ListViewItem toDownItem = (ListViewItem)joinListView.Items[selectedIndex + move].Clone();
	    joinListView.Items[selectedIndex + move] = toUpItem;
	    joinListView.Items[selectedIndex] = toDownItem;
	    // Renumbering runs before the moved row is reselected, so the number column matches the
	    // new order.
	    SetPriority();
	    joinListView.Select();
	    joinListView.Focus();
	    joinListView.Items[selectedIndex + move].Selected = true;
	    joinListView.Items[selectedIndex + move].Focused = true;
	    // The dictation and password lists are swapped in the same way, keeping index i aligned
	    // with row i.
	    tmpDictation = _reverseList[selectedIndex];
	    _reverseList[selectedIndex] = _reverseList[selectedIndex + move];
	    _reverseList[selectedIndex + move] = tmpDictation;
	    tmpPassword = _passwordList[selectedIndex];
	    _passwordList[selectedIndex] = _passwordList[selectedIndex + move];
	    _passwordList[selectedIndex + move] = tmpPassword;
	    joinListView.EndUpdate();
	    ChangeUpButtonStatus();
	    ChangeDownButtonStatus();
	  }

	  #region Settings
        /// <summary>
        /// Process Setting
        /// 2013.2.8
        /// </summary>
		private void SetAttribute(int intIndex)
		{
			// Reloads the audio combo with the display strings for the chosen file type and
			// selects the first one, which fires audioFormatComboBox_SelectedIndexChanged and
			// updates _enumAudioFormat.
			if (intIndex < 0 && intIndex >= 4)
			{
				return;
			}

			audioFormatComboBox.BeginUpdate();
			this.audioFormatComboBox.Items.Clear();
			foreach (string formatString in (List<string>) this._arrFormatKey[intIndex])
			{
				this.audioFormatComboBox.Items.Add(formatString);
			}
			this.audioFormatComboBox.SelectedIndex = 0;
			audioFormatComboBox.EndUpdate();
		}
        /// <summary>
        /// Output format for a dictation
        /// 2013.2.8
        /// </summary>
		private OptionManagement.AudioFormat SetSplitFormat(DictationLib.DictationReference dictation)
		{
			// Picks the default output format for one source dictation and also stores it in
			// splitFormat. A listed quality is used directly. Otherwise the "OUTCONDITION"
			// fallback is used, with the channel count appended only for WMA: WMA with 2 channels
			// gives "OUTCONDITION2" (WMA_44100S), and with 3 channels plain "OUTCONDITION".
			string channel = "OUTCONDITION";
			string ch;
			DssFormat.DssQualityDetail qualityDetail = dictation.QualityDetail;
			ch = qualityDetail.Channels.ToString();

			if (this.formatHash.Contains(dictation.FileFormat))
			{
				Hashtable hashtable = (Hashtable) this.formatHash[dictation.FileFormat];
				if (hashtable.Contains(dictation.QualityDetail.Quality))
				{
					this.splitFormat = (OptionManagement.AudioFormat) hashtable[dictation.QualityDetail.Quality];
				}
				else
				{
					if (dictation.QualityDetail.Channels != 1 && dictation.QualityDetail.Channels != 2)
					{
						ch = "";
					}
					if(dictation.FileFormat == DssFormat.DssFileFormat.FileFormat_WMA ||
						dictation.FileFormat == DssFormat.DssFileFormat.FileFormat_WMA_HQ ||
						dictation.FileFormat == DssFormat.DssFileFormat.FileFormat_WMA_HS){
						channel += ch;
					}
					this.splitFormat = (OptionManagement.AudioFormat) hashtable[channel];
				}
			}
			else if (dictation.FileFormat == DssFormat.DssFileFormat.FileFormat_WAV)
			{
				// WAV: mono starts at index 7 and stereo at 0, then the rate band adds 0 to 6. For
				// example, stereo at 16000 gives 3 (WAV_16ALAW_STE), and mono at 44100 gives 13
				// (WAV_8LIN_MON).
				this.wavIndex = 0;
				if (dictation.QualityDetail.Channels == 1)
				{
					this.wavIndex = 7;
				}
				if (dictation.QualityDetail.BitsPerSec <= 8000)
				{
					// Rates up to 8000 use offset 0.
				}
				else if (dictation.QualityDetail.BitsPerSec > 8000 && dictation.QualityDetail.BitsPerSec <= 11025)
				{
					this.wavIndex++;
				}
				else if (dictation.QualityDetail.BitsPerSec <= 12000)
				{
					this.wavIndex += 2;
				}
				else if (dictation.QualityDetail.BitsPerSec <= 16000)
				{
					this.wavIndex += 3;
				}
				else if (dictation.QualityDetail.BitsPerSec <= 22050)
				{
					this.wavIndex += 4;
				}
				else if (dictation.QualityDetail.BitsPerSec <= 32000)
				{
					this.wavIndex += 5;
				}
				else
				{
					this.wavIndex += 6;
				}
				this.splitFormat = this.wavList[this.wavIndex];
			}
			else
			{
				// Any source format with no table and not WAV falls back to this WAV format.
				this.splitFormat = OptionManagement.AudioFormat.WAV_8LIN_MON;
			}
			return this.splitFormat;
		}
        /// <summary>
        /// Sets the joined file name
        /// 2013.06.07
        /// </summary>
		private void SetJoinFileName(DictationLib.DictationReference dictation)
		{
			// Stores the generated join name in dest and shows it in the text box with any added
			// extension removed.
			string dicFileName = "";
			UtilityLib.FilenameGenerater.GetJoinName(out this.dest, dictation.FileName);
			dicFileName = RemoveAddedFormat(this.dest);
			this._topFileName = dicFileName;
			this.joinTextBox.Text = this._topFileName;
		}
        /// <summary>
        /// Joined file name from the first list item
        /// 2013.2.8
        /// </summary>
		private void ChangeJoinFileName()
		{
			// Rebuilds the default name from the first row's file name with the current file
			// type's extension, unless the user has already edited the name. It needs a selected
			// file type, which Load ensures before it selects a row.
			if (this._flgChangeName)
			{
				return;
			}
			string dicFileName = "";
			string firstDicFileName = "";
			dicFileName = this.joinListView.Items[0].SubItems[1].Text;
			UtilityLib.FilenameGenerater.GetJoinName(out firstDicFileName, dicFileName);
			firstDicFileName = RemoveAddedFormat(firstDicFileName);
			firstDicFileName = CommonMethods.GetSelectedExtensionCombinedFileName(firstDicFileName, this._extensionList[this.fileFormatComboBox.SelectedIndex], this._extensionList);
			this._topFileName = firstDicFileName;
			this.joinTextBox.Text = firstDicFileName;
		}
        /// <summary>
        /// Decription
        /// 2013.2.8
        /// </summary>
		private void DecryptDictation()
		{
			// Runs when opening reports that a password is needed. OK stores the typed password
			// for that row and decrypts; cancelling closes the dictation instead.
			int intIndex = this.joinListView.SelectedIndices[0];
			CommonGUILib.DecryptDialog decryptDialog = new CommonGUILib.DecryptDialog();
            decryptDialog.StartPosition = FormStartPosition.CenterParent;
			decryptDialog.FileName = this._reverseList[intIndex].FileName;
			if (decryptDialog.ShowDialog() == DialogResult.OK)
			{
				this._passwordList[intIndex] = decryptDialog.inputPassword;
				player.Decrypt(this._passwordList[intIndex]);
			}
			else
			{
				decryptDialog.Close();
				player.CloseDictation();
			}
		}

        #endregion
        #region Status
        /// <summary>
        /// Selects the last list item when none is selected
        /// 2013.2.5
        /// </summary>
		private bool CheckSelectStatus()
		{
			// Returns true when nothing was selected and the remembered row has just been
			// reselected; callers then return without acting on that click.
			if (this.joinListView.SelectedItems.Count == 0)
			{
				this.joinListView.Items[this.ListIndex].Selected = true;
				return true;
			}
			return false;
		}
        /// <summary>
        /// Check Play
        /// 2013.2.5
        /// </summary>
		private bool CheckPlayStatus()
		{
			bool flgPlay = false;
			if (this.player.State == PlayerLib.PlayerState.PLAY)
			{
				flgPlay = true;
			}
			return flgPlay;
		}
        /// <summary>
        /// Check Stop
        /// 2013.2.5
        /// </summary>
		private bool CheckStopStatus()
		{
			bool flgStop = false;
			if (this.player.State == PlayerLib.PlayerState.STOP)
			{
				flgStop = true;
			}
			return flgStop;
		}
        /// <summary>
        /// List Item position check
        /// 2013.2.5
        /// </summary>
		private bool CheckSelectPositionUpper()
		{
			// False when the selected row is the first, so it cannot move up.
			bool flgStatus = true;
			if (this.joinListView.SelectedIndices[0] == 0)
			{
				flgStatus = false;
			}
			return flgStatus;
		}
        /// <summary>
        /// List Item position check
        /// 2013.2.5
        /// </summary>
		private bool CheckSelectPositionLower()
		{
			// False when the selected row is the last, so it cannot move down.
			bool flgStatus = true;
			if (this.joinListView.SelectedIndices[0] == (this.joinListView.Items.Count - 1))
			{
				flgStatus = false;
			}
			return flgStatus;
		}
		private void ChangePlayButtonStatus()
		{
			bool flgStatus = false;

			// Starts from the disabled image and switches to the enabled one only when the player
			// is stopped or empty.
			this.playButton.ImageIndex = 2;

			if (player.State == PlayerLib.PlayerState.STOP || 
			    player.State == PlayerLib.PlayerState.EMPTY)
			{
				flgStatus = true;
				this.playButton.ImageIndex = 0;
			}

			this.playButton.Enabled = flgStatus;
		}
		private void ChangeStopButtonStatus()
		{
			bool flgStatus = false;

			// The stop button is enabled, with its active image, only while playing.
			this.stopButton.ImageIndex = 3;

			if (player.State == PlayerLib.PlayerState.PLAY)
			{
				flgStatus = true;
				this.stopButton.ImageIndex = 1;
			}

			this.stopButton.Enabled = flgStatus;
		}
        /// <summary>
        /// List Item position check
        /// 2013.2.5
        /// </summary>
		private void ChangeUpButtonStatus()
		{
			this.upButton.Enabled = this.CheckSelectPositionUpper();
		}
        /// <summary>
        /// List Item position check
        /// 2013.2.5
        /// </summary>
		private void ChangeDownButtonStatus()
		{
			this.downButton.Enabled = this.CheckSelectPositionLower();
		}
		private void ChangeJoinButtonStatus()
		{
			// The Join button is enabled only while the name passes
			// CommonMethods.LengthCheckTextBox.
			this.joinButton.Enabled = CommonMethods.LengthCheckTextBox(this.joinTextBox);
		}
        #endregion
        #region Event handlers
        /// <summary>
        /// MouseCloick
        /// 2013.2.5
        /// </summary>
		private void joinListView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clicks and key presses can change the selected row, so the move buttons are
			// re-evaluated.
			this.ChangeUpButtonStatus();
			this.ChangeDownButtonStatus();
		}
        /// <summary>
        /// Key Up In ListView
        /// 2013.2.5
        /// </summary>
		private void joinListView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.ChangeUpButtonStatus();
			this.ChangeDownButtonStatus();
		}
        /// <summary>
        /// PlayButton Click
        /// 2013.2.8
        /// </summary>
		private void playButton_Click(object sender, System.EventArgs e)
		{
			// Closes any open dictation first, then opens the selected row; playback itself starts
			// in Player_OpenProcessEnded.
			if (this.CheckSelectStatus())
			{
				return;
			}
			if (this.player.State != PlayerLib.PlayerState.EMPTY)
			{
				this.player.CloseDictation();
			}
			if (this.player.State == PlayerLib.PlayerState.STOP || 
			    this.player.State == PlayerLib.PlayerState.EMPTY ||
                this.player.State == PlayerLib.PlayerState.FF)
			{
				this.PlayOpen(this.joinListView.SelectedIndices[0]);
			}
		}
        /// <summary>
        /// StopButton Click
        /// 2013.2.8
        /// </summary>
		private void stopButton_Click(object sender, System.EventArgs e)
		{
			// Stopping is only requested while playing.
			if (this.player.State == PlayerLib.PlayerState.PLAY)
			{
				this.player.Stop();
			}
		}
        /// <summary>
        /// JoinButon Click
        /// 2013.2.8
        /// </summary>
		private void joinButton_Click(object sender, System.EventArgs e)
		{
			// The extension comes from the chosen audio format, not from the typed name. The
			// length is checked both before and after SetFinishedFileName, because that call can
			// change the name through ref. Setting DialogResult to None cancels the OK set on the
			// button, so the dialog stays open.
			string ext = PlayerLib.AudioUtilities.GetAudioFormatExtension(this._enumAudioFormat);
			string filename = CommonMethods.GetSelectedExtensionCombinedFileName(this.joinTextBox.Text, ext, this._extensionList);
			if (UtilityLib.NameAndPathCheck.IsFileNameTooLong(this.folder.TargetPath.PathIs + @"\" + filename))
			{
				CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.FILE_PATH_TOO_LONGER);
				this.DialogResult = DialogResult.None;
				return;
			}
			filename = UtilityLib.NameAndPathCheck.RemoveSpace(filename);
			if (!UtilityLib.NameAndPathCheck.IsValidName(filename, true, true))
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			if (!UtilityLib.NameAndPathCheck.SetFinishedFileName(this.folder, ref filename, UtilDataManager.GetInstance().ConfigureGeneral, true))
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			if (UtilityLib.NameAndPathCheck.IsFileNameTooLong(this.folder.TargetPath.PathIs + @"\" + filename))
			{
				CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.FILE_PATH_TOO_LONGER);
				this.DialogResult = DialogResult.None;
				return;
			}
			// On success the final name is kept for JoinFileName and the player is released.
			this.DialogResult = DialogResult.OK;
			this.dest = filename;
			player.Dispose();
		}
        /// <summary>
        /// Up Button Click
        /// 2013.2.8
        /// </summary>
		private void upButton_Click(object sender, System.EventArgs e)
		{
		    if (this.CheckSelectStatus()){
				return;
			}
			if (!this.CheckSelectPositionUpper()){
				return;
			}
			// -1 swaps the selected row with the one above it.
			this.ExchangeItems(-1);
		}
        /// <summary>
        /// Down Button Click
        /// 2013.2.8
        /// </summary>
		private void downButton_Click(object sender, System.EventArgs e)
		{
			// Any exception raised while moving down is caught and ignored, leaving the dialog
			// open.
			try
			{
				if (this.CheckSelectStatus())
				{
					return;
				}
				if (!this.CheckSelectPositionLower())
				{
					return;
				}
				this.ExchangeItems(1);
			}
			catch (Exception)
			{
			}
		}
        /// <summary>
        /// Format Combo Box Change
        /// 2013.2.8
        /// </summary>
		private void fileFormatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads the audio choices and swaps the extension on the current name. _topFileName
			// is set before the text, so TextChanged does not treat this as a user edit.
			this.SetAttribute(this.fileFormatComboBox.SelectedIndex);
			this._topFileName = CommonMethods.GetSelectedExtensionCombinedFileName(this.joinTextBox.Text, this._extensionList[this.fileFormatComboBox.SelectedIndex], this._extensionList);
			this.joinTextBox.Text = this._topFileName;
		}
        /// <summary>
        /// Audio Format Change
        /// 2013.2.8
        /// </summary>
		private void audioFormatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Console.WriteLine("Start audioFormatComboBox_SelectedIndexChanged");
			
			// Looks the selected string up in the current file type's table; a string not found
			// there leaves _enumAudioFormat unchanged.
			int index = fileFormatComboBox.SelectedIndex;
			Hashtable h = (Hashtable)_arrAudioFormatHashtables[index];
			if (h[audioFormatComboBox.SelectedItem] != null)
			{
				_enumAudioFormat = (OptionManagement.AudioFormat) h[audioFormatComboBox.SelectedItem];
            }
		}
        /// <summary>
        /// SelectChange Of ListView
        /// 2013.2.8
        /// </summary>
		private void joinListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Console.WriteLine("Start joinListView_SelectedIndexChanged");

			// Only a single selection is remembered, so a moment with no selection keeps the
			// previous ListIndex.
			if (this.joinListView.SelectedIndices.Count == 1)
			{
				this.ListIndex = this.joinListView.SelectedIndices[0];
			}
			this.ChangeJoinFileName();
		}
        /// <summary>
        /// TextChange Of Join List
        /// 2013.2.8
        /// </summary>
		private void joinTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Any text differing from what the dialog last wrote marks the name as user-edited,
			// which turns off automatic renaming for the rest of the dialog's life.
			CommonMethods.TextBoxChanged(this.joinTextBox, true);
			this.ChangeJoinButtonStatus();
			if (!this._flgChangeName && this._topFileName != this.joinTextBox.Text)
			{
				this._flgChangeName = true;
			}
		}
        /// <summary>
        /// SelectChange Of Item
        /// 2013.2.8
        /// </summary>
		private void joinListView_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			Console.WriteLine("Start joinListView_ItemSelectionChanged");
			// Changing the selection stops playback of the previously chosen row.
			player.Stop();
		}
		#endregion
		#region Player events
		/// <summary>
		/// Position Change
		/// 2013.2.8
		/// </summary>
		private void Player_EventUpdatePosition(object sender, PlayerLib.NumericValueEventArgs e)
		{
			// Position updates also restore a lost selection before refreshing the play button.
			if (this.CheckSelectStatus())
			{
				return;
			}
			this.ChangePlayButtonStatus();
		}
		/// <summary>
		/// State Change
		/// 2013.2.8
		/// </summary>
		private void Player_UpdateState(object sender, PlayerLib.UpdateStateEventArgs e)
		{
			this.ChangePlayButtonStatus();
			this.ChangeStopButtonStatus();
		}

		private void Player_OpenProcessEnded(object sender, EventArgs e)
		{
			// PW_REQ means the file needs a password, so the user is asked; otherwise the freshly
			// opened file starts playing.
			if (this.player.State == PlayerLib.PlayerState.PW_REQ)
			{
				this.DecryptDictation();
			}
			else
			{
				this.player.Play();
				Log.Output(Log.LogType.Info, "JoinFiles", "PlayButton_Click", "Play開始");
			}
		}
		#endregion
        /// <summary>
        /// Format tables and default format
        /// 2013.2.5
        /// </summary>
		private void JoinFiles_Load(object sender, System.EventArgs e)
		{
			// Format tables are built here rather than in the constructor because supportLP is
			// only known after DictationListData has been set. With some LP files but no LP
			// support, each non-LP dictation in turn sets the format, so the last one wins;
			// otherwise the first row decides, which needs a non-empty list.
			this.CreateFormatAttributeHashtable();
			this.CreateSortStringList();
			if (!this.supportLP && this.CheckContainLPFile(this._reverseList))
			{
				foreach (DictationLib.DictationReference dictation in this._reverseList){
					if (dictation != null)
					{
						if (!this.DistinctionLPFile(dictation))
						{
							this.AudioFormat = this.SetSplitFormat(dictation);
						}
					}
				}
			}
			else
			{
				this.AudioFormat = this.SetSplitFormat(this._reverseList[0]);
			}
			// A default format outside the offered tables leaves no file type selected, so WAV is selected.
			if (this.fileFormatComboBox.SelectedIndex < 0)
			{
				this.fileFormatComboBox.SelectedIndex = 0;
			}
			// Selecting row 0 fires the selection handlers, which set the default join name from
			// the first row.
			if (this.joinListView.Items.Count > 0)
			{
				this.joinListView.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// The player is released together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			player.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The Join button carries DialogResult OK and is the AcceptButton, Cancel
		/// is the CancelButton, and Load plus the list, combo, text and button handlers are wired
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.joinPictureBox = new System.Windows.Forms.PictureBox();
			this.messageLabel = new System.Windows.Forms.Label();
			this.joinListView = new System.Windows.Forms.ListView();
			this.playButton = new System.Windows.Forms.Button();
			this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
			this.stopButton = new System.Windows.Forms.Button();
			this.upButton = new System.Windows.Forms.Button();
			this.downButton = new System.Windows.Forms.Button();
			this.outputLabel = new System.Windows.Forms.Label();
			this.recordingLabel = new System.Windows.Forms.Label();
			this.timeLabel = new System.Windows.Forms.Label();
			this.joinTextBox = new System.Windows.Forms.TextBox();
			this.joinButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.fileFormatComboBox = new System.Windows.Forms.ComboBox();
			this.fileFormatLabel = new System.Windows.Forms.Label();
			this.audioFormatLabel = new System.Windows.Forms.Label();
			this.audioFormatComboBox = new System.Windows.Forms.ComboBox();
			this.formatLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.joinPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// joinPictureBox
			// 
			this.joinPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.joinPictureBox.Location = new System.Drawing.Point(15, 10);
			this.joinPictureBox.Margin = new System.Windows.Forms.Padding(2);
			this.joinPictureBox.Name = "joinPictureBox";
			this.joinPictureBox.Size = new System.Drawing.Size(32, 32);
			this.joinPictureBox.TabIndex = 0;
			this.joinPictureBox.TabStop = false;
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = true;
			this.messageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.messageLabel.Location = new System.Drawing.Point(67, 10);
			this.messageLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(91, 15);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = "messageLabel";
			// 
			// joinListView
			// 
			this.joinListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.joinListView.FullRowSelect = true;
			this.joinListView.HideSelection = false;
			this.joinListView.Location = new System.Drawing.Point(17, 57);
			this.joinListView.Margin = new System.Windows.Forms.Padding(2);
			this.joinListView.MultiSelect = false;
			this.joinListView.Name = "joinListView";
			this.joinListView.Size = new System.Drawing.Size(470, 135);
			this.joinListView.TabIndex = 1;
			this.joinListView.UseCompatibleStateImageBehavior = false;
			this.joinListView.View = System.Windows.Forms.View.Details;
			this.joinListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.joinListView_ItemSelectionChanged);
			this.joinListView.SelectedIndexChanged += new System.EventHandler(this.joinListView_SelectedIndexChanged);
			this.joinListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.joinListView_KeyUp);
			this.joinListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.joinListView_MouseClick);
			// 
			// playButton
			// 
			this.playButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.playButton.ImageList = this.buttonImageList;
			this.playButton.Location = new System.Drawing.Point(17, 195);
			this.playButton.Margin = new System.Windows.Forms.Padding(2);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(40, 30);
			this.playButton.TabIndex = 2;
			this.playButton.UseVisualStyleBackColor = true;
			this.playButton.Click += new System.EventHandler(this.playButton_Click);
			// 
			// buttonImageList
			// 
			this.buttonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.buttonImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.buttonImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// stopButton
			// 
			this.stopButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.stopButton.ImageList = this.buttonImageList;
			this.stopButton.Location = new System.Drawing.Point(56, 195);
			this.stopButton.Margin = new System.Windows.Forms.Padding(2);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(40, 30);
			this.stopButton.TabIndex = 3;
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// upButton
			// 
			this.upButton.Enabled = false;
			this.upButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.upButton.Location = new System.Drawing.Point(304, 197);
			this.upButton.Margin = new System.Windows.Forms.Padding(2);
			this.upButton.Name = "upButton";
			this.upButton.Size = new System.Drawing.Size(88, 26);
			this.upButton.TabIndex = 4;
			this.upButton.UseVisualStyleBackColor = true;
			this.upButton.Click += new System.EventHandler(this.upButton_Click);
			// 
			// downButton
			// 
			this.downButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.downButton.Location = new System.Drawing.Point(400, 197);
			this.downButton.Margin = new System.Windows.Forms.Padding(2);
			this.downButton.Name = "downButton";
			this.downButton.Size = new System.Drawing.Size(88, 26);
			this.downButton.TabIndex = 5;
			this.downButton.UseVisualStyleBackColor = true;
			this.downButton.Click += new System.EventHandler(this.downButton_Click);
			// 
			// outputLabel
			// 
			this.outputLabel.AutoSize = true;
			this.outputLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.outputLabel.Location = new System.Drawing.Point(10, 248);
			this.outputLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.outputLabel.Name = "outputLabel";
			this.outputLabel.Size = new System.Drawing.Size(80, 15);
			this.outputLabel.TabIndex = 6;
			this.outputLabel.Text = "OutFileName";
			// 
			// recordingLabel
			// 
			this.recordingLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.recordingLabel.Location = new System.Drawing.Point(283, 248);
			this.recordingLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.recordingLabel.Name = "recordingLabel";
			this.recordingLabel.Size = new System.Drawing.Size(120, 20);
			this.recordingLabel.TabIndex = 7;
			this.recordingLabel.Text = "recordingLabel";
			// 
			// timeLabel
			// 
			this.timeLabel.AutoSize = true;
			this.timeLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.timeLabel.Location = new System.Drawing.Point(421, 248);
			this.timeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.timeLabel.Name = "timeLabel";
			this.timeLabel.Size = new System.Drawing.Size(62, 15);
			this.timeLabel.TabIndex = 8;
			this.timeLabel.Text = "timeLabel";
			// 
			// joinTextBox
			// 
			this.joinTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.joinTextBox.Location = new System.Drawing.Point(43, 271);
			this.joinTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.joinTextBox.Name = "joinTextBox";
			this.joinTextBox.Size = new System.Drawing.Size(444, 21);
			this.joinTextBox.TabIndex = 9;
			this.joinTextBox.TextChanged += new System.EventHandler(this.joinTextBox_TextChanged);
			// 
			// joinButton
			// 
			this.joinButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.joinButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.joinButton.Location = new System.Drawing.Point(208, 400);
			this.joinButton.Margin = new System.Windows.Forms.Padding(2);
			this.joinButton.Name = "joinButton";
			this.joinButton.Size = new System.Drawing.Size(136, 23);
			this.joinButton.TabIndex = 15;
			this.joinButton.UseVisualStyleBackColor = true;
			this.joinButton.Click += new System.EventHandler(this.joinButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(352, 400);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(136, 23);
			this.cancelButton.TabIndex = 16;
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// fileFormatComboBox
			// 
			this.fileFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fileFormatComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileFormatComboBox.FormattingEnabled = true;
			this.fileFormatComboBox.Location = new System.Drawing.Point(160, 336);
			this.fileFormatComboBox.Name = "fileFormatComboBox";
			this.fileFormatComboBox.Size = new System.Drawing.Size(250, 23);
			this.fileFormatComboBox.TabIndex = 12;
			this.fileFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.fileFormatComboBox_SelectedIndexChanged);
			// 
			// fileFormatLabel
			// 
			this.fileFormatLabel.AutoSize = true;
			this.fileFormatLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileFormatLabel.Location = new System.Drawing.Point(40, 340);
			this.fileFormatLabel.Name = "fileFormatLabel";
			this.fileFormatLabel.Size = new System.Drawing.Size(93, 15);
			this.fileFormatLabel.TabIndex = 11;
			this.fileFormatLabel.Text = "fileFormatLabel";
			// 
			// audioFormatLabel
			// 
			this.audioFormatLabel.AutoSize = true;
			this.audioFormatLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.audioFormatLabel.Location = new System.Drawing.Point(40, 366);
			this.audioFormatLabel.Name = "audioFormatLabel";
			this.audioFormatLabel.Size = new System.Drawing.Size(108, 15);
			this.audioFormatLabel.TabIndex = 13;
			this.audioFormatLabel.Text = "audioFormatLabel";
			// 
			// audioFormatComboBox
			// 
			this.audioFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.audioFormatComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.audioFormatComboBox.FormattingEnabled = true;
			this.audioFormatComboBox.Location = new System.Drawing.Point(160, 362);
			this.audioFormatComboBox.Name = "audioFormatComboBox";
			this.audioFormatComboBox.Size = new System.Drawing.Size(250, 23);
			this.audioFormatComboBox.TabIndex = 14;
			this.audioFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.audioFormatComboBox_SelectedIndexChanged);
			// 
			// formatLabel
			// 
			this.formatLabel.AutoSize = true;
			this.formatLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.formatLabel.Location = new System.Drawing.Point(14, 315);
			this.formatLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.formatLabel.Name = "formatLabel";
			this.formatLabel.Size = new System.Drawing.Size(100, 15);
			this.formatLabel.TabIndex = 10;
			this.formatLabel.Text = "保存するフォーマット";
			// 
			// JoinFiles
			// 
			this.AcceptButton = this.joinButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(504, 433);
			this.Controls.Add(this.formatLabel);
			this.Controls.Add(this.audioFormatLabel);
			this.Controls.Add(this.audioFormatComboBox);
			this.Controls.Add(this.fileFormatLabel);
			this.Controls.Add(this.fileFormatComboBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.joinButton);
			this.Controls.Add(this.joinTextBox);
			this.Controls.Add(this.timeLabel);
			this.Controls.Add(this.recordingLabel);
			this.Controls.Add(this.outputLabel);
			this.Controls.Add(this.downButton);
			this.Controls.Add(this.upButton);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.playButton);
			this.Controls.Add(this.joinListView);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.joinPictureBox);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JoinFiles";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.JoinFiles_Load);
			((System.ComponentModel.ISupportInitialize)(this.joinPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
