using System;
using System.Text;
using System.Xml;

namespace OptionManagement
{
    public partial class IOptionManager
    {
        /// <summary>
        /// OdProfileData に対するCreateXmlAttribute
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private XmlAttribute CreateXmlAttribute_TransferValue(ref OdProfileData odProfile)
        {
            // Makes a new attribute named by strTransferValue in the profile's own XmlDocument and
            // sets its value to "0". If creation throws, the method returns null, and every caller
            // checks for null before appending. Each target gets its own instance because one
            // XmlAttribute can only be attached to a single element.
            XmlAttribute node = null;

            try
            {
                // 創る
                node = odProfile.XML.CreateAttribute(strTransferValue);

                node.Value = "0";
            }
            catch (Exception exp)
            {

            }

            return node;
        }

        /// <summary>
        /// OdProfileData に対するCreateXmlAttribute
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private XmlAttribute CreateXmlAttribute_TransferLock(ref OdProfileData odProfile)
        {
            // Lock counterpart of CreateXmlAttribute_TransferValue: a new attribute named by
            // strTransferLock with value "0", or null on failure. Callers that need both flags on
            // one node call this first and then the value creator, which gives two separate
            // attributes.
            XmlAttribute node = null;

            try
            {
                // 創る
                node = odProfile.XML.CreateAttribute(strTransferLock);

                node.Value = "0";
            }
            catch (Exception exp)
            {

            }

            return node;
        }

        /// <summary>
        /// 引数で指定した ElemetTypeの直下にある要素に対して 転送値フラグの属性を付与する
        /// </summary>
        /// <param name="odProfile">プロファイル情報格納先</param>
        /// <param name="device">モデル</param>
        /// <param name="elemetType">要素タイプ</param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetTypeBasicValueOnly(ref OdProfileData odProfile, string device, string elemetType)
        {
            // Looks up the element node for one device and element type, then puts a
            // transfer-value attribute on each of its direct children. Grandchildren are left
            // alone. The method returns retError only when the element node can't be found. Any
            // exception is swallowed and retSuccess is returned, so a caller can't tell whether
            // the update was partial.
            XmlAttribute retAddAttribute = null;

            try
            {
                // The XPath template takes three arguments: the model section (strDm when
                // uiModelType is 1, otherwise strTm), the device name, and the element type
                // string. Every lookup in the UpdateTransferAttr_ methods builds its path this
                // same way, so changing uiModelType changes which section they edit.
                string strSearchElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, elemetType);

                XmlNode SearchElemNode = odProfile.getXmlNode(strSearchElemNode);

                if (SearchElemNode == null)
                {
                    return Return.retError;
                }

                // ParentNodeの下にあるNodeに対して属性を課す
                foreach (XmlNode ChildNode in SearchElemNode.ChildNodes)
                {
                    // 属性配置
                    retAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                    // 作成できたら課す
                    if (retAddAttribute != null)
                    {
                        // ChildNodes also returns text, comment and whitespace nodes, and their
                        // Attributes is null. This Append therefore works only while every child
                        // is an element. Otherwise the throw ends the loop, and the remaining
                        // children get no flag.
                        ChildNode.Attributes.Append(retAddAttribute);
                    }
                }
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 引数で指定した ElemetTypeの直下にある要素に対して 両フラグの属性を付与する
        /// </summary>
        /// <param name="odProfile">プロファイル情報格納先</param>
        /// <param name="device">モデル</param>
        /// <param name="elemetType">要素タイプ</param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetTypeBasicValueLock(ref OdProfileData odProfile, string device, string elemetType)
        {
            // Same lookup as the value-only variant, but each direct child goes through
            // UpdateTransferAttr_CommonValueLock. That call locks the child itself and flags what
            // the child contains. Non-element children get retError from it and are skipped,
            // because the per-child results are ignored.
            try
            {
                string strSearchElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, elemetType);

                XmlNode SearchElemNode = odProfile.getXmlNode(strSearchElemNode);

                if (SearchElemNode == null)
                {
                    return Return.retError;
                }

                // ParentNodeの下にあるNode（要素のみ）に対して属性を課す
                foreach (XmlNode ChildNode in SearchElemNode.ChildNodes)
                {
                    UpdateTransferAttr_CommonValueLock(ref odProfile, ChildNode);
                }
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;

        }

        /// <summary>
        /// 共通の部分処理
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_CommonValueLock(ref OdProfileData odProfile, XmlNode xmlNode)
        {
            // Rejecting null and non-element input lets callers pass a SelectSingleNode result or
            // a raw child node straight in, without checking it first. A missing node simply
            // yields retError, and the callers ignore that result.
            if(xmlNode == null || xmlNode.NodeType != XmlNodeType.Element)
            {
                return Return.retError;
            }

            XmlAttribute retLockAddAttribute = null;
            XmlAttribute retValueAddAttribute = null;

            // Worked example: for <A><B>1</B><C>2</C></A>, A gets the lock attribute and B and C
            // each get a value attribute. For <A>1</A>, A gets both the lock and the value
            // attribute, because its only child is a text node. For an empty <A/>, A also gets
            // both, through the no-children branch.
            try
            {
                // 転送ロック属性を課す
                retLockAddAttribute = CreateXmlAttribute_TransferLock(ref odProfile);

                // 作成できたら課す
                if (retLockAddAttribute != null)
                {
                    // The lock always goes on the node passed in. The value flag goes either on
                    // its element children or on the node itself, depending on what it contains.
                    xmlNode.Attributes.Append(retLockAddAttribute);
                }
                // この要素に子供が存在していたら
                if (xmlNode.HasChildNodes == true)
                {
                    // その子供に対して右記を付与 転送値
                    foreach (XmlNode ChildNode in xmlNode.ChildNodes)
                    {
                        // その子要素が Elementだったら
                        if (ChildNode.NodeType == XmlNodeType.Element)
                        {
                            // 属性配置
                            retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                            // 作成できたら課す
                            if (retValueAddAttribute != null)
                            {
                                // Element children each get their own value attribute. Only the
                                // child is flagged, not its descendants, so deeper nesting stays
                                // unmarked.
                                ChildNode.Attributes.Append(retValueAddAttribute);
                            }
                        }
                        else /*  その子供が要素でなかったら */
                        {
                            // 要素の 属性として値を入れる
                            // 属性配置
                            retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                            // 作成できたら課す
                            if (retValueAddAttribute != null)
                            {
                                // A text, comment or whitespace child can't hold attributes, so
                                // the value flag goes on the parent instead.
                                // XmlAttributeCollection.Append replaces an existing attribute of
                                // the same name. Several such children therefore still leave a
                                // single value attribute on xmlNode.
                                xmlNode.Attributes.Append(retValueAddAttribute);
                            }
                        }
                    }
                }
                else /* 子供が存在していなかったら */
                {
                    // 属性配置
                    retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                    // 作成できたら課す
                    if (retValueAddAttribute != null)
                    {
                        // A leaf element with no content at all gets its value flag directly, just
                        // as a text-valued element does.
                        xmlNode.Attributes.Append(retValueAddAttribute);
                    }
                }
            }
            catch (Exception exp)
            {
            }

            // Success is returned even when attribute creation gave null or an exception was
            // swallowed. Only the null and non-element check at the top produces retError.
            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 01：フォルダ情報（認定フォルダ名）に属性を課し、転送値フラグを付与する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType001(ref OdProfileData odProfile, string device)
        {
            // Element type "1" handling: one value attribute on the single AuthorID child, and one
            // on every FolderName under FolderNameList. No lock attribute is added here.
            XmlAttribute retValueAddAttribute = null;

            try
            {
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "1");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                // Without the element node for type "1" nothing can be flagged, so the method
                // stops with retError before any attribute is created.
                if (CheckElemNode == null)
                {
                    return Return.retError;
                }

                // ① AuthorID に属性を課す
                //深掘りの下 に 1階層あると決まっているので普通にやる
                XmlNode CheckNodeElem1 = CheckElemNode.SelectSingleNode("AuthorID");

                // 属性配置
                retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                // 作成できたら課す
                if (retValueAddAttribute != null && CheckNodeElem1 != null)
                {
                    // The attribute is created before checking whether AuthorID exists. If
                    // AuthorID is missing, that attribute is dropped without being attached.
                    CheckNodeElem1.Attributes.Append(retValueAddAttribute);
                }

                // ② FolderNameList/FolderName に対して属性を課し、「転送値」フラグを 付与する

                XmlNodeList SearchNodeElemList = CheckElemNode.SelectNodes("FolderNameList/FolderName");

                // リストで走査
                foreach (XmlNode CheckNodeElem2 in SearchNodeElemList)
                {
                    // 属性配置
                    retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                    // 作成できたら課す
                    if (retValueAddAttribute != null)
                    {
                        // SelectNodes returns an empty list when no FolderName exists, so this
                        // loop simply does nothing. Each FolderName gets a separately created
                        // attribute.
                        CheckNodeElem2.Attributes.Append(retValueAddAttribute);
                    }
                }
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 11：割り込み情報（割り込み情報の「著者選択選択肢」、「転属タイプ選択肢」、「優先度」情報の「優先度選択肢」）に属性を課し、「転送値」フラグを付与する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType011(ref OdProfileData odProfile, string device)
        {
            // Element type "11" handling: AuthorIDList, WorkTypeIDList and PriorityLevel, each a
            // direct child, get a value attribute only. The three braced blocks keep the same
            // local name apart, and each step skips its node quietly if it is missing.
            XmlAttribute retValueAddAttribute = null;

            try
            {
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "11");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                if (CheckElemNode == null)
                {
                    return Return.retError;
                }

                // ①<Element>設定情報モード/割り込み情報/割り込み情報の「著者選択選択肢」 に属性を課し、「転送値」フラグを 付与する
                {
                    XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("AuthorIDList");

                    // 属性配置
                    retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                    // 作成できたら課す
                    if (retValueAddAttribute != null && CheckNodeElem != null)
                    {
                        // The flag sits on the list element itself, not on its entries. The
                        // entries stay unmarked.
                        CheckNodeElem.Attributes.Append(retValueAddAttribute);
                    }
                }

                // ②<Element>設定情報モード/割り込み情報/割り込み情報の「転属タイプ選択肢」 に属性を課し、「転送値」フラグを 付与する
                {
                    XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("WorkTypeIDList");

                    // 属性配置
                    retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                    // 作成できたら課す
                    if (retValueAddAttribute != null && CheckNodeElem != null)
                    {
                        CheckNodeElem.Attributes.Append(retValueAddAttribute);
                    }
                }

                // ③<Element>設定情報モード/割り込み情報/優先度情報の「優先度選択肢」 に属性を課し、「転送値」フラグを 付与する
                {
                    XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("PriorityLevel");

                    // 属性配置
                    retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                    // 作成できたら課す
                    if (retValueAddAttribute != null && CheckNodeElem != null)
                    {
                        CheckNodeElem.Attributes.Append(retValueAddAttribute);
                    }
                }
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 106：機器コントロール情報（Authentication）に属性を課す
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType106(ref OdProfileData odProfile, string device)
        {
            try
            {
                // Element type "106": only the Authentication child is handled, through
                // UpdateTransferAttr_CommonValueLock, so it gets a lock attribute and value
                // attributes on its content. A missing Authentication node makes that call return
                // retError, which is ignored, so this method still succeeds.
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "106");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                if (CheckElemNode == null)
                {
                    return Return.retError;
                }

                // <Element>デバイスモデル/機器コントロール情報/Authentication に対して属性を課し、「転送ロック」「転送値」フラグを 付与する
                XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("Authentication");

                //チェックノードにロック属性を課す
                //      要素の属性として 「転送値」フラグを付与する
                UpdateTransferAttr_CommonValueLock(ref odProfile, CheckNodeElem);
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 107：各機器接続設定（著者リスト選択肢）に属性を課し、転送ロックと転送値フラグを付与する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType107(ref OdProfileData odProfile, string device)
        {
            XmlAttribute retLockAddAttribute = null;
            XmlAttribute retValueAddAttribute = null;

            try
            {
                // Element type "107" has two targets. AuthorList/AuthorSetup gets both the lock
                // and the value attribute directly on itself. DisplayAuthorList goes through
                // UpdateTransferAttr_CommonValueLock, so its element children get the value flags.
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "107");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                if (CheckElemNode == null)
                {
                    return Return.retError;
                }
                // ①<Element>デバイスモデル/各機器接続設定/著者リスト選択肢(AuthorList/AuthorSetup) に対して属性を課し、「転送ロック」「転送値」フラグを 付与する
                XmlNode CheckNodeElem1 = CheckElemNode.SelectSingleNode("AuthorList/AuthorSetup");

                // 属性配置転送ロック
                retLockAddAttribute = CreateXmlAttribute_TransferLock(ref odProfile);

                // 作成できたら課す
                if (retLockAddAttribute != null && CheckNodeElem1 != null)
                {
                    // The lock and value attributes are created and attached one after the other.
                    // A failure creating one doesn't stop the other from being added.
                    CheckNodeElem1.Attributes.Append(retLockAddAttribute);
                }

                // 属性配置転送値
                retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                // 作成できたら課す
                if (retValueAddAttribute != null && CheckNodeElem1 != null)
                {
                    // The value attribute goes on AuthorSetup itself rather than on its children.
                    // That differs from the DisplayAuthorList handling that follows.
                    CheckNodeElem1.Attributes.Append(retValueAddAttribute);
                }

                //<Element>デバイスモデル/各機器接続設定/表示する著者リスト
                XmlNode CheckNodeElem2 = CheckElemNode.SelectSingleNode("DisplayAuthorList");

                //チェックノードにロック属性を課す
                //      要素の属性として 「転送値」フラグを付与する
                UpdateTransferAttr_CommonValueLock(ref odProfile, CheckNodeElem2);
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 108：各機器接続設定（優先度リスト選択肢）
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType108(ref OdProfileData odProfile, string device)
        {
            XmlAttribute retLockAddAttribute = null;
            XmlAttribute retValueAddAttribute = null;

            try
            {
                // Element type "108" mirrors type "107", using the work-type lists:
                // WorktypeList/WorktypeSetup gets both flags directly, and DisplayWorktypeList is
                // handled by UpdateTransferAttr_CommonValueLock.
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "108");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                if (CheckElemNode == null)
                {
                    return Return.retError;
                }

                // 優先度リスト選択肢（WorktypeList/WorktypeSetup） ・表示する優先度リスト に対して属性を課し、「転送ロック」「転送値」フラグを 付与する
                XmlNode CheckNodeElem1 = CheckElemNode.SelectSingleNode("WorktypeList/WorktypeSetup");

                // 属性配置転送ロック
                retLockAddAttribute = CreateXmlAttribute_TransferLock(ref odProfile);

                // 作成できたら課す
                if (retLockAddAttribute != null && CheckNodeElem1 != null)
                {
                    CheckNodeElem1.Attributes.Append(retLockAddAttribute);
                }

                // 属性配置転送値
                retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                // 作成できたら課す
                if (retValueAddAttribute != null && CheckNodeElem1 != null)
                {
                    CheckNodeElem1.Attributes.Append(retValueAddAttribute);
                }

                //<Element>デバイスモデル/各機器接続設定/表示する優先度リスト
                XmlNode CheckNodeElem2 = CheckElemNode.SelectSingleNode("DisplayWorktypeList");

                //チェックノードにロック属性を課す
                //      要素の属性として 「転送値」フラグを付与する
                UpdateTransferAttr_CommonValueLock(ref odProfile, CheckNodeElem2);
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 109：各機器接続設定（認定フォルダ一覧）
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType109(ref OdProfileData odProfile, string device)
        {
            try
            {
                // Element type "109": every child of FolderDesign/FolderList inside the element
                // node is treated as a locked item with flagged content.
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "109");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                if (CheckElemNode == null)
                {
                    return Return.retError;
                }

                //<Element>デバイスモデル/各機器接続設定/認定フォルダ一覧/FolderList
                XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("FolderDesign/FolderList");

                // A missing FolderList is not an error here. The method still returns retSuccess,
                // with no node touched.
                if(CheckNodeElem != null)
                {
                    // Enumerating an XmlNode walks its ChildNodes. Non-element children, such as
                    // whitespace, are rejected by UpdateTransferAttr_CommonValueLock and skipped.
                    foreach (XmlNode CheckElem in CheckNodeElem)
                    {
                        //チェックノードにロック属性を課す（リスト）
                        //      要素の属性として 「転送値」フラグを付与する
                        UpdateTransferAttr_CommonValueLock(ref odProfile, CheckElem);
                    }
                }

            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 採用番号 111：機器コントロール情報（①スライドスイッチ、②ファンクションボタン、③RECモード割当）
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private Return UpdateTransferAttr_ElemetType111(ref OdProfileData odProfile, string device)
        {
            XmlAttribute retLockAddAttribute = null;
            XmlAttribute retValueAddAttribute = null;

            try
            {
                // Element type "111" has three parts that run in order inside one try: SlideSwitch
                // is locked and flagged, FunctionButton is locked with value flags on the
                // grandchildren of its list, and RecMode is locked and flagged. Since a single
                // catch wraps all three, an exception in an earlier part leaves the later parts
                // untouched.
                string strCheckElemNode = string.Format(strDvDeviceElementXPath, (uiModelType == 1) ? strDm : strTm, device, "111");

                XmlNode CheckElemNode = odProfile.getXmlNode(strCheckElemNode);

                if (CheckElemNode == null)
                {
                    return Return.retError;
                }

                /* ① <Element>機器コントロールEX/スライドスイッチ 全部にフラグを付与する  */
                {
                    // SlideSwitch is handled as a whole by UpdateTransferAttr_CommonValueLock: a
                    // lock on itself and value flags on its direct element children or its text.
                    XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("SlideSwitch");

                    //チェックノードにロック属性を課す
                    //      要素の属性として 「転送値」フラグを付与する
                    UpdateTransferAttr_CommonValueLock(ref odProfile, CheckNodeElem);
                }

                /* ② <Element>機器コントロールEX/ファンクションボタン  転送ロックを付与する  */
                {
                    XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("FunctionButton");

                    // 属性配置転送ロック
                    retLockAddAttribute = CreateXmlAttribute_TransferLock(ref odProfile);

                    // 作成できたら課す
                    if (retLockAddAttribute != null && CheckNodeElem != null)
                    {
                        // FunctionButton itself gets only the lock. Its value flags are placed two
                        // levels down, inside FunctionButtonList.
                        CheckNodeElem.Attributes.Append(retLockAddAttribute);
                    }

                    // FunctionButtonList 配下にある機能ボタンの部分に転送値を課す
                    XmlNode CheckParentNode = CheckElemNode.SelectSingleNode("FunctionButton/FunctionButtonList");

                    // FunctionButtonList からの子要素の子の走査
                    if (CheckParentNode != null && CheckParentNode.HasChildNodes == true)
                    {
                        // Two levels are walked: each child of FunctionButtonList, which is one
                        // button entry, and then each child of that entry. For a
                        // <Button><Action>3</Action></Button> entry, Action is the node that gets
                        // the value attribute.
                        foreach (XmlNode CheckNode in CheckParentNode.ChildNodes)
                        {
                            if (CheckNode.HasChildNodes == true)
                            {
                                foreach (XmlNode CheckChildNode in CheckNode.ChildNodes)
                                {
                                    // 属性配置転送値
                                    retValueAddAttribute = CreateXmlAttribute_TransferValue(ref odProfile);

                                    // 作成できたら課す
                                    if (retValueAddAttribute != null)
                                    {
                                        // Any node at this grandchild level receives the attribute
                                        // without an element check. A text grandchild has null
                                        // Attributes, so the throw would end the step and skip
                                        // RecMode as well.
                                        CheckChildNode.Attributes.Append(retValueAddAttribute);
                                    }
                                }
                            }
                        }
                    }
                }

                /* ③<Element>機器コントロールEX/RECモード割当 に属性を課し、「転送ロック」「転送値」フラグを 付与する */
                {
                    // RecMode gets the same lock and value handling as SlideSwitch. A missing
                    // RecMode node just makes the helper return an ignored retError.
                    XmlNode CheckNodeElem = CheckElemNode.SelectSingleNode("RecMode");

                    //チェックノードにロック属性を課す
                    //      要素の属性として 「転送値」フラグを付与する
                    UpdateTransferAttr_CommonValueLock(ref odProfile, CheckNodeElem);
                }
            }
            catch (Exception exp)
            {
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 1.0.10.0から1.0.10.1へのコンバート処理
        /// ハンズフリー入力起動にNWメッセージを出すか否かのノードを追加する
        /// </summary>
        /// <param name="profileVersion">バージョン情報</param>
        /// <param name="odProfile">プロファイルXMLデータ</param>
        /// <param name="odDefault">デフォルトファイルXMLデータ</param>
        /// <returns>処理結果</returns>
        protected Return UpdateConfigFile_1_0_10_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both documents are needed: the profile is edited and the default file supplies the
            // hands-free node, so either being null stops the conversion before the version
            // changes.
            if (null == odProfile || null == odDefault)
            {
                return Return.retError;
            }

            // ハンズフリーのオプション設定を追加する
            UpdateConfigFile_1_0_10_0ForHandsFreeRecording(ref odProfile, odDefault);

            // The version advances even when the hands-free step reported retError, because that
            // step's result isn't checked.
            profileVersion = "1.0.10.1";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>
        /// ハンズフリー入力起動にNWメッセージを出すか否かのノードを追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_10_0ForHandsFreeRecording(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Adds the hands-free recording node as a sibling of the direct-recording node, copied
            // from the default file. Running it twice is harmless, because an existing node makes
            // it return retSuccess at once.
            string handsFreeXPath = strWfHandsFreeRecordingXPath;
            try
            {
                if (null != odProfile.getXmlNode(handsFreeXPath))
                {
                    return Return.retSuccess;
                }

                // If the direct-recording node is missing, reading ParentNode on null throws, and
                // the catch returns retError. The null check below only covers a node that has no
                // parent.
                XmlNode directRecParentNode = odProfile.getXmlNode(strWfDirectRecordingXPath).ParentNode;
                if (null == directRecParentNode)
                {
                    return Return.retError;
                }

                // ImportNode with deep set to true copies the default node and its whole subtree
                // into the profile's document. That copy is needed before AppendChild, because a
                // node from another XmlDocument can't be inserted directly.
                XmlNode handsFreeNode = odProfile.XML.ImportNode(odDefault.getXmlNode(handsFreeXPath), true);
                if (null == handsFreeNode)
                {
                    return Return.retError;
                }

                // The imported node becomes the last child of the direct-recording node's parent,
                // after every existing sibling.
                directRecParentNode.AppendChild(handsFreeNode);
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 1.0.10.1から1.0.11.0へのコンバート処理
        /// プロファイル XMLに対して追加処理を実施し設定ユーティリティのバージョンを上げる
        /// </summary>
        /// <param name="profileVersion">バージョン情報格納</param>
        /// <param name="odProfile">OdProfileDataインスタンス初期化</param>
        /// <param name="odDefault">デフォルトファイルXMLデータ</param>
        /// <returns>処理結果</returns>
        protected Return UpdateConfigFile_1_0_10_1(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Runs five independent additions in order: the all-files download flag, the workgroup
            // node, the transcription-end keyboard commands, the TM mail and FTP actions, and
            // folder-name sync. Each result is ignored, and the version then moves to 1.0.11.0.
            if (null == odProfile || null == odDefault)
            {
                return Return.retError;
            }

            // 全てのファイルをダウンロードするオプション設定を追加する
            UpdateConfigFile_1_0_10_1ForDownloadAllFiles(ref odProfile, odDefault);

            // Workgroup設定を追加する
            UpdateConfigFile_1_0_10_1ForWorkgroup(ref odProfile, odDefault);

            // 文字起し完了系ステータスのオプション設定を追加する
            UpdateConfigFile_1_0_10_1ForTranscribeEndStatus(ref odProfile, odDefault);

            // TMモデルの送信済みフォルダにメール送信設定・ＦＴＰ送信設定のオプション設定を追加する
            UpdateConfigFile_1_0_10_1ForTmMailFtp(ref odProfile, odDefault);

            // フォルダ名同期のオプション設定を追加する
            UpdateConfigFile_1_0_10_1ForSyncFolderName(ref odProfile, odDefault);

            profileVersion = "1.0.11.0";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>
        /// 全てのファイルをダウンロードするオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_10_1ForDownloadAllFiles(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // The scanned folder types are 3 to 9 for model type 1 and 103 to 109 otherwise.
                // The type whose AutoDownload node is written comes from the same choice: 2 for
                // model type 1, and 102 otherwise.
                int iUploadFolder = (uiModelType == 1 ? 3 : 103);
                uint uUploadFolder = (uint)(uiModelType == 1 ? 9 : 109);

                bool bDownloadPending = false;

                // The loop runs over an inclusive range: for model type 1, it checks folders 3, 4,
                // … 9, which is seven folders.
                for (uint i = (uint)iUploadFolder; i <= uUploadFolder; i++)
                {
                    CfgFdFolder cfgFolder = null;

                    // フォルダデザイン情報を取得する
                    GetCfgFdFolderSimple(odProfile, i, out cfgFolder);

                    // If GetCfgFdFolderSimple leaves cfgFolder null, this dereference throws, and
                    // the catch returns retError before any node is written.
                    if (cfgFolder.uiAutoDownload == 1)
                    {
                        // 一つでも「自動的にサーバーからダウンロード」の場合
                        bDownloadPending = true;
                        // One folder with auto-download set is enough. For example, if folder 5
                        // has uiAutoDownload of 1, folders 6 to 9 are not read and the flag
                        // becomes 1.
                        break;
                    }
                }

                StringBuilder sbXPath = new StringBuilder();
                // The path points at the AutoDownload action of the single folder whose type
                // attribute is 2 or 102, within the model section picked by uiModelType.
                sbXPath.AppendFormat("/Profile/{0}/FolderDesign/FolderList/Folder[@type='{1}']/Actions/AutoDownload",
                    (uiModelType == 1 ? strDm : strTm),
                    (uint)(uiModelType == 1 ? 2 : 102));

                XmlNode objSearchNode = odProfile.getXmlNode(sbXPath.ToString());
                if (null == objSearchNode)
                {
                    return Return.retError;
                }
                // The result is written as text: "1" when any scanned folder auto-downloads, and
                // "0" otherwise. This overwrites whatever value was there before.
                uint uAutoDownload = (uint)(true == bDownloadPending ? 1 : 0);
                objSearchNode.InnerText = uAutoDownload.ToString();
            }
            catch (Exception exp)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Workgroupのオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_10_1ForWorkgroup(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Adds the workgroup node from the default file as a sibling of the device-detector
            // node. The method is idempotent: an existing workgroup node returns retSuccess
            // without changes.
            string workgroupXPath = strMnWorkgroupXPath;
            try
            {
                if (null != odProfile.getXmlNode(workgroupXPath))
                {
                    return Return.retSuccess;
                }

                // A missing device-detector node makes ParentNode throw on null, which the catch
                // turns into retError.
                XmlNode deviceDetectorParentNode = odProfile.getXmlNode(strMnDeviceDetectorXPath).ParentNode;
                if (null == deviceDetectorParentNode)
                {
                    return Return.retError;
                }

                XmlNode workgroupNode = odProfile.XML.ImportNode(odDefault.getXmlNode(workgroupXPath), true);
                if (null == workgroupNode)
                {
                    return Return.retError;
                }

                // The workgroup node is appended at the end of the device-detector node's parent.
                // No position is chosen relative to the other siblings.
                deviceDetectorParentNode.AppendChild(workgroupNode);
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 文字起し完了系ステータスのオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_10_1ForTranscribeEndStatus(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            if (null == odDefault || null == odProfile)
            {
                return Return.retError;
            }

            // The command list is always taken from the TM keyboard settings, category "1",
            // whatever uiModelType says. The same relative path is used in both the default and
            // the profile documents.
            string sCmdParentNodePath =
                string.Format(strUsKeyboardXPath, strTm)
                + string.Format("/Keyboard/Category[@type=\"{0}\"]/CommandList", "1");

            string sCmdNodePath = sCmdParentNodePath + "/Command";

            // The two arrays are parallel, and entry i of each forms one command: sFolder[i] and
            // sCommnd[i] become the first and second attribute values of the i-th new Command
            // element.
            string[] sFolder = new string[] { FolderTypeTMSentItem, "125", "126", "127", "128" };
            string[] sCommnd = new string[] { "131142", "131152", "131150", "196678", "196688" };

            try
            {
                // The loop is fixed at five, matching the length of both arrays, so adding a
                // command means extending both arrays and this bound together.
                for (int iLoop = 0; iLoop < 5; iLoop++)
                {
                    string[] sAdd = new string[] { sFolder[iLoop], sCommnd[iLoop] };
                    // The template is the first Command in the default file's list. Only its
                    // element name, attribute names and inner XML are reused; its attribute values
                    // are replaced.
                    XmlNode tmpNode = odDefault.getXmlNode(sCmdNodePath);

                    if (null != tmpNode)
                    {
                        XmlNode objSearchNode = odProfile.getXmlNode(sCmdParentNodePath);

                        if (null != objSearchNode)
                        {
                            XmlElement AddElement = odProfile.XML.CreateElement(tmpNode.Name);

                            // Attributes are matched to sAdd by position. If the template had more
                            // than two attributes, sAdd[2] would be out of range, and the catch
                            // would return retError after some commands may already have been
                            // added.
                            for (int iLoopAttr = 0; iLoopAttr < tmpNode.Attributes.Count; iLoopAttr++)
                            {
                                AddElement.SetAttribute(tmpNode.Attributes[iLoopAttr].Name, sAdd[iLoopAttr]);
                            }

                            // InnerXml is copied as text, so it is parsed again in the profile's
                            // document. Unlike ImportNode, this builds new child nodes rather than
                            // moving any existing ones.
                            AddElement.InnerXml = tmpNode.InnerXml;

                            // The new command is appended without checking for an equal Command
                            // already in the list, so each run of this method adds five more
                            // entries.
                            objSearchNode.AppendChild(AddElement);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// TMモデルの送信済みフォルダにメール送信設定・ＦＴＰ送信設定のオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_10_1ForTmMailFtp(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // For every TM folder it adds mail and FTP auto-send actions, stopping at the first
            // folder that fails. Any failure, or any exception, returns retError.
            if (null == odDefault || null == odProfile)
            {
                return Return.retError;
            }

            try
            {
                // ret starts as retSuccess, so the first folder is always processed. After that,
                // ret carries each folder's result into the check at the top of the next pass.
                Return ret = Return.retSuccess;
                StringBuilder sbXPath = new StringBuilder();
                sbXPath.AppendFormat(strFdFolderListXPath, strTm);
                string sSearchXPath = sbXPath.ToString();

                // 一つのフォルダにおいて処理する
                XmlNodeList objFolderList = odProfile.getXmlNodes(sSearchXPath);
                if (null != objFolderList && ret.Equals(Return.retSuccess))
                {
                    foreach (XmlNode folderNode in objFolderList)
                    {
                        // This break is what makes the stop happen at the first failure. The
                        // result from the last processed folder is then tested after the loop.
                        if (false == ret.Equals(Return.retSuccess))
                        {
                            break;  // 失敗した
                        }

                        // CreateMailFtpXmlToFolderXml doesn't check for existing action nodes, so
                        // running this method again adds a second set to every TM folder.
                        ret = CreateMailFtpXmlToFolderXml(ref odProfile, folderNode);
                    }
                }
                if (ret.Equals(Return.retError))
                {
                    return Return.retError;
                }
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;           // 実行成功
        }

        /// <summary>
        /// フォルダ情報にメール送信設定・ＦＴＰ送信設定のノードを作る。
        /// </summary>
        /// <param name="odPfData"></param>
        /// <param name="folderNode"></param>
        private Return CreateMailFtpXmlToFolderXml(ref OdProfileData odPfData, XmlNode folderNode)
        {
            try
            {
                // Two fragment strings serve as templates. The mail fragment has eleven child
                // elements with empty or "0" values, and the FTP fragment has four. Assigning a
                // string to InnerXml parses it separately for each node, so the four nodes share
                // no children.
                string sMailXmlText =
                    "<Enabled>0</Enabled>" +
                    "<Profile>0</Profile>" +
                    "<To/>" +
                    "<ToList />" +
                    "<Cc/>" +
                    "<CcList />" +
                    "<Bcc/>" +
                    "<BccList />" +
                    "<Subject/>" +
                    "<Body/>" +
                    "<Prompt>0</Prompt>";

                string sFtpXmlText =
                    "<Enabled>0</Enabled>" +
                    "<Profile>0</Profile>" +
                    "<ProfileList />" +
                    "<Prompt>0</Prompt>";

                // The four action nodes each carry empty attributes named by GroupXName and
                // FixedXName, matching the attributes that the sync-folder-name and
                // local-mode-path steps add elsewhere.
                XmlElement mailNode = odPfData.XML.CreateElement("AutoSendViaEmail");
                mailNode.SetAttribute(GroupXName, string.Empty);
                mailNode.SetAttribute(FixedXName, string.Empty);
                mailNode.InnerXml = sMailXmlText;

                XmlElement mailAltNode = odPfData.XML.CreateElement("AlternativeAutoMail");
                mailAltNode.SetAttribute(GroupXName, string.Empty);
                mailAltNode.SetAttribute(FixedXName, string.Empty);
                mailAltNode.InnerXml = sMailXmlText;

                XmlElement ftpNode = odPfData.XML.CreateElement("AutoSendViaFTP");
                ftpNode.SetAttribute(GroupXName, string.Empty);
                ftpNode.SetAttribute(FixedXName, string.Empty);
                ftpNode.InnerXml = sFtpXmlText;

                XmlElement ftpAltNode = odPfData.XML.CreateElement("AlternativeAutoFTP");
                ftpAltNode.SetAttribute(GroupXName, string.Empty);
                ftpAltNode.SetAttribute(FixedXName, string.Empty);
                ftpAltNode.InnerXml = sFtpXmlText;

                // If the folder has no actions child, nodeAction is null, the first AppendChild
                // throws, and the catch returns retError with nothing appended.
                XmlNode nodeAction = folderNode.SelectSingleNode(FdFolderActionsName);
                // The append order is mail, alternative mail, FTP, alternative FTP. All four go
                // after the actions node's existing children.
                nodeAction.AppendChild(mailNode);
                nodeAction.AppendChild(mailAltNode);
                nodeAction.AppendChild(ftpNode);
                nodeAction.AppendChild(ftpAltNode);
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// フォルダ名同期のオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_10_1ForSyncFolderName(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Adds a SyncFolderName element with value "0" under the attributes node of every DM
            // and TM folder that lacks one. Folders that already have it are left as they are, so
            // repeated runs don't duplicate it.
            if (null == odDefault || null == odProfile)
            {
                return Return.retError;
            }

            try
            {
                // TMとDMを別々に見て対象ノードを抜き出し
                string[] fdXPath = new string[]
                {
                    string.Format(strFdFolderListXPath, strDm),
                    string.Format(strFdFolderListXPath, strTm)
                };

                // The DM and TM folder lists are walked one after the other. A null node list for
                // one model just skips that model.
                foreach (string sFdXPath in fdXPath)
                {
                    // 一つのフォルダにおいて処理する
                    XmlNodeList objFolderList = odProfile.getXmlNodes(sFdXPath);
                    if (null != objFolderList)
                    {
                        foreach (XmlNode folderNode in objFolderList)
                        {
                            XmlNode attrNode = folderNode.SelectSingleNode(FdFolderAttributesName);
                            // Folders without an attributes node are skipped rather than treated
                            // as errors.
                            if (null != attrNode && null == attrNode.SelectSingleNode("SyncFolderName"))
                            {
                                XmlElement addnode = odProfile.XML.CreateElement("SyncFolderName");
                                addnode.SetAttribute(GroupXName, string.Empty);
                                addnode.SetAttribute(FixedXName, string.Empty);
                                // The element carries the same empty group and fixed attributes as
                                // the other per-folder options, with "0" as its text content.
                                addnode.InnerXml = "0";
                                attrNode.AppendChild(addnode);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 1.0.11.0から1.0.12.0へのコンバート処理
        /// プロファイル XMLに対して追加処理を実施し設定ユーティリティのバージョンを上げる
        /// </summary>
        /// <param name="profileVersion">バージョン情報格納</param>
        /// <param name="odProfile">OdProfileDataインスタンス初期化</param>
        /// <param name="odDefault">デフォルトファイルXMLデータ</param>
        /// <returns>処理結果</returns>
        protected Return UpdateConfigFile_1_0_11_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Runs three additions in order: the root folder, the LocalModePath attributes, and
            // the viewable options. Their results are ignored, and the version becomes 1.0.12.0.
            if (null == odProfile || null == odDefault)
            {
                return Return.retError;
            }

            // ルートフォルダ機能のオプション設定を追加する
            UpdateConfigFile_1_0_11_0ForRootFolder(ref odProfile, odDefault);

            // LocalModePathの共有属性設定を追加する
            UpdateConfigFile_1_0_11_0ForLocalModePath(ref odProfile, odDefault);

            // 表示オプション設定を追加する
            UpdateConfigFile_1_0_11_0ForViewableOptions(ref odProfile, odDefault);

            profileVersion = "1.0.12.0";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>
        /// ルートフォルダ機能のオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_11_0ForRootFolder(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // DM is processed before TM. Each model gets a RootFolder copied from the default file
            // and appended under that model's folder-design node.
            string[] sModels = { strDm, strTm };

            foreach (string sModel in sModels)
            {
                string rootXPath = string.Format(strFdRootFolderXPath, sModel);
                string fdXPath = string.Format(strFdFolderDesignXPath, sModel);

                try
                {
                    // An existing RootFolder makes the whole method return at once. If DM already
                    // has one, TM is not examined at all.
                    if (null != odProfile.getXmlNode(rootXPath))
                    {
                        return Return.retSuccess;
                    }

                    XmlNode fdParentNode = odProfile.getXmlNode(fdXPath);
                    if (null == fdParentNode)
                    {
                        // A missing folder-design node for a model ends the method with retError.
                        // If that model is TM, DM may already have been changed.
                        return Return.retError;
                    }

                    // RootFolderノードから追加
                    XmlNode rootNode = odProfile.XML.ImportNode(odDefault.getXmlNode(rootXPath), true);
                    if (null == rootNode)
                    {
                        return Return.retError;
                    }

                    // The imported copy must contain a Dictation child, which
                    // UpdateConfigFile_1_0_11_0ForSetRootFolder later writes to. Without it,
                    // nothing is appended and retError is returned.
                    if (null == rootNode.SelectSingleNode("Dictation"))
                    {
                        return Return.retError;
                    }

                    fdParentNode.AppendChild(rootNode);
                }
                catch (Exception exp)
                {
                    return Return.retError;
                }
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// LocalModePathの共有属性設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_11_0ForLocalModePath(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Adds empty GroupXName and FixedXName attributes to the LocalModePath of every DM and
            // TM folder. Folders without a LocalModePath are skipped.
            string[] sModels = { strDm, strTm };

            foreach (string sModel in sModels)
            {
                string sFolderXPath = string.Format(strFdFolderListXPath, sModel);

                try
                {
                    XmlNodeList folderNodeList = odProfile.getXmlNodes(sFolderXPath);
                    // Unlike the sync-folder-name step, a null folder list here is an error and
                    // stops the method before TM is reached.
                    if (null == folderNodeList)
                    {
                        return Return.retError;
                    }

                    foreach (XmlNode folderNode in folderNodeList)
                    {
                        XmlNode nodeTarget = folderNode.SelectSingleNode(FdFolderAttributesName + "/LocalModePath");
                        if (null != nodeTarget)
                        {
                            XmlAttribute attrGroup = odProfile.XML.CreateAttribute(GroupXName);
                            attrGroup.Value = string.Empty;
                            // XmlAttributeCollection.Append replaces an attribute with the same
                            // name. Running this again therefore still leaves one group and one
                            // fixed attribute, each set to empty.
                            nodeTarget.Attributes.Append(attrGroup);

                            XmlAttribute attrFixed = odProfile.XML.CreateAttribute(FixedXName);
                            attrFixed.Value = string.Empty;
                            nodeTarget.Attributes.Append(attrFixed);
                        }
                    }
                }
                catch (Exception exp)
                {
                    return Return.retError;
                }
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ルートフォルダを更新する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        protected Return UpdateConfigFile_1_0_11_0ForSetRootFolder(ref OdProfileData odProfile, string path)
        {
            // Writes the same path text into the RootFolder Dictation node of DM and then TM. This
            // assumes the root-folder step has already created those nodes.
            string[] sModels = { strDm, strTm };

            foreach (string sModel in sModels)
            {
                string dictXPath = string.Format(strFdRootFolderDictatioinXPath, sModel);

                try
                {
                    XmlNode nodeTarget = odProfile.getXmlNode(dictXPath);
                    if(null == nodeTarget)
                    {
                        // If DM lacks the node, TM is not touched. If only TM lacks it, DM has
                        // already been changed when retError comes back.
                        return Return.retError;
                    }

                    // InnerText replaces the node's children with a single text node, so any
                    // earlier value or nested content is gone.
                    nodeTarget.InnerText = path;
                }
                catch (Exception exp)
                {
                    return Return.retError;
                }
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 表示オプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_11_0ForViewableOptions(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Adds the viewable-options node from the default file beside the device-detector
            // node. It follows the same idempotent, import-then-append pattern as the workgroup
            // step.
            try
            {
                if (null != odProfile.getXmlNode(strMnViewableOptionsXPath))
                {
                    return Return.retSuccess;
                }

                // A missing device-detector node throws on ParentNode, and the catch returns
                // retError.
                XmlNode deviceDetectorParentNode = odProfile.getXmlNode(strMnDeviceDetectorXPath).ParentNode;
                if (null == deviceDetectorParentNode)
                {
                    return Return.retError;
                }

                XmlNode optionableNode = odProfile.XML.ImportNode(odDefault.getXmlNode(strMnViewableOptionsXPath), true);
                if (null == optionableNode)
                {
                    return Return.retError;
                }

                deviceDetectorParentNode.AppendChild(optionableNode);
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 1.0.12.0から1.0.13.0へのコンバート処理
        /// プロファイル XMLに対して追加処理を実施し設定ユーティリティのバージョンを上げる
        /// </summary>
        /// <param name="profileVersion">バージョン情報格納</param>
        /// <param name="odProfile">OdProfileDataインスタンス初期化</param>
        /// <param name="odDefault">デフォルトファイルXMLデータ</param>
        /// <returns>処理結果</returns>
        protected Return UpdateConfigFile_1_0_12_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // A single addition, the EncryptionFormat option under each folder's attributes, and
            // then the version becomes 1.0.13.0. The addition's result is ignored.
            if (null == odProfile || null == odDefault)
            {
                return Return.retError;
            }

            // フォルダオプション設定を追加する
            UpdateConfigFile_1_0_12_0ForEncryptionFormat(ref odProfile, odDefault);

            profileVersion = "1.0.13.0";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>
        /// 暗号化出力形式のオプション設定を追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_12_0ForEncryptionFormat(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // This delegates to the generic per-folder copier, using the attributes node as the
            // base path and EncryptionFormat as the child to add. Its result is dropped, and
            // retSuccess is always returned.
            AppendNodeForFolder(ref odProfile, odDefault,
                                FdFolderAttributesName,
                                "EncryptionFormat");

            return Return.retSuccess;
        }

        /// <summary>
        /// Profile:FolderList:Folder下に指定ノードを追加する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <param name="strBasePath"></param>
        /// <param name="strAddPath"></param>
        /// <returns></returns>
        private Return AppendNodeForFolder(ref OdProfileData odProfile, OdDefaultData odDefault, string strBasePath, string strAddPath)
        {
            // For every DM and TM folder whose strBasePath node lacks a strAddPath child, a copy
            // of the matching node from the default file is appended under that base node. Folders
            // already holding the child are skipped, so repeated runs don't duplicate it.
            if (null == odDefault || null == odProfile)
            {
                return Return.retError;
            }

            try
            {
                // TMとDMを別々に見て対象ノードを抜き出し
                string[] fdXPath = new string[]
                {
                    string.Format(strFdFolderListXPath, strDm),
                    string.Format(strFdFolderListXPath, strTm)
                };

                foreach (string sFdXPath in fdXPath)
                {
                    // 一つのフォルダにおいて処理する
                    XmlNodeList objFolderList = odProfile.getXmlNodes(sFdXPath);
                    if (null != objFolderList)
                    {
                        foreach (XmlNode folderNode in objFolderList)
                        {
                            // Both paths are relative to the folder node. A folder that lacks the
                            // base node is skipped, not reported.
                            XmlNode attrNode = folderNode.SelectSingleNode(strBasePath);
                            if (null != attrNode && null == attrNode.SelectSingleNode(strAddPath))
                            {
                                // The default node is found by joining the folder-list path, the
                                // base and the child. For example, with the attributes base and
                                // EncryptionFormat, the path is the folder list, then the
                                // attributes name, then "EncryptionFormat", and the first match in
                                // the default file is used.
                                string strXPath = sFdXPath + "/" + strBasePath + "/" + strAddPath;
                                // The same default node is imported once for each folder, so every
                                // folder gets identical default content, whatever type the folder
                                // has.
                                XmlNode addnode = odProfile.XML.ImportNode(odDefault.getXmlNode(strXPath), true);
                                if (null == addnode)
                                {
                                    // The return here stops the walk partway. Folders already
                                    // processed keep their new node, and later folders and the
                                    // other model are not visited.
                                    return Return.retError;
                                }
                                attrNode.AppendChild(addnode);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// 1.0.13.0から6.0.0.0へのコンバート処理
        /// プロファイル XMLに対して追加処理を実施し設定ユーティリティのバージョンを上げる
        /// </summary>
        /// <param name="profileVersion">バージョン情報格納</param>
        /// <param name="odProfile">OdProfileDataインスタンス初期化</param>
        /// <param name="odDefault">デフォルトファイルXMLデータ</param>
        /// <returns>処理結果</returns>
        protected Return UpdateConfigFile_1_0_13_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Runs thirteen updates in a fixed order: device and foot-switch nodes, firmware
            // update, voice-recognition and keyboard options, export-folder correction, direct
            // recording, document extension, device hands-free, advanced download, the USB program
            // button, workflow hands-free, and the retry and pre-send-delete options. All results
            // are ignored, and the version becomes 6.0.0.0.
            if (null == odProfile || null == odDefault)
            {
                return Return.retError;
            }

            // デバイスモデルのオプション設定を更新する。
            UpdateConfigFile_1_0_13_0ForDeviceOptions(ref odProfile, odDefault);

            // ファームウェア更新のオプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForFirmwareUpdate(ref odProfile, odDefault);

            // Dragon連携のオプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForVoiceRecognition(ref odProfile, odDefault);

            // Dragon連携でキーボードのオプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForVRKeyboardSettings(ref odProfile, odDefault);

            // Dragonの文字起しのエクスポート先フォルダのオプション設定を修正する。
            UpdateConfigFile_1_0_13_0ForVRTextCorrectionExportFolder(ref odProfile);

            // Directrecのオプション設定を追加する。
            UpdateConfigFile_1_0_13_0forDirectRecording(ref odProfile, odDefault);

            // DocumentExtensionのオプション設定を追加する。
            UpdateConfigFile_1_0_13_0forDocumentExtension(ref odProfile, odDefault);

            // DeviceHandsFreeRecordingのオプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForDeviceHandsFree(ref odProfile, odDefault);

            // Advanceddownloadのオプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForAdvancedDownload(ref odProfile, odDefault);

            // PCリンク関連 : USB接続で起動するプログラムのオプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForVrPcLinkPrgBtn(ref odProfile, odDefault);

            // ハンズフリー終了オプション設定を追加する。
            UpdateConfigFile_1_0_13_0ForWorkflowHandsFreeRecording(ref odProfile, odDefault);

            // 音声取込リトライオプションを追加する。
            UpdateConfigFile_1_0_13_0ForMyDocumentEnables(ref odProfile);

            // 送信前ファイル削除オプション追加
            UpdateConfigFile_1_0_13_0ForSentItemEnables(ref odProfile);

            profileVersion = "6.0.0.0";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>
        /// 機器情報及びフットスイッチのオプション設定を更新する。
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_13_0ForDeviceOptions(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // 既存ノードを削除する
            RemoveNodeForDevice("DS-2300", ref odProfile);
            // Steps run strictly in this order: the listed device nodes are removed, new device
            // nodes are appended, the two older models are rebuilt by
            // UpdateConfigFile_1_0_13_0ForOldDirectrecOptions, one more device node is removed,
            // and the foot-switch nodes are added, removed and rebuilt. No step's result is
            // checked.
            RemoveNodeForDevice("DS-50/40/30", ref odProfile);
            RemoveNodeForDevice("DS-20/2", ref odProfile);
            RemoveNodeForDevice("WS-320M/310M/300M", ref odProfile);
            RemoveNodeForDevice("WS-331M/321M/311M", ref odProfile);
            RemoveNodeForDevice("WS-210S/110", ref odProfile);
            RemoveNodeForDevice("WS-200S/100", ref odProfile);
            RemoveNodeForDevice("DS-4000", ref odProfile);
            RemoveNodeForDevice("DS-3300", ref odProfile);

            // 「DS-7000」用のノードを追加する
            AppendNodeForDevice(DS7000, ref odProfile, odDefault);

            // 「DS-3500」用のノードを追加する
            AppendNodeForDevice(DS3500, ref odProfile, odDefault);

            // 「DS-2500」用のノードを追加する
            AppendNodeForDevice("DS-2500", ref odProfile, odDefault);

            // 「出荷デフォルトの機器」用のノードを追加する
            AppendNodeForDevice("GeneralDevice", ref odProfile, odDefault);

            // 「DR-2300」用のノードを追加する
            AppendNodeForDevice(DR2300, ref odProfile, odDefault);

            // 「DR-2200」用のノードを追加する
            AppendNodeForDevice(DR2200, ref odProfile, odDefault);

            // 「DR-2100」用のノードを追加する
            AppendNodeForDevice("DR-2100", ref odProfile, odDefault);

            // 「DR-1200」用のノードを追加する
            AppendNodeForDevice(DR1200, ref odProfile, odDefault);

            // 「DR-2000」「DR-1000」の場合　設定ユーティリティの対象機器拡張要求のオプション設定を修正する。
            UpdateConfigFile_1_0_13_0ForOldDirectrecOptions(ref odProfile, odDefault);

            // 既存ノードを削除する
            RemoveNodeForDevice("DIRECTREC", ref odProfile);

            // 「RS-31」用のノードを追加する
            AppendNodeForFootSwitch("RS-31", ref odProfile, odDefault);

            // 既存ノードを削除する
            RemoveNodeForFootSwitch("RS-28", ref odProfile);

            // フットスイッチの場合　設定ユーティリティの対象機器拡張要求のオプション設定を修正する。
            UpdateConfigFile_1_0_13_0ForOldFootSwitchOptions(ref odProfile, odDefault);

            // retSuccess is returned even when a removal, append or rebuild failed, because none
            // of the calls' results are inspected.
            return Return.retSuccess;
        }

        /// <summary>
        /// 機器情報「DR-2000」「DR-1000」の場合　設定ユーティリティの対象機器拡張要求のオプション設定を修正する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_13_0ForOldDirectrecOptions(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // 対象機種名リスト作成
            string[] sModels = { "DR-2000", "DR-1000" };

            // For each of the two models, the device node is rebuilt from the defaults while the
            // existing element of type "301" is kept. The DM section is always used here, whatever
            // uiModelType says.
            foreach (string sModel in sModels)
            {

                try
                {
                    // 対象機器の設定ユーティリティの対象機器拡張要求設定の有無確認
                    // /Profile/AuthorInformation/Device/DeviceList/Device[@name="機種名"]/ElementList/Element[@type="301"]
                    string sChkElemXpath = string.Format(strDvDeviceElementXPath, strDm, sModel, "301");

                    // 置換前のノード
                    XmlNode UserRecNod = odProfile.getXmlNode(sChkElemXpath);

                    // ReplaceNodeForDevice swaps in the default device node. The profile's old
                    // element "301", already held in UserRecNod, is then looked up again under the
                    // new node for the swap back.
                    ReplaceNodeForDevice(sModel, ref odProfile, odDefault);

                    XmlNode NewUserRecNod = odProfile.getXmlNode(sChkElemXpath);
                    // /Profile/AuthorInformation/Device/DeviceList/Device[@name="機種名"]/ElementList
                    XmlNode ElementListNod = odProfile.getXmlNode(string.Format(cstrDvDeviceElementListXPath, strDm, sModel));

                    // If the old element, the new element or the new ElementList is missing, this
                    // model is skipped. Whatever ReplaceNodeForDevice produced stays in place.
                    if ((null == UserRecNod) || (null == NewUserRecNod) || (null == ElementListNod))
                    {
                        // When the swap goes ahead, XmlNode.ReplaceChild(newChild, oldChild) puts
                        // the old UserRecNod where the freshly copied default element was. The
                        // device gets the new defaults everywhere except element "301", which
                        // keeps the profile's earlier content.
                        continue;
                    }

                    // 置換後のノードを置換前のノードで書き換える
                    ElementListNod.ReplaceChild(UserRecNod, NewUserRecNod);
                }
                catch (Exception exp)
                {
                    // An exception for the first model returns retError at once, so the second
                    // model is not rebuilt.
                    return Return.retError;
                }
            }

            return Return.retSuccess;
        }

    }

}
