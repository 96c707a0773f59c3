using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfGeneralクラスの定義
	/// </summary>
	internal class StdCfgWfGeneral : OptionManagement.dss.CfgWfGeneral
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgWfGeneral( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 削除オプション設定 グループ権限設定
		/// </summary>
		public override string strDeleteOptionGroup
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 削除オプション設定 ユーザー権限設定
		/// </summary>
		public override string strDeleteOptionUser
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 時刻設定 グループ権限設定
		/// </summary>
		public override string strSynchronizeTimeGroup
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 時刻設定 ユーザー権限設定
		/// </summary>
		public override string strSynchronizeTimeUser
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// ファイル名設定　解決方法
		/// </summary>
		public override uint uiResolveFilename
		{
			get
			{
				// Filename resolution is fixed at 1 whatever the store holds.
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		/// ファイル名設定 グループ権限設定
		/// </summary>
		public override string strResolveFilenameGroup
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// ファイル名設定 ユーザー権限設定
		/// </summary>
		public override string strResolveFilenameUser
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 更新間隔設定 グループ権限設定
		/// </summary>
		public override string strRefreshIntervalGroup
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 更新間隔設定 ユーザー権限設定
		/// </summary>
		public override string strRefreshIntervalUser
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
