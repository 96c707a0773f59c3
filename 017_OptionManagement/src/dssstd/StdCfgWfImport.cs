using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfImportクラスの定義
	/// </summary>
	internal class StdCfgWfImport : OptionManagement.dss.CfgWfImport
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgWfImport( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// コメント設定 グループ権限設定
		/// </summary>
		public override string strDisplayJobDataGroup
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
		/// コメント設定 ユーザー権限設定
		/// </summary>
		public override string strDisplayJobDataUser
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
		/// コメント設定
		/// </summary>
		public override uint uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// 名前変更設定
		/// </summary>
		public override uint uiRename
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}


		/// <summary>
		/// 名前変更設定 グループ権限設定
		/// </summary>
		public override string strRenameGroup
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
		/// 名前変更設定 ユーザー権限設定
		/// </summary>
		public override string strRenameUser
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
		/// 組み合わせ名称
		/// </summary>
		public override ArrayList  arrRenameFormat
		{
			get
			{
				// Built on first read and cached in the field, so later reads return the same list
				// instance.
				if ( _arrDummy == null ) 
				{
					_arrDummy = new ArrayList();
					// Nineteen entries, each with order and type equal to its position plus one;
					// for example, the third entry has order 3 and type 3.
					for (uint i=0; i < 19 ; i++)
					{
						OptionManagement.dss.CfgWfRenameFormat clsRF = new OptionManagement.dss.CfgWfRenameFormat();
						clsRF.uiOrder = (i + 1);
						clsRF.uiType = (i + 1);
						_arrDummy.Add( clsRF );
					}
				}
				return _arrDummy;
			}
			// Writes are ignored; the cached list is never replaced.
			set
			{
			}
		}

		/// <summary>
		/// セパレータ
		/// </summary>
		public override uint uiRenameFormatSeparator
		{
			get
			{
				// The separator is fixed at 0.
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// データを受信後に機器内に保存されたデータを自動削除する設定 グループ権限設定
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
		/// データを受信後に機器内に保存されたデータを自動削除する設定 ユーザー権限設定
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

		#region メンバ変数
		/// <summary>
		/// ImportFileNameFormat 共通プロパティ
		/// </summary>
		private ArrayList _arrDummy;
		#endregion // メンバ変数
	}
}
