namespace DSS
{
	/// <summary>
	/// 録音管理テーブルの送信状態を列挙した列挙型
	/// </summary>
	public enum UpdateOption
	{
		/// <summary>
		/// No member has the value 0, so default(UpdateOption) is not a named value.
		/// </summary>
		OnlySet								= 1,				//設定のみ
		AllSet								= 2,				//２＝初期化および設定
	};
}
