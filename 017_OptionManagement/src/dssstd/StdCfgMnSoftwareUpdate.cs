using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgMnSoftwareUpdateクラスの定義
	/// </summary>
	public class StdCfgMnSoftwareUpdate : OptionManagement.dss.CfgMnSoftwareUpdate
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgMnSoftwareUpdate( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 機能設定 グループ権限設定
		/// </summary>
		public override string strGroup
		{
			get
			{
				// Always blank; assigned values are dropped.
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 機能設定 ユーザー権限設定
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
