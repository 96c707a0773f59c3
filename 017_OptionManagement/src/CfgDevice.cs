/*
 * Holds the device configuration model: three plain property holders for alarm, button and
 * button-assignment settings, and CfgDvDevice, an XmlData wrapper over a Device document.
 * CfgDvDevice reads the device name from the root's name attribute. It turns each Element under
 * Device/ElementList into a typed wrapper chosen by the numeric type attribute and keyed by the id
 * attribute, and assigning a Hashtable rebuilds that list from the wrappers' XML. Encrypt and
 * Decrypt rewrite the PIN code and folder passwords in place for five device names only. Nothing
 * marks the document as converted, so calling either method twice in a row transforms the values
 * twice.
 */
using System;
using System.Collections;
using System.Xml;
using System.Security.Cryptography;

namespace OptionManagement
{
	/// <summary>
	/// アラーム通知設定
	/// </summary>
	public class CfgDvAlarmSetting
	{
		/// <summary>
		/// Plain backing fields with no validation; unset numbers read as 0 and unset strings as
		/// null.
		/// </summary>
		private uint _uiNo;
		private uint _uiAlarmOnOff;
		private uint _uiSchedule;
		private string _strDate;
		private string _strTime;
		private uint _uiPattern;
		private uint _uiSound;
		private uint _uiFolderNo;
		private string _strFile;
		private uint _uiVolume;

		/// <summary>
		/// アラームナンバーの取得または設定
		/// </summary>
		public uint uiNo
		{
			get
			{
				return _uiNo;
			}
			set
			{
				_uiNo = value;
			}
		}

		/// <summary>
		/// アラームON/OFFの取得または設定
		/// </summary>
		public uint uiAlarmOnOff
		{
			get
			{
				return _uiAlarmOnOff;
			}
			set
			{
				_uiAlarmOnOff = value;
			}
		}

		/// <summary>
		/// スケジュールの取得または設定
		/// </summary>
		public uint uiSchedule
		{
			get
			{
				return _uiSchedule;
			}
			set
			{
				_uiSchedule = value;
			}
		}

		/// <summary>
		/// アラーム日の取得または設定
		/// </summary>
		public string strDate
		{
			get
			{
				return _strDate;
			}
			set
			{
				_strDate = value;
			}
		}

		/// <summary>
		/// アラーム時刻の取得または設定
		/// </summary>
		public string strTime
		{
			get
			{
				return _strTime;
			}
			set
			{
				_strTime = value;
			}
		}

		/// <summary>
		/// 音量の取得または設定
		/// </summary>
		public uint uiVolume
		{
			get
			{
				return _uiVolume;
			}
			set
			{
				_uiVolume = value;
			}
		}
		/// <summary>
		/// パターンの取得または設定
		/// </summary>
		public uint uiPattern
		{
			get
			{
				return _uiPattern;
			}
			set
			{
				_uiPattern = value;
			}
		}

		/// <summary>
		/// T音の取得または設定
		/// </summary>
		public uint uiSound
		{
			get
			{
				return _uiSound;
			}
			set
			{
				_uiSound = value;
			}
		}

		/// <summary>
		/// T音時メッセージフォルダNo.の取得または設定
		/// </summary>
		public uint uiFolderNo
		{
			get
			{
				return _uiFolderNo;
			}
			set
			{
				_uiFolderNo = value;
			}
		}

		/// <summary>
		/// ファイルの取得または設定
		/// </summary>
		public string strFile
		{
			get
			{
				return _strFile;
			}
			set
			{
				_strFile = value;
			}
		}
	}

	/// <summary>
	/// ボタン設定
	/// </summary>
	public class CfgDvButton
	{
		/// <summary>
		/// Same plain pattern: values are stored and returned unchanged, with 0 until set.
		/// </summary>
		private uint _uiButton;
		private uint _uiFunction;

		/// <summary>
		/// ボタンの取得または設定
		/// </summary>
		public uint uiButton
		{
			get
			{
				return _uiButton;
			}
			set
			{
				_uiButton = value;
			}
		}

		/// <summary>
		/// 機能の取得または設定
		/// </summary>
		public uint uiFunction
		{
			get
			{
				return _uiFunction;
			}
			set
			{
				_uiFunction = value;
			}
		}
	}

	/// <summary>
	/// ボタンアサイン
	/// </summary>
	public class CfgDvButtonAssign
	{
		/// <summary>
		/// Backing fields for the assignment properties below; none is checked or converted on set.
		/// </summary>
		private uint _uiId;
		private uint _uiShift;
		private uint _uiCtrl;
		private string _strFeatureName;
		private uint _uiCommand;
		private ArrayList _arrCommand = new ArrayList();

		/// <summary>
		/// IDの取得または設定
		/// </summary>
		public uint uiId
		{
			get
			{
				return _uiId;
			}
			set
			{
				_uiId = value;
			}
		}

		/// <summary>
		/// シフトの取得または設定
		/// </summary>
		public uint uiShift
		{
			get
			{
				return _uiShift;
			}
			set
			{
				_uiShift = value;
			}
		}

		/// <summary>
		/// コントロールの取得または設定
		/// </summary>
		public uint uiCtrl
		{
			get
			{
				return _uiCtrl;
			}
			set
			{
				_uiCtrl = value;
			}
		}

		/// <summary>
		/// アサイン機能の取得または設定
		/// </summary>
		public string strFeatureName
		{
			get
			{
				return _strFeatureName;
			}
			set
			{
				_strFeatureName = value;
			}
		}

		/// <summary>
		/// アサインコマンドの取得または設定
		/// </summary>
		public uint uiCommand
		{
			get
			{
				return _uiCommand;
			}
			set
			{
				_uiCommand = value;
			}
		}

	}

	/// <summary>
	/// デバイスクラス
	/// </summary>
	public class CfgDvDevice : XmlData
	{
		/// <summary>
		/// デバイス要素のタイプ
		/// </summary>
		public enum DeviceElemantType
		{
			/// <summary>
			/// The hstElementList setter switches on these numbers as raw literals while the getter
			/// uses the enum members, so a value changed here must be changed in both places.
			/// Values fall in four ranges: 1–11, 101–114, 201–203 and 301–305.
			/// </summary>
			Basic					= 1,
			Template				= 2,
			General					= 3,
			AlarmPlayback			= 4,
			VoiceGuidance			= 5,
			Playback				= 6,
			Recording				= 7,
			Display					= 8,
			TimerRecording			= 9,
			MscPlayback				= 10,
			TmpJobData				= 11,

			CmnGeneral				= 101,
			CmnRecording			= 102,
			CmnDisplay				= 103,
			AdmGeneral				= 104,
			AdmDisplay				= 105,
			AdmSecurity				= 106,
			AdmAuthorList			= 107,
			AdmWorktypeList			= 108,
			AdmFolder				= 109,
			AdmDictation			= 110,
			AdmButton				= 111,
			AdmHandsFree			= 112,
			ButtonFunction			= 113,
			CmnDisplayForDS7000		= 114,

			PedalCustom				= 201,
			PedalCustomForRS31		= 202,
			PedalCustomForRS32		= 203,

			DRCustomize				= 301,
			DRAppCtrl				= 302,
			DRDirectrec				= 303,
			DRGlobal				= 304,
			DRTemplateApp			= 305
		}

		/// <summary>
		/// Attribute XPath: strName reads and writes the name attribute of the Device root, which
		/// Encrypt, Decrypt and the folder case of the getter compare against model names.
		/// </summary>
		private const string cstrDeviceNameXPath = "/Device/@name";
		/// <summary>
		/// Path used for reading each entry; the list path below addresses their parent, which the
		/// setter refills.
		/// </summary>
		private const string cstrDeviceXPath =				"/Device/ElementList/Element";
		private const string cstrDeviceListXPath =			"/Device/ElementList";
		/// <summary>
		/// Attribute names read by the getter and written by the setter; the setter fills them from
		/// uiType and uiId, not from the Hashtable keys.
		/// </summary>
		private const string cstrElementType = "type";
		private const string cstrElementId = "id";
		private const string cstrTagElement = "Element";
		private const string deviceNameDS7000 = "DS-7000";
		private const string deviceNameDS3500 = "DS-3500";

		/// <summary>
		/// 端末名称
		/// </summary>
		public string strName
		{
			get
			{
				return getValue(cstrDeviceNameXPath);
			}
			set
			{
				setValue(cstrDeviceNameXPath, value);
			}
		}

		/// <summary>
		/// 端末要素
		/// </summary>
		public Hashtable hstElementList
		{
			get
			{
				// Each read builds a new table of new wrapper objects, so edits to a returned
				// wrapper do not reach this document until the table is assigned back through the
				// setter.
				Hashtable tempHash = new Hashtable();

				XmlNodeList nlnode = getXmlNodes(cstrDeviceXPath);
				foreach(XmlNode node in nlnode)
				{
					// Each Element is loaded from its OuterXml into its own XmlDocument, so the
					// wrapper's XML has that Element as its first child, the shape the setter
					// reads back through XML.FirstChild.InnerXml.
					XmlDocument tempXml = new XmlDocument();
					tempXml.LoadXml(node.OuterXml);
					// uint.Parse throws when the type attribute is not a non-negative integer. A
					// type that parses but matches no case below is skipped, so that Element is
					// missing from the table the setter would later write from.
					uint type = uint.Parse(getAttValue(node, cstrElementType));
					// The id text becomes the key. Hashtable.Add throws ArgumentException when two
					// Elements share an id, and throws if getAttValue yields null.
					string id = getAttValue(node, cstrElementId);
					switch(type)
					{
						case (uint)DeviceElemantType.Basic:
							CfgDvElmtBasic ElmtBasic = new CfgDvElmtBasic(tempXml);
							tempHash.Add(id,ElmtBasic);
							break;
						case (uint)DeviceElemantType.Template:
							CfgDvElmtTemplate ElmtTemplate = new CfgDvElmtTemplate(tempXml);
							tempHash.Add(id,ElmtTemplate);
							break;
						case (uint)DeviceElemantType.General:
							CfgDvElmtGeneral ElmtGeneral = new CfgDvElmtGeneral(tempXml);
							tempHash.Add(id,ElmtGeneral);
							break;
						case (uint)DeviceElemantType.AlarmPlayback:
							CfgDvElmtAlarmPlayback ElmtAlarmPlayback = new CfgDvElmtAlarmPlayback(tempXml);
							tempHash.Add(id,ElmtAlarmPlayback);
							break;
						case (uint)DeviceElemantType.VoiceGuidance:
							CfgDvElmtVoiceGuidance ElmtVoiceGuidance = new CfgDvElmtVoiceGuidance(tempXml);
							tempHash.Add(id,ElmtVoiceGuidance);
							break;
						case (uint)DeviceElemantType.Playback:
							CfgDvElmtPlayback ElmtPlayback = new CfgDvElmtPlayback(tempXml);
							tempHash.Add(id,ElmtPlayback);
							break;
						case (uint)DeviceElemantType.Recording:
							CfgDvElmtRecording ElmtRecording = new CfgDvElmtRecording(tempXml);
							tempHash.Add(id,ElmtRecording);
							break;
						case (uint)DeviceElemantType.Display:
							CfgDvElmtDisplay ElmtDisplay = new CfgDvElmtDisplay(tempXml);
							tempHash.Add(id,ElmtDisplay);
							break;
						case (uint)DeviceElemantType.TimerRecording:
							CfgDvElmtTimerRecording ElmtTimerRecording = new CfgDvElmtTimerRecording(tempXml);
							tempHash.Add(id,ElmtTimerRecording);
							break;
						case (uint)DeviceElemantType.MscPlayback:
							CfgDvElmtMscPlayback ElmtMscPlayback = new CfgDvElmtMscPlayback(tempXml);
							tempHash.Add(id,ElmtMscPlayback);
							break;
						case (uint)DeviceElemantType.TmpJobData:
							CfgDvElmtTmpJobData ElmtTmpJobData = new CfgDvElmtTmpJobData(tempXml);
							tempHash.Add(id,ElmtTmpJobData);
							break;

						case (uint)DeviceElemantType.CmnGeneral:
							CfgDvElmtCmnGeneral ElmtCmnGeneral = new CfgDvElmtCmnGeneral(tempXml);
							tempHash.Add(id,ElmtCmnGeneral);
							break;
						case (uint)DeviceElemantType.CmnRecording:
							CfgDvElmtCmnRecording ElmtCmnRecording = new CfgDvElmtCmnRecording(tempXml);
							tempHash.Add(id,ElmtCmnRecording);
							break;
						case (uint)DeviceElemantType.CmnDisplay:
							CfgDvElmtCmnDisplay ElmtCmnDisplay = new CfgDvElmtCmnDisplay(tempXml);
							tempHash.Add(id,ElmtCmnDisplay);
							break;
						case (uint)DeviceElemantType.AdmGeneral:
							CfgDvElmtAdmGeneral ElmtAdmGeneral = new CfgDvElmtAdmGeneral(tempXml);
							tempHash.Add(id,ElmtAdmGeneral);
							break;
						case (uint)DeviceElemantType.AdmDisplay:
							CfgDvElmtAdmDisplay ElmtAdmDisplay = new CfgDvElmtAdmDisplay(tempXml);
							tempHash.Add(id,ElmtAdmDisplay);
							break;
						case (uint)DeviceElemantType.AdmSecurity:
							CfgDvElmtAdmSecurity ElmtAdmSecurity = new CfgDvElmtAdmSecurity(tempXml);
							tempHash.Add(id,ElmtAdmSecurity);
							break;
						case (uint)DeviceElemantType.AdmAuthorList:
							CfgDvElmtAdmAuthorList ElmtAdmAuthorList = new CfgDvElmtAdmAuthorList(tempXml);
							tempHash.Add(id,ElmtAdmAuthorList);
							break;
						case (uint)DeviceElemantType.AdmWorktypeList:
							CfgDvElmtAdmWorktypeList ElmtAdmWorktypeList = new CfgDvElmtAdmWorktypeList(tempXml);
							tempHash.Add(id,ElmtAdmWorktypeList);
							break;
						case (uint)DeviceElemantType.AdmFolder:
							// This is the only type whose wrapper depends on the device name. For
							// either of these two names the subclass variant is built, otherwise
							// the base folder wrapper. Both are held as CfgDvElmtAdmFolder, so the
							// setter's case 109 cast accepts either. strName is read from the
							// document each time this case is reached.
							if (strName == "DS-7000" || strName == "DS-3500")
                            {
								CfgDvElmtAdmFolder ElmtAdmFolder = new CfgDvElmtAdmFolderForDS7000(tempXml);
								tempHash.Add(id, ElmtAdmFolder);
							}
							else
                            {
								CfgDvElmtAdmFolder ElmtAdmFolder = new CfgDvElmtAdmFolder(tempXml);
								tempHash.Add(id, ElmtAdmFolder);
							}
							break;
						case (uint)DeviceElemantType.AdmDictation:
							CfgDvElmtAdmDictation ElmtAdmDictation = new CfgDvElmtAdmDictation(tempXml);
							tempHash.Add(id,ElmtAdmDictation);
							break;
						case (uint)DeviceElemantType.AdmButton:
							CfgDvElmtAdmButton ElmtAdmButton = new CfgDvElmtAdmButton(tempXml);
							tempHash.Add(id,ElmtAdmButton);
							break;
						case (uint)DeviceElemantType.AdmHandsFree:
							CfgDvElmtAdmHandsFree ElmtAdmHandsFree = new CfgDvElmtAdmHandsFree(tempXml);
							tempHash.Add(id,ElmtAdmHandsFree);
							break;
						case (uint)DeviceElemantType.ButtonFunction:
							CfgDvElmtButtonFunction ElmtButtonFunction = new CfgDvElmtButtonFunction(tempXml);
							tempHash.Add(id,ElmtButtonFunction);
							break;
						case (uint)DeviceElemantType.CmnDisplayForDS7000:
							CfgDvElmtCmnDisplayForDS7000 ElmtCmnDisplayForDS7000 = new CfgDvElmtCmnDisplayForDS7000(tempXml);
							tempHash.Add(id,ElmtCmnDisplayForDS7000);
							break;

						case (uint)DeviceElemantType.PedalCustom:
							CfgDvElmtPedalCustom ElmtPedalCustom = new CfgDvElmtPedalCustom(tempXml);
							tempHash.Add(id,ElmtPedalCustom);
							break;
						case (uint)DeviceElemantType.PedalCustomForRS31:
							CfgDvElmtPedalCustomForRS31 ElmtPedalCustomForRS31 = new CfgDvElmtPedalCustomForRS31(tempXml);
							tempHash.Add(id,ElmtPedalCustomForRS31);
							break;
						case (uint)DeviceElemantType.PedalCustomForRS32:
							CfgDvElmtPedalCustomForRS32 ElmtPedalCustomForRS32 = new CfgDvElmtPedalCustomForRS32(tempXml);
							tempHash.Add(id,ElmtPedalCustomForRS32);
							break;

						case (uint)DeviceElemantType.DRCustomize:
							CfgDvElmtDRCustomize ElmtDRCustomize = new CfgDvElmtDRCustomize(tempXml);
							tempHash.Add(id,ElmtDRCustomize);
							break;
						case (uint)DeviceElemantType.DRAppCtrl:
							CfgDvElmtDRAppCtrl ElmtDRAppCtrl = new CfgDvElmtDRAppCtrl(tempXml);
							tempHash.Add(id,ElmtDRAppCtrl);
							break;
						case (uint)DeviceElemantType.DRDirectrec:
							CfgDvElmtDRDirectrec ElmtDRDirectrec = new CfgDvElmtDRDirectrec(tempXml);
							tempHash.Add(id,ElmtDRDirectrec);
							break;
						case (uint)DeviceElemantType.DRGlobal:
							CfgDvElmtDRGlobal ElmtDRGlobal = new CfgDvElmtDRGlobal(tempXml);
							tempHash.Add(id,ElmtDRGlobal);
							break;
						case (uint)DeviceElemantType.DRTemplateApp:
							CfgDvElmtDRTemplateApp ElmtDRTemplateApp = new CfgDvElmtDRTemplateApp(tempXml);
							tempHash.Add(id,ElmtDRTemplateApp);
							break;
                    }
				}

				// Example: Elements with type 1 id "1" and type 7 id "3" yield two entries, a
				// basic wrapper under key "1" and a recording wrapper under key "3".
				return tempHash;
			}

			// UPDATE処理はしない
			set
			{
				Hashtable hstNormal = new Hashtable();
				XmlElement getElement;
				hstNormal = value;
				// The ElementList node must exist. New Element nodes are created by its owner
				// document so they can be appended to it.
				XmlNode docNode = getXmlNode(cstrDeviceListXPath);
				XmlDocument tempDoc = docNode.OwnerDocument;
				// Runs before the loop, with docNode passed by ref; the rebuilt Elements are
				// appended to whatever docNode refers to afterwards.
				removeChild(ref docNode);
				// Hashtable order is unspecified, so the rebuilt Elements need not keep their
				// earlier document order.
				foreach (System.Collections.DictionaryEntry item in hstNormal)
				{
					// Every value must be a CfgDvElement or the cast throws. The key is ignored,
					// so type and id come from the wrapper itself.
					CfgDvElement temp = (CfgDvElement)(item.Value);

					getElement = tempDoc.CreateElement(cstrTagElement);

					// Example: a wrapper with uiType 7 and uiId 3 becomes an Element with type "7"
					// and id "3", filled with the inner content copied in case 7.
					getElement.SetAttribute(cstrElementType,temp.uiType.ToString());
					getElement.SetAttribute(cstrElementId,temp.uiId.ToString());

					// Each case casts to its concrete wrapper and copies the children of that
					// wrapper's root. An InvalidCastException follows when uiType and the wrapper
					// class disagree, and a uiType outside the cases leaves the Element with
					// attributes only.
					switch(temp.uiType)
					{
						case 1:
							CfgDvElmtBasic ElmtBasic = (CfgDvElmtBasic)temp;
							getElement.InnerXml = ElmtBasic.XML.FirstChild.InnerXml;
							break;
						case 2:
							CfgDvElmtTemplate ElmtTemplate = (CfgDvElmtTemplate)temp;
							getElement.InnerXml = ElmtTemplate.XML.FirstChild.InnerXml;
							break;
						case 3:
							CfgDvElmtGeneral ElmtGeneral = (CfgDvElmtGeneral)temp;
							getElement.InnerXml = ElmtGeneral.XML.FirstChild.InnerXml;
							break;
						case 4:
							CfgDvElmtAlarmPlayback ElmtAlarmPlayback = (CfgDvElmtAlarmPlayback)temp;
							getElement.InnerXml = ElmtAlarmPlayback.XML.FirstChild.InnerXml;
							break;
						case 5:
							CfgDvElmtVoiceGuidance ElmtVoiceGuidance = (CfgDvElmtVoiceGuidance)temp;
							getElement.InnerXml = ElmtVoiceGuidance.XML.FirstChild.InnerXml;
							break;
						case 6:
							CfgDvElmtPlayback ElmtPlayback = (CfgDvElmtPlayback)temp;
							getElement.InnerXml = ElmtPlayback.XML.FirstChild.InnerXml;
							break;
						case 7:
							CfgDvElmtRecording ElmtRecording = (CfgDvElmtRecording)temp;
							getElement.InnerXml = ElmtRecording.XML.FirstChild.InnerXml;
							break;
						case 8:
							CfgDvElmtDisplay ElmtDisplay = (CfgDvElmtDisplay)temp;
							getElement.InnerXml = ElmtDisplay.XML.FirstChild.InnerXml;
							break;
						case 9:
							CfgDvElmtTimerRecording ElmtTimerRecording = (CfgDvElmtTimerRecording)temp;
							getElement.InnerXml = ElmtTimerRecording.XML.FirstChild.InnerXml;
							break;
						case 10:
							CfgDvElmtMscPlayback ElmtMscPlayback = (CfgDvElmtMscPlayback)temp;
							getElement.InnerXml = ElmtMscPlayback.XML.FirstChild.InnerXml;
							break;
						case 11:
							CfgDvElmtTmpJobData ElmtTmpJobData = (CfgDvElmtTmpJobData)temp;
							getElement.InnerXml = ElmtTmpJobData.XML.FirstChild.InnerXml;
							break;

						case 101:
							CfgDvElmtCmnGeneral ElmtCmnGeneral = (CfgDvElmtCmnGeneral)temp;
							getElement.InnerXml = ElmtCmnGeneral.XML.FirstChild.InnerXml;
							break;
						case 102:
							CfgDvElmtCmnRecording ElmtCmnRecording = (CfgDvElmtCmnRecording)temp;
							getElement.InnerXml = ElmtCmnRecording.XML.FirstChild.InnerXml;
							break;
						case 103:
							CfgDvElmtCmnDisplay ElmtCmnDisplay = (CfgDvElmtCmnDisplay)temp;
							getElement.InnerXml = ElmtCmnDisplay.XML.FirstChild.InnerXml;
							break;
						case 104:
							CfgDvElmtAdmGeneral ElmtAdmGeneral = (CfgDvElmtAdmGeneral)temp;
							getElement.InnerXml = ElmtAdmGeneral.XML.FirstChild.InnerXml;
							break;
						case 105:
							CfgDvElmtAdmDisplay ElmtAdmDisplay = (CfgDvElmtAdmDisplay)temp;
							getElement.InnerXml = ElmtAdmDisplay.XML.FirstChild.InnerXml;
							break;
						case 106:
							CfgDvElmtAdmSecurity ElmtAdmSecurity = (CfgDvElmtAdmSecurity)temp;
							getElement.InnerXml = ElmtAdmSecurity.XML.FirstChild.InnerXml;
							break;
						case 107:
							CfgDvElmtAdmAuthorList ElmtAdmAuthorList = (CfgDvElmtAdmAuthorList)temp;
							getElement.InnerXml = ElmtAdmAuthorList.XML.FirstChild.InnerXml;
							break;
						case 108:
							CfgDvElmtAdmWorktypeList ElmtAdmWorktypeList = (CfgDvElmtAdmWorktypeList)temp;
							getElement.InnerXml = ElmtAdmWorktypeList.XML.FirstChild.InnerXml;
							break;
						case 109:
							// Case 109 casts to the base folder class, so the subclass variant
							// built by the getter passes too.
							CfgDvElmtAdmFolder ElmtAdmFolder = (CfgDvElmtAdmFolder)temp;
							getElement.InnerXml = ElmtAdmFolder.XML.FirstChild.InnerXml;
							break;
						case 110:
							CfgDvElmtAdmDictation ElmtAdmDictation = (CfgDvElmtAdmDictation)temp;
							getElement.InnerXml = ElmtAdmDictation.XML.FirstChild.InnerXml;
							break;
						case 111:
							CfgDvElmtAdmButton ElmtAdmButton = (CfgDvElmtAdmButton)temp;
							getElement.InnerXml = ElmtAdmButton.XML.FirstChild.InnerXml;
							break;
						case 112:
							CfgDvElmtAdmHandsFree ElmtAdmHandsFree = (CfgDvElmtAdmHandsFree)temp;
							getElement.InnerXml = ElmtAdmHandsFree.XML.FirstChild.InnerXml;
							break;
						case 113:
							CfgDvElmtButtonFunction ElmtButtonFunction = (CfgDvElmtButtonFunction)temp;
							getElement.InnerXml = ElmtButtonFunction.XML.FirstChild.InnerXml;
							break;
						case 114:
							CfgDvElmtCmnDisplayForDS7000 ElmtCmnDisplayForDS7000 = (CfgDvElmtCmnDisplayForDS7000)temp;
							getElement.InnerXml = ElmtCmnDisplayForDS7000.XML.FirstChild.InnerXml;
							break;

						case 201:
							CfgDvElmtPedalCustom ElmtPedalCustom = (CfgDvElmtPedalCustom)temp;
							getElement.InnerXml = ElmtPedalCustom.XML.FirstChild.InnerXml;
							break;
						case 202:
							CfgDvElmtPedalCustomForRS31 ElmtPedalCustomForRS31 = (CfgDvElmtPedalCustomForRS31)temp;
							getElement.InnerXml = ElmtPedalCustomForRS31.XML.FirstChild.InnerXml;
							break;
						case 203:
							CfgDvElmtPedalCustomForRS32 ElmtPedalCustomForRS32 = (CfgDvElmtPedalCustomForRS32)temp;
							getElement.InnerXml = ElmtPedalCustomForRS32.XML.FirstChild.InnerXml;
							break;

						case 301:
							CfgDvElmtDRCustomize ElmtDRCustomize = (CfgDvElmtDRCustomize)temp;
							getElement.InnerXml = ElmtDRCustomize.XML.FirstChild.InnerXml;
							break;
						case 302:
							CfgDvElmtDRAppCtrl ElmtDRAppCtrl = (CfgDvElmtDRAppCtrl)temp;
							getElement.InnerXml = ElmtDRAppCtrl.XML.FirstChild.InnerXml;
							break;
						case 303:
							CfgDvElmtDRDirectrec ElmtDRDirectrec = (CfgDvElmtDRDirectrec)temp;
							getElement.InnerXml = ElmtDRDirectrec.XML.FirstChild.InnerXml;
							break;
						case 304:
							CfgDvElmtDRGlobal ElmtDRGlobal = (CfgDvElmtDRGlobal)temp;
							getElement.InnerXml = ElmtDRGlobal.XML.FirstChild.InnerXml;
							break;
						case 305:
							CfgDvElmtDRTemplateApp ElmtDRTemplateApp = (CfgDvElmtDRTemplateApp)temp;
							getElement.InnerXml = ElmtDRTemplateApp.XML.FirstChild.InnerXml;
							break;
					}

					// Appended whether or not a case matched, so every table entry yields exactly
					// one Element.
					docNode.AppendChild(getElement);

				}
			}

		}

		/// <summary>
		/// 暗号化
		/// </summary>
		/// <returns></returns>
		internal bool Encrypt()
		{
			// 現行ではDS、もしくはSd5500専用
			if(string.Compare(strName, ModelNameDS5000) != 0
				&& string.Compare(strName, ModelNameDS3400) != 0
				&& string.Compare(strName, "DS-7000") != 0
				&& string.Compare(strName, "DS-3500") != 0
                && string.Compare(strName, ModelNameDS5500) != 0)
            {
                // Devices with any other name, including a null name, need no conversion and count
                // as success; the comparison is case-sensitive.
                return true;
			}

            // PIN暗号化
            string strPinXPath = "Device/ElementList/Element[@id=6]/PINcode";

            // PIN path: the PINcode child of the Element whose id is 6; a null or empty value is
            // left as it is.
            string pinStr = getValue(strPinXPath);
			if(!string.IsNullOrEmpty(pinStr))
			{
				try
				{
					// Any exception from encryption or writing turns into false. When ExecEncrypt
					// reports failure the PIN keeps its previous text.
					Cryptogram cryptogram = new Cryptogram();
					string outstr;
					if(!cryptogram.ExecEncrypt(pinStr, out outstr))
					{
						return false;
					}
					// setValue's result is checked, so a PIN node it cannot write makes the whole
					// call fail.
					if(!setValue(strPinXPath, outstr))
					{
						return false;
					}
				}
				catch(Exception)
				{
					return false;
				}
			}

			// フォルダパスワード暗号化
            string strFdPathListXPath = "Device/ElementList/Element[@id=9]/FolderDesign/FolderList/Folder";
			// Folder path: every Folder in the folder list of the Element whose id is 9.
			XmlNodeList tmpNodeList = getXmlNodes(strFdPathListXPath);
            // A null result makes the call fail, while an empty list passes through with nothing
            // to change.
            if(tmpNodeList == null)
			{
				return false;
			}
            foreach(XmlNode folderNode in tmpNodeList)
            {
				XmlNode node = folderNode.SelectSingleNode("Password");
				// Every Folder must carry a Password child. One without it ends the call with
				// false after the PIN and earlier folders have already been converted, since
				// nothing is restored.
				if(node == null)
                {
					return false;
                }
				if(!string.IsNullOrEmpty(node.InnerText))
				{
					try
					{
						Cryptogram cryptogram = new Cryptogram();
						string outstr;
						if(!cryptogram.ExecEncrypt(node.InnerText, out outstr))
						{
							return false;
						}
						// Written directly to the selected node rather than through setValue.
						node.InnerText = outstr;
					}
					catch(Exception)
					{
						return false;
					}
				}
			}

			// Reached once the PIN and every password are done. Example: three folders with
			// passwords "a", "" and "b" give two encryptions, and the empty one stays empty.
			return true;
        }

		/// <summary>
		/// 復号化
		/// </summary>
		/// <returns></returns>
		internal bool Decrypt()
		{
			// 現行ではDS、もしくはSd5500専用
			if(string.Compare(strName, ModelNameDS5000) != 0
				&& string.Compare(strName, ModelNameDS3400) != 0
				&& string.Compare(strName, "DS-7000") != 0
				&& string.Compare(strName, "DS-3500") != 0
                && string.Compare(strName, ModelNameDS5500) != 0)
            {
                // Same name gate as Encrypt; the two lists must stay identical so a device whose
                // values were encrypted also gets them decrypted.
                return true;
			}

            // PIN復号化
            string strPinXPath = "Device/ElementList/Element[@id=6]/PINcode";

            // Mirror of Encrypt: the same PIN and folder paths, with ExecDecrypt in place of
            // ExecEncrypt.
            string pinStr = getValue(strPinXPath);
			if(!string.IsNullOrEmpty(pinStr))
			{
				try
				{
					Cryptogram cryptogram = new Cryptogram();
					string outstr;
					// A false result or an exception from ExecDecrypt makes the call return false
					// with the PIN text unchanged.
					if(!cryptogram.ExecDecrypt(pinStr, out outstr))
					{
						return false;
					}
					// As in Encrypt, a PIN node that setValue cannot write fails the call.
					if(!setValue(strPinXPath, outstr))
					{
						return false;
					}
				}
				catch(Exception)
				{
					return false;
				}
			}

			// フォルダパスワード復号化
            string strFdPathListXPath = "Device/ElementList/Element[@id=9]/FolderDesign/FolderList/Folder";
			// Same folder list as Encrypt; a null result fails and an empty list succeeds without
			// changes.
			XmlNodeList tmpNodeList = getXmlNodes(strFdPathListXPath);
            if(tmpNodeList == null)
			{
				return false;
			}
            foreach(XmlNode folderNode in tmpNodeList)
            {
				XmlNode node = folderNode.SelectSingleNode("Password");
				// A Folder without a Password child fails the call after the PIN and earlier
				// folders have already been decrypted.
				if(node == null)
                {
					return false;
                }
				if(!string.IsNullOrEmpty(node.InnerText))
				{
					try
					{
						Cryptogram cryptogram = new Cryptogram();
						string outstr;
						if(!cryptogram.ExecDecrypt(node.InnerText, out outstr))
						{
							return false;
						}
						// Replaced in the node itself; empty passwords are skipped and stay empty.
						node.InnerText = outstr;
					}
					catch(Exception)
					{
						return false;
					}
				}
			}

			// Success only when the PIN and all non-empty folder passwords were decrypted without
			// a failure.
			return true;
		}


		/// <summary>
		/// デバイスクラスのコンストラクタ
		/// </summary>
		/// <param name="xmlDoc">XmlDocument型のパラメータ</param>
		public CfgDvDevice(XmlDocument xmlDoc) : base(xmlDoc)
		{
		}
	}
}
