/*
 * Holds the retry count, retry delay and request timeout in an XML document. InitNodes adds an XML
 * declaration to an empty document and sets up the three option paths. It runs after construction
 * and again after Load. Each getter passes a default: 5 retries, 3 seconds between retries and a
 * 20-second timeout.
 */
using System.Xml;
using DSS.UpdateManagerLibrary;

namespace UpdateManager
{
	/// <summary>
	/// アップデートマネージャーの設定を扱うクラスのインスタンス
	/// </summary>
	class UpdateManagerSettings : XMLDataReader
	{
		private const string MAXIMUM_RETRIES = "update_manager/optioins/maximum_retries";
		private const string RETRY_DELAY = "update_manager/optioins/retry_delay";
		private const string REQUEST_TIMEOUT = "update_manager/optioins/request_timeout";

		private const int MAXIMUM_RETRIES_DEFAULT = 5;
		private const int RETRY_DELAY_DEFAULT = 3;
		private const int REQUEST_TIMEOUT_DEFAULT = 20;	// [sec]



		public UpdateManagerSettings() : base(new XmlDocument())
		{
			this.InitNodes();
		}

        /// <summary>
        /// 指定されたノードを初期化する
        /// </summary>
		private void InitNodes() 
		{
			// The declaration is added only to an empty document, so a loaded file keeps its own.
			if (base.XML.ChildNodes.Count == 0) {
				XmlNode declare = base.XML.CreateXmlDeclaration("1.0", "UTF-8", null);
				base.XML.AppendChild(declare);
			}
			XMLDataReader.initNode(base.XML, MAXIMUM_RETRIES);
			XMLDataReader.initNode(base.XML, RETRY_DELAY);
			XMLDataReader.initNode(base.XML, REQUEST_TIMEOUT);
		}

		/// <summary> 指定したファイルパスから設定を読み込みます </summary>
		/// <param name="path">読み込むファイルのパス</param>
		public void Load(string path)
		{
			// Load replaces the whole document, so the option nodes are set up again afterwards.
			base.XML.Load(path);
			this.InitNodes();
		}

		/// <summary> 指定したファイルパスに設定を保存します </summary>
		/// <param name="path">保存するファイルのパス</param>
		public void Save(string path)
		{
			base.XML.Save(path);
		}

		/// <summary> ダウンロードの繰り返し回数を取得します </summary>
		/// <value>繰り返し回数 [回]</value>
		public int MaximumRetries
		{
			// The second argument is the value used when no valid setting is stored.
			get {return base.getIntValue(MAXIMUM_RETRIES, MAXIMUM_RETRIES_DEFAULT);}
			// Values are stored as text and reach the file only through Save.
			set { base.setValue(MAXIMUM_RETRIES, value.ToString()); }
		}
		/// <summary> ダウンロードの繰り返し間隔を取得します </summary>
		/// <value>繰り返し間隔 [秒]</value>
		public int RetryDelay
		{
			get {return base.getIntValue(RETRY_DELAY, RETRY_DELAY_DEFAULT);}
			set { base.setValue(RETRY_DELAY, value.ToString()); }
		}

		/// <summary> ダウンロードの応答がなくなった場合のタイムアウト時間を取得します </summary>
		/// <value>タイムアウト [秒]</value>
		public int RequestTimeout
		{
			get {return base.getIntValue(REQUEST_TIMEOUT, REQUEST_TIMEOUT_DEFAULT);}
			set { base.setValue(REQUEST_TIMEOUT, value.ToString()); }
		}
	}
}
