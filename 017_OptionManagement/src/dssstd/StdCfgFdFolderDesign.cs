using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgFdFolderDesignクラスの定義
	/// </summary>
	internal class StdCfgFdFolderDesign : OptionManagement.dss.CfgFdFolderDesign
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgFdFolderDesign(XmlDocument xDoc) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// フォルダ新規作成 許可設定 グループ権限設定
		/// </summary>
		public override string strNewGroup
		{
			get
			{
				// Always blank; writes are ignored.
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// フォルダ新規作成 許可設定 ユーザー権限設定
		/// </summary>
		public override string strNewUser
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
		/// フォルダ変更 追加設定 グループ権限設定
		/// </summary>
		public override string strAddGroup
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
		/// フォルダ変更 追加設定 ユーザー権限設定
		/// </summary>
		public override string strAddUser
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
		/// フォルダ変更 削除設定 グループ権限設定
		/// </summary>
		public override string strDeleteGroup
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
		/// フォルダ変更 削除設定 ユーザー権限設定
		/// </summary>
		public override string strDeleteUser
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
