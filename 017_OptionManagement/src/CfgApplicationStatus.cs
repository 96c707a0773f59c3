/*
 * Reads and writes fields of an ApplicationStatus XML document through the XmlData base, each
 * property tied to one fixed XPath under the root. The last start time can only be written and is
 * formatted by DateTimeString. The setters for patch version and wizard flag first add their
 * element when the document lacks it.
 */
using System;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// アプリケーション状態情報クラス
	/// </summary>
	public class CfgApplicationStatus : XmlData
	{
		private const string strModuleVersionXPath = "/ApplicationStatus/ModuleVersion";
		private const string strLastStartedDateTimeXPath = "/ApplicationStatus/LastStartedDateTime";
		private const string strPatchVersionXPath = "/ApplicationStatus/PatchVersion";
		private const string strStartupWizardXPath = "/ApplicationStatus/StartupWizard";

		/// <summary>
		/// アプリケーション状態情報クラスのコンストラクタ
		/// </summary>
		/// <param name="xmlDoc">XmlDocument型のパラメータ</param>
		public CfgApplicationStatus(XmlDocument xmlDoc) : base(xmlDoc)
		{
		}

		/// <summary>
		/// モジュールバージョンの取得または設定
		/// </summary>
		public string strModuleVersion
		{
			get
			{
				return getValue(strModuleVersionXPath);
			}
			set
			{
				setValue(strModuleVersionXPath, value);
			}
		}
		/// <summary>
		/// ラスト起動日時を設定
		/// </summary>
		public DateTime dtLastStartedDateTime
		{
			set
			{
				string strDateTime = DateTimeString.GetString(value);
				setValue(strLastStartedDateTimeXPath, strDateTime);
			}
		}
		/// <summary>
		/// アプリケーションの処理バージョンを取得または設定
		/// 存在しない場合には作成
		/// </summary>
		public uint uiPatchVersion
		{
			get
			{
				return getUintValue(strPatchVersionXPath);
			}
			set
			{
				// A missing element is appended under the root with placeholder text "0" so the
				// following setValue has a node to overwrite; e.g. setting 3 ends with
				// PatchVersion holding "3". The root must be ApplicationStatus, or AppendChild is
				// called on null.
				if(getXmlNode(strPatchVersionXPath) == null)
				{
					XmlNode appstatusaNode = XML.SelectSingleNode("ApplicationStatus");
					XmlElement patchElm = XML.CreateElement("PatchVersion");
					patchElm.InnerText = "0";
					appstatusaNode.AppendChild(patchElm);
				}
				setValue(strPatchVersionXPath, value.ToString());
			}
		}
		/// <summary>
		/// ウィザード実施フラグを取得または設定
		/// 存在しない場合には作成
		/// </summary>
		public uint uiStartupWizard
		{
			get
			{
				return getUintValue(strStartupWizardXPath);
			}
			set
			{
				// Same create-then-set steps as uiPatchVersion, under the same requirement on the
				// root element.
				if(getXmlNode(strStartupWizardXPath) == null)
				{
					XmlNode appstatusaNode = XML.SelectSingleNode("ApplicationStatus");
					XmlElement wizardElm = XML.CreateElement("StartupWizard");
					wizardElm.InnerText = "0";
					appstatusaNode.AppendChild(wizardElm);
				}
				setValue(strStartupWizardXPath, value.ToString());
			}
		}
	}
}
