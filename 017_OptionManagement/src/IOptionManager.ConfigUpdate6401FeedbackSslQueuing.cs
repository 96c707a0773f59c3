/*
 * Upgrades a user profile's XML (odProfile) by adding nodes that older profiles lack, taking
 * templates from the default configuration (odDefault) where one is needed. A missing feedback
 * node is copied whole from the defaults by CopyNode. Each email profile of the strDm and strTm
 * modules gains WebmailType, SelectedInbox and SMTP/POP SSL-mode elements where the parsed profile
 * reports them absent. Every folder's Actions node gains a copy of the default AdaptationQueuing
 * template, and FINISHED_JOBS folders also get group/fixed values and routing flags taken from the
 * profile. Nodes that already exist are left alone, and failures come back as Return.retError
 * rather than as exceptions.
 */
using System;
using System.Reflection;
using System.Text;
using System.Xml;

namespace OptionManagement
{
	//オプションマネージャークラス
	public partial class IOptionManager
	{
		#region 6.4.0.1 

		// 6.4.0.1でのProfileにはメール情報で存在しない項目を項目を追加する
		private Return UpdateConfigFile_6_4_0_1forProvideFeedback( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			// Any exception thrown while copying is logged and reported as retError.
			try
			{
				string targetNodePath = strMnProvideFeedbackXPath;
				// deep is true; CopyNode returns success without changes when the node is already
				// in the profile.
				return CopyNode( odProfile, odDefault, targetNodePath, true );
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message, ex );
				return Return.retError;
			}
		}


		/// <summary>
		/// 6.4.0.1 から 6.4.0.1_R1.0 へバージョンアップ時、メールプロファイルにウェモードタイプ、SSLモードを追加する為の処理
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns></returns>
		private Return UpdateConfigFile_6_4_0_1forEmailSSLMode( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			// The outer catch swallows any exception without logging it and returns retError.
			try
			{
				//ユーザーディレクトリとリモートメンテナンスの二回処理
				string[] moduleList = new string[] {strDm, strTm};

				foreach ( string module in moduleList )
				{
					StringBuilder xpath = new StringBuilder();
					xpath.AppendFormat( strMfEmailProfileListXPath, module );

					// A null list for either module ends the whole method with retError, even if
					// the first module has already been changed.
					XmlNodeList xmlEnabledList = odProfile.getXmlNodes( xpath.ToString() );

					if ( xmlEnabledList == null )
					{
						return Return.retError;
					}

					foreach ( XmlNode xnMailProfile in xmlEnabledList )
					{
						// The node is copied into a separate XmlDocument only so that
						// CfgMfEmailProfile can parse it; all edits below go to xnMailProfile in
						// odProfile.XML, so mfEmailProfile keeps the values from before those
						// edits.
						XmlDocument xdBuf = new XmlDocument();
						xdBuf.LoadXml( xnMailProfile.OuterXml );
						CfgMfEmailProfile mfEmailProfile = new CfgMfEmailProfile( xdBuf );
						// int.MaxValue is how the parsed profile reports a missing element here;
						// in that case WebmailType is added with "0".
						if ( mfEmailProfile.uiWebMailType == int.MaxValue )
						{
							// Elements are created by odProfile.XML because only nodes owned by
							// that document can be appended to xnMailProfile.
							XmlNode wrmNode = odProfile.XML.CreateElement( "WebmailType" );
							wrmNode.InnerText = "0";
							xnMailProfile.AppendChild( wrmNode );
						}

						// nullだった場合=>新規作成
						if ( mfEmailProfile.arrSelectedInbox == null )
						{
							//<SelectedInbox>を作成 
							XmlElement selectedInboxNode;
							// Builds an empty SelectedInbox with empty group and fixed attributes,
							// for profiles where the parser found none.
							selectedInboxNode = odProfile.XML.CreateElement( "SelectedInbox" );
							//<SelectedInbox group="" fixed=""></SelectedInbox>を作成
							XmlAttribute groupNode = odProfile.XML.CreateAttribute( GroupXName );		//group
							groupNode.InnerText = "";
							selectedInboxNode.SetAttributeNode( groupNode );
							XmlAttribute fixedNode = odProfile.XML.CreateAttribute( FixedXName );		//fixed
							fixedNode.InnerText = "";
							selectedInboxNode.SetAttributeNode( fixedNode );
							xnMailProfile.AppendChild( selectedInboxNode );
						}

						#region 6.4.0.1_R1.0新規追加後、SSLモード新規で存在しない場合の処理
						//SMTP

						if ( mfEmailProfile.clsDetail.uiPortSettingSMTPSSLMode == int.MaxValue )
						{
							// Port 25 or 587 gives "2" and any other port gives "1" (for example,
							// 465 gives "1"). The element is appended only for POP or IMAP
							// profiles that have Detail/PortSetting; otherwise the created node is
							// dropped.
							uint protocol = mfEmailProfile.uiProtocol;
							uint smtpPortNum = mfEmailProfile.clsDetail.uiPortSettingSMTPPort;
							var getmode = new Func<string>( () =>
							{
								switch ( smtpPortNum )
								{
									case 25:
									case 587:
										return "2";
									default:
										return "1";
								}
							});
							string wrmType = getmode();
							XmlNode sslModeNode = odProfile.XML.CreateElement( "SMTPSSLMode" );
							if ( protocol == (uint)Protocol.POP || protocol == (uint)Protocol.IMAP )
							{
								sslModeNode.InnerText = wrmType;
								var detailNode = GetChildNode( xnMailProfile, "Detail" );
								var portSetNode = GetChildNode( detailNode, "PortSetting" );
								if ( portSetNode != null )
								{
									portSetNode.AppendChild( sslModeNode );
								}
							}
						}

						//POP/IMAP
						if ( mfEmailProfile.clsDetail.uiPortSettingPOPSSLMode == int.MaxValue )
						{
							// Protocol 1 expects port 110, protocol 2 expects 143, and any other
							// protocol expects 0. A configured port equal to that value gives "2",
							// otherwise "1". For example, protocol 2 on port 993 gives "1".
							uint protocol = mfEmailProfile.uiProtocol;
							uint portNumber = 0;
							switch ( protocol )
							{
								case 1: portNumber = 110;
									break;
								case 2: portNumber = 143;
									break;
							}
							string wrmType = ( mfEmailProfile.clsDetail.uiPortSettingPOPPort == portNumber ) ? "2" : "1";
							XmlNode sslModeNode = odProfile.XML.CreateElement( "POPSSLMode" );
							if ( protocol == (uint)Protocol.POP || protocol == (uint)Protocol.IMAP )
							{
								sslModeNode.InnerText = wrmType;
								var detailNode = GetChildNode( xnMailProfile, "Detail" );
								var portSetNode = GetChildNode( detailNode, "PortSetting" );
								if ( portSetNode != null )
								{
									portSetNode.AppendChild( sslModeNode );
								}
							}

						}
						#endregion
					}
				}
			}
			catch ( Exception )
			{
				return Return.retError;
			}

			// Reached only after every profile of both modules has been processed without an
			// exception.
			return Return.retSuccess;
		}


		/// <summary>
		///  ユーザープロファイルにノードをコピーする
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <param name="targetNode"></param>
		/// <param name="deep"></param>
		/// <returns></returns>
		private static Return CopyNode( OdProfileData odProfile, OdDefaultData odDefault, string targetNodePath, bool deep )
		{
			//以下にノードが存在しているか
			if ( odProfile.getXmlNode( targetNodePath ) != null )
			{
				//コピー済
				return Return.retSuccess;
			}

			// 親ノードを取得
			string parentNodePath = targetNodePath.Substring( 0, targetNodePath.LastIndexOf( '/' ) );
			// The parent path is the target path with its last segment removed, e.g. "/A/B/C"
			// gives "/A/B". If the parent is not in the profile, the node cannot be placed, so
			// retError is returned.
			XmlNode parentNodeProfile = odProfile.getXmlNode( parentNodePath );
			if ( parentNodeProfile == null )
			{
				return Return.retError;
			}

			// デフォルトコンフィグから該当ノードを取得
			XmlNode defaultNode = odDefault.getXmlNode( targetNodePath );
			// ImportNode makes a copy owned by the profile document, including all descendants, so
			// that it can be appended there.
			XmlNode newNodeProfile = odProfile.XML.ImportNode( defaultNode, true );
			if ( newNodeProfile == null )
			{
				return Return.retError;
			}

			// ノードを付け足す
			parentNodeProfile.AppendChild( newNodeProfile );

			return Return.retSuccess;
		}

		#region 6.4.0.1_R1.0
		/// <summary>
		/// 6.4.0.1 から 6.4.0.1_R1.0 へバージョンアップするための処理を行う。
		/// </summary>
		/// <param name="odProfile"></param>
		/// <param name="odDefault"></param>
		/// <returns></returns>
		private Return UpdateConfigFile_6_4_0_1forFolderAdaptationQueuing( ref OdProfileData odProfile, OdDefaultData odDefault )
		{
			// Both documents are required. A null for either is logged, asserted and reported as
			// retError before any change is made.
			if ( odDefault == null || odProfile == null )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), "(odProfile == null) || (odDefault == null)" );
				Assert( MethodInfo.GetCurrentMethod(), "odDefault == null || odProfile == null" );
				return Return.retError;
			}

			try
			{
				foreach ( string requiredModule in new string[] {strDm, strTm} )
				{
					// If no folder list is found for a module, that module is skipped with a log
					// entry instead of failing the whole step.
					string requiredNode = string.Format( strFdFolderListXPath, requiredModule ); //ユーザーディレクトリのノードとりあえずを全部取得
					XmlNodeList nodeListFolder = odProfile.getXmlNodes( requiredNode );
					if ( nodeListFolder == null )
					{
						iDssLog_.Error( MethodInfo.GetCurrentMethod(), "nodeListFolder == null" );
						Assert( MethodInfo.GetCurrentMethod(), "nodeListFolder == null" );
						continue;
					}

					//テンプレートノードを取っておくため、Getできるところまでパスを飛ばしておきます。
					string targetPath = requiredNode + "/Actions/AdaptationQueuing";

					// The template comes from the default config at the same folder path plus
					// /Actions/AdaptationQueuing. Without it nothing can be added, so the method
					// stops with retError.
					XmlNode nodeAdaptationQueuing = odDefault.getXmlNode( targetPath ); //DefaultFolderCongigよりテンプレートノード取得

					if ( nodeAdaptationQueuing == null )
					{
						iDssLog_.Error( MethodInfo.GetCurrentMethod(), "nodeAdaptationQueuing == null" );
						Assert( MethodInfo.GetCurrentMethod(), "nodeAdaptationQueuing == null" );
						return Return.retError;
					}

					//AutoRounting、RoutingDestination
					bool isAdaptationRule = false;
					string groupValue = String.Empty;
					string fixedValue = String.Empty;
					// Only the strTm pass reads the group/fixed values and checks for an
					// adaptation rule. In the strDm pass they stay empty strings and false, and
					// are still applied to any FINISHED_JOBS folder there.
					if ( requiredModule.Equals( strTm ) )
					{
						// Adaptation Ruleが存在する場合は、オートルーティング有効、ルーティングの送信先はMy Filesで登録
						isAdaptationRule = this.ExistsAdaptationRuleAtR6( odProfile );

						// TMのAdaptationQueuingの要素のAttributeXのアトリビュートXのValueを適切な値に設定する
						XmlNode nodeGroup = odProfile.getXmlNode( WfVRGeneralAdaptationGroupXPath );
						// If either XPath finds no node, InnerText throws and the outer catch
						// returns retError.
						groupValue = nodeGroup.InnerText;
						XmlNode nodeFixed = odProfile.getXmlNode( WfVRGeneralAdaptationFixedXPath );
						fixedValue = nodeFixed.InnerText;
					}

					foreach ( XmlNode folderNode in nodeListFolder )
					{
						// Folders without an Actions child are logged and skipped.
						XmlNode nodeActions = GetChildNode( folderNode, FdFolderActionsName );
						if ( nodeActions == null )
						{
							iDssLog_.Error( MethodInfo.GetCurrentMethod(), "nodeActions == null" );
							Assert( MethodInfo.GetCurrentMethod(), "nodeActions == null" );
							continue;
						}

						// An AdaptationQueuing that already exists is kept as it is, so running
						// the upgrade twice adds nothing.
						if ( null != GetChildNode( nodeActions, FdFolderAdaptationQueuing ) )
						{
							iDssLog_.Info( MethodInfo.GetCurrentMethod(), "nodeAdaptationQueuing != null" );
							continue;
						}

						// Each folder gets its own imported copy, because one node instance can
						// have only one parent.
						XmlNode nodeImportedAdaptationQueuing = odProfile.XML.ImportNode( nodeAdaptationQueuing, true );
						if ( nodeImportedAdaptationQueuing == null )
						{
							iDssLog_.Error( MethodInfo.GetCurrentMethod(), "nodeImportedAdaptationQueuing == null" );
							Assert( MethodInfo.GetCurrentMethod(), "nodeImportedAdaptationQueuing == null" );
							return Return.retError;
						}

						int type;
						// An unparsable type falls back to OTHERS, so the folder gets the template
						// unchanged.
						if ( false == Int32.TryParse( folderNode.Attributes["type"].Value, out type ) )
						{
							iDssLog_.Error( MethodInfo.GetCurrentMethod(), "!int.TryParse(folderNode.Attributes[IOptionManager.FdFolderTypeName].Value, out type)" );
							Assert( MethodInfo.GetCurrentMethod(), "!int.TryParse(folderNode.Attributes[IOptionManager.FdFolderTypeName].Value, out type)" );
							type = ( int )FolderType.OTHERS;
						}

						// FINISHED_JOBS copies get the profile's group/fixed values. AutoRouting
						// becomes "1" and RoutingDestination "2" when a rule exists; otherwise
						// AutoRouting is "0" and the destination keeps its template value.
						if ( type == ( int )FolderType.FINISHED_JOBS )
						{
							nodeImportedAdaptationQueuing.Attributes[GroupXName].Value = groupValue;
							nodeImportedAdaptationQueuing.Attributes[FixedXName].Value = fixedValue;
							if ( true == isAdaptationRule )
							{
								GetChildNode( nodeImportedAdaptationQueuing, FdFolderAdaptationAutoRouting ).InnerText = "1";
								GetChildNode( nodeImportedAdaptationQueuing, FdFolderAdaptationRoutingDestination ).InnerText = "2";
							}
							else
							{
								GetChildNode( nodeImportedAdaptationQueuing, FdFolderAdaptationAutoRouting ).InnerText = "0";
							}
						}

						// A null result is only logged and asserted; processing continues with the
						// next folder.
						if ( nodeActions.AppendChild( nodeImportedAdaptationQueuing ) == null )
						{
							iDssLog_.Error( MethodInfo.GetCurrentMethod(), "nodeAppendedAdaptationQueuing is null. path={0}", targetPath );
							Assert( MethodInfo.GetCurrentMethod(), "nodeAppendedAdaptationQueuing is null. path={0}", targetPath );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message, ex );
				return Return.retError;
			}
			return Return.retSuccess;
		}

		/// <summary>
		/// Adaptation Ruleの値を得る
		/// </summary>
		/// <returns></returns>
		private XmlNodeList GetAdaptationRuleAtR6( OdProfileData odProfile )
		{
			try
			{
				// An absolute path that does not depend on the module; any exception is logged and
				// yields null.
				string path = "/Profile/TranscriptionInformation/Workflow/VoiceRecognition2/General/Adaptation/RuleList/Rule";
				return odProfile.getXmlNodes( path );
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message, ex );
				return null;
			}

		}

		/// <summary>
		/// Adaptation Ruleの値の存在を確認する
		/// </summary>
		/// <returns></returns>
		private bool ExistsAdaptationRuleAtR6( OdProfileData odProfile )
		{
			try
			{
				// True only when the rule list is non-null with at least one Rule node; null,
				// empty or an exception all give false.
				XmlNodeList ruleNode = this.GetAdaptationRuleAtR6( odProfile );
				if ( ruleNode != null && ruleNode.Count > 0 )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch ( Exception ex )
			{
				iDssLog_.Error( MethodInfo.GetCurrentMethod(), ex.Message, ex );
				return false;
			}

		}
		#endregion
		#endregion
	}
}
