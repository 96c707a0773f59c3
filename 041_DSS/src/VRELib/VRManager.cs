/*
 * Wraps the engine control, a custom dictation object and a voice command object behind one class
 * for a dictation editor. The engine control is registered once and then opened with a speaker,
 * vocabulary and dictation source. The dictation object mirrors the editor's RichTextBox text and
 * selection. Most engine calls go through Call, which logs an exception and turns it into false.
 * Playback and recording move a private state through ChangeState, which raises EngineStateChange
 * only on a real change. The expected order is LoadSpeechEngine, InitializeSpeechEngine,
 * InitializeEditor; CleanUp or Dispose undoes these and then raises DNSCleanUpFinishedEvent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DNSTools;
using DSS.GUIControlLib;
using VRModuleLib.Dictation;

namespace VRELib
{
	/// <summary>
	/// 音声認識エンジン（DNS）を管理するクラスです。エンジン（話者プロファイル、認識モード、ツール）、
	/// 音声認識エディタのディクテーション（テキスト、セッション、再生、録音）と音声コマンドを扱い、
	/// エンジンの状態の変化を EngineStateChange で知らせます。破棄（CleanUp）するとエンジンを後片付けし、
	/// 終わったことを DNSCleanUpFinishedEvent で知らせます（バックグラウンド音声認識はそれを待ってエンジンを使います）。
	/// </summary>
	public class VRManager : IDisposable
	{
		/// <summary>
		/// 音声プロファイルの最適化の結果コード
		/// </summary>
		public enum VrAdaptErrorCode
		{
			ERROR_SUCCESS = 0,
			/// <summary>
			/// Members after ERROR_SUCCESS take 1, 2, 3 and onward in written order, so inserting
			/// or moving one renumbers every member below it.
			/// </summary>
			ERROR_VR_ADAPT_ACSADPT_CANCEL,
			ERROR_VR_ADAPT_ACSADPT_PROFILE_NEWWORD,
			ERROR_VR_ADAPT_COMMON_ERROR,
			ERROR_VR_ADAPT_NO_SPEECH,
			ERROR_VR_ADAPT_NO_ENOUGH_SPEECH,
			ERROR_VR_ADAPT_DNS_VERSION_NO_REGISTED,
			ERROR_VR_ADAPT_ZALMERO_CONVERT,
			ERROR_INPUTPATH_NOT_VALID,
		}

		/// <summary>
		/// 文書のタグ（フィールド）を埋めるときの文書の状態（ファイル操作が渡す番号）
		/// </summary>
		public enum eVRTagType
		{
			/// <summary>
			/// Numbered explicitly rather than counted from zero, so adding members elsewhere
			/// cannot shift these values.
			/// </summary>
			eVRTagTypeFinished = 2,
			eVRTagTypeSentForCorrection = 3,
		}

		private const string CLASSNAME = "VRManager";
		/// <summary>
		/// The unchecked cast is needed because the constant does not fit in an int; it becomes a
		/// negative value, which ShowCorrectionDialog returns on failure.
		/// </summary>
		private const int E_FAIL = unchecked((int)0x80004005);

		/// <summary>
		/// Null until LoadSpeechEngine succeeds and again after ReleaseDNSEngineControl; members
		/// that read it without a null check throw in between.
		/// </summary>
		private ZalmeroEngineControl engine;
		/// <summary>
		/// Created by InitializeEditor and set to null by VRCloseEditor. SyncSelection returns
		/// quietly while it is null, and the Call-wrapped members log the null reference and return
		/// false.
		/// </summary>
		private ZalmeroDictCustom dictation;
		private ZalmeroVoiceCmd voiceCommand;
		/// <summary>
		/// Only ChangeState writes this, so every change passes the same-state check and raises the
		/// event.
		/// </summary>
		private EngineStateConstants engineState = EngineStateConstants.vreStateMicClosed;
		/// <summary>
		/// Written only when MicSleepWakeUp puts an open microphone to sleep, so waking always
		/// restores vreStateMicOpen.
		/// </summary>
		private EngineStateConstants stateBeforeSleep = EngineStateConstants.vreStateMicClosed;
		/// <summary>
		/// Makes Dispose run CleanUp and raise DNSCleanUpFinishedEvent at most once; a direct call
		/// to CleanUp is not guarded.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// 音声認識エディタの本文（エンジンのディクテーションと同期する）
		/// </summary>
		public RichTextBox _oRichTextEditor;

		/// <summary>
		/// エンジンの後片付けが終わったときに発生します。
		/// </summary>
		public event EventHandler DNSCleanUpFinishedEvent;

		/// <summary>エンジンの状態が変わったときに発生します。</summary>
		public event EngineStateChangeEventHandler EngineStateChange;

		/// <summary>再生しているテキストの位置が変わったときに発生します。</summary>
		public event PlaybackEventHandler PlaybackEvent;

		/// <summary>エンジンのツール（ダイアログ）が閉じたときに発生します。</summary>
		public event EngineToolCloseEventHandler EngineToolCloseEvent;

		/// <summary>アプリケーション名（メッセージの表題）</summary>
		public string AppName { get; set; }

		/// <summary>編集しているジョブのイベント操作</summary>
		public VoiceRecognitionEventOperation VREventOperation { get; set; }

		/// <summary>前回開いた話者プロファイル、語彙、ディクテーションソース</summary>
		public string OldDnsProfileName { get; set; }

		/// <summary>
		/// Compared case-sensitively with the requested vocabulary and with engine.Topic in
		/// ValidatePreviousUserProperties.
		/// </summary>
		public string OldDnsVocabulary { get; set; }

		/// <summary>
		/// OpenSpeaker and IsDictationSourceTrained cast this to the engine's dictation source enum
		/// without a range check.
		/// </summary>
		public uint OldDnsDictSource { get; set; }

		/// <summary>
		/// エンジンの状態
		/// </summary>
		public EngineStateConstants EngineState
		{
			get { return engineState; }
		}

		/// <summary>
		/// 開いている話者の言語
		/// </summary>
		public EngineLanguages SpeakerLanguage
		{
			// Reads the language of the engine's current speaker and converts it through Helper;
			// throws while engine is null.
			get { return Helper.GetInstance().ConvZalmeroLangToEngLang(engine.get_SpeakerLanguage(engine.Speaker)); }
		}

		#region エンジン
		/// <summary>
		/// エンジンを登録します（1：成功、0：失敗）。
		/// </summary>
		public int LoadSpeechEngine()
		{
			try
			{
				// A second call after success returns 1 without creating or registering another
				// engine control.
				if (engine == null)
				{
					engine = new ZalmeroEngineControl();
					engine.Register(ZalmeroRegisterConstants.dgnregNoTrayMic);
				}
				return 1;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "LoadSpeechEngine", ex.Message);
				// Cleared so the next call builds and registers a fresh control instead of
				// returning 1.
				engine = null;
				return 0;
			}
		}

		/// <summary>
		/// エンジンの登録を解除します。
		/// </summary>
		public void ReleaseDNSEngineControl()
		{
			try
			{
				// The editor's dictation and voice command objects are unregistered before the
				// engine control itself.
				VRCloseEditor();
				if (engine != null)
				{
					engine.UnRegister(false);
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "ReleaseDNSEngineControl", ex.Message);
			}
			// Set to null even when UnRegister throws, so a later LoadSpeechEngine always creates
			// a new control.
			engine = null;
		}

		/// <summary>
		/// 他のアプリケーションが話者を開いているかどうか
		/// </summary>
		public bool IsAnyDragonUserAlreadyOpen()
		{
			// True only when a speaker is open whose name differs case-sensitively from
			// OldDnsProfileName; speaker "B" with OldDnsProfileName "A" gives true, and no open
			// speaker gives false.
			return engine != null && !string.IsNullOrEmpty(engine.Speaker) && engine.Speaker != OldDnsProfileName;
		}

		public string GetSpeakerDirectory()
		{
			return engine.SpeakerDirectory;
		}

		/// <summary>
		/// 話者ディレクトリにその名前の話者があるかどうか
		/// </summary>
		public bool IsSpeakerExists(string sSpeakerDirectory, string sSpeaker)
		{
			try
			{
				// Null or empty names return false before the engine is touched.
				if (string.IsNullOrEmpty(sSpeaker))
				{
					return false;
				}
				foreach (object speaker in engine.get_SpeakersInDirectory(sSpeakerDirectory))
				{
					// Names match ignoring case, so "Abc" finds "ABC"; the first match returns at
					// once.
					if (string.Equals((string)speaker, sSpeaker, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failed lookup, including one with no engine loaded, is logged and reported
				// as not found.
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "IsSpeakerExists", ex.Message);
			}
			return false;
		}

		/// <summary>
		/// 前回開いたプロファイル、語彙、ディクテーションソースが開いたままかどうか
		/// </summary>
		public bool ValidatePreviousUserProperties(string sProfile, string sVocabulary, uint nDictationSource)
		{
			// All five must hold: the requested values equal the stored Old* values exactly, the
			// engine's speaker equals the profile ignoring case, and its topic equals the
			// vocabulary exactly.
			return engine != null && sProfile == OldDnsProfileName && sVocabulary == OldDnsVocabulary && nDictationSource == OldDnsDictSource
				&& string.Equals(engine.Speaker, sProfile, StringComparison.OrdinalIgnoreCase) && engine.Topic == sVocabulary;
		}

		public bool IsRoamingEnabled()
		{
			object value = engine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn);
			// A missing option counts as off; otherwise Convert.ToBoolean decides, so a nonzero
			// number also reads as on.
			return value != null && Convert.ToBoolean(value);
		}

		public string RoamingDirectory()
		{
			object value = engine.get_RoamingUserOption(ZalmeroRoamingUserOptionConstants.dgnruoptionMasterUserDirectory);
			// A missing option gives an empty string rather than null.
			return (value == null) ? string.Empty : value.ToString();
		}

		/// <summary>
		/// 話者、語彙、ディクテーションソースを開きます（1：成功、0：失敗）。
		/// </summary>
		public int InitializeSpeechEngine(string sProfile, string sVocabulary, uint nDictationSource)
		{
			try
			{
				// The uint is cast directly to the engine's enum; any exception from the selection
				// is logged and returned as 0.
				engine.SpeakerTopicDictationSourceSelect(sProfile, sVocabulary, (ZalmeroDictationSourceConstants)nDictationSource);
				return 1;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "InitializeSpeechEngine", ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// 前回のプロファイルを開き直します。
		/// </summary>
		public bool OpenSpeaker()
		{
			// Reopens with the three Old* properties, so the caller must have set them beforehand.
			return InitializeSpeechEngine(OldDnsProfileName, OldDnsVocabulary, OldDnsDictSource) == 1;
		}

		public bool IsAudioSetupWizardComplete()
		{
			return engine.AudioSetupComplete;
		}

		public bool IsDictationSourceTrained()
		{
			// Uses the engine's current speaker together with OldDnsDictSource, not a source
			// passed in.
			return engine.get_SpeakerDictationSourceTrained(engine.Speaker, (ZalmeroDictationSourceConstants)OldDnsDictSource);
		}

		public void GetEngineVersion(ref short nMajor, ref short nMinor, ref short nRevision)
		{
			engine.GetEngineVersion(ref nMajor, ref nMinor, ref nRevision);
		}

		public bool SetEngineMode(RecognitionModes eMode)
		{
			// The conversion and the assignment both run inside Call, so an error in either gives
			// false.
			return Call("SetEngineMode", () => engine.RecognitionMode = Helper.GetInstance().ConvNativeRecoModeToEngRecoMode(eMode));
		}

		public RecognitionModes GetEngineMode()
		{
			return Helper.GetInstance().ConvZalmeroRecoModeToNativeMode(engine.RecognitionMode);
		}
		#endregion

		#region ツール
		/// <summary>
		/// エンジンのツールが使えるかどうか
		/// </summary>
		public EngineToolStatus GetEngineToolStatus(EngineToolType eTool)
		{
			try
			{
				Helper helper = Helper.GetInstance();
				// The tool type is mapped to a dialog constant, that dialog's status is queried,
				// and the status is mapped back through Helper.
				return helper.ConvZalmeroDlgStatusToEngStatus(engine.DlgStatusGet(helper.ConvEngToolTypeToZalmeroDialogConst(eTool)));
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "GetEngineToolStatus", ex.Message);
				// Any failure, including having no engine loaded, reports the tool as
				// NotAvailable.
				return EngineToolStatus.NotAvailable;
			}
		}

		public void TrainWord(int nWindowHandle)
		{
			ShowTool(EngineToolType.TrainWord, nWindowHandle);
		}

		public void AddNewWord(int nWindowHandle)
		{
			ShowTool(EngineToolType.AddNewWord, nWindowHandle);
		}

		public void ShowSpellDialog(int nWindowHandle)
		{
			ShowTool(EngineToolType.Spell, nWindowHandle);
		}

		public bool StartDNSAudioSetupWizard(int nWindowHandle)
		{
			return ShowTool(EngineToolType.AudioSetupWizard, nWindowHandle);
		}

		public bool StartGeneralTrainingWindow(int nWindowHandle)
		{
			return ShowTool(EngineToolType.GeneralTraining, nWindowHandle);
		}

		public bool StartNewCommandWizard(int nWindowHandle)
		{
			return ShowTool(EngineToolType.AddNewCommand, nWindowHandle);
		}

		/// <summary>
		/// 選択した語の修正ダイアログ（0：表示した、負：表示できない）
		/// </summary>
		public int ShowCorrectionDialog(int nWindowHandle)
		{
			try
			{
				// Aligns the engine's text and selection with the editor first, so the dialog
				// opens on what the user selected.
				SyncSelection();
				dictation.CorrectionDialog(nWindowHandle);
				return 0;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "ShowCorrectionDialog", ex.Message);
				// A missing dictation object also ends here, because the null reference is caught.
				return E_FAIL;
			}
		}

		private bool ShowTool(EngineToolType eTool, int nWindowHandle)
		{
			try
			{
				engine.DlgShow(Helper.GetInstance().ConvEngToolTypeToZalmeroDialogConst(eTool), nWindowHandle, null, null);
				// Raised only after DlgShow returns without throwing, and always with
				// vreToolCancel as the exit code; a throwing DlgShow raises nothing and returns
				// false.
				if (EngineToolCloseEvent != null)
				{
					EngineToolCloseEvent(this, new EngineToolCloseEventArgs(EngineToolExitCode.vreToolCancel));
				}
				return true;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "ShowTool", eTool + ": " + ex.Message);
				return false;
			}
		}
		#endregion

		#region エディタとディクテーション
		/// <summary>
		/// エディタのディクテーションを登録します。
		/// </summary>
		public bool InitializeEditor(IntPtr hWnd, RichTextBox oRichTextEditor)
		{
			try
			{
				// Stored before the engine objects are created, so it stays set even if a later
				// step throws.
				_oRichTextEditor = oRichTextEditor;
				dictation = new ZalmeroDictCustom();
				dictation.Register(null);
				dictation.hWndActivate = hWnd.ToInt32();
				dictation.Active = true;
				// Replacing the range that starts at 0 with length 0 inserts the editor's whole
				// text at position 0.
				dictation.TextSet(oRichTextEditor.Text, 0, 0);
				// If an earlier step threw, voiceCommand is not created and dictation keeps its
				// partly set-up object.
				voiceCommand = new ZalmeroVoiceCmd();
				voiceCommand.Register(string.Empty, null);
				return true;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "InitializeEditor", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// エディタの本文と選択をエンジンのディクテーションに合わせます。
		/// </summary>
		public void SubscribeDNSEvents()
		{
			if (_oRichTextEditor != null)
			{
				// Removing before adding leaves exactly one handler, however many times this is
				// called.
				_oRichTextEditor.TextChanged -= Editor_TextChanged;
				_oRichTextEditor.TextChanged += Editor_TextChanged;
			}
		}

		private void Editor_TextChanged(object sender, EventArgs e)
		{
			// Every edit in the editor copies its text and selection to the engine.
			SyncSelection();
		}

		public void SetDNSResultBoxOption(bool bShow)
		{
			dictation.ShowResultsBox = bShow;
		}

		/// <summary>
		/// エディタの本文と選択をエンジンに渡します。
		/// </summary>
		public void SyncSelection()
		{
			// Does nothing before InitializeEditor or after VRCloseEditor; exceptions from the
			// engine calls below are not caught here.
			if (dictation == null || _oRichTextEditor == null)
			{
				return;
			}
			string engineText = string.Empty;
			dictation.TextGet(ref engineText, null, null);
			if (engineText != _oRichTextEditor.Text)
			{
				// Replaces the engine text over its full length, from 0. For example, engine text
				// "abc" and editor text "abcd" give TextSet("abcd", 0, 3).
				dictation.TextSet(_oRichTextEditor.Text, 0, engineText.Length);
			}
			// The selection is sent even when the text already matched.
			dictation.TextSelSet(_oRichTextEditor.SelectionStart, _oRichTextEditor.SelectionLength);
		}

		/// <summary>
		/// 選択した文字列をエンジンのディクテーションで置き換えます。
		/// </summary>
		public bool SetSelText(string sText)
		{
			try
			{
				// Only the engine's text changes; if the editor's text then differs, the next
				// SyncSelection replaces the engine text with the editor's.
				dictation.TextSet(sText, _oRichTextEditor.SelectionStart, _oRichTextEditor.SelectionLength);
				return true;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, "SetSelText", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// セッション（DRA）を読み込みます。
		/// </summary>
		public bool LoadDictation(string sDraPath)
		{
			// No SyncSelection here, and the loaded session is not copied into the editor by this
			// method.
			return Call("LoadDictation", () => dictation.SessionLoad(sDraPath, null));
		}

		/// <summary>
		/// セッション（DRA）を保存します。
		/// </summary>
		public bool SaveDictation(string sDraPath)
		{
			// Syncing first makes the saved session match what the editor shows.
			SyncSelection();
			return Call("SaveDictation", () => dictation.SessionSave(sDraPath));
		}

		/// <summary>
		/// 語と音声の位置（IDX）を保存します。
		/// </summary>
		public bool SaveIDX(string sIdxPath)
		{
			SyncSelection();
			return Call("SaveIDX", () => dictation.SnapshotSave(sIdxPath, null));
		}

		/// <summary>
		/// 音声（WAV）を、その IDX と共に保存します。
		/// </summary>
		public bool SaveSnapShot(string sWavePath)
		{
			SyncSelection();
			// The index is written next to the wave file with the extension swapped, so "job.wav"
			// gives "job.idx".
			return Call("SaveSnapShot", () => dictation.SnapshotSave(Path.ChangeExtension(sWavePath, ".idx"), sWavePath));
		}

		/// <summary>
		/// Runs the action and returns true, or logs the exception's message under sMethod and
		/// returns false.
		/// </summary>
		private bool Call(string sMethod, Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, CLASSNAME, sMethod, ex.Message);
				return false;
			}
		}
		#endregion

		#region 再生と録音
		/// <summary>
		/// 状態を変えて EngineStateChange を発生させます。
		/// </summary>
		public void ChangeState(EngineStateConstants eNewState)
		{
			EngineStateConstants eOldState = engineState;
			// Setting the current state again raises no event.
			if (eOldState == eNewState)
			{
				return;
			}
			// Updated before the event, so handlers that read EngineState see the new value.
			engineState = eNewState;
			if (EngineStateChange != null)
			{
				EngineStateChange(this, new EngineStateChangeEventArgs(eOldState, eNewState));
			}
		}

		/// <summary>
		/// 再生中なら止め、そうでなければその文字の範囲の音声を再生します。
		/// </summary>
		public void StartStopPlayback(int nStart, int nLength)
		{
			// Acts as a toggle: calling it again while playing stops playback instead of
			// restarting it.
			if (engineState == EngineStateConstants.vreStatePlaying)
			{
				Stop();
				return;
			}
			SyncSelection();
			// The state and PlaybackEvent change only if PlaybackEx did not throw; on failure the
			// state stays as it was.
			if (Call("StartStopPlayback", () => dictation.PlaybackEx(nStart, nLength, 0)))
			{
				ChangeState(EngineStateConstants.vreStatePlaying);
				if (PlaybackEvent != null)
				{
					PlaybackEvent(this, new PlaybackEventArgs(nStart, nLength));
				}
			}
		}

		/// <summary>
		/// 再生を止めます。
		/// </summary>
		public void Stop()
		{
			StopPlaybackAction();
		}

		public void StopPlaybackAction()
		{
			// Does nothing unless the state is playing or paused.
			if (engineState == EngineStateConstants.vreStatePlaying || engineState == EngineStateConstants.VR_STATE_PLAYBACK_PAUSED)
			{
				Call("StopPlaybackAction", () => dictation.PlaybackStop());
				// The state becomes vreStateMicClosed even if PlaybackStop threw, since Call only
				// logs the error.
				ChangeState(EngineStateConstants.vreStateMicClosed);
			}
		}

		/// <summary>
		/// 録音中なら止め、そうでなければマイクの音声の認識を始めます。
		/// </summary>
		public void StartStopRecording()
		{
			// A sleeping microphone counts as recording, so the toggle stops it.
			if (engineState == EngineStateConstants.vreStateMicOpen || engineState == EngineStateConstants.vreStateRecognitionSleeping)
			{
				StopRecordingEx();
			}
			else
			{
				StartRecording();
			}
		}

		/// <summary>
		/// マイクの音声（16 kHz、モノラル、16 ビット）をエンジンに渡し始めます。
		/// </summary>
		public void StartRecording()
		{
			// Stops playback first, so recording started during playback ends that playback.
			StopPlaybackAction();
			SyncSelection();
			// The state becomes vreStateMicOpen only if enabling the audio source did not throw.
			if (Call("StartRecording", () => engine.AudioSourceEnable(1, 16000, 16)))
			{
				ChangeState(EngineStateConstants.vreStateMicOpen);
			}
		}

		public void StopRecordingEx()
		{
			// Acts only in the open or sleeping state, and closes the state even if
			// AudioSourceDisable throws.
			if (engineState == EngineStateConstants.vreStateMicOpen || engineState == EngineStateConstants.vreStateRecognitionSleeping)
			{
				Call("StopRecordingEx", () => engine.AudioSourceDisable());
				ChangeState(EngineStateConstants.vreStateMicClosed);
			}
		}

		/// <summary>
		/// 録音中のマイクをスリープにし、スリープ中なら元に戻します。
		/// </summary>
		public void MicSleepWakeUp()
		{
			// No engine call is made here; the change reaches other code only through
			// EngineStateChange.
			if (engineState == EngineStateConstants.vreStateRecognitionSleeping)
			{
				ChangeState(stateBeforeSleep);
			}
			else if (engineState == EngineStateConstants.vreStateMicOpen)
			{
				// Other states, such as playing or closed, match neither branch and nothing
				// changes.
				stateBeforeSleep = engineState;
				ChangeState(EngineStateConstants.vreStateRecognitionSleeping);
			}
		}

		/// <summary>
		/// 再生か録音をしていれば止めます。
		/// </summary>
		public void StopCurrentActivity()
		{
			// Each call does nothing unless its own activity is running.
			StopPlaybackAction();
			StopRecordingEx();
		}
		#endregion

		#region 音声コマンド
		/// <summary>
		/// 音声コマンドのスクリプトを確かめます（誤りの行と内容）。
		/// </summary>
		public ResultCode CheckScript(string sScript, ref int nLineNumber, ref string sMessage)
		{
			try
			{
				string sError;
				// The returned number is the faulty line, or 0 when the script has no error.
				nLineNumber = voiceCommand.CheckScript(sScript, out sError);
				sMessage = sError ?? string.Empty;
				// For example, 0 gives S_OK, and 5 gives E_FAIL with nLineNumber set to 5.
				return (nLineNumber == 0) ? ResultCode.S_OK : ResultCode.E_FAIL;
			}
			catch (Exception ex)
			{
				// nLineNumber keeps whatever value the caller passed in.
				sMessage = ex.Message;
				return ResultCode.E_FAIL;
			}
		}

		/// <summary>
		/// 音声コマンドを実行します（スクリプトか、コマンドの言葉）。
		/// </summary>
		public void ExecuteCommand(string sCommand, bool bIsCommandWord)
		{
			Call("ExecuteCommand", () =>
			{
				if (bIsCommandWord)
				{
					// Wraps the word in a HeardWord script and doubles its quotes, so say "x"
					// becomes HeardWord "say ""x""".
					voiceCommand.ExecuteScript("HeardWord \"" + sCommand.Replace("\"", "\"\"") + "\"", 0);
				}
				else
				{
					// Other input runs unchanged as script text; errors from either branch,
					// including a null command, are logged and dropped.
					voiceCommand.ExecuteScript(sCommand, 0);
				}
			});
		}
		#endregion

		#region 後片付け
		/// <summary>
		/// 話者を保存して閉じ、エディタのディクテーションを解除します。
		/// </summary>
		public void VRCleanUpInternal()
		{
			StopCurrentActivity();
			Call("VRCleanUpInternal", () =>
			{
				// Saved only when the engine reports that the speaker changed.
				if (engine != null && engine.SpeakerModified)
				{
					engine.SpeakerSave();
				}
			});
			// Closing continues even if saving failed.
			VRCleanUpInternalWithOutSave();
		}

		/// <summary>
		/// 話者を保存せずに閉じ、エディタのディクテーションを解除します。
		/// </summary>
		public void VRCleanUpInternalWithOutSave()
		{
			StopCurrentActivity();
			// The editor objects are released before the speaker is closed.
			VRCloseEditor();
			Call("VRCleanUpInternalWithOutSave", () =>
			{
				// Skipped when there is no engine or no open speaker.
				if (engine != null && !string.IsNullOrEmpty(engine.Speaker))
				{
					engine.SpeakerClose();
				}
			});
		}

		/// <summary>
		/// エディタのディクテーションと音声コマンドを解除します。
		/// </summary>
		public void VRCloseEditor()
		{
			if (_oRichTextEditor != null)
			{
				// Detached first, so later edits no longer call SyncSelection on objects being
				// unregistered.
				_oRichTextEditor.TextChanged -= Editor_TextChanged;
			}
			Call("VRCloseEditor", () =>
			{
				if (dictation != null)
				{
					dictation.UnRegister();
				}
				if (voiceCommand != null)
				{
					voiceCommand.UnRegister();
				}
			});
			// Cleared even if UnRegister threw, so later members see no dictation.
			dictation = null;
			voiceCommand = null;
		}

		/// <summary>
		/// エンジンを後片付けし、DNSCleanUpFinishedEvent を発生させます。
		/// </summary>
		public void CleanUp()
		{
			// Saves and closes the speaker before the engine control is unregistered.
			VRCleanUpInternal();
			ReleaseDNSEngineControl();
			// Raised even when earlier steps failed, because they log errors instead of throwing.
			if (DNSCleanUpFinishedEvent != null)
			{
				DNSCleanUpFinishedEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// エンジンを後片付けし、DNSCleanUpFinishedEvent を発生させます。
		/// </summary>
		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			disposed = true;
			// GC.SuppressFinalize follows the usual dispose pattern once cleanup has run.
			CleanUp();
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
