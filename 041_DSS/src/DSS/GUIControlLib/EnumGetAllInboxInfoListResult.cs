namespace DSS.GUIControlLib
{
	/// <summary>
	/// Outlook の受信トレイの一覧を取得した結果
	/// </summary>
	public enum EnumGetAllInboxInfoListResult
	{
		/// <summary>取得できた</summary>
		Success,
		/// <summary>既定のプロファイルでログオンできなかった</summary>
		LogonProfileError,
		/// <summary>Outlook を使えなかった</summary>
		Failure,
	}
}
