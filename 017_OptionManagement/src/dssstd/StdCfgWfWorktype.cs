using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfWorktypeクラスの定義
	/// </summary>
	internal class StdCfgWfWorktype : OptionManagement.dss.CfgWfWorktype
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xmlDoc">ワークタイプのデータが入っているXmlDocument</param>
		public StdCfgWfWorktype( XmlDocument xmlDoc ) : base( xmlDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// ワークタイプ一覧:追加 グループ権限設定
		/// </summary>
		public override string strWorktypeListAddGroup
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
		/// ワークタイプ一覧:追加 ユーザー権限設定
		/// </summary>
		public override string strWorktypeListAddUser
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
		/// ワークタイプ一覧:変更 グループ権限設定
		/// </summary>
		public override string strWorktypeListModifyGroup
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
		/// ワークタイプ一覧:変更 ユーザー権限設定
		/// </summary>
		public override string strWorktypeListModifyUser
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
		/// ワークタイプ一覧:削除 グループ権限設定
		/// </summary>
		public override string strWorktypeListRemoveGroup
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
		/// ワークタイプ一覧:削除 ユーザー権限設定
		/// </summary>
		public override string strWorktypeListRemoveUser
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
		/// ワークタイプ一覧:上に移動 グループ権限設定
		/// </summary>
		public override string strWorktypeListUpGroup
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
		/// ワークタイプ一覧:上に移動 ユーザー権限設定
		/// </summary>
		public override string strWorktypeListUpUser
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
		/// ワークタイプ一覧:下に移動 グループ権限設定
		/// </summary>
		public override string strWorktypeListDownGroup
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
		/// ワークタイプ一覧:下に移動 ユーザー権限設定
		/// </summary>
		public override string strWorktypeListDownUser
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
		/// ワークタイプリスト内のワークタイプIDリスト
		/// </summary>
		public override ArrayList arrWorktypeIDList
		{
			get
			{
				// A new empty list on every read; items added to it are not kept.
				return new ArrayList();
			}
			set
			{
			}
		}
		#endregion // プロパティ
	}
}
