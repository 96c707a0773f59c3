using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgMnPermissionクラスの定義
	/// </summary>
	public class StdCfgMnPermission : OptionManagement.dss.CfgMnPermission
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgMnPermission( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// グループ
		/// </summary>
		public override string strPermissionGroup
		{
			get
			{
				// Always blank; the setter ignores writes, so a permission can never be stored
				// through this object.
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// ユーザー
		/// </summary>
		public override string strPermissionUser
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
