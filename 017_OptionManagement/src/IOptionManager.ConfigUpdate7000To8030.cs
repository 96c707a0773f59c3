using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using SOLLATRA.Mail;

namespace OptionManagement
{
	public partial class IOptionManager
	{
		/// <summary>
		/// 7.0.0.0 から 8.1.0.0 へバージョンアップするための処理を行う。
		/// アウトルックからアウトルックへのバージョンアップのみ行う。
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns>処理結果</returns>
		protected Return UpdateConfigFile_7_0_0_0forOutlookRoutingRule( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			// Only the strTm module's email profiles are examined in this step.
			StringBuilder xpath = new StringBuilder();
			xpath.AppendFormat( strMfEmailProfileListXPath, strTm );
			try
			{
				// A null profile list is the only case that returns retError. Every later failure
				// is logged and the method still returns success.
				XmlNodeList xmlEnabledList = odProfile.getXmlNodes( xpath.ToString() );
				if ( xmlEnabledList == null )
				{
					return Return.retError;
				}
				CfgMfEmailProfile mfProfile = null;
				foreach ( XmlNode xnMailProfile in xmlEnabledList )
				{
					XmlDocument xdBuf = new XmlDocument();
					xdBuf.LoadXml( xnMailProfile.OuterXml );
					CfgMfEmailProfile mfEmailProfile = new CfgMfEmailProfile( xdBuf );
					if ( mfEmailProfile.uiProtocol != Convert.ToUInt32( Protocol.EXCHANGE_WEB_SERVICE ) )continue;
					mfProfile = mfEmailProfile;
					break;
				}
				// Nothing changes unless such a profile exists and is marked as the default
				// (uiProfileDefault == 1).
				if ( mfProfile==null || mfProfile.uiProfileDefault != 1 ) return Return.retSuccess;

				//ここまでくればOutlook→Outlookの処理確定
				XmlNodeList nodeList = odProfile.getXmlNodes( XPATH_WF_ROUTING_RULE );
				List<XmlNode> nodeRecipientList = new List<XmlNode>();
				//xmlから受信者を取得
				foreach ( XmlNode node in nodeList )
				{
					try
					{
						foreach ( XmlNode nodeChild in node.ChildNodes )
						{
							if ( string.Compare( nodeChild.Name, "Sender" ) == 0 || string.Compare( nodeChild.Name, STR_LTD_NAME_EMAIL ) == 0 )
							{
								string smtpAddr = nodeChild.Attributes[STR_LTD_NAME_INFO_EMAIL_ADDR]?.Value;
								if ( string.IsNullOrEmpty( smtpAddr ) == false )
								{
									var result = Regex.IsMatch( smtpAddr, @"^[A-Z0-9._%+-]+@[A-Z0-9.-]+.[A-Z]{2,4}$", RegexOptions.IgnoreCase );
									if ( result == false )
									{
										nodeRecipientList.Add( nodeChild );
									}
								}
							}
						}
					}
					catch ( Exception ex )
					{
						// An exception in one rule is logged and the remaining rules are still
						// scanned.
						iDssLog_.Error( MethodBase.GetCurrentMethod(), ex.Message, ex );
					}
				}

				//ダイアログからsmtpに変換して保存
				if ( nodeRecipientList.Count > 0 )
				{
					try
					{
						// One connection is opened, with the chosen profile's name as hostName,
						// and used for every queued node; each address is replaced by the SMTP
						// address looked up from the node's name attribute.
						MailConnect pFuncMailConnect = new MailConnect();
						pFuncMailConnect.hostName = mfProfile.strProfileName;
						IDSSMailShowAddressDlg pFuncDss = ShowAddressDlg.Create( EnumMailType.MAIL_TYPE_EWS );
						pFuncDss.Connect( EnumMailType.MAIL_TYPE_EWS, pFuncMailConnect );
						foreach ( XmlNode node in nodeRecipientList )
						{
							// When the name attribute is missing, displayName is null and is
							// passed to GetSmtpAddress as null.
							string displayName = node.Attributes["name"]?.Value;
							node.Attributes[STR_LTD_NAME_INFO_EMAIL_ADDR].Value = pFuncDss.GetSmtpAddress( displayName );
							iDssLog_.Info( MethodBase.GetCurrentMethod(), displayName + "->" + node.Attributes[STR_LTD_NAME_INFO_EMAIL_ADDR].Value );
						}
						pFuncDss.Disconnect();
					}
					catch ( Exception ex )
					{
						iDssLog_.Error( MethodBase.GetCurrentMethod(), ex.Message, ex );
					}
				}
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodBase.GetCurrentMethod(), ex.Message, ex );
			}
			// Success is returned even when the conversion itself failed and was only logged.
			return Return.retSuccess;
		}



		/// <summary>
		/// 7.0.0.0 から 7.0.0.1 へバージョンアップするための処理を行う。
		/// </summary>
		/// <param name="profileVersion">更新先バージョン</param>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns>処理結果</returns>
		protected Return UpdateConfigFile_7_0_0_1( ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			// Runs four sub-steps in order: clear fixed/group, add device nodes, delete device
			// nodes, remove ProvideFeedback. All of them run even after one fails.
			var log = MethodInfo.GetCurrentMethod();
			iDssLog_.Info( log, "IN" );
			bool isSuccess = true;

			if ( Return.retSuccess != UpdateConfigFile_7_0_0_1forFixed( ref odProfile, odDefault ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_7_0_0_1forFixed != Return.retSuccess" );
				isSuccess = false;
			}

			if ( Return.retSuccess != UpdateConfigFile_7_0_0_1forAddDeviceNode( ref odProfile, odDefault ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_7_0_0_1forNewDeviceNode != Return.retSuccess" );
				isSuccess = false;
			}

			if ( Return.retSuccess != UpdateConfigFile_7_0_0_1forDeleteDeviceNode( ref odProfile, odDefault ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_7_0_0_1forDeleteDeviceNode != Return.retSuccess" );
				isSuccess = false;
			}

			if ( Return.retSuccess != UpdateConfigFile_7_0_0_1_DeleteProvideFeedback( ref odProfile, odDefault ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_7_0_0_1_DeleteProvideFeedback != Return.retSuccess" );
				isSuccess = false;
			}

			if ( true == isSuccess )
			{
				profileVersion = "8.0.0.0";

				SetProfileVersion( profileVersion, ref odProfile );

				iDssLog_.Info( log, "version update = [{0}]", profileVersion );

				return Return.retSuccess;
			}
			else
			{
				return Return.retError;
			}
		}

		/// <summary>
		///  fixedXの値を解除する
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns></returns>
		private Return UpdateConfigFile_7_0_0_1forFixed( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			bool isError = false;
			try
			{
				// Starts from the root so that fixed/group attributes are cleared on every
				// descendant of /Profile.
				string targetNodePath = "/Profile"; //ここは/から探す
				XmlNode node = odProfile.getXmlNode( targetNodePath );

				// If /Profile is missing, the resulting exception is swallowed, isError stays
				// false and the method returns retSuccess.
				isError = AttributesUnLock( node.ChildNodes );
			}
			catch ( Exception )
			{
			}

			if ( true == isError )
			{
				return Return.retError;
			}

			return Return.retSuccess;
		}

		#region 8.0.0.0
		/// <summary>
		/// 7.0.0.1 から 8.0.0.0 へバージョンアップするための処理を行う。
		/// </summary>
		/// <param name="profileVersion">更新先バージョン</param>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns>処理結果</returns>
		protected Return UpdateConfigFile_8_0_0_0( ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			// Unlike the other version steps, the sub-steps here use the uiModelType field instead
			// of odDefault.
			var log = MethodInfo.GetCurrentMethod();
			iDssLog_.Info( log, "IN" );
			bool isSuccess = true;

			if ( Return.retSuccess != UpdateConfigFile_8_0_0_0forOAuth( ref odProfile, uiModelType ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_8_0_0_0forOAuth != Return.retSuccess" );
				isSuccess = false;
			}
			if ( Return.retSuccess != UpdateConfigFile_8_0_0_0forServerInformation( ref odProfile, uiModelType ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_8_0_0_0forServerInformation != Return.retSuccess" );
				isSuccess = false;
			}
			if ( true == isSuccess )
			{
				// The version advances to ProfileVersion_8_0_3_0 only when both sub-steps
				// succeeded.
				profileVersion = ProfileVersion_8_0_3_0;

				SetProfileVersion( profileVersion, ref odProfile );

				iDssLog_.Info( log, "version update = [{0}]", profileVersion );

				return Return.retSuccess;
			}
			else
			{
				return Return.retError;
			}
		}


		/// <summary>
		/// メールプロファイルにOAutu項目を追加する
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="uiModelType"></param>
		/// <returns></returns>
		protected Return UpdateConfigFile_8_0_0_0forOAuth( ref OdProfileData odProfile, uint uiModelType )
		{
			bool isError = false;
			try
			{
				// uiModelType 1 selects strDm and any other value selects strTm; only that one
				// module is updated.
				string module = ( uiModelType == 1 ) ? strDm : strTm;
				string xpathMailProfile = string.Format( strMfEmailProfileOAuthXPath, module );
				XmlNodeList nodeList = odProfile.getXmlNodes( xpathMailProfile );
				// No matching profiles is not an error; there is nothing to add.
				if ( nodeList == null || nodeList.Count == 0 )
				{
					return Return.retSuccess;
				}
				foreach ( XmlNode mfProfileNode in nodeList )
				{
					// Only direct children named OAuth count, so one nested deeper would not stop
					// the addition.
					var nodeOld = from dev in mfProfileNode.ChildNodes.Cast<XmlNode>()
								  where dev.Name == "OAuth"
								  select dev;
					if ( nodeOld.ToList().Count == 0 )
					{
						// When OAuth is absent it is added with "0". The element is created
						// through OwnerDocument so that it belongs to the same document as the
						// profile node.
						XmlElement mfProfileNodeAdd = mfProfileNode.OwnerDocument.CreateElement( "OAuth" );
						mfProfileNodeAdd.InnerText = "0";
						mfProfileNode.AppendChild( mfProfileNodeAdd );
					}
				}
			}
			catch ( Exception )
			{
				isError = true;
			}


			if ( true == isError )
			{
				return Return.retError;
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// Webmailタイプがoutlookの場合、サーバへの接続先名称をデバイスのバージョンアップ前と同様にする処理
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="uiModelType"></param>
		/// <returns></returns>
		protected Return UpdateConfigFile_8_0_0_0forServerInformation( ref OdProfileData odProfile, uint uiModelType )
		{
			try
			{
				string module = ( uiModelType == 1 ) ? strDm : strTm;
				// Works in two passes over the same list. The first records the positions of
				// profiles that have a WebmailType child equal to "2". The second rewrites host
				// names in those profiles' ServerInformation children. For example, WebmailType
				// values ["1","2","0"] give indexes [1].
				List<int> outlookProfileIndexes = new List<int>();
				int profileIndex = -1;

				string xpathMailProfile = string.Format( strMfEmailProfileListXPath, module );
				XmlNodeList nodeList = odProfile.getXmlNodes( xpathMailProfile );
				if ( nodeList == null || nodeList.Count == 0 )
				{
					return Return.retSuccess;
				}
				foreach ( XmlNode mfProfileNode in nodeList )
				{
					profileIndex++;
					foreach ( XmlNode node in mfProfileNode.ChildNodes )
					{
						if ( node.Name == "WebmailType" && node.InnerText == "2" )
						{
							outlookProfileIndexes.Add( profileIndex );
						}
					}
				}
				foreach ( int i in outlookProfileIndexes )
				{
					foreach ( XmlNode node in nodeList[i].ChildNodes )
					{
						if ( node.Name == "ServerInformation" )
						{
							foreach ( XmlNode child in node.ChildNodes )
							{
								// Only exact matches of the two old host strings are replaced; any
								// other value, and any nested child, is left untouched.
								switch ( child.InnerText )
								{
									case "imap-mail.outlook.com":
										child.InnerText = "outlook.office365.com";
										break;
									case "smtp-mail.outlook.com":
										child.InnerText = "smtp.office365.com";
										break;
								}
							}
						}
					}
				}
				return Return.retSuccess;
			}
			catch ( Exception )
			{
				// Any exception gives retError, and host names already rewritten stay changed.
				return Return.retError;
			}
		}
		#endregion

		#region 8.0.3.0
		/// <summary>
		/// 8.0.0.0 から 8.0.3.0 へバージョンアップするための処理を行う。
		/// </summary>
		/// <param name="profileVersion">更新先バージョン</param>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns>処理結果</returns>
		protected Return UpdateConfigFile_8_0_3_0( ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			var log = MethodInfo.GetCurrentMethod();
			iDssLog_.Info( log, "IN" );
			bool isSuccess = true;
			// The only sub-step appends the DS9600 device node. The version then moves to
			// ProfileVersion_8_1_0_0.
			if ( Return.retSuccess != UpdateConfigFile_8_0_3_0forAddDeviceNode( ref odProfile, odDefault ) )
			{
				iDssLog_.Error( log, "UpdateConfigFile_8_0_3_0forNewDeviceNode != Return.retSuccess" );
				isSuccess = false;
			}
			if ( true == isSuccess )
			{
				profileVersion = ProfileVersion_8_1_0_0;

				SetProfileVersion( profileVersion, ref odProfile );

				iDssLog_.Info( log, "version update = [{0}]", profileVersion );

				return Return.retSuccess;
			}
			else
			{
				return Return.retError;
			}
		}
		#endregion


		#region 7.0.0.1 to 8.0.0.0基本機能独自処理

		/// <summary>
		/// ノード「AttributesUnLock」
		/// 子階層の「group」と「fixed」を自身も含め、すべてのオプション項目を解除状態にする。
		/// </summary>
		/// <param name="nodeList"></param>
		/// <returns></returns>
		private bool AttributesUnLock( XmlNodeList nodeList )
		{
			bool isError = false;
			try
			{
				// Depth-first recursion: a node's children are cleared before its own attributes.
				// Nodes whose Attributes is null, such as text nodes, are skipped by the null
				// check. The method returns false on both the normal path and the exception path.
				foreach ( XmlNode node in nodeList )
				{
					if ( node.ChildNodes.Count > 0 )
					{
						AttributesUnLock( node.ChildNodes );
					}
					if ( node.Attributes != null )
					{
						if ( node.Attributes[FixedXName] != null )
						{
							// Setting the value to "" keeps the attribute but removes its group or
							// lock setting.
							node.Attributes[FixedXName].Value = ""; // xml側の解除処理
						}

						if ( node.Attributes[GroupXName] != null )
						{
							node.Attributes[GroupXName].Value = ""; // xml側の解除処理
						}
					}
				}
			}
			catch ( Exception )
			{
				isError = false;
			}
			return isError;
		}
		#endregion

		#region 8.0.3.0独自処理
		/// <summary>
		/// 機種追加（Device Node）処理
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns></returns>
		private Return UpdateConfigFile_8_0_3_0forAddDeviceNode( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			var log = MethodInfo.GetCurrentMethod();
			bool isError = false;
			// Only an explicit retError from AppendNodeForDevice counts as a failure.
			if ( Return.retError == this.AppendNodeForDevice( DS9600, ref odProfile, odDefault ) )
			{
				isError = true;
			}

			if ( true == isError )
			{
				return Return.retError;
			}

			return Return.retSuccess;
		}
		#endregion

		#region 7.0.0.0 to 7.0.0.1基本機能独自処理

		/// <summary>
		/// 機種追加（Device Node）処理
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns></returns>
		private Return UpdateConfigFile_7_0_0_1forAddDeviceNode( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			var log = MethodInfo.GetCurrentMethod();
			bool isError = false;

			// Each of the four models is attempted even if an earlier one failed; any failure
			// makes the whole step return retError.
			if ( Return.retError == this.AppendNodeForDevice( DS2700, ref odProfile, odDefault ) )
			{
				isError = true;
			}
			if ( Return.retError == this.AppendNodeForDevice( DS9100, ref odProfile, odDefault ) )
			{
				isError = true;
			}
			if ( Return.retError == this.AppendNodeForDevice( "RM-4110N", ref odProfile, odDefault ) )  //4010Type機for R7.00
			{
				isError = true;
			}
			if ( Return.retError == this.AppendNodeForDevice( "RM-4010N", ref odProfile, odDefault ) )  //4010Type機for R7.00
			{
				isError = true;
			}

			if ( true == isError )
			{
				return Return.retError;
			}

			return Return.retSuccess;
		}

		/// <summary>
		/// 7.0.0.0 から 7.0.0.1 へバージョンアップするための処理（ProvideFeedback削除処理）を行う。
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns>処理結果</returns>
		private Return UpdateConfigFile_7_0_0_1_DeleteProvideFeedback( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			string basePath = "/Profile/IdInformation/Management";
			try
			{
				// Removes ProvideFeedback under Management. If either node is missing, the
				// resulting exception is swallowed, so this sub-step always reports success and
				// never blocks the version update.
				XmlNode nodeBase = odProfile.getXmlNode( basePath );
				XmlNode nodeProvide = nodeBase.SelectSingleNode( strMnProvideFeedback );
				nodeBase.RemoveChild( nodeProvide );
			}
			catch ( Exception )
			{
			}
			return Return.retSuccess;
		}

		/// <summary>
		/// 機種削除（Device Node）処理
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns></returns>
		private Return UpdateConfigFile_7_0_0_1forDeleteDeviceNode( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			#region 機種DS-2800 の処理
			// Removes the nodes of twelve models one after another. The results of
			// RemoveNodeForDevice are not checked, so the method always returns retSuccess.
			string modelName = "DS-2800";
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-2400 の処理
			modelName = "DS-2400";
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-2500 の処理
			modelName = "DS-2500";
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-3400 の処理
			modelName = DS3400;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-5000 の処理
			modelName = DS5000;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-7000 の処理
			modelName = DS7000;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-3500 の処理
			modelName = DS3500;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DS-5500 の処理
			modelName = DS5500;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DR-2300 の処理
			modelName = DR2300;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DR-2200 の処理
			modelName = DR2200;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DR-2100 の処理
			modelName = "DR-2100";
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			#region 機種DR-1200 の処理
			modelName = DR1200;
			this.RemoveNodeForDevice( modelName, ref odProfile );
			#endregion

			return Return.retSuccess;
		}
		#endregion

		#region Safety Release

		/// <summary>
		/// 1.  ノードに対し１度に対象フォルダ名が複数個存在する可能性がある為、リスト形式で渡す。
		/// 2.  タイプ番号を一律に比較すると誤差が出るためtargetModuleも引き渡す仕様へ変更(type=130(録音ボックス)、110(インボックス)の条件判定された場合。)。
		/// </summary>
		/// <param name="folderNode">currentNode</param>
		/// <param name="folderTypes"></param>
		/// <param name="module"></param>
		/// <param name="isTakeOver">返却される判定値</param>
		/// <param name="isInboxType"></param>
		/// <returns></returns>
		private bool GetNeedsTakeOver( ref OdProfileData odProfile, XmlNode folderNode, FolderType[] folderTypes, string module, out bool isTakeOver, out bool isInboxType )
		{
			//引数判定
			isTakeOver = false;
			// Both outputs are reset first so that they have defined values on every return path.
			isInboxType = false;

			//folderNodeのフォルダータイプを抜き出します。
			int type;
			// An unparsable type returns false with both outputs false, so the caller must check
			// the return value before reading them.
			if ( false == Int32.TryParse( folderNode.Attributes["type"].Value, out type ) )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), "!int.TryParse(folderNode.Attributes[IOptionManager.FdFolderTypeName].Value, out type)" );
				Assert( MethodInfo.GetCurrentMethod(), "!int.TryParse(folderNode.Attributes[IOptionManager.FdFolderTypeName].Value, out type)" );
				return false;
			}

			//全てのタイプ番号を判定し、自動でteke overできるかを先に判定。
			foreach ( FolderType folderTypeAll in folderTypes )
			{
				// A match with any listed type sets isTakeOver. isInboxType is set only when the
				// match is TM_Inbox. The first match ends the loop.
				if ( type == Convert.ToInt32( folderTypeAll ) )
				{
					isTakeOver = true;
					if ( folderTypeAll != FolderType.TM_Inbox )
					{
						break;
					}
					isInboxType = true;
					break;
				}
			}

			//ユーザーディレクトリの判定。
			//配下の親判定。
			if ( isTakeOver == false && 1000 <= type )
			{
				// Types of 1000 and above that no listed type matched are taken over. In the strTm
				// module the parent chain is then walked upward: a parent code of "0" stops with
				// isInboxType false, and "110" stops with it true. For example, folder 1005 with
				// parent 1002, whose parent is 110, ends as an inbox type.
				isTakeOver = true;
				if ( module.Equals( strTm ) )
				{
					//受信箱と受信票格納の判定用にString変数を用意。
					string inboxString = "0";
					string receiveStampString = "110";

					//フォルダ木を上方になめていく際の親判定。
					XmlNode parentNode = folderNode;
					string parentCode;
					string parentPath;
					while ( true )
					{
						parentCode = parentNode.Attributes[FdFolderParentName].Value;
						if ( parentCode.Equals( inboxString ) )
						{
							break;
						}
						if ( parentCode.Equals( receiveStampString ) )
						{
							isInboxType = true;
							break;
						}
						parentPath = string.Format( strFdFolderXPath, module, parentCode );
						// Each step looks up the parent folder by its code in the same module; a
						// missing parent logs an error and returns false.
						parentNode = odProfile.getXmlNode( parentPath );
						if ( parentNode == null )
						{
                            iDssLog_.Error( MethodInfo.GetCurrentMethod(), "parentNode == null. parentNodePath=[{0}]", parentPath );
							return false;
						}
					}
				}
			}

			// True means the evaluation finished; whether the folder is taken over is carried in
			// isTakeOver.
			return true;
		}

		/// <summary>
		/// ProfileManagerのXPath情報を元に、システムフォルダーにAddToRecognitionQueueを効かせるか、一律適用するため、フォルダによる判定を設けない
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="addToRecognitionPath"></param>
		/// <param name="module"></param>
		/// <returns></returns>
		private string GetAddToRecognitionQueueValue( ref OdProfileData odProfile, string addToRecognitionPath, string module )
		{
			try
			{
				// The path is the module-formatted queuing base with the given suffix appended.
				// Like the two getters below, an exception is logged and yields null instead of
				// being thrown.
				string path = string.Format( strWfVRBGQueuingXPath, module ) + addToRecognitionPath;
				return this.GetNodeValue( ref odProfile, path );
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message , ex );
				return null;
			}
		}

		/// <summary>
		/// EnabledVoiceRecognition
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="module"></param>
		/// <returns></returns>
		private string GetEnabledVoiceRecognitionValue( ref OdProfileData odProfile, string module )
		{
			try
			{
				// Reads the module's EnableVoiceRecognition setting through GetNodeValue.
				string path = string.Format( WfVRGeneralEnableVoiceRecognitionXPath, module );
				return this.GetNodeValue( ref odProfile, path );
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message, ex );
				return null;
			}
		}

		/// <summary>
		/// DoAdaptation
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="module"></param>
		/// <returns></returns>
		private string GetDoAdaptationValue( ref OdProfileData odProfile, string module )
		{
			try
			{
				// Reads the module's DoAdaptation setting through GetNodeValue.
				string path = string.Format( WfVRGeneralDoAdaptationXPath, module );
				return this.GetNodeValue( ref odProfile, path );
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message, ex );
				return null;
			}
		}

		/// <summary>
		/// SRフォルダーのEnabledノードを設定する
		/// </summary>
		/// <param name="appendNode"></param>
		/// <param name="enabledVoiceRecognitionValue"></param>
		/// <param name="doAdaptationValue"></param>
		/// <returns></returns>
		private bool SetSRFolderEnabled( XmlNode appendNode, string enabledVoiceRecognitionValue, string doAdaptationValue, FolderType folderType )
		{
			// An Attributes child with an Enabled child is required; without it the method returns
			// false and changes nothing.
			XmlNode attributesNode = this.GetChildNode( appendNode, FdFolderAttributesName );
			if ( attributesNode == null )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), "attributesNode == null" );
				return false;
			}
			XmlNode enabledNode = this.GetChildNode( attributesNode, "Enabled" );
			if ( enabledNode == null )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), "enabledNode == null" );
				return false;
			}

			// "1"/"1" gives "1" and "0"/"0" gives "0". Recognition "1" with adaptation "0" gives
			// "0" only for adaptation waiting lists, otherwise "1". Recognition "0" with
			// adaptation "1" gives "1" only for TM_SpeechRecognition. Any other pair, such as null
			// or "2", leaves Enabled unchanged and still returns true.
			if ( enabledVoiceRecognitionValue == "1" && doAdaptationValue == "1" )
			{
				enabledNode.InnerText = "1";
			}
			else if ( enabledVoiceRecognitionValue == "0" && doAdaptationValue == "0" )
			{
				enabledNode.InnerText = "0";
			}
			else if ( enabledVoiceRecognitionValue == "1" && doAdaptationValue == "0" )
			{
				//Adaptation Waiting Listのときのみ0
				if ( folderType == FolderType.DM_AdaptationWaitingList || folderType == FolderType.TM_AdaptationWaitingList )
				{
					enabledNode.InnerText = "0";
				}
				else
				{
					enabledNode.InnerText = "1";
				}
			}
			else if ( enabledVoiceRecognitionValue == "0" && doAdaptationValue == "1" )
			{
				//TM drop folderの時のみ1。
				if ( folderType == FolderType.TM_SpeechRecognition )
				{
					enabledNode.InnerText = "1";
				}
				else
				{
					enabledNode.InnerText = "0";
				}
			}

			return true;
		}

		/// <summary>
		///  Mapを作成する
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="mapNode">作成するMapのノード</param>
		/// <returns></returns>
		private bool SetActiveProfileToMap( ref OdProfileData odProfile, XmlNode mapNode )
		{
			// The strDm module's active profile is used whatever module the map belongs to.
			string xpathDNSActive = string.Format( WfVRDNSActiveProfileUseNameXPath, strDm );

			//ActiveProfileの「Use-Name」をMapのDgnProfileへ設定
			string useName = GetNodeValue( ref odProfile, xpathDNSActive );

			//Use-Nameが空の時は以下の処理をしない。
			if ( string.IsNullOrEmpty( useName ) )
			{
				// An empty Use-Name means there is no active profile to map, so the map is left as
				// it is and the call counts as success.
				return true;
			}

			string xpathAuthorID = string.Format( WfVRDNSActiveProfileAuthorIDXPath, strDm );
			string authorID = GetNodeValue( ref odProfile, xpathAuthorID );
			string xpathVocabulary = string.Format( WfVRDNSActiveProfileVocabularyXPath, strDm );
			string vocabulary = GetNodeValue( ref odProfile, xpathVocabulary );
			string xpathDictionarySourceRecognition = string.Format( WfVRDNSActiveProfileRTDicSourceXPath, strDm );
			// The real-time dictionary source fills the RT attribute below.
			string dictionarySourceRecognition = GetNodeValue( ref odProfile, xpathDictionarySourceRecognition );
			string xpathDictionarySourceBG = string.Format( WfVRDNSActiveProfileBGDicSourceXPath, strDm );
			string dictionarySourceBG = GetNodeValue( ref odProfile, xpathDictionarySourceBG );
			string xpathFixed = string.Format( WfVRDNSActiveProfileFixedXPath, strDm );
			string fixedX = GetNodeValue( ref odProfile, xpathFixed );
			string xpathGroup = string.Format( WfVRDNSActiveProfileGroupXPath, strDm );
			string groupX = GetNodeValue( ref odProfile, xpathGroup );

			//Fixedを設定
			if ( false == SetAttributeValue( mapNode, FixedXName, fixedX ) )
			{
				// Every later failure returns false without undoing earlier steps, so attributes
				// or a Map-Rule added before the failure stay in the document.
				return false;
			}

			//Groupを設定
			if ( false == SetAttributeValue( mapNode, GroupXName, groupX ) )
			{
				return false;
			}

			//MappingListのノード
			XmlNode mappingListNode = GetChildNode( mapNode, WfVRDNSMapMappingListXName );
			if ( mappingListNode == null )
			{
				return false;
			}

			//Map-Ruleノードを追加
			XmlNode mappingRuleNode = AppendElement( ref odProfile, mappingListNode, WfVRDNSMapRuleXName );
			if ( mappingRuleNode == null )
			{
				return false;
			}

			//Map-Ruleに属性付加	-----ここから-----
			//Mapping属性
			XmlAttribute attributeZalmeroProfile = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleZalmeroProfileXName, false );
			if ( attributeZalmeroProfile == null )
			{
				return false;
			}
			// The active profile's Use-Name becomes the rule's ZalmeroProfile attribute; AuthorID
			// and Vocabulary follow from their own nodes.
			attributeZalmeroProfile.Value = useName;

			XmlAttribute attributeAuthorID = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleAuthorIDXName, false );
			if ( attributeAuthorID == null )
			{
				return false;
			}
			attributeAuthorID.Value = authorID;
			XmlAttribute attributeVocabulary = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleVocabularyXName, false );
			if ( attributeVocabulary == null )
			{
				return false;
			}
			attributeVocabulary.Value = vocabulary;

			//BG属性
			XmlAttribute attributeDictionarySourceBG = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleDicSourceBGXName, false );
			if ( attributeDictionarySourceBG == null )
			{
				return false;
			}
			attributeDictionarySourceBG.Value = dictionarySourceBG;
			// The BG and RT Str attributes are appended but no value is assigned to them here.
			XmlAttribute attributeDictionarySourceBGStr = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleDicSourceBGStrXName, false );
			if ( attributeDictionarySourceBGStr == null )
			{
				return false;
			}

			//RecognitionType属性
			XmlAttribute attributeDictionarySourceRecognition = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleDicSourceRTXName, false );
			if ( attributeDictionarySourceRecognition == null )
			{
				return false;
			}
			attributeDictionarySourceRecognition.Value = dictionarySourceRecognition;
			XmlAttribute attributeDictionarySourceRecognitionStr = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleDicSourceRTStrXName, false );
			if ( attributeDictionarySourceRecognitionStr == null )
			{
				return false;
			}

			//Default属性
			XmlAttribute attributeDefault = AppendAttribute( ref odProfile, mappingRuleNode, WfVRDNSMapRuleDefaultXName, false );
			if ( attributeDefault == null )
			{
				return false;
			}
			// Marks the appended rule as the default mapping.
			attributeDefault.Value = "1";
			// Map-Ruleに属性付加	-----ここまで-----

			return true;
		}
		#endregion
	}
}
