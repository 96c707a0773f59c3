/*
 * Reads option settings from the loaded profile XML and returns them to callers as typed settings
 * objects. It also builds the alias-to-folder table for special folders. Nearly every getter
 * follows one path: check that odProfileData is loaded, build an XPath, fetch one node, parse that
 * node's OuterXml into a fresh XmlDocument and construct the settings class from that copy. The
 * XPath is often formatted with strDm when uiModelType is 1 and with strTm otherwise, and a
 * missing profile or node gives retError. The full folder getters and the folder-list getters also
 * decrypt stored passwords through Cryptogram, and the attribute-loading folder read writes the
 * folder back to the profile. CreateFolderAliasTable fills _hstAliasToFolder from shell special
 * folders, the registry and the temp path, then rewrites the values to shared locations for the
 * all-user management types.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// IOptionManager の概要の説明です。
	/// </summary>
	public partial class IOptionManager
	{
		/// <summary>
		/// US一般モードのLanguageSelectionの値(WLD)
		/// </summary>
		public static string strUsGeneralLanguageSelectionWLD
		{
			// Fixed value that never reads the profile, so it is the same for every instance and
			// model type.
			get
			{
				return "WLD";
			}
		}

		/// <summary>
		/// モデルタイプ
		/// </summary>
		public uint uiModelType
		{
			// Picks the device branch for every formatted XPath in this class: the value 1 selects
			// strDm and any other value selects strTm. GetCfgWfVRDragonDM and GetCfgWfVRDragonTM
			// gate on the same test.
			get
			{
				return uiModelType_;
			}
		}

		/// <summary>
		///	メニューの起動チェック
		/// true = メニューの起動中は新たにFootPedal.exeを起動させない。
		/// false= メニューの起動中に新たにFootPedal.exeを起動させる
		/// </summary>
		public bool MtCheck
		{
			// Plain accessor over the backing flag; nothing in this accessor acts on the flag, it
			// only stores and returns it.
			get
			{
				return _blnMtCheck;
			}
			set
			{
				_blnMtCheck = value;
			}
		}

		/// <summary>
		/// 選択中のデバイス名
		/// </summary>
		public string strSelectedDevice
		{
			// Formats cstrDeviceSelectedDevicePath with the current device branch and returns the
			// node's text. It returns an empty string when the profile has no such node, so
			// callers cannot tell a missing node from an empty stored value.
			get
			{
				//Profileの取得
				StringBuilder strXPath = new StringBuilder();
				strXPath.AppendFormat(cstrDeviceSelectedDevicePath,(uiModelType==1)?strDm:strTm);

				XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

				if(opNode ==null)
				{
					return string.Empty;
				}

				return opNode.InnerText;
			}
			// Writes the text of the node found at the same path. When that node is absent the
			// value is dropped with no error and no node is created, so setting this on a profile
			// that lacks the entry has no effect.
			set
			{
				//Profileの取得
				StringBuilder strXPath = new StringBuilder();
				strXPath.AppendFormat(cstrDeviceSelectedDevicePath,(uiModelType==1)?strDm:strTm);

				XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

				if(opNode == null)
				{
					return;
				}
				opNode.InnerText = value;
			}
		}

		#region Methods

		/// <summary>
		///	パス登録処理
		/// </summary>
		/// <returns></returns>
		protected unsafe bool CreateFolderAliasTable()
		{
			// Rebuilds _hstAliasToFolder, which maps bracketed alias keys to StringBuilder paths.
			// Returns true only when every step completes. On a false return the table keeps
			// whatever entries were stored before the failing step, and any exception ends in the
			// catch with false.
			try
			{
				// Created on first use and cleared on every later call, so aliases from a previous
				// run never survive a rebuild.
				if(_hstAliasToFolder == null)
				{
					_hstAliasToFolder = new Hashtable();
				}

				// アクセス権限等考慮して自分で取得できるパスは自分で取得
				_hstAliasToFolder.Clear();

				// int値と関連性が判らないので、それなら自力で処理！
				Hashtable hsaliasToIndex = new Hashtable();
				// Local map from each alias to the shell folder identifier handed to
				// SHGetSpecialFolderPath; the values are cast to int in the loop below.
				hsaliasToIndex["[AppDataFolder]"] = SpecialFolderPath.AppDataFolder;
				hsaliasToIndex["[CommonAppDataFolder]"] = SpecialFolderPath.CommonApplicationDataFolder;
				hsaliasToIndex["[DesktopFolder]"] = SpecialFolderPath.DesktopDirectory;
				hsaliasToIndex["[LocalAppDataFolder]"] = SpecialFolderPath.LocalApplicationDataFolder;
				hsaliasToIndex["[PersonalFolder]"] = SpecialFolderPath.MyDocumentsFolder;
				hsaliasToIndex["[USERPROFILE]"] = SpecialFolderPath.UserProfile;
				hsaliasToIndex["[Templates]"] = SpecialFolderPath.Templates;
				hsaliasToIndex["[ProgramFilesFolder]"] = SpecialFolderPath.ProgramFilesFolder;		// 0.3.0.13追加
				foreach (DictionaryEntry dic in hsaliasToIndex)
				{
					// A MAX_PATH-capacity buffer for the shell call to fill. The builder itself
					// becomes the table value, which is why entries are StringBuilder objects and
					// why the [USERPROFILE] cast further down works.
					StringBuilder strPath = new StringBuilder(MAX_PATH);
					// The false argument tells the shell not to create a missing folder. When the
					// call fails the alias is left out of the table rather than mapped to an empty
					// path.
					if (SHGetSpecialFolderPath(IntPtr.Zero, strPath, (int)dic.Value, false))
					{
						_hstAliasToFolder[dic.Key] = strPath;
					}
				}
				// 公開フォルダ取得
				RegistryKey rk = Registry.LocalMachine.OpenSubKey(cstrRegKeyWindowsCurrentVersion);
				if(rk == null)
				{
					//自分で取得するスペシャルパスはフォルダが無い場合でそのままにする。
					return false;
				}
				object o = rk.GetValue(cstrRegValMediaPathUnexpande);
				if (o == null)
				{
					//自分で取得するスペシャルパスはフォルダが無い場合でそのままにする。
					return false;
				}
				// The registry value is converted with ToString and stored without any
				// environment-variable expansion in this method.
				_hstAliasToFolder["[MediaFolder]"] = new StringBuilder(o.ToString());
				// Tempフォルダ
				_hstAliasToFolder["[TempFolder]"] = new StringBuilder(System.IO.Path.GetTempPath());

				// スタンダードアロンシステムの場合は通常の環境変数から作成されたフォルダが使われる為、
				// 公共環境では共通の環境変数から作成されたフォルダとは異なる場合が有る。
				// このため共通環境変数から作成されるフォルダ名に置き換えてやらないといけない。
				switch (_emSystemManagementType)
				{
					// Only the two all-user management types rewrite the table. Every other type
					// keeps the per-user paths gathered above, since the switch has no further
					// cases.
					case SystemManagementType.StandaloneSystemAllUser:
					case SystemManagementType.WorkgroupSystemAllUser:
					{
						// strUserHome is the expanded all-users path and strbldHome the per-user
						// profile path from the shell; each alias value is rewritten by swapping
						// the second for the first. If [USERPROFILE] was not resolved, strbldHome
						// is null and the ToString call below throws, ending in the catch with
						// false.
						string strUserHome	= Environment.ExpandEnvironmentVariables(cstrEnvALLUSERSPROFILE);		//"%ALLUSERSPROFILE%"
						StringBuilder strbldHome = (StringBuilder)_hstAliasToFolder["[USERPROFILE]"];
						//My Documentsフォルダのエイリアスだけ、At Worksの設定を参照する。
						Hashtable htReplace = new Hashtable();
						// Results go into htReplace instead of back into _hstAliasToFolder because
						// a Hashtable cannot be modified while it is being enumerated. The table
						// is swapped only after every entry has been computed.
						foreach (DictionaryEntry de in _hstAliasToFolder)
						{
							// [PersonalFolder] is taken whole from a registry value under
							// cstrRegKeyUserShellFolders instead of by prefix replacement. If that
							// key or value is missing the method returns false, and the table
							// still holds the unreplaced per-user paths because the Clear below
							// has not run yet.
							if (string.Compare(de.Key.ToString(), "[PersonalFolder]") == 0)
							{
								RegistryKey rkAWDeco = Registry.LocalMachine.OpenSubKey(cstrRegKeyUserShellFolders);
								if(rkAWDeco == null)
								{
									//自分で取得するスペシャルパスはフォルダが無い場合でそのままにする。
									return false;
								}
								object oPSF = rkAWDeco.GetValue(cstrRegValCommonDocuments);
								if (oPSF == null)
								{
									//自分で取得するスペシャルパスはフォルダが無い場合でそのままにする。
									return false;
								}
								htReplace[de.Key] = oPSF.ToString();
							}
							else
							{
								string strwrkValue = de.Value.ToString().Replace(strbldHome.ToString(), strUserHome);
								htReplace[de.Key] = strwrkValue;
							}
						}
						// Swaps in the rewritten values, wrapping each string in a new
						// StringBuilder so the table keeps holding StringBuilder values as in the
						// other branches.
						_hstAliasToFolder.Clear();
						foreach (DictionaryEntry de in htReplace)
						{
							StringBuilder strbldValue = new StringBuilder(de.Value.ToString());
							_hstAliasToFolder[de.Key] = strbldValue;
						}
					}
					break;
				}
			}
			catch(Exception)
			{
				//自分で取得するスペシャルパスはフォルダが無い場合でそのままにする。
				return false;
			}

			// Reached only when every step above succeeded, including the all-user rewrite when it
			// applies.
			return true;
		}
		#endregion

		#region Interface to Mention layer

		/// <summary>
		/// モジュールタイプの取得
		/// </summary>
		/// <returns></returns>
		public ModuleType GetModuleType()
		{
			// Returns the stored emSysMode_ field; unlike the getters below, it does not touch the
			// profile.
			return emSysMode_;
		}

		/// <summary>
		/// プロファイルのバージョン取得
		/// </summary>
		/// <param name="odProfile">取得対象プロファイル</param>
		/// <param name="strVer">バージョン文字列</param>
		/// <returns>取得結果</returns>
		public Return GetProfileVersion(OdProfileData odProfile, out string strVer)
		{
			// The out value is set to empty before the null check, so callers get a non-null
			// string even on retError.
			strVer = string.Empty;
			if(odProfile == null)
			{
				return Return.retError;
			}
			// Reads from the profile passed in, not from odProfileData, so it can report the
			// version of any loaded profile object.
			strVer = odProfile.getValue(strProfileVersionXPath );
			return Return.retSuccess;
		}
		/// <summary>
		/// 設定ファイルのバージョン取得
		/// </summary>
		/// <param name="strVer">バージョン文字列</param>
		/// <returns>取得結果</returns>
		public Return GetPreferenceVersion(out string strVer)
		{
			// Same shape as GetProfileVersion, but reads odAppliData with
			// strPreferenceVersionXPath.
			strVer = string.Empty;
			if(odAppliData == null)
			{
				return Return.retError;
			}
			strVer = odAppliData.getValue(strPreferenceVersionXPath );
			return Return.retSuccess;
		}
		/// <summary>
		/// オーサIDの取得
		/// </summary>
		/// <param name="clsObj">オーサID</param>
		/// <returns>取得結果</returns>
		public Return GetCfgIdAuthorIdentifier(out CfgIdAuthorIdentifier clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strIdAuthorIdentifierXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			// LoadXml over OuterXml parses a detached copy of the node into its own document, so
			// the settings object never shares nodes with odProfileData. Changes made to it reach
			// the profile only through a separate write. The XPath here is fixed, not
			// branch-dependent, and the constructor also receives odProfileData.XML.
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgIdAuthorIdentifier(opXml, odProfileData.XML);
			return Return.retSuccess;
		}
		/// <summary>
		/// ワープロ名/TTスピードの取得
		/// </summary>
		/// <param name="clsObj">ワープロ名/TTスピード情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgIdTranscriptionistIdentifier(out CfgIdTranscriptionistIdentifier clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strIdTranscriptionistIdentifierXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			// Same steps as the author identifier read: fixed path, detached copy, and
			// odProfileData.XML passed to the constructor alongside it.
			clsObj = new CfgIdTranscriptionistIdentifier(opXml, odProfileData.XML);
			return Return.retSuccess;
		}
		/// <summary>
		/// ロギングの取得
		/// </summary>
		/// <param name="clsObj">ロギング情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgMnLogging(out CfgMnLogging clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strMnLoggingXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			// Logging, software-update, device-detector, permission and feedback settings all use
			// fixed, branch-independent XPaths and build their object from the copied node alone.
			clsObj = new CfgMnLogging(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// ソフトウェア更新の取得
		/// </summary>
		/// <param name="clsObj">ソフトウェア更新情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgMnSoftwareUpdate(out CfgMnSoftwareUpdate clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strMnSoftwareUpdateXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgMnSoftwareUpdate(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// デバイスの自動検出の取得
		/// </summary>
		/// <param name="clsObj">デバイスの自動検出情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgMnDeviceDetector(out CfgMnDeviceDetector clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strMnDeviceDetectorXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgMnDeviceDetector(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// 権限管理の取得
		/// </summary>
		/// <param name="clsObj">権限管理情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgMnPermission(out CfgMnPermission clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strMnPermissionXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgMnPermission(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// メニューアイテムの表示状態の取得
		/// </summary>
		/// <param name="clsObj">メニューアイテムの表示状態情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgMnViewableOptions(out CfgMnViewableOptions clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strMnViewableOptionsXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			// The constructor also receives uiModelType, the only management-setting object here
			// that gets the model type.
			clsObj = new CfgMnViewableOptions(opXml, uiModelType);
			return Return.retSuccess;
		}
		/// <summary>
		/// プロバイドフィードバックの取得
		/// </summary>
		/// <param name="clsObj">プロバイドフィードバック</param>
		/// <returns>取得結果</returns>
		public Return GetCfgMnProvideFeedback(out CfgMnProvideFeedback clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strMnProvideFeedbackXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgMnProvideFeedback(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// フォルダデザインの取得
		/// </summary>
		/// <param name="clsObj">フォルダデザイン情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgFdFolderDesign(out CfgFdFolderDesign clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			// The first getter whose XPath depends on the model. The format's single argument is
			// strDm when uiModelType is 1 and strTm otherwise, so the same call reads a different
			// subtree per device branch.
			strXPath.AppendFormat(strFdFolderDesignXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgFdFolderDesign(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// 各フォルダの取得
		/// </summary>
		/// <param name="uiFolderType">使用時フォルダ</param>
		/// <param name="clsObj">取得フォルダ情報</param>
		/// <returns>取得結果</returns>
		public virtual Return GetCfgFdFolder(uint uiFolderType, out CfgFdFolder clsObj)
		{
			// Public entry point that always requests attribute loading. Being virtual, a subclass
			// can change this overload without touching the three-argument form.
			return GetCfgFdFolder(uiFolderType, true, out clsObj);
		}

		/// <summary>
		/// Reads a folder from the given profile without decrypting the password or loading
		/// attributes, so strPassword stays as stored and nothing is written back. The XPath format
		/// takes two arguments: the device branch and uiFolderType.
		/// </summary>
		protected Return GetCfgFdFolderSimple(OdProfileData odProfile, uint uiFolderType, out CfgFdFolder clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfile == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strFdFolderXPath,(uiModelType==1)?strDm:strTm,uiFolderType);

			XmlNode opNode = odProfile.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgFdFolder(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// 各フォルダの取得
		/// </summary>
		/// <param name="uiFolderType">使用時フォルダ</param>
		/// <param name="clsObj">取得フォルダ情報</param>
		/// <param name="blnLoadAttribute">うしろFolderパスから取得属性を取得するかどうか</param>
		/// <returns>取得結果</returns>
		public Return GetCfgFdFolder(uint uiFolderType, bool blnLoadAttribute, out CfgFdFolder clsObj)
		{
			// Always reads from the odProfileData field, passed by reference to the protected
			// worker.
			return GetCfgFdFolder(ref odProfileData, uiFolderType, blnLoadAttribute, out clsObj);
		}

		/// <summary>
		/// Worker behind the public folder getters. It reads the folder node for the current branch
		/// and uiFolderType and decrypts a non-empty password in place. When asked and allowed, it
		/// also loads the folder's attributes and writes the folder back, so a call with
		/// blnLoadAttribute true can change the profile.
		/// </summary>
		protected Return GetCfgFdFolder(ref OdProfileData odProfile, uint uiFolderType, bool blnLoadAttribute, out CfgFdFolder clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfile == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strFdFolderXPath,(uiModelType==1)?strDm:strTm,uiFolderType);

			XmlNode opNode = odProfile.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgFdFolder(opXml);

			// An empty or null password skips decryption. If ExecDecrypt fails, the method returns
			// retError while clsObj is already non-null and still holds the stored password text,
			// so callers must go by the return value and not by a null check.
			if(!string.IsNullOrEmpty(clsObj.strPassword))
			{
				Cryptogram crp = new Cryptogram();
				string strSet;
				if(!crp.ExecDecrypt(clsObj.strPassword,out strSet))
				{
					return Return.retError;
				}
				clsObj.strPassword = strSet;
			}

			// Attribute work runs only when the caller asked for it and CheckAccessFolderAttribute
			// accepts this folder. Because of the short-circuit, CheckAccessFolderAttribute is not
			// called at all when blnLoadAttribute is false.
			if(blnLoadAttribute && CheckAccessFolderAttribute(clsObj))
			{
				// GetFolderAttribute takes clsObj by ref, so the object handed back to the caller
				// may be a different instance from the one built above.
				if(!GetFolderAttribute(ref clsObj))
				{
					return Return.retError;
				}

				//ValueXmlを解決するために一旦保存
				if(SetCfgFdFolderToProfile(clsObj) == Return.retError)
				{
					return Return.retError;
				}
			}
			return Return.retSuccess;
		}
		/// <summary>
		/// 各フォルダの取得
		/// </summary>
		/// <param name="clsArray">取得フォルダ情報リスト</param>
		/// <returns>取得結果</returns>
		public Return GetCfgFdFolderList(out ArrayList clsArray)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsArray = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			// Returns one CfgFdFolder per node matched for the current branch. No match yields an
			// empty list with retSuccess; only a missing profile or a null node list gives null
			// and retError.
			strXPath.AppendFormat(strFdFolderListXPath,(uiModelType==1)?strDm:strTm);
			XmlNodeList opNodeList = odProfileData.getXmlNodes(strXPath.ToString());
			if(opNodeList == null)
			{
				clsArray = null;
				return Return.retError;
			}
			//クラスにセットする
			clsArray = new ArrayList();
			foreach(XmlNode opNode in opNodeList)
			{
				XmlDocument opXml = new XmlDocument();
				opXml.LoadXml(opNode.OuterXml);
				CfgFdFolder opFolder = new CfgFdFolder(opXml);

				// Each password is decrypted with a fresh Cryptogram. A decryption failure stops
				// the loop and returns retError while clsArray holds the folders read before the
				// failing one.
				if(!string.IsNullOrEmpty(opFolder.strPassword))
				{
					Cryptogram crp = new Cryptogram();
					string strSet;
					if(!crp.ExecDecrypt(opFolder.strPassword,out strSet))
					{
						return Return.retError;
					}
					opFolder.strPassword = strSet;
				}

				clsArray.Add(opFolder);
			}
			return Return.retSuccess;
		}
		/// <summary>
		/// カスタム録音フォルダ情報の取得
		/// </summary>
		/// <param name="clsArray">取得フォルダ情報リスト</param>
		/// <returns>取得結果</returns>
		public Return GetCfgFdCustomFolderList(out ArrayList clsArray)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsArray = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			// Same as GetCfgFdFolderList but over strFdCustomFolderListXPath, with the list
			// pre-sized to the node count. Neither list method loads attributes or writes to the
			// profile.
			strXPath.AppendFormat(strFdCustomFolderListXPath,(uiModelType==1)?strDm:strTm);
			XmlNodeList opNodeList = odProfileData.getXmlNodes(strXPath.ToString());
			if(opNodeList == null)
			{
				clsArray = null;
				return Return.retError;
			}
			//クラスにセットする
			clsArray = new ArrayList(opNodeList.Count);
			foreach(XmlNode opNode in opNodeList)
			{
				XmlDocument opXml = new XmlDocument();
				opXml.LoadXml(opNode.OuterXml);
				CfgFdFolder opFolder = new CfgFdFolder(opXml);

				if(!string.IsNullOrEmpty(opFolder.strPassword))
				{
					Cryptogram crp = new Cryptogram();
					string strSet;
					if(!crp.ExecDecrypt(opFolder.strPassword,out strSet))
					{
						return Return.retError;
					}
					opFolder.strPassword = strSet;
				}

				clsArray.Add(opFolder);
			}
			return Return.retSuccess;
		}		
		/// <summary>
		/// カスタムフォルダの数を取得する
		/// </summary>
		public int GetCfgFdCustomFolderCount()
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				return 0;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			// Returns 0 both when no profile is loaded and when nothing matches, so zero alone
			// does not show that the profile was read. Otherwise the count equals the number of
			// entries GetCfgFdCustomFolderList would return on success.
			strXPath.AppendFormat(strFdCustomFolderListXPath,(uiModelType==1)?strDm:strTm);
			XmlNodeList opNodeList = odProfileData.getXmlNodes(strXPath.ToString());
			if(opNodeList == null)
			{
				return 0;
			}
			return opNodeList.Count;
		}

		/// <summary>
		/// フォルダの数を取得する
		/// </summary>
		/// <returns>フォルダの数</returns>
		public int GetCfgFdFolderCount()
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				return 0;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			// Counts the same nodes GetCfgFdFolderList reads, without parsing or decrypting them.
			strXPath.AppendFormat(strFdFolderListXPath,(uiModelType==1)?strDm:strTm);
			XmlNodeList opNodeList = odProfileData.getXmlNodes(strXPath.ToString());
			if(opNodeList == null)
			{
				return 0;
			}

			return opNodeList.Count;
		}

		/// <summary>
		/// ワークフロー全般の取得
		/// </summary>
		/// <param name="clsObj">ワークフロー全般情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfGeneral(out CfgWfGeneral clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfGeneralXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfGeneral(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// ダウンロードの取得
		/// </summary>
		/// <param name="clsObj">ダウンロード情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfDownload(out CfgWfDownload clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfDownloadXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			// The download object also gets a handler built from the management type, the model
			// type and a true flag, besides the copied node.
			DownloadExSettingsHandler opExHandler = new DownloadExSettingsHandler(_emSystemManagementType, uiModelType, true);
			clsObj = new CfgWfDownload(opXml, opExHandler);
			return Return.retSuccess;
		}
		/// <summary>
		/// アドバンスドダウンロードの取得
		/// </summary>
		/// <param name="clsObj">ダウンロード情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfAdvancedDownload(out CfgWfAdvancedDownload clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfAdvancedDownloadXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfAdvancedDownload(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// インポートの取得
		/// </summary>
		/// <param name="clsObj">インポート情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfImport(out CfgWfImport clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfImportXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfImport(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// ルーティング取得
		/// </summary>
		/// <param name="clsObj">ルーティング情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfRouting(out CfgWfRouting clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfRoutingXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfRouting(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// ダイレクト録音の取得
		/// </summary>
		/// <param name="clsObj">ダイレクト録音情報</param>
		/// <returns>取得結果</returns>
		/// <remarks>デバイスに依存しない設定だが、DM・TMで保持する（両方で必要な為）</remarks>
		public Return GetCfgWfDirectRecording(out CfgWfDirectRecording clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}

			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strWfDirectRecordingXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfDirectRecording(opXml);
			return Return.retSuccess;
		}
		/// <summary>
		/// アドバンスド ダイレクト録音の取得
		/// </summary>
		/// <param name="clsObj">ダイレクト録音情報</param>
		/// <returns>取得結果</returns>
		/// <remarks>デバイスに依存しない設定だが、DM・TMで保持する（両方で必要な為）</remarks>
		public Return GetCfgWfHandsFreeRecording(out CfgWfHandsFreeRecording clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strWfHandsFreeRecordingXPath);

			// Like direct recording, the node comes from an unformatted XPath.
			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfHandsFreeRecording(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// Unlike the Return-based getters, the foot-pedal getters signal failure by returning
		/// null, both for a missing profile and for a missing node.
		/// </summary>
		public CfgWfFootPedal3Pedal GetCfgWfFootPedal3Pedal()
		{
			XmlDocument doc = this.GetCfgWfFootPedalXmlDocument("RS-27/28");
			if (doc == null)
			{
				return null;
			}            
			return new CfgWfFootPedal3Pedal(doc);
		}

		public CfgWfFootPedalRS31 GetCfgWfFootPedalRS31()
		{
			// Same lookup with a different model name substituted; pedal settings are keyed by
			// that name, not by the device branch.
			XmlDocument doc = this.GetCfgWfFootPedalXmlDocument("RS-31");
			if (doc == null)
			{
				return null;
			}
			return new CfgWfFootPedalRS31(doc);
		}

		/// <summary>
		/// Formats WfFootPedalXPath with the model name as its only argument and returns a detached
		/// copy of the matched node's XML, or null.
		/// </summary>
		private XmlDocument GetCfgWfFootPedalXmlDocument(string modelName)
		{
			// Profileの取得
			if (this.odProfileData == null)
			{
				return null;
			}
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(WfFootPedalXPath, modelName);

			XmlNode opNode = this.odProfileData.getXmlNode(strXPath.ToString());
			if (opNode == null)
			{
				return null;
			}
			// クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			return opXml;
		}

		/// <summary>
		/// The settings of the recognition of dictations by the speech application (range, noise
		/// cancellation, automatic playback); retError where the profile has none.
		/// </summary>
		public Return GetCfgWfVoiceRecognition(out CfgWfVoiceRecognition clsObj)
		{
			// clsObj is cleared up front, so each early return leaves it null without repeating
			// the assignment.
			clsObj = null;
			if(odProfileData == null)
			{
				return Return.retError;
			}
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfVoiceRecognitionXPath,(uiModelType==1)?strDm:strTm);
			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());
			if(opNode == null)
			{
				return Return.retError;
			}
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVoiceRecognition(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// ボイスレコグニション・全般取得
		/// </summary>
		/// <param name="clsObj">ボイスレコグニション・全般情報クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRGeneral(out CfgWfVRGeneral clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			// The voice-recognition getters from here to the template bundle share this
			// branch-formatted lookup and differ only in XPath and target class.
			strXPath.AppendFormat(strWfVRGeneralXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRGeneral(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// ボイスレコグニション・リアルタイム認識取得
		/// </summary>
		/// <param name="clsObj">ボイスレコグニション・リアルタイム認識情報クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRRealTime(out CfgWfVRRealTime clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfVRRealtimeXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRRealTime(opXml);
			return Return.retSuccess;
		}

        /// <summary>
        /// ボイスレコグニション・ 認識待機中取得
        /// </summary>
        /// <param name="clsObj">ボイスレコグニション・リアルタイム認識情報クラス</param>
        /// <returns>取得結果</returns>
        public Return GetCfgWfVRBackground(out CfgWfVRBackground clsObj)
        {
            //ノードが取得できるかを確認する
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }
            //Profileの取得
            StringBuilder strXPath = new StringBuilder();
            strXPath.AppendFormat(strWfVRBackgroundXPath, (uiModelType == 1) ? strDm : strTm);

            XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

            if (opNode == null)
            {
                clsObj = null;
                return Return.retError;
            }
            //クラスにセットする
            XmlDocument opXml = new XmlDocument();
            opXml.LoadXml(opNode.OuterXml);
            clsObj = new CfgWfVRBackground(opXml);
            return Return.retSuccess;
        }

		/// <summary>
		/// ボイスレコグニション・テキスト補正バンドル取得
		/// </summary>
		/// <param name="clsObj">ボイスレコグニション・テキスト補正情報クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRTextCorrection(out CfgWfVRTextCorrection clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfVRTextCorrectionXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRTextCorrection(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// ボイスレコグニション・テンプレートバンドル取得
		/// </summary>
		/// <param name="clsObj">ボイスレコグニション・テンプレート情報クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRTemplate(out CfgWfVRTemplate clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfVRTemplateXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRTemplate(opXml);
			return Return.retSuccess;


		}
		/// <summary>
		/// ボイスレコグニション・DNS連携情報取得
		/// </summary>
		/// <param name="clsObj">ボイスレコグニション・DN連携情報クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRDragonDM(out CfgWfVRDragonDM clsObj)
		{
			// The model check runs before the profile check, so a non-DM model gets retError even
			// when a profile is loaded. The branch is fixed to strDm, which matches what the check
			// above already requires.
			clsObj = null;	// 戻り値クラスの初期化
			// DMモード以外は取得不可
			if (uiModelType != 1)
			{
				return Return.retError;
			}
			if(odProfileData == null)
			{
				return Return.retError;
			}

			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfVRDNSXPath, strDm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRDragonDM(opXml);
			return Return.retSuccess;

		}
		/// <summary>
		/// ボイスレコグニション・DNS連携情報取得
		/// </summary>
		/// <param name="clsObj">ボイスレコグニション・DN連携情報クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRDragonTM(out CfgWfVRDragonTM clsObj)
		{
			// Mirror of the DM read: any model type other than 1 is accepted and strTm is
			// substituted. Both Dragon getters format strWfVRDNSXPath and differ only in the
			// branch they insert.
			clsObj = null;	// 戻り値クラスの初期化
			// DMモードでは取得不可
			if (uiModelType == 1)
			{
				return Return.retError;
			}
			if(odProfileData == null)
			{
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfVRDNSXPath,strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());
			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRDragonTM(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// ボイスレコグニション・適応型ルーティング定義ファイル類取得
		/// </summary>
		/// <param name="clsObj">Namespaceファイル定義クラス</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfVRAdaptationRoutingRule(out CfgWfVRAdaptationRoutingRule clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(WfVRAdaptationRoutingRuleListXPath);
			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfVRAdaptationRoutingRule(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// 受信の取得
		/// </summary>
		/// <param name="clsObj">受信情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfReceive(out CfgWfReceive clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			StringBuilder strXPath = new StringBuilder();
			strXPath.AppendFormat(strWfReceiveXPath,(uiModelType==1)?strDm:strTm);

			XmlNode opNode = odProfileData.getXmlNode(strXPath.ToString());

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			// The numeric model type is cast straight to ModuleType, so the constructor gets the
			// enum value whose underlying number equals uiModelType, whether or not a member with
			// that number is defined.
			clsObj = new CfgWfReceive(opXml, (ModuleType)uiModelType);
			return Return.retSuccess;
		}
		/// <summary>
		/// 通知の取得
		/// </summary>
		/// <param name="clsObj">通知情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfNotification(out CfgWfNotification clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strWfNotificationXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfNotification(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// 通知(オーサで通知)の取得
		/// </summary>
		/// <param name="clsObj">通知(オーサで通知)情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfNotificationAuthor(out CfgWfNotificationAuthor clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strWfNotificationAuthorXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfNotificationAuthor(opXml);
			return Return.retSuccess;
		}

		/// <summary>
		/// オーサ設定ルールの取得を取得する。
		/// </summary>
		/// <param name="clsObj">通知情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfAuthorRule(out CfgWfAuthorRule clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strWfAuthorRuleXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfAuthorRule(opXml);
			return Return.retSuccess;
		}


		/// <summary>
		/// 【トランスクリプション】設定の取得を行います。
		/// </summary>
		/// <param name="clsObj">通知情報</param>
		/// <returns>取得結果</returns>
		public Return GetCfgWfTransctiption(out CfgWfTransctiption clsObj)
		{
			//ノードが取得できるかを確認する
			if(odProfileData == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//Profileの取得
			XmlNode opNode = odProfileData.getXmlNode(strWfTransctiptionXPath);

			if(opNode == null)
			{
				clsObj = null;
				return Return.retError;
			}
			//クラスにセットする
			XmlDocument opXml = new XmlDocument();
			opXml.LoadXml(opNode.OuterXml);
			clsObj = new CfgWfTransctiption(opXml);
			return Return.retSuccess;
		}

        public Return GetCfgWfAutoCollection(out CfgWfAutoCollection clsObj)
        {
            // Forwards to the two-argument overload with the current uiModelType, so this form
            // always follows the model type set on this instance.
            return (GetCfgWfAutoCollection(out clsObj, this.uiModelType));
        }

		#endregion
	}
}
