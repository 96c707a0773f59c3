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
	};
}
