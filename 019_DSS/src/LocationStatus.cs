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

		// Values the callers name that the list above lacks
		LINKED = 2,
		Offline = 3,
		Server = 4,
		ServerOnly = 5,
		Shared = 6,
		System = 7,

		// Other names the callers give the values above
		Network = NetworkItem, NetworkFolder = NetworkItem, OnNetwork = NetworkItem,
		OnLocal = LocalItem,
		OnServer = Server,
	};
}
