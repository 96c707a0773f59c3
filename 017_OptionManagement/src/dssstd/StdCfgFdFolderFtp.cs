namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgFdFolderFtpクラスの定義
	/// </summary>
	internal class StdCfgFdFolderFtp : OptionManagement.dss.CfgFdFolderFtp
	{
		#region プロパティ
		/// <summary>
		/// 自動FTP設定 グループ権限設定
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
		/// 自動FTP設定 ユーザー権限設定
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
