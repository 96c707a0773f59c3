/*
 * Gathers diagnostic data about the installation, masks personal text in it, zips the result and
 * posts it over HTTP at most once per 90-day span. UploadFeedbackInfo drives each run. IsPossible
 * and IsDaysPassed decide whether to send; then basic-information XML, foot-switch marker files,
 * the masked user profile and masked device setting files are written into the module's feedback
 * folder, moved into a dated subfolder, compressed and uploaded. The user profile lives in the
 * userProfile field while recursive walkers read and rewrite it through shared XPath helpers.
 * Result.xml in the same folder holds the last send date and outcome, and it is written after
 * cleanup so the next run can read it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;
using DSSFSO = DSS.FileOperationLib;
using DSSUO = DSS.UtilityLib;
using DSSDO = DSS.DeviceOperation;
using DSSAPI = interop.SoltaRel;
using DNSTools;
using com.pelnotia.Service;
using OptionManagement;

namespace DSS.FeedbackLib
{
	/// <summary>
	///  フィードバック情報を取り扱うクラスです。
	/// </summary>
	public class Feedback
	{
		#region コンスト定数
		/// <summary>
		/// Passed as the first argument of every log call in this class.
		/// </summary>
		protected const string className = "Feedback";
		/// <summary>
		/// フィードバックを行う頻度（単位：日）
		/// </summary>
		private const int cFEEDBACK_SPAN = 90;

		/// <summary>
		/// 日時フォーマット文字列
		/// </summary>
		private const string cstrDateTimeFormat = "yyyy'/'MM'/'dd' 'HH':'mm':'ss";

		/// <summary>
		/// 日付フォーマット文字列
		/// </summary>
		private const string cstrDateFormat = "yyyy'/'MM'/'dd'";

		/// <summary>
		/// アプリケーションのパスです。
		/// </summary>
		private const string cstrApplicationPath = "\\Minoza\\ODMSR7\\DMTM\\";

		/// <summary>
		/// プロファイル格納フォルダパスです。
		/// </summary>
		private const string cstrProfileLocationFolderName = "ODMSR7\\DMTM";

		/// <summary>
		/// フィードバックのフォルダパスです。
		/// </summary>
		private const string cstrFeedbackFolderPath = "Feedback";

		/// <summary>
		/// DSフールデバイスとRM4000Pのフィードバックフォルダパスです。
		/// </summary>
		private const string cstrFeedbackDmFolderPath = "Feedback\\DM";

		/// <summary>
		/// DS6500のフィードバックフォルダパスです。
		/// </summary>
		private const string cstrFeedbackTmFolderPath = "Feedback\\TM";

		/// <summary>
		/// 設定ファイルのパスです。
		/// </summary>
		private const string cCONFIGFILE_PATH = "UpdateService\\olservice.dat";

		/// <summary>
		/// 送信結果ファイル名です。
		/// </summary>
		private const string cRESULT_XML_NAME = "\\Result.xml";

		/// <summary>
		/// 個人情報処理対象のプロファイルバージョン
		/// </summary>
		private const string cstrUserProfileSupportedVersion = "7.0.0.0";

		private const int RMIO_STRUCT_OFFSET = 12;
		private const int RMCC_STRUCT_OFFSET = 12;
		private const int MCIO_STRUCT_OFFSET = 84;

		private const int RMSO_STRUCT_OFFSET = 12;

		private const int BGSO_STRUCT_USER_ID_OFFSET = 13;
		/// <summary>
		/// Byte position in a RecMic2 .bin setting file where the user ID field starts.
		/// AnonymizeDeviceSetting overwrites that field in place without using the device API.
		/// </summary>
		private const int RECMIC2_BGSO_USER_ID_OFFSET = 133;
		/// <summary>
		/// Width of the user ID field. Exactly this many bytes are read and written back.
		/// </summary>
		private const int BGSO_USER_ID_LENGTH = 16;

		/// <summary>
		/// Working copy of the user profile, set by AnonymizeUserProfile.
		/// GetValueFromUserProfileXml, GetAttributeValue and Write all read or change it, so they
		/// can only run after it is loaded. It is saved back once at the end.
		/// </summary>
		private XDocument userProfile;
		/// <summary>
		/// Offsets added to a Folder[n] index to form a type number. Folder[3] becomes 4 on the DM
		/// side (+1) and 104 under TranscriptionInformation (+101).
		/// </summary>
		private const int DM_TYPECOUNT = 1;
		private const int TM_TYPECOUNT = 101;
		/// <summary>
		/// If a path contains this text, it belongs to the transcription branch. That selects the
		/// 101 offset and the 30-folder limit instead of the DM values.
		/// </summary>
		private const string TM_XPATH = "TranscriptionInformation";
		#region フールデバイスモデル文字列
			/// <summary>
			/// DS-9500モデルID見出し文字列
			/// </summary>
			public const string ModelDS9500 = "DS-9500";

			/// <summary>
			/// DS-9000モデルID見出し文字列
			/// </summary>
			public const string ModelDS9000 = "DS-9000";

			/// <summary>
			/// DS-2600モデルID見出し文字列
			/// </summary>
			public const string ModelDS2600 = "DS-2600";

			/// <summary>
			/// DS-7000モデルID見出し文字列
			/// </summary>
			public const string ModelDS7000 = "DS-7000";

			/// <summary>
			/// DS-5500モデルID見出し文字列
			/// </summary>
			public const string ModelDS5500 = "DS-5500";

			/// <summary>
			/// DS-5000モデルID見出し文字列
			/// </summary>
			public const string ModelDS5000 = "DS-5000";

			/// <summary>
			/// DS-3500モデルID見出し文字列
			/// </summary>
			public const string ModelDS3500 = "DS-3500";

			/// <summary>
			/// DS-3400モデルID見出し文字列
			/// </summary>
			public const string ModelDS3400 = "DS-3400";

			/// <summary>
			/// DS-2500モデルID見出し文字列
			/// </summary>
			public const string ModelDS2500 = "DS-2500";

			/// <summary>
			/// DR-2300モデルID見出し文字列
			/// </summary>
			public const string ModelDR2300 = "DR-2300";

			/// <summary>
			/// DR-2200モデルID見出し文字列
			/// </summary>
			public const string ModelDR2200 = "DR-2200";

			/// <summary>
			/// DR-2100モデルID見出し文字列
			/// </summary>
			public const string ModelDR2100 = "DR-2100";

			/// <summary>
			/// DR-1200モデルID見出し文字列
			/// </summary>
			public const string ModelDR1200 = "DR-1200";

		#endregion

		#region RecMic2 デバイスモデル文字列
		/// <summary>
		/// RM-4110Sモデル見出し文字列
		/// </summary>
		public const string ModelRM4110S = "RM-4110S";

		/// <summary>
		/// RM-4100Sモデル見出し文字列
		/// </summary>
		public const string ModelRM4100S = "RM-4100S";

		/// <summary>
		/// RM-4015Pモデル見出し文字列
		/// </summary>
		public const string ModelRM4015P = "RM-4015P";

		/// <summary>
		/// RM-4010Pモデル見出し文字列
		/// </summary>
		public const string ModelRM4010P = "RM-4010P";

		/// <summary>
		/// RM-4000Pモデル見出し文字列
		/// </summary>
		public const string ModelRM4000P = "RM-4000P";

		#endregion

		#region ライセンス関係定数
		/// <summary>
		/// ライセンスの台数部分のインデックス
		/// </summary>
		private const int LICENSE_COUNT_INDEX = 4;

		/// <summary>
		/// ライセンスの台数部分の長さ
		/// </summary>
		private const int LICENSE_COUNT_LENGTH = 4;

		/// <summary>
		/// ライセンスキーの長さ
		/// </summary>
		private const int LICENSE_KEY_LENGTH = 20;

		/// <summary>
		/// 単体ライセンスキーの場合に'0001'が入る
		/// </summary>
		private const string cstrSingleLicenseKey = "0001";
		#endregion

		#endregion

		#region 変数
		/// <summary>
		/// Option Manager
		/// </summary>
		private OptionManagement.OptionManager optionManager = null;

		/// <summary>
		/// module type
		/// </summary>
		private OptionManagement.ModuleType moduleType = OptionManagement.ModuleType.DS_7000;

		/// <summary>
		/// ライセンスキー
		/// </summary>
		private string licenseKey = null;

		/// <summary>
		/// 作成されたファイル（zip）の作成日時
		/// </summary>
		private string strFileCreateDate;

		/// <summary>
		/// 圧縮されたファイル名
		/// </summary>
		private string feedFileName;

		/// <summary>
		/// 解凍する前のフォルダ名
		/// </summary>
		private string feedFileFolderName;

		/// <summary>
		/// デバイスリスト
		/// </summary>
		private Dictionary<string, DSSDO.DeviceModel> deviceModelList;

		/// <summary>
		/// CustomFolderカウント
		/// </summary>
		private readonly int DM_CUSTOMFOLDER_COUNT = 24;
		/// <summary>
		/// AnonymizeUserProfileCutomFolderElements skips folder indexes below these limits: below
		/// 24 under AuthorInformation and below 30 under TranscriptionInformation. Only folders at
		/// or above the limit count as custom folders.
		/// </summary>
		private readonly int TM_CUSTOMFOLDER_COUNT = 30;

		/// <summary>
		/// Captures n from the leftmost "Folder[n]" in a path, for example 12 from
		/// ".../Folder[12]/Name".
		/// </summary>
		Regex indexRegex = new Regex("Folder\\[(?<index>[0-9]+)\\]");

		/// <summary>
		/// Captures any bracketed number. The walkers use it to shift positional indexes by one.
		/// </summary>
		Regex indexRegex2 = new Regex("\\[(?<index>[0-9]+)\\]");

		/// <summary>
		/// UserProfileの分類バージョン
		/// </summary>
		public enum pcProfileVersion : uint
		{
			/// <summary>
			/// Per the inline comments, each value holds major, minor and patch in its top three
			/// bytes; 6.4.0 is 0x06040000. PC_PROFILE_VERSION_7000 is the value passed to
			/// XPathParser and AbsoluteXPath throughout this class.
			/// </summary>
			PC_PROFILE_VERSION_UNSUPPORTED = 0,
			PC_PROFILE_VERSION_6400 = 0x06040000,		/* 6.4.0 */
			PC_PROFILE_VERSION_7000 = 0x07000000,		/* 7.0.0 */
			PC_PROFILE_VERSION_LATEST = 0xFFFFFFFF,
		};

		/// <summary>
		/// The values run 0 to 6, newest first. Enum.GetValues returns them sorted by value, so
		/// GetOfficeAppVersion tries the newest registry key first.
		/// </summary>
		enum officeVesion : int {
			Office2016 = 0,
			Office2013,
			Office2010,
			Office2007,
			Office2003,
			Office2002,
			Office2000
		};
		#endregion

		#region コンストラクタ
		/// <summary>
		/// デフォルトのフィードバッククラスです。
		/// </summary>
		public Feedback(OptionManagement.OptionManager option, OptionManagement.ModuleType moduleType)
		{
			// The option manager supplies every folder path, configuration block and the install
			// date used later. IsPossible returns false when it is null.
			optionManager = option;
			this.moduleType = moduleType;
			// The key is read only here. IsPossible, every generated file name and the
			// LicenseInformation element all use this stored value.
			licenseKey = DSSUO.AppEnvironment.GetLicenseKey(false);
			// Keys are model strings. ConvertStringModelToDeviceModel compares them with the text
			// before the first '_' of a .bin file name. Dictionary.Add throws on a duplicate key,
			// so each model string may be added only once or construction fails.
			deviceModelList = new Dictionary<string, DSSDO.DeviceModel>();

			// V3.45
			deviceModelList.Add(ModelDS9500, DSSDO.DeviceModel.DS9500);
			deviceModelList.Add(ModelDS9000, DSSDO.DeviceModel.DS9000);
			deviceModelList.Add(ModelDS2600, DSSDO.DeviceModel.DS2600);
			deviceModelList.Add(ModelDS7000, DSSDO.DeviceModel.DS7000);
			// V3.40
			deviceModelList.Add(ModelDS5500, DSSDO.DeviceModel.DS5500);
			deviceModelList.Add(ModelDS5000, DSSDO.DeviceModel.DS5000);
			deviceModelList.Add(ModelDS3500, DSSDO.DeviceModel.DS3500);
			deviceModelList.Add(ModelDS3400, DSSDO.DeviceModel.DS3400);
			deviceModelList.Add(ModelDS2500, DSSDO.DeviceModel.DS2500);
			// V3.30
			deviceModelList.Add(ModelDR2300, DSSDO.DeviceModel.DR2300);
			deviceModelList.Add(ModelDR2200, DSSDO.DeviceModel.DR2200);
			deviceModelList.Add(ModelDR2100, DSSDO.DeviceModel.DR2100);
			deviceModelList.Add(ModelDR1200, DSSDO.DeviceModel.DR1200);
			// RecMic2 devices
			deviceModelList.Add(ModelRM4000P, DSSDO.DeviceModel.RM4000P);
			deviceModelList.Add(ModelRM4010P, DSSDO.DeviceModel.RM4010P);
			deviceModelList.Add(ModelRM4015P, DSSDO.DeviceModel.RM4015P);
			deviceModelList.Add(ModelRM4100S, DSSDO.DeviceModel.RM4100S);
			deviceModelList.Add(ModelRM4110S, DSSDO.DeviceModel.RM4110S);
		}
		#endregion

		#region privateメソッド
		/// <summary>
		/// フィードバック情報を送信する
		/// </summary>
		/// <returns>送信処理が成功気した場合，trueを返し，失敗した場合falseを返す</returns>
		public bool UploadFeedbackInfo()
		{
			// When sending is not allowed, the method still returns true and writes no Result.xml.
			// The caller cannot tell this apart from a completed run.
			if (!IsPossible())
			{
				DSSFSO.Log.Logging.Info(className, "UploadFeedbackInfo", "Feedback Setting is No");
				return true;
			}

			// 送信必要チェック
			if (!IsDaysPassed())
			{
				// If the span has not passed, the method returns true. Nothing is created, deleted
				// or recorded.
				return true;
			}

			try
			{
				// ステップ1 ファイル作成日時を取得
				DateTime dtCreateDate = DateTime.Now;
				// Eight digits, zero-padded year, month and day. CompressZipFile builds its folder
				// and zip names from this value, so it must be set before that step.
				strFileCreateDate = string.Format("{0:D4}{1:D2}{2:D2}", dtCreateDate.Year, dtCreateDate.Month, dtCreateDate.Day);

				// ステップ2 UserProfile取得
				bool bResult = optionManager.GetFeddkbackUserProfile(licenseKey);

				// ステップ3 BasicInfo作成
				if (bResult)
				{
					// Each step runs only if every earlier step returned true. The first false
					// skips the rest, including the upload, but cleanup and result recording below
					// still run.
					bResult = CreateBasicInformation();
				}

				if (bResult)
				{
					// ステップ4 フットスイッチなどの接続状態のファイル作成

					bResult = CreateFootSwitchFile();
				}

				if (bResult)
				{
					// ステップ5 UserProfile個人情報を変換(名前文字数を_に置き換える)

					bResult = AnonymizeUserProfile();
				}

				// ステップ6 デバイス情報を個人情報部分を変換(変換先ファイルは，同じフィードバック処理フォルダに保存する)
				if (bResult)
				{
					bResult = AnonymizeDeviceSetting();
				}

				// ステップ7 zipファイル圧縮
				if (bResult)
				{
					bResult = CompressZipFile();
				}

				// ステップ8 アップロード
				if (bResult)
				{
					// Getting the url from the config file
					string url = LoadConfigFile();
					// LoadConfigFile returns an empty string on any failure, and Upload rejects an
					// empty URL. A missing configuration file therefore shows up as a failed send.
					bResult = Upload(feedFileName, url);
				}

				// Removes every file in the feedback folder, the previous Result.xml included. The
				// new result must be saved after this call or it would be deleted too.
				DeleteFeedbackFile();

				// 送信結果をローカルファイルに書き込む
				SaveFeekbackResult(bResult);

				// Returns true even when bResult is false; the outcome is kept only in Result.xml.
				// The send date is written on failure as well, so a failed attempt also waits a
				// full span before the next one.
				return true;
			}
			catch (Exception e)
			{
				// An exception from any step ends up here. The run is recorded as failed and the
				// method returns false.
				DSSFSO.Log.Logging.Error(className, "UploadFeedbackInfo", string.Empty, e);

				// 送信結果をローカルファイルに書き込む
				SaveFeekbackResult(false);
				return false;
			}
		}

		/// <summary>
		/// 設定ファイルを読み込む
		/// </summary>
		/// <returns>完了場合は，アップロードURLを返し，失敗した場合空文字列を返す</returns>
		private string LoadConfigFile()
		{
			// An empty string is the failure value on every path.
			string strResult = string.Empty;

			// 設定ファイルのパスを解決する
			string installFolder = optionManager.GetInstallFolderPath();
			if (installFolder == string.Empty)
			{
				DSSFSO.Log.Logging.Error(className, "LoadConfigFile", "Installation folder does not exist: [{0}]", installFolder);
				return strResult;
			}

			// Appended with no separator added, so the install folder path must already end with
			// one or File.Exists fails.
			installFolder += cCONFIGFILE_PATH;

			if (!File.Exists(installFolder))
			{
				DSSFSO.Log.Logging.Error(className, "LoadConfigFile", "File is missing: [{0}]", installFolder);
				return strResult;
			}

			// 設定ファイルのデータを読み込む
			try
			{
				Communication commObject = new Communication();

				// ConfigLoad returns the file's content as XML text. Only the url node at the path
				// below is read from it.
				string strContent = commObject.ConfigLoad(installFolder);

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(strContent);

				XmlNode url_node = xmlDoc.SelectSingleNode("services/dss_service_info/software_feedback_info/url");

				if (url_node != null)
				{
					// The node's text is returned unchanged. A missing node or a parse error falls
					// through to the empty string.
					return url_node.InnerText;
				}
			}
			catch (Exception e)
			{
				// ファイル操作できない場合，無視する
				DSSFSO.Log.Logging.Info(className, "LoadConfigFile", string.Empty, e);
			}

			return strResult;
		}

		/// <summary>
		/// 送信を行う
		/// </summary>
		/// <param name="fileName">アップロードするファイル名</param>
		/// <returns>処理が成功したら、Trueを返す。処理が失敗なら、Falseを返す。</returns>
		private bool Upload(string fileName, string url)
		{
			// Both checks log and return false before any network activity.
			if (!File.Exists(fileName))
			{
				DSSFSO.Log.Logging.Error(className, "Upload", "File is missing: [{0}]", fileName);
				return false;
			}

			if (url == string.Empty)
			{
				DSSFSO.Log.Logging.Error(className, "Upload", "Upload URL is null");
				return false;
			}

			string results = null;

			string file = fileName;
			// Milliseconds since startup, written as digits. The same value must appear in the
			// Content-Type header, the part header and the closing trailer.
			string formDataBoundary = Environment.TickCount.ToString();

			Encoding encoding = Encoding.GetEncoding("utf-8");

			FileStream fileStream = null;

			try
			{
				// HTTPリクエストを作成
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				// Thirty seconds, in milliseconds. HttpWebRequest applies it to getting the
				// request stream and to getting the response.
				request.Timeout = 30000; //Timeout for the upload = 30 seconds
				request.Method = "POST";
				request.ContentType = "multipart/form-data; boundary=" + formDataBoundary;
				request.UserAgent = "Pro-Audio-Service"; //Set the HTTP user agent
				// GetProxySetting returns null for "no proxy" and on errors, which means a direct
				// connection.
				request.Proxy = GetProxySetting();

				// ---------- 送信データの情報を作成 ----------
				// アップロードファイルヘッダーフォームの作成
				string strUploadFileHeader = "--" + formDataBoundary + "\r\nContent-Disposition: form-data; name=\"feedback_upfile\"; " + "filename=\"" + Path.GetFileName(fileName) + "\"\r\nContent-Type: application/zip\r\nContent-Transfer-Encoding: binary\r\n\r\n";
				// The body has one part: this header, then the raw zip bytes, then the trailer.
				byte[] upfileHeader = encoding.GetBytes(strUploadFileHeader);

				// boundaryの終了タグの作成
				string strFormContentBodyTailer = "\r\n--" + formDataBoundary + "--\r\n";
				// The boundary with two trailing dashes ends the multipart body.
				byte[] bodyTailerBytes = encoding.GetBytes(strFormContentBodyTailer);

				// ---------- 送信データを作成 ----------
				// Body : ファイルのアップロード
				fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
				// The length must equal exactly the bytes written: header, then file, then
				// trailer. A 150-byte header, a 10,000-byte zip and a 20-byte trailer give 10,170.
				// It has to be set before GetRequestStream.
				request.ContentLength = upfileHeader.Length + bodyTailerBytes.Length + fileStream.Length;

				// 送信データストリームを作成
				Stream requestStream = request.GetRequestStream();
				// formDataテンプレートを送信データストリームへ転送する
				requestStream.Write(upfileHeader, 0, upfileHeader.Length);

				// ファイルデータをストリームへ転送する
				byte[] buffer = new byte[0x1000];
				// Copies the file in 4 KB chunks until Read returns 0; datalenPosted keeps a
				// running total.
				int read = 0;
				int datalenPosted = 0;
				while ((read = fileStream.Read(buffer, 0, buffer.Length)) != 0)
				{
					datalenPosted += read;
					requestStream.Write(buffer, 0, read);
				}

				// The file is closed before the response is awaited, so it can be deleted later in
				// the run.
				fileStream.Close();

				// 終了を転送する
				requestStream.Write(bodyTailerBytes, 0, bodyTailerBytes.Length);
				requestStream.Close();

				// response from the server
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				StreamReader stream = new StreamReader(response.GetResponseStream(), encoding);


				// read the response from the server
				results = stream.ReadToEnd();
				stream.Close();

				// The server's response body is only logged; it does not affect the result.
				DSSFSO.Log.Logging.Info(className, "Upload", results);

				// if an OK code was present just return
				if (response.StatusCode == HttpStatusCode.OK)
				{
					// Only 200 counts as success. Any other status that did not throw returns
					// false.
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (WebException ex)
			{
				// On a web error the file may still be open, so it is closed here before the
				// method returns.
				if (fileStream != null)
				{
					fileStream.Close();
				}

				// ProtocolError means the server answered with an error status. ex.Response then
				// carries that response, and its URI and status are logged.
				if (ex.Status == WebExceptionStatus.ProtocolError)
				{
					HttpWebResponse response = (HttpWebResponse)ex.Response;
					DSSFSO.Log.Logging.Error(className, "Upload", "Response URI[{0}]", response.ResponseUri.ToString());
					DSSFSO.Log.Logging.Error(className, "Upload", "Status Code[{0}], Status Description[{1}]", (int)response.StatusCode, response.StatusDescription);
				}

				DSSFSO.Log.Logging.Error(className, "Upload", string.Empty, ex);
				return false;
			}
		}

		/// <summary>
		/// Returns null when no proxy configuration exists, when direct access is configured, for
		/// unknown values, and when building the proxy throws.
		/// </summary>
		private IWebProxy GetProxySetting()
		{
			IWebProxy proxy = null;
			OptionManagement.CfgMfProxy cfgMfProxy = null;

			((OptionManagement.IOptionManager)optionManager).GetCfgMfProxy(out cfgMfProxy);

			if (cfgMfProxy == null)
			{
				return proxy;
			}

			try
			{
                // The stored number is cast to the Proxy enum. A value outside the three cases
                // falls to default and leaves proxy null.
                switch ((OptionManagement.Proxy)cfgMfProxy.uiProxyValue)
                {
				case OptionManagement.Proxy.ProxyValueIE:			// IE
					// WebRequest.DefaultWebProxy follows the system proxy settings.
					proxy = WebRequest.DefaultWebProxy;
					break;
				case OptionManagement.Proxy.ProxyValueNo:			// No Proxy Setting
					proxy = null;
					break;
				case OptionManagement.Proxy.ProxyValueCustom:		// Use Proxy Server
					// Host and port come from configuration. A malformed address makes the
					// constructor throw, and the catch turns that into null.
					proxy = new WebProxy(cfgMfProxy.strProxyAddress, (int)cfgMfProxy.uiProxyPort);
					break;
				default:
					break;
				}
			}
			catch (Exception ex) 
			{
				DSSFSO.Log.Logging.Error(className, "GetProxySetting", "Proxy Setting Error", ex);
				proxy = null;
			}

			return proxy;
		}

		/// <summary>
		/// フィードバックの可能性を確認する
		/// 1．ライセンスキーがシングルライセンスかチェック
		/// 2. エンタープライズ管理環境かチェックする
		/// 3. 管理サーバーの設定をチェックする
		/// </summary>
		/// <returns>可能性があれば，trueを返す．なければ，falseを返す</returns>
		public bool IsPossible()
		{
			// All four conditions must hold: the manager exists, the management type is single or
			// enterprise, the license key is a non-empty single-seat key, and the feedback flag
			// equals 1.
			bool bResult = false;

			if (optionManager == null)
			{
				DSSFSO.Log.Logging.Info(className, "IsPossible", "optionManager is null");
				return bResult;
			}

			CfgMnProvideFeedback cfgMnProvideFeedback;

			((IOptionManager)optionManager).GetCfgMnProvideFeedback(out cfgMnProvideFeedback);

			if (optionManager.ManagementType == SystemManagementType.SYSTEM_MANAGEMENT_TYPE_SINGLE ||
				optionManager.ManagementType == SystemManagementType.SYSTEM_MANAGEMENT_TYPE_ENTERPRISE)
			{
				// IsNullOrEmpty is checked first because IsSingleLicenseKey reads
				// licenseKey.Length and would throw on null.
				if (!String.IsNullOrEmpty(licenseKey) && IsSingleLicenseKey() && cfgMnProvideFeedback.uiProvideFeedbackEnabled == 1)
				{
					bResult = true;
				}
			}

			return bResult;
		}

		/// <summary>
		/// ライセセンスがSingle type であるどうかのチェックをする
		/// </summary>
		/// <returns>結果</returns>
		private bool IsSingleLicenseKey()
		{
			bool bResult = false;

			// The key must be 20 characters long. Characters 4 to 7 must contain "0001". Both
			// strings are four characters, so Contains here means an exact match: "0001" passes,
			// "0010" fails, and a 19-character key fails before Substring runs.
			if (licenseKey.Length == LICENSE_KEY_LENGTH &&
				licenseKey.Substring(LICENSE_COUNT_INDEX, LICENSE_COUNT_LENGTH).Contains(cstrSingleLicenseKey))
			{
				bResult = true;
			}

			return bResult;
		}

		/// <summary>
		/// 前回損肢した時間から，経過の日数が規定値を経過しているかをチェックする（日付発行のみ)
		/// </summary>
		/// <returns>経過する場合，trueを返す，経過しない場合，falseを返す</returns>
		private bool IsDaysPassed()
		{
			bool bSpanPassed = false;

			// インストールした日数を取得する
			DateTime dtInstallDate = optionManager.GetInstalledDate();

			// 前回送信時間を取得する
			DateTime dtFeedbackDate;
			// With no Result.xml, GetFeedbackDate returns "", TryParse fails and leaves the
			// default DateTime. That equals dtZero below, so the install date is used instead.
			// GetFeedbackDate has no catch and this call sits before UploadFeedbackInfo's try, so
			// a malformed Result.xml throws to the caller.
			DateTime.TryParse(GetFeedbackDate(), out dtFeedbackDate);

			DateTime dtZero = new DateTime(0);

			DateTime currentDate = DateTime.Now;

			// 前回のフィードバック時間と現在の時間を比較する
			TimeSpan timeSpan;

			// With no earlier send, the span is measured from installation. Otherwise it is
			// measured from the last recorded send date.
			if (dtFeedbackDate.Equals(dtZero))
			{
				timeSpan = (currentDate - dtInstallDate);
			}
			else
			{
				timeSpan = (currentDate - dtFeedbackDate);
			}

			// 規定値を経過した場合
			if (timeSpan.Days >= cFEEDBACK_SPAN)
			{
				bSpanPassed = true;
			}

			return bSpanPassed;
		}

		/// <summary>
		/// フィードバック情報を圧縮してzipファイルにする
		/// </summary>
		/// <returns>圧縮するの結果, 失敗場合はfalse</returns>
		private bool CompressZipFile()
		{
			bool bResult = false;

			try
			{
				StringBuilder strBuilder = new StringBuilder();

				// The module's feedback folder; every file the earlier steps created sits at its
				// top level.
				string strFeedbackFolder = optionManager.GetModuleFeedbackFolderPath();
				strBuilder.Append(strFeedbackFolder);

				// R7_ライセンスキー_作成日.zip
				string strFileName = string.Format("\\R7_{0}_{1}", licenseKey, strFileCreateDate);
				// Appends "\R7_<key>_<yyyyMMdd>". The same string later becomes the zip name with
				// ".zip" added.
				strBuilder.Append(strFileName);

				if (!Directory.Exists(strBuilder.ToString()))
				{
					Directory.CreateDirectory(strBuilder.ToString());
				}

				// 解凍する前のフォルダ名
				feedFileFolderName = strBuilder.ToString();

				// フィードバック格納フォルダにあるファイル全て移動する
				IEnumerable<string> folders = Directory.EnumerateFiles(strFeedbackFolder);
				string destPath;

				foreach (string file in folders)
				{
					string fileName = Path.GetFileName(file);

					// 前回送信結果ファイルをスキップする
					if (fileName.Contains("Result.xml"))
					{
						// Any file whose name contains "Result.xml" stays out of the archive and
						// remains in place.
						continue;
					}

					destPath = Path.Combine(strBuilder.ToString(), fileName);

					// File.Move throws if a file with the same name already exists in the
					// subfolder. The catch below then returns false.
					File.Move(file, destPath);
				}

				// The zip is placed beside the subfolder, not inside it, so CreateFromDirectory
				// does not read its own output. The includeBaseDirectory argument is true, so
				// every entry in the archive is stored under the subfolder's name.
				feedFileName = strFeedbackFolder + strFileName + ".zip";

				// フォルダ全体自動に圧縮
				ZipFile.CreateFromDirectory(feedFileFolderName, feedFileName,
											CompressionLevel.Optimal, true, Encoding.GetEncoding("UTF-8"));

				bResult = true;
			}
			catch (Exception e)
			{
				// 圧縮失敗
				DSSFSO.Log.Logging.Error(className, "CompressZipFile", string.Empty, e);
				bResult = false;
			}

			return bResult;
		}

		/// <summary>
		/// フィードバックしる結果をローカルファイルに保存する
		/// </summary>
		/// <param name="feedbackResult">送信結果</param>
		/// <returns>書き込み成功場合，trueを返し，失敗した場合falseを返す</returns>
		private bool SaveFeekbackResult(bool feedbackResult)
		{
			// 送信時間を取得する
			DateTime currentDate = DateTime.Now;
			try
			{
				// Builds <FeedbackInfo><SentDate>yyyy/MM/dd</SentDate><Result>1 or
				// 0</Result></FeedbackInfo>. GetFeedbackDate reads SentDate back on the next run.
				XmlDocument xmlDoc = new XmlDocument();
				XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				xmlDoc.AppendChild(dec);

				XmlElement feedbackInfoElem = xmlDoc.CreateElement("FeedbackInfo");
				xmlDoc.AppendChild(feedbackInfoElem);

				XmlElement sentDateElem = xmlDoc.CreateElement("SentDate");

				XmlNode sentDateNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				// The date is assembled from numbers so the text does not depend on culture
				// settings.
				sentDateNode.Value = string.Format("{0:D4}/{1:D2}/{2:D2}", currentDate.Year, currentDate.Month, currentDate.Day);

				sentDateElem.AppendChild(sentDateNode);
				feedbackInfoElem.AppendChild(sentDateElem);

				XmlElement resultElem = xmlDoc.CreateElement("Result");

				XmlNode resultNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");

				// 送信に成功・失敗結果によって値が異なる
				int iResult = 0;

				// 1 records a successful upload and 0 any failure.
				if (feedbackResult) //  == true
				{
					iResult = 1;
					resultNode.Value = iResult.ToString();
				}
				else
				{
					iResult = 0;
					resultNode.Value = iResult.ToString();
				}

				resultElem.AppendChild(resultNode);
				feedbackInfoElem.AppendChild(resultElem);

				// Feedbackフォルダのパスを取得する
				string strFeedbackFolder = optionManager.GetModuleFeedbackFolderPath();
				string strResultXmlName = cRESULT_XML_NAME;

				// Save overwrites any existing Result.xml. Note that DeleteFeedbackFile normally
				// removes that file just before this runs.
				xmlDoc.Save(strFeedbackFolder + strResultXmlName);
				DSSFSO.Log.Logging.Info(className, "SaveFeekbackResult", "Sent Date: [{0}], Result[{1}]", currentDate.ToShortDateString(), iResult.ToString());
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "SaveFeekbackResult", string.Empty, e);
				// The return value is ignored by UploadFeedbackInfo, so a failure here shows only
				// in the log.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Result.xmlにある前回フィード情報の送信結果を取得する
		/// </summary>
		/// <returns>登録なっている場合，日付を返す．なければ，空文字列を返す</returns>
		private string GetFeedbackDate()
		{
			// Returns the SentDate text as stored, or "" when the file or the node is missing.
			XmlDocument xmlDoc = new XmlDocument();

			string strFeedbackFolder = optionManager.GetModuleFeedbackFolderPath();
			string strResultXmlName = cRESULT_XML_NAME;

			if (File.Exists(strFeedbackFolder + strResultXmlName))
			{
				// There is no catch here, so a malformed file throws to the caller.
				xmlDoc.Load(strFeedbackFolder + strResultXmlName);
				XmlNode sentDateNode = xmlDoc.SelectSingleNode("FeedbackInfo/SentDate");

				if (sentDateNode != null)
				{
					return sentDateNode.InnerText;
				}
			}

			return string.Empty;
		}
		#endregion

		#region Basic info作成関連
		/// <summary>
		/// 基本情報のxmlを作成する
		/// </summary>
		/// <returns>変換が成功の場合，trueを返し，失敗の場合，falseを返す</returns>
		private bool CreateBasicInformation()
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				xmlDoc.AppendChild(dec);

				XmlElement basicInfoElem = xmlDoc.CreateElement("BasicInformation");
				// The child builders' bool results are ignored. A failing builder leaves its
				// element missing or partly filled, and the file is still saved.
				xmlDoc.AppendChild(basicInfoElem);

				// Application
				CreateApplicationNode(xmlDoc, basicInfoElem);

				// OsInfo
				CreateOsInfoNode(xmlDoc, basicInfoElem);

				// SystemInfo
				CreateSystemInfoNode(xmlDoc, basicInfoElem);

				// LicenseInformation
				CreateLicenseInformationNode(xmlDoc, basicInfoElem);

				// InstallInformation
				CreateInstallDateNode(xmlDoc, basicInfoElem);

				// ThirdParty
				CreateThirdPartyNode(xmlDoc, basicInfoElem);

				// Feedbackフォルダのパスを取得する
				string strFeedbackFolder = optionManager.GetModuleFeedbackFolderPath();
				// R7_ライセンス_BasicInfo.xml
				string strBasicInfoName = string.Format("\\R7_{0}_BasicInfo.xml", licenseKey);

				// Saved as R7_<key>_BasicInfo.xml at the top of the feedback folder, where
				// CompressZipFile later picks it up.
				xmlDoc.Save(strFeedbackFolder + strBasicInfoName);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateBasicInformation", string.Empty, e);
				return false;
			}
		}

		private bool CreateApplicationNode(XmlDocument xmlDoc, XmlElement elem)
		{
			try
			{
				XmlElement applicationElem = xmlDoc.CreateElement("Application");
				elem.AppendChild(applicationElem);

				XmlNode applicationNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				// Writes the numeric value of moduleType, not its name.
				applicationNode.Value = string.Format("{0}", (int)moduleType);

				applicationElem.AppendChild(applicationNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateApplicationNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoNode(XmlDocument xmlDoc, XmlElement elem)
		{
			try
			{
				DSSUO.OSVERSIONINFOEX ops = new DSSUO.OSVERSIONINFOEX();

				// The size field must be set before GetVersionEx, which uses it to choose the
				// structure layout it fills.
				ops.dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(DSSUO.OSVERSIONINFOEX));
				int bResult = DSSUO.Win32.GetVersionEx(ref ops);

				// A zero return means the call failed. The method returns before appending OSInfo,
				// so the file has no OSInfo element.
				if (bResult == 0)
				{
					// OSInfo情報を取得できない場合，ここで処理中止
					return false;
				}
				else
				{
					XmlElement osInfoElem = xmlDoc.CreateElement("OSInfo");
					elem.AppendChild(osInfoElem);

					// MajorVersion
					CreateOsInfoMajorVersionNode(xmlDoc, osInfoElem, ops.dwMajorVersion);

					// MinorVersion
					CreateOsInfoMinorVersionNode(xmlDoc, osInfoElem, ops.dwMinorVersion);

					// BuildNumber
					CreateOsInfoBuildNumberNode(xmlDoc, osInfoElem, ops.dwBuildNumber);

					// PlatformId
					CreateOsInfoPlatformIdNode(xmlDoc, osInfoElem, ops.dwPlatformId);

					// Service Pack（OEMの場合はNULL文字が入っているので、変換エラーが発生する）
					// CSDVersion
					CreateOsInfoCSDVersionNode(xmlDoc, osInfoElem, ops.szCSDVersion);

					// SP Major
					CreateOsInfoSpMajorNode(xmlDoc, osInfoElem, ops.wServicePackMajor);

					// SP Minor
					CreateOsInfoSpMinorNode(xmlDoc, osInfoElem, ops.wServicePackMinor);

					// SuiteMask
					CreateOsInfoSuiteMaskNode(xmlDoc, osInfoElem, ops.wSuiteMask);

					// ProductType
					CreateOsInfoProductTypeNode(xmlDoc, osInfoElem, ops.wProductType);
				}

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateApplicationNode", string.Empty, e);
				return false;
			}
		}

		/// <summary>
		/// This helper and the OS, system-information and license helpers below share one pattern.
		/// Each creates an element, appends it to the given parent and adds a text node holding the
		/// value's ToString(); an exception is logged and reported as false.
		/// </summary>
		private bool CreateOsInfoMajorVersionNode(XmlDocument xmlDoc, XmlElement os_elem, uint majorVerion)
		{
			try
			{
				XmlElement majorVerionElem = xmlDoc.CreateElement("MajorVersion");
				os_elem.AppendChild(majorVerionElem);

				XmlNode majorVerionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				majorVerionNode.Value = majorVerion.ToString();

				majorVerionElem.AppendChild(majorVerionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateApplicationNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoMinorVersionNode(XmlDocument xmlDoc, XmlElement os_elem, uint minorVerion)
		{
			try
			{
				XmlElement minorVerionElem = xmlDoc.CreateElement("MinorVersion");
				os_elem.AppendChild(minorVerionElem);

				XmlNode minorVerionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				minorVerionNode.Value = minorVerion.ToString();

				minorVerionElem.AppendChild(minorVerionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoMinorVersionNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoBuildNumberNode(XmlDocument xmlDoc, XmlElement os_elem, uint buildNumber)
		{
			try
			{
				XmlElement buildNumberElem = xmlDoc.CreateElement("BuildNumber");
				os_elem.AppendChild(buildNumberElem);

				XmlNode buildNumberNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				buildNumberNode.Value = buildNumber.ToString();

				buildNumberElem.AppendChild(buildNumberNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoBuildNumberNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoPlatformIdNode(XmlDocument xmlDoc, XmlElement os_elem, uint platformId)
		{
			try
			{
				XmlElement platformIdElem = xmlDoc.CreateElement("PlatformId");
				os_elem.AppendChild(platformIdElem);

				XmlNode platformIdNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				platformIdNode.Value = platformId.ToString();

				platformIdElem.AppendChild(platformIdNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoPlatformIdNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoCSDVersionNode(XmlDocument xmlDoc, XmlElement os_elem, string csdVersion)
		{
			try
			{
				XmlElement CSDVersionElem = xmlDoc.CreateElement("CSDVersion");
				os_elem.AppendChild(CSDVersionElem);

				XmlNode CSDVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				// The string goes into the text node unchanged.
				CSDVersionNode.Value = csdVersion;

				CSDVersionElem.AppendChild(CSDVersionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoCSDVersionNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoSpMajorNode(XmlDocument xmlDoc, XmlElement os_elem, ushort servicePackMajor)
		{
			try
			{
				XmlElement ServicePackMajorElem = xmlDoc.CreateElement("ServicePackMajor");
				os_elem.AppendChild(ServicePackMajorElem);

				XmlNode ServicePackMajorNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ServicePackMajorNode.Value = servicePackMajor.ToString();

				ServicePackMajorElem.AppendChild(ServicePackMajorNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoSpMajorNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoSpMinorNode(XmlDocument xmlDoc, XmlElement os_elem, ushort servicePackMinor)
		{
			try
			{
				XmlElement ServicePackMinorElem = xmlDoc.CreateElement("ServicePackMinor");
				os_elem.AppendChild(ServicePackMinorElem);

				XmlNode ServicePackMinorNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ServicePackMinorNode.Value = servicePackMinor.ToString();

				ServicePackMinorElem.AppendChild(ServicePackMinorNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoSpMinorNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoSuiteMaskNode(XmlDocument xmlDoc, XmlElement os_elem, ushort suiteMask)
		{
			try
			{
				XmlElement SuiteMaskElem = xmlDoc.CreateElement("SuiteMask");
				os_elem.AppendChild(SuiteMaskElem);

				XmlNode SuiteMaskNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				SuiteMaskNode.Value = suiteMask.ToString();

				SuiteMaskElem.AppendChild(SuiteMaskNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoSuiteMaskNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateOsInfoProductTypeNode(XmlDocument xmlDoc, XmlElement os_elem, byte productType)
		{
			try
			{
				XmlElement ProductTypeElem = xmlDoc.CreateElement("ProductType");
				os_elem.AppendChild(ProductTypeElem);

				XmlNode ProductTypeNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ProductTypeNode.Value = productType.ToString();

				ProductTypeElem.AppendChild(ProductTypeNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateOsInfoProductTypeNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateSystemInfoNode(XmlDocument xmlDoc, XmlElement elem)
		{
			try
			{
				DSSUO.SYSTEM_INFO info = new DSSUO.SYSTEM_INFO();
				// GetNativeSystemInfo reports the machine's own processor architecture, even when
				// called from a 32-bit process on 64-bit Windows.
				DSSUO.Win32.GetNativeSystemInfo(ref info);

				XmlElement systemInfoElem = xmlDoc.CreateElement("SystemInfo");
				elem.AppendChild(systemInfoElem);

				// Architecture
				CreateSystemInfoPArchitectureNode(xmlDoc, systemInfoElem, info.wProcessorArchitecture);

				// ProcessorType
				CreateSystemInfoPTypeNode(xmlDoc, systemInfoElem, info.dwProcessorType);

				// ProcessorLevel
				CreateSystemInfoPLevelNode(xmlDoc, systemInfoElem, info.wProcessorLevel);

				// ProcessorRevision
				CreateSystemInfoPRevisionNode(xmlDoc, systemInfoElem, info.wProcessorRevision);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateSystemInfoNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateSystemInfoPArchitectureNode(XmlDocument xmlDoc, XmlElement system_info_elem, ushort architecture)
		{
			try
			{
				XmlElement ProcessorArchitectureElem = xmlDoc.CreateElement("ProcessorArchitecture");
				system_info_elem.AppendChild(ProcessorArchitectureElem);

				XmlNode ProcessorArchitectureNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ProcessorArchitectureNode.Value = architecture.ToString();

				ProcessorArchitectureElem.AppendChild(ProcessorArchitectureNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateSystemInfoNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateSystemInfoPTypeNode(XmlDocument xmlDoc, XmlElement system_info_elem, uint processorType)
		{
			try
			{
				XmlElement ProcessorTypeElem = xmlDoc.CreateElement("ProcessorType");
				system_info_elem.AppendChild(ProcessorTypeElem);

				XmlNode ProcessorTypeNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ProcessorTypeNode.Value = processorType.ToString();

				ProcessorTypeElem.AppendChild(ProcessorTypeNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateSystemInfoPTypeNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateSystemInfoPLevelNode(XmlDocument xmlDoc, XmlElement system_info_elem, ushort processorLevel)
		{
			try
			{
				XmlElement ProcessorLevelElem = xmlDoc.CreateElement("ProcessorLevel");
				system_info_elem.AppendChild(ProcessorLevelElem);

				XmlNode ProcessorLevelNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ProcessorLevelNode.Value = processorLevel.ToString();

				ProcessorLevelElem.AppendChild(ProcessorLevelNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateSystemInfoPLevelNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateSystemInfoPRevisionNode(XmlDocument xmlDoc, XmlElement system_info_elem, ushort processorRevision)
		{
			try
			{
				XmlElement ProcessorRevisionElem = xmlDoc.CreateElement("ProcessorRevision");
				system_info_elem.AppendChild(ProcessorRevisionElem);

				XmlNode ProcessorRevisionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				ProcessorRevisionNode.Value = processorRevision.ToString();

				ProcessorRevisionElem.AppendChild(ProcessorRevisionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateSystemInfoPRevisionNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateLicenseInformationNode(XmlDocument xmlDoc, XmlElement elem)
		{
			try
			{
				XmlElement licenseInfoElem = xmlDoc.CreateElement("LicenseInformation");
				elem.AppendChild(licenseInfoElem);

				XmlNode licenseInfoNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				// The full license key is written in plain text. No masking is applied to this
				// element.
				licenseInfoNode.Value = licenseKey;

				licenseInfoElem.AppendChild(licenseInfoNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateLicenseInformationNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateInstallDateNode(XmlDocument xmlDoc, XmlElement elem)
		{
			try
			{
				XmlElement installInfoElem = xmlDoc.CreateElement("InstallDate");
				elem.AppendChild(installInfoElem);

				XmlNode installInfoNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				DateTime dtInstallDate = optionManager.GetInstalledDate();
				// Formatted with cstrDateTimeFormat, so the separators are fixed, for example
				// "yyyy/MM/dd HH:mm:ss".
				installInfoNode.Value = dtInstallDate.ToString(cstrDateTimeFormat);

				installInfoElem.AppendChild(installInfoNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateInstallDateNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateThirdPartyNode(XmlDocument xmlDoc, XmlElement elem)
		{
			try
			{
				// The three children are independent. A missing application only leaves out its
				// own element, and this method still returns true.
				XmlElement thirdPartyElem = xmlDoc.CreateElement("ThirdParty");
				elem.AppendChild(thirdPartyElem);

				// Dragon
				CreateThirdPartyDragonNode(xmlDoc, thirdPartyElem);

				// Word
				CreateThirdPartyWordNode(xmlDoc, thirdPartyElem);

				// Outlook
				CreateThirdPartyOutlookNode(xmlDoc, thirdPartyElem);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateThirdPartyNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateThirdPartyDragonNode(XmlDocument xmlDoc, XmlElement third_party_elem)
		{
			ZalmeroEngineControl obj  = null;
			short major;
			short minor;
			short rev;

			try
			{
				// If constructing the control throws, no element is added and the method returns
				// false.
				obj = new ZalmeroEngineControl();
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateThirdPartyDragonNode", "ZalmeroEngineControl Error", e);
				return false;
			}

			// Preset to zero, which stays in place if GetEngineVersion leaves them unchanged.
			major = 0;
			minor = 0;
			rev = 0;

			try
			{
				obj.GetEngineVersion(ref major, ref minor, ref rev);
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateThirdPartyDragonNode", "GetEngineVersion Error", e);
				return false;
			}

			// --------------------------------

			try
			{
				// Only the major and minor parts are written, under the element named below.
				XmlElement dragonNode = xmlDoc.CreateElement("Dragon");
				third_party_elem.AppendChild(dragonNode);

				XmlElement dragonMajorVersionElem = xmlDoc.CreateElement("MajorVersion");
				dragonNode.AppendChild(dragonMajorVersionElem);

				XmlNode dragonMajorVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				dragonMajorVersionNode.Value = major.ToString();

				dragonMajorVersionElem.AppendChild(dragonMajorVersionNode);

				XmlElement dragonMinorVersionElem = xmlDoc.CreateElement("MinorVersion");
				dragonNode.AppendChild(dragonMinorVersionElem);

				XmlNode dragonMinorVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				dragonMinorVersionNode.Value = minor.ToString();

				dragonMinorVersionElem.AppendChild(dragonMinorVersionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateThirdPartyDragonNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateThirdPartyWordNode(XmlDocument xmlDoc, XmlElement third_party_elem)
		{
			try
			{
				string majorVerison;
				string minorVerison;

				// False means no matching executable was found under any probed registry key. The
				// element is then omitted.
				if (!GetOfficeAppVersion("WINWORD.EXE", out majorVerison, out minorVerison)) {
					// Winwordがサポート外のバージョン、又はインストールされていないか
					//Office 97 8.0
					//Office 98 8.5
					//Office 2000 9.0
					//Office 2002 (XP) 10.0
					//Office 2003 (11.0)
					//Office 2007 (12.0)
					//Office 2010 (14.0)
					//Office 2013 (15.0)
					//Office 2016 (16.0)
					//Office 2019 (16.0)
					return false;
				}

				// The variable names are reused from the previous method; the element written here
				// is "Word".
				XmlElement dragonNode = xmlDoc.CreateElement("Word");
				third_party_elem.AppendChild(dragonNode);

				XmlElement dragonMajorVersionElem = xmlDoc.CreateElement("MajorVersion");
				dragonNode.AppendChild(dragonMajorVersionElem);

				XmlNode dragonMajorVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				dragonMajorVersionNode.Value = majorVerison;

				dragonMajorVersionElem.AppendChild(dragonMajorVersionNode);

				XmlElement dragonMinorVersionElem = xmlDoc.CreateElement("MinorVersion");
				dragonNode.AppendChild(dragonMinorVersionElem);

				XmlNode dragonMinorVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				dragonMinorVersionNode.Value = minorVerison;

				dragonMinorVersionElem.AppendChild(dragonMinorVersionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateThirdPartyWordNode", string.Empty, e);
				return false;
			}
		}

		private bool CreateThirdPartyOutlookNode(XmlDocument xmlDoc, XmlElement third_party_elem) 
		{
			try
			{
				string majorVerison;
				string minorVerison;

				// Same probing as the previous method, but for OUTLOOK.EXE. The element is
				// "Outlook".
				if (!GetOfficeAppVersion("OUTLOOK.EXE", out majorVerison, out minorVerison)) {
					// outlookがサポート外のバージョン、又はインストールされていないか
					//Office 97 8.0
					//Office 98 8.5
					//Office 2000 9.0
					//Office 2002 (XP) 10.0
					//Office 2003 (11.0)
					//Office 2007 (12.0)
					//Office 2010 (14.0)
					//Office 2013 (15.0)
					//Office 2016 (16.0)
					//Office 2019 (16.0)
					return false;
				}

				XmlElement dragonNode = xmlDoc.CreateElement("Outlook");
				third_party_elem.AppendChild(dragonNode);

				XmlElement dragonMajorVersionElem = xmlDoc.CreateElement("MajorVersion");
				dragonNode.AppendChild(dragonMajorVersionElem);

				XmlNode dragonMajorVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				dragonMajorVersionNode.Value = majorVerison;

				dragonMajorVersionElem.AppendChild(dragonMajorVersionNode);

				XmlElement dragonMinorVersionElem = xmlDoc.CreateElement("MinorVersion");
				dragonNode.AppendChild(dragonMinorVersionElem);

				XmlNode dragonMinorVersionNode = xmlDoc.CreateNode(XmlNodeType.Text, "", "");
				dragonMinorVersionNode.Value = minorVerison;

				dragonMinorVersionElem.AppendChild(dragonMinorVersionNode);

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateThirdPartyOutlookNode", string.Empty, e);
				return false;
			}
		}

		private bool GetOfficeAppVersion(string officeAppName, out string majorVersion, out string minorVersion) 
		{
			try {
				// The out parameters are assigned first because C# requires them to be set on
				// every return path.
				majorVersion = string.Empty;
				minorVersion = string.Empty;
				bool RetVal = false;

				// Walks from newest to oldest (see officeVesion). The first key whose Path value
				// plus the file name exists wins, and the loop stops there.
				foreach (officeVesion v in Enum.GetValues(typeof(officeVesion))) {
					string officeAppPath;

					// 各バージョンのパスを取得する
					if (!GetRegistryPath(out officeAppPath, v)) {
						continue;
					}

					// レジストリから実行可能ファイルのパスを取得する
					RegistryKey officeAppKey = Registry.LocalMachine.OpenSubKey(officeAppPath, false);

					// OpenSubKey returns null when the key is absent. That version is then
					// skipped.
					if (officeAppKey != null) {
						object officeAppKeyValue = officeAppKey.GetValue("Path");

						// The Path value is joined to the file name with no separator added. A
						// match therefore needs a value that ends with a backslash.
						if (officeAppKeyValue != null) {
							// 実行可能ファイルの存在チェック
							if (File.Exists(officeAppKeyValue?.ToString() + officeAppName)) {
								// バージョン情報取得
								FileVersionInfo ol_ver = FileVersionInfo.GetVersionInfo(officeAppKeyValue?.ToString() + officeAppName);
								// Takes the executable's file version parts, for example 16 and 0.
								majorVersion = ol_ver.FileMajorPart.ToString();
								minorVersion = ol_ver.FileMinorPart.ToString();
								RetVal = true;
								break;
							}
						}
					}
				}

				return RetVal;
			}
			catch (Exception e)
			{
				majorVersion = string.Empty;
				minorVersion = string.Empty;
				DSSFSO.Log.Logging.Error(className, "GetOfficeAppVersion", string.Empty, e);
				return false;
			}
		}

		private bool GetRegistryPath(out string registryPath, officeVesion version) {
			// Every version maps to the InstallRoot key under its Office\<n>.0 branch. The same
			// key is used whichever executable is being looked for.
			switch (version)
			{
			case officeVesion.Office2000:	// Office 2000 9.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\9.0\\Outlook\\InstallRoot";
				break;
			case officeVesion.Office2002:	// Office 2002 (XP) 10.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\10.0\\Outlook\\InstallRoot";
				break;
			case officeVesion.Office2003:	// Office 2003 11.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\11.0\\Outlook\\InstallRoot";
				break;
			case officeVesion.Office2007:	// Office 2007 12.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\12.0\\Outlook\\InstallRoot";
				break;
			case officeVesion.Office2010:	// Office 2010 14.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\14.0\\Outlook\\InstallRoot";
				break;
			case officeVesion.Office2013:	// Office 2013 15.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\15.0\\Outlook\\InstallRoot";
				break;
			case officeVesion.Office2016:	// Office 2016 16.0
				registryPath = "SOFTWARE\\Microsoft\\Office\\16.0\\Outlook\\InstallRoot";
				break;
			default:
				// Only a value outside the seven declared members reaches this branch; it yields
				// "" and false.
				registryPath = "";
				return false;
			}
			return true;
		}

		#region FootSwitch File Create
		/// <summary>
		/// フットスイッチファイルを作成する
		/// </summary>
		/// <returns>作成が成功の場合，trueを返し，失敗した場合，falseを返す</returns>
		private bool CreateFootSwitchFile()
		{
			// PC Application（DS-7100）の場合のみ行う
			if (moduleType != OptionManagement.ModuleType.DS_7100)
			{
				// Other module types return true so the step chain goes on.
				return true;
			}

			DSSDO.Device[] devices = null;
			DSSDO.DeviceTypeKind type = default(DSSDO.DeviceTypeKind);
			string strModel = null;

			try
			{
				// 接続されているデバイス一覧をを取得 
				DSSDO.DeviceController.GetInstance().GetDeviceList(out devices);

				// The list contains every connected device; only foot switches produce a file.
				foreach (DSSDO.Device den in devices)
				{
					// This GetType is the device's own method with an out parameter, not
					// object.GetType.
					den.GetType(out type);

					if (type == DSSDO.DeviceTypeKind.FootSwitch)
					{
						// デバイス名を取得
						den.GetModelName(out strModel);

						//"DS-2500.fs"
						string strFileName = string.Format("\\{0}.fs", strModel);

						// Feedbackフォルダのパスを取得する
						string strFeedbackFolder = optionManager.GetModuleFeedbackFolderPath();

						// Creates or truncates an empty file whose name carries the model, for
						// example "DS-2500.fs". Two switches of the same model leave a single
						// file.
						StreamWriter sw = new StreamWriter(strFeedbackFolder + strFileName);
						sw.Close();
					}
				}

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "CreateFootSwitchFile", string.Empty, e);
				return false;
			}
		}
		#endregion

		#region Feedback tmpフォルダ内のファイルを全てを削除するメソッド
		/// <summary>
		/// フィードバック時に作成した個人情報含まれていない一時ファイールを全て削除する
		/// </summary>
		/// <returns>処理が成功の場合，trueを返し，失敗の場合，falseを返す</returns>
		private bool DeleteFeedbackFile()
		{
			// This cleanup runs after every run that gets past the send checks without an
			// exception, whether the steps succeeded or not.
			bool bResult = false;

			try
			{
				// 解凍する前のフォルダ内のファイルを全て削除する
				if ((feedFileFolderName != null) && Directory.Exists(feedFileFolderName))
				{
					// Files inside the zip subfolder are deleted one by one first, because
					// Directory.Delete without the recursive flag requires an empty folder.
					IEnumerable<string> folders = Directory.EnumerateFiles(feedFileFolderName);

					foreach (string file in folders)
					{
						File.Delete(file);
					}

					// Throws if the folder still holds a subdirectory. The catch then returns
					// false, and the files in the main folder are not deleted.
					Directory.Delete(feedFileFolderName);
				}

				// feedbackフォルダ内のファイルを全て削除する
				string path = optionManager.GetModuleFeedbackFolderPath();

				if ((path != null) && Directory.Exists(path))
				{
					// Deletes every top-level file in the feedback folder: the zip, Result.xml,
					// and any .bin, .fs or XML files left behind.
					IEnumerable<string> folders = Directory.EnumerateFiles(path);

					foreach (string file in folders)
					{
						File.Delete(file);
					}
				}

				// Reset so that a later run cannot act on the old names.
				feedFileName = string.Empty;
				feedFileFolderName = string.Empty;

				bResult = true;
			}
			catch (Exception e)
			{
				// 削除失敗
				DSSFSO.Log.Logging.Error(className, "DeleteFeedbackFile", string.Empty, e);
				// UploadFeedbackInfo ignores this result, so a failed cleanup shows only in the
				// log.
				bResult = false;
			}

			return bResult;
		}
		#endregion
		#endregion

		#region 個人情報部分を匿名化
		#region デバイス情報匿名化
		/// <summary>
		/// デバイス個人情報部匿名化処理
		/// </summary>
		/// <returns></returns>
		private bool AnonymizeDeviceSetting()
		{
			DSSDO.DeviceController deviceContorller;
			string folderPath;
			DSSDO.DeviceModel model;

			DSSDO.Device device = null;
			//USB接続か判定
			DSSDO.DeviceTypeKind kind = default(DSSDO.DeviceTypeKind);
			
			DSSAPI.IOADvrSettings3 settingInterface = null;
			DSSAPI.IOADvrCapabilities2 capabilities = null;

			try
			{
				// The controller is a shared instance. It supplies a virtual device for each
				// model, used to read and write setting files offline.
				deviceContorller = DSSDO.DeviceController.GetInstance();
				// Feedbackフォルダのパスを取得する
				folderPath = optionManager.GetModuleFeedbackFolderPath();

				if (!Directory.Exists(folderPath))
				{
					// A missing feedback folder returns false, which stops the zip and upload
					// steps.
					return false;
				}

				// Only top-level .bin files are treated as device settings. Other files pass
				// through unchanged.
				IEnumerable<string> folders = Directory.EnumerateFiles(folderPath, "*.bin");

				foreach (string fileName in folders)
				{
					// ファイル拡張子
					if (!ConvertStringModelToDeviceModel(fileName, out model))
					{
						// A file whose name prefix maps to no known model is deleted, so it never
						// reaches the archive.
						File.Delete(fileName);
						continue;
					}

					// Without a virtual device the file cannot be parsed, so it is deleted too.
					if ((ResultCode)deviceContorller.GetVirtualDevice(model, out device) != ResultCode.SUCCESS)
					{
						File.Delete(fileName);
						continue;
					}

					// USB接続か判定
					device.GetType(out kind);

					// For recorders, Import loads the file into the settings object, the helpers
					// mask it, and Export writes it back to the same path. Import must come first
					// and Export last.
					if (DSSDO.DeviceTypeKind.DvrDevice == kind)
					{
						device.GetDvrDeviceSetting(out settingInterface);
						settingInterface.Import(fileName);

						device.GetDvrCapabilities(out capabilities);
						AnonymizeDevAuthorList(capabilities, settingInterface);
						AnonymizeDevWorktypeList(capabilities, settingInterface);
						AnonymizeDevFolderPorpertyList(capabilities, settingInterface);
						AnonymizeDevSplashMessage(capabilities, settingInterface);

						AnonymizeDevBasicMailSettingObject(capabilities, settingInterface);
						AnonymizeDevWirelessNetworkListObject(capabilities, settingInterface);
						AnonymizeDevWirelessDownloadSettingObject(capabilities, settingInterface);
						AnonymizeDevMailProfileListObject(capabilities, settingInterface);

						settingInterface.Export(fileName);
					}
					else if (DSSDO.DeviceTypeKind.Microphone == kind)
					{
						// For RecMic2 microphones, the file is patched byte by byte. Any other
						// microphone, or any other device kind, keeps its file as is.
						if (IsRecMic2Model(model))
						{
							FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite);

							// BasicGeneralSettingオブジェクトのUserID部分を個人情報非表示の"_"に置換する
							// 位置を取得して、場所を移動する。
							fileStream.Seek(RECMIC2_BGSO_USER_ID_OFFSET, SeekOrigin.Begin);
							byte[] retByte = new byte[BGSO_USER_ID_LENGTH];
							// The 16 bytes at offset 133 are read into the buffer, which moves the
							// stream position forward.
							fileStream.Read(retByte, 0, BGSO_USER_ID_LENGTH);

							// スペースを検索して、変更する数を取得する。
							int count = 0;

							// Counts the bytes before the first space. For "AB12" followed by
							// spaces, count is 4 and the result is "____" plus the same spaces.
							// With no space, all 16 bytes are replaced.
							for (int i = 0; i < BGSO_USER_ID_LENGTH; i++)
							{
								if (retByte[i] == ((byte)' '))
								{
									break;
								}
								count++;
							}

							// BasicGeneralSettingオブジェクトのUserID部分を個人情報非表示の"_"に置換する
							for (int i = 0; i < count; i++)
							{
								retByte[i] = ((byte)'_');
							}

							// ファイルを上書きする
							fileStream.Seek(RECMIC2_BGSO_USER_ID_OFFSET, SeekOrigin.Begin);
							// The seek above moves back to the field start because the read moved
							// the position. All 16 bytes are written, so the masked ID keeps its
							// length.
							fileStream.Write(retByte, 0, BGSO_USER_ID_LENGTH);

							// Closed before the next file is handled. An exception earlier in this
							// block skips it, and the outer catch returns false.
							fileStream.Close();
							fileStream.Dispose();
						}
					} // Microphone

				} // folders

				return true;
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "AnonymizeDeviceSetting", string.Empty, e);
				return false;
			}
		}

		/// <summary>
		/// Multi User List
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevAuthorList(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			// Runs only for devices whose capabilities allow an author list.
			if (capabilities.Advanced_AuthorList_MaxCount > 0)
			{
				int miNum = setting.Advanced_AuthorList_CurrentEntryCount;
				for (ushort i = 0; i < miNum; ++i)
				{
					DSSAPI.OA_AUTHORPROFILE obj = new DSSAPI.OA_AUTHORPROFILE();
					obj = setting.get_Advanced_AuthorList_AuthorProfile(i);
					// Each ID becomes its one-based position padded with '_' to 8 characters:
					// index 0 gives "1_______" and index 11 gives "12______". The original ID is
					// not kept in any form.
					obj.id = string.Format("{0}", i + 1).PadRight(8, '_');
					setting.set_Advanced_AuthorList_AuthorProfile(i, obj);	// authorId
				}
			}
		}

		/// <summary>
		/// Multi Worktype List
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevWorktypeList(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			if (capabilities.Advanced_WorktypeList_MaxCount > 0)
			{
				int miNum = setting.Advanced_WorktypeList_EntryCount;
				for (ushort i = 0; i < miNum; ++i)
				{
					DSSAPI.OA_WORKTYPE obj = new DSSAPI.OA_WORKTYPE();
					obj = setting.get_Advanced_WorktypeList_WorkType(i);
					// Same numbering scheme as the author IDs: position plus one, padded to 8
					// characters.
					obj.id = string.Format("{0}", i + 1).PadRight(8, '_');
					setting.set_Advanced_WorktypeList_WorkType(i, obj);	// worktypeId
				}
			}
		}

		/// <summary>
		/// Multi FolderPropertyList
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevFolderPorpertyList(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			if (capabilities.Advanced_FolderPropertyList_FolderCount > 0)
			{
				ushort i = 0;
				// Goes through the folder enum values in ascending order. i counts every visited
				// folder, enabled or not, and the loop stops at the device's folder count.
				foreach (DSSAPI.oaDeviceFolder count in Enum.GetValues(typeof(DSSAPI.oaDeviceFolder)))
				{
					if (i >= capabilities.Advanced_FolderPropertyList_FolderCount)
					{
						break;
					}

					// Enable
					DSSAPI.OA_FOLDERPROPERTY obj = setting.get_Advanced_FolderPropertyList_FolderProperty(count);

					// Entries whose enable field equals -1 are left untouched.
					if (obj.enable != -1)
					{
						string str = obj.name;
						int str_len = str.Length;
						str = String.Empty;
						// The name and password are each replaced by underscores of the same
						// length. A 6-character name becomes "______".
						obj.name = str.PadRight(str_len, '_');

						str = obj.password;
						str_len = str.Length;
						str = String.Empty;
						obj.password = str.PadRight(str_len, '_');

						setting.set_Advanced_FolderPropertyList_FolderProperty(count, obj);
					}
					i++;
				}
			}
		}

		// SplashMessage
		/// <summary>
		/// スプラッシュメッセージ　匿名化処理
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevSplashMessage(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			if (capabilities.Advanced_General_SplashMessage_Size > 0)
			{
				// The splash text is replaced by underscores of the same length.
				string splash = setting.Advanced_General_SplashMessage_String;
				int splash_len = splash.Length;
				splash = string.Empty;
				splash = splash.PadRight(splash_len, '_');

				setting.Advanced_General_SplashMessage_String = splash;
			}
		}

		/// <summary>
		/// Basic Mail settings
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevBasicMailSettingObject(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			int maxAuthorNum = capabilities.Advanced_AuthorList_MaxCount;

			if (maxAuthorNum > 0)
			{
				// One extra pass handles address book 65535 first. With MaxCount 3, the passes use
				// 65535, 0, 1 and 2.
				maxAuthorNum++;			// authorNum + SystemAddrBook

				for (ushort i = 0; i < maxAuthorNum; ++i)
				{
					if (i == 0)
					{
						try
						{
							// システムアドレス帳
							ushort mailMaxCount = setting.get_Menu_Mail_AddressBookEntryCount(65535);
							// Every address in the book is replaced by underscores of the same
							// length, so the entry count and lengths stay the same.
							for (ushort mailNo = 0; mailNo < mailMaxCount; ++mailNo)
							{
								string origStr = setting.get_Menu_Mail_MailAddress(65535, mailNo);
								int origStrLen = origStr.Length;
								origStr = string.Empty;
								origStr = origStr.PadRight(origStrLen, '_');

								setting.set_Menu_Mail_MailAddress(65535, mailNo, origStr);
							}
						}
						catch (Exception ex)
						{
							DSSFSO.Log.Logging.Error(className, "AnonymizeDevBasicMailSettingObject(BMSO)", string.Empty, ex);
							// An exception ends the whole loop, so the author books after it are
							// not masked. It is logged but not rethrown.
							break;
						}
					} // i == 0
					else
					{
						try
						{
							ushort mailMaxCount = setting.get_Menu_Mail_AddressBookEntryCount((ushort)(i - 1));
							for (ushort mailNo = 0; mailNo < mailMaxCount; ++mailNo)
							{
								string origStr = setting.get_Menu_Mail_MailAddress((ushort)(i - 1), mailNo);
								int origStrLen = origStr.Length;
								origStr = string.Empty;
								origStr = origStr.PadRight(origStrLen, '_');

								setting.set_Menu_Mail_MailAddress((ushort)(i - 1), mailNo, origStr);
							}
						}
						catch (Exception ex)
						{
							DSSFSO.Log.Logging.Error(className, "AnonymizeDevBasicMailSettingObject(BMSO)", string.Empty, ex);
							break;
						}
					}
				}
			} // end if 
		}

		/// <summary>
		/// Wireless NetworkList　Object
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevWirelessNetworkListObject(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			try
			{
				// NetworkListEntryCountを取得する
				ushort profileCount = setting.Advanced_NetworkList_EntryCount;

				// The whole loop sits in one try, so an exception stops the remaining networks. It
				// is logged and not rethrown, and the caller still exports.
				for (ushort i = 0; i < profileCount; ++i)
				{
					// NetworkName
					string networkName = setting.get_Advanced_NetworkList_NetworkName(i);
					// The value read above is discarded. The name becomes the one-based position
					// padded to 8 characters, as with author IDs.
					networkName = string.Format("{0}", i + 1).PadRight(8, '_');
					setting.set_Advanced_NetworkList_NetworkName(i, networkName);

					// Security 
					DSSAPI.OA_NETWORK_SECURITY_BASIC secBasic = new DSSAPI.OA_NETWORK_SECURITY_BASIC();
					secBasic = setting.get_Advanced_NetworkList_SecurityBasic(i);

					// WEPKEY
					if (DSSAPI.oaNetworkSecurityType.OA_NETWORK_SECURITY_WEP == (DSSAPI.oaNetworkSecurityType)secBasic.securityType ||
						DSSAPI.oaNetworkSecurityType.OA_NETWORK_SECURITY_WPA2_PSK == (DSSAPI.oaNetworkSecurityType)secBasic.securityType)
					{
						// For WEP and WPA2-PSK, the key is replaced by underscores of the same
						// length.
						string wepKey = secBasic.securityKey;
						int wepKey_len = wepKey.Length;
						wepKey = string.Empty;
						wepKey = wepKey.PadRight(wepKey_len, '_');
						secBasic.securityKey = wepKey;

						setting.set_Advanced_NetworkList_SecurityBasic(i, secBasic);
					}
					else if (DSSAPI.oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X == (DSSAPI.oaNetworkSecurityType)secBasic.securityType)
					{
						DSSAPI.OA_NETWORK_SECURITY_ENTERPRISE secEnterPrise;
						secEnterPrise = new DSSAPI.OA_NETWORK_SECURITY_ENTERPRISE();
						secEnterPrise = setting.get_Advanced_NetworkList_SecurityEnterprise(i);

						// The user ID is masked only when epaMethod is between 0 and 3 inclusive.
						if ((0 <= (int)secEnterPrise.epaMethod) && ((int)secEnterPrise.epaMethod <= 3))
						{
							// UserID
							string userId = secEnterPrise.id;
							int userId_len = userId.Length;
							userId = string.Empty;
							userId = userId.PadRight(userId_len, '_');
							secEnterPrise.id = userId;
						}

						// The structure is written back after each part. Each later write includes
						// the earlier changes because it sends the same struct value.
						setting.set_Advanced_NetworkList_SecurityEnterprise(i, secEnterPrise);

						// AnonymousID
						if (0 == secEnterPrise.epaMethod || DSSAPI.oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TTLS == secEnterPrise.epaMethod)
						{
							string anonymousId = secEnterPrise.anonymousId;

							if (!string.IsNullOrEmpty(anonymousId))
							{
								int anonymousId_len = anonymousId.Length;
								anonymousId = string.Empty;
								anonymousId = anonymousId.PadRight(anonymousId_len, '_');
								secEnterPrise.anonymousId = anonymousId;
							}
						}

						setting.set_Advanced_NetworkList_SecurityEnterprise(i, secEnterPrise);


						// Password
						if (0 == secEnterPrise.epaMethod ||
							DSSAPI.oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TTLS == secEnterPrise.epaMethod ||
							DSSAPI.oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PWD == secEnterPrise.epaMethod)
						{
							string password = secEnterPrise.password;
							int password_len = password.Length;
							password = string.Empty;
							password = password.PadRight(password_len, '_');
							secEnterPrise.password = password;
						}

						setting.set_Advanced_NetworkList_SecurityEnterprise(i, secEnterPrise);
					}

					DSSAPI.OA_NETWORK_IPADDRESS ipAdress = new DSSAPI.OA_NETWORK_IPADDRESS();
					ipAdress = setting.get_Advanced_NetworkList_IPAddress(i);

					// DNSServerString1 ( separator is '.' )
					if (ipAdress.dnsServer1[0] != 0 || ipAdress.dnsServer1[1] != 0 || ipAdress.dnsServer1[2] != 0 || ipAdress.dnsServer1[3] != 0)
					{
						// Any non-zero DNS address becomes 255.255.255.255. An all-zero address
						// stays all zero.
						ipAdress.dnsServer1[0] = 255;
						ipAdress.dnsServer1[1] = 255;
						ipAdress.dnsServer1[2] = 255;
						ipAdress.dnsServer1[3] = 255;
					}

					// DNSServerString2 ( separator is '.' )
					if (ipAdress.dnsServer2[0] != 0 || ipAdress.dnsServer2[1] != 0 || ipAdress.dnsServer2[2] != 0 || ipAdress.dnsServer2[3] != 0)
					{
						ipAdress.dnsServer2[0] = 255;
						ipAdress.dnsServer2[1] = 255;
						ipAdress.dnsServer2[2] = 255;
						ipAdress.dnsServer2[3] = 255;
					}

					setting.set_Advanced_NetworkList_IPAddress(i, ipAdress);
				}
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "AnonymizeDevWirelessNetworkListObject(WNLO)", string.Empty, e);
			}
		}

		/// <summary>
		///  Wireless DownloadSetting Object
		/// </summary>
		/// <param name="capabilities"></param>
		/// <param name="setting"></param>
		private void AnonymizeDevWirelessDownloadSettingObject(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			try
			{
				// Server Setting
				foreach (DSSAPI.oaDeviceFolder deviceFolder in Enum.GetValues(typeof(DSSAPI.oaDeviceFolder)))
				{
					// Every folder value in the enum is processed, whatever the device reports.
					string downloadPath = setting.get_Advanced_Download_DownloadPath(deviceFolder);
					string newPath = string.Empty;

					string root = String.Empty;

					// Root(e.g.):"/"
					root = Path.GetPathRoot(downloadPath);
					// The root is kept as is. For "C:\Users\ab" the root "C:\" is copied and then
					// removed from the working text.
					if (!String.IsNullOrEmpty(root))
					{
						newPath += root;
						downloadPath = downloadPath.Remove(0, root.Length);
					}

					// Splits on both separators. Empty pieces from doubled separators are dropped.
					char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
					foreach (var path in downloadPath.Split(separators))
					{
						int path_len = path.Length;

						if (path_len != 0)
						{
							string origStr = string.Empty;
							origStr = origStr.PadRight(path_len, '_');

							// Each segment becomes underscores of its length followed by a
							// separator, so "C:\Users\ab" becomes "C:\_____\__\" with a trailing
							// separator.
							newPath += origStr + Path.DirectorySeparatorChar;
						}
					}

					setting.set_Advanced_Download_DownloadPath(deviceFolder, newPath);
				}
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "AnonymizeDevWirelessDownloadSettingObject(WDSO)", string.Empty, e);
			}
		}


		private void AnonymizeDevMailProfileListObject(DSSAPI.IOADvrCapabilities2 capabilities, DSSAPI.IOADvrSettings3 setting)
		{
			try
			{
				// Subject
				string subject_str = setting.Advanced_Mail_Subject;
				// The subject and message are masked only when not empty, keeping their length.
				if (!String.IsNullOrEmpty(subject_str))
				{
					int subject_str_len = subject_str.Length;
					subject_str = string.Empty;
					subject_str = subject_str.PadRight(subject_str_len, '_');
					setting.Advanced_Mail_Subject = subject_str;
				}

				// Message
				string message_str = setting.Advanced_Mail_Message;
				if (!String.IsNullOrEmpty(message_str))
				{
					int message_str_len = message_str.Length;
					message_str = string.Empty;
					message_str = message_str.PadRight(message_str_len, '_');
					setting.Advanced_Mail_Message = message_str;
				}

				// MailProfileList
				ushort profileCount = setting.Advanced_MailProfileList_EntryCount;

				for (ushort i = 0; i < profileCount; ++i)
				{
					// ProfileName
					string profileName = setting.get_Advanced_MailProfileList_ProfileName(i);
					// The profile name becomes the one-based position padded to 8 characters.
					profileName = string.Format("{0}", i + 1).PadRight(8, '_');
					setting.set_Advanced_MailProfileList_ProfileName(i, profileName);

					// MailAddress
					string mailAddress = setting.get_Advanced_MailProfileList_MailAddress(i);
					if (!String.IsNullOrEmpty(mailAddress))
					{
						int mailAddr_len = mailAddress.Length;
						mailAddress = string.Empty;
						mailAddress = mailAddress.PadRight(mailAddr_len, '_');
						setting.set_Advanced_MailProfileList_MailAddress(i, mailAddress);
					}

					// SMTPServerType
					DSSAPI.oaProfileSMTPAuthenticationType smtpServerType;
					smtpServerType = setting.get_Advanced_MailProfileList_SMTPAuthenticationType(i);

					// Type 0 masks the incoming server first and then the logon data; POP_SMTP
					// does the reverse. Any other type masks only the profile name and address.
					if (0 == (int)smtpServerType)
					{
						// IncomingServer
						DSSAPI.OA_PROFILE_SMTPAUTH_INCOMING incomingServer = new DSSAPI.OA_PROFILE_SMTPAUTH_INCOMING();
						incomingServer = setting.get_Advanced_MailProfileList_IncomingServer(i);
						if (!string.IsNullOrEmpty(incomingServer.userName))
						{
							int userName_len = incomingServer.userName.Length;
							incomingServer.userName = string.Empty;
							incomingServer.userName = incomingServer.userName.PadRight(userName_len, '_');
						}
						if (!string.IsNullOrEmpty(incomingServer.password))
						{
							int origStr_len = incomingServer.password.Length;
							incomingServer.password = string.Empty;
							incomingServer.password = incomingServer.password.PadRight(origStr_len, '_');
						}
						// Masked values keep their length, so this check is true exactly when an
						// original value was non-empty. Only then is the struct written back.
						if (!string.IsNullOrEmpty(incomingServer.userName) || !string.IsNullOrEmpty(incomingServer.password))
						{
							setting.set_Advanced_MailProfileList_IncomingServer(i, incomingServer);
						}

						// LogonInformation
						DSSAPI.OA_PROFILE_SMTPAUTH_LOGON logonInformation = new DSSAPI.OA_PROFILE_SMTPAUTH_LOGON();
						logonInformation = setting.get_Advanced_MailProfileList_LogonInformation(i);

						if (!string.IsNullOrEmpty(logonInformation.userName))
						{
							int userName_len = logonInformation.userName.Length;
							logonInformation.userName = string.Empty;
							logonInformation.userName = logonInformation.userName.PadRight(userName_len, '_');
						}

						if (!string.IsNullOrEmpty(logonInformation.password))
						{
							int origStr_len = logonInformation.password.Length;
							logonInformation.password = string.Empty;
							logonInformation.password = logonInformation.password.PadRight(origStr_len, '_');
						}

						if (!string.IsNullOrEmpty(logonInformation.userName) || !string.IsNullOrEmpty(logonInformation.password))
						{
							setting.set_Advanced_MailProfileList_LogonInformation(i, logonInformation);
						}
					}
					else if (DSSAPI.oaProfileSMTPAuthenticationType.OA_PROFILE_SMTP_AUTHENTICATION_POP_SMTP == smtpServerType)
					{
						// LogonInformation
						DSSAPI.OA_PROFILE_SMTPAUTH_LOGON logonInformation = new DSSAPI.OA_PROFILE_SMTPAUTH_LOGON();
						logonInformation = setting.get_Advanced_MailProfileList_LogonInformation(i);

						if (!string.IsNullOrEmpty(logonInformation.userName))
						{
							int userName_len = logonInformation.userName.Length;
							logonInformation.userName = string.Empty;
							logonInformation.userName = logonInformation.userName.PadRight(userName_len, '_');
						}

						if (!string.IsNullOrEmpty(logonInformation.password))
						{
							int origStr_len = logonInformation.password.Length;
							logonInformation.password = string.Empty;
							logonInformation.password = logonInformation.password.PadRight(origStr_len, '_');
						}

						if (!string.IsNullOrEmpty(logonInformation.userName) || !string.IsNullOrEmpty(logonInformation.password))
						{
							setting.set_Advanced_MailProfileList_LogonInformation(i, logonInformation);
						}

						// IncomingServer
						DSSAPI.OA_PROFILE_SMTPAUTH_INCOMING incomingServer = new DSSAPI.OA_PROFILE_SMTPAUTH_INCOMING();
						incomingServer = setting.get_Advanced_MailProfileList_IncomingServer(i);

						if (!string.IsNullOrEmpty(incomingServer.userName))
						{
							int userName_len = incomingServer.userName.Length;
							incomingServer.userName = String.Empty;
							incomingServer.userName = incomingServer.userName.PadRight(userName_len, '_');
						}

						if (!string.IsNullOrEmpty(incomingServer.password))
						{
							int origStr_len = incomingServer.password.Length;
							incomingServer.password = String.Empty;
							incomingServer.password = incomingServer.password.PadRight(origStr_len, '_');
						}

						if (!string.IsNullOrEmpty(incomingServer.userName) || !string.IsNullOrEmpty(incomingServer.password))
						{
							setting.set_Advanced_MailProfileList_IncomingServer(i, incomingServer);
						}
					}
				}
			}
			catch (Exception e)
			{
				DSSFSO.Log.Logging.Error(className, "AnonymizeDevMailProfileListObject(MPLO)", string.Empty, e);
			}
		}

		/// <summary>
		/// デバイス名をConvert
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="deviceModel"></param>
		/// <returns></returns>
		public bool ConvertStringModelToDeviceModel(string fileName, out DSSDO.DeviceModel deviceModel)
		{
			// "DS-9500_1.bin" becomes "DS-9500_1" and then "DS-9500". A name with no '_' is looked
			// up whole.
			string model = Path.GetFileNameWithoutExtension(fileName);

			int pos = model.IndexOf('_');

			if (pos >= 0)
			{
				model = model.Remove(pos);
			}

			// The lookup uses the dictionary's default comparer, so case and spelling must match
			// the model constants exactly.
			if (!deviceModelList.TryGetValue(model, out deviceModel))
			{
				return false;
			}

			return true;
		}

		private bool IsRecMic2Model(DSSDO.DeviceModel deviceModel)
		{
			// True for the five RM models added in the constructor, which are the ones patched at
			// the byte level.
			if (DSSDO.DeviceModel.RM4000P == deviceModel || DSSDO.DeviceModel.RM4010P == deviceModel
				|| DSSDO.DeviceModel.RM4015P == deviceModel || DSSDO.DeviceModel.RM4100S == deviceModel
				|| DSSDO.DeviceModel.RM4110S == deviceModel)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region UserProfileの個人情報匿名化
		/// <summary>
		/// ユーザプロファイルのxmlの個人情報を匿名する
		/// </summary>
		/// <returns>変更が成功の場合，trueを変え，失敗の場合falseを返す</returns>
		private bool AnonymizeUserProfile()
		{
			try
			{
				StringBuilder profileStrBuilder = new StringBuilder();

				// Feedbackフォルダのパスを取得する
				string strFeedbackFolder = optionManager.GetModuleFeedbackFolderPath();
				profileStrBuilder.Append(strFeedbackFolder);

				// ライセンス＿ユーザプロファイル.xml
				string profileFileName = string.Format("\\R7_{0}.xml", licenseKey);
				// The profile is expected at the feedback folder as R7_<key>.xml, placed there by
				// the earlier GetFeddkbackUserProfile call.
				profileStrBuilder.Append(profileFileName);

				string profilePath = profileStrBuilder.ToString();
				// A missing profile returns false, which skips the device, zip and upload steps.
				if (!File.Exists(profilePath))
				{
					DSSFSO.Log.Logging.Info(className, "AnonymizeUserProfile", "File is missing: [{0}]", profilePath);
					return false;
				}

				// UserProfile.xmlへのxmlデータ読み込み
				XDocument xmlDoc = XDocument.Load(profilePath);
				// The XDocument copy constructor makes a deep copy. All later reads and writes go
				// through this field.
				userProfile = new XDocument(xmlDoc);

				string strProfileVersion;
				if (!IsUserProfilePersonalInfoSupported(userProfile, out strProfileVersion))
				{
					// An unsupported version deletes the profile and returns true, so the run goes
					// on without it.
					File.Delete(profilePath);
					DSSFSO.Log.Logging.Info(className, "AnonymizeUserProfile", "Unsupported Version: [{0}][{1}]", strProfileVersion, profilePath);
					return true;
				}

				foreach (ProfileMap.AnonymizeStruct parentStruct in ProfileMap._parentXPathMap)
				{
					// The two folder-list entries go to the custom-folder walker. If the selected
					// element is missing, that walker throws and the method returns false.
					if (parentStruct.Key == "DM_FolderDesign_FolderList" ||
						parentStruct.Key == "TM_FolderDesign_FolderList")
					{
						XElement elem = userProfile.XPathSelectElement(parentStruct.Value);
						AnonymizeUserProfileCutomFolderElements(elem);
					}
					else if (!parentStruct.Value.Contains("[{0}]"))
					{
						// Entries whose path contains "[{0}]" are templates needing an index and
						// are skipped here. The rest are walked from their selected element.
						try
						{
							XElement elem = userProfile.XPathSelectElement(parentStruct.Value);
							AnonymizeUserProfileVariableElements(elem, parentStruct.Value);
						}
						catch (Exception )
						{
							// Rethrowing hands the error to the outer catch, which returns false.
							throw;
						}

					}
				}

				// Fixed paths are masked directly. A path whose value is missing is skipped.
				foreach (ProfileMap.AnonymizeStruct keyStruct in ProfileMap._keyXPathMap)
				{
					string profileValue = GetValueFromUserProfileXml(keyStruct.Value);

					if (profileValue == null)
					{
						continue;
					}

					string writeString = AnonymizeString(profileValue, keyStruct.type);
					// Write changes only the in-memory copy. The file is overwritten once, after
					// both loops.
					Write(keyStruct.Value, writeString);

				}

				//変更結果を保存（一時ファイルに書き込み）
				userProfile.Save(profilePath);
				// OfflineでUserプロファイルは良いかもしれないので、デバイスにアップロードしない
				return true;
			}
			catch (Exception e)
			{
				// Save runs last, so any exception leaves the file unmasked on disk. Returning
				// false then keeps it out of the zip and upload, and DeleteFeedbackFile later
				// removes it.
				DSSFSO.Log.Logging.Error(className, "AnonymizeUserProfile", string.Empty, e);
				return false;
			}
		}



		/// <summary>
		/// 個人情報匿名処理対象のプロファイルバージョンかどうかを取得する
		/// </summary>
		/// <param name="userProfile">ユーザプロファイルデータ</param>
		/// <param name="profileVersion">プロファイルバージョン</param>
		/// <returns>template値と一致するかどうか</returns>
		private bool IsUserProfilePersonalInfoSupported(XDocument userProfile, out string profileVersion)
		{
			bool bResult = false;
			profileVersion = string.Empty;

			// Selects the root element named Profile. If it or its version attribute is missing,
			// the result is false.
			XElement elem = userProfile.XPathSelectElement("Profile");
			if (elem != null)
			{
				XAttribute outAttrib = elem.Attribute("version");
				if (outAttrib != null)
				{
					profileVersion = outAttrib.Value;

					// A non-numeric version string makes the Version constructor throw. The
					// caller's catch turns that into false.
					Version profileVersionVal = new Version(profileVersion);
					Version templateVersionVal = new Version(cstrUserProfileSupportedVersion);

					if (profileVersionVal == templateVersionVal)
					{
						bResult = true;
					}
				}
			}

			return bResult;
		}

		/// <summary>
		/// 文字列の個人情報を置き換える
		/// </summary>
		/// <param name="text">置き換える前の文字列</param>
		/// <param name="type"></param>
		/// <returns>置き換えた後の文字列を返す</returns>
		private string AnonymizeString(string text, ProfileMap.AnonymizeStruct.AnonymizeType type)
		{
			string retStr = string.Empty;

			// An unknown type returns "", so Write would blank the value.
			switch (type)
			{
				case ProfileMap.AnonymizeStruct.AnonymizeType.Normal:
					retStr =AnonymizeNormalString(text);
					break;
				case ProfileMap.AnonymizeStruct.AnonymizeType.Path:
					retStr = AnonymizePathString(text);
					break;
				default:
					break;
			}

			return retStr;
		}

		/// <summary>
		/// 個人情報を置き換える
		/// </summary>
		/// <param name="text">置き換える前の文字列</param>
		/// <returns>置き換えた後の文字列を返す</returns>
		private string AnonymizeNormalString(string text)
		{
			string strTemp = string.Empty;

			// Every character becomes '_': "abcde" becomes "_____", and "" stays "".
			if (text != String.Empty)
			{
				strTemp = strTemp.PadRight(text.Length, '_');
			}

			return strTemp;
		}

		private string AnonymizePathString(string pathText)
		{
			string strTemp = string.Empty;

			if (pathText == String.Empty)
			{
				return strTemp;
			}

			// Root(e.g.):"/"
			string pathRoot = Path.GetPathRoot(pathText);

			// With no root, only backslashes survive: "dir\file" becomes "___\____". Forward
			// slashes are masked like other characters.
			if (pathRoot == String.Empty)
			{
				for (int i = 0; i < pathText.Length; ++i)
				{
					if (pathText[i] == '\\')
					{
						strTemp += pathText[i];
					}
					else
					{
						strTemp += '_';
					}
				}
			}
			else
			{
				// The first root-length characters are copied unchanged, then the same rule
				// applies: "C:\Users\ab" becomes "C:\_____\__".
				for (int i = 0; i < pathText.Length; ++i)
				{
					if (strTemp.Length < pathRoot.Length)
					{
						strTemp += pathText[i];
					}
					else
					{
						if (pathText[i] == '\\')
						{
							strTemp += pathText[i];
						}
						else
						{
							strTemp += '_';
						}
					}
				}
			}

			return strTemp;
		}

		/// <summary>
		/// ユーザプロファイルからxpathにより、値を取得する
		/// </summary>
		/// <param name="xpath">個人情報置き換る対象のXpath</param>
		/// <returns>私の情報の値を返す</returns>
		private string GetValueFromUserProfileXml(string xpath)
		{
			string retValue = "";
			// A "$" marks the attribute form "element[$name]" built by the walkers.
			if (xpath.Contains("$"))
            {
				retValue = GetAttributeValue(xpath);
				return retValue;
			}
			// A missing element yields null, which every caller treats as "skip".
			if (userProfile.XPathSelectElement(xpath) != null)
				retValue = userProfile.XPathSelectElement(xpath).Value;
			else
				retValue = null;

			return retValue;
		}
		private string GetAttributeValue(string xpath)
        {
			string retValue = "";
			// The parser splits the path into its attribute name and its element path.
			XPathParser xpathParser = new XPathParser(pcProfileVersion.PC_PROFILE_VERSION_7000);
			string atributeName = xpathParser.FetchAttributeFromXPath(xpath);
			string elementName = xpathParser.RemoveAttributeFromXPath(xpath);
			try
			{
				// A missing element or attribute throws NullReferenceException. It is logged and
				// rethrown, which makes AnonymizeUserProfile return false.
				retValue = userProfile.XPathSelectElement(elementName).Attribute(atributeName).Value;
			}
			catch (System.NullReferenceException ex)
            {
				DSSFSO.Log.Logging.Error(className, "GetAttributeValue", string.Empty, ex);
				throw;
			}
			return retValue;
		}
		/// <summary>
		/// ユーザープロファイルからのカスタムフォルダ個人情報置き換え部分
		/// </summary>
		/// <param name="element">xmlのエレメント</param>
		private void AnonymizeUserProfileCutomFolderElements(XElement element)
        {
			// for each
			foreach (XElement item in element.Elements("Folder"))
            {
				// Builds the folder's absolute path so its index and branch can be tested.
				string path = AbsoluteXPath.GetAbsoluteXPath(item, pcProfileVersion.PC_PROFILE_VERSION_7000);
				Match match = indexRegex.Match(path);
                if (match.Success)
                {
					int index = int.Parse(match.Groups["index"].Value);
					// Built-in folders are skipped. Index 5 under AuthorInformation is skipped,
					// while index 24 there is processed.
					if (index < DM_CUSTOMFOLDER_COUNT && path.Contains("AuthorInformation"))
                    {
						continue;
                    } else if (index < TM_CUSTOMFOLDER_COUNT && path.Contains(TM_XPATH))
                    {
						continue;
                    }
                }
				foreach (ProfileMap.AnonymizeStruct customStruct in ProfileMap._parentCustomFolderXPathMap)
				{
					// The folder's type attribute fills the template: type 7 gives @type="7" in
					// place of {0}.
					string type = item.Attribute("type").Value;
					string customfolderSeleactor = $"@type=\"{type}\"";
					string xpath = string.Format(customStruct.Value, customfolderSeleactor);
					XElement result = userProfile.XPathSelectElement(xpath);
					if (result != null)
					{
						// An element with children is walked attribute by attribute. A leaf has
						// its own text masked.
						if (result.HasElements)
						{
							AddCutomFolderDataToUserProfile(userProfile.XPathSelectElement(xpath), xpath);
						}
						else
						{
							string profileValue = GetValueFromUserProfileXml(xpath);

							if (profileValue == null)
							{
								// A null value moves on to the next template, not to the next
								// folder.
								continue;
							}

							string writeString = AnonymizeString(profileValue, customStruct.type);
							Write(xpath, writeString);

						}
					}
				}
			}
		}

		private void AddCutomFolderDataToUserProfile(XElement element, string parentXPath)
        {
			// i counts the processed children and is passed as the second index to
			// IsCustomFolderAnonymize.
			int i = 0;

			foreach (XElement rootElement in element.Elements())
			{
				string xPath = AbsoluteXPath.GetAbsoluteXPath(rootElement, pcProfileVersion.PC_PROFILE_VERSION_7000);
				int elementCount = 0;
				// Paths built by the caller always contain "@type", so this branch runs for every
				// child.
				if (parentXPath.Contains("@"))
				{
					Match match = indexRegex.Match(xPath);
					if (match.Success)
					{
						string captureIndex = match.Groups["index"].Value;
						elementCount = int.Parse(captureIndex);
						string before = "Folder[" + captureIndex + "]";
						if (elementCount == 0)
						{
							// Folder[0] children are skipped. The continue also skips i++, so i
							// counts only processed children.
							continue;
						}
						if (xPath.Contains(TM_XPATH))
						{
							elementCount += TM_TYPECOUNT;
						}
						else
                        {
							elementCount += DM_TYPECOUNT;
						}
	
						// Folder[3] becomes Folder[104] under TranscriptionInformation and
						// Folder[4] elsewhere. Replace changes every occurrence of that text in
						// the path.
						string after = string.Format("Folder[{0}]", elementCount);

						StringBuilder sb = new StringBuilder(xPath);
						xPath = sb.Replace(before, after).ToString();
					}

				}
				if (rootElement.HasAttributes)
				{
					foreach (XAttribute attribute in rootElement.Attributes())
					{
						// Appends the "[$name]" form that Write and GetAttributeValue recognise.
						string attributeXpath = xPath + @"[$" + attribute.Name.ToString() + "]";
						string writePath;
						ProfileMap.AnonymizeStruct.AnonymizeType writeType;
						// elementCount stays 0 when the path had no Folder index.
						if (IsCustomFolderAnonymize(attributeXpath, elementCount, i, out writePath, out writeType))
						{
							string writeString = string.Empty;

							writeString = AnonymizeString(attribute.Value, writeType);
							Write(writePath, writeString);

						}

					}

				}
				i++;

			}
		}
		/// <summary>
		/// ユーザープロファイルからのカスタムフォルダー以外の個人情報置き換え部分
		/// </summary>
		/// <param name="element">xmlのエレメント</param>
		/// <param name="parentXPath">xmlのXPath</param>
		private void AnonymizeUserProfileVariableElements(XElement element, string parentXPath)
		{
			// i is this child's position among processed siblings. The continue below skips the
			// increment.
			int i = 0;

			// for each
			foreach (XElement rootElement in element.Elements())
			{
				string xPath = AbsoluteXPath.GetAbsoluteXPath(rootElement, pcProfileVersion.PC_PROFILE_VERSION_7000);
				//elementの処理開始
				if (parentXPath.Contains("@"))
				{
					Match match = indexRegex.Match(xPath);
					if (match.Success)
					{
						string captureIndex = match.Groups["index"].Value;
						int folderNumber = int.Parse(captureIndex);
						string before = "Folder[" + captureIndex + "]";
						if (folderNumber == 0)
                        {
							continue;
						}
						if (xPath.Contains(TM_XPATH))
						{
							folderNumber += TM_TYPECOUNT;
						}
						else
						{
							folderNumber += DM_TYPECOUNT;
						}

						// Folder[2] outside the transcription branch becomes Folder[@type="3"],
						// the form the templates use.
						string after = string.Format("Folder[@type=\"{0}\"]" , folderNumber);
						StringBuilder sb = new StringBuilder(xPath);
						xPath = sb.Replace(before, after).ToString();
					}
				}
				// Only leaves with text are masked as values here. Attributes are handled
				// separately below.
				if (!rootElement.HasElements && !rootElement.IsEmpty)
				{
					if (!parentXPath.Contains("@"))
					{
						// The first bracketed number is raised by one, so ".../Entry[0]/Name"
						// becomes ".../Entry[1]/Name". Replace changes every occurrence of that
						// same text.
						Match indexMatch = indexRegex2.Match(xPath);
						if (indexMatch.Success)
						{
							string captureIndex = indexMatch.Groups["index"].Value;
							int position = int.Parse(captureIndex);
							string before = "[" + captureIndex + "]";
							position++;
							string after = string.Format("[{0}]", position);
							StringBuilder sb = new StringBuilder(xPath);
							xPath = sb.Replace(before, after).ToString();
						}

					}
					// The value is read from the adjusted path, and the same path is matched
					// against the templates.
					string profileValue = GetValueFromUserProfileXml(xPath);
					string writePath;
					ProfileMap.AnonymizeStruct.AnonymizeType writeType;

					if (profileValue != null && IsAnonymize(xPath, i, 0, out writePath, out writeType))
					{
						string writeString = string.Empty;
						writeString = AnonymizeString(profileValue, writeType);
						Write(writePath, writeString);
					}

				}
				if (rootElement.HasAttributes)
				{
					foreach (XAttribute attribute in rootElement.Attributes())
					{
						// Attributes are matched by the "[$name]" form of their path.
						string attributeXpath = xPath + @"[$" + attribute.Name.ToString() + "]";
						string writePath;
						ProfileMap.AnonymizeStruct.AnonymizeType writeType;
						if (IsAnonymize(attributeXpath, i, 0, out writePath, out writeType))
						{
							string writeString = string.Empty;

							writeString = AnonymizeString(attribute.Value, writeType);
							Write(writePath, writeString);

						}

					}

				}


				if (rootElement.HasElements)
				{
					// The adjusted path is passed as the parent, so the child walker knows whether
					// it is inside a custom folder.
					AnonymizeUserProfileVariableElementsChild(rootElement, xPath);
				}

				i++;
                

			}



		}
		
		/// <summary>
		/// ユーザープロファイルからのカスタムフォルダー以外の個人情報置き換え子Elementのみの処理
		/// </summary>
		/// <param name="element">xmlのエレメント</param>
		/// <param name="parentXPath">xmlのXPath</param>
		private void AnonymizeUserProfileVariableElementsChild(XElement element, string parentXPath)
		{

			foreach (XElement rootElement in element.Elements())
			{
				string xPath = AbsoluteXPath.GetAbsoluteXPath(rootElement, pcProfileVersion.PC_PROFILE_VERSION_7000);
				// xPath2 keeps the unadjusted path for template matching. xPath is adjusted and
				// used for reading values.
				string xPath2 = xPath;

				// Is parent to Coustom? 
				if (parentXPath.Contains("@"))
				{
					Match match = indexRegex.Match(xPath);

					if (match.Success)
					{
						string captureIndex = match.Groups["index"].Value;
						int folderNumber = int.Parse(captureIndex);
						string before = "Folder[" + captureIndex + "]";
						if (folderNumber == 0)
						{
							continue;
						}
						if (xPath.Contains(TM_XPATH))
						{
							folderNumber += TM_TYPECOUNT;
						}
						else
						{
							folderNumber += DM_TYPECOUNT;
						}

						string after = string.Format("Folder[@type=\"{0}\"]",folderNumber );
						StringBuilder sb = new StringBuilder(xPath);
						xPath = sb.Replace(before, after).ToString();
					}
				}


				//  子要素を持たない場合
				if (!rootElement.HasElements && !rootElement.IsEmpty)
				{

					// Holds up to two captured indexes. A third slot exists but is never filled.
					int[] elementCount = new int[3];
					// Is parent to Coustom? 

					if (!parentXPath.Contains("@"))
					{
						Match match = indexRegex2.Match(xPath);
						int count = 0;
						int lastIndex = 0;
						while (match.Success)
						{
							// Only the first two bracketed indexes are adjusted.
							if (count >= 2)
							{
								break;
							}
							string captureIndex = match.Groups["index"].Value;
							int position = int.Parse(captureIndex);
							string before = "[" + captureIndex + "]";
							elementCount[count] = position;
							position++;
							string after = string.Format("[{0}]", position);
							// The search starts from lastIndex and the replace is limited to that
							// spot, so each pass edits the next occurrence. ".../A[0]/B[2]/C"
							// becomes ".../A[1]/B[3]/C" with captured indexes 0 and 2.
							lastIndex = xPath.IndexOf(before, lastIndex);
							StringBuilder sb = new StringBuilder(xPath);
							// Replace is limited to a window starting at the match, so only this
							// occurrence changes. The window has the length of the old text.
							xPath = sb.Replace(before, after, lastIndex, before.Length).ToString();
							lastIndex += after.Length;
							match = match.NextMatch();
							count++;
						}

					}
					string profileValue = GetValueFromUserProfileXml(xPath);
					string writePath;
					ProfileMap.AnonymizeStruct.AnonymizeType writeType;

					// Matching uses the unadjusted path and raw indexes. IsAnonymize raises both
					// by one when it forms the write path.
					if (profileValue != null && IsAnonymize(xPath2, elementCount[0], elementCount[1], out writePath, out writeType))
					{
						string writeString = string.Empty;
						writeString = AnonymizeString(profileValue, writeType);
						Write(writePath, writeString);
					}

				}
				if (rootElement.HasAttributes)
				{
					int[] elementCount = new int[3];
					// Attribute indexes are taken from the unadjusted path, the same form used for
					// matching.
					Match match = indexRegex2.Match(xPath2);
					int value1 = 0;
					while (match.Success)
					{

						if (value1 >= 2)
						{
							break;
						}
						int captureIndex = int.Parse(match.Groups["index"].Value);
						elementCount[value1] = captureIndex;
						match = match.NextMatch();
						value1++;
					}
					foreach (XAttribute attribute in rootElement.Attributes())
					{
						string attributeXpath = xPath2 + @"[$" + attribute.Name.ToString() + "]";
						string writePath;
						ProfileMap.AnonymizeStruct.AnonymizeType writeType;
						if (IsAnonymize(attributeXpath, elementCount[0], elementCount[1], out writePath, out writeType))
						{
							string writeString = string.Empty;

							writeString = AnonymizeString(attribute.Value, writeType);
							Write(writePath, writeString);

						}

					}

				}

				if (rootElement.HasElements)
				{
					// The adjusted path is passed down as the parent path.
					AnonymizeUserProfileVariableElementsChild(rootElement, xPath);
				}

			}
		}

		/// <summary>
		/// ユーザプロファイルの匿名化対象のエレメントかどうかを確認するメソッド
		/// </summary>
		/// <param name="xpath">確認するxpath</param>
		/// <param name="index1">index1はParentのカウンター</param>
		/// <param name="index2">index2はparentParent等</param>
		/// <param name="writePath">書く対象要素のXpath</param>
		/// <returns>変更対象だと結果を返す</returns>
		private bool IsAnonymize(string xpath, int index1, int index2, out string writePath, out ProfileMap.AnonymizeStruct.AnonymizeType type)
		{
			writePath = string.Empty;
			type = ProfileMap.AnonymizeStruct.AnonymizeType.Normal;
			try
			{
				string targetPath;

				// Each template is filled with the given indexes and compared with the path as
				// text. The first exact match wins.
				foreach (ProfileMap.AnonymizeStruct anonymizeStruct in ProfileMap._customXPathMap)
				{
					targetPath = anonymizeStruct.Value;

					string compareXpath;
					if (targetPath.Contains("[{1}]"))
					{
						// Templates with a second placeholder get both indexes; string.Format
						// ignores surplus arguments.
						compareXpath = string.Format(targetPath, index1, index2);
					}
					else
					{
						compareXpath = string.Format(targetPath, index1);
					}

					if (xpath.Equals(compareXpath))
					{
						if (targetPath.Contains("[{1}]"))
						{
							// Write paths use one-based positions. For a template
							// ".../Author[{0}]/Id", index 0 matches ".../Author[0]/Id" and writes
							// ".../Author[1]/Id".
							writePath = string.Format(targetPath, index1 + 1, index2 + 1);
							type = anonymizeStruct.type;
						}
						else
						{ 
							writePath = string.Format(targetPath, index1 + 1);
							type = anonymizeStruct.type;
						}
						return true;
					}
				}
				return false;
			}
			catch (Exception e)
			{

				// A template that cannot be formatted logs the error and reports no match.
				DSSFSO.Log.Logging.Error(className, "IsEdit", string.Empty, e);
				return false;
			}
		}



		/// <summary>
		///  ユーザプロファイルの匿名化対象のカスタムフォルダーエレメントかどうかを確認するメソッド
		/// </summary>
		/// <param name="xpath">確認するxpath</param>
		/// <param name="index1">index1はParentのカウンター</param>
		/// <param name="index2">index2はparentParent等</param>
		/// <param name="writePath">書く対象要素のXpath</param>
		/// <returns>変更対象だという値を返す</returns>
		private bool IsCustomFolderAnonymize(string xpath, int index1, int index2, out string writePath, out ProfileMap.AnonymizeStruct.AnonymizeType type)
		{
			writePath = string.Empty;
			type = ProfileMap.AnonymizeStruct.AnonymizeType.Normal;
			try
			{
				string targetPath;

				foreach (ProfileMap.AnonymizeStruct anonymizeStruct in ProfileMap._customCustomFolderXPathMap)
				{
					targetPath = anonymizeStruct.Value;

					string compareXpath;
					if (targetPath.Contains("[{1}]"))
					{
						compareXpath = string.Format(targetPath, index1, index2);
					}
					else
					{
						compareXpath = string.Format(targetPath, index1);
					}

					if (xpath.Equals(compareXpath))
					{
						if (targetPath.Contains("[{1}]"))
						{
							// index1 is already a shifted folder number from the caller, so it is
							// kept as is and only index2 is raised by one.
							writePath = string.Format(targetPath, index1, index2 + 1);
							type = anonymizeStruct.type;
						}
						else
						{
							writePath = string.Format(targetPath, index1);
							type = anonymizeStruct.type;
						}
						return true;
					}
				}
				return false;
			}
			catch (Exception e)
			{

				DSSFSO.Log.Logging.Error(className, "IsCustomFolderEdit", string.Empty, e);
				return false;
			}
		}



		/// <summary>
		/// ユーザプロファイルへの書き込み関数
		/// </summary>
		/// <param name="xpath">書く対象要素のXpath</param>
		/// <param name="value">書き込む値</param>
		private void Write(string xpath, string value)
		{
			try
			{
				// Attribute paths are split by XPathParser. A missing element or attribute throws.
				if (xpath.Contains("$"))
				{
					XPathParser xpathParser = new XPathParser(pcProfileVersion.PC_PROFILE_VERSION_7000);
					string atributeName = xpathParser.FetchAttributeFromXPath(xpath);
					string elementName = xpathParser.RemoveAttributeFromXPath(xpath);
					userProfile.Root.XPathSelectElement(elementName).Attribute(atributeName).Value = value;
					userProfile.Root.XPathSelectElement(elementName).Attribute(atributeName).Value = value;
					return;
				}
				// Value 
				if (userProfile.Root.XPathSelectElement(xpath) != null)
					userProfile.Root.XPathSelectElement(xpath).Value = value;
			}
			catch (Exception e)
			{

				DSSFSO.Log.Logging.Error(className, "Write", string.Empty, e);
				// Rethrown so AnonymizeUserProfile fails before saving. A missing element on the
				// value path does not throw; it is silently skipped.
				throw;
			}
			 
		}
		#endregion
	#endregion
    }
}
