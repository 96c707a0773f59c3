using System;
using System.Collections.Generic;
using System.Xml;
namespace OptionManagement
{
    public partial class IOptionManager
    {
        /////////////////////////////////////////////////////////////////////////
        /** @brief	設定要素ノードを追加する

        @note	不足分の要素ノードをテンプレートから補完する。

        @param [in]	targetNodePath	追加対象の要素ノードのパス
        @param [in]	targetParentNodePath	追加先のの要素ノードのパス
        @param [in][out]	correntConfigXml	編集対象の設定情報のxmlデータ
        @param [in]	defaultConfigXml	編集対象の設定情報のxmlデータ

        @retval	retSuccess		正常復帰
        @retval	retError		異常終了
        */
        internal static Return AppendNode(string targetNodePath, string targetParentNodePath, ref XmlData correntConfigXml, XmlData defaultConfigXml)
        {
            // Any exception from the lookups, the import or the append is logged with its message
            // and returned as retError, so callers only ever see a Return code.
            try
            {
                XmlNode node;

                //アップグレードプロファイルに置換先ノードが存在するか確認
                node = correntConfigXml.getXmlNode(targetNodePath);
                // A node already at the target path counts as success and nothing changes. This
                // lets the upgrade steps call AppendNode more than once, or on partly upgraded
                // profiles, without creating duplicate elements.
                if (node != null)
                {
                    iDssLog_.Info(System.Reflection.MethodBase.GetCurrentMethod(), "targetNode != null. path=[{0}]", targetNodePath);
                    return Return.retSuccess;
                }

                //置換親ノードを取得
                XmlNode parentNode = correntConfigXml.getXmlNode(targetParentNodePath);
                // The parent must already exist in the current profile. This method adds only the
                // single target node and does not build missing ancestors, so a missing parent is
                // a hard error.
                if (parentNode == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "parentNode is null. path={0}", targetParentNodePath);
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "parentNode is null. path={0}", targetParentNodePath);
                    return Return.retError;
                }
                //テンプレートプロファイルから追加対象ノードを取得
                node = defaultConfigXml.getXmlNode(targetNodePath);
                // The same path is looked up in the template. If the template lacks it too, there
                // is nothing to copy and the step fails.
                if (node == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "targetNode is null. path={0}", targetNodePath);
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "targetNode is null. path={0}", targetNodePath);
                    return Return.retError;
                }

                //アップグレードプロファイルの追加対象ノードにも登録
                XmlNode appendNode = correntConfigXml.XML.ImportNode(node, true);
                // ImportNode with deep set to true makes a copy of the template node and its whole
                // subtree, owned by the current document. A node that belongs to another
                // XmlDocument cannot be appended directly, so this import must come before
                // AppendChild.
                if (appendNode == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetNodePath);
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetNodePath);
                    return Return.retError;
                }
                // AppendChild places the imported copy as the last child of the parent, so the new
                // element lands after any siblings already there.
                if (parentNode.AppendChild(appendNode) == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetNodePath);
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "appendedNode is null. path={0}", targetNodePath);
                    return Return.retError;
                }
            }
            catch (System.Exception ex)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }

            // Reached only when the node already existed or was appended without error.
            return Return.retSuccess;
        }

        #region UpdateConfigFile_6_1_0_0forDVFunctionButtonList
        /// <summary>
        /// (DVFunctionButtonList/DVFunctionButtonList2)の更新＆要素の作成
        /// </summary>
        private Return UpdateConfigFile_6_1_0_0forDVFunctionButtonList(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // A separate XmlData variable is needed because a ref argument must have exactly the
            // parameter's declared type. The callee edits nodes through it and does not replace
            // it.
            XmlData profileXml = odProfile;

            //6.1.0.0のコンフィグはDVFunctionButtonListは存在しないため、このメソッド単体ではUpdateConfigFileを実行できない。
            return UpdateConfigFile_6_1_0_0forDVFunctionButtonList(ref profileXml,
        odDefault,
        DvFunctionButtonList2XPath,
        DvFunctionButtonXPath,
        DvFunctionButtonListValueXPath,
        DvFunctionButtonList2ValueXPath,
        DvFunctionButtonListTransferXPath,
        DvFunctionButtonList2TransferXPath);
        }

        /// <summary>
        /// The two node-path formats take the device name as {0}. The four value and attribute
        /// formats take the device as {0}, the function as {1} and the mode as {2}. With isDcp
        /// true, a failed append is not reported in the result, and attributes are not copied.
        /// </summary>
        public static Return UpdateConfigFile_6_1_0_0forDVFunctionButtonList(ref XmlData curentConfigXml, XmlData defaultConfigXml,
            string targetNodePathFormat, string targetParentNodePathFormat,
            string functionButtonListValueXPathFormat, string functionButtonList2ValueXPathFormat,
            string functionButtonListAttributeXPathFormat, string functionButtonList2AttributeXPathFormat,
            bool isDcp = false)
        {
            try
            {
                // retReturn holds the overall result while the loop goes on, so one failing device
                // does not stop the others from being processed.
                Return retReturn = Return.retSuccess;

                Return retUpdateReturn = Return.retSuccess;

                // These four devices are processed in this fixed order. Each gets its own append
                // followed by its own value copy.
                string[] deviceNameList = { DS3400, DS5000, DS7000, DS3500 };
                foreach (string deviceName in deviceNameList)
                {
                    //FunctionButtonの情報をコピー
                    string functionButtonListPath = string.Format(targetNodePathFormat, deviceName);
                    string parentPath = string.Format(targetParentNodePathFormat, deviceName);
                    retUpdateReturn = AppendNode(functionButtonListPath, parentPath, ref curentConfigXml, defaultConfigXml);

                    // When the append fails, the copy for that device is skipped, because the
                    // target list may not exist. In DCP mode the failure is also left out of the
                    // overall result, so the method can still return success.
                    if (retUpdateReturn != Return.retSuccess)
                    {
                        if (!isDcp)
                        {
                            retReturn = retUpdateReturn;
                        }
                        continue;
                    }
                    //Value,Attributeの値をDVFunctionButtonList2にコピー
                    retUpdateReturn = UpdateDVFunctionButtonList2(ref curentConfigXml, deviceName,
                                                functionButtonListValueXPathFormat, functionButtonList2ValueXPathFormat,
                                                functionButtonListAttributeXPathFormat, functionButtonList2AttributeXPathFormat, isDcp);
                    // Copy failures are recorded whatever isDcp is, unlike the append failures
                    // above.
                    if (retUpdateReturn != Return.retSuccess)
                    {
                        retReturn = retUpdateReturn;
                    }
                }
                return retReturn;
            }
            catch (System.Exception)
            {
                // An exception anywhere in the loop returns retError at once, and devices not yet
                // reached are left untouched.
                return Return.retError;
            }
        }

        /// <summary>
        /// DVFunctionButtonList2の更新
        /// </summary>
        private static Return UpdateDVFunctionButtonList2(ref XmlData configXml, string deviceName,
            string functionButtonListValueXPathFormat, string functionButtonList2ValueXPathFormat,
            string functionButtonListAttributeXPathFormat, string functionButtonList2AttributeXPathFormat,
            bool isDcp)
        {
            try
            {
                Return retReturn = Return.retSuccess;
                // Each device is handled as the full cross product of functions and modes: 3
                // functions by 4 modes gives 12 value copies per device, plus 12 attribute copies
                // unless isDcp is set.
                string[] functionNameList = { strFunctionButtonF1, strFunctionButtonF2, strFunctionButtonF3 };
                string[] functionModeNameList = { FunctionButtonNEWMode, FunctionButtonSTOPMode, FunctionButtonRECMode, FunctionButtonPLAYMode };
                foreach (string functionName in functionNameList)
                {
                    foreach (string functionMode in functionModeNameList)
                    {
                        //Valueのコピー
                        string functionButtonListValuePath = string.Format(functionButtonListValueXPathFormat, deviceName, functionName, functionMode);
                        XmlNode functionButtonListValueNode = configXml.getXmlNode(functionButtonListValuePath);
                        // A missing node records retError and moves on to the next mode instead of
                        // stopping, so every combination that does exist still gets copied.
                        if (functionButtonListValueNode == null)
                        {
                            Assert(System.Reflection.MethodBase.GetCurrentMethod(), "odProfile.getXmlNode() is null. path={0}", functionButtonListValuePath);
                            retReturn = Return.retError;
                            continue;
                        }

                        string functionButtonList2ValuePath = string.Format(functionButtonList2ValueXPathFormat, deviceName, functionName, functionMode);
                        XmlNode functionButtonList2ValueNode = configXml.getXmlNode(functionButtonList2ValuePath);
                        if (functionButtonList2ValueNode == null)
                        {
                            Assert(System.Reflection.MethodBase.GetCurrentMethod(), "odProfile.getXmlNode() is null. path={0}", functionButtonList2ValuePath);
                            retReturn = Return.retError;
                            continue;
                        }
                        // Setting InnerXml replaces the whole content of the second list's node
                        // with the first list's content, child markup included, not just its text.
                        functionButtonList2ValueNode.InnerXml = functionButtonListValueNode.InnerXml;

                        //Attributeのコピー
                        if (!isDcp)
                        {
                            // The attribute paths are filled with the same device, function and
                            // mode arguments as the value paths, so each pair lines up one to one.
                            string functionButtonListAttributePath = string.Format(functionButtonListAttributeXPathFormat, deviceName, functionName, functionMode);
                            XmlNode functionButtonListAttributeNode = configXml.getXmlNode(functionButtonListAttributePath);
                            if (functionButtonListAttributeNode == null)
                            {
                                Assert(System.Reflection.MethodBase.GetCurrentMethod(), "odProfile.getXmlNode() is null. path={0}", functionButtonListAttributePath);
                                retReturn = Return.retError;
                                // This continue moves to the next mode. The value copied just
                                // above stays in place even though the attribute copy failed.
                                continue;
                            }

                            string functionButtonList2AttributePath = string.Format(functionButtonList2AttributeXPathFormat, deviceName, functionName, functionMode);
                            XmlNode functionButtonList2AttributeNode = configXml.getXmlNode(functionButtonList2AttributePath);
                            if (functionButtonList2AttributeNode == null)
                            {
                                Assert(System.Reflection.MethodBase.GetCurrentMethod(), "odProfile.getXmlNode() is null. path={0}", functionButtonList2AttributePath);
                                retReturn = Return.retError;
                                continue;
                            }
                            functionButtonList2AttributeNode.InnerXml = functionButtonListAttributeNode.InnerXml;
                        }
                    }
                }
                return retReturn;
            }
            catch (System.Exception)
            {
                // Any exception returns retError, and combinations already copied before it stay
                // changed in the profile.
                return Return.retError;
            }
        }
        #endregion //UpdateConfigFile_6_1_0_0forDVFunctionButtonList

        #region UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition
        /// <summary>
        /// DVFolderVoiceRecognitionの更新
        /// </summary>
        private Return UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Same type adaptation as the function button wrapper: the ref parameter needs a
            // variable declared as XmlData.
            XmlData profileXml = odProfile;

            //6.1.0.0のコンフィグはDVFolderVoiceRecognitionは存在しないため、このメソッド単体ではUpdateConfigFileを実行できない。
            return UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition(ref profileXml,
        odDefault,
        DvFolderDesignFolderVRXPath,
        DvFolderDesignFolderXPath);
        }

        /// <summary>
        /// Both formats take the device name as {0}. The target format names the voice recognition
        /// node to copy from the template, and the parent format names where it must go in the
        /// profile.
        /// </summary>
        public static Return UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition(ref XmlData curentConfigXml,
            XmlData defaultConfigXml,
            string targetNodePathFormat, string targetParentNodePathFormat,
            bool isDcp = false)
        {
            try
            {
                Return retReturn = Return.retSuccess;

                Return retUpdateReturn = Return.retSuccess;

                // Only these two devices receive the voice recognition node.
                string[] deviceNameList = { DS7000, DS3500 };
                foreach (string deviceName in deviceNameList)
                {
                    //DVFolderVoiceRecognitionがない場合は追加
                    string dVFolderVoiceRecognitionPath = string.Format(targetNodePathFormat, deviceName);
                    string parentPath = string.Format(targetParentNodePathFormat, deviceName);
                    retUpdateReturn = AppendNodeForFolderVoiceRecognition(dVFolderVoiceRecognitionPath, parentPath, ref curentConfigXml, defaultConfigXml);

                    // In DCP mode failures are ignored entirely, so the method can return success
                    // even when nothing was added for either device.
                    if (retUpdateReturn != Return.retSuccess && !isDcp)
                    {
                        retReturn = retUpdateReturn;
                        continue;
                    }
                }
                return retReturn;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }

        /// <summary>
        /// 設定要素ノードを追加する。
        /// 不足分の要素ノードをテンプレートから補完する。
        /// </summary>
        /// <param name="targetNodePath">追加対象の要素ノードのパス</param>
        /// <param name="targetParentNodePath">追加先のの要素ノードのパス</param>
        /// <param name="odProfile">編集対象の設定情報のxmlデータ</param>
        /// <param name="odDefault">編集対象の設定情報のxmlデータ</param>
        /// <returns>Return.retSuccess or Return.retError</returns>
        private static Return AppendNodeForFolderVoiceRecognition(string targetNodePath, string targetParentNodePath, ref XmlData odProfile, XmlData odDefault)
        {
            try
            {
                // The parent path may match several nodes. Each match is checked and filled
                // separately, unlike AppendNode, which handles a single parent.
                XmlNodeList parentNodeList = odProfile.getXmlNodes(targetParentNodePath);
                // No matching parent at all is an error, because the voice recognition node has
                // nowhere to go.
                if (parentNodeList.Count == 0)
                {
                    return Return.retError;
                }

                Return retReturn = Return.retSuccess;
                foreach (XmlNode parentNode in parentNodeList)
                {
                    bool isExistFolderVR = false;
                    // Existence is tested by comparing direct child names with DvFolderVR, not by
                    // the full target path. A matching child directly under this parent is enough
                    // to skip it.
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        if (string.Equals(childNode.Name, DvFolderVR))
                        {
                            isExistFolderVR = true;
                            break;
                        }
                    }

                    if (!isExistFolderVR)
                    {
                        // The template node is imported afresh for each parent that lacks it, so
                        // every parent receives its own deep copy rather than one shared node.
                        XmlNode appendNode = odProfile.XML.ImportNode(odDefault.getXmlNode(targetNodePath), true);
                        if (appendNode == null)
                        {
                            // A failed import marks the result as an error, but the loop continues
                            // with the remaining parents.
                            retReturn = Return.retError;
                        }
                        else
                        {
                            parentNode.AppendChild(appendNode);
                        }
                    }
                }
                return retReturn;
            }
            catch (Exception)
            {
                // An exception returns retError; parents already filled before it keep their new
                // child.
                return Return.retError;
            }
        }
        #endregion UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition

        #region UpdateConfigFile_6_1_0_0forWfRenameFormatList
        /// <summary>
        /// WFのフォーマットリストを6.1.0.0基準で更新する
        /// 6.0.0.0の転送後整理化名であれば6.1.0.0の状態に合わせる
        /// </summary>
        /// <param name="odProfile">アップグレードプロファイル</param>
        /// <returns>Return.retSuccess or Return.retError</returns>
        private Return UpdateConfigFile_6_1_0_0forWfRenameFormatList(ref OdProfileData odProfile)
        {
            try
            {
                Return retReturn = Return.retSuccess;
                Return retAppendReturn = Return.retSuccess;

                // Two device groups times three sub-categories gives six pairs. The DM group with
                // Receive is skipped, leaving five pairs that are processed.
                string[] deviceList = new string[] { strDm, strTm };
                foreach (string device in deviceList)
                {
                    foreach (string subCategory in new string[] { WfSubCategoryDownload, WfSubCategoryImport, WfSubCategoryReceive })
                    {
                        // DM/Receive から v7.6以前のコンフィグを読込んだ場合に発生する事象の対策
                        if (device == strDm && subCategory == WfSubCategoryReceive)
                        {
                            continue;
                        }

                        string formatListNodePath = string.Format(WfRenameFormatListXPath, device, subCategory);
                        string parentNodePath = string.Format(WfRenameXPath, device, subCategory);

                        // The sub-category is passed along because it decides the type attribute
                        // of the single new entry added to the list.
                        retAppendReturn = AppendNodeForFormatList(formatListNodePath, parentNodePath, ref odProfile, subCategory);

                        if (retAppendReturn != Return.retSuccess)
                        {
                            // A failing pair is recorded and the remaining pairs still run.
                            retReturn = retAppendReturn;
                            continue;
                        }
                    }
                }
                return retReturn;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }

        /// <summary>
        /// 設定要素ノードを追加する。
        /// 既に該当要素ノードが存在する場合は、何もしない。
        /// </summary>
        /// <param name="formatListNodePath">追加対象の要素ノードのパス</param>
        /// <param name="targetParentNodePath">追加先の要素ノードのパス</param>
        /// <param name="odProfile">編集対象の設定情報</param>
        /// <param name="subCategory">サブカテゴリ</param>
        /// <returns>Return.retSuccess or Return.retError</returns>
        private Return AppendNodeForFormatList(string formatListNodePath, string targetParentNodePath, ref OdProfileData odProfile, string subCategory)
        {
            try
            {
                // Without the rename parent there is nowhere to put the new list, so this is an
                // error rather than a skip.
                XmlNode parentNode = odProfile.getXmlNode(targetParentNodePath);
                if (parentNode == null)
                {
                    return Return.retError;
                }

                Return retReturn = Return.retSuccess;

                //アップグレードプロファイルに置換先ノードが存在するか確認
                foreach (XmlNode childNode in parentNode.ChildNodes)
                {
                    // If WfFormatList2 is already a direct child, the profile has been through
                    // this step before. The method returns success and leaves that list untouched.
                    if (string.Equals(childNode.Name, WfFormatList2))
                    {
                        return Return.retSuccess;
                    }
                }

                //格納するリストを作成する
                XmlNode xFormatList = odProfile.XML.ImportNode(odProfile.getXmlNode(formatListNodePath), true);
                // The existing format list is imported from the profile into the same document,
                // which gives a detached deep copy. The original list stays where it is, and only
                // the copy's children are used below.
                if (xFormatList == null)
                {
                    return Return.retError;
                }
                // The new list element is created empty and filled below. It is attached to the
                // parent only at the end, so an early return before that leaves the profile
                // unchanged.
                XmlElement xElement = odProfile.XML.CreateElement(WfFormatList2);

                // xFormatList 内のファイルオブジェクトを xElement に格納する
                // それと同時に最大orderを取得する
                int maxOrderValue = 1;
                // maxOrderValue starts at 1 and ends one above the highest order seen. For
                // children with orders 1, 3 and 2, it goes to 2, then 4, then stays 4, so the
                // added entry gets order 4. An empty list, or children whose order reads as -1,
                // leave it at 1.
                foreach (XmlNode node in xFormatList.ChildNodes)
                {
                    // Deep clones are appended, so the new list holds its own copies of every
                    // existing entry, in the same order.
                    xElement.AppendChild(node.CloneNode(true));
                    int orderValue = GetOrderValue(node);
                    if (maxOrderValue <= orderValue)
                    {
                        maxOrderValue = orderValue + 1;
                    }
                }

                // 一つだけ追加したいノードを追加する
                XmlElement formatElement = CreateFormatElement(odProfile.XML, subCategory, maxOrderValue);
                // Null here means the sub-category was not one of the three known values, or
                // element creation threw. The new list is then not attached at all.
                if (formatElement == null)
                {
                    return Return.retError;
                }
                // The new entry goes last, after all the copied entries, which fits its order
                // being the highest.
                xElement.AppendChild(formatElement);

                //アップグレードプロファイルにインポートし格納する
                parentNode.AppendChild(xElement);

                // On this path the new list has been appended as the last child of the rename
                // parent, next to the original list.
                return retReturn;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }

        /// <summary>
        /// ノードの"order"属性の中身を取得する
        /// </summary>
        /// <param name="node">取得するノード</param>
        /// <returns>失敗したら -1 が帰る</returns>
        private int GetOrderValue(XmlNode node)
        {
            // -1 is returned when no attribute named WfFormatAttributeOrder exists or its value
            // does not parse as an int. Because -1 is below the starting maximum of 1, such nodes
            // never raise the computed order.
            int result = -1;
            foreach (XmlAttribute attr in node.Attributes)  //全属性をチェック
            {
                if (attr.Name.Equals(WfFormatAttributeOrder)) //属性がOrderだったら次をチェック
                {
                    int orderValue;
                    // A non-numeric value ends the search and keeps the -1 result. Later
                    // attributes are not examined.
                    if (!int.TryParse(attr.Value, out orderValue))
                    {
                        break;
                    }
                    result = orderValue; // ここまでの関数実効結果から値を取得する
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定したノードの要素を作成して返す
        /// </summary>
        /// <param name="xmlDoc">アップグレードプロファイル</param>
        /// <param name="subCategory">サブカテゴリ</param>
        /// <param name="order">表示順</param>
        private XmlElement CreateFormatElement(XmlDocument xmlDoc, string subCategory, int order)
        {
            try
            {
                // The element is created by xmlDoc, so it can be appended to nodes of that
                // document without an import.
                XmlElement element = xmlDoc.CreateElement(WfFormatTag);

                // Enable
                XmlAttribute enable = xmlDoc.CreateAttribute(WfFormatAttributeEnable);
                // New entries always start disabled.
                enable.Value = "0";

                // 文書種別
                XmlAttribute type = xmlDoc.CreateAttribute("type");
                int typeValue = 0;
                // The sub-category picks the type value. Any other string returns null, and
                // AppendNodeForFormatList then reports an error.
                switch (subCategory)
                {
                    case WfSubCategoryDownload:
                        typeValue = 20;  // v7.6で文書種別は20
                        break;
                    case WfSubCategoryImport:
                        typeValue = 21;  // v7.6で文書種は21
                        break;
                    case WfSubCategoryReceive:
                        typeValue = 22;  // v7.6で文書種は22
                        break;
                    default:
                        return null;
                }
                type.Value = typeValue.ToString();

                // 表示順
                XmlAttribute xOrder = xmlDoc.CreateAttribute(WfFormatAttributeOrder);
                // The order is written as a decimal string of the value the caller computed from
                // the existing entries.
                xOrder.Value = order.ToString();

                // The attributes are attached in a fixed sequence: enable, then type, then order.
                element.Attributes.Append(enable);
                element.Attributes.Append(type);
                element.Attributes.Append(xOrder);

                return element;
            }
            catch (System.Exception)
            {
                // Any exception returns null, which the caller treats like an unknown
                // sub-category.
                return null;
            }
        }

        #endregion //UpdateConfigFile_6_1_0_0forWfRenameFormatList

        #region UpdateConfigFile_6_2_0_0
        /// <summary>
        /// Applies the click lock, DS5500 and SCP patch additions to the profile from the template,
        /// then advances the version if all of them worked.
        /// </summary>
        protected Return UpdateConfigFile_6_2_0_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both the profile and the template are required; no sub-step runs without them.
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            // isSuccess collects failures while every step below still runs, so an early failure
            // does not stop the later additions.
            bool isSuccess = true;

            //SCPクリックロック対応
            if (UpdateConfigFile_6_2_0_0forClickLock(ref odProfile, odDefault) != Return.retSuccess) 
            {
                isSuccess = false;
            }

            // DS5500の対応
            if (AppendNodeForDevice(DS5500, ref odProfile, odDefault) != Return.retSuccess) 
            {
                isSuccess = false;
            }
            // SCP コントロール 対応
            if (UpdateConfigFile_6_2_0_0forSCP_Patch(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }

            // The version advances only when all three steps succeeded; otherwise profileVersion
            // and the stored version are left unchanged. On success it moves directly to 6.2.2.0.
            if (isSuccess)
            {
                profileVersion = "6.2.2.0";
                SetProfileVersion(profileVersion,ref odProfile);
                return Return.retSuccess;
            }

            return Return.retError;
        }

        /// <summary>
        /// Devices are handled in order, and the first failure returns at once, so devices after it
        /// are not attempted in this call.
        /// </summary>
        private Return UpdateConfigFile_6_2_0_0forClickLock(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            //6.2.0.0 SCPクリックロック対応
            if (AppendClickLockNode(ref odProfile, odDefault, DR2300) != Return.retSuccess)
            {
                return Return.retError;
            }
            if (AppendClickLockNode(ref odProfile, odDefault, DR2200) != Return.retSuccess)
            {
                return Return.retError;
            }
            if (AppendClickLockNode(ref odProfile, odDefault, DR1200) != Return.retSuccess)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        private Return UpdateConfigFile_6_2_0_0forSCP_Patch(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            string[] deviceList = new string[] { strDm, strTm };
            foreach (string device in deviceList)
            {
                // For each device group, the patch version node is copied from the template under
                // that group's application status node.
                string strTargetXPath = string.Format(strApplicationStatusPatchVersionXPath, device);
                string parentNodePath = string.Format(strApplicationStatusXPath, device);

                Return result = AppendNode(strTargetXPath, parentNodePath, ref odProfile, odDefault);
                // Only retError ends the loop early; any other result lets the next device run.
                if (result == Return.retError)
                {
                    return result;
                }
            }

            return Return.retSuccess;
        }

        private Return AppendClickLockNode(ref OdProfileData odProfile, OdDefaultData odDefault, string device)
        {
            // Both paths use the same three format arguments: the DM group, the device and the
            // fixed "301". The target is therefore looked up and placed under the matching device
            // element.
            string strParentNodePath = string.Format(strDvDeviceElementXPath, strDm, device, "301");
            string strTargetXPath = string.Format(DeviceClickLockXPath, strDm, device, "301");

            return AppendNode(strTargetXPath, strParentNodePath, ref odProfile, odDefault);
        }

        #endregion //UpdateConfigFile_6_2_0_0

        #region UpdateConfigFile_6_2_2_0
        protected Return UpdateConfigFile_6_2_2_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            bool isSuccess = true;

            // SCP Click Lock 対応
            if (UpdateConfigFile_6_2_0_0forClickLock(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // DS5500 対応
            if (AppendNodeForDevice(DS5500, ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Field Replacement 対応
            if (UpdateConfigFile_6_2_2_0forFieldReplacement(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Keyboard Settings 対応
            if (UpdateConfigFile_6_2_0_0forKeyboardSettings(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Vr Editor Sleep Setting 対応
            if (UpdateConfigFile_6_2_0_0forVREditorSleepSetting(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Dragon User Command 対応
            if (UpdateConfigFile_6_2_0_0forDragonUserCommand(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Data Loss Prevention 対応
            if (UpdateConfigFile_6_2_2_0forDVDataLossPrevention(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }

            if (isSuccess)
            {
                profileVersion = "6.3.0.0";
                SetProfileVersion(profileVersion,ref odProfile);
                return Return.retSuccess;
            }

            return Return.retError;
        }

        private Return UpdateConfigFile_6_2_2_0forFieldReplacement(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Field replacement is added only for the DM group; the TM group is not touched by
            // this step.
            string parentNodePath = string.Format(strWfVRTextCorrectionXPath, strDm);
            string strTargetXPath = string.Format(WfVRTextCorrectionFieldReplaceXPath, strDm);

            return AppendNode(strTargetXPath, parentNodePath, ref odProfile, odDefault);
        }

        private Return UpdateConfigFile_6_2_2_0forDVDataLossPrevention(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Unlike click lock, every device here is tried even after a failure, and any failure
            // makes the overall result retError.
            string[] deviceList = { DS7000, DS3500, DS5500 };

            Return result = Return.retSuccess;
            foreach (string device in deviceList)
            {
                if (AppendDataLossPreventionNode(ref odProfile, odDefault, device) != Return.retSuccess)
                {
                    result = Return.retError;
                }
            }
            return result;
        }

        private Return AppendDataLossPreventionNode(ref OdProfileData odProfile, OdDefaultData odDefault, string device)
        {
            // Same path pattern as click lock, with "106" as the third format argument for both
            // the parent and the target.
            string strParentNodePath = string.Format(strDvDeviceElementXPath, strDm, device, "106");
            string strTargetXPath = string.Format(DataLossPreventionXPath, strDm, device, "106");

            return AppendNode(strTargetXPath, strParentNodePath, ref odProfile, odDefault);
        }

        #endregion //UpdateConfigFile_6_2_2_0

        #region UpdateConfigFile_6_3_0_0
        /// <summary>
        /// Updates the login language settings, the startup wizard status and the recognition queue
        /// nodes, then advances the version if all succeed.
        /// </summary>
        protected Return UpdateConfigFile_6_3_0_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            // Every sub-step runs regardless of earlier failures; isSuccess decides only whether
            // the version moves on.
            bool isSuccess = true;

            // Id Author Identifier LanguageIndependent
            // プロファイルバージョンを上げてからだと出力したログがおかしくなるため,先に呼び出す.
            if (UpdateConfigFile_6_3_0_0forLanguage(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Application Status対応
            if (UpdateConfigFile_6_3_0_0forApplicationStatus(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }
            // Add To Recognition Queue 2 対応
            if (UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2(ref odProfile, odDefault) != Return.retSuccess)
            {
                isSuccess = false;
            }

            if (isSuccess)
            {
                // On success the profile moves to 6.4.0.0.
                profileVersion = "6.4.0.0";
                SetProfileVersion(profileVersion,ref odProfile);
                return Return.retSuccess;
            }

            return Return.retError;
        }

        /// <summary>
        /// ユーザログイン画面言語設定の言語選択を例外が起きても維持できるように
        /// ロック状態 → ロック解除状態に更新します。(Author , Typist)
        /// 言語選択の値も WEB-UI で選択できる言語に更新します。(Author , Typist)
        /// </summary>
        /// <param name="odProfile">アップグレード対象のプロファイル</param>
        /// <returns>Return.retSuccess or Return.retError</returns>
        private Return UpdateConfigFile_6_3_0_0forLanguage(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Without the author identifier node the language setting cannot be judged, so this is
            // an error.
            XmlNode xNode = odProfile.getXmlNode(strIdAuthorIdentifierXPath);
            if (xNode == null)
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forLanguage", "xNodeがnullです。");
                return Return.retError;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // The node's OuterXml is loaded into a fresh XmlDocument, so CfgIdAuthorIdentifier
            // reads a standalone copy; the profile document is passed in as well.
            xmlDoc.LoadXml(xNode.OuterXml);
            CfgIdAuthorIdentifier cfgIdAuthorIdentifier = new CfgIdAuthorIdentifier(xmlDoc, odProfile.XML);
            // Profiles that do not use the language independent UI type need no change and count
            // as success.
            if (cfgIdAuthorIdentifier.uiType != (uint)CfgIdAuthorIdentifier.UiTypes.LANGUAGE_INDEPENDENT)
            {
                return Return.retSuccess;
            }

            // sect_sys_login_lang_sel/@usr_group_lock = "" Author
            string xPath = string.Format(strUsGeneralLanguageSelectionGroupXPath, strDm);
            // Four lock values are cleared in turn: DM group, DM user, TM group, then TM user. The
            // first failure returns, and any values already cleared stay cleared.
            if (!odProfile.setValue(xPath, ""))
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forLanguage", "setValue(Author Group Lock)がエラーを返しました。");
                return Return.retError;
            }

            // sect_sys_login_lang_sel/@usr_usr_lock = "" Author
            xPath = string.Format(strUsGeneralLanguageSelectionUserXPath, strDm);
            if (!odProfile.setValue(xPath, ""))
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forLanguage", "setValue(Author User Lock)がエラーを返しました。");
                return Return.retError;
            }

            // sect_sys_login_lang_sel/@usr_group_lock = "" Typist
            xPath = string.Format(strUsGeneralLanguageSelectionGroupXPath, strTm);
            if (!odProfile.setValue(xPath, ""))
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forLanguage", "setValue(Typist Group Lock)がエラーを返しました。");
                return Return.retError;
            }

            // sect_sys_login_lang_sel/@usr_usr_lock = "" Typist
            xPath = string.Format(strUsGeneralLanguageSelectionUserXPath, strTm);
            if (!odProfile.setValue(xPath, ""))
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forLanguage", "setValue(Typist User Lock)がエラーを返しました。");
                return Return.retError;
            }

            // The selected language is set only after all four locks have been cleared.
            return SetLanguageWLD(ref odProfile);
        }

        /// <summary>
        /// ユーザログイン画面言語設定の選択言語を
        /// WLDに更新します。(Author , Typist)
        /// </summary>
        /// <param name="odProfile">
        /// アップグレード対象のプロファイル
        /// </param>
        /// <returns>
        /// Return.retSuccess or Return.retError
        /// </returns>
        public Return SetLanguageWLD(ref OdProfileData odProfile)
        {
            // sect_sys_login_lang_sel/@sel_lang = "WLD" Author
            string xPath = string.Format(strUsGeneralLanguageSelectionLanguageXPath, strDm);
            // The DM value is written first. If the TM write then fails, the DM value stays at
            // WLD.
            if (!odProfile.setValue(xPath, strUsGeneralLanguageSelectionWLD))
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "SetLanguageWLD", "setValue(Author)がエラーを返しました。");
                return Return.retError;
            }

            // sect_sys_login_lang_sel/@sel_lang = "WLD" Typist
            xPath = string.Format(strUsGeneralLanguageSelectionLanguageXPath, strTm);
            if (!odProfile.setValue(xPath, strUsGeneralLanguageSelectionWLD))
            {
                iDssLog_.Error(cstrClassNameIOptionManager, "SetLanguageWLD", "setValue(Typist)がエラーを返しました。");
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ユーザデータに保存されている起動ウィザード起動情報を
        /// オプションデータに格納する処理です。
        /// </summary>
        /// <param name="odProfile">アップグレード対象のプロファイル</param>
        /// <param name="odDefault">オプションのデフォルトデータ</param>
        /// <returns>Return.retSuccess or Return.retError</returns>
        private Return UpdateConfigFile_6_3_0_0forApplicationStatus(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            string[] deviceList = new string[] { strDm, strTm };
            foreach (string device in deviceList)
            {
                // Each device's work runs inside its own try. An exception returns retError and
                // stops any devices not yet processed.
                try
                {
                    // XMLパス作成
                    string strTargetXPath = string.Format("/Profile/{0}/ApplicationStatus/StartupWizard", device);
                    string strParentNodePath = string.Format(strApplicationStatusXPath, device);
                    // 追加ノードが既存していないかを確認
                    XmlNode node = odProfile.getXmlNode(strTargetXPath);
                    // An existing StartupWizard node returns success at once, so any device later
                    // in the list is not processed in that call.
                    if (node != null)
                    {
                        // 追加ノードが既存していた場合は追加を取りやめる。
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forApplicationStatus", "追加するノードが既に存在する");
                        return Return.retSuccess;
                    }
                    XmlNode xParentNode = odProfile.getXmlNode(strParentNodePath);
                    // The application status parent must already exist; this step does not create
                    // it.
                    if (xParentNode == null)
                    {
                        // 格納先の親ノードが存在しなかった場合はエラーを返す
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forApplicationStatus", string.Format("parentNode is null. path={0}", strParentNodePath));
                        return Return.retError;
                    }
                    //テンプレートのオプションプロファイルから追加対象ノードを取得
                    node = odDefault.getXmlNode(strTargetXPath);
                    if (node == null)
                    {
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forApplicationStatus", string.Format("targetNode is null. path={0}", strTargetXPath));
                        return Return.retError;
                    }
                    // The template node is deep-copied into the profile document. Its text is the
                    // default that is kept when the user data lookup below cannot decide.
                    XmlNode xAppendNode = odProfile.XML.ImportNode(node, true);
                    if (xAppendNode == null)
                    {
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forApplicationStatus", string.Format("appendNode is null. path={0}", strTargetXPath));
                        return Return.retError;
                    }
                    // UsrOtherSettingのフラグを見て格納する文字を決める
                    if (odAppliData != null)
                    {
                        // odAppliData is a member shared with the rest of the class. When it is
                        // null, the wizard node keeps its template text.
                        try
                        {
                            System.Text.StringBuilder sbTargetXPath = new System.Text.StringBuilder();
                            // The StartUpOptions path takes "1" for the DM group and "2" for any
                            // other device.
                            if(device == strDm)
                            {
                                // AuthorのStartUpOptionsのPath作成
                                sbTargetXPath.AppendFormat(strUsrOtherSettingsStartUpOptionsXPath, "1");
                            }
                            else
                            {
                                // TypistのStartUpOptionsのPath作成
                                sbTargetXPath.AppendFormat(strUsrOtherSettingsStartUpOptionsXPath, "2");
                            }
                            // usr.settings値を取得
                            // XMLのデータがなかった場合は1を格納する.
                            XmlNode nodeUsrOtherSettings = odAppliData.getXmlNode(sbTargetXPath.ToString());
                            // No user entry at all sets the wizard value to "1".
                            if (nodeUsrOtherSettings == null)
                            {
                                xAppendNode.InnerText = "1";
                            }
                            else
                            {
                                // Worked cases: already_started "0" gives "1"; already_started "1"
                                // with after_upgrad "1" gives "1"; already_started "1" with
                                // after_upgrad "0" gives "0". A missing attribute makes the
                                // indexer return null, the Value access throws, and the inner
                                // catch keeps the template text.
                                if (nodeUsrOtherSettings.Attributes["already_started"].Value == "0" || nodeUsrOtherSettings.Attributes["after_upgrad"].Value == "1")
                                {
                                    xAppendNode.InnerText = "1";
                                }
                                else
                                {
                                    xAppendNode.InnerText = "0";
                                }
                            }
                        }
                        catch(Exception)
                        {
                            // エラー時はテンプレートの値のまま格納する
                        }
                    }
                    // xmlにノードを追加する。
                    xParentNode.AppendChild(xAppendNode);
                }
                catch (Exception)
                {
                    // エラー時はエラーを返す
                    return Return.retError;
                }
            }

            // Reached after both device groups have had a wizard node appended.
            return Return.retSuccess;
        }

        /// <summary>
        /// Add To Recognition Queue、Add To Recognition Queue 2の更新
        /// </summary>
        /// <param name="odProfile">アップグレード対象のプロファイル</param>
        /// <param name="odDefault">オプションのデフォルトデータ</param>
        /// <returns>Return.retSuccess or Return.retError</returns>
        private Return UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both device groups get the queue node, and each one is handled fully before the
            // next.
            string[] deviceList = new string[] { strDm, strTm };
            foreach (string device in deviceList)
            {
                try
                {
                    // XMLパス作成
                    string strParentNodePath = string.Format(strWfVRBGQueuingXPath, device);
                    // The target, source and removal paths are all built by appending a suffix
                    // constant to the formatted parent path.
                    string strTargetXPath = strParentNodePath + strWfVRBGAddToQ2XPath;
                    // 追加ノードが既存していないかを確認
                    XmlNode node = odProfile.getXmlNode(strTargetXPath);
                    // Here an existing node skips only this device, with a warning, and moves on;
                    // this differs from the application status step, which returns.
                    if (node != null)
                    {
                        // 追加ノードが既存していた場合は追加を取りやめる。
                        iDssLog_.Warn(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", "追加するノードが既に存在する");
                        continue;
                    }
                    // 格納先の親ノードが存在するかを確認
                    XmlNode xParentNode = odProfile.getXmlNode(strParentNodePath);
                    if (xParentNode == null)
                    {
                        // 格納先の親ノードが存在しなかった場合はエラーを返す
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", string.Format("parentNode is null. path={0}", strParentNodePath));
                        // A missing parent fails the whole step, and the remaining device is not
                        // processed.
                        return Return.retError;
                    }
                    //テンプレートのオプションプロファイルから追加対象ノードを取得
                    node = odDefault.getXmlNode(strTargetXPath);
                    if (node == null)
                    {
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", string.Format("targetNode is null. path={0}", strTargetXPath));
                        return Return.retError;
                    }
                    XmlNode xAppendNode = odProfile.XML.ImportNode(node, true);
                    if (xAppendNode == null)
                    {
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", string.Format("appendNode is null. path={0}", strTargetXPath));
                        return Return.retError;
                    }
                    // Add To Recognitionの値を継承
                    if (device == strTm)
                    {
                        // AddToRecgnitionのパス作成
                        string strTargetXPath2 = strParentNodePath + strWfVRBGAddToQXPath;
                        // AddToRecognitionの存在チェック
                        XmlNode xNode = odProfile.getXmlNode(strTargetXPath2);
                        // For the TM group the new node takes the existing Add To Recognition
                        // Queue text. The DM group keeps the template text. If the source node is
                        // missing, the whole step fails.
                        if (xNode == null)
                        {
                            iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", string.Format("appendNode is null. path={0}", strTargetXPath2));
                            return Return.retError;
                        }
                        // AddToRecognitionの値を追加するノードに継承
                        xAppendNode.InnerText = xNode.InnerText;
                    }
                    // 削除すNodeのパス作成
                    string strDeleteNodePath = strParentNodePath + strWfVRBGStartRecogQXPath;
                    // 削除するノードの存在チェック
                    XmlNode xDelNode = odProfile.XML.SelectSingleNode(strDeleteNodePath);
                    // The node to move is looked up with SelectSingleNode on the profile document
                    // itself, using the same concatenated path style.
                    if (xDelNode == null)
                    {
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", string.Format("xDelNode is null. path={0}", strDeleteNodePath));
                        return Return.retError;
                    }
                    // 削除するノードを格納
                    XmlNode xDeletedNode = xParentNode.RemoveChild(xDelNode);
                    // RemoveChild detaches the node so it can be appended again after the new one;
                    // a node that is not a child of this parent throws, and that is caught below.
                    if (xDeletedNode == null)
                    {
                        iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", string.Format("xDeletedNode is null. path={0}", strDeleteNodePath));
                        return Return.retError;
                    }
                    // xmlにノードを追加する。
                    xParentNode.AppendChild(xAppendNode);
                    // Re-appending places the new node and then the detached node at the end of
                    // the parent. Example: children A, X, B, where X is the removed node, become
                    // A, B, new node, X.
                    xParentNode.AppendChild(xDeletedNode);
                }
                catch (Exception ex)
                {
                    // Any exception is logged with the method name and returns retError for the
                    // whole step.
                    iDssLog_.Error(cstrClassNameIOptionManager, "UpdateConfigFile_6_3_0_0forAddToRecognitionQueue2", "Exception!!", ex);
                    return Return.retError;
                }
            }
            return Return.retSuccess;
        }
        #endregion //UpdateConfigFile_6_3_0_0

        #region UpdateConfigFile_6_4_0_0
        protected Return UpdateConfigFile_6_4_0_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // The method handle is captured once and reused for the entry, exit and
            // conversion-failure log lines.
            System.Reflection.MethodBase THIS_METHOD_NAME = System.Reflection.MethodBase.GetCurrentMethod();
            iDssLog_.Info(THIS_METHOD_NAME, "IN");

            List<string> deviceList = new List<string>();
            deviceList.Add(strDm);
            deviceList.Add(strTm);
            // Five paths per device group: one element and four rate attributes, with {0} as the
            // group name.
            List<string> bbXPathList = new List<string>() { 
                // [Backspaces Per Playback][Profile]
                "/Profile/{0}/UserSetting/PlaybackControl/AutoBackspace/Second",
                // [Winding Speed Adjustment][Profile]
                "/Profile/{0}/UserSetting/PlaybackControl/WindingSpeed/Level1/@rate",
                "/Profile/{0}/UserSetting/PlaybackControl/WindingSpeed/Level2/@rate",
                "/Profile/{0}/UserSetting/PlaybackControl/WindingSpeed/Level3/@rate",
                "/Profile/{0}/UserSetting/PlaybackControl/WindingSpeed/Level4/@rate"
            };
            foreach (string device in deviceList)
            {
                foreach (string xPath in bbXPathList)
                {
                    string strXPath = String.Format(xPath, device);
                    XmlNode xNode = odProfile.getXmlNode(strXPath);
                    // Paths missing from the profile are skipped silently.
                    if (xNode != null)
                    {
                        double dblBackspacesPerPlayback = 0;
                        // TryParse reads the text with the current culture, and the value is
                        // written back with the invariant culture. Under a culture with a comma
                        // decimal separator, "1,5" is stored as "1.5". When parsing fails, the
                        // error is logged and "0" is written.
                        if (!double.TryParse(xNode.InnerText, out dblBackspacesPerPlayback))
                        {
                            iDssLog_.Error(THIS_METHOD_NAME, "Faild Convert:" + strXPath);
                        }
                        ////double.TryParseの引数:
                        ////値を表さない文字列が含まれているか、null または Empty 文字列の場合は false。
                        ////s に含まれる数値を変換できない場合、このメソッドは 0 を返す。
                        xNode.InnerText = dblBackspacesPerPlayback.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            iDssLog_.Info(THIS_METHOD_NAME, "OUT");

            // This step returns success whatever the parse results were. It changes only the ref
            // string to ProfileVersion_6_4_0_1; SetProfileVersion is not called in this method.
            profileVersion = ProfileVersion_6_4_0_1;
            return Return.retSuccess;

        }
        #endregion UpdateConfigFile_6_4_0_0
    }
}
