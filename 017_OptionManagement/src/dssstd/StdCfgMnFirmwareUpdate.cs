using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgMnFirmwareUpdateクラスの定義
	/// </summary>
	public class StdCfgMnFirmwareUpdate : OptionManagement.dss.CfgMnFirmwareUpdate
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgMnFirmwareUpdate( XmlDocument xDoc ) : base( xDoc )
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
