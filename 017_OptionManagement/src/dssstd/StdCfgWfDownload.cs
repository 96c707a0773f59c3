using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfDownloadクラスの定義
	/// </summary>
	internal class StdCfgWfDownload : OptionManagement.dss.CfgWfDownload
	{
		/// <summary>
		/// Passes the document straight to the base; the overrides below fix values on top of it.
		/// </summary>
		public StdCfgWfDownload( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 自動受信オプション設定　メイン画面を表示しない
		/// </summary>
		public override uint uiAutoDownloadOptionDoNotDisplayTheMainWindow
		{
			get
			{
				// Fixed at 0 and ignores writes, like every other option in this class.
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// 自動受信オプション設定 グループ権限設定
		/// </summary>
		public override string strAutoDownloadOptionGroup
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
		/// 自動受信オプション設定 ユーザー権限設定
		/// </summary>
		public override string strAutoDownloadOptionUser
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
		/// 自動受信オプション設定　自動処理対象ファイルを選択する
		/// </summary>
		public override uint uiAutoDownloadOptionPromptForSelectingTheFileToDownload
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
		/// 受信方法設定
		/// </summary>
		public override uint uiAdvancedDownload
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
		/// 受信方法設定 グループ権限設定
		/// </summary>
		public override string strAdvancedDownloadGroup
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
		/// 受信方法設定 ユーザー権限設定
		/// </summary>
		public override string strAdvancedDownloadUser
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
	}
}
