using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgFdFolderクラスの定義
	/// </summary>
	internal class StdCfgFdFolder : OptionManagement.dss.CfgFdFolder
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgFdFolder( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 自動ダウンロード設定の保存先オプション グループ権限設定
		/// </summary>
		public override string strAutoDownloadGroup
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
		/// 自動ダウンロード設定の保存先オプション ユーザー権限設定
		/// </summary>
		public override string strAutoDownloadUser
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
		/// フォーマット変換処理設定　エンコード形式
		/// </summary>
		public override uint uiFormatConversion
		{
			get
			{
				// Fixed at 0; every uint option in this class returns a constant and ignores
				// writes.
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// フォーマット変換処理設定　グループ権限設定
		/// </summary>
		public override string strFormatConversionGroup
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
		/// フォーマット変換処理設定　ユーザー権限設定
		/// </summary>
		public override string strFormatConversionUser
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
		/// フォーマット変換処理設定　音声の形式
		/// </summary>
		public override uint uiFormatConversionAudioFormat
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
		/// フォーマット変換処理設定　元ファイルの削除
		/// </summary>
		public override uint uiFormatConversionOriginalDeletion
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
		/// バックアップ設定
		/// </summary>
		public override uint uiBuckup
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
		/// バックアップ設定 グループ権限設定
		/// </summary>
		public override string strBuckupGroup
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
		/// バックアップ設定 ユーザー権限設定
		/// </summary>
		public override string strBuckupUser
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
		/// 自動クリーニング設定
		/// </summary>
		public override uint uiCleaning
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
		/// 自動クリーニング設定 グループ権限設定
		/// </summary>
		public override string strCleaningGroup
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
		/// 自動クリーニング設定 ユーザー権限設定
		/// </summary>
		public override string strCleaningUser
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
		/// 自動クリーニング設定の許可される期間
		/// </summary>
		public override uint uiCleaningPeriod
		{
			get
			{
				// Cleaning period and unit read as 1, not 0, so any code that divides by or loops
				// over them never sees zero.
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		/// 自動クリーニング設定の許可される単位
		/// </summary>
		public override uint uiCleaningUnit
		{
			get
			{
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		/// 自動クリーニング設定の　スキップオプション
		/// 0:チェック無し
		/// 1:録音中に届いた指示も含む。
		/// </summary>
		public override uint uiCleaningOption
		{
			get
			{
				// Fixed at 1, which the summary above lists as including instructions that arrived
				// during recording.
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		/// PURGE設定
		/// </summary>
		public override uint uiPurge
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
		/// PURGE設定 グループ権限設定
		/// </summary>
		public override string strPurgeGroup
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
		/// PURGE設定 ユーザー権限設定
		/// </summary>
		public override string strPurgeUser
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
		/// PURGEの許可される期間
		/// </summary>
		public override uint uiPurgePeriod
		{
			get
			{
				// Purge period and unit also read as 1, matching the cleaning defaults.
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		/// PURGEの許可される単位
		/// </summary>
		public override uint uiPurgeUnit
		{
			get
			{
				return 1;
			}
			set
			{
			}
		}

		/// <summary>
		///フォルダの使用設定 使用可否 グループ権限設定
		/// </summary>
		public override string strEnabledGroup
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
		/// フォルダの使用設定 使用可否 ユーザー権限設定
		/// </summary>
		public override string strEnabledUser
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
		/// 名称  グループ権限設定
		/// </summary>
		public override string strNameGroup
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
		/// 名称　ユーザー権限設定
		/// </summary>
		public override string strNameUser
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
		/// パス設定 グループ権限設定
		/// </summary>
		public override string strPathGroup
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
		/// パス設定 ユーザー権限設定
		/// </summary>
		public override string strPathUser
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
		/// 暗号化設定
		/// </summary>
		public override uint uiEncryption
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
		/// 暗号化設定 グループ権限設定
		/// </summary>
		public override string strEncryptionGroup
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
		/// 暗号化設定 ユーザー権限設定
		/// </summary>
		public override string strEncryptionUser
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
		/// 暗号化設定パスワード
		/// </summary>
		public override string strPassword
		{
			get
			{
				// The password always reads blank and cannot be set through this object.
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// 暗号化設定パスワード グループ権限設定
		/// </summary>
		public override string strPasswordGroup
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
		/// 暗号化設定パスワード ユーザー権限設定
		/// </summary>
		public override string strPasswordUser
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
		/// 処理者設定 グループ権限設定
		/// </summary>
		public override string strOwnershipGroup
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
		/// 処理者設定 ユーザー権限設定
		/// </summary>
		public override string strOwnershipUser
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
		/// サポート文書設定
		/// </summary>
		public override string strSupprotDocumentType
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
		/// サポート文書設定 グループ権限設定
		/// </summary>
		public override string strSupprotDocumentTypeGroup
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
		/// サポート文書設定 ユーザー権限設定
		/// </summary>
		public override string strSupprotDocumentTypeUser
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
		/// Fixed at 0 and ignores writes.
		/// </summary>
		public override uint uiNotifiacation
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
		/// 通知設定 グループ権限設定
		/// </summary>
		public override string strNotifiacationGroup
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
		/// 通知設定 ユーザー権限設定
		/// </summary>
		public override string strNotifiacationUser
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
		/// 自動メール設定
		/// </summary>
		public override OptionManagement.dss.CfgFdFolderMail clsAutoMail
		{
			get
			{
				// A new object is returned on every read, so changes made to it are never kept.
				return new StdCfgFdFolderMail();
			}
		}

		/// <summary>
		/// 代理人への自動メール設定
		/// </summary>
		public override OptionManagement.dss.CfgFdFolderMail clsAlternativeAutoMail
		{
			get
			{
				return new StdCfgFdFolderMail();
			}
		}

		/// <summary>
		/// 自動FTP設定
		/// </summary>
		public override OptionManagement.dss.CfgFdFolderFtp clsAutoFTP
		{
			get
			{
				// A new object is returned on every read; changes made to it are lost.
				return new StdCfgFdFolderFtp();
			}
		}

		/// <summary>
		/// 代理人への自動FTP設定
		/// </summary>
		public override OptionManagement.dss.CfgFdFolderFtp clsAlternativeAutoFTP
		{
			get
			{
				return new StdCfgFdFolderFtp();
			}
		}
		#endregion // プロパティ

		#region メソッド
		/// <summary>
		/// 自動メール設定のプロパティ取得処理
		/// フォルダ管理情報取得
		/// </summary>
		internal override void ApplyMail()
		{
		}

		/// <summary>
		/// 自動FTP設定のプロパティ取得処理
		/// フォルダ管理情報取得
		/// </summary>
		internal override void ApplyFTP()
		{
		}
		#endregion // メソッド
	}
}
