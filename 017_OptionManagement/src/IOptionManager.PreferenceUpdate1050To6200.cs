using System;
using System.Linq;
using System.Xml;


namespace OptionManagement{
    public partial class IOptionManager
    {
        /// <summary>
        /// For module types 1 and 2, matches each default list view classification to the profile
        /// classification that has the same kind attribute. It then appends a deep copy of the
        /// default's adaptation item to the profile's items, first renumbering orders so the copy
        /// keeps its position. A missing classification list on either side skips that module type.
        /// Any exception returns retError, and changes already made to the profile are not undone.
        /// </summary>
        private Return UpdateListViewInformation(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                // Each module type is handled on its own, so a module type whose lists are missing
                // does not stop the other one.
                for (int wModeType = 1; wModeType <= 2; wModeType++)
                {
                    // 一覧表示分類の定義情報を取得
                    string xClassification = string.Format(strUsrListViewInformationXPath, wModeType) + strUsrclassificationXPath;

                    // The default document's classifications drive the loop; profile
                    // classifications that do not exist in the default are never visited.
                    XmlNodeList xOldClassificationList = odDefault.getXmlNodes(xClassification);
                    if (xOldClassificationList == null)
                    {
                        continue;
                    }

                    XmlNodeList xClassificationList = odProfile.getXmlNodes(xClassification);
                    if (xClassificationList == null)
                    {
                        continue;
                    }

                    foreach (XmlNode xOldClassification in xOldClassificationList)
                    {
                        // 一覧表示分類の定義情報を書き換え対象をKindにて取得
                        string wKindValue = xOldClassification.Attributes["kind"].Value;
                        string xKindWhere = string.Format(xClassification + "[@kind={0}]", wKindValue);
                        XmlNode xTargetClassification = null;
                        // Linear search with string.Compare and ignoreCase true, so kind values
                        // that differ only in letter case still match. The first match wins.
                        foreach (XmlNode xListViewItem in xClassificationList)
                        {
                            if (string.Compare(xListViewItem.Attributes["kind"].Value, wKindValue, true) == 0)
                            {
                                xTargetClassification = xListViewItem;
                                break;
                            }
                        }
                        // A kind that exists only in the default document is skipped rather than
                        // added.
                        if (xTargetClassification == null)
                        {
                            continue;
                        }

                        // Both classifications are expected to have an items child; if either is
                        // missing, the calls below throw and the method returns retError.
                        XmlNode xItemsUpdate = xOldClassification.SelectSingleNode("items");
                        XmlNode xItemsNode = xTargetClassification.SelectSingleNode("items");

                        // 配列の順番を維持させる為に"クイック転送"を調整する
                        XmlNode xQuickTran = xItemsUpdate.SelectSingleNode("adaptation");
                        // A classification whose default items have no adaptation child is left
                        // unchanged.
                        if (xQuickTran != null)
                        {
                            // The default item's order is the slot the copied item will take among
                            // the profile items.
                            int wQuickTranOrder = int.Parse(xQuickTran.Attributes[WfFormatAttributeOrder].Value);
                            bool isUpdateOrder = false;
                            // When the default item's hot-key enabled value is "1", the following
                            // items are always shifted. Otherwise they are shifted only when some
                            // profile item already has a larger order.
                            if (xQuickTran.Attributes[strUsrHotKeyEnabled].Value == "1")
                            {
                                isUpdateOrder = true;
                            }
                            else
                            {
                                // Starting at -1 means an empty items list yields -1, so any
                                // non-negative adaptation order counts as already last and no
                                // shift is needed.
                                int maxOrder = -1;
                                foreach (XmlNode item in xItemsNode.ChildNodes)
                                {
                                    // Every profile item needs a numeric order attribute here; a
                                    // missing or non-numeric one throws.
                                    maxOrder = Math.Max(maxOrder, int.Parse(item.Attributes[WfFormatAttributeOrder].Value));
                                }
                                // "クイック転送"の順番がメニュー項目の中で一番大きくなる場合は調整する必要が無いためスルー
                                if (wQuickTranOrder >= maxOrder)
                                {
                                    isUpdateOrder = false;
                                }
                                else
                                {
                                    isUpdateOrder = true;
                                }
                            }
                            // Example: the adaptation order is 3 and the profile orders are 1, 3
                            // and 5. The items at 3 and 5 become 4 and 6, which frees slot 3 for
                            // the copy, and the item at 1 stays where it is.
                            if (isUpdateOrder)
                            {
                                // "クイック転送"以降のメニュー項目をひとつずらす
                                foreach (XmlNode item in xItemsNode.ChildNodes)
                                {
                                    int wItemOrder = int.Parse(item.Attributes[WfFormatAttributeOrder].Value);
                                    if (wQuickTranOrder <= wItemOrder)
                                    {
                                        item.Attributes[WfFormatAttributeOrder].Value = (wItemOrder + 1).ToString();
                                    }
                                }
                            }

                            // ImportNode with deep true copies the default node and its children
                            // into the profile's own XmlDocument. AppendChild needs this, because
                            // it rejects a node created by another document.
                            XmlNode xItemNew = odProfile.XML.ImportNode(xQuickTran, true);
                            xItemsNode.AppendChild(xItemNew);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Typical causes are int.Parse on a non-numeric order and a null attribute lookup.
                return Return.retError;
            }

            return Return.retSuccess;

        }

        /// <summary>
        /// Adds the DS7000 connected node under the parent node of module type 1, copying it from
        /// the default document. A missing default node or a missing profile parent gives retError.
        /// If the profile already has the node, the method succeeds without making changes.
        /// </summary>
        private Return UpdateCustomizedDS7000Options(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                // parentNodeXPath is formatted with module type 1 only, and the node path gets
                // index 0, so module type 2 is never touched here.
                string xParentNodePath = string.Format(parentNodeXPath, 1);
                string xNodePath = xParentNodePath +string.Format(strCustomDs7000ConnectedXPath ,0);

                XmlNode xDefaultNode = odDefault.getXmlNode(xNodePath);
                if (xDefaultNode == null)
                {
                    return Return.retError;
                }

                XmlNode xTargetNode = odProfile.getXmlNode(xNodePath);
                if (xTargetNode != null)
                {
                    //因为已经有这个节点了，所以不需要添加了（过更新的情况）
                    return Return.retSuccess;
                }

                XmlNode xParentNode = odProfile.getXmlNode(xParentNodePath);
                if (xParentNode == null)
                {
                    return Return.retError;
                }

                // The element is rebuilt in the profile document from the default node's name,
                // each attribute's name and value, and its inner XML. This gives a same-shaped
                // node that belongs to the profile.
                XmlElement xElement = odProfile.XML.CreateElement(xDefaultNode.Name);
                for (int i = 0; i < xDefaultNode.Attributes.Count; i++)
                {
                    xElement.SetAttribute(xDefaultNode.Attributes[i].Name, xDefaultNode.Attributes[i].Value);
                }
                xElement.InnerXml = xDefaultNode.InnerXml;

                // AppendChild returns the node it appended, so a null result is treated as
                // failure.
                if (xParentNode.AppendChild(xElement) == null)
                {
                    return Return.retError;
                }

            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
                       
        }

        /// <summary>
        /// For module types 1 then 2, adds the voice recognition toolbar node under the window
        /// toolbar node. Only the hot-key enabled attribute and the inner XML are copied from the
        /// default. A missing default node or profile parent returns retError at once. Finding the
        /// node already in the profile returns retSuccess at once, which also ends the loop for any
        /// module type not yet visited.
        /// </summary>
        private Return UpdateVoiceRecognintionToolbar(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                for (int moduleType = 1; moduleType <= 2; moduleType++)
                {
                    string xParentNodePath = string.Format(strUsrWindowToolbarXPath, moduleType);
                    string xNodePath = xParentNodePath + strUsrVoiceRecognitionToolbarXPath;

                    XmlNode xDefaultNode = odDefault.getXmlNode(xNodePath);
                    if (xDefaultNode == null)
                    {
                        return Return.retError;
                    }

                    XmlNode xTargetNode = odProfile.getXmlNode(xNodePath);
                    if (xTargetNode != null)
                    {
                        //因为已经有这个节点了，所以不需要添加了（过更新的情况）
                        return Return.retSuccess;
                    }

                    XmlNode xParentNode = odProfile.getXmlNode(xParentNodePath);
                    if (xParentNode == null)
                    {
                        return Return.retError;
                    }
                    // Looks the default node up again by the same path. GetNamedItem returns null
                    // for an absent attribute, so reading Value then throws and the catch returns
                    // retError.
                    string wHotKey = odDefault.getXmlNode(xNodePath).Attributes.GetNamedItem(strUsrHotKeyEnabled).Value;
                    XmlElement xElement = odProfile.XML.CreateElement(xDefaultNode.Name);

                    XmlAttribute newAttr = odProfile.XML.CreateAttribute(strUsrHotKeyEnabled);
                    newAttr.Value = wHotKey;
                    xElement.Attributes.Append(newAttr);
                    xElement.InnerXml = xDefaultNode.InnerXml;

                    if (xParentNode.AppendChild(xElement) == null)
                    {
                        return Return.retError;
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;

        }

        /// <summary>
        /// Removes the start voice recognition node from the profile for module types 1 and 2; the
        /// default document is not read. A module type without the node is skipped, so a second run
        /// still succeeds.
        /// </summary>
        private Return DeleteStartVoiceRecognition(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                for (int moduleType = 1; moduleType <= 2; moduleType++)
                {
                    string xNodePath = string.Format(strStartVoiceRecognitionXPath,moduleType);

                    XmlNode xTargetNode = odProfile.getXmlNode(xNodePath);
                    if (xTargetNode == null)
                    {
                        continue;
                    }

                    // Removal goes through the node's own parent. A null result is reported as an
                    // error, and the remaining module type is not processed.
                    if (xTargetNode.ParentNode.RemoveChild(xTargetNode) == null)
                    {
                        return Return.retError;
                    }

                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;

        }

        protected Return UpdatePreferenceFile_6_0_0_0(ref string profileVersion)
        {
            //初期化ファイル読込チェック
            if (this.odDefaultAppliData == null || this.odAppliData == null)
            {
                return Return.retError;
            }

            // 起動機能オプションの更新
            UpdateStartUpOptions(ref this.odAppliData, this.odDefaultAppliData);

            //バージョン情報を更新
            profileVersion = "6.0.0.1";
            SetPreferenceVersion(profileVersion);

            return Return.retSuccess;
        }

        /// <summary>
        /// Runs the per-module overload for module types 1 then 2 and stops at the first
        /// non-success result, which it returns. If module type 1 fails, module type 2 is not
        /// updated.
        /// </summary>
        private Return UpdateStartUpOptions(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            Return ret = Return.retSuccess;

            for (int moduleType = 1; moduleType <= 2; moduleType++)
            {
                ret = UpdateStartUpOptions(ref odProfile, odDefault, moduleType);
                if (ret != Return.retSuccess)
                {
                    break;
                }
            }
            return ret;

        }

        /// <summary>
        /// Ensures the start-up options node exists under the module's parent node. When it is
        /// absent, the node is copied from the default with every attribute and its inner XML. The
        /// already-started and after-upgrade values are then set to "1" whether the node was just
        /// added or already present.
        /// </summary>
        private Return UpdateStartUpOptions(ref OdAppliData odProfile, OdDefaultAppliData odDefault,int moduleType)
        {
            try
            {
                string xParentNodePath = string.Format(parentNodeXPath, moduleType);
                string xNodePath = xParentNodePath + strStartUpOptionsXPath;

                XmlNode xDefaultNode = odDefault.getXmlNode(xNodePath);
                if (xDefaultNode == null)
                {
                    return Return.retError;
                }

                XmlNode xTargetNode = odProfile.getXmlNode(xNodePath);
                if (xTargetNode == null)
                {
                    XmlNode xParentNode = odProfile.getXmlNode(xParentNodePath);
                    if (xParentNode == null)
                    {
                        return Return.retError;
                    }

                    XmlElement xElement = odProfile.XML.CreateElement(xDefaultNode.Name);
                    for (int i = 0; i < xDefaultNode.Attributes.Count; i++)
                    {
                        xElement.SetAttribute(xDefaultNode.Attributes[i].Name, xDefaultNode.Attributes[i].Value);
                    }
                    xElement.InnerXml = xDefaultNode.InnerXml;

                    if (xParentNode.AppendChild(xElement) == null)
                    {
                        return Return.retError;
                    }
                }
                // These paths are built under the same parent, after the start-up options node is
                // known to exist in the profile.
                string alreadyStartedPath = xParentNodePath + strStartUpOptionsAlreadyStartedXPath;
                string afterUpgradPath = xParentNodePath + strStartUpOptionsAfterUpgradXPath;
                odProfile.setValue(alreadyStartedPath, "1");
                odProfile.setValue(afterUpgradPath, "1");
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
                       
        }

        protected Return UpdatePreferenceFile_6_0_0_1(ref string profileVersion)
        {
            //初期化ファイル読込チェック
            if(this.odDefaultAppliData==null || this.odAppliData==null)
            {
                return Return.retError;
            }

            Return ret = Return.retSuccess;

            //(1)検索ダイアログオプションの更新
            //前回保存時の条件を残す機能が増えたので、トレイはオェプションの追加が必要な

            Return tmpret = UpdateSearchDialogOptions(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

            // (2)低照度通知ウィンドウ設定の更新
            tmpret = UpdatePreferenceFile_6_0_0_1forWindowConfiguration(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

 
           // (3)音声認識ツールバーにVR辞書エディタ（追加と登録しての追加）ボタンの更新
            tmpret = UpdatePreferenceFile_6_0_0_1forVRToolbar(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }
            if (ret == Return.retSuccess)
            {
                //バージョン情報を更新
                profileVersion = "6.1.0.0";
                SetPreferenceVersion(profileVersion);
            }
            

            return ret;
        }

        /// <summary>
        /// Runs UpdateSearchOptions for module types 1 then 2, stopping at the first failure and
        /// returning it.
        /// </summary>
        private Return UpdateSearchDialogOptions(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            Return ret = Return.retSuccess;
            for (int wModeType = 1; wModeType <= 2; wModeType++)
            {
                ret = UpdateSearchOptions(ref odProfile, odDefault, wModeType);
                if (ret != Return.retSuccess)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds the search dialog option node under the module's dictation list view node when the
        /// profile lacks it. Unlike most copies in this class, only the element name and inner XML
        /// are copied, so any attributes on the default node are not carried over.
        /// </summary>
        private Return UpdateSearchOptions(ref OdAppliData odProfile, OdDefaultAppliData odDefault, int moduleType)
        {
            try
            {
                string xParentNodePath = string.Format(strUsrDictationListViewXPath, moduleType);
                string xNodePath = xParentNodePath + strUsrSearDialogOptionXPath;

                XmlNode xDefaultNode = odDefault.getXmlNode(xNodePath);
                if (xDefaultNode == null)
                {
                    return Return.retError;
                }

                XmlNode xTargetNode = odProfile.getXmlNode(xNodePath);
                if (xTargetNode == null)
                {
                    XmlNode xParentNode = odProfile.getXmlNode(xParentNodePath);
                    if (xParentNode == null)
                    {
                        return Return.retError;
                    }

                    XmlElement xElement = odProfile.XML.CreateElement(xDefaultNode.Name);
                    xElement.InnerXml = xDefaultNode.InnerXml;
                    if (xParentNode.AppendChild(xElement) == null)
                    {
                        return Return.retError;
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }


            return Return.retSuccess;


        }

        /// <summary>
        /// Both module types always run. The result is module type 1's error if it failed,
        /// otherwise module type 2's result.
        /// </summary>
        private Return UpdatePreferenceFile_6_0_0_1forWindowConfiguration(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            Return rsl = UpdatePreferenceFile_6_0_0_1forWindowConfiguration(ref odPreference, odDefault, 1);
            Return tempRet = UpdatePreferenceFile_6_0_0_1forWindowConfiguration(ref odPreference, odDefault, 2);
            if (rsl == Return.retSuccess)
            {
                rsl = tempRet;
            }
            return rsl;
        }

        /// <summary>
        /// Adds the notification window node under the module's window configuration node, copying
        /// every attribute and the inner XML from the default. An existing profile node means
        /// success without changes. A missing default node or profile parent means retError.
        /// </summary>
        private Return UpdatePreferenceFile_6_0_0_1forWindowConfiguration(ref OdAppliData odPreference, OdDefaultAppliData odDefault, int moduleType)
        {
            try
            {
                string xParentNodePath = string.Format(strUsrWindowConfigurationXPath, moduleType);

                //参照対象のノードを取得
                string xNodePath = xParentNodePath + strUsrNotificationWindowXPath;
                XmlNode xDefaultNode = odDefault.getXmlNode(xNodePath);
                if (xDefaultNode == null)
                {
                    string.Format("xNode[{0}] is null", xNodePath);
                    return Return.retError;
                }

                //書き込み対象のnodeが存在しているか
                if (odPreference.getXmlNode(xNodePath) != null)
                {
                    //すでにNodeがあるので、何もしない
                    return Return.retSuccess;
                }

                //書き込み対象のparentNodeを取得
                XmlNode xParentNode = odPreference.getXmlNode(xParentNodePath);
                if (xParentNode == null)
                {
                    string.Format("odProfile xParentNode[{0}] is null", xParentNodePath);
                    return Return.retError;
                }

                XmlElement xElement = odPreference.XML.CreateElement(xDefaultNode.Name);
                for (int i = 0; i < xDefaultNode.Attributes.Count; i++)
                {
                    xElement.SetAttribute(xDefaultNode.Attributes[i].Name, xDefaultNode.Attributes[i].Value);
                }
                xElement.InnerXml = xDefaultNode.InnerXml;

                if (xParentNode.AppendChild(xElement) == null)
                {
                    return Return.retError;
                }
                return Return.retSuccess;
            }
            catch (Exception)
            {
                return Return.retError;
            }

        }



        /// <summary>
        /// Both module types always run. The result is module type 1's error if it failed,
        /// otherwise module type 2's result.
        /// </summary>
        private Return UpdatePreferenceFile_6_0_0_1forVRToolbar(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            Return ret = UpdatePreferenceFile_6_0_0_1forVRToolbar(ref odPreference, odDefault, 1);
            Return tempRet = UpdatePreferenceFile_6_0_0_1forVRToolbar(ref odPreference, odDefault, 2);
            if (ret == Return.retSuccess)
            {
                ret = tempRet;
            }
            return ret;
        }

        /// <summary>
        /// Reworks one module's voice recognition toolbar items. It removes the move-top, details
        /// and setting items when present, plus the do-real-time item for module type 2 only. It
        /// then appends the add-to-request, check-all and uncheck-all items from the default when
        /// the profile lacks them. Each appended item takes the default's hot-key enabled value and
        /// a fresh order above the highest remaining one.
        /// </summary>
        private Return UpdatePreferenceFile_6_0_0_1forVRToolbar(ref OdAppliData odPreference, OdDefaultAppliData odDefault, int moduleType)
        {
            try
            {
                string xParentNodePath = string.Format(strVRToolbarItemsXPath, moduleType);
				string xNodePath = xParentNodePath + strVRToolbarMoveTopXPath;

                // 移動置き換えメニュー項目を削除する
				XmlNode xMoveTopNode = odPreference.getXmlNode(xNodePath);
                // Each removal is optional: an absent item is ignored. A null RemoveChild result
                // returns retError, and the removals already done stay applied.
                if (xMoveTopNode != null)
                {
                    if (xMoveTopNode.ParentNode.RemoveChild(xMoveTopNode) == null)
                    {
                        // メニュー項目の削除に失敗
                        return Return.retError;
                    }
                }

                xNodePath = xParentNodePath + strVRToolbarDetailsXPath;
                // 確定置き換えメニュー項目を削除する
                XmlNode xDetailsNode = odPreference.getXmlNode(xNodePath);
                if (xDetailsNode != null)
                {
                    if (xDetailsNode.ParentNode.RemoveChild(xDetailsNode) == null)
                    {
                        // メニュー項目の削除に失敗
                        return Return.retError;
                    }
                }

                xNodePath = xParentNodePath + strVRToolbarSettingXPath;
                // オペレータUI設定メニュー項目を削除する
                XmlNode xVrSettigNode = odPreference.getXmlNode(xNodePath);
                if (xVrSettigNode != null)
                {
                    if (xVrSettigNode.ParentNode.RemoveChild(xVrSettigNode) == null)
                    {
                        // メニュー項目の削除に失敗
                        return Return.retError;
                    }
                }

                if (moduleType == 2)
                {
                    xNodePath = xParentNodePath + strVRToolbarDoRealTimeXPath;
                    // リアルタイム編集メニュー項目を削除する
                    XmlNode xDoRealTimeNode = odPreference.getXmlNode(xNodePath);
                    if (xDoRealTimeNode != null)
                    {
                        if (xDoRealTimeNode.ParentNode.RemoveChild(xDoRealTimeNode) == null)
                        {
                            // メニュー項目の削除に失敗
                            return Return.retError;
                        }
                    }
                }

                // 対象メニューの選択子ノードを取得する
                XmlNode xVrNode = odPreference.getXmlNode(xParentNodePath);
                // The parent is read after the removals, so the order maximum below counts only
                // the items that remain.
                if (xVrNode == null)
                {
                    // 音声認識ツールバーが見つからない場合
                    return Return.retError;
                }

                // The maximum starts at 0, so with no items, or only orders of 0 or less, the
                // first added item gets order 1. Example: remaining orders 2, 7 and 5 give a
                // maximum of 7, so the three new items get 8, 9 and 10 when all are missing. Every
                // child needs a numeric order attribute, or the catch returns retError.
                int wMaxOrder = 0;
                int wOrder = 0;

                // 追加する項目の順番の数値を算出する

                foreach (XmlNode item in xVrNode.ChildNodes)
                {
                    wOrder = int.Parse(item.Attributes[WfFormatAttributeOrder].Value);
                    if (wOrder > wMaxOrder)
                    {
                        wMaxOrder = wOrder;
                    }
                }

                // 「認識キューに追加」ボタンが存在しない場合は追
                xNodePath = xParentNodePath + strVRToolbarAddToReqXPath;
                // The default document must contain each of the three items. If one is missing,
                // the method returns retError even when the profile already has that item, and
                // items appended before that point stay in the profile.
                XmlNode xTargetAdd = odDefault.getXmlNode(xNodePath);
                if (xTargetAdd == null)
                {
                    return Return.retError;
                }
                // An item the profile already has keeps its attributes and does not use up an
                // order number.
                if (odPreference.getXmlNode(xNodePath) == null)
                {
                    XmlElement xCheckAll = odPreference.XML.CreateElement(xTargetAdd.Name);
                    xCheckAll.InnerXml = xTargetAdd.InnerXml;
                    //ホットキー属性を設定する
                    xCheckAll.SetAttribute(strUsrHotKeyEnabled, xTargetAdd.Attributes[strUsrHotKeyEnabled].Value);
                    // Pre-increment raises the maximum before it is used, so each added item
                    // continues the sequence from the last one.
                    xCheckAll.SetAttribute(WfFormatAttributeOrder, (++wMaxOrder).ToString());

                    // 追加したエレメントを選択子ノードにもを加える
                    if (xVrNode.AppendChild(xCheckAll) == null)
                    {
                        return Return.retError;
                    }
                }

                //「すべて選択」ボタンが存在しない場合は追加する
                xNodePath = xParentNodePath + strVRToolbarCheckAllXPath;
                xTargetAdd = odDefault.getXmlNode(xNodePath);
                if (xTargetAdd == null)
                {
                    return Return.retError;
                }
                if (odPreference.getXmlNode(xNodePath) == null)
                {
                    XmlElement xCheckAll = odPreference.XML.CreateElement(xTargetAdd.Name);
                    xCheckAll.InnerXml = xTargetAdd.InnerXml;
                    //ホットキー属性を設定する
                    xCheckAll.SetAttribute(strUsrHotKeyEnabled, xTargetAdd.Attributes[strUsrHotKeyEnabled].Value);
                    xCheckAll.SetAttribute(WfFormatAttributeOrder, (++wMaxOrder).ToString());

                    // 追加したエレメントを選択子ノードにもを加える
                    if (xVrNode.AppendChild(xCheckAll) == null)
                    {
                        return Return.retError;
                    }

                }

                //「すべて選択解除」ボタンが存在しない場合は追加する
                xNodePath = xParentNodePath + strVRToolbarUnCheckAllXPath;

                xTargetAdd = odDefault.getXmlNode(xNodePath);
                if (xTargetAdd == null)
                {
                    return Return.retError;
                }
                if (odPreference.getXmlNode(xNodePath) == null)
                {
                    XmlElement xCheckAll = odPreference.XML.CreateElement(xTargetAdd.Name);
                    xCheckAll.InnerXml = xTargetAdd.InnerXml;
                    //ホットキー属性を設定する
                    xCheckAll.SetAttribute(strUsrHotKeyEnabled, xTargetAdd.Attributes[strUsrHotKeyEnabled].Value);
                    xCheckAll.SetAttribute(WfFormatAttributeOrder, (++wMaxOrder).ToString());

                    // 追加したエレメントを選択子ノードにもを加える
                    if (xVrNode.AppendChild(xCheckAll) == null)
                    {
                        return Return.retError;
                    }

                }


                return Return.retSuccess;
            }
            catch (Exception)
            {
                return Return.retError;
            }
        }


        protected Return UpdatePreferenceFile_6_1_0_0(ref string profileVersion)
        {
            //初期化ファイル読込チェック
            if (this.odDefaultAppliData == null || this.odAppliData == null)
            {
                return Return.retError;
            }

            Return ret = Return.retSuccess;

            //(1)データ追加リストの「編集データ」＆「転送リスト」ノードの更新
            Return tmpret = UpdatePreferenceFile_6_1_0_0forAdaptationDataFolder(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

            tmpret = UpdatePreferenceFile_6_1_0_0forForwardedFolder(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

            // (2)音声認識ツールバーに追加登録ボタン[＞｜]の追加
            tmpret = UpdatePreferenceFile_6_1_0_0forAddToAdaptationList(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }
           // (3)音声認識修正画面、ファイルー＞「テキストをコピー」の準備
            tmpret = UpdatePreferenceFile_6_1_0_0forVRE_FileToolbar(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

            // (4)認識原稿確定記録、ファイル-＞「テキストをコピー」の準備
            tmpret = UpdatePreferenceFile_6_1_0_0forTCW_FileToolbar(ref this.odAppliData, this.odDefaultAppliData,1);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

            // (4)認識原稿確定記録、ファイル-＞「テキストをコピー」の準備
            tmpret = UpdatePreferenceFile_6_1_0_0forTCW_FileToolbar(ref this.odAppliData, this.odDefaultAppliData, 2);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }
            if (ret == Return.retSuccess)
            {
                //バージョン情報を更新
                profileVersion = "6.2.0.0";
                SetPreferenceVersion(profileVersion);
            }


            return ret;
        }

        /// <summary>
        /// Adds copy_to_clipboard under the VRE file toolbar items of module type 1 only, when the
        /// profile lacks it. The item gets the default's hot-key enabled value and an order one
        /// above the highest existing order. A missing profile parent or a missing default item
        /// gives retError.
        /// </summary>
        private Return UpdatePreferenceFile_6_1_0_0forVRE_FileToolbar(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                //処理前のファイルにノードパスを組む
                string xParentNodePath = string.Format(strVREFileToolbarItemsXPath, 1);

                // 対象メニューの選択子ノードを取得する
                XmlNode xVrFileParentNode = odPreference.getXmlNode(xParentNodePath);
                if (xVrFileParentNode == null)
                {
                    // VR編集WNのツールバーのファイルが見つからないで終了する
                    return Return.retError;
                }
                // Example: existing orders 1, 4 and 2 give a maximum of 4, so the new item gets
                // order 5; an empty toolbar gives order 1.
                int wMaxOrder = 0;
                int wOrder = 0;
                // 本DRの「テキストをコピー」ノード番号＝最大順番番号＋１
                foreach (XmlNode item in xVrFileParentNode.ChildNodes)
                {
                    wOrder = int.Parse(item.Attributes[WfFormatAttributeOrder].Value);
                    if (wOrder > wMaxOrder)
                    {
                        wMaxOrder = wOrder;
                    }
                }
                //「テキストをコピー」ノードをファイルにアペンドする
                string xNodePath = xParentNodePath + "/copy_to_clipboard";
                XmlNode xTermsCopyFileItemNode = odDefault.getXmlNode(xNodePath);
                if (xTermsCopyFileItemNode == null)
                {
                    // テキストをコピーが見つからない場合は終了する
                    return Return.retError;
                }
                // An existing copy_to_clipboard item is left unchanged, so a repeated run succeeds
                // without adding a duplicate.
                if (odPreference.getXmlNode(xNodePath) == null)
                {
                    XmlElement xTermsCopytmp = odPreference.XML.CreateElement(xTermsCopyFileItemNode.Name);
                    xTermsCopytmp.InnerXml = xTermsCopyFileItemNode.InnerXml;
                    //ホットキー属性を設定する
                    xTermsCopytmp.SetAttribute(strUsrHotKeyEnabled, xTermsCopyFileItemNode.Attributes[strUsrHotKeyEnabled].Value);
                    // OrderIDを設定する
                    xTermsCopytmp.SetAttribute(WfFormatAttributeOrder, (++wMaxOrder).ToString());
                    // 追加したエレメントを選択子ノードにもを加える
                    if (xVrFileParentNode.AppendChild(xTermsCopytmp) == null)
                    {
                        // 項目追加が見つからない場合は終了する
                        return Return.retError;
                    }

                }
                
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// Same steps as the VRE file toolbar update, applied to the TCW file toolbar of the given
        /// module type. The caller invokes it once for module type 1 and once for module type 2.
        /// </summary>
        private Return UpdatePreferenceFile_6_1_0_0forTCW_FileToolbar(ref OdAppliData odPreference, OdDefaultAppliData odDefault, int moduleType)
        {
            try
            {
                //処理前のファイルにノードパスを組む
                string xParentNodePath = string.Format(strTCWFileToolbarItemsXPath, moduleType);

                // 対象メニューの選択子ノードを取得する
                XmlNode xXmlNodeTermsCopyFileParent = odPreference.getXmlNode(xParentNodePath);
                if (xXmlNodeTermsCopyFileParent == null)
                {
                    // 認識原稿確定記録のツールバーのファイルが見つからない場合
                    return Return.retError;
                }
                // Orders of 0 or below leave the maximum at 0, so the new item's order is never
                // below 1.
                int wMaxOrder = 0;
                int wOrder = 0;
                // 本Drの「テキストをコピー」ノード番号＝最大順番番号＋１
                foreach (XmlNode item in xXmlNodeTermsCopyFileParent.ChildNodes)
                {
                    wOrder = int.Parse(item.Attributes[WfFormatAttributeOrder].Value);
                    if (wOrder > wMaxOrder)
                    {
                        wMaxOrder = wOrder;
                    }
                }
                //「テキストをコピー」ノードをファイルにアペンドする
                string xNodePath = xParentNodePath + "/copy_to_clipboard";
                XmlNode xTDWCopyClipboardItemNode = odDefault.getXmlNode(xNodePath);
                if (xTDWCopyClipboardItemNode == null)
                {
                    // テキストをコピーが見つからない場合は終了する
                    return Return.retError;
                }
                if (odPreference.getXmlNode(xNodePath) == null)
                {
                    XmlElement xTermsCopytmp = odPreference.XML.CreateElement(xTDWCopyClipboardItemNode.Name);
                    xTermsCopytmp.InnerXml = xTDWCopyClipboardItemNode.InnerXml;
                    //ホットキー属性を設定する
                    xTermsCopytmp.SetAttribute(strUsrHotKeyEnabled, xTDWCopyClipboardItemNode.Attributes[strUsrHotKeyEnabled].Value);
                    // OrderIDを設定する
                    xTermsCopytmp.SetAttribute(WfFormatAttributeOrder, (++wMaxOrder).ToString());
                    // 追加したエレメントを選択子ノードにもを加える
                    if (xXmlNodeTermsCopyFileParent.AppendChild(xTermsCopytmp) == null)
                    {
                        // 項目追加が見つからない場合は終了する
                        return Return.retError;
                    }

                }

            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }



        /// <summary>
        /// For module types 1 and 2, builds the classification path for kind KindAdaptationData and
        /// hands it to AppendPreferenceNode with the module's list view information node as parent.
        /// Only retError stops the loop; any other result is treated as success.
        /// </summary>
        private Return UpdatePreferenceFile_6_1_0_0forAdaptationDataFolder(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {

            for (int moduleType = 1; moduleType <= 2; moduleType++)
            {
                // 一覧表示分類の定義情報を取得
                string xClassification = string.Format(strUsrListViewInformationXPath, moduleType);
                string xClassificationWithAttr = xClassification + ListViewClassificationXPath;
                // The second Format applies the kind constant to the combined path, after the
                // module type has already been put into the first part.
                string xTarget = string.Format(xClassificationWithAttr, KindAdaptationData);

                Return tmpret = AppendPreferenceNode(xTarget, xClassification, ref odPreference, odDefault);
                if (tmpret == Return.retError)
                {
                    return tmpret;
                }
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Handles module type 2 only, with kind KindAdaptationForwarded, and returns
        /// AppendPreferenceNode's result unchanged.
        /// </summary>
        private Return UpdatePreferenceFile_6_1_0_0forForwardedFolder(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            // 一覧表示分類の定義情報を取得
            string xClassification = string.Format(strUsrListViewInformationXPath, 2);
            string xClassificationWithAttr = xClassification + ListViewClassificationXPath;
            string xTarget = string.Format(xClassificationWithAttr, KindAdaptationForwarded);

            return AppendPreferenceNode(xTarget, xClassification,ref odPreference, odDefault);
        }

        /// <summary>
        /// Adds the add-to-adaptation toolbar item for module types 1 and 2, stopping at the first
        /// retError.
        /// </summary>
        private Return UpdatePreferenceFile_6_1_0_0forAddToAdaptationList(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            for (int moduleType = 1; moduleType <= 2; moduleType++)
            {
                string xParentNodePath = string.Format(strVRToolbarItemsXPath, moduleType);
                string xNodePath = xParentNodePath + VRToolbarAddToAdaptationXPath;

                Return ret = AppendNodeForAddToAdaptationToolBar(xNodePath, xParentNodePath, ref odPreference, odDefault, moduleType);
                if (ret == Return.retError)
                {
                    return ret;
                }
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// Copies the default node at targetNodePath under the profile parent unless the profile
        /// already has it. The new item's hot-key enabled attribute takes the default node's
        /// enabled value. Its order is fixed: "12" for module type 1 and "11" for any other module
        /// type. Other items are not renumbered.
        /// </summary>
        private Return AppendNodeForAddToAdaptationToolBar(string targetNodePath, string targetParentNodePath, ref OdAppliData odPreference, OdDefaultAppliData odDefault, int moduleType)
        {
            try
            {
                if (odPreference.getXmlNode(targetNodePath) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode tmpTargetParentNode = odPreference.getXmlNode(targetParentNodePath);
                if (tmpTargetParentNode == null)
                {
                    return Return.retError;
                }

                // The imported copy only supplies the name and inner XML; a fresh element built
                // from it is what gets appended.
                XmlNode tmpTargetNode = odPreference.XML.ImportNode(odDefault.getXmlNode(targetNodePath), true);
                if (tmpTargetNode == null)
                {
                    return Return.retError;
                }
                XmlElement appendNode = odPreference.XML.CreateElement(tmpTargetNode.Name);
                appendNode.InnerXml = tmpTargetNode.InnerXml;
                string attrString = string.Empty;
                // If GetAttribute reports an error, the method returns before anything is
                // appended.
                if (GetAttribute(tmpTargetNode, "@enabled", out attrString) == Return.retError)
                {
                    return Return.retError;
                }
                appendNode.SetAttribute(strUsrHotKeyEnabled, attrString);
                if (moduleType == 1)
                {
                    //音声認識パターンは追加ボタンのオードNOはapdと同じで12になる
                    appendNode.SetAttribute(WfFormatAttributeOrder, "12");
                }
                else
                {
                    //音声メモパターンは追加ボタンのオードNOはapdと同じで11になる
                    appendNode.SetAttribute(WfFormatAttributeOrder, "11");
                }
                tmpTargetParentNode.AppendChild(appendNode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;

        }

        protected Return UpdatePreferenceFile_6_2_0_0(ref string profileVersion)
        {
            //初期化ファイル読込チェック
            if (this.odDefaultAppliData == null || this.odAppliData == null)
            {
                return Return.retError;
            }

            Return ret = Return.retSuccess;

            //（1）音声認識ツールバーに「テキストテンプレートに追加」ボタンを追加
            Return tmpret = UpdatePreferenceFile_6_2_0_0forAddFieldsToTemplate(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }
            // (2)音声認識修正ツールバーに「ドラゴンコマンド」メニューを追加
            tmpret = UpdatePreferenceFile_6_2_0_0forVREditorToolbarDragonCommand(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }


            // (3)音声認識修正ツールバーに「ディクテーション」メニューを追加
            tmpret = UpdatePreferenceFile_6_2_0_0forVREditorToolbarDictation(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }
            // (4)音声認識修正ツールバーに「編集」メニューを追加
            tmpret = UpdatePreferenceFile_6_2_0_0forVREditorToolbarEdit(ref this.odAppliData, this.odDefaultAppliData);
            if (tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }

            // (5)音声認識修正ツールバーに各項目の順番を調整
            tmpret = UpdatePreferenceFile_6_2_0_0forVREditorToolbar(ref this.odAppliData, this.odDefaultAppliData);
            if(tmpret != Return.retSuccess)
            {
                ret = tmpret;
            }
            if (ret == Return.retSuccess)
            {
                //バージョン情報を更新
                profileVersion = "6.3.0.0";
                SetPreferenceVersion(profileVersion);
            }


            return ret;
        }

        /// <summary>
        /// For module types 1 and 2, adds the add-fields-to-template item under the VR toolbar
        /// items with enables true, so it is created enabled and placed after the highest enabled
        /// order. Stops at the first retError.
        /// </summary>
        private Return UpdatePreferenceFile_6_2_0_0forAddFieldsToTemplate(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            for (int moduleType = 1; moduleType <= 2; moduleType++)
            {
                string xParentNodePath = string.Format(strVRToolbarItemsXPath, moduleType);
                string xNodePath = xParentNodePath + VRToolbarAddFieldsToTemplateXPath;

                Return ret = AppendNodeForToolbarItem(xNodePath, xParentNodePath, true,ref odPreference, odDefault);
                if (ret == Return.retError)
                {
                    return ret;
                }
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// Copies the default node at targetNodePath under the profile parent when the profile
        /// lacks it. With enables true, the item gets hot-key enabled "1" and an order one above
        /// the highest order among enabled siblings. With enables false, it gets "0" for both.
        /// Example: enabled siblings with orders 3 and 9 and a disabled one with 12 give order 10.
        /// </summary>
        private Return AppendNodeForToolbarItem(string targetNodePath, string targetParentNodePath,bool enables, ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                if (odPreference.getXmlNode(targetNodePath) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode tmpTargetParentNode = odPreference.getXmlNode(targetParentNodePath);
                if (tmpTargetParentNode == null)
                {
                    return Return.retError;
                }

                XmlNode tmpTargetNode = odPreference.XML.ImportNode(odDefault.getXmlNode(targetNodePath), true);
                if (tmpTargetNode == null)
                {
                    return Return.retError;
                }
                XmlElement appendNode = odPreference.XML.CreateElement(tmpTargetNode.Name);
                appendNode.InnerXml = tmpTargetNode.InnerXml;
                // These defaults are used when enables is false: the item is disabled and has
                // order 0.
                string hotKey = "0";
                string order = "0";
                if (enables) {
                    hotKey = "1";
                    XmlNodeList nodeList = tmpTargetParentNode.ChildNodes;

                    // When no sibling is enabled, GetMaxOrder returns -1, so the order becomes
                    // "0".
                    order = (this.GetMaxOrder(nodeList) + 1).ToString();
                }

                appendNode.SetAttribute(strUsrHotKeyEnabled, hotKey);
                appendNode.SetAttribute(WfFormatAttributeOrder, order);
                tmpTargetParentNode.AppendChild(appendNode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;

        }

        /// <summary>
        /// Returns the highest order attribute among nodes whose enabled attribute is exactly "1",
        /// read through GetAttribute. A node is skipped when it lacks either attribute, has another
        /// enabled value, or has an order that fails to parse or throws. When no node qualifies,
        /// the result is -1.
        /// </summary>
        private int GetMaxOrder(XmlNodeList nodeList)
        {
            int maxOrder = -1;
            foreach (XmlNode xAddNode in nodeList)
            {
                // Each node's lookups sit inside their own try, so one bad node cannot stop the
                // scan of the others.
                try
                {
                    string attrString;
                    if (GetAttribute(xAddNode, "@enabled", out attrString) != Return.retSuccess)
                    {
                        continue;
                    }
                    // Equals is an ordinal comparison, so only the exact string "1" counts as
                    // enabled.
                    if (!attrString.Equals("1"))
                    {
                        continue;
                    }

                    if (GetAttribute(xAddNode, "@order", out attrString) != Return.retSuccess)
                    {
                        continue;
                    }
                    int targetOrder = int.Parse(attrString);
                    if (maxOrder < targetOrder)
                    {
                        maxOrder = targetOrder;
                    }

                }
                catch (Exception)
                {
                }
            }
            return maxOrder;
        }

    }
}
