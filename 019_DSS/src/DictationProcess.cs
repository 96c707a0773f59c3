namespace  DSS
{
	/// <summary>
	/// ディクテーション処理を列挙した列挙型
	/// </summary>
	public enum DictationProcess
	{
		/// <summary>
		/// Unknown is -1, so default(DictationProcess), which is 0, means Recording and not
		/// Unknown.
		/// </summary>
		Unknown				= -1,								//不明
		Recording			= 0,								//録音
		Playback			= 1,								//再生
		Export				= 2,								//エクスポート
		Transcription		= 3,								//浄書
		VoiceRecognition	= 4,								//音声認識
		Archiving			= 5,								//アーカイブ
		Sending				= 6,								//送信
		Delete				= 7,								//削除

		// Values the callers name that the list above lacks
		ApplicationProcessEnded = 8,
		AUTODELETED = 9,
		BackgroundVR = 10,
		BACKUP = 11,
		Bit4_Working = 12,
		DEV = 13,
		Downloaded = 14,
		Edited = 15,
		End = 16,
		FileOperation = 17,
		Finished = 18,
		HANDLE_DICTATION = 19,
		Incomplete = 20,
		INITIAL = 21,
		InProgress = 22,
		INPUT = 23,
		Inquire = 24,
		InWork = 25,
		LocalDownloaded = 26,
		NA = 27,
		NeedAdaptation = 28,
		NeedsConfirmation = 29,
		NO_SERVER_PROCESS = 30,
		None = 31,
		NoProcess = 32,
		NotStarted0 = 33,
		ProgressHJ = 34,
		ProgressRec = 35,
		Recieved = 36,
		Remand = 37,
		REPLIED = 38,
		Responsed = 39,
		SAVED = 40,
		SendReserved = 41,
		UnAttended = 42,
		Untreated = 43,
		Uploaded = 44,
		Validate = 45,
		VRAdjustmentReceived = 46,
		VRSetReceived = 47,
		VRWork = 48,
		Waiting = 49,
		WaitingForInput = 50,
		WaitingForTranscription = 51,
		Work = 52,
		WorkCompleted = 53,
		Working = 54,

		// Other names the callers give the values above
		DICTATION_PROCESS_TRANSCRIPTION = Transcription, Transcribe = Transcription, TRANSCRIPTION = Transcription,
		Recognition = VoiceRecognition,
		Send = Sending, SENT = Sending,
		DELETED = Delete, Deleted_7 = Delete,
		Dictating = Recording,
		FINISHED = Finished,
		// The notifier's names: a dictation, its transcription, its speech recognition
		dpDictation = Recording, dpEditing = Transcription, dpDictationandEdit = VoiceRecognition,
		// the process of a list row not yet given a work item
		DICTATION_PROCESS_INIT = Unknown,

		// Name 041's adaptation list gives the recording process
		Dictation = Recording,
		// Processes 041's kit names that the list above lacks: not yet dictated, a scanned
		// read-out, the start of a transcription and the correction of a typed text
		notDictated = 55, SCANNED_READOUT, TranscriptionBegining, TypeCorrection,
	};
}
