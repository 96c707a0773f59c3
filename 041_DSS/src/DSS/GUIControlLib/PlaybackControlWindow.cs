/*
 * The caller configures this window through properties before showing it. Setting
 * PlayButtonEventOperation wires the operation's events to this window, and once a dictation is
 * also set the file is opened. After the open finishes, auto-play may start playback. Finished,
 * Pending, the panel's close and the transcribe-bar switch all close the window. After closing,
 * the caller reads ShowTranscribe and the panel-backed results such as StatusType and
 * ExecuteNextFile. OnFormClosed removes the handlers this window added to the operation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.FolderLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 再生コントロールウィンドウです。再生バー（ControlPanel）だけを載せたウィンドウで、渡された
	/// PlayButtonEventOperation はこのウィンドウの再生バーをボタン操作の相手にします。設定されたディクテーションを開き、
	/// 自動再生のときは開き終わってから再生します。再生バーのトランスクライブバーボタンで閉じ、ShowTranscribe が true になります。
	/// </summary>
	public class PlaybackControlWindow : Form
	{
		/// <summary>
		/// ウィンドウの形式
		/// </summary>
		public enum WindowFormType
		{
			Default,
			TRANSCRIPTION,
			DIRECT_RECORDING,
		}

		private readonly ControlPanel controlPanel;
		private PlayButtonEventOperation playButtonEventOperation;
		/// <summary>
		/// Holds command-to-key pairs written by ShortcutRefreshEvent. A later value for the same
		/// command replaces the earlier one.
		/// </summary>
		private readonly Dictionary<uint, uint> shortcuts = new Dictionary<uint, uint>();
		private DictationReference dictation;
		private Device device;
		private WindowFormType windowForm = WindowFormType.Default;
		private string folderPath = "";
		private bool autoPlay;
		private bool showTranscribe;
		private FolderReference folder;
		private bool selectSpeaker;
		/// <summary>
		/// Set when closing begins and never cleared.
		/// </summary>
		private bool isFormClosing;

		public PlaybackControlWindow()
		{
			this.controlPanel = new ControlPanel();
			this.controlPanel.Dock = DockStyle.Fill;
			// The panel's close uses the same close handler as Finished and Pending. This
			// subscription lives as long as the panel, so OnFormClosed does not remove it.
			this.controlPanel.ClosePlayBack += new EventHandler(playButtonEventOperation_EndClick);
			this.Controls.Add(this.controlPanel);

			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			// The client area starts at the panel's size, and OnLoad may widen it.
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
		/// 再生・録音の操作。設定するとこのウィンドウの再生バーがボタン操作の相手になり、設定済みのディクテーションを開きます。
		/// </summary>
		public PlayButtonEventOperation PlayButtonEventOperation
		{
			get { return playButtonEventOperation; }
			set
			{
				playButtonEventOperation = value;
				if (value != null)
				{
					// The operation gets this panel and form before OpenDictation, so opening the
					// file updates this window's bar.
					value.ButtonInterface = controlPanel;
					value.ParentForm = this;
					value.OpenProcessEndedWrapper += new EventHandler(playButtonEventOperation_OpenProcessEnded);
					value.TrasclibeBarVisibleChanged += new PlayButtonEventOperation.VisibleChangedEventHandler(playButtonEventOperation_TrasclibeBarVisibleChanged);
					value.FinishedClick += new EventHandler(playButtonEventOperation_EndClick);
					value.PendingClick += new EventHandler(playButtonEventOperation_EndClick);
					// Opens only if PlayDictationData is already set. Whichever of the two
					// properties is set last triggers the open, and setting either again reopens.
					OpenDictation();
				}
			}
		}

		/// <summary>
		/// 再生するディクテーション。設定すると再生・録音の操作で開きます。
		/// </summary>
		public DictationReference PlayDictationData
		{
			get { return dictation; }
			set
			{
				dictation = value;
				OpenDictation();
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
		/// ディクテーションのあるフォルダのパス
		/// </summary>
		public string FolderPath
		{
			get { return folderPath; }
			set { folderPath = value; }
		}

		/// <summary>
		/// ウィンドウの形式
		/// </summary>
		public WindowFormType WindowForm
		{
			get { return windowForm; }
			set { windowForm = value; }
		}

		/// <summary>
		/// 新規ディクテーションかどうか
		/// </summary>
		public bool NewDictation
		{
			// Without an operation this reads false and writes are ignored, so it must be set
			// after PlayButtonEventOperation.
			get { return (playButtonEventOperation != null) && playButtonEventOperation.NewDictation; }
			set
			{
				if (playButtonEventOperation != null)
				{
					playButtonEventOperation.NewDictation = value;
				}
			}
		}

		/// <summary>
		/// 操作に使うフットスイッチ
		/// </summary>
		public Device Device
		{
			get { return device; }
			set { device = value; }
		}

		/// <summary>
		/// トランスクライブバーに切り替えるために閉じたか
		/// </summary>
		public bool ShowTranscribe
		{
			get { return showTranscribe; }
		}

		/// <summary>
		/// コマンドごとのショートカットキー（ホットキーの設定変更で更新されます）
		/// </summary>
		public IDictionary<uint, uint> Shortcuts
		{
			get { return shortcuts; }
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
					// The folder is handed over only when an operation exists. The operation
					// setter does not pass it on later, so Folder should be set after
					// PlayButtonEventOperation.
					playButtonEventOperation.Folder = value;
					playButtonEventOperation.RecordingFolder = value;
				}
			}
		}

		/// <summary>
		/// スピーカーを選ばせるか
		/// </summary>
		public bool SelectSperker
		{
			get { return selectSpeaker; }
			set { selectSpeaker = value; }
		}

		/// <summary>
		/// 元のディクテーションステータス（再生・録音の操作のもの）
		/// </summary>
		public DictationStatus OriginalDictationStatus
		{
			// Requires PlayButtonEventOperation to have been set first.
			get { return playButtonEventOperation.OriginalDictationStatus; }
			set { playButtonEventOperation.OriginalDictationStatus = value; }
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
		/// 再生バーに入力フォーカスを移します。
		/// </summary>
		public void SetFocusControlPanel()
		{
			controlPanel.Focus();
		}

		/// <summary>
		/// フットスイッチの絵を、フットスイッチがあるかどうかに合わせます（タイトルに示します）。
		/// </summary>
		public void SetFootSwitchImg()
		{
			// The title becomes the file name, or empty with no dictation. The suffix is added
			// whenever a Device is set.
			this.Text = (dictation != null) ? dictation.FileName : "";
			if (device != null)
			{
				this.Text += " [Foot Switch]";
			}
		}

		/// <summary>
		/// 後から起動されたときのコマンドを受け取ったので、前面に出します。
		/// </summary>
		public void ReceiveCommand()
		{
			// Restores from minimized before activating, so the window actually comes into view.
			if (this.WindowState == FormWindowState.Minimized)
			{
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
		}

		/// <summary>
		/// ホットキーの設定が変わったときに、コマンドのキーを記録します。
		/// </summary>
		public void ShortcutRefreshEvent(uint name, uint stroke)
		{
			shortcuts[name] = stroke;
		}

		private void OpenDictation()
		{
			if (dictation != null && playButtonEventOperation != null)
			{
				playButtonEventOperation.OpenDictation(dictation, null);
				SetFootSwitchImg();
			}
		}

		private void playButtonEventOperation_OpenProcessEnded(object sender, EventArgs e)
		{
			// Calls PlayStop only when the state is not Play, so auto-play does not act on a
			// player that is already playing.
			if (autoPlay && playButtonEventOperation.State != DSS.PlayerLib.PlayerState.Play)
			{
				playButtonEventOperation.PlayStop();
			}
		}

		/// <summary>
		/// Finished, Pending and Cancel (a save that has ended, the panel's close) close the window.
		/// </summary>
		private void playButtonEventOperation_EndClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void playButtonEventOperation_TrasclibeBarVisibleChanged(object sender, VisibleChangedEventArgs e)
		{
			// The visibility is stored before closing, so the caller can read ShowTranscribe once
			// the window has closed.
			showTranscribe = e.Visible;
			this.Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Direct recording keeps the panel's own layout and end buttons.
			if (windowForm != WindowFormType.DIRECT_RECORDING)
			{
				// Laid out as the playback control window: the end buttons' column shows its Close. Finished, Pending and
				// Cancel, which this layout leaves over the Close, are hidden; the window is grown to the layout's fixed columns.
				if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.typeDM)
				{
					controlPanel.SetPlaybackControlWindowDmUnderButtonGroup();
				}
				else
				{
					controlPanel.SetPlaybackControlWindowTmUnderButtonGroup();
				}
				controlPanel.ShowFinifshedButton = controlPanel.ShowPendingButton = controlPanel.ShowCancelButton = false;
				// Width only grows. For example, a client width of 400 with a layout width of 520
				// becomes 520; with 300 it stays 400. The height is kept.
				this.ClientSize = new Size(Math.Max(this.ClientSize.Width, controlPanel.Controls["tblLayoutPanelDubleBuff"].PreferredSize.Width), this.ClientSize.Height);
			}
			base.OnLoad(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Set before the base call, so FormClosing handlers already see IsFormClosing as true.
			isFormClosing = true;
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (playButtonEventOperation != null)
			{
				// Removes the handlers added in the PlayButtonEventOperation setter, so later
				// events from the operation no longer reach this closed window.
				playButtonEventOperation.OpenProcessEndedWrapper -= new EventHandler(playButtonEventOperation_OpenProcessEnded);
				playButtonEventOperation.TrasclibeBarVisibleChanged -= new PlayButtonEventOperation.VisibleChangedEventHandler(playButtonEventOperation_TrasclibeBarVisibleChanged);
				playButtonEventOperation.FinishedClick -= new EventHandler(playButtonEventOperation_EndClick);
				playButtonEventOperation.PendingClick -= new EventHandler(playButtonEventOperation_EndClick);
			}
			base.OnFormClosed(e);
		}
	}
}
