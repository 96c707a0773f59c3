namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfRuleクラスの定義
	/// </summary>
	internal class StdCfgWfRule : OptionManagement.dss.CfgWfRule
	{
		#region プロパティ
		/// <summary>
		/// 条件（作成者）
		/// </summary>
		public override string strAuthor
		{
			get
			{
				// The rule condition always reads blank and ignores writes.
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 振り分け先フォルダ
		/// </summary>
		public override string strFolder
		{
			get
			{
				return "";
			}
			set
			{
			}
		}
		#endregion // プロパティ
	}
}
