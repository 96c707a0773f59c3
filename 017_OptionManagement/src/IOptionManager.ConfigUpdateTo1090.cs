/*
 * Brings an older profile XML document up to date one version at a time, mostly by copying nodes
 * that exist in the default document but are missing from the profile. Each UpdateConfigFile_x
 * method checks both documents, runs its additions, then writes the next version string through
 * the ref parameter and SetProfileVersion. With one exception
 * (UpdateConfigFile_1_0_8_0ForDefaultAuthorAndWorktype), the helpers share one pattern: find the
 * node in the default by XPath, skip if the profile already has it, find the parent in the
 * profile, build an element of the same name in the profile's document, copy attributes and inner
 * XML, and append it. Many steps swallow exceptions in empty catch blocks, so a failed addition
 * usually still lets the version advance. Two folder-parent lookups and an FTP profile conversion
 * sit alongside the update chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using OptionXML;

namespace OptionManagement
{
	/// <summary>
	/// オプション管理を行うクラスの汎用インターフェイスを実装したクラス
	/// </summary>
	public partial class IOptionManager
	{
        /// <summary>
        /// FTPサーバプロファイルを変換する処理
        /// </summary>
        /// <param name="strSourceXPath">変換対象XPath</param>
        /// <param name="strDestinationXPath">変換先XPath</param>
        internal void ConvertPreferenceFTPProfileInfo(string strSourceXPath, string strDestinationXPath)
        {
            // Both paths are needed to read the number and place the result; a null or empty path
            // ends the call without touching the document.
            if (string.IsNullOrEmpty(strSourceXPath) || string.IsNullOrEmpty(strDestinationXPath))
            {
                return;
            }

            // odAppliData is the document this method reads from and writes to; without it there
            // is nothing to convert.
            if (this.odAppliData == null)
            {
                return;
            }

            // The source node holds the profile number as text, and the destination node becomes
            // the parent of the new element.
            XmlNode nodeSource = this.odAppliData.getXmlNode(strSourceXPath);
            XmlNode nodeDestination = this.odAppliData.getXmlNode(strDestinationXPath);
            // If either path matches nothing, the call returns and nothing is appended.
            if (nodeSource == null || nodeDestination == null)
            {
                return;
            }

            // TryParse sets the value to 0 when it fails, so text such as "abc", "-1" or a number
            // above uint.MaxValue all end up as 0.
            uint uiProfileNumber = 0;
            uint.TryParse(nodeSource.InnerText, out uiProfileNumber);
            // Zero counts as "no profile", whether it was parsed or came from a failed parse; "3",
            // for example, gives 3 and goes on.
            if (uiProfileNumber == 0)
            {
                return;
            }

            // The element is created in the owner document of odAppliData so it can be appended to
            // a node of that document; its name comes from strUsrFTPInfoXPath.
            XmlElement elem = this.odAppliData.XML.CreateElement(strUsrFTPInfoXPath);
            // Only the profile number carries over; name and address are written as empty
            // attributes, and the number is written as decimal text, e.g. "3".
            elem.SetAttribute("name", string.Empty);
            elem.SetAttribute("address", string.Empty);
            elem.SetAttribute("profile", uiProfileNumber.ToString());

            // No check for an existing equal element is made, so converting the same source twice
            // appends two elements.
            nodeDestination.AppendChild(elem);
        }

        /// <summary>
        /// カスタムフォルダの親フォルダのタイプを取得する
        /// </summary>
        /// <param name="clsObj"></param>
        /// <param name="emParentFolder"></param>
        /// <returns>取得結果</returns>
        protected bool GetParentOfCustomFolder(CfgFdFolder clsObj, out FolderType emParentFolder)
        {
            // Set first so every return path leaves a defined value; a true result can still carry
            // None when the chain cannot be resolved.
            emParentFolder = FolderType.None;

            // 親フォルダがカスタムフォルダではない場合
            if (clsObj.uiParent < uiCustomFolderMinValue)
            {
                // Parent values below uiCustomFolderMinValue are taken to be built-in folder types
                // and cast straight to FolderType.
                emParentFolder = (FolderType)clsObj.uiParent;
                return true;
            }

            // Holds the CfgFdFolder entries that each map a custom type (uiType) to its parent
            // (uiParent).
            ArrayList arrFolderList;

            // カスタムフォルダリストを取得する
            if (GetCfgFdCustomFolderList(out arrFolderList) != Return.retSuccess)
            {
                // Any result other than retSuccess from loading the custom folder list ends with
                // false and emParentFolder left at None.
                return false;
            }
            
            // uiTargetType is the custom type whose own parent is sought; it moves one level up
            // each time a custom ancestor is found.
            uint uiTargetType = clsObj.uiParent;
            for (int i = 0; i < arrFolderList.Count; i++)
            {
                CfgFdFolder clsFolderObj = (CfgFdFolder)arrFolderList[i];
                // Entries are matched by their uiType, so the first matching entry in list order
                // decides the parent.
                if (uiTargetType != clsFolderObj.uiType)
                {
                    continue;
                }

                // 親フォルダがカスタムフォルダではない場合
                if (clsFolderObj.uiParent < uiCustomFolderMinValue)
                {
                    // The ancestor chain ends here at a built-in type, which becomes the result.
                    emParentFolder = (FolderType)clsFolderObj.uiParent;
                    return true;
                }

                // The parent is custom too, so the search repeats for it; e.g. if A's parent is
                // custom B, B's parent is custom C and C's parent is built-in T, the first pass
                // finds B, the restart finds C, and T is returned.
                uiTargetType = clsFolderObj.uiParent;

                // 同じループを再度実行(最初からやり直す)
                i = -1;
            }

            // Reached only when no entry has the current target type; the result is true but
            // emParentFolder stays None. The walk relies on the parent links having no cycle,
            // since each restart goes on until a built-in parent or a missing entry.
            return true;
        }

        /// <summary>
        /// カスタムフォルダの親フォルダのタイプを取得する
        /// </summary>
        /// <param name="clsObj"></param>
        /// <param name="arrFolderList"></param>
        /// <param name="emParentFolder"></param>
        /// <returns>取得結果</returns>
        protected bool GetParentOfCustomFolder(CfgFdFolder clsObj, ArrayList arrFolderList, out FolderType emParentFolder)
        {
            // Same contract as the other overload, but the caller supplies the folder list instead
            // of having it loaded.
            emParentFolder = FolderType.None;

            // 親フォルダがカスタムフォルダではない場合
            if (clsObj.uiParent < uiCustomFolderMinValue)
            {
                // A built-in parent needs no list lookup.
                emParentFolder = (FolderType)clsObj.uiParent;
                return true;
            }

            // Two parallel lists are built once so that index i in both refers to the same folder;
            // IndexOf then replaces a full rescan for each level.
            List<uint> listType = new List<uint>(arrFolderList.Count);
            List<uint> listParent = new List<uint>(arrFolderList.Count);
            foreach (CfgFdFolder folder in arrFolderList)
            {
                // Types and parents are added in the same order, which keeps the two lists aligned
                // index by index.
                listType.Add(folder.uiType);
                listParent.Add(folder.uiParent);
            }

            // Starts from the folder's direct parent and climbs one level per iteration.
            uint uiTargetType = clsObj.uiParent;
            bool bIsLoop = true;
            uint uiLoopCounter = 0;
            uint uiTempParentValue = 0;
            while (bIsLoop)
            {
                uiLoopCounter++;
                // IndexOf returns the first matching position, so with duplicate uiType values
                // only the first entry is ever used.
                int index = listType.IndexOf(uiTargetType);
                if (index != -1)
                {
                    // The parent of the found custom folder, read from the aligned list.
                    uiTempParentValue = listParent[index];
                    // 親フォルダがカスタムフォルダではない場合
                    if (uiTempParentValue < uiCustomFolderMinValue)
                    {
                        // A built-in ancestor was reached; clearing bIsLoop ends the while loop
                        // after this pass.
                        emParentFolder = (FolderType)uiTempParentValue;
                        bIsLoop = false;
                    }
                    else
                    {
                        // The parent is custom as well, so the next iteration looks it up; as in
                        // the other overload, a cycle in the parent links would keep this going.
                        uiTargetType = uiTempParentValue;
                        continue;
                    }
                }
                else
                {
                    // 通常ありえない
                    return false;
                }
            }
            // Only reached after a built-in type was stored, so unlike the other overload, true
            // here always means a real parent type; a missing entry returns false instead.
            return true;
        }

        #region update function

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_0_0_1(ref string profileVersion, 
												ref OdProfileData odProfile, 
												OdDefaultData odDefault)
        {
            // Both documents are needed; on null the version string is left unchanged and retError
            // is returned.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }

            try
            {
                // ワークフローにログ設定を追加する
                for (int modelType = 0; modelType < 2; modelType++)
                {
                    // Pass 0 uses strDm and pass 1 uses strTm, so the same XPath template is
                    // filled once for each model type.
                    string modelTypeData = (modelType == 0 ? strDm : strTm);
                    string sXPath = string.Format(strWfLoggingXPath, modelTypeData);
                    XmlNode defaultNode = odDefault.getXmlNode(sXPath);
                    XmlNode profileNode = odProfile.getXmlNode(sXPath);
                    // Added only when the default has the node and the profile lacks it, so
                    // running this step on an already updated profile adds nothing.
                    if (defaultNode != null && profileNode == null)
                    {
                        // The parent is looked up by a literal path built from the model type;
                        // when the profile has no such Workflow node, that model type is skipped
                        // silently.
                        string sParentXPath = String.Format("/Profile/{0}/Workflow", modelTypeData);
                        XmlNode parentNode = odProfile.getXmlNode(sParentXPath);
                        if (parentNode != null)
                        {
                            // A node from the default document cannot be appended to the profile
                            // directly, so a new element of the same name is built in the
                            // profile's document and attributes are copied one by one.
                            XmlElement elem = odProfile.XML.CreateElement(defaultNode.Name);
                            for (int i = 0; i < defaultNode.Attributes.Count; i++)
                            {
                                elem.SetAttribute(defaultNode.Attributes[i].Name, defaultNode.Attributes[i].Value);
                            }
                            // Setting InnerXml parses the default's child markup again inside the
                            // profile document, copying the whole subtree.
                            elem.InnerXml = defaultNode.InnerXml;
                            // A null result returns retError before the version is written, so the
                            // caller still sees the old version.
                            if (parentNode.AppendChild(elem) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }

                // DS-5000/5000iDのCueReviewSoundノードを追加する
                string xPath = "/Profile/AuthorInformation/Device/DeviceList/Device[@name='DS-5000/5000iD']/ElementList/Element[@type='101'][@id='1']";
                string childXPath = xPath + "/CueReviewSound";
                XmlNode foodPedal = odDefault.getXmlNode(childXPath);
                // Same copy-if-missing pattern as above: default must have it, profile must lack
                // it, and the parent must exist.
                if (foodPedal != null)
                {
                    XmlNode profileNode = odProfile.getXmlNode(childXPath);
                    if (profileNode == null)
                    {
                        XmlNode parentNode = odProfile.getXmlNode(xPath);
                        if (parentNode != null)
                        {
                            XmlElement elem = odProfile.XML.CreateElement(foodPedal.Name);
                            for (int i = 0; i < foodPedal.Attributes.Count; i++)
                            {
                                elem.SetAttribute(foodPedal.Attributes[i].Name, foodPedal.Attributes[i].Value);
                            }
                            elem.InnerXml = foodPedal.InnerXml;
                            if (parentNode.AppendChild(elem) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }

            }
            catch
            {
            }
            // The ref string hands the new version back to the caller, and the same value is
            // passed on to SetProfileVersion together with the profile.
            profileVersion = "1.0.1.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_1_0(ref string profileVersion, 
													ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // Null documents return retError before any change.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }
            // Only the HandsFreeSetting addition is guarded; the device selection loop below runs
            // outside this try.
            try
            {
                // HandsFreeSetting の Model 追加
                string xPath = "/Profile/AuthorInformation/Device/DeviceList/Device[@name='DS-5000/5000iD']/ElementList/Element[@type='112'][@id='12']/HandsFreeSetting[@group=''][@fixed='']";
                string childXPath = xPath + "/Model";
                XmlNode handsFreeModel = odDefault.getXmlNode(childXPath);
                if (handsFreeModel != null)
                {
                    // An existing Model child in the profile means this part is already done and
                    // is left as is.
                    XmlNode profileNode = odProfile.getXmlNode(childXPath);
                    if (profileNode == null)
                    {
                        XmlNode parentNode = odProfile.getXmlNode(xPath);
                        if (parentNode != null)
                        {
                            XmlElement elem = odProfile.XML.CreateElement(handsFreeModel.Name);
                            for (int i = 0; i < handsFreeModel.Attributes.Count; i++)
                            {
                                elem.SetAttribute(handsFreeModel.Attributes[i].Name, handsFreeModel.Attributes[i].Value);
                            }
                            elem.InnerXml = handsFreeModel.InnerXml;
                            if (parentNode.AppendChild(elem) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // This loop is not inside a try, so an exception here reaches the caller instead of
            // being swallowed.
            for (int modelType = 0; modelType < 2; modelType++)
            {
                string modelTypeData = (modelType == 0 ? strDm : strTm);
                // セレクトデバイスのノードを作成する
                string sDeviceSelectedPath = string.Format(cstrDeviceSelectedDevicePath, modelTypeData);
                XmlNode deviceSelectedNode = odDefault.getXmlNode(sDeviceSelectedPath);
                if (deviceSelectedNode != null)
                {
                    XmlNode profileNode = odProfile.getXmlNode(sDeviceSelectedPath);
                    if (profileNode == null)
                    {
                        // The new node goes directly under the device root for that model type,
                        // found through cstrDvRootXPath.
                        string sDvRootXPath = string.Format(cstrDvRootXPath, modelTypeData);
                        XmlNode parentNode = odProfile.getXmlNode(sDvRootXPath);
                        if (parentNode != null)
                        {
                            XmlElement elem = odProfile.XML.CreateElement(deviceSelectedNode.Name);
                            for (int i = 0; i < deviceSelectedNode.Attributes.Count; i++)
                            {
                                elem.SetAttribute(deviceSelectedNode.Attributes[i].Name, deviceSelectedNode.Attributes[i].Value);
                            }
                            elem.InnerXml = deviceSelectedNode.InnerXml;
                            // A null result here returns retError and leaves the version at its
                            // old value.
                            if (parentNode.AppendChild(elem) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }
            }

            // Reached after both parts, including when the HandsFreeSetting part threw and was
            // swallowed.
            profileVersion = "1.0.2.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_2_0(ref string profileVersion, 
													ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // Null documents return retError without writing a version.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }
            // An exception in the addition is swallowed, and the version is still advanced below.
            try
            {
                // システムサウンドの追加
                string xPath = string.Format(strUsGeneralXPath, strTm);
                string childXPath = xPath + "/SystemSoundSetting";
                XmlNode sysSoundSetting = odDefault.getXmlNode(childXPath);
                if (sysSoundSetting != null)
                {
                    XmlNode profileNode = odProfile.getXmlNode(childXPath);
                    if (profileNode == null)
                    {
                        XmlNode parentNode = odProfile.getXmlNode(xPath);
                        if (parentNode != null)
                        {
                            XmlElement elem = odProfile.XML.CreateElement(sysSoundSetting.Name);
                            for (int i = 0; i < sysSoundSetting.Attributes.Count; i++)
                            {
                                elem.SetAttribute(sysSoundSetting.Attributes[i].Name, sysSoundSetting.Attributes[i].Value);
                            }
                            elem.InnerXml = sysSoundSetting.InnerXml;
                            if (parentNode.AppendChild(elem) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Written whenever the null check passed, whether or not the node was added.
            profileVersion = "1.0.3.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;

        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_3_0(ref string profileVersion, 
													ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // ゲートモード追加
            if (UpdateWorkflowGeneral("/DssClassic", ref odProfile, odDefault) != Return.retSuccess)
            {
                // UpdateWorkflowGeneral returns retError for null documents or a null AppendChild
                // result; exceptions inside it are swallowed there and do not reach this check.
                return Return.retError;
            }

            profileVersion = "1.0.4.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// ワークフロー関連設定の更新を行う
        /// </summary>
        /// <param name="targetNode">更新対象のノード</param>
        /// <param name="odProfile">プロファイルデータ</param>
        /// <param name="odDefault">デフォルトデータ</param>
        private Return UpdateWorkflowGeneral(string targetNode, 
												ref OdProfileData odProfile, 
												OdDefaultData odDefault)
        {
            // This null check also serves the callers that do not check the documents themselves.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }
            // Exceptions end the remaining model types quietly, and the method still returns
            // retSuccess.
            try
            {
                for (int modelType = 0; modelType < 2; modelType++)
                {
                    string modelTypeData = (modelType == 0 ? strDm : strTm);
                    // targetNode is appended to the filled workflow path, so it must begin with
                    // "/"; "/DssClassic" gives the general path plus "/DssClassic".
                    string xPath = string.Format(strWfGeneralXPath, modelTypeData);
                    string childXPath = xPath + targetNode;
                    XmlNode defaultNode = odDefault.getXmlNode(childXPath);
                    if (defaultNode != null)
                    {
                        XmlNode profileNode = odProfile.getXmlNode(childXPath);
                        if (profileNode == null)
                        {
                            // The parent is the general workflow node itself, so the new node
                            // becomes its direct child.
                            XmlNode parentNode = odProfile.getXmlNode(xPath);
                            if (parentNode != null)
                            {
                                XmlElement elem = odProfile.XML.CreateElement(defaultNode.Name);
                                for (int i = 0; i < defaultNode.Attributes.Count; i++)
                                {
                                    elem.SetAttribute(defaultNode.Attributes[i].Name, defaultNode.Attributes[i].Value);
                                }
                                elem.InnerXml = defaultNode.InnerXml;
                                if (parentNode.AppendChild(elem) == null)
                                {
                                    // Only a null append result is reported as an error; skipped
                                    // or missing nodes count as success.
                                    return Return.retError;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Success is returned both when nodes were added and when nothing applied.
            return Return.retSuccess;
        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_4_0(ref string profileVersion, 
													ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // Null documents return retError without advancing the version.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }
            // Everything in this step, including the six follow-up updates, shares one try; an
            // exception anywhere skips what remains, but the version is still written.
            try
            {
                // Dmアドレスリストの作成
                Return retCode = Return.retSuccess;
                StringBuilder strXpath = new StringBuilder();
                // The folder list XPath template is filled with strDm only.
                strXpath.AppendFormat(strFdFolderListXPath, strDm);
                string strXPath = strXpath.ToString();

                XmlNodeList addressList = odProfile.getXmlNodes(strXPath);
                // retCode is still retSuccess at this point, so only a null node list skips the
                // section.
                if (addressList != null && retCode.Equals(Return.retSuccess))
                {
                    foreach (XmlNode address in addressList)
                    {
                        // Checked before each call, so after a non-success result the remaining
                        // folder nodes are not processed.
                        if (!retCode.Equals(Return.retSuccess))
                        {
                            break;
                        }
                        // Each folder node is converted in turn with the same profile reference.
                        retCode = CreateDmAddressList(address, ref odProfile);
                    }
                }

                // メール、ＦＴＰ関連
                XmlNodeList mailftpList = odProfile.getXmlNodes(XPATH_WF_ROUTING_RULE);
                // Skipped when the address section left a non-success result.
                if (mailftpList != null && retCode.Equals(Return.retSuccess))
                {
                    // TryParse writes 0 into senderType whenever the text does not parse, so a bad
                    // value never carries over from the previous node.
                    uint senderType = 0;
                    uint sendType;

                    int listCount = 0;
                    foreach (XmlNode mailftp in mailftpList)
                    {
                        // Item(0) gives null when the child is missing, and reading InnerText then
                        // throws; the outer catch ends the whole step, including the device
                        // updates below.
                        uint.TryParse(mailftp.SelectNodes(STR_LTD_NAME_SENDERTYPE).Item(0).InnerText, out senderType);
                        uint.TryParse(mailftp.SelectNodes(STR_LTD_NAME_SENDTYPE).Item(0).InnerText, out sendType);

                        if (retCode.Equals(Return.retSuccess))
                        {
                            // ルーティングルールの直下にSendListにConfNodeを生成
                            retCode = GetOrCreateUnderRoutingRuleNode(mailftpList.Item(listCount), ref odProfile);
                        }

                        // The three calls run in a fixed order, and each one runs only if the
                        // previous one succeeded.
                        if (retCode.Equals(Return.retSuccess))
                        {
                            // MailFtpInfo属性値の設定
                            retCode = SetSenderAttrToMailFtpInfo(mailftpList.Item(listCount), senderType);
                        }

                        if (retCode.Equals(Return.retSuccess))
                        {
                            // MailFtpInfoノードに作成したList</Destlist>を追加
                            retCode = FillMailFtpList(mailftpList.Item(listCount), senderType, ref odProfile);
                        }

                        // Only retError breaks out; another non-success value keeps the loop
                        // going, but the guards above skip all three calls for the remaining
                        // nodes.
                        if (retCode.Equals(Return.retError))
                        {
                            break;
                        }
                        listCount++;
                    }
                }

                if (retCode.Equals(Return.retError))
                {
                    // Returning here leaves the version unchanged, so the caller sees the profile
                    // as not upgraded.
                    return Return.retError;
                }

                // デバイスの更新
                UpdateDevice(ref odProfile, odDefault);

                // ゲートモードの追加
                UpdateWorkflowGeneral("/LocalMode", ref odProfile, odDefault);

                // タイプモードの追加
                UpdateWorkflowTranscription(ref odProfile, odDefault);

                // REC MODEの追加
                UpdateConfigFile_1_0_4_0ForRecMode(ref odProfile, odDefault);

                // REWボタンの追加
                UpdateConfigFile_1_0_4_0ForRewButton(ref odProfile, odDefault);

                // アプリケーション状態の追加
                UpdateApplicationStatus(ref odProfile, odDefault);

            }
            catch
            {
            }
            // The results of the six follow-up updates are ignored, and the version advances
            // whatever they returned.
            profileVersion = "1.0.5.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }


        /// <summary>
        /// デバイスリストを更新する
        /// </summary>
        /// <param name="odProfile">プロファイルデータ</param>
        /// <param name="odDefault">デフォルトデータ</param>
        private Return UpdateDevice(ref OdProfileData odProfile, 
									OdDefaultData odDefault)
        {
            // DS-2400ノードを追加する
            UpdateConfigFileForDevice("DS-2400", ref odProfile, odDefault);
            // DS-3400ノードを更新する
            UpdateConfigFileForDevice(DS3400, ref odProfile, odDefault);
            // Always reports success; the return values of the two device additions are not
            // checked.
            return Return.retSuccess;
        }

        /// <summary>
        /// ワークフロー関連設定の更新を行う
        /// </summary>
        /// <param name="odProfile">プロファイルデータ</param>
        /// <param name="odDefault">デフォルトデータ</param>
        private Return UpdateWorkflowTranscription(ref OdProfileData odProfile, 
												OdDefaultData odDefault)
        {
            // There is no null check here; a null document throws, the catch swallows it, and
            // retSuccess is returned.
            try
            {
                XmlNode defaultNode = odDefault.getXmlNode(strWfTranscriptionDefaultTemplateXPath);
                if (defaultNode == null)
                {
                    // A missing default template is reported as retError, which the only caller
                    // shown here ignores.
                    return Return.retError;
                }

                XmlNode profileNode = odProfile.getXmlNode(strWfTranscriptionDefaultTemplateXPath);
                if (profileNode != null)
                {
                    // Unlike most helpers here, an existing node gives retError rather than
                    // success, which callers cannot tell apart from a real failure.
                    return Return.retError;
                }

                // The template node is placed as a child of the OpenWordProcessor node, not next
                // to it.
                XmlNode parentNode = odProfile.getXmlNode(strWfTranscriptionOpenWordProcessorXPath);
                if (parentNode == null)
                {
                    return Return.retError;
                }

                XmlElement elem = odProfile.XML.CreateElement(defaultNode.Name);
                if (elem == null)
                {
                    return Return.retError;
                }
                // Only InnerText is copied, with no attributes; any child markup in the default
                // ends up flattened into a single text value.
                elem.InnerText = defaultNode.InnerText;
                // The append result is not checked.
                parentNode.AppendChild(elem);

            }
            catch
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// デバイスごとにファイルを更新する
        /// </summary>
        /// <param name="odProfile">プロファイルデータ</param>
        /// <param name="odDefault">デフォルトデータ</param>
        /// <param name="deviceName">デバイス名</param>
        private Return UpdateConfigFileForDevice(string deviceName, 
												ref OdProfileData odProfile, 
												OdDefaultData odDefault)
        {
            // Exceptions are swallowed and reported as success.
            try
            {
                // Only the strDm model type is handled; strTm device lists are not touched.
                string modelTypeData = strDm;
                // The device XPath template takes the model type and the device name, e.g.
                // "DS-2400" or "DS-2800".
                string strXPath = string.Format(strDvDeviceXPath, modelTypeData, deviceName);
                // 更新対象(デフォルト)を取得する
                XmlNode deviceNode = odDefault.getXmlNode(strXPath);
                if (deviceNode == null)
                {
                    // A device the default does not define cannot be copied and gives retError.
                    return Return.retError;
                }

                // ノードが存在するかチェックする
                XmlNode profileNode = odProfile.getXmlNode(strXPath);
                if (profileNode != null)
                {
                    // An existing device is left untouched, so the step can run again without
                    // duplicating it.
                    return Return.retSuccess;
                }

                // 更新対象の親を取得するXPath文字列を作成する
                string strParentElementName = string.Format(strDvDeviceListListXPath, modelTypeData);
                // 更新対象の親ノードを取得する
                XmlNode parentNode = odProfile.getXmlNode(strParentElementName);
                if (parentNode == null)
                {
                    // Without the device list parent there is nowhere to put the copy.
                    return Return.retError;
                }

                // ノードを作成する
                XmlElement elem = odProfile.XML.CreateElement(deviceNode.Name);
                // Attributes are copied one by one because the new element belongs to the profile
                // document, not the default.
                for (int i = 0; i < deviceNode.Attributes.Count; i++)
                {
                    elem.SetAttribute(deviceNode.Attributes[i].Name, deviceNode.Attributes[i].Value);
                }
                // The full device subtree is copied by parsing the default's inner XML again.
                elem.InnerXml = deviceNode.InnerXml;

                // デフォルトの子から作成したエレメントを挿入する
                if (parentNode.AppendChild(elem) == null)
                {
                    return Return.retError;
                }
            }
            catch
            {
            }

            // Success covers the added, skipped and swallowed-exception cases alike.
            return Return.retSuccess;
        }

        /// <summary>
        /// REC MODEを更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        private Return UpdateConfigFile_1_0_4_0ForRecMode(ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            try
            {
                // Fixed to the strDm model type, the DS3400 device and element type "11".
                string modelTypeData = strDm;
                string modelName = DS3400;
                string elementType = "11";
                string strXPath = string.Format(strDvDeviceRecXPath, modelTypeData, modelName, elementType);
                // 更新対象(デフォルト)を取得する
                string childPath = strXPath + "/RecMode";
                // The RecMode child is looked up under that element in the default.
                XmlNode recMode = odDefault.getXmlNode(childPath);
                if (recMode == null)
                {
                    return Return.retError;
                }

                // ノードが存在するかチェックする
                XmlNode profileNode = odProfile.getXmlNode(childPath);
                // An existing RecMode is kept as is and counts as success.
                if (profileNode != null)
                {
                    return Return.retSuccess;
                }

                // 更新対象の親を取得するXPath文字列を作成する
                string strParentElementName = string.Format(strXPath, modelTypeData);
                // 更新対象の親ノードを取得する
                XmlNode parentNode = odProfile.getXmlNode(strParentElementName);
                // The parent path is strXPath passed through string.Format once more; with no
                // placeholders left it is the same string as strXPath.
                if (parentNode == null)
                {
                    return Return.retError;
                }

                // ノードを作成する
                XmlElement elem = odProfile.XML.CreateElement(recMode.Name);
                // The new element copies every attribute of the default RecMode node.
                for (int i = 0; i < recMode.Attributes.Count; i++)
                {
                    elem.SetAttribute(recMode.Attributes[i].Name, recMode.Attributes[i].Value);
                }
                elem.InnerXml = recMode.InnerXml;

                // デフォルトの子から作成したエレメントを挿入する
                if (parentNode.AppendChild(elem) == null)
                {
                    // A null append result is the only failure reported after the parent was
                    // found.
                    return Return.retError;
                }
            }
            catch
            {
            }

            // Success covers the added, already-present and swallowed-exception cases.
            return Return.retSuccess;
        }
        /// <summary>
        /// REWボタンを更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_4_0ForRewButton(ref OdProfileData odProfile, 
												OdDefaultData odDefault)
        {
            try
            {
                // Pass 0 handles DS3400 and pass 1 handles DS5000; the try sits outside the loop,
                // so an exception in the first pass also skips the second.
                for (int i = 0; i < 2; i++)
                {
                    string modelName = (i == 0 ? DS3400 : DS5000);
                    string modelTypeData = strDm;
                    // Element type "4" selects the element whose Permission node receives
                    // RewPermission.
                    string elementType = "4";
                    string strXPath = string.Format(strDvDeviceRecXPath, modelTypeData, modelName, elementType);
                    // 更新対象(デフォルト)を取得する
                    string childPath = strXPath + "/Permission";
                    // The node to add is Permission/RewPermission; its parent is the Permission
                    // node.
                    string childXPath = childPath + "/RewPermission";
                    // This variable holds the default RewPermission node despite its name.
                    XmlNode recMode = odDefault.getXmlNode(childXPath);
                    if (recMode == null)
                    {
                        // continue rather than return, so a model missing in the default does not
                        // stop the other model.
                        continue;
                    }

                    // ノードが存在するかチェックする
                    XmlNode profileNode = odProfile.getXmlNode(childXPath);
                    if (profileNode != null)
                    {
                        // An existing RewPermission is kept, which keeps the step from adding it
                        // twice.
                        continue;
                    }

                    // 更新対象の親を取得するXPath文字列を作成する
                    string strParentElementName = string.Format(childPath, modelTypeData);
                    // 更新対象の親ノードを取得する
                    XmlNode parentNode = odProfile.getXmlNode(strParentElementName);
                    if (parentNode == null)
                    {
                        // Without a Permission node in the profile there is nowhere to attach the
                        // copy for this model.
                        continue;
                    }

                    // ノードを作成する
                    XmlElement elem = odProfile.XML.CreateElement(recMode.Name);
                    // Uses its own index j because i is the model loop counter.
                    for (int j = 0; j < recMode.Attributes.Count; j++)
                    {
                        elem.SetAttribute(recMode.Attributes[j].Name, recMode.Attributes[j].Value);
                    }
                    elem.InnerXml = recMode.InnerXml;

                    // デフォルトの子から作成したエレメントを挿入する
                    parentNode.AppendChild(elem);
                }
            }
            catch
            {
            }

            // Always retSuccess; the caller ignores the result anyway.
            return Return.retSuccess;
        }

        /// <summary>
        /// デバイスディテクタの自動起動リストからレコーダーを削除する
        /// </summary>
        /// <param name="odProfile">プロファイルデータ</param>
        /// <param name="odDefault">デフォルトデータ</param>
        private Return UpdateConfigFileForDeviceDetector(ref OdProfileData odProfile, 
												OdDefaultData odDefault)
        {
            // Null documents return retError, which UpdateConfigFile_1_0_5_0 does not check.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }
            // An exception part way through can leave the recorder removed without all order
            // values shifted, and still returns success.
            try
            {
                // The auto-start application list; each Application child has a Name holding a
                // numeric type and a position given by strMnOrder.
                string strXPath = "/Profile/IdInformation/Management/DeviceDetector/AutoStart/ApplicationList";
                string strElement = "/Application";
                // 更新対象の親ノードを取得する
                XmlNode parentNode = odProfile.getXmlNode(strXPath);
                // A profile without the list has nothing to remove.
                if (parentNode == null)
                {
                    return Return.retError;
                }
                // Collects the entries once; the same list is walked again below to renumber them.
                XmlNodeList recorderList = odProfile.getXmlNodes(strXPath + strElement);
                if (recorderList == null)
                {
                    return Return.retError;
                }
                XmlNode recorderNode = null;
                foreach (XmlNode node in recorderList)
                {
                    // Entries lacking Name, or whose Name is not a uint, are passed over.
                    XmlNode name = node.SelectSingleNode("Name");
                    if (name == null)
                    {
                        continue;
                    }
                    // 3:レコーダー
                    uint type;
                    if (!uint.TryParse(name.InnerText, out type))
                    {
                        continue;
                    }
                    // Only the first entry with type 3 is chosen; any later type 3 entries stay.
                    if (type != 3)
                    {
                        continue;
                    }

                    recorderNode = node;
                    break;
                }

                if (recorderNode == null)
                {
                    // No recorder entry means nothing changes and retError is returned.
                    return Return.retError;
                }

                XmlNode order = recorderNode.SelectSingleNode(strMnOrder);
                if (order == null)
                {
                    // The removed entry's position is needed to close the gap, so an entry without
                    // it is not removed.
                    return Return.retError;
                }
                uint iOrder;
                // 現在の構成順序
                if (!uint.TryParse(order.InnerText, out iOrder))
                {
                    // A position that does not parse as uint also leaves the list unchanged.
                    return Return.retError;
                }

                // レコーダーを削除
                parentNode.RemoveChild(recorderNode);

                // Closes the gap left by the removal; e.g. orders 1,2,3,4 with the recorder at 2
                // become 1,2,3 as 3 drops to 2 and 4 to 3.
                foreach (XmlNode node in recorderList)
                {
                    order = node.SelectSingleNode(strMnOrder);
                    if (order == null)
                    {
                        continue;
                    }
                    uint o;
                    if (!uint.TryParse(order.InnerText, out o))
                    {
                        continue;
                    }
                    // Entries at or before the removed position keep their value; this also skips
                    // the removed entry itself, whose value equals iOrder.
                    if (o <= iOrder)
                    {
                        continue;
                    }
                    o--;

                    // The decreased position is written back as decimal text.
                    order.InnerText = o.ToString();
                }

            }
            catch
            {
            }
            // Reached after renumbering or after a swallowed exception alike.
            return Return.retSuccess;
        }

        /// <summary>
        /// アプリケーション状態を更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        private Return UpdateApplicationStatus(ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // Null documents return retError without changes.
            if (odDefault == null || odProfile == null)
            {
                return Return.retError;
            }
            try
            {
                // The ApplicationStatus addition is done once for strDm and once for strTm.
                for (int modelType = 0; modelType < 2; modelType++)
                {
                    string modelTypeData = (modelType == 0 ? strDm : strTm);
                    // The base node for the model type becomes the parent, so ApplicationStatus is
                    // added as its direct child.
                    string xPath = string.Format(strBaseXPath, modelTypeData);
                    string applicationStatusXPath = xPath + "/ApplicationStatus";
                    XmlNode defaultNode = odDefault.getXmlNode(applicationStatusXPath);
                    if (defaultNode != null)
                    {
                        // An existing ApplicationStatus is kept, and that model type is skipped.
                        XmlNode profileNode = odProfile.getXmlNode(applicationStatusXPath);
                        if (profileNode == null)
                        {
                            XmlNode parentNode = odProfile.getXmlNode(xPath);
                            if (parentNode != null)
                            {
                                XmlElement elem = odProfile.XML.CreateElement(defaultNode.Name);
                                for (int i = 0; i < defaultNode.Attributes.Count; i++)
                                {
                                    elem.SetAttribute(defaultNode.Attributes[i].Name, defaultNode.Attributes[i].Value);
                                }
                                elem.InnerXml = defaultNode.InnerXml;
                                if (parentNode.AppendChild(elem) == null)
                                {
                                    // A null append result stops the method with retError,
                                    // skipping the second model type when it happens on the first.
                                    return Return.retError;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Success is also returned after a swallowed exception.
            return Return.retSuccess;
        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_5_0(ref string profileVersion, 
													ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // The result is ignored, so the version advances whether or not a recorder entry was
            // found and removed.
            UpdateConfigFileForDeviceDetector(ref odProfile, odDefault);

            // Written without a null check in this method; the helper's own null check only
            // affects its ignored result.
            profileVersion = "1.0.6.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_6_0(ref string profileVersion, 
													ref OdProfileData odProfile, 
													OdDefaultData odDefault)
        {
            // Null documents return retError before the helper runs and before the version
            // changes.
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            // The helper always returns retSuccess, so its result carries no information.
            UpdateConfigFile_1_0_6_0ForCueReviewSpeed(ref odProfile, odDefault);

            profileVersion = "1.0.8.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// Cue/ReviewSpeedプロファイルを更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_6_0ForCueReviewSpeed(ref OdProfileData odProfile,
                                                                 OdDefaultData odDefault)
        {
            // The try is inside the loop, so an exception for DS3400 still lets DS5000 be
            // processed.
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    string modelName = (i == 0 ? DS3400 : DS5000);
                    // Element type "1" of the strDm device is the parent of CueReviewSpeed.
                    string strXPath = string.Format(strDvDeviceRecXPath, strDm, modelName, "1");
                    string childPath = strXPath + "/CueReviewSpeed";
                    XmlNode speed = odDefault.getXmlNode(childPath);
                    if (speed == null)
                    {
                        // A model without a default CueReviewSpeed is skipped.
                        continue;
                    }

                    // ノードが存在するかチェックする
                    XmlNode profileNode = odProfile.getXmlNode(childPath);
                    if (profileNode != null)
                    {
                        // An existing CueReviewSpeed is kept unchanged.
                        continue;
                    }

                    XmlNode parentNode = odProfile.getXmlNode(strXPath);
                    if (parentNode == null)
                    {
                        continue;
                    }

                    // Created in the profile document so it can be appended there.
                    XmlElement elem = odProfile.XML.CreateElement(speed.Name);
                    // ファイルバージョン1.0.6.0が存在しないケースがあるため、最新のバージョン1.0.6.xのCueReviewSoundの値が設定されている場合はそれを参照
                    XmlNode cueReviewSound = odProfile.getXmlNode(strXPath + "/CueReviewSound");
                    // When the profile already has a CueReviewSound under the same element, its
                    // attribute names and values are copied instead of the default CueReviewSpeed
                    // attributes, so user settings carry over.
                    if (cueReviewSound == null)
                    {
                        for (int j = 0; j < speed.Attributes.Count; j++)
                        {
                            elem.SetAttribute(speed.Attributes[j].Name, speed.Attributes[j].Value);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < cueReviewSound.Attributes.Count; j++)
                        {
                            elem.SetAttribute(cueReviewSound.Attributes[j].Name, cueReviewSound.Attributes[j].Value);
                        }
                    }
                    // Child content always comes from the default, whichever source supplied the
                    // attributes.
                    elem.InnerXml = speed.InnerXml;

                    // The append result is not checked.
                    parentNode.AppendChild(elem);
                }
                catch
                {
                }
            }

            // Always success, whatever happened for either model.
            return Return.retSuccess;
        }

        /// <summary>
        /// コンフィグファイルを更新する
        /// </summary>
        protected Return UpdateConfigFile_1_0_8_0(ref string profileVersion,
                                                  ref OdProfileData odProfile,
                                                  OdDefaultData odDefault)
        {
            // Null documents return retError before either helper runs.
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            // Both helpers run in order, and neither result is checked.
            UpdateConfigFile_1_0_8_0ForDisplaySynchronize(ref odProfile, odDefault);
            UpdateConfigFile_1_0_8_0ForDefaultAuthorAndWorktype(ref odProfile, odDefault);

            // Written even when either helper added nothing.
            profileVersion = "1.0.9.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// Displayプロファイルを更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_8_0ForDisplaySynchronize(ref OdProfileData odProfile,
                                                                     OdDefaultData odDefault)
        {
            // The try is inside the loop, so a failure for strDm still lets strTm be processed.
            for (int modelType = 0; modelType < 2; modelType++)
            {
                try
                {
                    // Pass 0 uses strDm and pass 1 uses strTm.
                    string modelTypeData = (modelType == 0 ? strDm : strTm);
                    string sXPath = string.Format(strWfGeneralXPath, modelTypeData);
                    // The parent is the SynchronizeTime node under the general workflow path, and
                    // Display goes directly beneath it.
                    sXPath += "/SynchronizeTime";
                    string childXPath = sXPath + "/Display";
                    XmlNode defaultNode = odDefault.getXmlNode(childXPath);
                    if (defaultNode == null)
                    {
                        // Nothing to copy when the default lacks Display for this model type.
                        continue;
                    }

                    XmlNode profileNode = odProfile.getXmlNode(childXPath);
                    if (profileNode != null)
                    {
                        // An existing Display node is kept, so the step does not add it twice.
                        continue;
                    }

                    XmlNode parentNode = odProfile.getXmlNode(sXPath);
                    if (parentNode == null)
                    {
                        // Without a SynchronizeTime node in the profile, this model type is
                        // skipped.
                        continue;
                    }

                    // A fresh element in the profile document takes the default's name and
                    // attributes.
                    XmlElement elem = odProfile.XML.CreateElement(defaultNode.Name);
                    for (int i = 0; i < defaultNode.Attributes.Count; i++)
                    {
                        elem.SetAttribute(defaultNode.Attributes[i].Name, defaultNode.Attributes[i].Value);
                    }
                    elem.InnerXml = defaultNode.InnerXml;

                    // The append result is not checked.
                    parentNode.AppendChild(elem);
                }
                catch
                {
                }
            }

            // Always success.
            return Return.retSuccess;
        }

        /// <summary>
        /// Passes the profile reference and default data to two static helpers on
        /// OptionManagerUpdate109, author list before worktype list, and reports success regardless
        /// of what they did.
        /// </summary>
        private Return UpdateConfigFile_1_0_8_0ForDefaultAuthorAndWorktype(ref OdProfileData odProfile,
                                                                           OdDefaultData odDefault)
        {
            // Update default author list and worktype list
            OptionManagerUpdate109.UpdateConfigFile_1_0_8_0ForDefaultAuthor(ref odProfile, odDefault);
            // The return value of the worktype update is not used.
            OptionManagerUpdate109.UpdateConfigFile_1_0_8_0ForDefaultWorktype(ref odProfile, odDefault);

            return Return.retSuccess;
        }
        
        /// <summary>
        /// Runs four attribute and node updates plus the DS-2800 device addition, ignores all their
        /// results, and advances the version to 1.0.10.0.
        /// </summary>
        protected Return UpdateConfigFile_1_0_9_0(ref string profileVersion,
                                                  ref OdProfileData odProfile,
                                                  OdDefaultData odDefault)
        {
            // Null documents return retError before any helper runs.
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            // The helpers run in this fixed order against the same profile.
            UpdateConfigFile_1_0_9_0ForDisableSDCardSlot(ref odProfile, odDefault);
            UpdateConfigFile_1_0_9_0ForDeviceUpdate(ref odProfile, odDefault);
            UpdateConfigFile_1_0_9_0ForTransferAttribute(ref odProfile, odDefault);
            UpdateConfigFile_1_0_9_0ForFtpProtocol(ref odProfile, odDefault);

            // Adds the DS-2800 device subtree from the default if the profile lacks it, using the
            // same helper as the DS-2400 addition.
            UpdateConfigFileForDevice("DS-2800", ref odProfile, odDefault);

            // Written whatever the helpers returned.
            profileVersion = "1.0.10.0";
            SetProfileVersion(profileVersion, ref odProfile);
            return Return.retSuccess;
        }
        
        /// <summary>
        /// DisableSDCardSlotプロファイルを更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_9_0ForDisableSDCardSlot(ref OdProfileData odProfile,
                                                                    OdDefaultData odDefault)
        {
            // Pass 0 handles DS3400 and pass 1 handles DS5000.
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    string modelName = (i == 0 ? DS3400 : DS5000);
                    // Element type "1" of the strDm device is the parent of DisableSDCardSlot.
                    string strXPath = string.Format(strDvDeviceRecXPath, strDm, modelName, "1");
                    string childPath = strXPath + "/DisableSDCardSlot";
                    XmlNode disableSDCardSlot = odDefault.getXmlNode(childPath);
                    if (disableSDCardSlot == null)
                    {
                        // This returns instead of continuing, so when DS3400 has no default node
                        // the DS5000 pass never runs; the same holds for the two checks below.
                        return Return.retSuccess;
                    }

                    // ノードが存在するかチェックする
                    XmlNode profileNode = odProfile.getXmlNode(childPath);
                    if (profileNode != null)
                    {
                        // An existing DisableSDCardSlot likewise ends the method before the second
                        // model.
                        return Return.retSuccess;
                    }

                    XmlNode parentNode = odProfile.getXmlNode(strXPath);
                    if (parentNode == null)
                    {
                        // A missing parent in the profile also ends the method.
                        return Return.retSuccess;
                    }

                    XmlElement elem = odProfile.XML.CreateElement(disableSDCardSlot.Name);
                    // ファイルバージョン1.0.9.0が存在しないケースがあるため、最新のバージョンのCardSelectの値が設定されている場合はそれを参照
                    XmlNode cardSelect = odProfile.getXmlNode(strXPath + "/CardSelect");
                    // When the profile has CardSelect under the same element, its attribute names
                    // and values are copied instead of the default's, carrying over user settings.
                    if (cardSelect == null)
                    {
                        for (int j = 0; j < disableSDCardSlot.Attributes.Count; j++)
                        {
                            elem.SetAttribute(disableSDCardSlot.Attributes[j].Name, disableSDCardSlot.Attributes[j].Value);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < cardSelect.Attributes.Count; j++)
                        {
                            elem.SetAttribute(cardSelect.Attributes[j].Name, cardSelect.Attributes[j].Value);
                        }
                    }
                    // Child content always comes from the default node.
                    elem.InnerXml = disableSDCardSlot.InnerXml;

                    if (parentNode.AppendChild(elem) == null)
                    {
                        // Even a null append result is reported as success.
                        return Return.retSuccess;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Reached after both passes finish, or after an exception skipped part of the work.
            return Return.retSuccess;
        }
        
        /// <summary>
        /// DeviceUpdateプロファイルに属性値を追加する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_9_0ForDeviceUpdate(ref OdProfileData odProfile,
                                                               OdDefaultData odDefault)
        {
            // 追加属性パス
            string strDeviceUpdate = "/Profile/IdInformation/Management/Permission/DeviceUpdate";
            // The outer try turns any exception into retError, unlike most helpers in this chain.
            try
            {
                // デバイスアップデートがすでにプロファイルに存在する場合はスキップする
                if (odProfile.getXmlNode(strDeviceUpdate) != null)
                {
                    // Already present means nothing to do.
                    return Return.retSuccess;
                }
                XmlNode parentNode = odProfile.getXmlNode(strMnPermissionXPath);
                if (parentNode == null)
                {
                    // The node cannot be placed without the management permission parent.
                    return Return.retError;
                }

                // ImportNode with true makes a deep copy of the default node that belongs to the
                // profile document, which is needed before AppendChild.
                XmlNode importNode = odProfile.XML.ImportNode(odDefault.getXmlNode(strDeviceUpdate), true);
                if (importNode == null)
                {
                    return Return.retError;
                }

                try
                {
                    // Tries to carry over the current Permission/Enabled value into the copy; any
                    // failure here is swallowed and the default's value is kept.
                    string enabledValue = odProfile.getXmlNode("/Profile/IdInformation/Management/Permission/Permission/Enabled").InnerText;
                    importNode.SelectSingleNode("/Enabled").InnerText = enabledValue;
                }
                catch (Exception)
                {
                }
                // Appended whether or not the Enabled value was carried over.
                parentNode.AppendChild(importNode);
            }
            catch (Exception)
            {
                // Any exception outside the inner try, such as during import or append, is
                // reported as an error.
                return Return.retError;
            }
            // Reached after the node was appended.
            return Return.retSuccess;
        }
        
        /// <summary>
        /// AF属性のコンフィグファイルを更新する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_9_0ForTransferAttribute(ref OdProfileData odProfile,
                                                                    OdDefaultData odDefault)
        {
            // ElemetType GeneralUsrのElementIDが1のノード。
            foreach (string modelName in new string[] { "DS-2400", "DS-3300", "DS-4000" })
            {
                // Each loop hands one model name at a time to an UpdateTransferAttr_ helper, in
                // places with a fixed string argument; the sets of models differ per loop and all
                // return values are ignored.
                UpdateTransferAttr_ElemetType001(ref odProfile, modelName);
            }
            // ElemetType TrscribingSettingのElementIDが100のノード。
            foreach (string modelName in new string[] { "DS-3300", "DS-4000" })
            {
                // The same helper is called with "3", "7" and "8" in the next loops, each for the
                // DS-3300 and DS-4000 names.
                UpdateTransferAttr_ElemetTypeBasicValueOnly(ref odProfile, modelName, "3");
            }
            // ElemetType EditMenuのElementIDが1のノード。
            foreach (string modelName in new string[] { "DS-3300", "DS-4000" })
            {
                UpdateTransferAttr_ElemetTypeBasicValueOnly(ref odProfile, modelName, "7");
            }
            // ElemetType EditMenuのElementIDが1のノード。
            foreach (string modelName in new string[] { "DS-3300", "DS-4000" })
            {
                UpdateTransferAttr_ElemetTypeBasicValueOnly(ref odProfile, modelName, "8");
            }
            foreach (string modelName in new string[] { "DS-3300", "DS-4000" })
            {
                UpdateTransferAttr_ElemetType011(ref odProfile, modelName);
            }
            foreach (string modelName in new string[] { "DS-2400", DS3400, DS5000 })
            {
                // "101" through "103" cover DS-2400, DS3400 and DS5000, while "104" and "105"
                // below cover only DS3400 and DS5000.
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile, modelName, "101");
            }
            foreach (string modelName in new string[] { "DS-2400", DS3400, DS5000 })
            {
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile, modelName, "102");
            }
            foreach (string modelName in new string[] { "DS-2400", DS3400, DS5000 })
            {
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile, modelName, "103");
            }

            foreach (string modelName in new string[] { DS3400, DS5000 })
            {
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile, modelName, "104");
            }
            foreach (string modelName in new string[] { DS3400, DS5000 })
            {
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile, modelName, "105");
            }
            
            // ElemetType MicSetting のElementIDが6のノード。
            foreach (string modelName in new string[]{DS3400,DS5000})
            {
                // The numbered helpers 106 to 109 and 111 are each applied to DS3400 and DS5000
                // only.
                UpdateTransferAttr_ElemetType106(ref odProfile,modelName);
            }
            // ElemetType RecSetting のElementIDが1のノード。
            foreach (string modelName in new string[]{DS3400,DS5000})
            {
                UpdateTransferAttr_ElemetType107(ref odProfile,modelName);
            }
            // ElemetType MicSetting のElementIDが2のノード。
            foreach (string modelName in new string[]{DS3400,DS5000})
            {
                UpdateTransferAttr_ElemetType108(ref odProfile,modelName);
            }
            // ElemetType MicSetting のElementIDが3のノード。
            foreach (string modelName in new string[] { DS3400, DS5000 })
            {
                UpdateTransferAttr_ElemetType109(ref odProfile, modelName);
            }
            // ElemetType Recorder のElementIDが5のノード。
            foreach (string modelName in new string[]{DS3400,DS5000})
            {
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile,modelName,"110");
            }
            // ElemetType Mobility のElementIDが10のノード。
            foreach (string modelName in new string[] { DS3400, DS5000 })
            {
                UpdateTransferAttr_ElemetType111(ref odProfile, modelName);
            }

            // ElemetType Dialog のElementIDが1のノード。
            foreach (string modelName in new string[]{DS5000})
            {
                // Only DS5000 is passed for "112".
                UpdateTransferAttr_ElemetTypeBasicValueLock(ref odProfile,modelName,"112");
            }

            // Always success; none of the helper calls is checked.
            return Return.retSuccess;
        }
        
        /// <summary>
        /// FTPプロファイルのサーバ情報にプロトコルを追加する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_9_0ForFtpProtocol(ref OdProfileData odProfile,
                                                              OdDefaultData odDefault)
        {
            // Any exception returns retError, but Protocol elements appended before it stay in the
            // profile.
            try
            {
                StringBuilder xPath = new StringBuilder();
                // uiModelType equal to 1 selects strDm; any other value selects strTm.
                xPath.AppendFormat("/Profile/{0}/MailFtp/FTP/FTP/ProfileList/Profile/ServerInformation", uiModelType == 1 ? strDm : strTm);
                XmlNodeList xmlNodeList = odProfile.getXmlNodes(xPath.ToString());
                if (xmlNodeList == null)
                {
                    // A null node list is reported as an error.
                    return Return.retError;
                }

                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    // Each ServerInformation node is copied into its own XmlDocument so
                    // CfgMfFTPProfile can parse it alone; changes to that copy do not reach the
                    // profile.
                    XmlDocument newXmlDocument = new XmlDocument();
                    newXmlDocument.LoadXml(xmlNode.OuterXml);
                    CfgMfFTPProfile cfgMfFTPProfile = new CfgMfFTPProfile(newXmlDocument);

                    // When the parsed protocol value is String.Empty, an empty Protocol element is
                    // added; a server whose protocol is already set is left alone.
                    if (cfgMfFTPProfile.strServerInformationProtocol == String.Empty)
                    {
                        // The element is created in the profile document and appended to the live
                        // ServerInformation node, not to the standalone copy.
                        XmlNode elem = odProfile.XML.CreateElement("Protocol");
                        xmlNode.AppendChild(elem);
                    }
                }
            }
            catch (Exception)
            {
                // Parsing or loading errors for any server end the loop with retError.
                return Return.retError;
            }
            // Reached after every ServerInformation node was checked.
            return Return.retSuccess;
        }

        #endregion //update function
    }
}
