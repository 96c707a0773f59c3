namespace DSS.GUIControlLib
{
	/// <summary>
	/// メイン画面のツールバーの種類です。値はツールバーのカスタマイズ画面の選択肢の順（ツールバーごとの一覧の添字）です。
	/// </summary>
	public enum ToolbarType
	{
		/// <summary>標準</summary>
		Standard = 0,
		/// <summary>編集</summary>
		Edit,
		/// <summary>メール/FTP</summary>
		Email,
		/// <summary>音声認識</summary>
		Voice,
	}
}
