namespace DSS
{
	/// <summary>
	/// 受信状態の状態を列挙した列挙型
	/// </summary>
	public enum DictationStatus
	{
		/// <summary>
		/// default(DictationStatus), which is 0, is Pending and not Unknown.
		/// </summary>
		Unknown				= -1,								//不明
		Pending				= 0,								//準備中
		Inprogress			= 1,								//実行中
		Interrupted			= 2,								//中断中
		Finished			= 3,								//終了
		Waiting				= 4,								//処理待ち
		Failed				= 5,								//失敗
	};
}
