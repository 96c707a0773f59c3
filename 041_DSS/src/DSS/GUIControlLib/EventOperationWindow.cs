namespace DSS.GUIControlLib
{
	/// <summary>
	/// 機器ボタンのイベントを受ける画面の種別です。DVR のファンクションボタンはこの種別ごとのコマンドに変換されます。
	/// </summary>
	public enum EventOperationWindow
	{
		/// <summary>画面が指定されていない（変換しない）</summary>
		Undefined,
		/// <summary>メイン画面、ダイレクト録音画面以外のモジュール</summary>
		Unknown,
		/// <summary>メイン画面</summary>
		MainWindow,
		/// <summary>ダイレクト録音画面</summary>
		DirectRecordingWindow,
		/// <summary>音声認識エディタ</summary>
		VoiceRecognition
	}
}
