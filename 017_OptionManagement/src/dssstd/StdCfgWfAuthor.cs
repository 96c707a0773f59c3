using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfAuthorクラスの定義
	/// </summary>
	internal class StdCfgWfAuthor : OptionManagement.dss.CfgWfAuthor
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xmlDoc">作成者のデータが入っているXmlDocument</param>
		public StdCfgWfAuthor( XmlDocument xmlDoc ) : base( xmlDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 作成者一覧:追加 グループ権限設定
		/// </summary>
		public override string strAuthorListAddGroup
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
		/// 作成者一覧:追加 ユーザー権限設定
		/// </summary>
		public override string strAuthorListAddUser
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
		/// 作成者一覧:変更 グループ権限設定
		/// </summary>
		public override string strAuthorListModifyGroup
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
		/// 作成者一覧:変更 ユーザー権限設定
		/// </summary>
		public override string strAuthorListModifyUser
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
		/// 作成者一覧:削除 グループ権限設定
		/// </summary>
		public override string strAuthorListRemoveGroup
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
		/// 作成者一覧:削除 ユーザー権限設定
		/// </summary>
		public override string strAuthorListRemoveUser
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
		/// 作成者一覧:上に移動 グループ権限設定
		/// </summary>
		public override string strAuthorListUpGroup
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
		/// 作成者一覧:上に移動 ユーザー権限設定
		/// </summary>
		public override string strAuthorListUpUser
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
		/// 作成者一覧:下に移動 グループ権限設定
		/// </summary>
		public override string strAuthorListDownGroup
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
		/// 作成者一覧:下に移動 ユーザー権限設定
		/// </summary>
		public override string strAuthorListDownUser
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
		/// 作成者リスト内の作成者IDリスト
		/// </summary>
		public override ArrayList arrAuthorIDList
		{
			get
			{
				// A new empty list on every read, so items added to it are lost.
				return new ArrayList();
			}
			set
			{
			}
		}
		#endregion // プロパティ
	}
}
