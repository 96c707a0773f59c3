namespace  DSS
{
	/// <summary>
	/// データ格納場所を列挙した列挙型
	/// </summary>
	public enum LocationStatus
	{
		/// <summary>
		/// The default value, 0, is LocalItem.
		/// </summary>
		LocalItem							= 0,				//ローカル
		NetworkItem							= 1,				//ネットワーク
	};
}
