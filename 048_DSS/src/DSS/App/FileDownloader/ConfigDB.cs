/*
 * Builds the downloader configuration from database rows instead of a user file. A template XML
 * document is loaded from the default path, and the flat key/value map returned by FDManager is
 * written over its properties and folder nodes. Save runs the same route backwards: it flattens
 * the properties, rename formats, routing rules and folder nodes into one map for FDManager, then
 * saves the exception-handling settings. Indexed groups use keys such as FD_FOLDER[0]_ID and
 * FD_FOLDER[1]_ID, read in order until the first missing index, so the key strings in each reader
 * and writer pair must match exactly. Load must run before Save, because Load creates dbManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Web.UI;


namespace DSS.App.FileDownloader
{
	public class ConfigDB : ConfigBase
	{

		//\\ Properties
		private DownloadExSettings ExSettings { get; set; }

		/// <summary>
		/// This value is kept in DownloadExSettings rather than the XML document. Reads give an
		/// empty string and writes are dropped while ExSettings is null.
		/// </summary>
		protected override string DownloadViaWCSText
		{
			get { return ExSettings != null ? ExSettings.DownloadViaWCSText : string.Empty; }
			set { if (ExSettings != null) ExSettings.DownloadViaWCSText = value; }
		}


		//\\ Fields
		private FDManager dbManager { get; set; }


		//\\ Ctor
		public ConfigDB(bool isInitialize = true)
		{
			// Load runs before ExSettings is assigned, so ExSettings is still null at this point.
			this.Load(isInitialize);

			// 例外処理用拡張機能Setting
			this.ExSettings = new DownloadExSettings(isInitialize);
		}


		//\\ Methods
		#region Load
		/// <summary>
		/// Config.xmlをロードし、XmlDocumentオブジェクトを作成する。
		/// </summary>
		protected override void Load()
		{
			// Configをロード
			this.ConfigXmlDoc = this.LoadDefaultConfig();

			// DBに入っている設定をロード
			this.dbManager = new FDManager();
			// Save reuses this same dbManager instance, so it exists only after Load has run.
			Dictionary<string, string> metaKey = this.dbManager.Load();
			// On a null or empty map, ConfigXmlDoc stays as the unmodified template and only a
			// warning is logged, with no exception.
			if (metaKey == null || metaKey.Count == 0)
			{
				DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "DBの設定取得に失敗", (Exception)null);
				return;
			}

			// If any scalar key is missing from the map, a KeyNotFoundException is thrown out of
			// Load.
			this.TransplantToXmlFromDB(metaKey);

		}

		public override void Save()
		{
			// The full map is built first, so an exception while flattening stops before anything
			// reaches the database or ExSettings.
			Dictionary<string, string>  metaKey = this.TransplantToDBFromXml();
			dbManager.Save(metaKey);
			// ExSettings is saved separately, and only after the database write returns.
			if (this.ExSettings != null) this.ExSettings.Save();
		}

		private XmlDocument LoadDefaultConfig()
		{
			try
			{
				// The template must exist at the default path. A missing file is logged and turned
				// into ApplicationException, and a malformed file fails inside XmlDocument.Load.
				// The catch only rethrows.
				string defaultFilePath = GetDefaultFilePath();
				if (!File.Exists(defaultFilePath))
				{
					DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "[{0}] is not exist", defaultFilePath);
					throw new ApplicationException("!File.Exists(defaultFilePath) defaultFilePath=" + defaultFilePath);
				}

				XmlDocument configXmlDoc = new XmlDocument();
				configXmlDoc.Load(defaultFilePath);

				return configXmlDoc;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Copies each DB value through the base-class setters, then rebuilds the rename list,
		/// routing rules and folder nodes. The dictionary indexer throws on the first absent scalar
		/// key.
		/// </summary>
		private void TransplantToXmlFromDB(Dictionary<string, string> metaKey)
		{
			try
			{
				// XmlDocの雛形へ転記
				this.ApplicationName = metaKey["FD_APP_NAME"];
				this.ConfigVersion = metaKey["FD_FILE_VERSION"];
				this.DictationRootFolderPath = metaKey["FD_GENERAL_DICT_ROOT_PATH"];
				this.DownloadTrayFolderName = metaKey["FD_GENERAL_DOWNLOAD_TRAY_NAME"];
				this.OfflineFolderName = metaKey["FD_GENERAL_OFFLINE_FOLDER_NAME"];
				this.DownloadLogFolderName = metaKey["FD_GENERAL_LOG_FOLDER_NAME"];
				this.TempFolderPlainPath = metaKey["FD_GENERAL_TEMP_PATH"];
				this.OfflineFolderMonitoringIntervalText = metaKey["FD_GENERAL_OFFLINE_MONITERLININTERVAL"];
				this.DebugLogBalloonTipIntervalText = metaKey["FD_GENERAL_DEBUG_BALLONINTERVAL"];
				this.DebugLogBalloonTipDisplayTimeText = metaKey["FD_GENERAL_DEBUG_TIPDISPLAYTIME"];
				this.Language = metaKey["FD_OPTION_LANGUAGE"];
				this.EnablesFileSelectionInAutoDownloadText = metaKey["FD_OPTION_SELECTFILEDOWNLOAD"];
				this.EnablesOriginalFileDeleteText = metaKey["FD_OPTION_ORIGINALDELETION_ENEBLE"];
				this.ConfirmsOriginalFileDeleteText = metaKey["FD_OPTION_ORIGINALDELETION_CONFIRM"];
				this.DeletesLockedOriginalFileText = metaKey["FD_OPTION_ORIGINALDELETION_DELETELOCKEDFILE"];
				this.EnablesFileRenameText = metaKey["FD_OPTION_RENAME_ENABLE"];
				this.FileRenameSeparatorText = metaKey["FD_OPTION_RENAME_SEPARATOR"];
				this.EnablesAdvancedDownloadText = metaKey["FD_OPTION_ADVANCEDDOWNLOAD_ENABLE"];
				this.AdvancedDownloadRoutingRuleText = metaKey["FD_OPTION_ADVANCEDDOWNLOAD_ROUTINGRULE"];
				this.AdvancedDownlaodSpecificFolderID = metaKey["FD_OPTION_ADVANCEDDOWNLOAD_SPECIFICFOLDER"];
				this.OutputsDownloadLogText = metaKey["FD_OPTION_DOWNLOADLOG_ENABLE"];
				this.DownloadLogRootPath = metaKey["FD_OPTION_DOWNLOADLOG_PATH"];
				List<RenameFormatInfo> RenameFormatInfoList = GetFileRenameFormatList(metaKey);
				this.FileRenameRoutingRuleList = RenameFormatInfoList;
				List<RoutingRuleInfo> RoutingRuleInfoList =GetAdvancedDownloadSpecificRules(metaKey);
				this.AdvancedDownlaodRoutingRuleList = RoutingRuleInfoList;
				// This runs last and replaces every child of the folder setting node with nodes
				// built from FD_FOLDER[n] keys.
				SetFolderList(this.ConfigXmlDoc, metaKey);
			}
			catch
			{
				throw;
			}
		}

		private Dictionary<string, string> TransplantToDBFromXml()
		{
			try
			{
				// XmlDocumentからMetaKeyに転記
				Dictionary<string, string> metaKey = new Dictionary<string, string>();

				// Dictionary.Add throws on a duplicate key. The scalar keys and the three indexed
				// prefixes never overlap, so each key is added once. Null property values are
				// stored as null.
				metaKey.Add("FD_APP_NAME", this.ApplicationName);
				metaKey.Add("FD_FILE_VERSION", this.ConfigVersion);
				metaKey.Add("FD_GENERAL_DICT_ROOT_PATH", this.DictationRootFolderPath);
				metaKey.Add("FD_GENERAL_DOWNLOAD_TRAY_NAME", this.DownloadTrayFolderName);
				metaKey.Add("FD_GENERAL_OFFLINE_FOLDER_NAME", this.OfflineFolderName);
				metaKey.Add("FD_GENERAL_LOG_FOLDER_NAME", this.DownloadLogFolderName);
				metaKey.Add("FD_GENERAL_TEMP_PATH", this.TempFolderPlainPath);
				metaKey.Add("FD_GENERAL_OFFLINE_MONITERLININTERVAL", this.OfflineFolderMonitoringIntervalText);
				metaKey.Add("FD_GENERAL_DEBUG_BALLONINTERVAL", this.DebugLogBalloonTipIntervalText);
				metaKey.Add("FD_GENERAL_DEBUG_TIPDISPLAYTIME", this.DebugLogBalloonTipDisplayTimeText);
				metaKey.Add("FD_OPTION_LANGUAGE", this.Language);
				metaKey.Add("FD_OPTION_SELECTFILEDOWNLOAD", this.EnablesFileSelectionInAutoDownloadText);
				metaKey.Add("FD_OPTION_ORIGINALDELETION_ENEBLE", this.EnablesOriginalFileDeleteText);
				metaKey.Add("FD_OPTION_ORIGINALDELETION_CONFIRM", this.ConfirmsOriginalFileDeleteText);
				metaKey.Add("FD_OPTION_ORIGINALDELETION_DELETELOCKEDFILE", this.DeletesLockedOriginalFileText);
				metaKey.Add("FD_OPTION_RENAME_ENABLE", this.EnablesFileRenameText);
				metaKey.Add("FD_OPTION_RENAME_SEPARATOR", this.FileRenameSeparatorText);
				metaKey.Add("FD_OPTION_ADVANCEDDOWNLOAD_ENABLE", this.EnablesAdvancedDownloadText);
				metaKey.Add("FD_OPTION_ADVANCEDDOWNLOAD_ROUTINGRULE", this.AdvancedDownloadRoutingRuleText);
				metaKey.Add("FD_OPTION_ADVANCEDDOWNLOAD_SPECIFICFOLDER",this.AdvancedDownlaodSpecificFolderID);
				metaKey.Add("FD_OPTION_DOWNLOADLOG_ENABLE", this.OutputsDownloadLogText);
				metaKey.Add("FD_OPTION_DOWNLOADLOG_PATH", this.DownloadLogRootPath);
				Dictionary<string, string> RenameFormatInfoMap=GetFileRenameFormatMap(this.FileRenameRoutingRuleList);
				// A null map means flattening failed. The whole group is then left out of the map
				// rather than half written.
				if(RenameFormatInfoMap!=null)foreach(var kvp in RenameFormatInfoMap)metaKey.Add(kvp.Key,kvp.Value);
				Dictionary<string, string> RoutingRuleInfoMap=GetAdvancedDownloadSpecificRuleMap(this.AdvancedDownlaodRoutingRuleList);
				if(RoutingRuleInfoMap!=null)foreach(var kvp in RoutingRuleInfoMap)metaKey.Add(kvp.Key,kvp.Value);
				Dictionary<string, string> folderInfoMap=GetFolderInfoMap(FolderNodeList);
				if(folderInfoMap!=null)foreach(var kvp in folderInfoMap)metaKey.Add(kvp.Key,kvp.Value);

				return metaKey;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Reads FD_OPTION_RENAME[n]_FORMAT, _PRIORITY and _ENABLE for n = 0, 1, 2 and so on, until
		/// the first n with no FORMAT key. An entry with an empty value is skipped, but the index
		/// keeps counting. An absent PRIORITY or ENABLE key, or a non-numeric priority, throws and
		/// is logged, which likewise skips only that entry. Example: keys exist for 0 and 1, and
		/// rename[1] has an empty priority; the result is a one-item list, and the scan stops at n
		/// = 2.
		/// </summary>
		private List<RenameFormatInfo> GetFileRenameFormatList(Dictionary<string, string> metaKey)
		{
			List<RenameFormatInfo> renameFormatInfoList = new List<RenameFormatInfo>();

			for (int i = 0; i < int.MaxValue; i++)
			{
				try
				{
					string iStr = i.ToString();

					string key = string.Format("FD_OPTION_RENAME[{0}]_FORMAT", iStr);
					if (!metaKey.ContainsKey(key)) break;

					RenameFormatInfo renameFormatInfo = new RenameFormatInfo();

					string value = GetFileRenameFormatValue(metaKey, key);
					if (string.IsNullOrEmpty(value)) continue;
					renameFormatInfo.Format = GetRenameFormat(value);

					key = string.Format("FD_OPTION_RENAME[{0}]_PRIORITY", iStr);
					value = GetFileRenameFormatValue(metaKey, key);
					if (string.IsNullOrEmpty(value)) continue;
					renameFormatInfo.Priority = int.Parse(value);

					key = string.Format("FD_OPTION_RENAME[{0}]_ENABLE", iStr);
					value = GetFileRenameFormatValue(metaKey, key);
					if (string.IsNullOrEmpty(value)) continue;
					renameFormatInfo.Enables = IsTrue(value);

					renameFormatInfoList.Add(renameFormatInfo);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
				}
			}

			return renameFormatInfoList;
		}

		/// <summary>
		/// Entries are numbered by list position, so entries skipped on load are compacted: a list
		/// loaded from indexes 0 and 2 is written back as 0 and 1. Enables becomes yes/no text
		/// through ToYesNoText and is read back by IsTrue. Any exception discards the whole map and
		/// returns null.
		/// </summary>
		private static Dictionary<string, string> GetFileRenameFormatMap(List<RenameFormatInfo> renameFormatList)
		{
			Dictionary<string, string> metaKey = new Dictionary<string, string>();

			for (int i = 0; i < renameFormatList.Count; i++)
			{
				try
				{
					string iStr = i.ToString();

					string key = string.Format("FD_OPTION_RENAME[{0}]_FORMAT", iStr);
					metaKey.Add(key, renameFormatList[i].Format.ToString());

					key = string.Format("FD_OPTION_RENAME[{0}]_PRIORITY", iStr);
					metaKey.Add(key, renameFormatList[i].Priority.ToString());

					key = string.Format("FD_OPTION_RENAME[{0}]_ENABLE", iStr);
					string value = ToYesNoText(renameFormatList[i].Enables);
					metaKey.Add(key, value);
				}
				catch(Exception ex)
				{
					DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
					return null;
				}
			}

			return metaKey;
		}

		/// <summary>
		/// Throws KeyNotFoundException when the key is absent, and the caller's catch handles it.
		/// Null and empty values both come back as an empty string after a warning.
		/// </summary>
		private static string GetFileRenameFormatValue(Dictionary<string, string> metaKey, string key)
		{
			string value = metaKey[key];
			if (string.IsNullOrEmpty(value))
			{
				DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "value is null or emply. key=[{0}]", key);
				return string.Empty;
			}

			return value;
		}

		/// <summary>
		/// Uses the same scanning rule as the rename list, keyed on
		/// FD_OPTION_ADVANCEDDOWNLOAD_RULE[n]_PRIORITY. PRIORITY and FOLDER must be non-empty.
		/// AUTHOR and WORKTYPE only need to be non-null, so an empty string is kept for them. A
		/// rule that fails any check is skipped, and the scan moves on to n + 1.
		/// </summary>
		private static List<RoutingRuleInfo> GetAdvancedDownloadSpecificRules(Dictionary<string, string> metaKey)
		{
			List<RoutingRuleInfo> ruleList = new List<RoutingRuleInfo>();

			for (int i = 0; i < int.MaxValue; i++)
			{
				try
				{
					string iStr = i.ToString();

					string key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_PRIORITY", iStr);
					if (!metaKey.ContainsKey(key)) break;

					RoutingRuleInfo ruleInfo = new RoutingRuleInfo();

					var value = metaKey[key];
					if (string.IsNullOrEmpty(value))
					{
						DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "value is null or emply. key=[{0}]", key);
						continue;
					}
					ruleInfo.Priority = int.Parse(value);

					key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_AUTHOR", iStr);
					value = metaKey[key];
					// Only null is rejected here, so an empty AUTHOR is accepted as a valid value.
					if (value == null)
					{
						DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "value is null. key=[{0}]", key);
						continue;
					}
					ruleInfo.AuthorID = value;

					key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_WORKTYPE", iStr);
					value = metaKey[key];
					if (value == null)
					{
						DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "value is null. key=[{0}]", key);
						continue;
					}
					ruleInfo.WorktypeID = value;

					key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_FOLDER", iStr);
					value = metaKey[key];
					if (string.IsNullOrEmpty(value))
					{
						DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "value is null or emply. key=[{0}]", key);
						continue;
					}
					ruleInfo.SpecificFolderID = value;

					ruleList.Add(ruleInfo);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
				}
			}

			return ruleList;
		}

		/// <summary>
		/// Writes all four fields for each rule, numbered by list position. A failure returns null,
		/// so Save leaves out every rule key.
		/// </summary>
		private static Dictionary<string, string> GetAdvancedDownloadSpecificRuleMap(List<RoutingRuleInfo> ruleList)
		{
			Dictionary<string, string> metaKey = new Dictionary<string, string>();

			for (int i = 0; i < ruleList.Count; i++)
			{
				try
				{
					string iStr = i.ToString();

					string key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_PRIORITY", iStr);
					metaKey.Add(key, ruleList[i].Priority.ToString());

					key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_AUTHOR", iStr);
					metaKey.Add(key, ruleList[i].AuthorID);

					key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_WORKTYPE", iStr);
					metaKey.Add(key, ruleList[i].WorktypeID);

					key = string.Format("FD_OPTION_ADVANCEDDOWNLOAD_RULE[{0}]_FOLDER", iStr);
					metaKey.Add(key, ruleList[i].SpecificFolderID);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
					return null;
				}
			}

			return metaKey;
		}

		/// <summary>
		/// Clears the folder setting node, including its attributes, then appends one folder
		/// element for each FD_FOLDER[n]_ID key, stopping at the first absent index. Every other
		/// key for that index is read with the indexer, and there is no catch, so one missing key
		/// throws out of Load. Folders appended before the failure stay in the document.
		/// </summary>
		private static void SetFolderList(XmlDocument xmlDoc, Dictionary<string, string> metaKey)
		{
			// If the template has no node at FolderSettingXPath, SelectSingleNode returns null and
			// RemoveAll then throws NullReferenceException.
			XmlNode FolderNode = xmlDoc.SelectSingleNode(FolderSettingXPath);
			FolderNode.RemoveAll(); //削除	
			for (int i = 0; i < int.MaxValue; i++)
			{
				string iStr = i.ToString();

				string key = string.Format("FD_FOLDER[{0}]_ID", iStr);
				if (!metaKey.ContainsKey(key)) break;

				// Element names come from the same constants that GetFolderInfoMap selects by, so
				// a node written here reads back under the same key.
				XmlElement xmlEleFolder = xmlDoc.CreateElement(FolderElementName);
				XmlAttribute xmlAttrFolderID = xmlDoc.CreateAttribute(IDAttribute);
				xmlAttrFolderID.Value = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_PARENTID", iStr);
				XmlAttribute xmlAttrParentID = xmlDoc.CreateAttribute(ParentIDAttribute);
				xmlAttrParentID.Value = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_TYPE", iStr);
				XmlElement xmlEleFolderType = xmlDoc.CreateElement(FolderTypeXPath);
				xmlEleFolderType.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_NAME", iStr);
				XmlElement xmlEleFolderName = xmlDoc.CreateElement(FolderNameXPath);
				xmlEleFolderName.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_PATH", iStr);
				XmlElement xmlEleFolderPath = xmlDoc.CreateElement(FolderPathXPath);
				xmlEleFolderPath.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_SYNCFOLDERNAME", iStr);
				XmlElement xmlEleSyncFolName = xmlDoc.CreateElement(SynchronizeFolderNameXPath);
				xmlEleSyncFolName.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_ENABLE", iStr);
				// Enables appears at three levels: folder, encryption and format conversion. Each
				// is a separate child element, so the relative SelectSingleNode("Enables") in
				// GetFolderInfoMap finds the direct child of the node it is called on.
				XmlElement xmlEleEnables = xmlDoc.CreateElement("Enables");
				xmlEleEnables.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_AUTODOWNLOAD", iStr);
				XmlElement xmlEleAutoDlFlag = xmlDoc.CreateElement(AutoDownloadXPath);
				xmlEleAutoDlFlag.InnerText = metaKey[key];

				XmlElement xmlEncryption = xmlDoc.CreateElement(EncryptionXPath);

				key = string.Format("FD_FOLDER[{0}]_ENCRYPTION_ENABLE", iStr);
				XmlElement xmlEncEnables = xmlDoc.CreateElement("Enables");
				xmlEncEnables.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_ENCRYPTION_PASSWORD", iStr);
				XmlElement xmlEncPass = xmlDoc.CreateElement(EncryptionPasswordXPath);
				xmlEncPass.InnerText = metaKey[key];

				key = string.Format("FD_FOLDER[{0}]_ENCRYPTION_FORMAT", iStr);
				XmlElement xmlEncFormat = xmlDoc.CreateElement(EncryptionFormatXPath);
				xmlEncFormat.InnerText = metaKey[key];

				XmlElement xmlFormatConv = xmlDoc.CreateElement(FormatConversionXPath);
				// This key spelling must stay identical to the one in GetFolderInfoMap and in the
				// stored rows, or the value is not found.
				key = string.Format("FD_FOLDER[{0}]_CONVERSION_ENALBE", iStr);
				XmlElement xmlFormatConvEnables = xmlDoc.CreateElement("Enables");
				xmlFormatConvEnables.InnerText = metaKey[key];
				key = string.Format("FD_FOLDER[{0}]_CONVERSION_ATTRIBUTEID", iStr);
				XmlElement xmlAttrID = xmlDoc.CreateElement(FormatConversionAttributeIDXPath);
				xmlAttrID.InnerText = metaKey[key];
				key = string.Format("FD_FOLDER[{0}]_CONVERSION_DELETEFILE", iStr);
				XmlElement xmlDeleteFile = xmlDoc.CreateElement(FormatConversionDeletesOriginalFileXPath);
				xmlDeleteFile.InnerText = metaKey[key];

				// 子要素の挿入
				xmlEleFolder.Attributes.Append(xmlAttrFolderID);
				// Attributes are added first, then children in a fixed order: Type, Name, Path,
				// sync folder name, Enables, AutoDownload, Encryption and FormatConversion. The
				// last two get their own three children.
				xmlEleFolder.Attributes.Append(xmlAttrParentID);
				xmlEleFolder.AppendChild(xmlEleFolderType);
				xmlEleFolder.AppendChild(xmlEleFolderName);
				xmlEleFolder.AppendChild(xmlEleFolderPath);
				xmlEleFolder.AppendChild(xmlEleSyncFolName);
				xmlEleFolder.AppendChild(xmlEleEnables);
				xmlEleFolder.AppendChild(xmlEleAutoDlFlag);
				xmlEleFolder.AppendChild(xmlEncryption);
				xmlEncryption.AppendChild(xmlEncEnables);
				xmlEncryption.AppendChild(xmlEncPass);
				xmlEncryption.AppendChild(xmlEncFormat);
				xmlEleFolder.AppendChild(xmlFormatConv);
				xmlFormatConv.AppendChild(xmlFormatConvEnables);
				xmlFormatConv.AppendChild(xmlAttrID);
				xmlFormatConv.AppendChild(xmlDeleteFile);

				//最終的な挿入
				FolderNode.AppendChild(xmlEleFolder);
			}
		}

		/// <summary>
		/// Flattens each folder node into FD_FOLDER[n] keys, numbered by its position in
		/// FolderNodeList. If a node lacks an attribute or child element, the lookup dereferences
		/// null. The catch then logs and returns null, so Save writes no folder keys at all.
		/// </summary>
		private static Dictionary<string, string> GetFolderInfoMap(XmlNodeList folderNodeList)
		{
			Dictionary<string, string> metaKey = new Dictionary<string, string>();

			for (int i = 0; i < folderNodeList.Count; i++)
			{
				try
				{
					string iStr = i.ToString();

					string key = string.Format("FD_FOLDER[{0}]_ID", iStr);
					string value = folderNodeList[i].Attributes[IDAttribute].Value;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_PARENTID", iStr);
					value = folderNodeList[i].Attributes[ParentIDAttribute].Value;
					metaKey.Add(key, value);
					
					// 子要素
					key = string.Format("FD_FOLDER[{0}]_TYPE", iStr);
					value = folderNodeList[i].SelectSingleNode(FolderTypeXPath).InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_NAME", iStr);
					value = folderNodeList[i].SelectSingleNode(FolderNameXPath).InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_PATH", iStr);
					value = folderNodeList[i].SelectSingleNode(FolderPathXPath).InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_SYNCFOLDERNAME", iStr);
					value = folderNodeList[i].SelectSingleNode(SynchronizeFolderNameXPath).InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_ENABLE", iStr);
					value = folderNodeList[i].SelectSingleNode("Enables").InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_AUTODOWNLOAD", iStr);
					value = folderNodeList[i].SelectSingleNode(AutoDownloadXPath).InnerText;
					metaKey.Add(key, value);
					
					XmlNode encryptionNode = folderNodeList[i].SelectSingleNode(EncryptionXPath);

					key = string.Format("FD_FOLDER[{0}]_ENCRYPTION_ENABLE", iStr);
					value = encryptionNode.SelectSingleNode("Enables").InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_ENCRYPTION_PASSWORD", iStr);
					value = encryptionNode.SelectSingleNode(EncryptionPasswordXPath).InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_ENCRYPTION_FORMAT", iStr);
					value = encryptionNode.SelectSingleNode(EncryptionFormatXPath).InnerText;
					metaKey.Add(key, value);

					XmlNode foramatConvNode = folderNodeList[i].SelectSingleNode(FormatConversionXPath);

					key = string.Format("FD_FOLDER[{0}]_CONVERSION_ENALBE", iStr);
					value = foramatConvNode.SelectSingleNode("Enables").InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_CONVERSION_ATTRIBUTEID", iStr);
					value = foramatConvNode.SelectSingleNode(FormatConversionAttributeIDXPath).InnerText;
					metaKey.Add(key, value);

					key = string.Format("FD_FOLDER[{0}]_CONVERSION_DELETEFILE", iStr);
					value = foramatConvNode.SelectSingleNode(FormatConversionDeletesOriginalFileXPath).InnerText;
					metaKey.Add(key, value);
				}
				catch (Exception ex)
				{
					DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
					return null;
				}
			}

			return metaKey;
		}
		#endregion
	}
}
