/*
 * A small always-on-top window holding one ControlPanel, driven by a PlayButtonEventOperation that
 * the caller supplies. Assigning the operation makes the panel its button interface and subscribes
 * the bar to the operation's open-ended, visibility, Finished and Pending events; OnFormClosed
 * removes these subscriptions. PlayButtonEventOperation has to be set before Dictation, Folder and
 * RecordingAudioFormat, because those setters pass their values on only when the operation already
 * exists. When recording is enabled and no dictation was given, OnShown prepares a new recording,
 * and OnFormClosing ends the recording first, cancelling the close if ending is refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OptionManagement;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.FolderLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// トランスクライブバーです。再生バー（ControlPanel）だけを載せた小さなウィンドウで、渡された
	/// PlayButtonEventOperation はこのバーの再生バーをボタン操作の相手にします。自動再生のときは、設定されたディクテーションを
	/// 開き終わってから再生します。再生バーのトランスクライブバーボタンで閉じ、ShowPlaybackControlWindow が true になります。
	/// </summary>
	public class TranscribeBar : Form
	{
		/// <summary>
		/// ボタンの並び（ButtonCustomize のキー）になるコントロールの種類
		/// </summary>
		public enum ControlType
		{
			Volume,
			SpeedControl,
			NoiseCancel,
			ToneControl,
			SelectChannel,
			InsertDeleteIndexMark,
			PropertyView,
			SwitchViewMode,
		}

		private readonly ControlPanel controlPanel;
		private readonly ModuleType moduleType;
		private readonly DisplayMode displayMode;
		private PlayButtonEventOperation playButtonEventOperation;
		/// <summary>
		/// Keys are ControlType names as strings, and values are order numbers; a missing key
		/// counts as shown.
		/// </summary>
		private Hashtable buttonCustomize = new Hashtable();
		/// <summary>
		/// Maps a command to its key stroke and is filled only by ShortcutRefreshEvent.
		/// </summary>
		private readonly Dictionary<uint, uint> shortcuts = new Dictionary<uint, uint>();
		private DictationReference dictation;
		private bool enabledRecording;
		private bool showPicPriorityButton;
		private string recordingFileName;
		private bool autoPlay;
		private bool showPlaybackControlWindow;
		private FolderReference folder;
		private bool isFormClosing;

		/// <summary>
		/// Uses the module type from UtilDataManager and playback display mode.
		/// </summary>
		public TranscribeBar()
			: this(UtilDataManager.GetInstance().ModuleType, DisplayMode.Playback)
		{
		}

		public TranscribeBar(ModuleType moduleType, DisplayMode displayMode)
		{
			this.moduleType = moduleType;
			this.displayMode = displayMode;

			this.controlPanel = new ControlPanel();
			this.controlPanel.Dock = DockStyle.Fill;
			// The panel's own close request goes through the same handler as Finished and Pending,
			// so it simply closes the form.
			this.controlPanel.ClosePlayBack += new EventHandler(playButtonEventOperation_EndClick);
			this.Controls.Add(this.controlPanel);

			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			// The bar appears in the taskbar only in playback mode.
			this.ShowInTaskbar = (displayMode == DisplayMode.Playback);
			this.TopMost = true;
			// The client area is sized to the panel's size at construction.
			this.ClientSize = new Size(this.controlPanel.Width, this.controlPanel.Height);
		}

		/// <summary>
		/// 載せている再生バー
		/// </summary>
		public ControlPanel ButtonPanel
		{
			get { return controlPanel; }
		}

		/// <summary>
		/// 再生・録音の操作。設定するとこのバーの再生バーがボタン操作の相手になります。
		/// </summary>
		public PlayButtonEventOperation PlayButtonEventOperation
		{
			get { return playButtonEventOperation; }
			set
			{
				playButtonEventOperation = value;
				if (value != null)
				{
					// From here on the operation drives this bar's panel, not any other button
					// interface.
					value.ButtonInterface = controlPanel;
					value.OpenProcessEndedWrapper += new EventHandler(playButtonEventOperation_OpenProcessEnded);
					value.TrasclibeBarVisibleChanged += new PlayButtonEventOperation.VisibleChangedEventHandler(playButtonEventOperation_TrasclibeBarVisibleChanged);
					value.FinishedClick += new EventHandler(playButtonEventOperation_EndClick);
					value.PendingClick += new EventHandler(playButtonEventOperation_EndClick);
				}
			}
		}

		/// <summary>
		/// コントロールの種類（ControlType の名前）ごとの並び順。0 のコントロールは表示しません。
		/// </summary>
		public Hashtable ButtonCustomize
		{
			get { return buttonCustomize; }
			set
			{
				buttonCustomize = value ?? new Hashtable();
				// Only four panel controls are driven by the table; other ControlType entries are
				// not read here.
				controlPanel.ShowVolumeMeter = IsCustomizedVisible(ControlType.Volume);
				controlPanel.ShowSpeedControl = IsCustomizedVisible(ControlType.SpeedControl);
				controlPanel.ShowNoiseControl = IsCustomizedVisible(ControlType.NoiseCancel);
				controlPanel.ShowToneControl = IsCustomizedVisible(ControlType.ToneControl);
			}
		}

		private bool IsCustomizedVisible(ControlType type)
		{
			object order = buttonCustomize[type.ToString()];
			// For example, an entry "Volume" with 0 hides the volume meter, while 3 or no entry
			// shows it.
			return order == null || Convert.ToUInt32(order) != 0;
		}

		public bool ShowInstructionCommentButton
		{
			get { return controlPanel.ShowInstructionCommentButton; }
			set { controlPanel.ShowInstructionCommentButton = value; }
		}

		public bool ShowPBInstructionCommentButton
		{
			get { return controlPanel.ShowPBInstructionCommentButton; }
			set { controlPanel.ShowPBInstructionCommentButton = value; }
		}

		public bool ShowPriorityButton
		{
			get { return controlPanel.ShowPriorityButton; }
			set { controlPanel.ShowPriorityButton = value; }
		}

		/// <summary>
		/// 優先度の絵のボタンを表示するか
		/// </summary>
		public bool ShowPicPriorityButton
		{
			get { return showPicPriorityButton; }
			// Only stored here; unlike ShowPriorityButton, it is not passed to the panel.
			set { showPicPriorityButton = value; }
		}

		/// <summary>
		/// 録音できるか
		/// </summary>
		public bool EnabledRecording
		{
			get { return enabledRecording; }
			set
			{
				enabledRecording = value;
				// Turning recording off only disables the record button; the recording layout and
				// width are not undone.
				controlPanel.EnableRecordButton = value;
				if (value)
				{
					// Switches the panel to the direct-recording button layout before the close
					// button and width are adjusted.
					controlPanel.SetDirectRecordingWindowUnderButtonGroup();
					// The Close button lies over Pending in this layout: it is hidden (the bar closes from its title bar).
					controlPanel.ShowCloseButton = false;
					// This layout's columns are all fixed: the bar is grown to their width, so the end buttons' column shows.
					this.ClientSize = new Size(Math.Max(this.ClientSize.Width, controlPanel.Controls["tblLayoutPanelDubleBuff"].PreferredSize.Width), this.ClientSize.Height);
				}
			}
		}

		/// <summary>
		/// 新しく録音するファイルの名前
		/// </summary>
		public string RecordingFileName
		{
			get { return recordingFileName; }
			set { recordingFileName = value; }
		}

		/// <summary>
		/// 新しく録音するときの形式
		/// </summary>
		public AudioFormat RecordingAudioFormat
		{
			// Without an operation, the getter returns None and the setter discards the value.
			get { return (playButtonEventOperation != null) ? playButtonEventOperation.NewRecordingAudioFormat : AudioFormat.None; }
			set
			{
				if (playButtonEventOperation != null)
				{
					playButtonEventOperation.NewRecordingAudioFormat = value;
				}
			}
		}

		/// <summary>
		/// 再生するディクテーション。設定すると再生・録音の操作で開きます。
		/// </summary>
		public DictationReference Dictation
		{
			get { return dictation; }
			set
			{
				dictation = value;
				if (value != null && playButtonEventOperation != null)
				{
					// Opening starts here, and the operation's open-ended event later drives
					// autoplay. Setting null only clears the field.
					playButtonEventOperation.OpenDictation(value, null);
				}
			}
		}

		/// <summary>
		/// 開き終わったら再生するか
		/// </summary>
		public bool AutoPlay
		{
			get { return autoPlay; }
			set { autoPlay = value; }
		}

		/// <summary>
		/// 操作に使うフットスイッチ
		/// </summary>
		public Device Device { get; set; }

		/// <summary>
		/// APRI を表示するか
		/// </summary>
		public bool Apri { get; set; }

		/// <summary>
		/// 再生コントロールウィンドウに切り替えるために閉じたか
		/// </summary>
		public bool ShowPlaybackControlWindow
		{
			get { return showPlaybackControlWindow; }
		}

		/// <summary>
		/// 録音するフォルダ。設定すると再生・録音の操作のフォルダと録音フォルダになります。
		/// </summary>
		public FolderReference Folder
		{
			get { return folder; }
			set
			{
				folder = value;
				if (playButtonEventOperation != null)
				{
					// The same folder is used both for opening and as the folder for recording.
					playButtonEventOperation.Folder = value;
					playButtonEventOperation.RecordingFolder = value;
				}
			}
		}

		/// <summary>
		/// メインウィンドウから呼ばれたか（再生バーのもの）
		/// </summary>
		public bool CalledMainWindow
		{
			get { return controlPanel.IsCallFromMainWindow; }
			set { controlPanel.IsCallFromMainWindow = value; }
		}

		/// <summary>
		/// ホットキーで終了したか（再生バーのもの）
		/// </summary>
		public bool IsHotkeyFunc
		{
			get { return controlPanel.IsHotkeyFunc; }
		}

		/// <summary>
		/// 終了時に選ばれたステータス（再生バーのもの）
		/// </summary>
		public TranscribeEndStatus.StatusType StatusType
		{
			get { return controlPanel.StatusType; }
		}

		/// <summary>
		/// もう一つファイルを再生するか（再生バーのもの）
		/// </summary>
		public bool ExecuteNextFile
		{
			get { return controlPanel.ExecuteNextFile; }
		}

		/// <summary>
		/// 閉じ始めているか
		/// </summary>
		public bool IsFormClosing
		{
			get { return isFormClosing; }
		}

		/// <summary>
		/// 後から起動されたときのコマンドを受け取ったので、前面に出します。
		/// </summary>
		public void ReceiveCommand()
		{
			// Brings this bar to the front instead of starting another one.
			this.Activate();
		}

		/// <summary>
		/// コマンドごとのショートカットキー（ホットキーの設定変更で更新されます）
		/// </summary>
		public IDictionary<uint, uint> Shortcuts
		{
			get { return shortcuts; }
		}

		/// <summary>
		/// ホットキーの設定が変わったときに、コマンドのキーを記録します。
		/// </summary>
		public void ShortcutRefreshEvent(uint name, uint stroke)
		{
			// Adds or overwrites the entry for that command.
			shortcuts[name] = stroke;
		}

		private void playButtonEventOperation_OpenProcessEnded(object sender, EventArgs e)
		{
			// A new dictation opened to record takes its name, with its extension, from the opened dictation.
			if (enabledRecording && dictation == null && playButtonEventOperation.NewDictation && playButtonEventOperation.CurrentDictation != null)
			{
				// Runs only for a new recording, when no dictation was given, once the operation
				// reports a current dictation.
				playButtonEventOperation.InitializeToRecordEnd();
			}
			if (autoPlay && playButtonEventOperation.State != DSS.PlayerLib.PlayerState.Play)
			{
				// Called only when the state is not Play, so a dictation that is already playing
				// is left alone.
				playButtonEventOperation.PlayStop();
			}
		}

		/// <summary>
		/// Finished, Pending and Cancel (a save that has ended, the panel's close) close the window.
		/// </summary>
		private void playButtonEventOperation_EndClick(object sender, EventArgs e)
		{
			// Close runs OnFormClosing, which can still cancel the close when ending a recording
			// is refused.
			this.Close();
		}

		private void playButtonEventOperation_TrasclibeBarVisibleChanged(object sender, VisibleChangedEventArgs e)
		{
			// The requested visibility is stored before closing, so the caller can read
			// ShowPlaybackControlWindow after the bar has gone.
			showPlaybackControlWindow = e.Visible;
			this.Close();
		}

		/// <summary>
		/// 新しく録音するとき（録音できて、ディクテーションがないとき）は、録音フォルダに録音ファイルの名前で録音の準備をします。
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (enabledRecording && dictation == null && playButtonEventOperation != null)
			{
				// A local copy is passed by ref, so whatever InitializeToRecord writes back does
				// not change recordingFileName.
				string fileName = recordingFileName;
				playButtonEventOperation.EdittedFileName = recordingFileName;
				// The Shown event fires once, on first display, so the recording is prepared only
				// once per bar.
				playButtonEventOperation.InitializeToRecord(true, ref fileName);
			}
		}

		/// <summary>
		/// 録音できるときは、閉じる前に録音を終えます（録音したものを保存します）。終了が取り消されたら閉じません。
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// When recording is off, or there is no operation, the close always goes ahead;
			// otherwise End returning false keeps the window open and leaves IsFormClosing false.
			if (enabledRecording && playButtonEventOperation != null && !playButtonEventOperation.End(true, false))
			{
				e.Cancel = true;
				return;
			}
			// Set only once the close is going ahead.
			isFormClosing = true;
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (playButtonEventOperation != null)
			{
				// Removing with newly built delegates works because delegate equality compares the
				// target and method.
				playButtonEventOperation.OpenProcessEndedWrapper -= new EventHandler(playButtonEventOperation_OpenProcessEnded);
				playButtonEventOperation.TrasclibeBarVisibleChanged -= new PlayButtonEventOperation.VisibleChangedEventHandler(playButtonEventOperation_TrasclibeBarVisibleChanged);
				playButtonEventOperation.FinishedClick -= new EventHandler(playButtonEventOperation_EndClick);
				playButtonEventOperation.PendingClick -= new EventHandler(playButtonEventOperation_EndClick);
			}
			base.OnFormClosed(e);
		}
	}
}
