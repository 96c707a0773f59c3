namespace  DSS
{
	/// <summary>
	/// 録音フォーマットを列挙した列挙型
	/// </summary>
	public enum EncodeFormat
	{
		/// <summary>
		/// Stored as numbers, so existing values must keep their numbers.
		/// </summary>
		LP									= 0,				//長時間
		SP									= 1,				//標準
		QP									= 2,				//高品質
	};
}
