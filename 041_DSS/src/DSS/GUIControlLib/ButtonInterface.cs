/*
 * Declares, without behaviour, how other code drives the button panel: it writes enable flags and
 * displayed values through properties, presses buttons through paired Down/Up methods, and
 * subscribes to the panel's mouse, click and value-changed events. What each call does is left to
 * the implementing control, so a caller depends only on these members and never on the panel type
 * itself.
 */
using System;
using System.Windows.Forms;
using DSS.DssFormat;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 再生・録音ボタンパネル（ControlPanel）の操作インターフェースです。
	/// PlayButtonEventOperation、DeviceButtonEventOperation、ホットキーはこのインターフェースを通して
	/// ボタンの状態・表示値を変更し、ボタン操作のイベントを受け取ります。
	/// </summary>
	public interface ButtonInterface
	{
		void BackToTheMainWindow();
		event EventHandler CancelClick;
		void CancelDictationButton();
		int Channel { get; set; }
		void CueButtonDown();
		void CueButtonUp();
		void DictationInstructionCommentModeButtonDown();
		void DictationInstructionCommentModeButtonUp();
		/// <summary>
		/// DisIndicatorMove, IndicatorPosition, OtherPosition and RecordMode are set-only, so a
		/// caller cannot read back what it wrote through this interface and must keep its own copy
		/// if it needs one.
		/// </summary>
		bool DisIndicatorMove { set; }
		bool DisplayLengthInsteadOfRemaning { get; set; }
		bool EnableCancelButton { get; set; }
		bool EnableEndButton { get; set; }
		bool EnableFastForwardButton { get; set; }
		bool EnableFinifshedButton { get; set; }
		bool EnableInfoButton { get; set; }
		bool EnableInsertOverButton { get; set; }
		bool EnableInstCommentButton { get; set; }
		bool EnableMicButton { get; set; }
		bool EnableNextIndexMarkButton { get; set; }
		bool EnablePendingButton { get; set; }
		bool EnablePlayButton { get; set; }
		bool EnablePreviousIndexMarkButton { get; set; }
		bool EnablePriorityButton { get; set; }
		bool EnableRecodeVerbalButton { get; set; }
		bool EnableRecordButton { get; set; }
		bool EnableRewindButton { get; set; }
		bool EnableStartButton { get; set; }
		bool EnableUserCustomizeButton { get; set; }
		event MouseEventHandler EndMouseUp;
		event MouseEventHandler FastForwardMouseDown;
		event MouseEventHandler FastForwardMouseUp;
		void FastFowardButtonDown();
		event EventHandler FastFowardButtonDownEvent;
		/// <summary>
		/// FastFowardButtonPushed, RewindButtonPushed and RecodeVerbalButtonPushed are readable and
		/// writable state, kept apart from the Down/Up methods and the down/up events of the same
		/// buttons.
		/// </summary>
		bool FastFowardButtonPushed { get; set; }
		void FastFowardButtonUp();
		event EventHandler FastFowardButtonUpEvent;
		event EventHandler FastFowardDoubleClick;
		event EventHandler FinifshedClick;
		void Finished();
		void FinishedAndGoNextFile();
		void FinishedDictationButton();
		void GoNextFile();
		bool HighPriority { get; set; }
		int[] IndexMarks { get; set; }
		event EventHandler IndicatorDragEnd;
		event EventHandler IndicatorDragStart;
		/// <summary>
		/// IndicatorPosition and OtherPosition are uint, like PlayPosition and PlayLength, so
		/// positions passed through here are never negative.
		/// </summary>
		uint IndicatorPosition { set; }
		event MouseEventHandler InfoMouseUp;
		void InformationButtonDown();
		/// <summary>
		/// A call made through the interface takes its default of false for activatesComment from
		/// this declaration, whatever default an implementation declares.
		/// </summary>
		void InformationButtonUp(bool activatesComment = false);
		void InsertIndexMarkButtonDown();
		void InsertIndexMarkButtonUp();
		bool InsertMode { get; set; }
		event MouseEventHandler InsertOverMouseUp;
		bool InstCommentMode { get; set; }
		event MouseEventHandler InstCommentMouseUp;
		/// <summary>
		/// Pairs with StartPlayButtonBlink and StopPlayButtonBlink, so a caller can query the blink
		/// state it switched.
		/// </summary>
		bool IsPlayButtonBlinking();
		bool IsSupportCloseTalk { get; set; }
		void JumpToEndButtonDown();
		void JumpToEndButtonUp();
		void JumpToTopButtonDown();
		void JumpToTopButtonUp();
		/// <summary>
		/// The one member that hands out the Control itself; every other member works through typed
		/// values and events.
		/// </summary>
		Control MainControl { get; }
		event MouseEventHandler MicMouseUp;
		AudioRecSense MicSens { get; set; }
		event MouseEventHandler NextIndexMarkMouseDown;
		event MouseEventHandler NextIndexMarkMouseUp;
		void NoiseDown();
		void NoiseUp();
		int NoiseValue { get; set; }
		/// <summary>
		/// Value changes use EventBase.ValueChangedEventHandler, button presses use
		/// MouseEventHandler, and clicks, double-clicks and the Down/Up events use plain
		/// EventHandler.
		/// </summary>
		event EventBase.ValueChangedEventHandler NoiseValueChanged;
		uint OtherPosition { set; }
		event EventBase.ValueChangedEventHandler OtherPositionValueChanged;
		void Pending();
		void PendingAndGoNextFile();
		event EventHandler PendingClick;
		void PendingDictationButton();
		bool PlayButtonOn { get; set; }
		uint PlayLength { get; set; }
		uint PlayPosition { get; set; }
		void PlayStopButtonDown();
		/// <summary>
		/// Only the Up half takes an argument here, whereas RecordButtonDown and RecordButtonUp
		/// both take toggle.
		/// </summary>
		void PlayStopButtonUp(bool play);
		event MouseEventHandler PlayStopMouseDown;
		event MouseEventHandler PlayStopMouseUp;
		event EventBase.ValueChangedEventHandler PositionValueChanged;
		event MouseEventHandler PreviousIndexMarkMouseDown;
		event MouseEventHandler PreviousIndexMarkMouseUp;
		event MouseEventHandler PriorityMouseUp;
		event MouseEventHandler RecodeMouseDown;
		event MouseEventHandler RecodeMouseUp;
		bool RecodeVerbalButtonPushed { get; set; }
		event MouseEventHandler RecodeVerbalMouseDown;
		event MouseEventHandler RecodeVerbalMouseUp;
		void RecordButtonDown(bool toggle);
		bool RecordButtonOn { get; set; }
		void RecordButtonUp(bool toggle);
		bool RecordMode { set; }
		void RecordVerbalCommentButtonDown();
		void RecordVerbalCommentButtonUp();
		void RevButtonUp();
		void RevdButtonDown();
		void RewindButtonDown();
		event EventHandler RewindButtonDownEvent;
		bool RewindButtonPushed { get; set; }
		void RewindButtonUp();
		event EventHandler RewindButtonUpEvent;
		event EventHandler RewindDoubleClick;
		event MouseEventHandler RewindMouseDown;
		event MouseEventHandler RewindMouseUp;
		/// <summary>
		/// Sets the left and right levels separately, alongside the single VolumeValue property.
		/// </summary>
		void SetVolume(uint left, uint right);
		event MouseEventHandler SettingMouseUp;
		event EventHandler SpaceKeyUp;
		void SpeedDown();
		void SpeedUp();
		int SpeedValue { get; set; }
		event EventBase.ValueChangedEventHandler SpeedValueChanged;
		event MouseEventHandler StartMouseUp;
		void StartPlayButtonBlink();
		event MouseEventHandler StatusMouseUp;
		void StopPlayButtonBlink();
		void SwitchBetweenDictationButtonDown();
		void SwitchBetweenDictationButtonUp();
		void SwitchBetweenPriorytyButtonDown();
		void SwitchBetweenPriorytyButtonUp();
		void SwitchBetweenWriteModeButtonDown();
		void SwitchBetweenWriteModeButtonUp();
		TimeDomain.enumScale TimeScale { get; set; }
		event EventBase.ValueChangedEventHandler TimeScaleValueChanged;
		void ToneDown();
		void ToneUp();
		int ToneValue { get; set; }
		event EventBase.ValueChangedEventHandler ToneValueChanged;
		event MouseEventHandler ToolMouseUp;
		event MouseEventHandler TransciribeBarMouseUp;
		event MouseEventHandler UserCustomizeMouseUp;
		DssVerbalComment[] VerbalComments { get; set; }
		bool VisibleStatusBar { get; set; }
		bool VisibleToolBar { get; set; }
		void VolumeDown();
		void VolumeUp();
		uint VolumeValue { get; set; }
		event EventBase.ValueChangedEventHandler VolumeValueChanged;
	}
}
