/*
 * Writes option settings back into the profile XML held in odProfileData. Each Set method first
 * checks that a profile is loaded. It then builds a fresh element in that same document, copies
 * the inner XML of the caller's settings object into it, and swaps it in for the node at a
 * category XPath. Most XPaths are formatted with strDm when uiModelType is 1 and with strTm
 * otherwise; some use fixed paths and some add an id, a name or a model. Passwords are encrypted
 * into the new element before it is stored. Folder settings also copy name and path onto a
 * counterpart folder in another information section. Most failures end the call at once with
 * retError.
 */
using OptionXML;
using System.Collections;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// データベース共通オプション設定I/F
    /// </summary>
    public partial class IOptionManager
    {
        #region オプション設定書き込みメソッド
        //-------------------------------------------------------------------
        /// <summary>
        /// フォルダ設定を設定
        /// </summary>
        /// <param name="arrFolders">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgFdFolders(ArrayList arrFolders)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            ArrayList arrCustomList = null;

            // The custom folder list is read once, before the loop, and the call's own result is
            // not checked. Every folder in arrFolders is later matched against this same list
            // whenever its parent type has to be found.
            this.GetCfgFdCustomFolderList(out arrCustomList);

            // Folders are written one at a time. A retError part way through leaves the folders
            // handled in earlier passes already changed in odProfileData. Every entry must be a
            // CfgFdFolder, because the foreach casts each ArrayList item to that type.
            foreach (CfgFdFolder clsObj in arrFolders)
            {
                // ApplyMail and ApplyFTP run before clsObj.XML is read below, so whatever they
                // bring into the object is part of the XML that gets copied.
                clsObj.ApplyMail();
                clsObj.ApplyFTP();

                // The element is created by the profile document itself because XmlDocument only
                // accepts nodes it owns in ReplaceChild and AppendChild. Parent and type must be
                // set as attributes here, since only the inner XML of the caller's node is copied
                // and its own attributes are lost.
                XmlElement elemSetting = odProfileData.XML.CreateElement("Folder");
                elemSetting.SetAttribute(IOptionManager.FdFolderParentName, clsObj.uiParent.ToString());
                elemSetting.SetAttribute("type", clsObj.uiType.ToString());
                // Setting InnerXml parses the string into new nodes. Later edits, such as the
                // password written below, therefore change only elemSetting and never the caller's
                // XML.
                elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;
                // A null or empty password leaves whatever the copied XML already holds at the
                // password node. A non-empty one is encrypted and written over that node's text.
                if (!string.IsNullOrEmpty(clsObj.strPassword))
                {
                    Cryptogram cryptogram = new Cryptogram();
                    string encdata;
                    // If encryption fails, the whole batch returns retError, with the folders from
                    // earlier passes already written.
                    if (!cryptogram.ExecEncrypt(clsObj.strPassword, out encdata))
                    {
                        return Return.retError;
                    }
                    // The password node must exist in the copied XML. If the settings XML lacks
                    // it, the call fails even though encryption succeeded.
                    XmlNode passwordNode = elemSetting.SelectSingleNode(cstrFolderPasswordXPath);
                    if (passwordNode == null)
                    {
                        return Return.retError;
                    }
                    passwordNode.InnerText = encdata;
                }
                // Two placement rules follow. Types of 1000 and above are located among the folder
                // list by their Path, while lower types have a fixed slot addressed by type
                // number.
                StringBuilder sbXPath = new StringBuilder();
                if (clsObj.uiType >= 1000u)
                {
                    // The list XPath gets strDm when uiModelType is 1 and strTm for every other
                    // value, including 2.
                    sbXPath.AppendFormat(IOptionManager.strFdFolderListXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);
                    XmlNodeList nodeList = odProfileData.getXmlNodes(sbXPath.ToString());
                    if (nodeList != null)
                    {
                        XmlNode targetNode = null;
                        // The first node whose attributes child has a Path equal to a non-empty
                        // clsObj.strPath wins; nodes lacking the attributes child or its Path are
                        // skipped. For example, with strPath "X" and stored Paths "" then "X", the
                        // second node is chosen.
                        foreach (XmlNode node in nodeList)
                        {
                            XmlNode attributes = node.SelectSingleNode(IOptionManager.FdFolderAttributesName);
                            if (attributes != null)
                            {
                                XmlNode path = attributes.SelectSingleNode("Path");
                                if (path != null)
                                {
                                    string pathValue = path.InnerXml;
                                    // An empty stored Path never matches. A folder whose strPath
                                    // is empty therefore never replaces an entry and always goes
                                    // down the append route.
                                    if (!string.IsNullOrEmpty(pathValue) && pathValue == clsObj.strPath)
                                    {
                                        targetNode = node;
                                        break;
                                    }
                                }
                            }
                        }
                        // ReplaceChild puts the new element at the matched folder's own position
                        // in its parent, so the list order is kept.
                        if (targetNode != null)
                        {
                            targetNode.ParentNode.ReplaceChild(elemSetting, targetNode);
                        }
                        else
                        {
                            // No match means a new entry, appended under the node at the append
                            // XPath. If that parent node is missing, the folder is not stored
                            // anywhere, yet the loop still goes on to the counterpart step below.
                            StringBuilder sbAppendXPath = new StringBuilder();
                            sbAppendXPath.AppendFormat(IOptionManager.strFdFolderAppendXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);
                            XmlNode parentNode = odProfileData.getXmlSingleNode(sbAppendXPath.ToString());
                            if (parentNode != null)
                            {
                                parentNode.AppendChild(elemSetting);
                            }
                        }
                    }
                    else
                    {
                        // When the list query returns null, this folder is skipped entirely,
                        // including the counterpart step, and the loop moves on to the next
                        // folder.
                        continue;
                    }
                }
                else
                {
                    // Fixed folders are addressed by model part and type number; for type 3, the
                    // second placeholder becomes 3. A failed replace ends the call with retError.
                    sbXPath.AppendFormat(IOptionManager.strFdFolderXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm, clsObj.uiType);
                    if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
                    {
                        return Return.retError;
                    }
                }

                // folderType is only filled in for custom folders whose parent lies below
                // uiCustomFolderMinValue, that is, a custom folder directly under a built-in one.
                // Every other folder keeps FolderType.None.
                FolderType folderType = FolderType.None;
                // カスタムフォルダは親フォルダの種類を取得し、折り返し制御用のタイプを合わせる
                if (clsObj.uiType >= IOptionManager.uiCustomFolderMinValue && clsObj.uiParent < IOptionManager.uiCustomFolderMinValue)
                {
                    // GetParentOfCustomFolder supplies folderType through its out parameter, using
                    // the list read before the loop. A false result stops the whole call, leaving
                    // earlier folders already written.
                    if (!this.GetParentOfCustomFolder(clsObj, arrCustomList, out folderType))
                    {
                        return Return.retError;
                    }
                }

                // 親フォルダの折り返し制御用設定
                if (uiModelType == 1u)
                {
                    // && binds tighter than ||, so this test has three alternatives. The first is
                    // a type numerically between PersonalTemps and PersonalSpam. The second is a
                    // custom folder whose parent type lies in that range. The third is
                    // PersonalUntyped.
                    if (clsObj.uiType >= (uint)FolderType.PersonalTemps &&
                        clsObj.uiType <= (uint)FolderType.PersonalSpam ||
                        (clsObj.uiType >= IOptionManager.uiCustomFolderMinValue && (int)folderType >= (int)FolderType.PersonalTemps && (int)folderType <= (int)FolderType.PersonalSpam) ||
                        clsObj.uiType == (uint)FolderType.PersonalUntyped)
                    {
                        uint asParentType;

                        // Each Personal type maps to its AutoSpeaker counterpart. Custom folders
                        // match no case and keep their own number through default, so the XPath
                        // then targets a node with that same type number. PersonalFinaled reaches
                        // this switch only if its value lies inside the range tested above, since
                        // the condition does not name it separately.
                        switch (clsObj.uiType)
                        {
                            case (uint)FolderType.PersonalTemps:
                                asParentType = (uint)FolderType.AutoSpeakerTemps;
                                break;
                            case (uint)FolderType.PersonalPending:
                                asParentType = (uint)FolderType.AutoSpeakerPending;
                                break;
                            case (uint)FolderType.PersonalEnd:
                                asParentType = (uint)FolderType.AutoSpeakerEnd;
                                break;
                            case (uint)FolderType.PersonalDone:
                                asParentType = (uint)FolderType.AutoSpeakerDone;
                                break;
                            case (uint)FolderType.PersonalCheckOut:
                                asParentType = (uint)FolderType.AutoSpeakerCheckOut;
                                break;
                            case (uint)FolderType.PersonalReturned:
                                asParentType = (uint)FolderType.AutoSpeakerReturned;
                                break;
                            case (uint)FolderType.PersonalSpam:
                                asParentType = (uint)FolderType.AutoSpeakerSpam;
                                break;
                            case (uint)FolderType.PersonalFinaled:
                                asParentType = (uint)FolderType.AutoSpeakerFinaled;
                                break;
                            case (uint)FolderType.PersonalUntyped:
                                asParentType = (uint)FolderType.AutoSpeakerUntyped;
                                break;
                            default:
                                asParentType = clsObj.uiType;
                                break;
                        }

                        StringBuilder sbNameXPath = new StringBuilder();
                        // The counterpart's Name, and its Path below, in the
                        // TranscriptionInformation folder list are overwritten with this folder's
                        // values. For example, PersonalEnd updates the node whose type attribute
                        // holds the number of AutoSpeakerEnd.
                        sbNameXPath.AppendFormat("/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Name", asParentType);
                        // The result of setValue is not checked, so a missing counterpart node
                        // does not end the loop or change the returned value.
                        odProfileData.setValue(sbNameXPath.ToString(), clsObj.strName);

                        StringBuilder sbPathXPath = new StringBuilder();
                        sbPathXPath.AppendFormat("/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Path", asParentType);
                        odProfileData.setValue(sbPathXPath.ToString(), clsObj.strPath);
                        // This continue ends the iteration at the same point the loop body would
                        // end anyway.
                        continue;
                    }
                }
                else if (uiModelType == 2u)
                {
                    // This is the reverse branch for uiModelType 2. AutoSpeaker types from Temps
                    // to Spam, custom folders under such a parent, and AutoSpeakerUntyped are
                    // copied to their Personal counterparts in the AuthorInformation list. Any
                    // uiModelType other than 1 or 2 skips the counterpart step entirely.
                    if (clsObj.uiType >= (uint)FolderType.AutoSpeakerTemps &&
                        clsObj.uiType <= (uint)FolderType.AutoSpeakerSpam ||
                        (clsObj.uiType >= IOptionManager.uiCustomFolderMinValue && (int)folderType >= (int)FolderType.AutoSpeakerTemps && (int)folderType <= (int)FolderType.AutoSpeakerSpam) ||
                        clsObj.uiType == (uint)FolderType.AutoSpeakerUntyped)
                    {
                        uint prParentType;

                        // Custom folders fall through to default and keep their own type number.
                        // AutoSpeakerFinaled is reached only if its value lies inside the range
                        // tested above.
                        switch (clsObj.uiType)
                        {
                            case (uint)FolderType.AutoSpeakerTemps:
                                prParentType = (uint)FolderType.PersonalTemps;
                                break;
                            case (uint)FolderType.AutoSpeakerPending:
                                prParentType = (uint)FolderType.PersonalPending;
                                break;
                            case (uint)FolderType.AutoSpeakerEnd:
                                prParentType = (uint)FolderType.PersonalEnd;
                                break;
                            case (uint)FolderType.AutoSpeakerDone:
                                prParentType = (uint)FolderType.PersonalDone;
                                break;
                            case (uint)FolderType.AutoSpeakerCheckOut:
                                prParentType = (uint)FolderType.PersonalCheckOut;
                                break;
                            case (uint)FolderType.AutoSpeakerReturned:
                                prParentType = (uint)FolderType.PersonalReturned;
                                break;
                            case (uint)FolderType.AutoSpeakerSpam:
                                prParentType = (uint)FolderType.PersonalSpam;
                                break;
                            case (uint)FolderType.AutoSpeakerFinaled:
                                prParentType = (uint)FolderType.PersonalFinaled;
                                break;
                            case (uint)FolderType.AutoSpeakerUntyped:
                                prParentType = (uint)FolderType.PersonalUntyped;
                                break;
                            default:
                                prParentType = clsObj.uiType;
                                break;
                        }

                        StringBuilder sbNameXPath = new StringBuilder();
                        // The Personal counterpart's Name and Path are overwritten, again without
                        // checking what setValue returns.
                        sbNameXPath.AppendFormat("/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Name", prParentType);
                        odProfileData.setValue(sbNameXPath.ToString(), clsObj.strName);

                        StringBuilder sbPathXPath = new StringBuilder();
                        sbPathXPath.AppendFormat("/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Path", prParentType);
                        odProfileData.setValue(sbPathXPath.ToString(), clsObj.strPath);
                        continue;
                    }
                }
            }
            // Success means each folder was either stored or passed over. Folders skipped because
            // of a null list query or a missing append parent also end in retSuccess.
            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー一般を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfGeneral(CfgWfGeneral clsObj)
        {
            // A missing profile ends the call before any XML is built, as in every Set method in
            // this class.
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            // The template gets strDm for uiModelType 1 and strTm for any other value. Most of the
            // methods below make the same choice.
            sbXPath.AppendFormat(IOptionManager.strWfGeneralXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            XmlElement elemSetting = odProfileData.XML.CreateElement("General");
            // Only the children of the caller's root node are copied. Attributes on that root are
            // not carried over, so the new General element has none.
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // A false result from replaceXmlNode becomes retError, and no insert is attempted in
            // its place.
            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー ダウンロードを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfDownload(CfgWfDownload clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfDownloadXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The element name is taken from the WfSubCategoryDownload constant rather than a
            // literal, so editing that constant changes the name written into the profile.
            XmlElement elemSetting = odProfileData.XML.CreateElement(IOptionManager.WfSubCategoryDownload);
            // clsObj.XML must have a first child, whose inner XML becomes the content of the new
            // node.
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 高度なダウンロードを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfAdvancedDownload(CfgWfAdvancedDownload clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfAdvancedDownloadXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // This uses the same replace steps as the plain download setting, with a fixed
            // AdvancedDownload element name and its own XPath.
            XmlElement elemSetting = odProfileData.XML.CreateElement("AdvancedDownload");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー インポートを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfImport(CfgWfImport clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfImportXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The element name again comes from a subcategory constant, WfSubCategoryImport, and
            // the XPath picks the model part the same way as above.
            XmlElement elemSetting = odProfileData.XML.CreateElement(IOptionManager.WfSubCategoryImport);
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー ルーティングを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfRouting(CfgWfRouting clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfRoutingXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The routing settings are written under an element named AutoClassification. Changing
            // this literal changes the node name stored in the profile, not just a label.
            XmlElement elemSetting = odProfileData.XML.CreateElement("AutoClassification");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー ダイレクト録音を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfDirectRecording(CfgWfDirectRecording clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            XmlElement elemSetting = odProfileData.XML.CreateElement("DirectRecording");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // A fixed XPath is used, so the same node is replaced whatever uiModelType holds.
            if (!odProfileData.replaceXmlNode(IOptionManager.strWfDirectRecordingXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー ハンズフリー録音を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfHandsFreeRecording(CfgWfHandsFreeRecording clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            XmlElement elemSetting = odProfileData.XML.CreateElement("HandsFreeRecording");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // This is the same fixed-path replace as direct recording, and uiModelType plays no
            // part.
            if (!odProfileData.replaceXmlNode(IOptionManager.strWfHandsFreeRecordingXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー かんたんフットペダル3ペダル/3ペダルを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfFootPedal3Pedal(CfgWfFootPedal3Pedal clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();

            // The XPath is formatted with clsObj.Model instead of the model part. The node that
            // gets replaced therefore depends on the pedal model, not on uiModelType.
            sbXPath.AppendFormat(IOptionManager.WfFootPedalXPath, clsObj.Model);

            XmlElement elemSetting = odProfileData.XML.CreateElement("FootPedal");
            // The model attribute must be set here because only inner XML is copied below. Without
            // it, the new FootPedal node would carry no model value at all.
            elemSetting.SetAttribute("model", clsObj.Model);
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー USB ヘッドセット RS31を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfFootPedalRS31(CfgWfFootPedalRS31 clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();

            // This shares WfFootPedalXPath and the FootPedal element with the three-pedal method.
            // Both write to the same node whenever their Model values are equal.
            sbXPath.AppendFormat(IOptionManager.WfFootPedalXPath, clsObj.Model);

            XmlElement elemSetting = odProfileData.XML.CreateElement("FootPedal");
            elemSetting.SetAttribute("model", clsObj.Model);
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 一般を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRGeneral(CfgWfVRGeneral clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfVRGeneralXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // General is also the element name used by the workflow and transcription general
            // settings. Only the XPath decides which General node gets replaced.
            XmlElement elemSetting = odProfileData.XML.CreateElement("General");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 リアルタイムを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRRealTime(CfgWfVRRealTime clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfVRRealtimeXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // Real-time, with its hyphen, is a valid XML element name and is written exactly as
            // given.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Real-time");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;
            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 バックグラウンドを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRBackground(CfgWfVRBackground clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfVRBackgroundXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // This follows the same model-part XPath and replace steps, under a Background
            // element.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Background");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 認識結果補正を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRTextCorrection(CfgWfVRTextCorrection clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfVRTextCorrectionXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // This replaces the text correction node for the model part chosen from uiModelType,
            // keeping only the inner XML of the caller's root.
            XmlElement elemSetting = odProfileData.XML.CreateElement("TextCorrection");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 文型を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRTemplate(CfgWfVRTemplate clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfVRTemplateXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The Template element is built and swapped in exactly like the other speech
            // recognition categories.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Template");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 Dragon 整形を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRDragonDM(CfgWfVRDragonDM clsObj)
        {
            // This method only runs when uiModelType is 1. Any other value returns retError before
            // the profile is even checked.
            if (uiModelType != 1u)
            {
                return Return.retError;
            }

            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            // strDm is fixed here instead of chosen, since the guard above already requires model
            // type 1.
            sbXPath.AppendFormat(IOptionManager.strWfVRDNSXPath, IOptionManager.strDm);

            XmlElement elemSetting = odProfileData.XML.CreateElement("DNS");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 Dragon 整形を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRDragonTM(CfgWfVRDragonTM clsObj)
        {
            // This is the inverse guard: model type 1 is refused, and every other value, such as 0
            // or 2, is accepted.
            if (uiModelType == 1u)
            {
                return Return.retError;
            }

            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            // strTm is always used, which is the part the conditional elsewhere picks for any
            // model type other than 1.
            sbXPath.AppendFormat(IOptionManager.strWfVRDNSXPath, IOptionManager.strTm);

            XmlElement elemSetting = odProfileData.XML.CreateElement("DNS");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 音声認識設定 文型設定を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfVRAdaptationRoutingRule(CfgWfVRAdaptationRoutingRule clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            XmlElement elemSetting = odProfileData.XML.CreateElement("AdaptationRoutingRuleList");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // The whole rule list is replaced at a fixed path. Passing a list with fewer rules
            // than the stored one therefore drops the rest.
            if (!odProfileData.replaceXmlNode(IOptionManager.WfVRAdaptationRoutingRuleListXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 受信大サブカテゴリを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfReceive(CfgWfReceive clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfReceiveXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The element name comes from WfSubCategoryReceive, and the XPath follows the usual
            // model-part choice.
            XmlElement elemSetting = odProfileData.XML.CreateElement(IOptionManager.WfSubCategoryReceive);
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 通知を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfNotification(CfgWfNotification clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }
            XmlElement elemSetting = odProfileData.XML.CreateElement("Notification");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // This is a fixed path, independent of uiModelType.
            if (!odProfileData.replaceXmlNode(IOptionManager.strWfNotificationXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 通知Authorを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfNotificationAuthor(CfgWfNotificationAuthor clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }
            // A Notification element is built just as in the plain notification setting, but it
            // replaces the node at the separate author notification path.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Notification");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(IOptionManager.strWfNotificationAuthorXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー Author著者ルールを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfAuthorRule(CfgWfAuthorRule clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // Author rules are stored under an element named Routing at a fixed path.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Routing");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(IOptionManager.strWfAuthorRuleXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 文字起こし滞留対策を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfTransctiption(CfgWfTransctiption clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // The element name Transctiption is spelled like the class name. Changing the spelling
            // here changes the node name written to the profile.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Transctiption");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(IOptionManager.strWfTransctiptionXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 自動送り分けを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfAutoCollection(CfgWfAutoCollection clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfAutoCollectionXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // This follows the same model-part XPath and replace steps, under an AutoCollection
            // element.
            XmlElement elemSetting = odProfileData.XML.CreateElement("AutoCollection");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー 業務タイプを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgWfWorktype(CfgWfWorktype clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfWorktypeXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The Worktype node for the chosen model part is replaced wholesale, so every work
            // type not in clsObj disappears from it.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Worktype");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー ログ出力を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfLogging(CfgWfLogging clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strWfLoggingXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The Logging element replaces the logging node under the model part chosen from
            // uiModelType.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Logging");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// ワークフロー Authorを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgWfAuthor(CfgWfAuthor clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }


            XmlElement elemSetting = odProfileData.XML.CreateElement("Author");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // Author settings use a fixed path, so uiModelType has no effect here.
            if (!odProfileData.replaceXmlNode(IOptionManager.strWfAuthorXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 文字起こし一般を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgUsGeneral(CfgUsGeneral clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strUsGeneralXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // This is a third General element, told apart from the workflow ones only by
            // strUsGeneralXPath.
            XmlElement elemSetting = odProfileData.XML.CreateElement("General");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 文字起こしキーボードを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgUsKeyboard(CfgUsKeyboard clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strUsKeyboardXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // Keyboard settings are replaced wholesale under the chosen model part.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Keyboard");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 文字起こし音声再生ボタンを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgUsPlaybackControl(CfgUsPlaybackControl clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strUsPlaybackControlXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The PlaybackControl node for the chosen model part is replaced with the copied inner
            // XML.
            XmlElement elemSetting = odProfileData.XML.CreateElement("PlaybackControl");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 文字起こし文字起こしバーを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgUsTranscribeBar(CfgUsTranscribeBar clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            XmlElement elemSetting = odProfileData.XML.CreateElement("TranscribeBar");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // The transcribe bar uses a fixed path, independent of uiModelType.
            if (!odProfileData.replaceXmlNode(IOptionManager.strUsTranscribeBarXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 文字起こし録音ボタンを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgUsRecordingBar(CfgUsRecordingBar clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            XmlElement elemSetting = odProfileData.XML.CreateElement("RecordingBar");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // The recording bar also uses a fixed path, independent of uiModelType.
            if (!odProfileData.replaceXmlNode(IOptionManager.strUsRecordingBarXPath, elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Eメールを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgMfEmail(CfgMfEmail clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strMfEmailXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            StringBuilder sbAppendXPath = new StringBuilder();
            // A second XPath, built from the same model part, locates a node already in the
            // profile that is carried into the new Email element.
            sbAppendXPath.AppendFormat(IOptionManager.strMfEmailProfileAppendXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            XmlElement elemSetting = odProfileData.XML.CreateElement("Email");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // The query runs directly on the profile document, and only the first matching node is
            // taken. If none is found, the Email node is replaced without it.
            XmlNode appendNode = odProfileData.XML.SelectSingleNode(sbAppendXPath.ToString());
            if (appendNode != null)
            {
                // AppendChild on a node already in the document detaches it from its old parent
                // first, so the node is moved, not copied, under the new element's first child.
                // The copied settings XML must therefore contain at least one child.
                if (elemSetting.FirstChild.AppendChild(appendNode) == null)
                {
                    return Return.retError;
                }
            }

            // If this replace fails after the move, the moved node stays inside the unattached
            // elemSetting and is no longer at its old place in the profile.
            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Eメールプロファイルを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgMfEmailProfile(CfgMfEmailProfile clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            // The XPath takes both the model part and the profile id, so only the profile with
            // that id is replaced; for id 2, the second placeholder becomes 2.
            sbXPath.AppendFormat(IOptionManager.strMfEmailProfileXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm, clsObj.uiProfileId);

            XmlElement elemSetting = odProfileData.XML.CreateElement(STR_LTD_NAME_PROF);
            // The default flag goes under the attribute named by WfVRDNSMapRuleDefaultXName, and
            // id is repeated as an attribute, since only inner XML is copied from clsObj.
            elemSetting.SetAttribute(WfVRDNSMapRuleDefaultXName, clsObj.uiProfileDefault.ToString());
            elemSetting.SetAttribute("id", clsObj.uiProfileId.ToString());
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;
            // The account password is encrypted into the Password child of the new element. The
            // caller's object keeps its own value, because elemSetting holds parsed copies of its
            // nodes.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram cryptogram = new Cryptogram();
                string encdata;
                if (!cryptogram.ExecEncrypt(clsObj.strPassword, out encdata))
                {
                    return Return.retError;
                }
                XmlNode passwordNode = elemSetting.SelectSingleNode("Password");
                if (passwordNode == null)
                {
                    return Return.retError;
                }
                passwordNode.InnerText = encdata;
            }

            // The outgoing server password is handled the same way, at
            // cstrEmailDetailPasswordXPath, and clsDetail must not be null. A failed encryption or
            // a missing node stops the call before the profile is touched.
            if (!string.IsNullOrEmpty(clsObj.clsDetail.strOutgoingServerPass))
            {
                Cryptogram cryptogram = new Cryptogram();
                string encdata;
                if (!cryptogram.ExecEncrypt(clsObj.clsDetail.strOutgoingServerPass, out encdata))
                {
                    return Return.retError;
                }
                XmlNode passwordNode = elemSetting.SelectSingleNode(cstrEmailDetailPasswordXPath);
                if (passwordNode == null)
                {
                    return Return.retError;
                }
                passwordNode.InnerText = encdata;
            }

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// FTPを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgMfFTP(CfgMfFTP clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strMfFTPXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            StringBuilder sbAppendXPath = new StringBuilder();
            // As with Email, a second XPath finds a node already in the profile that is moved into
            // the new FTP element.
            sbAppendXPath.AppendFormat(IOptionManager.strMfFTPProfileAppendXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            XmlElement elemSetting = odProfileData.XML.CreateElement("FTP");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            XmlNode appendNode = odProfileData.XML.SelectSingleNode(sbAppendXPath.ToString());
            if (appendNode != null)
            {
                // The found node is detached from its old place and appended under the new
                // element's first child, which must exist in the copied XML.
                if (elemSetting.FirstChild.AppendChild(appendNode) == null)
                {
                    return Return.retError;
                }
            }

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// FTPプロファイルを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgMfFTPProfile(CfgMfFTPProfile clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            // Only the FTP profile matching both the model part and clsObj.uiProfileId is
            // replaced.
            sbXPath.AppendFormat(IOptionManager.strMfFTPProfileXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm, clsObj.uiProfileId);

            XmlElement elemSetting = odProfileData.XML.CreateElement(STR_LTD_NAME_PROF);
            // useReceive and id are written as attributes because the copied inner XML cannot
            // carry attributes of the caller's root.
            elemSetting.SetAttribute("useReceive", clsObj.uiProfileUseReceive.ToString());
            elemSetting.SetAttribute("id", clsObj.uiProfileId.ToString());
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;
            // A non-empty password is encrypted into the Password child. An empty one leaves the
            // copied content unchanged, and a missing Password node fails the call before the
            // profile changes.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram cryptogram = new Cryptogram();
                string encdata;
                if (!cryptogram.ExecEncrypt(clsObj.strPassword, out encdata))
                {
                    return Return.retError;
                }
                XmlNode passwordNode = elemSetting.SelectSingleNode("Password");
                if (passwordNode == null)
                {
                    return Return.retError;
                }
                passwordNode.InnerText = encdata;
            }

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 送受信を設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public virtual Return SetCfgMfSendReceive(CfgMfSendReceive clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strMfSendReceiveXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The send and receive settings replace the SendReceive node under the chosen model
            // part.
            XmlElement elemSetting = odProfileData.XML.CreateElement("SendReceive");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// プロキシを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgMfProxy(CfgMfProxy clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strMfProxyXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // The proxy settings are swapped in under a Proxy element using the usual model-part
            // XPath.
            XmlElement elemSetting = odProfileData.XML.CreateElement("Proxy");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// POP before SMTPアドレスを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgMfPopSmtpAddress(CfgMfPopSmtpAddress clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            sbXPath.AppendFormat(IOptionManager.strMfPopSmtpAddressXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm);

            // This follows the same pattern as the other mail settings, under a PopSmtpAddress
            // element.
            XmlElement elemSetting = odProfileData.XML.CreateElement("PopSmtpAddress");
            elemSetting.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// デバイスを設定
        /// </summary>
        /// <param name="clsObj">設定値</param>
        /// <returns>実行結果</returns>
        public Return SetCfgDvDevice(CfgDvDevice clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            StringBuilder sbXPath = new StringBuilder();
            // The XPath is formatted with the model part and the device name, so each named device
            // has its own node.
            sbXPath.AppendFormat(IOptionManager.strDvDeviceXPath, uiModelType == 1u ? IOptionManager.strDm : IOptionManager.strTm, clsObj.strName);

            // The caller's XML is serialized and parsed into a new document, which is wrapped in a
            // second CfgDvDevice. Whatever Encrypt changes lands in that copy and not in clsObj's
            // XML.
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlNode = clsObj.XML.Clone();
            xmlDoc.LoadXml(xmlNode.OuterXml);
            CfgDvDevice devEnc = new CfgDvDevice(xmlDoc);

            // A failed Encrypt stops the call before anything in the profile is changed.
            if (!devEnc.Encrypt())
            {
                return Return.retError;
            }
            XmlElement elemSetting = odProfileData.XML.CreateElement("Device");
            // The name becomes an attribute of the new Device element, and its content comes from
            // the encrypted copy rather than from clsObj.
            elemSetting.SetAttribute("name", clsObj.strName);
            elemSetting.InnerXml = devEnc.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(sbXPath.ToString(), elemSetting))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        #endregion
    }
}
