using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfDirectRecordingクラスの定義
	/// </summary>
	internal class StdCfgWfDirectRecording : OptionManagement.dss.CfgWfDirectRecording
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xDoc">XMLドキュメントオブジェクト</param>
		public StdCfgWfDirectRecording( XmlDocument xDoc ) : base( xDoc )
		{
		}

		#region プロパティ
		/// <summary>
		/// 音声形式設定 グループ権限設定
		/// </summary>
		public override string strAudioFormatGroup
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
		/// 音声形式設定 ユーザー権限設定
		/// </summary>
		public override string strAudioFormatUser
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
		/// ファイル名設定 グループ権限設定
		/// </summary>
		public override string strFileNameGroup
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
		/// ファイル名設定 ユーザー権限設定
		/// </summary>
		public override string strFileNameUser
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
		/// 保存先フォルダ設定 グループ権限設定
		/// </summary>
		public override string strDestinationFolderGroup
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
		/// 保存先フォルダ設定 ユーザー権限設定
		/// </summary>
		public override string strDestinationFolderUser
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
		/// 音の通知設定 グループ権限設定
		/// </summary>
		public override string strPromptOptionGroup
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
		/// 音の通知設定 ユーザー権限設定
		/// </summary>
		public override string strPromptOptionUser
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
		/// 音の通知設定　録音開始
		/// </summary>
		public override uint uiPromptOptionStarted
		{
			get
			{
				// Fixed at 0 and ignores writes, as are the other direct recording options here.
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// 音の通知設定　録音終了
		/// </summary>
		public override uint uiPromptOptionFinished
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
		/// ボイスコメント設定 グループ権限設定
		/// </summary>
		public override string strVoiceCommentGroup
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
		/// ボイスコメント設定 ユーザー権限設定
		/// </summary>
		public override string strVoiceCommentUser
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
		/// ボイスコメント設定　口述メッセージATRを有効にする
		/// </summary>
		public override uint uiVoiceCommentVerbalComment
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
		/// ボイスコメント設定　指示コメント先頭にキーワードを入力する
		/// </summary>
		public override uint uiVoiceCommentInstructionComment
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
		/// ボイスアクティベーション設定 グループ権限設定
		/// </summary>
		public override string strVCVAGroup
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
		/// ボイスアクティベーション設定 ユーザー権限設定
		/// </summary>
		public override string strVCVAUser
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
		/// ボイスアクティベーション設定　VCVA機能を有効にする
		/// </summary>
		public override uint uiVCVAActivateVCVA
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
		/// ボイスアクティベーション設定　レベル
		/// </summary>
		public override uint uiVCVALevel
		{
			get
			{
				// The VCVA level is fixed at 0 along with the on/off flag.
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// 起動オプション設定 グループ権限設定
		/// </summary>
		public override string strStartOptionGroup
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
		/// 起動オプション設定 ユーザー権限設定
		/// </summary>
		public override string strStartOptionUser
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
		/// コントロールボタン機能設定 グループ権限設定
		/// </summary>
		public override string strButtonFunctionGroup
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
		/// コントロールボタン機能設定 ユーザー権限設定
		/// </summary>
		public override string strButtonFunctionUser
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
