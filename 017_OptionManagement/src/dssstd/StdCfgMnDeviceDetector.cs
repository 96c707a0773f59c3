using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgMnDeviceDetectorクラスの定義
	/// </summary>
	public class StdCfgMnDeviceDetector : OptionManagement.dss.CfgMnDeviceDetector
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgMnDeviceDetector( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 自動起動と自動終了 グループ権限設定
		/// </summary>
		public override string strAutoStartGroup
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
		/// 自動起動と自動終了 ユーザー権限設定
		/// </summary>
		public override string strAutoStartUser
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
