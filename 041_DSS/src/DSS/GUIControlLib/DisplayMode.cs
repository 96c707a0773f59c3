namespace DSS.GUIControlLib
{
	/// <summary>
	/// トランスクライブバーの表示の用途です。
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>再生（再生コントロールのアプリケーション）</summary>
		Playback,
		/// <summary>書き起こし（メイン画面から開く）</summary>
		Transcription,
	}
}
