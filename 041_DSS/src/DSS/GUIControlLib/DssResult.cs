namespace DSS.GUIControlLib
{
	/// <summary>
	/// 処理結果
	/// </summary>
	public enum DssResult
	{
		/// <summary>成功</summary>
		Success,
		/// <summary>該当データなし</summary>
		NoData
	}
}
