namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgFdFolderMailクラスの定義
	/// </summary>
	internal class StdCfgFdFolderMail : OptionManagement.dss.CfgFdFolderMail
	{
		#region プロパティ
		/// <summary>
		/// 自動メール設定 グループ権限設定
		/// </summary>
		public override string strGroup
		{
			get
			{
				// Always blank; the setter drops values.
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 自動メール設定 ユーザー権限設定
		/// </summary>
		public override string strUser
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
