using System;

namespace  DSS
{
	/// <summary>
	/// 該当アクションコマンドを列挙した列挙型
	/// </summary>
	public enum MainCommand
	{
		EditDictation,												// = 0	録音編集・浄書
		VoiceRecognition,											// = 1	音声認識
		Delete,														// = 2	削除
		SelectAll,													// = 3	全選択
		Split,														// = 4	録音分割
		Properties,													// = 5	プロパティ表示
		EditJobData,												// = 6	編集情報表示
		NewIndexMark,												// = 7	しおり・索引新規追加
		DeleteIndexMark,											// = 8	しおり・索引削除
		ViewAllIndexMark,											// = 9	しおり・索引表示
		Join,														// = 10 録音結合
		Convert,													// = 11 録音変換
		Export,														// = 12 エクスポート
		Encrypt,													// = 13	暗号化
		Decrypt,													// = 14	復号化
		MoveToFolder,												// = 15	フォルダへ送信
		CopyToFolder,												// = 16	フォルダへコピー
		SendDictationManually,										// = 17	録音を送る（手動配信）
		UploadSelectedFiles,										// = 18	選択ファイルをFTPアップロード
		ChangeStatus,												// = 19	処理状況変更
		StartTranscription,											// = 20	浄書開始
		RealTimeVoiceRecognition,									// = 21	音声認識
		BackgroundVoiceRecognitionAddQueue,							// = 22	バックグラウンド音声認識
		BackgroundVoiceRecognitionProcess,							// = 23	バックグラウンド音声認識
		/// <summary>
		/// Both background recognition members stand for different steps: one adds the job to the
		/// queue and the other processes it.
		/// </summary>
		AdaptationAddQueue,											// = 24 単語追加・学習サーバへ追加の内部開始
                                                                	
		StartCorrection,											// = 25	校正開始
		StartCorrection_ReadOnly,									// = 26	校正開始(閲覧モード)

		// Values the callers name that the list above lacks
		AbortDocument = 27,
		AddTrailingNoise = 28,
		Back = 29,
		ConvertToDictation = 30,
		COPY_UPLOAD = 31,
		DeleteFromProperties = 32,
		DownloadOKCustom = 33,
		EditJobStatus = 34,
		EditSummaryInformation = 35,
		FillOut = 36,
		Jog = 37,
		LoadFolderData = 38,
		MigrateDictation = 39,
		MigrateWithOption = 40,
		MoveToDictation = 41,
		MoveToFinish = 42,
		MoveToFixing = 43,
		MoveToInprocess = 44,
		MoveToInprocessJustice = 45,
		MoveToInserted = 46,
		MoveToPause = 47,
		MoveToProgressHJJustice = 48,
		MoveToProgressRecJustice = 49,
		MoveToSummary = 50,
		MoveToToRevised = 51,
		NONE = 52,
		PlayDictation = 53,
		PlayTranscription = 54,
		ProgressJustice = 55,
		QuickDictation = 56,
		RecieveDictationCustom = 57,
		RegisterTemplate = 58,
		Remove = 59,
		RemoveOKAll = 60,
		RemoveOKCustom = 61,
		Reservation = 62,
		ReturnJob = 63,
		Reverse = 64,
		SelectOrganization = 65,
		SelectTemplate = 66,
		Shuttle = 67,
		TranscribeAssistant = 68,
		TranscribeAssistantShort = 69,
		UseOrganization = 70,
		UseTemplate = 71,
		VoiceRecognitionCorrect = 72,
		WORKITEM_COPY_FINISHED = 73,
		WORKITEM_MOVE_FINISHED = 74,

		// Other names the callers give the values above
		DictationEdit = EditDictation,
		DELETE_ITEM_2 = Delete,
		DECRYPT_ITEM_14 = Decrypt,
		EncryptDictationFile = Encrypt,
		ConvertAudioFormat = Convert,
		Transcribe = StartTranscription,
		// the change of a dictation's process status, which 041's process status editor checks
		ChangeProcess = ChangeStatus,
	}
}
