/*
 * Gives each hotkey command of the keyboard settings a name of its own in CommandEntity.CommandID,
 * and every value is copied from the matching OptionManagement.KeyboardCommand member. Because the
 * values are shared, a CommandID and a KeyboardCommand convert into each other with a plain cast
 * and no lookup table. A keyboard setting read as a number can therefore be cast straight to
 * CommandID.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// キーボード設定（ホットキー）のコマンド
	/// </summary>
	public class CommandEntity
	{
		/// <summary>
		/// コマンドID。キーボード設定のコマンドの名前（CfgUsKeyboardCommand.uiName）と同じ値です。
		/// </summary>
		public enum CommandID : uint
		{
			/// <summary>
			/// Each member takes the value of one KeyboardCommand member; most keep its name, and
			/// the ones noted below are renamed.
			/// </summary>
			PlayStop = OptionManagement.KeyboardCommand.PlayStop,
			Stop = OptionManagement.KeyboardCommand.Stop,
			FastForward = OptionManagement.KeyboardCommand.FastForward,
			Rewind = OptionManagement.KeyboardCommand.Rewind,
			NextIndexMark = OptionManagement.KeyboardCommand.NextIndexMark,
			PreviousIndexMark = OptionManagement.KeyboardCommand.PreviousIndexMark,
			NextVerbalComment = OptionManagement.KeyboardCommand.NextVerbalComment,
			PreviousVerbalComment = OptionManagement.KeyboardCommand.PreviousVerbalComment,
			JumpToTop = OptionManagement.KeyboardCommand.JumpToTop,
			JumpToEnd = OptionManagement.KeyboardCommand.JumpToEnd,
			VolumeUp = OptionManagement.KeyboardCommand.VolumeUp,
			VolumeDown = OptionManagement.KeyboardCommand.VolumeDown,
			SpeedUp = OptionManagement.KeyboardCommand.SpeedUp,
			SpeedDown = OptionManagement.KeyboardCommand.SpeedDown,
			ToneUp = OptionManagement.KeyboardCommand.ToneUp,
			ToneDown = OptionManagement.KeyboardCommand.ToneDown,
			/// <summary>
			/// Spelled NoiseCansellation here, it holds the value of
			/// KeyboardCommand.NoiseCancellationLevel.
			/// </summary>
			NoiseCansellation = OptionManagement.KeyboardCommand.NoiseCancellationLevel,
			InsertIndexMark = OptionManagement.KeyboardCommand.InsertIndexMark,
			DeleteIndexMark = OptionManagement.KeyboardCommand.DeleteIndexMark,
			/// <summary>
			/// Holds the value of the comment-mode command DictationInstructionCommentMode, not of
			/// a separate comment command.
			/// </summary>
			DictationInstructionComment = OptionManagement.KeyboardCommand.DictationInstructionCommentMode,
			SwitchPlaybackViewMode = OptionManagement.KeyboardCommand.SwitchPlaybackViewMode,
			SwitchRemainLengthIndication = OptionManagement.KeyboardCommand.SwitchRemainLengthIndication,
			BackToTheMainWindow = OptionManagement.KeyboardCommand.BackToTheMainWindow,
			Finished = OptionManagement.KeyboardCommand.Finished,
			Pending = OptionManagement.KeyboardCommand.Pending,
			GoNextFile = OptionManagement.KeyboardCommand.GoNextFile,
			FinishedAndGoNextFile = OptionManagement.KeyboardCommand.FinishedAndGoNextFile,
			PendingAndGoNextFile = OptionManagement.KeyboardCommand.PendingAndGoNextFile,
			Record = OptionManagement.KeyboardCommand.Record,
			RecordVerbalComment = OptionManagement.KeyboardCommand.RecordVerbalComment,
			/// <summary>
			/// This member and the two below carry shortened names of the KeyboardCommand members
			/// for switching priority, conference/dictation and insert/overwrite.
			/// </summary>
			SwitchPriority = OptionManagement.KeyboardCommand.SwitchBetweenHighAndNormalPriority,
			SwitchDictation = OptionManagement.KeyboardCommand.SwitchBetweenConferenceAndDictation,
			Switchmode = OptionManagement.KeyboardCommand.SwitchBetweenInsertAndOverwriteMode,
			PendingDictation = OptionManagement.KeyboardCommand.PendingDictation,
			FinishDictation = OptionManagement.KeyboardCommand.FinishDictation,
			ChangeSavingFolder = OptionManagement.KeyboardCommand.ChangeSavingFolder,
			SendNotSendDictation = OptionManagement.KeyboardCommand.SendNotsendFinishedDictation,
			DeleteInstructionComment = OptionManagement.KeyboardCommand.DeleteInstructionComment,
			Undo = OptionManagement.KeyboardCommand.Undo,
			Redo = OptionManagement.KeyboardCommand.Redo,
			/// <summary>
			/// CancelDictation holds the value of the general KeyboardCommand.Cancel, so a Cancel
			/// read from the settings casts to this member.
			/// </summary>
			CancelDictation = OptionManagement.KeyboardCommand.Cancel,
			NewDictation = OptionManagement.KeyboardCommand.NewDictation,
			EditDictation = OptionManagement.KeyboardCommand.EditDictation,
			/// <summary>
			/// Holds KeyboardCommand.StartVoiceRecognition, as does
			/// HotkeyCommandType.DictationRealtimeVR in CommonMethods, so the two enums convert
			/// into each other by cast.
			/// </summary>
			DoRealTimeVoiceRecognition = OptionManagement.KeyboardCommand.StartVoiceRecognition,
			PropertyView = OptionManagement.KeyboardCommand.PropertyView,
			HotkeysOnOff = OptionManagement.KeyboardCommand.HotkeysOnOff,
			/// <summary>
			/// DownLoadAll, with its capital L, holds KeyboardCommand.DownloadAll.
			/// </summary>
			DownLoadAll = OptionManagement.KeyboardCommand.DownloadAll,
			StartTranscription = OptionManagement.KeyboardCommand.StartTranscription,
		}
	}
}
