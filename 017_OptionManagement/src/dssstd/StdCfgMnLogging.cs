using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgMnLoggingクラスの定義
	/// </summary>
	public class StdCfgMnLogging : OptionManagement.dss.CfgMnLogging
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgMnLogging( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// ユーザー操作ログ設定 グループ権限設定
		/// </summary>
		public override string strUserOperationGroup
		{
			get
			{
				// Always blank; the setter discards any value, so a read after a write still
				// returns "".
				return "";
			}
			// Writes are ignored and never reach the XML.
			set
			{
			}
		}

		/// <summary>
		/// ユーザー操作ログ設定 ユーザー権限設定
		/// </summary>
		public override string strUserOperationUser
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
		/// 暗号化ログ設定 グループ権限設定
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
		/// 暗号化ログ設定 ユーザー権限設定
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
		#endregion // プロパティ

	}
}
