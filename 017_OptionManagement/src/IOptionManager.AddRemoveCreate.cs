/*
 * Edits an in-memory option profile held as XML: it replaces or clears application-status blocks,
 * appends and removes folder, mail-profile and FTP-profile entries, and builds new unsaved
 * entries. Each edit picks its section by formatting an XPath pattern with strDm or strTm,
 * according to uiModelType. Folder additions and removals are mirrored into the opposite section,
 * using a fixed two-way pairing of FolderType parents. The Create methods read odDefaultData or
 * the existing lists to choose a free number and write nothing to odProfileData; the Add methods
 * append to odProfileData.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using OptionXML;

namespace OptionManagement
{
    #region 環境オプション、プロフィールの管理を行うコンポーネントインタフェースクラス

    /// <summary>
    /// 環境オプション、プロフィールの管理を行うコンポーネントインタフェースクラス
    /// </summary>
    /// <remarks>
    /// <para>コンポーネントのAPIインタフェースを提供します。</para>
    /// <para>インスタンス化や初期化などはこのクラスで行います。</para>
    /// </remarks>
    public partial class IOptionManager
    {
        #region インタフェース: 環境オプション関連

        /// <summary>
        /// プロフィールにアプリケーション情報保持領域の更新を行います
        /// </summary>
        /// <param name="clsObj">更新対象データの参照クラスインスタンス</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールのアプリケーション情報保持情報を更新します。</para>
        /// </remarks>
        public virtual Return SetCfgApplicationStatus(CfgApplicationStatus clsObj)
        {
            if (null == odProfileData) { return Return.retError; }

            System.Text.StringBuilder strSaveXPath = new System.Text.StringBuilder();
            // The pattern is formatted with the section name. A DM model type writes under strDm,
            // and every other value of uiModelType writes under strTm.
            strSaveXPath.AppendFormat(strApplicationStatusXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

            // The replacement element is created by the profile's own XmlDocument, because a node
            // made by another document cannot be inserted into it. Copying InnerXml as text
            // re-parses clsObj's content into that document. Only the children of clsObj.XML's
            // first node are carried over, so attributes on that node are not copied.
            System.Xml.XmlElement wSaveElement = odProfileData.XML.CreateElement("ApplicationStatus");
            wSaveElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // 置換処理
            if (!odProfileData.replaceXmlNode(strSaveXPath.ToString(), wSaveElement))
                return Return.retError;

            return Return.retSuccess;
        }

        /// <summary>
        /// プロフィールのアプリケーション情報保持領域のクリアを行います
        /// </summary>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールのアプリケーション情報保持情報をクリアします。</para>
        /// </remarks>
        public virtual Return ClearCfgApplicationStatus()
        {
            if (null == odProfileData) { return Return.retError; }

            // Both sections are cleared whatever uiModelType is, unlike the setter above, which
            // touches only the current model's section. A section whose status node is missing is
            // skipped without error.
            foreach (string section in new string[] { strDm, strTm })
            {

                // 読み出し用パス
                string strGetPath = string.Format(strApplicationStatusXPath, section);
                XmlNode wNode = odProfileData.getXmlNode(strGetPath);
                if (wNode != null)
                {
                    // XML文字列からオブジェクトを生成する。
                    XmlDocument wXmlnode = new XmlDocument();
                    // The node is copied into a standalone XmlDocument, so CfgApplicationStatus
                    // works on its own copy. Edits to cls reach the profile only when the element
                    // built below replaces the original node.
                    wXmlnode.LoadXml(wNode.OuterXml);
                    CfgApplicationStatus cls = new CfgApplicationStatus(wXmlnode);

                    // Only these three values are reset: the version string to empty, the last
                    // start time to DateTime.MinValue and the patch version to 0.
                    cls.strModuleVersion = string.Empty;
                    cls.dtLastStartedDateTime = DateTime.MinValue;
                    cls.uiPatchVersion = 0;


                    XmlElement wSaveElement = odProfileData.XML.CreateElement("ApplicationStatus");
                    wSaveElement.InnerXml = cls.XML.FirstChild.InnerXml;

                    // The outcome of each replacement is not consulted. The method's result
                    // reflects only whether a profile is loaded.
                    odProfileData.replaceXmlNode(strGetPath, wSaveElement);
                }
            }

            return Return.retSuccess;
        }




        /// <summary>
        /// プロフィールにフォルダ情報の追加を行います
        /// </summary>
        /// <param name="clsObj">フォルダ情報を保持したクラスインスタンス</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールにフォルダ情報を追加します。</para>
        /// </remarks>
        public virtual Return AddCfgFdFolder(CfgFdFolder clsObj)
        {
            // With no profile loaded, the method returns before ApplyMail and ApplyFTP run, so the
            // folder object is not modified on this path.
            if (null == odProfileData)
            {
                // プロフィールが開かれていない
                clsObj = null;
                return Return.retError;
            }

            // フォルダ情報のメール設定情報をプロファイルへ反映させる。
            clsObj.ApplyMail();

            // フォルダ情報のFTP設定情報をプロファイルへ反映させる。
            clsObj.ApplyFTP();

            // XPathを組み立てる
            System.Text.StringBuilder strSaveXPath = new System.Text.StringBuilder();
            // ApplyMail and ApplyFTP have run by now, so their effect on the object is part of the
            // XML copied below. strFdFolderAppendXPath locates the container in the current
            // model's section that new Folder elements are appended to.
            strSaveXPath.AppendFormat(strFdFolderAppendXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

            // A missing container returns retError before anything is written, so the profile is
            // unchanged on this path.
            XmlNode wSaveNode = odProfileData.getXmlNode(strSaveXPath.ToString());
            if (null == wSaveNode)
            {
                // 追加対象ノードが存在しない
                clsObj = null;
                return Return.retError;
            }

            // The parent and type attributes come from uiParent and uiType rather than from
            // clsObj.XML. Setting InnerXml afterwards replaces only the element's children, so
            // these two attributes survive the copy.
            System.Xml.XmlElement wSaveElement = odProfileData.XML.CreateElement("Folder");
            wSaveElement.SetAttribute(FdFolderParentName, clsObj.uiParent.ToString());
            wSaveElement.SetAttribute("type", clsObj.uiType.ToString());

            

            // 中身をコピー
            wSaveElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            /*--------------------2007/03/12 2006v2.1 パスワード保存機能追加 Start---------------------------*/
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                // A non-empty strPassword is encrypted with ExecEncrypt, and the result overwrites
                // the node at cstrFolderPasswordXPath in the new element. Either an encryption
                // failure or a missing node returns retError before AppendChild, leaving the
                // profile untouched.
                Cryptogram wCryptogram = new Cryptogram();
                string wPassword;
                if (!wCryptogram.ExecEncrypt(clsObj.strPassword, out wPassword))
                {
                    return Return.retError;
                }

                System.Xml.XmlNode wNode = wSaveElement.SelectSingleNode(cstrFolderPasswordXPath);
                if (wNode == null) { return Return.retError; }
                wNode.InnerText = wPassword;
            }
            /*--------------------2007/03/12 2006v2.1 パスワード保存機能追加 End-----------------------------*/

            // 追加処理
            if (null == wSaveNode.AppendChild(wSaveElement))
                return Return.retError;

            // 映し鏡追加処理
            if (emSysMode_ == ModuleType.typeDM || emSysMode_ == ModuleType.typeTM || _blnMtCheck)
            {
                // TM単体(サービスのみ)の場合：反映不要
                // サービスのみの場合は、TMのオプション情報は持たないため、単体起動ではDMのオプション情報を参照する。
                // MTの動作状況かつサービスの手順チェック用のTMの場合反映不要
                if (clsObj.uiType >= (uint)uiCustomFolderMinValue)
                    return Return.retSuccess;
            }

            // 999 marks "no mirror". It stays set unless the parent is one of the fourteen paired
            // FolderType values, or is a custom folder whose resolved type falls in a paired
            // range. Each pair maps both ways; for example, a parent of WaitEdit gives a mirror
            // under Reflecting, and Reflecting gives WaitEdit. In DM or TM mode, or with
            // _blnMtCheck set, folders whose uiType is at or above uiCustomFolderMinValue have
            // already returned above without a mirror, after the primary append.
            uint uiMirrorParent = 999;

            // オリジナルの親が以下の場合
            if (clsObj.uiParent == (uint)FolderType.WaitEdit)
            {
                // 編集待ち・・・・編集還元待ち
                uiMirrorParent = (uint)FolderType.Reflecting;
            }
            else if (clsObj.uiParent == (uint)FolderType.Sending)
            {
                // 送信待ち・・・・還元完了
                uiMirrorParent = (uint)FolderType.Reflected;
            }
            else if (clsObj.uiParent == (uint)FolderType.SendedCheck)
            {
                // 送信済み(チェック待ち)・・・・送信(チェック待ち)
                uiMirrorParent = (uint)FolderType.SendingCheck;
            }
            else if (clsObj.uiParent == (uint)FolderType.ReturnCheck)
            {
                // 受取待ち(チェック待ち)・・・・受取(チェック待ち)
                uiMirrorParent = (uint)FolderType.ReceivingCheck;
            }
            else if (clsObj.uiParent == (uint)FolderType.SendedReceipt)
            {
                // 送信済み(受領確認待ち)・・・・受領確認(チェック待ち)
                uiMirrorParent = (uint)FolderType.ReceivingAcknowledge;
            }
            else if (clsObj.uiParent == (uint)FolderType.Completion)
            {
                // 受取待ち(受領確認待ち)・・・・送信確認(受領確認待ち)
                uiMirrorParent = (uint)FolderType.SendingAcknowledge;
            }
            else if (clsObj.uiParent == (uint)FolderType.SentArchive)
            {
                // 送信済み(受領確認済み)・・・・受領確認(受領確認待ち)
                uiMirrorParent = (uint)FolderType.ReceivingAcknowledge2;
            }

            // 逆のパターン
            else if (clsObj.uiParent == (uint)FolderType.Reflecting)
            {
                // 編集還元待ち・・・・編集待ち
                uiMirrorParent = (uint)FolderType.WaitEdit;
            }
            else if (clsObj.uiParent == (uint)FolderType.Reflected)
            {
                // 還元完了・・・・送信待ち
                uiMirrorParent = (uint)FolderType.Sending;
            }
            else if (clsObj.uiParent == (uint)FolderType.SendingCheck)
            {
                // 送信(チェック待ち)・・・・送信済み(チェック待ち)
                uiMirrorParent = (uint)FolderType.SendedCheck;
            }
            else if (clsObj.uiParent == (uint)FolderType.ReceivingCheck)
            {
                // 受取(チェック待ち)・・・・受取待ち(チェック待ち)
                uiMirrorParent = (uint)FolderType.ReturnCheck;
            }
            else if (clsObj.uiParent == (uint)FolderType.ReceivingAcknowledge)
            {
                // 受領確認(受領確認待ち)・・・・送信済み(受領確認待ち)
                uiMirrorParent = (uint)FolderType.SendedReceipt;
            }
            else if (clsObj.uiParent == (uint)FolderType.SendingAcknowledge)
            {
                // 送信確認(受領確認待ち)・・・・受取待ち(受領確認待ち)
                uiMirrorParent = (uint)FolderType.Completion;
            }
            else if (clsObj.uiParent == (uint)FolderType.ReceivingAcknowledge2)
            {
                // 受領確認(受領確認待ち)・・・・送信済み(受領確認済み)
                uiMirrorParent = (uint)FolderType.SentArchive;
            }
            else if (clsObj.uiParent >= uiCustomFolderMinValue)
            {
                // For a custom parent, GetParentOfCustomFolder resolves a FolderType from the
                // profile. A failed lookup returns retError even though the primary Folder element
                // is already in the profile.
                FolderType emFolderType = FolderType.None;

                // 親フォルダを取得する(プロファイルから取得)
                if (!GetParentOfCustomFolder(clsObj, out emFolderType))
                {
                    return Return.retError;
                }

                // The comparisons treat FolderType values as ordered: any type from WaitEdit
                // through SentArchive, or from Reflecting through ReceivingAcknowledge2, counts as
                // paired. On a match the mirror keeps the same custom parent number in the other
                // section; otherwise no mirror is added.
                if (((emFolderType >= FolderType.WaitEdit) && (emFolderType <= FolderType.SentArchive))
                ||((emFolderType >= FolderType.Reflecting) && (emFolderType <= FolderType.ReceivingAcknowledge2)))
                {
                    uiMirrorParent = clsObj.uiParent;
                }
            }
            if (uiMirrorParent != 999)
            {
                // 映し鏡追加用XPathを作成
                System.Text.StringBuilder strMirrorSaveXPath = new System.Text.StringBuilder();
                // The mirror goes to the opposite section: strTm when the model type is DM, and
                // strDm otherwise. It uses the same container pattern as the primary element.
                strMirrorSaveXPath.AppendFormat(strFdFolderAppendXPath, (uiModelType == (uint)ModuleType.typeDM) ? strTm : strDm);

                XmlNode wMirrorSaveNode = odProfileData.getXmlNode(strMirrorSaveXPath.ToString());
                // A missing mirror container returns retError, but the primary Folder element
                // appended earlier remains in the profile.
                if (null == wMirrorSaveNode)
                {
                    // 追加対象ノードが存在しない
                    clsObj = null;
                    return Return.retError;
                }
                // 映し鏡追加用のエレメントを作成
                System.Xml.XmlElement wMirrorSaveElement = (XmlElement)wSaveElement.Clone();
                // Clone copies the whole element, including the encrypted password and the type
                // attribute. Only the parent attribute is changed, so uiType is the same in both
                // sections.
                wMirrorSaveElement.SetAttribute(FdFolderParentName, uiMirrorParent.ToString());

                // 追加処理
                // DMの場合、TMで不要なデータを削除
                if (uiModelType == (uint)ModuleType.typeDM)
                {
                    // DMの場合
                    // 以下のTMで不要なデータを削除
                    string strTargetPath = "Actions/AutoSendViaEmail";
                    // In the DM case, five nodes are stripped from the copy before it goes into
                    // the TM section: the mail, alternative mail, FTP, alternative FTP and
                    // local-path nodes. Each is removed only if present, so a folder lacking any
                    // of them is not an error.
                    string strXPathFix = "Actions/AlternativeAutoMail";
                    string strXPathFix2 = "Actions/AutoSendViaFTP";
                    string strXPathFix3 = "Actions/AlternativeAutoFTP";
                    string strXPathFix4 = "Attribultes/LocalModePath";
                    System.Xml.XmlNode wDelNode = wMirrorSaveElement.SelectSingleNode(strTargetPath);
                    if (wDelNode != null)
                    {
                        wDelNode.ParentNode.RemoveChild(wDelNode);
                    }
                    wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix);
                    if (wDelNode != null)
                    {
                        wDelNode.ParentNode.RemoveChild(wDelNode);
                    }
                    wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix2);
                    if (wDelNode != null)
                    {
                        wDelNode.ParentNode.RemoveChild(wDelNode);
                    }
                    wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix3);
                    if (wDelNode != null)
                    {
                        wDelNode.ParentNode.RemoveChild(wDelNode);
                    }
                    wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix4);
                    if (wDelNode != null)
                    {
                        wDelNode.ParentNode.RemoveChild(wDelNode);
                    }

                    //通知先
                    System.Xml.XmlElement wNotifaction = odProfileData.XML.CreateElement("Notifiacation");
                    // The TM copy gains a Notifiacation action with empty group and fixed
                    // attributes and value 1. This is the counterpart of the node that the TM
                    // branch below removes.
                    wNotifaction.SetAttribute(GroupXName, string.Empty);
                    wNotifaction.SetAttribute(FixedXName, string.Empty);
                    wNotifaction.InnerText = "1";

                    // SelectSingleNode returns null when the copy has no node at
                    // FdFolderActionsName, so the clone must contain that node for this append to
                    // work.
                    wDelNode = wMirrorSaveElement.SelectSingleNode(FdFolderActionsName);
                    wDelNode.AppendChild(wNotifaction);
                }
                else
                {
                    // TMの場合
                    // 以下のDMで不要なデータを削除
                    string strTargetPath = "Actions/Notifiacation";
                    // In the TM case the reverse happens. The copy loses its Notifiacation node
                    // and gains default mail, alternative mail, FTP and alternative FTP blocks,
                    // plus an empty LocalModePath.
                    System.Xml.XmlNode wDelNode = wMirrorSaveElement.SelectSingleNode(strTargetPath);
                    if (wDelNode != null)
                    {
                        wDelNode.ParentNode.RemoveChild(wDelNode);
                    }

                    // Both mail blocks share this body, and both FTP blocks share the next. The DM
                    // copy therefore starts with Enabled 0, Profile 0 and Prompt 0, whatever the
                    // TM folder held.
                    string strAutoEmailBefore = "<Enabled>0</Enabled>"
                                              + "<Profile>0</Profile>"
                                              + "<To/>"
                                              + "<Cc/>"
                                              + "<Bcc/>"
                                              + "<Subject/>"
                                              + "<Body/>"
                                              + "<Prompt>0</Prompt>";
                    string strAutoFTPBefore = "<Enabled>0</Enabled>"
                                            + "<Profile>0</Profile>"
                                            + "<Prompt>0</Prompt>";
                    // Each block is created by the profile document. The clone also belongs to
                    // that document, so the blocks can be appended to it.
                    System.Xml.XmlElement wAutoSendViaEmail = odProfileData.XML.CreateElement("AutoSendViaEmail");
                    wAutoSendViaEmail.SetAttribute(GroupXName, string.Empty);
                    wAutoSendViaEmail.SetAttribute(FixedXName, string.Empty);
                    wAutoSendViaEmail.InnerXml = strAutoEmailBefore;

                    System.Xml.XmlElement wAltAutoSendViaMail = odProfileData.XML.CreateElement("AlternativeAutoMail");
                    wAltAutoSendViaMail.SetAttribute(GroupXName, string.Empty);
                    wAltAutoSendViaMail.SetAttribute(FixedXName, string.Empty);
                    wAltAutoSendViaMail.InnerXml = strAutoEmailBefore;

                    System.Xml.XmlElement wAutoSendViaFTP = odProfileData.XML.CreateElement("AutoSendViaFTP");
                    wAutoSendViaFTP.SetAttribute(GroupXName, string.Empty);
                    wAutoSendViaFTP.SetAttribute(FixedXName, string.Empty);
                    wAutoSendViaFTP.InnerXml = strAutoFTPBefore;

                    System.Xml.XmlElement wAltAutoSendViaFTP = odProfileData.XML.CreateElement("AlternativeAutoFTP");
                    wAltAutoSendViaFTP.SetAttribute(GroupXName, string.Empty);
                    wAltAutoSendViaFTP.SetAttribute(FixedXName, string.Empty);
                    wAltAutoSendViaFTP.InnerXml = strAutoFTPBefore;

                    wDelNode = wMirrorSaveElement.SelectSingleNode(FdFolderActionsName);
                    wDelNode.AppendChild(wAutoSendViaEmail);
                    wDelNode.AppendChild(wAltAutoSendViaMail);
                    wDelNode.AppendChild(wAutoSendViaFTP);
                    wDelNode.AppendChild(wAltAutoSendViaFTP);

                    // The empty LocalModePath goes under FdFolderAttributesName; like the actions
                    // node, that node must exist in the copy.
                    System.Xml.XmlElement wLocalModePath = odProfileData.XML.CreateElement("LocalModePath");
                    wDelNode = wMirrorSaveElement.SelectSingleNode(FdFolderAttributesName);
                    wDelNode.AppendChild(wLocalModePath);
                }

                // A non-null result means both the primary element and the mirror are now in the
                // profile.
                if (null == wMirrorSaveNode.AppendChild(wMirrorSaveElement))
                    return Return.retError;
            }

            // 成功
            return Return.retSuccess;
        }




        /// <summary>
        /// プロフィールにフォルダ情報の追加を行います。
        /// </summary>
        /// <param name="arrFolderList">フォルダ情報を保持した配列</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールにフォルダ情報を追加します。</para>
        /// </remarks>
        public virtual Return AddCfgFdFolders(ArrayList arrFolderList)
        {
            // A null list is rejected before anything is read. Every entry must be a CfgFdFolder,
            // because the foreach casts each item to that type.
            if (null == odProfileData || null == arrFolderList)
            {
                // プロフィールが開かれていない
                return Return.retError;
            }

            // arrWork starts as the profile's current folder list and grows with each processed
            // entry. A folder later in arrFolderList can therefore resolve a custom parent added
            // earlier in the same call, so a new parent must come before its children in the list.
            ArrayList arrWork = null;

            // 映し鏡追加用の作業領域となるフォルダリスト情報を取得する。
            GetCfgFdFolderList(out arrWork);

            foreach (CfgFdFolder clsObj in arrFolderList)
            {
                // フォルダ情報のメール設定情報をプロファイルへ反映させる。
                clsObj.ApplyMail();

                // フォルダ情報のFTP設定情報をプロファイルへ反映させる。
                clsObj.ApplyFTP();

                // XPathを組み立てる
                System.Text.StringBuilder strSaveXPath = new System.Text.StringBuilder();
                // Each entry follows the same steps as AddCfgFdFolder. An error on any entry
                // returns at once, and the entries already appended, with their mirrors, stay in
                // the profile.
                strSaveXPath.AppendFormat(strFdFolderAppendXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

                XmlNode wSaveNode = odProfileData.getXmlNode(strSaveXPath.ToString());
                if (null == wSaveNode)
                {
                    // 追加対象ノードが存在しない
                    return Return.retError;
                }

                System.Xml.XmlElement wSaveElement = odProfileData.XML.CreateElement("Folder");
                wSaveElement.SetAttribute(FdFolderParentName, clsObj.uiParent.ToString());
                wSaveElement.SetAttribute("type", clsObj.uiType.ToString());

                wSaveElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

                /*--------------------2007/03/12 2006v2.1 パスワード保存機能追加 Start---------------------------*/
                if (!string.IsNullOrEmpty(clsObj.strPassword))
                {
                    // The password is encrypted per entry. A failure stops the whole batch before
                    // this entry is appended.
                    Cryptogram wCryptogram = new Cryptogram();
                    string wPassword;
                    if (!wCryptogram.ExecEncrypt(clsObj.strPassword, out wPassword))
                    {
                        return Return.retError;
                    }

                    System.Xml.XmlNode wNode = wSaveElement.SelectSingleNode(cstrFolderPasswordXPath);
                    if (wNode == null) { return Return.retError; }
                    wNode.InnerText = wPassword;
                }
                /*--------------------2007/03/12 2006v2.1 パスワード保存機能追加 End-----------------------------*/

                // XMLに追加処理
                if (null == wSaveNode.AppendChild(wSaveElement))
                    return Return.retError;

                // 映し鏡追加処理
                if (emSysMode_ == ModuleType.typeDM || emSysMode_ == ModuleType.typeTM || _blnMtCheck)
                {
                    // TM単体(サービスのみ)の場合：反映不要
                    // サービスのみの場合は、TMのオプション情報は持たないため、単体起動ではDMのオプション情報を参照する。
                    // MTの動作状況かつサービスの手順チェック用のTMの場合反映不要
                    if (clsObj.uiType >= (uint)uiCustomFolderMinValue)
                    {
                        // ArrayListから取得した場合の反映処理
                        arrWork.Add(clsObj);

                        // In these modes a custom-typed folder skips mirroring, but it is still
                        // recorded in arrWork so that later entries can find it as a parent.
                        continue;
                    }
                }

                // The mapping is identical to AddCfgFdFolder: each of the fourteen paired parents
                // maps to its partner, and 999 means no mirror.
                uint uiMirrorParent = 999;

                // オリジナルの親が以下の場合
                if (clsObj.uiParent == (uint)FolderType.WaitEdit)
                {
                    // 編集待ち・・・・編集還元待ち
                    uiMirrorParent = (uint)FolderType.Reflecting;
                }
                else if (clsObj.uiParent == (uint)FolderType.Sending)
                {
                    // 送信待ち・・・・還元完了
                    uiMirrorParent = (uint)FolderType.Reflected;
                }
                else if (clsObj.uiParent == (uint)FolderType.SendedCheck)
                {
                    // 送信済み(チェック待ち)・・・・送信(チェック待ち)
                    uiMirrorParent = (uint)FolderType.SendingCheck;
                }
                else if (clsObj.uiParent == (uint)FolderType.ReturnCheck)
                {
                    // 受取待ち(チェック待ち)・・・・受取(チェック待ち)
                    uiMirrorParent = (uint)FolderType.ReceivingCheck;
                }
                else if (clsObj.uiParent == (uint)FolderType.SendedReceipt)
                {
                    // 送信済み(受領確認待ち)・・・・受領確認(チェック待ち)
                    uiMirrorParent = (uint)FolderType.ReceivingAcknowledge;
                }
                else if (clsObj.uiParent == (uint)FolderType.Completion)
                {
                    // 受取待ち(受領確認待ち)・・・・送信確認(受領確認待ち)
                    uiMirrorParent = (uint)FolderType.SendingAcknowledge;
                }
                else if (clsObj.uiParent == (uint)FolderType.SentArchive)
                {
                    // 送信済み(受領確認済み)・・・・受領確認(受領確認待ち)
                    uiMirrorParent = (uint)FolderType.ReceivingAcknowledge2;
                }

                // 逆のパターン
                else if (clsObj.uiParent == (uint)FolderType.Reflecting)
                {
                    // 編集還元待ち・・・・編集待ち
                    uiMirrorParent = (uint)FolderType.WaitEdit;
                }
                else if (clsObj.uiParent == (uint)FolderType.Reflected)
                {
                    // 還元完了・・・・送信待ち
                    uiMirrorParent = (uint)FolderType.Sending;
                }
                else if (clsObj.uiParent == (uint)FolderType.SendingCheck)
                {
                    // 送信(チェック待ち)・・・・送信済み(チェック待ち)
                    uiMirrorParent = (uint)FolderType.SendedCheck;
                }
                else if (clsObj.uiParent == (uint)FolderType.ReceivingCheck)
                {
                    // 受取(チェック待ち)・・・・受取待ち(チェック待ち)
                    uiMirrorParent = (uint)FolderType.ReturnCheck;
                }
                else if (clsObj.uiParent == (uint)FolderType.ReceivingAcknowledge)
                {
                    // 受領確認(受領確認待ち)・・・・送信済み(受領確認待ち)
                    uiMirrorParent = (uint)FolderType.SendedReceipt;
                }
                else if (clsObj.uiParent == (uint)FolderType.SendingAcknowledge)
                {
                    // 送信確認(受領確認待ち)・・・・受取待ち(受領確認待ち)
                    uiMirrorParent = (uint)FolderType.Completion;
                }
                else if (clsObj.uiParent == (uint)FolderType.ReceivingAcknowledge2)
                {
                    // 受領確認(受領確認待ち)・・・・送信済み(受領確認済み)
                    uiMirrorParent = (uint)FolderType.SentArchive;
                }
                else if (clsObj.uiParent >= uiCustomFolderMinValue)
                {
                    // Unlike the single-folder version, the parent is resolved against arrWork,
                    // which includes folders added earlier in this batch.
                    FolderType emFolderType = FolderType.None;

                    // 親フォルダを取得する(映し鏡用の作業領域のArrayListから取得)
                    if (!GetParentOfCustomFolder(clsObj, arrWork, out emFolderType))
                    {
                        return Return.retError;
                    }

                    if (((emFolderType >= FolderType.WaitEdit) && (emFolderType <= FolderType.SentArchive))
                    || ((emFolderType >= FolderType.Reflecting) && (emFolderType <= FolderType.ReceivingAcknowledge2)))
                    {
                        uiMirrorParent = clsObj.uiParent;
                    }

                }

                if (uiMirrorParent != 999)
                {

                    // 映し鏡追加用XPathを作成
                    System.Text.StringBuilder strMirrorSaveXPath = new System.Text.StringBuilder();
                    // The mirror goes to the opposite section, with the same DM/TM choice as the
                    // single-folder version.
                    strMirrorSaveXPath.AppendFormat(strFdFolderAppendXPath, (uiModelType == (uint)ModuleType.typeDM) ? strTm : strDm);

                    XmlNode wMirrorSaveNode = odProfileData.getXmlNode(strMirrorSaveXPath.ToString());
                    if (null == wMirrorSaveNode)
                    {
                        // 追加対象ノードが存在しない
                        return Return.retError;
                    }
                    // 映し鏡追加用のエレメントを作成
                    System.Xml.XmlElement wMirrorSaveElement = (XmlElement)wSaveElement.Clone();
                    // The deep clone keeps uiType and the encrypted password; only the parent
                    // attribute takes the mirrored value.
                    wMirrorSaveElement.SetAttribute(FdFolderParentName, uiMirrorParent.ToString());

                    // 追加処理
                    // DMの場合、TMで不要なデータを削除
                    if (uiModelType == (uint)ModuleType.typeDM)
                    {
                        // DMの場合
                        // 以下のTMで不要なデータを削除
                        string strTargetPath = "Actions/AutoSendViaEmail";
                        // The DM-side copy drops its mail, FTP and local-path nodes before
                        // entering the TM section; missing nodes are skipped.
                        string strXPathFix = "Actions/AlternativeAutoMail";
                        string strXPathFix2 = "Actions/AutoSendViaFTP";
                        string strXPathFix3 = "Actions/AlternativeAutoFTP";
                        string strXPathFix4 = "Attribultes/LocalModePath";
                        System.Xml.XmlNode wDelNode = wMirrorSaveElement.SelectSingleNode(strTargetPath);
                        if (wDelNode != null)
                        {
                            wDelNode.ParentNode.RemoveChild(wDelNode);
                        }
                        wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix);
                        if (wDelNode != null)
                        {
                            wDelNode.ParentNode.RemoveChild(wDelNode);
                        }
                        wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix2);
                        if (wDelNode != null)
                        {
                            wDelNode.ParentNode.RemoveChild(wDelNode);
                        }
                        wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix3);
                        if (wDelNode != null)
                        {
                            wDelNode.ParentNode.RemoveChild(wDelNode);
                        }
                        wDelNode = wMirrorSaveElement.SelectSingleNode(strXPathFix4);
                        if (wDelNode != null)
                        {
                            wDelNode.ParentNode.RemoveChild(wDelNode);
                        }

                        //通知先
                        System.Xml.XmlElement wNotifaction = odProfileData.XML.CreateElement("Notifiacation");
                        // The Notifiacation action added here is the node the TM branch removes.
                        // FdFolderActionsName must resolve in the clone.
                        wNotifaction.SetAttribute(GroupXName, string.Empty);
                        wNotifaction.SetAttribute(FixedXName, string.Empty);
                        wNotifaction.InnerText = "1";

                        wDelNode = wMirrorSaveElement.SelectSingleNode(FdFolderActionsName);
                        wDelNode.AppendChild(wNotifaction);
                    }
                    else
                    {
                        // TMの場合
                        // 以下のDMで不要なデータを削除
                        string strTargetPath = "Actions/Notifiacation";
                        // The TM-side copy loses Notifiacation and gains four disabled auto-send
                        // blocks and an empty LocalModePath.
                        System.Xml.XmlNode wDelNode = wMirrorSaveElement.SelectSingleNode(strTargetPath);
                        if (wDelNode != null)
                        {
                            wDelNode.ParentNode.RemoveChild(wDelNode);
                        }

                        // These default bodies match the single-folder version: Enabled, Profile
                        // and Prompt all 0, with empty address fields for mail.
                        string strAutoEmailBefore = "<Enabled>0</Enabled>"
                                                  + "<Profile>0</Profile>"
                                                  + "<To/>"
                                                  + "<Cc/>"
                                                  + "<Bcc/>"
                                                  + "<Subject/>"
                                                  + "<Body/>"
                                                  + "<Prompt>0</Prompt>";
                        string strAutoFTPBefore = "<Enabled>0</Enabled>"
                                                + "<Profile>0</Profile>"
                                                + "<Prompt>0</Prompt>";
                        System.Xml.XmlElement wAutoSendViaEmail = odProfileData.XML.CreateElement("AutoSendViaEmail");
                        wAutoSendViaEmail.SetAttribute(GroupXName, string.Empty);
                        wAutoSendViaEmail.SetAttribute(FixedXName, string.Empty);
                        wAutoSendViaEmail.InnerXml = strAutoEmailBefore;

                        System.Xml.XmlElement wAltAutoSendViaMail = odProfileData.XML.CreateElement("AlternativeAutoMail");
                        wAltAutoSendViaMail.SetAttribute(GroupXName, string.Empty);
                        wAltAutoSendViaMail.SetAttribute(FixedXName, string.Empty);
                        wAltAutoSendViaMail.InnerXml = strAutoEmailBefore;

                        System.Xml.XmlElement wAutoSendViaFTP = odProfileData.XML.CreateElement("AutoSendViaFTP");
                        wAutoSendViaFTP.SetAttribute(GroupXName, string.Empty);
                        wAutoSendViaFTP.SetAttribute(FixedXName, string.Empty);
                        wAutoSendViaFTP.InnerXml = strAutoFTPBefore;

                        System.Xml.XmlElement wAltAutoSendViaFTP = odProfileData.XML.CreateElement("AlternativeAutoFTP");
                        wAltAutoSendViaFTP.SetAttribute(GroupXName, string.Empty);
                        wAltAutoSendViaFTP.SetAttribute(FixedXName, string.Empty);
                        wAltAutoSendViaFTP.InnerXml = strAutoFTPBefore;

                        wDelNode = wMirrorSaveElement.SelectSingleNode(FdFolderActionsName);
                        wDelNode.AppendChild(wAutoSendViaEmail);
                        wDelNode.AppendChild(wAltAutoSendViaMail);
                        wDelNode.AppendChild(wAutoSendViaFTP);
                        wDelNode.AppendChild(wAltAutoSendViaFTP);

                        System.Xml.XmlElement wLocalModePath = odProfileData.XML.CreateElement("LocalModePath");
                        wDelNode = wMirrorSaveElement.SelectSingleNode(FdFolderAttributesName);
                        wDelNode.AppendChild(wLocalModePath);
                    }

                    // XMLに追加処理
                    if (null == wMirrorSaveNode.AppendChild(wMirrorSaveElement))
                        return Return.retError;
                }

                // ArrayListから取得した場合の反映処理
                arrWork.Add(clsObj);
            }

            // 成功
            return Return.retSuccess;
        }




        /// <summary>
        /// プロフィールにMail設定情報の追加を行います
        /// </summary>
        /// <param name="clsObj">Mail設定情報を保持したクラスインスタンス</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールにMail設定情報を追加します。</para>
        /// </remarks>
        public virtual Return AddCfgMfEmailProfile(CfgMfEmailProfile clsObj)
        {
            if (null == odProfileData) { return Return.retError; }

            ArrayList arrclsObj;

            // 指定のclsObj.uiProfileIdが一覧に存在するか判定
            // 内部でGetCfgMfEmailProfileListを呼び出し
            if (GetCfgMfEmailProfileList(out arrclsObj) != Return.retSuccess)
                return Return.retError;

            // The id must be new. A match against any existing mail profile returns retErrParam,
            // which is distinct from the retError used for structural failures. A failure to read
            // the list also stops the add.
            foreach (CfgMfEmailProfile cls in arrclsObj)
            {
                if (cls.uiProfileId == clsObj.uiProfileId)
                    return Return.retErrParam;
            }

            // XPathを組み立てる
            System.Text.StringBuilder strSaveXPath = new System.Text.StringBuilder();
            strSaveXPath.AppendFormat(strMfEmailProfileAppendXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

            XmlNode wSaveNode = odProfileData.getXmlNode(strSaveXPath.ToString());
            if (null == wSaveNode)
            {
                // 追加対象ノードが存在しない
                clsObj = null;
                return Return.retError;
            }

            // The element is named STR_LTD_NAME_PROF. Its attributes come from uiProfileDefault
            // (under WfVRDNSMapRuleDefaultXName) and from uiProfileId, and the InnerXml copy below
            // keeps them because it replaces only children.
            System.Xml.XmlElement wSaveElement = odProfileData.XML.CreateElement(STR_LTD_NAME_PROF);
            
            wSaveElement.SetAttribute(WfVRDNSMapRuleDefaultXName, clsObj.uiProfileDefault.ToString());
            wSaveElement.SetAttribute("id", clsObj.uiProfileId.ToString());

            // 中身をコピー
            wSaveElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // Two secrets are encrypted separately. strPassword goes into the Password child, and
            // the outgoing-server password of clsDetail goes into the node at
            // cstrEmailDetailPasswordXPath. A failure in either returns retError before
            // AppendChild, so nothing is added.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram wCryptogram = new Cryptogram();
                string wPassword;
                if (!wCryptogram.ExecEncrypt(clsObj.strPassword, out wPassword))
                {
                    return Return.retError;
                }

                System.Xml.XmlNode wNode2 = wSaveElement.SelectSingleNode("Password");
                if (wNode2 == null) { return Return.retError; }
                wNode2.InnerText = wPassword;
            }

            // clsDetail is read here without a check, so it must be non-null for every profile
            // passed in.
            if (!string.IsNullOrEmpty(clsObj.clsDetail.strOutgoingServerPass))
            {
                Cryptogram wCryptogram = new Cryptogram();
                string wPassword;
                if (!wCryptogram.ExecEncrypt(clsObj.clsDetail.strOutgoingServerPass, out wPassword))
                {
                    return Return.retError;
                }

                System.Xml.XmlNode wNode = wSaveElement.SelectSingleNode(cstrEmailDetailPasswordXPath);
                if (wNode == null) { return Return.retError; }
                wNode.InnerText = wPassword;
            }

            // 追加処理
            if (null == wSaveNode.AppendChild(wSaveElement))
                return Return.retError;

            // 成功
            return Return.retSuccess;
        }




        /// <summary>
        /// プロフィールにFTP設定情報の追加を行います
        /// </summary>
        /// <param name="clsObj">FTP設定情報を保持したクラスインスタンス</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールにFTP設定情報を追加します。</para>
        /// </remarks>
        public virtual Return AddCfgMfFTPProfile(CfgMfFTPProfile clsObj)
        {
            if (null == odProfileData)
            {
                // プロフィールが開かれていない
                clsObj = null;
                return Return.retError;
            }

            ArrayList arrclsObj;

            // 指定のclsObj.uiProfileIdが一覧に存在するか判定
            // 内部でGetCfgMfFTPProfileListを呼び出し
            if (GetCfgMfFTPProfileList(out arrclsObj) != Return.retSuccess)
                return Return.retError;

            // Any existing FTP profile with the same id makes this return retErrParam, and the
            // profile is left unchanged.
            foreach (CfgMfFTPProfile cls in arrclsObj)
            {
                if (cls.uiProfileId == clsObj.uiProfileId)
                    return Return.retErrParam;
            }

            // XPathを組み立てる
            System.Text.StringBuilder strSaveXPath = new System.Text.StringBuilder();
            strSaveXPath.AppendFormat(strMfFTPProfileAppendXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

            XmlNode wSaveNode = odProfileData.getXmlNode(strSaveXPath.ToString());
            if (null == wSaveNode)
            {
                // 追加対象ノードが存在しない
                clsObj = null;
                return Return.retError;
            }


            // The useReceive and id attributes are taken from the object's fields. They are not
            // taken from its XML, whose children alone are copied.
            System.Xml.XmlElement wSaveElement = odProfileData.XML.CreateElement(STR_LTD_NAME_PROF);
            
            wSaveElement.SetAttribute("useReceive", clsObj.uiProfileUseReceive.ToString());
            wSaveElement.SetAttribute("id", clsObj.uiProfileId.ToString());

            // 中身をコピー
            wSaveElement.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // Only one secret exists for FTP. It is encrypted into the Password child before the
            // append, and a failure leaves nothing added.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram wCryptogram = new Cryptogram();
                string wPassword;
                if (!wCryptogram.ExecEncrypt(clsObj.strPassword, out wPassword))
                {
                    return Return.retError;
                }

                System.Xml.XmlNode wNode = wSaveElement.SelectSingleNode("Password");
                if (wNode == null) { return Return.retError; }
                wNode.InnerText = wPassword;
            }

            // 追加処理
            if (null == wSaveNode.AppendChild(wSaveElement))
                return Return.retError;

            // 成功
            return Return.retSuccess;
        }


        #endregion

        #region インタフェース: プロフィール関連

        /// <summary>
        /// オンメモリのプロフィールを対象にフォルダ情報を削除します
        /// </summary>
        /// <param name="clsObj">フォルダ情報を保持したクラスインスタンス</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールからフォルダ情報を削除します。</para>
        /// </remarks>
        public virtual Return RemoveCfgFdFolder(CfgFdFolder clsObj)
        {
            // 追加・変更を許可するフォルダはカスタムフォルダのみ
            if (clsObj.uiType < uiCustomFolderMinValue)
            {
                // Folders with uiType below uiCustomFolderMinValue are refused with retErrParam.
                // This check runs before the profile check, so such a folder gets retErrParam even
                // when no profile is loaded.
                return Return.retErrParam;
            }

            if (null == odProfileData)
            {
                // プロフィールに関連付けられていない
                return Return.retError;
            }

            // XPathを組み立てる
            System.Text.StringBuilder strRemoveXPath = new System.Text.StringBuilder();
            // The only values inserted into strFdFolderXPath are the section and uiType, so the
            // folder is found by its type number in the current model's section.
            strRemoveXPath.AppendFormat(strFdFolderXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm, clsObj.uiType);

            // A failed removal returns retError with both sections untouched.
            if (false == odProfileData.removeXmlNode(strRemoveXPath.ToString()))
                return Return.retError;


            // 映し鏡削除処理
            if (emSysMode_ == ModuleType.typeDM || emSysMode_ == ModuleType.typeTM || _blnMtCheck)
            {
                // TM単体(サービスのみ)の場合：反映不要
                // サービスのみの場合は、TMのオプション情報は持たないため、単体起動ではDMのオプション情報を参照する。
                // MTの動作状況かつサービスの手順チェック用のTMの場合反映不要
                if (clsObj.uiType >= (uint)uiCustomFolderMinValue)
                    return Return.retSuccess;
            }
            // In DM or TM mode, or with _blnMtCheck set, every folder that passed the first check
            // has already returned above. The mirror removal below therefore runs only in the
            // other modes. The lookup's result is not checked: emType starts as FolderType.None,
            // and whenever it ends outside both paired ranges, the mirror is left alone and the
            // method succeeds.
            FolderType emType = FolderType.None;
            // 親フォルダを取得する
            GetParentOfCustomFolder(clsObj, out emType);

            if (((emType >= FolderType.WaitEdit) && (emType <= FolderType.SentArchive))
                ||((emType >= FolderType.Reflecting) && (emType <= FolderType.ReceivingAcknowledge2)))
            {
                // 映し鏡削除用XPathを作成
                System.Text.StringBuilder strMirrorRemoveXPath = new System.Text.StringBuilder();
                strMirrorRemoveXPath.AppendFormat(strFdFolderXPath, (uiModelType == (uint)ModuleType.typeDM) ? strTm : strDm, clsObj.uiType);

                // A mirror that does not exist counts as success. Only a failed removal of an
                // existing mirror returns retError, and by then the primary folder is already
                // gone.
                if (odProfileData.XML.SelectSingleNode(strMirrorRemoveXPath.ToString())==null)
                {
                    // 映すべきものが存在しない
                    return Return.retSuccess;
                }
                if (false == odProfileData.removeXmlNode(strMirrorRemoveXPath.ToString()))
                {
                    // ミラーの削除でエラーが発生した
                    return Return.retError;
                }
            }
            
            

            // 成功
            return Return.retSuccess;
        }



        /// <summary>
        /// オンメモリのプロフィールを対象にMail設定情報を削除します
        /// </summary>
        /// <param name="uiId">Mail設定情報のプロフィールID</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールからMail設定情報を削除します。</para>
        /// </remarks>
        public virtual Return RemoveCfgMfEmailProfile(uint uiId)
        {

            if (null == odProfileData)
            {
                // プロフィールが開かれていない
                return Return.retError;
            }
            // Ids are accepted only from 1 to 100, the range CreateCfgMfEmailProfile allocates
            // from. For example, 0 or 101 returns retErrParam without touching the profile.
            if (uiId < 1 || uiId > 100)
            {
                return Return.retErrParam;
            }

            // XPathを組み立てる
            System.Text.StringBuilder strRemoveXPath = new System.Text.StringBuilder();
            // Mail profiles are not mirrored; only the current model's section is edited.
            strRemoveXPath.AppendFormat(strMfEmailProfileXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm, uiId);

            // 削除対象ノードの存在チェック
            if (odProfileData.getXmlNode(strRemoveXPath.ToString()) == null)
            {
                // A valid id with no matching node also returns retErrParam. retError is kept for
                // a removal that fails after the node was found.
                return Return.retErrParam;
            }

            if (false == odProfileData.removeXmlNode(strRemoveXPath.ToString()))
                return Return.retError;

            // 成功
            return Return.retSuccess;
        }



        /// <summary>
        /// オンメモリのプロフィールを対象にFTP設定情報を削除します
        /// </summary>
        /// <param name="uiId">FTP設定情報のプロフィールID</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>プロフィールからFTP設定情報を削除します。</para>
        /// </remarks>
        public virtual Return RemoveCfgMfFTPProfile(uint uiId)
        {
            if (null == odProfileData)
            {
                // プロフィールが開かれていない
                return Return.retError;
            }

            // The id range 1 to 100 is shared with CreateCfgMfFTPProfile. An out-of-range id
            // returns retErrParam before any XPath is built.
            if (uiId < 1 || uiId > 100)
            {
                return Return.retErrParam;
            }


            // XPathを組み立てる
            System.Text.StringBuilder strRemoveXPath = new System.Text.StringBuilder();
            strRemoveXPath.AppendFormat(strMfFTPProfileXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm, uiId);

            // 削除対象ノードの存在チェック
            if (odProfileData.getXmlNode(strRemoveXPath.ToString()) == null)
            {
                // An absent FTP profile is a parameter error; retError is reserved for a failed
                // removal of an existing node.
                return Return.retErrParam;
            }

            if (false == odProfileData.removeXmlNode(strRemoveXPath.ToString()))
                return Return.retError;

            // 成功
            return Return.retSuccess;
        }

        #endregion

        #region インタフェース: オプションマネージャ情報新規作成

        /// <summary>
        /// フォルダ設定情報を生成します
        /// </summary>
        /// <param name="clsObj">生成したフォルダ設定情報を取得する参照型</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>フォルダ設定情報を生成し、返却対象となる参照クラスインスタンスを生成させます。</para>
        /// </remarks>
        public Return CreateCfgFdFolder(out CfgFdFolder clsObj)
        {
            // The template is read from odDefaultData, not from the profile. This method itself
            // writes nothing to odProfileData.
            if (null == odDefaultData)
            {
                // オープンされていない
                clsObj = null;
                return Return.retError;
            }

            // XPathを取得
            System.Text.StringBuilder strReadXPath = new System.Text.StringBuilder();
            strReadXPath.AppendFormat(strFdFolderListXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

            // strFdFolderListXPath selects the folder template in the current model's section of
            // the default data. If it is missing, the method returns null with retError.
            XmlNode wReadNode = odDefaultData.getXmlNode(strReadXPath.ToString());
            if (null == wReadNode)
            {
                // 取得の際エラー
                clsObj = null;
                return Return.retError;
            }
            // フォルダタイプを検討
            uint uiType = (uint)FolderType.CustomNone;

            // The new ArrayList is replaced by the out argument. When GetCfgFdCustomFolderList
            // yields null, the number search is skipped and the folder keeps type CustomNone.
            ArrayList arrCustomFolders = new ArrayList() ;
            // カスタムフォルダを取得し、今あるカスタムフォルダを取得する。
            GetCfgFdCustomFolderList(out arrCustomFolders);

            if (null != arrCustomFolders)
            {
                // Exactly uiCustomFolderMax entries in the returned list refuses creation. This
                // count covers the whole list, while the per-application limit below counts only
                // entries in this mode's range.
                if (arrCustomFolders.Count == (long)uiCustomFolderMax)
                { 
                    clsObj = null;
                    return Return.retError;
                }

                uint uiMin = (uint)FolderType.CustomMinValue;
                uint uiMax = (uint)FolderType.CustomMaxValue;

                // アプリケーション側カスタムフォルダ
                uint uiAppliCustomFolderCount = 0;

                // The search range depends on emSysMode_. DM uses CustomMinValue to
                // DmCustomMaxValue, TM uses TmCustomMinValue to TmCustomMaxValue, and MT uses
                // MtCustomMinValue to CustomMaxValue. Any other mode keeps the full CustomMinValue
                // to CustomMaxValue range.
                if (emSysMode_ == ModuleType.typeDM)
                {
                    // DM単体・・・1000～3999
                    uiMin = (uint)FolderType.CustomMinValue;
                    uiMax = (uint)FolderType.DmCustomMaxValue;
                }
                else if (emSysMode_ == ModuleType.typeTM)
                {
                    // TM単体・・・4000～6999
                    uiMin = (uint)FolderType.TmCustomMinValue;
                    uiMax = (uint)FolderType.TmCustomMaxValue;
                }
                else if (emSysMode_ == ModuleType.typeMT)
                {
                    // MT単体・・・7000～9999
                    uiMin = (uint)FolderType.MtCustomMinValue;
                    uiMax = (uint)FolderType.CustomMaxValue;
                }

                // htUseList records every existing custom type, not only those in range, so no
                // number already used anywhere is handed out. Hashtable.Add throws
                // ArgumentException if two folders share a uiType.
                Hashtable htUseList = new Hashtable();
                foreach (CfgFdFolder cls in arrCustomFolders)
                {
                    if (cls.uiType >= uiMin && cls.uiType <= uiMax)
                    {
                        uiAppliCustomFolderCount++;
                    }
                    htUseList.Add(cls.uiType, cls);
                }

                // The comparison is strictly greater-than, so creation is refused only once the
                // in-range count is above uiAppliCustomFolderMax.
                if (uiAppliCustomFolderCount > uiAppliCustomFolderMax)
                {
                    // アプリケーション側カスタムフォルダは最大件数分作成済み
                    clsObj = null;
                    return Return.retError;
                }


                // The lowest unused number in the range wins. For example, with a range from 1000
                // and types 1000, 1001 and 1003 in use, the loop stops at 1002. If every number is
                // taken, uiType stays CustomNone and a folder is still returned.
                for (uint uiCount = uiMin; uiCount <= uiMax; uiCount++)
                {
                    if (!htUseList.ContainsKey(uiCount))
                    {
                        uiType = uiCount;
                        break;
                    }
                }

            }


            // XMLファイルからオブジェクトを生成する。
            XmlDocument wXmlnode = new XmlDocument();
            // The template's OuterXml is parsed into a fresh document, so the new CfgFdFolder
            // shares no nodes with odDefaultData.
            wXmlnode.LoadXml(wReadNode.OuterXml);
            clsObj = new CfgFdFolder(wXmlnode);

            // The chosen number is assigned after InitCustomData, so it is the value the caller
            // receives whatever InitCustomData sets.
            clsObj.InitCustomData((ModuleType)(int)uiModelType);

            // タイプを別途値を追加しておく
            clsObj.uiType = uiType;

            return Return.retSuccess;
        }



        /// <summary>
        /// フォルダ設定情報を指定した回数作成します。
        /// </summary>
        /// <param name="intCount">作成する数</param>
        /// <param name="arrFolderList">生成したフォルダ設定情報を保持するコレクション一覧クラスインスタンス</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>フォルダ設定情報を生成します。</para>
        /// </remarks>
        public Return CreateCfgFdFolders(int intCount, out ArrayList arrFolderList)
        {
            if (null == odDefaultData)
            {
                // オープンされていない
                arrFolderList = null;
                return Return.retError;
            }

            // ArrayList's capacity constructor throws for a negative intCount. On every failure
            // path below, the out list is set back to null.
            arrFolderList = new ArrayList(intCount);

            // XPathを取得
            System.Text.StringBuilder strReadXPath = new System.Text.StringBuilder();
            strReadXPath.AppendFormat(strFdFolderListXPath, (uiModelType == (uint)ModuleType.typeDM) ? strDm : strTm);

            XmlNode wReadNode = odDefaultData.getXmlNode(strReadXPath.ToString());
            if (null == wReadNode)
            {
                // 取得の際エラー
                arrFolderList = null;
                return Return.retError;
            }

            // フォルダタイプを検討
            uint uiType = (uint)FolderType.CustomNone;

            // As in CreateCfgFdFolder, a null custom-folder list skips the search. The method then
            // returns retSuccess with an empty list.
            ArrayList arrCustomFolders = new ArrayList();
            // カスタムフォルダを取得し、今あるカスタムフォルダを取得する。
            GetCfgFdCustomFolderList(out arrCustomFolders);

            if (null != arrCustomFolders)
            {
                if (arrCustomFolders.Count == (long)uiCustomFolderMax)
                {
                    arrFolderList = null;
                    return Return.retError;
                }

                uint uiMin = (uint)FolderType.CustomMinValue;
                uint uiMax = (uint)FolderType.CustomMaxValue;
                // アプリケーション側カスタムフォルダ
                uint uiAppliCustomFolderCount = 0;

                if (emSysMode_ == ModuleType.typeDM)
                {
                    // DM単体・・・1000～3999
                    uiMin = (uint)FolderType.CustomMinValue;
                    uiMax = (uint)FolderType.DmCustomMaxValue;
                }
                else if (emSysMode_ == ModuleType.typeTM)
                {
                    // TM単体・・・4000～6999
                    uiMin = (uint)FolderType.TmCustomMinValue;
                    uiMax = (uint)FolderType.TmCustomMaxValue;
                }
                else if (emSysMode_ == ModuleType.typeMT)
                {
                    // MT単体・・・7000～9999
                    uiMin = (uint)FolderType.MtCustomMinValue;
                    uiMax = (uint)FolderType.CustomMaxValue;
                }

                Hashtable htUseList = new Hashtable();
                foreach (CfgFdFolder cls in arrCustomFolders)
                {
                    if (cls.uiType >= uiMin && cls.uiType <= uiMax)
                    {
                        uiAppliCustomFolderCount++;
                    }

                    htUseList.Add(cls.uiType, cls);
                }

                if (uiAppliCustomFolderCount > uiAppliCustomFolderMax)
                {
                    // アプリケーション側カスタムフォルダは最大件数分作成済み
                    arrFolderList = null;
                    return Return.retError;
                }

                // Each pass takes the lowest free number and then adds it to htUseList, so
                // successive folders get increasing unused numbers. For example, with a range from
                // 4000, types 4000 and 4002 in use, and intCount 3, the passes give 4001, 4003 and
                // 4004. When the range runs out, later passes add nothing, so the list can hold
                // fewer than intCount entries while still returning retSuccess.
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    bool blnFind = false;
                    for (uint uiCount = uiMin; uiCount <= uiMax; uiCount++)
                    {
                        if (!htUseList.ContainsKey(uiCount))
                        {
                            uiType = uiCount;
                            blnFind = true;
                            break;
                        }
                    }

                    if (blnFind)
                    {
                        // XMLファイルからオブジェクトを生成する。
                        XmlDocument wXmlnode = new XmlDocument();
                        // Each folder parses its own copy of the template, so the returned objects
                        // share no XML nodes.
                        wXmlnode.LoadXml(wReadNode.OuterXml);
                        CfgFdFolder clsObj = new CfgFdFolder(wXmlnode);

                        clsObj.InitCustomData((ModuleType)(int)uiModelType);

                        // タイプを別途値を追加しておく
                        clsObj.uiType = uiType;
                        arrFolderList.Add(clsObj);

                        htUseList.Add(uiType, clsObj);

                    }
                }
            }

            return Return.retSuccess;
        }



        /// <summary>
        /// Mail設定情報を生成します
        /// </summary>
        /// <param name="clsObj">生成したMail設定情報を取得する参照型</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>Mail設定情報を生成し、返却対象となる参照クラスインスタンスを生成させます。</para>
        /// </remarks>
        public Return CreateCfgMfEmailProfile(out CfgMfEmailProfile clsObj)
        {
            // clsObj is null on every failure path, because it is set before any check.
            clsObj = null;

            if (null == odDefaultData)
            {
                // オープンされていない
                return Return.retError;
            }

            // Ids are allocated from the current mail profile list, although the guard above
            // checks only odDefaultData. The template itself is built in code by
            // CreateEmailProfileData.
            ArrayList arrCfgMfEmailProfileList;

            // プロファイルIDの格納場所を確定させる
            // EnvOptionから該当する一覧を取得
            if (GetCfgMfEmailProfileList(out arrCfgMfEmailProfileList) != Return.retSuccess)
                return Return.retError;

            // 100 profiles fill every id from 1 to 100, so a full list returns retError before the
            // search.
            if (arrCfgMfEmailProfileList.Count >= 100)
                return Return.retError;


            // arrProfileId[i] marks id i+1 as used, so every existing id must lie from 1 to 100.
            // An id of 0 would wrap as uint to an index outside the array.
            bool[] arrProfileId = new bool[100];
            arrProfileId.Initialize();
            foreach (CfgMfEmailProfile mfclsObj in arrCfgMfEmailProfileList)
            {
                arrProfileId[mfclsObj.uiProfileId - 1] = true;
            }

            uint uiFreeArea;

            // The first false slot gives the lowest free id. For example, ids 1, 2 and 4 mark
            // slots 0, 1 and 3; the loop stops at 2 and the new profile gets id 3. With fewer than
            // 100 distinct ids a free slot always exists.
            for (uiFreeArea = 0; uiFreeArea < 100; uiFreeArea++)
            {
                if (!arrProfileId[uiFreeArea])
                    break;
            }

            // 次のIDを設定
            uint uiNextId = uiFreeArea + 1;

            // 初期設定ファイルの作成
            XmlDocument wXmlnode = this.CreateEmailProfileData(uiNextId);

            // XMLファイルからオブジェクトを生成する。
            clsObj = new CfgMfEmailProfile(wXmlnode);

            // The profile is not yet in odProfileData; AddCfgMfEmailProfile writes it and rejects
            // the id if it has been taken meanwhile.
            return Return.retSuccess;
        }



        /// <summary>
        /// FTP設定情報を生成します
        /// </summary>
        /// <param name="clsObj">生成したFTP設定情報を取得する参照型</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>FTP設定情報を生成し、返却対象となる参照クラスインスタンスを生成させます。</para>
        /// </remarks>
        public Return CreateCfgMfFTPProfile(out CfgMfFTPProfile clsObj)
        {
            clsObj = null;
            if (null == odDefaultData)
            {
                // オープンされていない
                return Return.retError;
            }

            ArrayList arrCfgMfFTPProfileList;

            // プロファイルIDの格納場所を確定させる
            // EnvOptionから該当する一覧を取得
            if (GetCfgMfFTPProfileList(out arrCfgMfFTPProfileList) != Return.retSuccess)
                return Return.retError;

            // As for mail, a list of 100 FTP profiles leaves no free id and returns retError.
            if (arrCfgMfFTPProfileList.Count >= 100)
                return Return.retError;


            bool[] arrProfileId = new bool[100];
            arrProfileId.Initialize();
            foreach (CfgMfFTPProfile mfclsObj in arrCfgMfFTPProfileList)
            {
                // Slot id-1 is marked for each existing FTP profile, so ids must lie from 1 to
                // 100.
                arrProfileId[mfclsObj.uiProfileId - 1] = true;
            }

            uint uiFreeArea;

            // The lowest unmarked slot plus one becomes the new id. For example, used ids 1 and 3
            // give id 2.
            for (uiFreeArea = 0; uiFreeArea < 100; uiFreeArea++)
            {
                if (!arrProfileId[uiFreeArea])
                    break;
            }

            // 次のIDを設定
            uint uiNextId = uiFreeArea + 1;

            // 初期設定ファイルの作成
            XmlDocument wXmlnode = this.CreateFTPProfileData(uiNextId);

            // XMLファイルからオブジェクトを生成する。
            clsObj = new CfgMfFTPProfile(wXmlnode);

            return Return.retSuccess;
        }

        #endregion

        #region メール設定情報

        /// <summary>
        /// メール設定初期設定情報を作成します
        /// </summary>
        /// <param name="uiId">プロファイルID</param>
        /// <returns>作成したXmlDocument</returns>
        private XmlDocument CreateEmailProfileData(uint uiId)
        {
            //Xmlの作成
            XmlDocument wResult = new XmlDocument();

            System.Text.StringBuilder strXmlMailPathPre = new StringBuilder("");
            // The default mail profile is built as one XML string. It takes its id from the
            // argument and sets default 0, an empty protocol, WebmailType 0 and empty account
            // fields. Outgoing authentication and OAuth are 0, and the ports are SMTP 25 and POP
            // 110 with SSL off. Many elements carry empty group and fixed attributes.
            strXmlMailPathPre.AppendFormat("<Profile default=\"0\" id=\"{0}\">", uiId);
            strXmlMailPathPre.Append("<Protocol></Protocol>"
                                   + "<WebmailType>0</WebmailType>"//V4.0対応 本来はProtocol=2を設定しているが、ドキュメント不足につき修正
                                   + "<SelectedInbox group=\"\" fixed=\"\"></SelectedInbox>"
                                   + "<ProfileName group=\"\" fixed=\"\"></ProfileName>"
                                   + "<UserName group=\"\" fixed=\"\"/>"
                                   + "<Address group=\"\" fixed=\"\"/>"
                                   + "<ServerInformation group=\"\" fixed=\"\">"
                                   + "<Incomming/>"
                                   + "<Outgoing/>"
                                   + "</ServerInformation>"
                                   + "<AccountName group=\"\" fixed=\"\"/>"
                                   + "<Password group=\"\" fixed=\"\"/>"
                                   + "<ServiceProvider group=\"\" fixed=\"\"/>"
                                   + "<Detail>"
                                   + "<Connection group=\"\" fixed=\"\"><UseDialup>0</UseDialup><Dialup></Dialup></Connection>"
                                   + "<OutgoingServer group=\"\" fixed=\"\"><Authentication>0</Authentication><Value>1</Value><Name group=\"\" fixed=\"\"/><Pass group=\"\" fixed=\"\"/><OAuth>0</OAuth></OutgoingServer>"
                                   + "<Delivery group=\"\" fixed=\"\"><ServerSave>0</ServerSave></Delivery>"
                                   + "<PortSetting group=\"\" fixed=\"\"><SMTPPort>25</SMTPPort><SMTPSSL>0</SMTPSSL><SMTPSSLMode>0</SMTPSSLMode><POPPort>110</POPPort><POPSSL>0</POPSSL><POPSSLMode>0</POPSSLMode></PortSetting>"
                                   + "</Detail>"
                                   + "<LastDateTime/>"
                                   + "</Profile>");
            // The string has no XML declaration, so the Profile element is the document's
            // FirstChild. AddCfgMfEmailProfile copies that node's children, with its attributes
            // set again from the object.
            wResult.LoadXml(strXmlMailPathPre.ToString());

            return wResult;
        }

        #endregion

        #region FTP設定情報

        /// <summary>
        /// FTP設定初期設定情報を作成します
        /// </summary>
        /// <param name="uiId">プロファイルID</param>
        /// <returns>作成したXmlDocument</returns>
        private XmlDocument CreateFTPProfileData(uint uiId)
        {
            //Xmlの作成
            XmlDocument wResult = new XmlDocument();

            System.Text.StringBuilder strXmlFTPPathPre = new StringBuilder("");
            // The default FTP profile has useReceive 1, protocol FTP, port 21, SSL 0, passive mode
            // 0 and delete-file 0, with empty login, password and directory entries.
            strXmlFTPPathPre.AppendFormat("<Profile useReceive=\"1\" id=\"{0}\">", uiId);
            strXmlFTPPathPre.Append("<ProfileName group=\"\" fixed=\"\"/>"
                                  + "<LoginID group=\"\" fixed=\"\"/>"
                                  + "<Password group=\"\" fixed=\"\"/>"
                                  + "<ServerInformation group=\"\" fixed=\"\">"
                                  + "<Protocol>FTP</Protocol>"
                                  + "<Address/>"
                                  + "<Port>21</Port>"
                                  + "<SSL>0</SSL>"
                                  + "</ServerInformation>"
                                  + "<Directry group=\"\" fixed=\"\">"
                                  + "<ForDictation/>"
                                  + "<ForDocument/>"
                                  + "</Directry>"
                                  + "<Detail group=\"\" fixed=\"\">"
                                  + "<PassiveMode>0</PassiveMode>"
                                  + "<DeleteFile>0</DeleteFile>"
                                  + "</Detail>"
                                  + "<LastDateTime/>"
                                  + "</Profile>");

            // As with mail, Profile is the document's first child, which the Add method uses as
            // the source of the copied children.
            wResult.LoadXml(strXmlFTPPathPre.ToString());

            return wResult;
        }

        #endregion

        #region プロフィールバージョン情報
        /// <summary>
        /// プロフィールバージョン情報を設定します。
        /// </summary>
        /// <param name="strVer">バージョン情報</param>
        /// <param name="odProfle">オンメモリの対象プロフィール</param>
        /// <returns>処理Resultコード</returns>
        /// <remarks>
        /// <para>指定したプロフィールにバージョン情報を設定を行います。</para>
        /// </remarks>
        private Return SetProfileVersion(string strVer, ref OdProfileData odProfle)
        {

            // A null or empty version is checked before the profile, so it returns retErrParam
            // even when odProfle is also null.
            if (string.IsNullOrEmpty(strVer))
            {
                // 設定するバージョン情報がNULL
                return Return.retErrParam;
            }
            if (odProfle == null)
            {
                // 対象プロフィールのインスタンスがNULL
                return Return.retError;
            }


            // setValue writes strVer at strProfileVersionXPath, and a false result becomes
            // retError. odProfle is passed by ref but not reassigned, so the caller's reference is
            // unchanged.
            if (!odProfle.setValue(strProfileVersionXPath, strVer))
            {
                // 置換処理に失敗
                return Return.retError;
            }
            return Return.retSuccess;
        }
        #endregion
    }

    #endregion
}
