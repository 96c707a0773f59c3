using System.Xml;

namespace OptionManagement.dssstd
{
	/// <summary>
	/// StdCfgWfVoiceRecognitionクラスの定義
	/// </summary>
	internal class StdCfgWfVoiceRecognition : OptionManagement.dss.CfgWfVoiceRecognition
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xmlDoc">XMLドキュメントオブジェクト</param>
		public StdCfgWfVoiceRecognition(XmlDocument xmlDoc) : base(xmlDoc)
		{
		}

		#region プロパティ
		/// <summary>
		/// 認識範囲 グループ権限設定
		/// </summary>
		public override string strRangeGroup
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
		/// 認識範囲 ユーザー権限設定
		/// </summary>
		public override string strRangeUser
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
		/// その他 グループ権限設定
		/// </summary>
		public override string strOthersGroup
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
		/// その他 ユーザー権限設定
		/// </summary>
		public override string strOthersUser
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
