namespace DSS
{
	/// <summary>
	/// 受信状態の状態を列挙した列挙型
	/// </summary>
	public enum DictationStatus
	{
		/// <summary>
		/// default(DictationStatus), which is 0, is Pending and not Unknown.
		/// </summary>
		Unknown				= -1,								//不明
		Pending				= 0,								//準備中
		Inprogress			= 1,								//実行中
		Interrupted			= 2,								//中断中
		Finished			= 3,								//終了
		Waiting				= 4,								//処理待ち
		Failed				= 5,								//失敗

		// Values the callers name that the list above lacks
		Accepted = 6,
		Authorized = 7,
		BackgroundVRWaiting = 8,
		Cancel = 9,
		Checkout = 10,
		Deleted = 11,
		DICTATION_RECORD_STAND_BY = 12,
		Done = 13,
		Download = 14,
		Edited = 15,
		Editing = 16,
		HANDLING = 17,
		Hold = 18,
		Incomplete = 19,
		NA = 20,
		New = 21,
		NoStatus = 22,
		OPERATING = 23,
		OutOfSubject = 24,
		Queued = 25,
		Recorded = 26,
		Recording = 27,
		RecordingFinished = 28,
		ReservationReserved = 29,
		SendBack = 30,
		Sending = 31,
		TranscriptionFinished = 32,
		TYPIST_SENDERROR = 33,
		Unedited = 34,
		WaitingForAutoCorrecting = 35,
		WaitingSend = 36,
		WordOpen = 37,
		// the send's last state in 041's list (the dictation has gone), after sending
		Sent = 38,

		// Other names the callers give the values above
		AlreadyCompleted_3 = Finished, COMP = Finished, COMPLETE = Finished, COMPLETED = Finished, Completed = Finished,
		DICTATION_FINISHED = Finished, FINISHED = Finished,
		INTERRUPTED = Interrupted,
		InProgress7 = Inprogress, OnProcess = Inprogress,
		WAITING = Waiting,
		DELETED = Deleted,
		DICTATION_RECORDING = Recording, NOW_RECORDING = Recording,
		Uncompleted = Incomplete, UNCOMPLETED = Incomplete,
		SENDING = Sending,
		Downloaded = Download,
		dsFinished = Finished,
		// the status of a list row not yet given a work item
		STATUS_DEFAULT = Unknown,

		// States 041's lists name that the list above lacks: a row waiting for nothing, and one ready for adaptation
		Idle = 39, Ready,

		// States 041's kit names that the list above lacks: a dictation reset to not transcribed,
		// a template being transcribed, an edited one not assigned, the speech recognition of a
		// scanned read-out waiting or failed, one sent to transcription, and the recording's status
		// before a save chose one
		NotTranscribed = 41, Transcribing, NotAssigned, SPEECH_RECOGNITION_WAITING, SPEECH_RECOGNITION_ERROR,
		TranscriptionRequest, Standard,

		// The end states 041's editor windows name: none set yet (a close by the user is left to the
		// owner), not valid, received (finished in the editor) and not started
		StatusNotSet = 48, INVALID, Received, UN_START,
	};
}
