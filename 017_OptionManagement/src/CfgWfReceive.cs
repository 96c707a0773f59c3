/*
 * Exposes parts of an XML settings document as typed properties. Each settings class derives from
 * CfgElementBase and maps every property to an absolute XPath. Scalars are read through getValue
 * or getUintValue and written through setValue. List-valued properties refill a shared ArrayList
 * field from the matching elements on each get. On set they rebuild the list element's children
 * from the supplied items and write it back with setXmlNode. CfgWfReceive derives its
 * received-data paths from the module type given to its constructor. CfgWfRenameFormat, CfgWfRule
 * and CfgWfTemplate are plain item records held in those lists, and CfgWfRule also matches,
 * compares and copies rule lists.
 */
using System;
using System.Xml;
using System.Collections;

namespace OptionManagement
{
    /// <summary>
    /// 受信の設定を操作するクラス
    /// </summary>
    public class CfgWfReceive : CfgElementBase
    {
        private const string strNotificationXPath = "/Receive/Notification/Enable";
        private const string strNotificationGroupXPath = "/Receive/Notification/@group";
        private const string strNotificationUserXPath = "/Receive/Notification/@fixed";
        private const string strNotificationSoundXPath = "/Receive/Notification/Sound";
        private const string strNotificationSoundFileXPath = "/Receive/Notification/SoundFile";
        private const string strNotificationPopupXPath = "/Receive/Notification/Popup";
        private const string strOverdueTranscriptionXPath = "/Receive/OverdueTranscription/ChangeColor";
        private const string strOverdueTranscriptionGroupXPath = "/Receive/OverdueTranscription/@group";
        private const string strOverdueTranscriptionUserXPath = "/Receive/OverdueTranscription/@fixed";
        private const string strOverdueTranscriptionHoursXPath = "/Receive/OverdueTranscription/Hours";
        private const string strRenameXPath = "/Receive/Rename/Enable";
        private const string strRenameGroupXPath = "/Receive/Rename/@group";
        private const string strRenameUserXPath = "/Receive/Rename/@fixed";
        /// <summary>
        /// The list container path is kept apart from the item path below because the setter
        /// rewrites the container, while the getter selects the individual Format items.
        /// </summary>
        private const string strRenameFormatListXPath = "/Receive/Rename/FormatList2";
        private const string strRenameFormatXPath = "/Receive/Rename/FormatList2/Format";
        private const string strRenameFormatSeparatorXPath = "/Receive/Rename/Separator";
        /// <summary>
        /// Prefix joined with the module-specific tag in the constructor to form the received-data
        /// paths.
        /// </summary>
        private const string strTagReceive = "/Receive/";
        private const string strTagRenameFormat = "Format";
        /// <summary>
        /// These attribute names are matched with an ordinal, case-sensitive string.Compare when
        /// reading, so "Enable" in the XML would not be recognised.
        /// </summary>
        private const string strxAttributeEnable = "enable";
        private const string strxAttributeType = "type";
        private const string strxAttributeOrder = "order";
        private const string strTagExtensionListName = "Extension";
        private const string strxAttributeExtensionListEnable = "enable";

        /// <summary>
        /// Module type passed to the constructor; only the constructor reads it, to choose the
        /// received-data tag.
        /// </summary>
        private ModuleType _emType;

        /// <summary>
        /// 受信した音声/書類 グループXPath 文字列
        /// </summary>
        private string strReceivedDocumentGroupXPath;

        /// <summary>
        /// 受信した音声/書類 ユーザXPath 文字列
        /// </summary>
        private string strReceivedDocumentUserXPath;

        /// <summary>
        /// 受信した音声/書類 メールのXPath 文字列
        /// </summary>
        private string strReceivedDocumentEmailXPath;

        /// <summary>
        /// 受信した音声/書類 FTPのXPath 文字列
        /// </summary>
        private string strReceivedDocumentFTPXPath;

        /// <summary>
        /// 手動で送信される受信データ拡張子リスト リストXPath 文字列
        /// </summary>
        private string strReceivedDocumentExtensionListXPath;

        /// <summary>
        /// 手動で送信される受信データ拡張子リスト データXPath 文字列
        /// </summary>
        private string strReceivedDocumentExtensionXPath;

        /// <summary>
        /// 受信した音声/書類 グループ
        /// </summary>
        public string strReceivedDocumentGroup
        {
            get
            {
                return getValue(strReceivedDocumentGroupXPath);
            }
            set
            {
                setValue(strReceivedDocumentGroupXPath, value);
            }
        }

        /// <summary>
        /// 受信した音声/書類 ユーザ
        /// </summary>
        public string strReceivedDocumentUser
        {
            get
            {
                return getValue(strReceivedDocumentUserXPath);
            }
            set
            {
                setValue(strReceivedDocumentUserXPath, value);
            }
        }

        /// <summary>
        /// 受信した音声/書類 メール送信
        /// </summary>
        public uint uiReceivedDocumentEmail
        {
            get
            {
                return getUintValue(strReceivedDocumentEmailXPath);
            }
            set
            {
                // Stored as decimal text, so 3 is written as "3"; the same convention holds for
                // every uint setter here.
                setValue(strReceivedDocumentEmailXPath, value.ToString());
            }
        }

        /// <summary>
        /// 受信した音声/書類 FTP送信
        /// </summary>
        public uint uiReceivedDocumentFTP
        {
            get
            {
                return getUintValue(strReceivedDocumentFTPXPath);
            }
            set
            {
                setValue(strReceivedDocumentFTPXPath, value.ToString());
            }
        }

        /// <summary>
        /// 手動で送信される受信データ拡張子リスト
        /// </summary>
        public ArrayList cntReceivedDocumentExtensionList
        {
            get
            {
                // The same ArrayList instance is cleared and refilled on every get, so a list
                // returned earlier changes whenever the property is read again.
                _cntReceivedDocumentExtensionList.Clear();
                // Only Extension elements under this module's ExtensionList are selected, so the
                // list order follows document order.
                XmlNodeList xmlNodeList = getXmlNodes(strReceivedDocumentExtensionXPath);
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    CfgWfExtension cfgWfExtension = new CfgWfExtension();

                    // If the node name is not Extension, a default CfgWfExtension with no name or
                    // enable value is still added below.
                    if (string.Compare(xmlNode.Name, strTagExtensionListName)
                        == 0)
                    {
                        // The extension name is the element's text, not an attribute.
                        cfgWfExtension.strName = xmlNode.InnerText;

                        foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                        {
                            if (string.Compare(xmlAttribute.Name, strxAttributeExtensionListEnable)
                                == 0)
                            {
                                // An enable value that is missing from the text or is not a valid
                                // unsigned number falls back to int.MaxValue (2147483647). Callers
                                // can therefore tell a bad value apart from 0 or 1.
                                if (!uint.TryParse(xmlAttribute.Value, out uint value))
                                {
                                    value = int.MaxValue;
                                }
                                cfgWfExtension.uiEnable = value;
                            }
                        }
                    }
                    // Each selected node yields exactly one entry, even when it has no enable
                    // attribute, in which case uiEnable keeps its default.
                    _cntReceivedDocumentExtensionList.Add(cfgWfExtension);
                }
                return _cntReceivedDocumentExtensionList;
            }
            set
            {
                // The caller's list becomes the backing field, so a later get clears and refills
                // that same list object.
                _cntReceivedDocumentExtensionList = value;

                // The ExtensionList element must already exist, because its OwnerDocument is read
                // immediately.
                XmlNode xmlNode = getXmlNode(strReceivedDocumentExtensionListXPath);
                // New elements must be created by the document that owns the target node, or
                // AppendChild throws, so the document is captured before the node is passed to
                // removeChild.
                XmlDocument xmlDoc = xmlNode.OwnerDocument;
                removeChild(ref xmlNode);

                // One Extension element is appended per item in list order. For example, an item
                // with strName "wav" and uiEnable 1 becomes an Extension element with text wav and
                // enable="1".
                foreach (CfgWfExtension cfgWfExtension in _cntReceivedDocumentExtensionList)
                {
                    XmlElement element = xmlDoc.CreateElement(strTagExtensionListName);
                    element.InnerText = cfgWfExtension.strName;
                    // The element is appended before its attribute is set; the order does not
                    // affect the output, because the attribute is attached to the same element
                    // object.
                    xmlNode.AppendChild(element);

                    XmlAttribute xmlAttribute = xmlDoc.CreateAttribute(strxAttributeExtensionListEnable);
                    xmlAttribute.InnerText = cfgWfExtension.uiEnable.ToString();
                    element.SetAttributeNode(xmlAttribute);
                }
                // The rebuilt node is written back under the same container path it was read from.
                setXmlNode(strReceivedDocumentExtensionListXPath, xmlNode);
            }
        }

        /// <summary>
        /// 受信通知
        /// </summary>
        private uint uiNotification
        {
            get
            {
                return getUintValue(strNotificationXPath);
            }
            set
            {
                setValue(strNotificationXPath, value.ToString());
            }
        }

        /// <summary>
        /// 受信通知 グループ
        /// </summary>
        private string strNotificationGroup
        {
            get
            {
                return getValue(strNotificationGroupXPath);
            }
            set
            {
                setValue(strNotificationGroupXPath, value);
            }
        }

        /// <summary>
        /// 受信通知 ユーザ
        /// </summary>
        private string strNotificationUser
        {
            get
            {
                return getValue(strNotificationUserXPath);
            }
            set
            {
                setValue(strNotificationUserXPath, value);
            }
        }

        /// <summary>
        /// 受信通知 サウンド
        /// </summary>
        private uint uiNotificationSound
        {
            get
            {
                return getUintValue(strNotificationSoundXPath);
            }
            set
            {
                setValue(strNotificationSoundXPath, value.ToString());
            }
        }

        /// <summary>
        /// 受信通知 サウンドファイル
        /// </summary>
        private string strNotificationSoundFile
        {
            get
            {
                return getValue(strNotificationSoundFileXPath);
            }
            set
            {
                setValue(strNotificationSoundFileXPath, value);
            }
        }

        /// <summary>
        /// 受信通知 ポップアップ
        /// </summary>
        private uint uiNotificationPopup
        {
            get
            {
                return getUintValue(strNotificationPopupXPath);
            }
            set
            {
                setValue(strNotificationPopupXPath, value.ToString());
            }
        }

        /// <summary>
        /// 受信期限超過
        /// </summary>
        public uint uiOverdueTranscription
        {
            get
            {
                return getUintValue(strOverdueTranscriptionXPath);
            }
            set
            {
                setValue(strOverdueTranscriptionXPath, value.ToString());
            }
        }

        /// <summary>
        /// 受信期限超過 グループ
        /// </summary>
        public string strOverdueTranscriptionGroup
        {
            get
            {
                return getValue(strOverdueTranscriptionGroupXPath);
            }
            set
            {
                setValue(strOverdueTranscriptionGroupXPath, value);
            }
        }

        /// <summary>
        /// 受信期限超過 ユーザ
        /// </summary>
        public string strOverdueTranscriptionUser
        {
            get
            {
                return getValue(strOverdueTranscriptionUserXPath);
            }
            set
            {
                setValue(strOverdueTranscriptionUserXPath, value);
            }
        }

        /// <summary>
        /// 受信期限超過 時間
        /// </summary>
        public uint uiOverdueTranscriptionHours
        {
            get
            {
                return getUintValue(strOverdueTranscriptionHoursXPath);
            }
            set
            {
                setValue(strOverdueTranscriptionHoursXPath, value.ToString());
            }
        }

        /// <summary>
        /// ファイル名変更
        /// </summary>
        public uint uiRename
        {
            get
            {
                return getUintValue(strRenameXPath);
            }
            set
            {
                setValue(strRenameXPath, value.ToString());
            }
        }

        /// <summary>
        /// ファイル名変更 グループ
        /// </summary>
        public string strRenameGroup
        {
            get
            {
                return getValue(strRenameGroupXPath);
            }
            set
            {
                setValue(strRenameGroupXPath, value);
            }
        }

        /// <summary>
        /// ファイル名変更 ユーザ
        /// </summary>
        public string strRenameUser
        {
            get
            {
                return getValue(strRenameUserXPath);
            }
            set
            {
                setValue(strRenameUserXPath, value);
            }
        }

        /// <summary>
        /// ファイル名変更 リネームフォーマット
        /// </summary>
        public ArrayList arrRenameFormat
        {
            get
            {
                // Refilled on every get, like the extension list; the returned ArrayList is the
                // shared field.
                _arrRenameFormat.Clear();
                XmlNodeList xmlNodes = getXmlNodes(strRenameFormatXPath);

                foreach (XmlNode xmlNode in xmlNodes)
                {
                    CfgWfRenameFormat cfgWfRenameFormat = new CfgWfRenameFormat();
                    // Attributes are dispatched by name. enable and type go to their own fields,
                    // and any other attribute name is treated as the order value.
                    foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                    {
                        if (string.Compare(xmlAttribute.Name,strxAttributeEnable) == 0)
                        {
                            // Any unparsable attribute value falls back to int.MaxValue. For
                            // example, enable="yes" gives 2147483647, while enable="1" gives 1.
                            if (!uint.TryParse(xmlAttribute.Value, out uint value))
                            {
                                value = int.MaxValue;
                            }
                            cfgWfRenameFormat.uiEnable = value;
                        }
                        else if (string.Compare(xmlAttribute.Name,strxAttributeType) == 0)
                        {
                            if (!uint.TryParse(xmlAttribute.Value, out uint value2))
                            {
                                value2 = int.MaxValue;
                            }
                            cfgWfRenameFormat.uiType = value2;
                        }
                        else
                        {
                            // Because this branch catches every remaining attribute, an extra
                            // attribute placed after order would overwrite uiOrder with its own
                            // parsed value.
                            if (!uint.TryParse(xmlAttribute.Value, out uint value3))
                            {
                                value3 = int.MaxValue;
                            }
                            cfgWfRenameFormat.uiOrder = value3;
                        }
                    }
                    // Entries keep document order; uiOrder is only data and is not used to sort
                    // here.
                    _arrRenameFormat.Add(cfgWfRenameFormat);
                }
                return _arrRenameFormat;
            }
            set
            {
                // Stores the caller's list as the backing field, so the next get clears that same
                // list.
                _arrRenameFormat = value;

                // The FormatList2 container must exist, since its OwnerDocument is read right
                // away.
                XmlNode xmlNode = getXmlNode(strRenameFormatListXPath);
                XmlDocument xmlDoc = xmlNode.OwnerDocument;
                removeChild(ref xmlNode);

                // Each item becomes a Format element carrying enable, type and order attributes.
                // For example, {1, 5, 2} is written as enable="1" type="5" order="2".
                foreach (CfgWfRenameFormat cfgWfRenameFormat in _arrRenameFormat)
                {
                    XmlElement element = xmlDoc.CreateElement(strTagRenameFormat);
                    xmlNode.AppendChild(element);

                    XmlAttribute xmlAttributeEnable = xmlDoc.CreateAttribute(strxAttributeEnable);
                    xmlAttributeEnable.InnerText = cfgWfRenameFormat.uiEnable.ToString();
                    element.SetAttributeNode(xmlAttributeEnable);

                    XmlAttribute xmlAttributeType = xmlDoc.CreateAttribute(strxAttributeType);
                    xmlAttributeType.InnerText = cfgWfRenameFormat.uiType.ToString();
                    element.SetAttributeNode(xmlAttributeType);

                    XmlAttribute xmlAttributOrder = xmlDoc.CreateAttribute(strxAttributeOrder);
                    xmlAttributOrder.InnerText = cfgWfRenameFormat.uiOrder.ToString();
                    element.SetAttributeNode(xmlAttributOrder);
                }
                // Writes the rebuilt container back to FormatList2, the same path used to find it.
                setXmlNode(strRenameFormatListXPath, xmlNode);
            }
        }

        /// <summary>
        /// ファイル名変更 リネームフォーマット 区切り文字
        /// </summary>
        public uint uiRenameFormatSeparator
        {
            get
            {
                return getUintValue(strRenameFormatSeparatorXPath);
            }
            set
            {
                setValue(strRenameFormatSeparatorXPath, value.ToString());
            }
        }

        // 受信したファイル 拡張子リスト選択アイテム格納用領域
        private ArrayList _cntReceivedDocumentExtensionList = new ArrayList();
        // ファイル名変更 フォーマット選択アイテム格納用領域
        private ArrayList _arrRenameFormat = new ArrayList();
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <overloads>
        /// <para> public CfgWfReceive(XmlDocument,ModuleType)</para>
        /// </overloads>
        /// <param name="xmlDoc">
        /// 本クラスで操作されるXmlDocument。<br />
        /// 外部で生成されているXmlDocumentを変更する場合は、
        /// そのXmlDocumentを指定する。</param>
        /// <param name="emType">
        /// モジュールタイプを指定。
        /// </param>
        public CfgWfReceive(XmlDocument xmlDoc, ModuleType emType) : base(xmlDoc)
        {
            // The paths below are built once here, so the module type cannot change after
            // construction.
            _emType = emType;

            // For any module type other than typeDM or typeTM the tag stays empty, which produces
            // paths such as "/Receive//@group".
            string tag = "";
            if (_emType == ModuleType.typeDM)
            {
                tag = "ReceivedDocument";
            }
            else if (_emType == ModuleType.typeTM)
            {
                tag = "ReceivedDictation";
            }

            // With typeDM this gives "/Receive/ReceivedDocument/@group"; with typeTM it gives
            // "/Receive/ReceivedDictation/@group".
            strReceivedDocumentGroupXPath = strTagReceive + tag + "/@group";
            strReceivedDocumentUserXPath = strTagReceive + tag + "/@fixed";
            strReceivedDocumentEmailXPath = strTagReceive + tag + "/Email";
            strReceivedDocumentFTPXPath = strTagReceive + tag + "/FTP";
            // The container path is used by the extension-list setter, and the item path on the
            // next line is used by the getter.
            strReceivedDocumentExtensionListXPath = strTagReceive + tag + "/ExtensionList";
            strReceivedDocumentExtensionXPath = strTagReceive + tag + "/ExtensionList/Extension";
        }
    }

    /// <summary>
    /// リネームフォーマットのデータを操作するクラス
    /// </summary>
    public class CfgWfRenameFormat
    {
        /// <summary>
        /// 有効フラグ格納用領域
        /// </summary>
        private uint _uiEnable;

        /// <summary>
        /// フォーマットタイプ格納用領域
        /// </summary>
        private uint _uiType;

        /// <summary>
        /// 順序格納用領域
        /// </summary>
        private uint _uiOrder;

        /// <summary>
        /// 有効フラグ。
        /// </summary>
        /// <value><para>0：OFF</para>
        /// <para>1：ON</para></value>
        public uint uiEnable
        {
            get
            {
                return _uiEnable;
            }
            set
            {
                _uiEnable = value;
            }
        }

        /// <summary>
        /// フォーマットタイプ。
        /// </summary>
        /// <value><para>0：なし</para>
        /// <para>1：作成時間</para>
        /// <para>2：作成時間（月）</para>
        /// <para>3：作成時間（日）</para>
        /// <para>4：作成時間（時分秒）</para>
        /// <para>5：録時時間</para>
        /// <para>6：ジョブタイプ</para>
        /// <para>7：作成者</para></value>
        public uint uiType
        {
            get
            {
                return _uiType;
            }
            set
            {
                _uiType = value;
            }
        }

        /// <summary>
        /// リネームフォーマットの順序。
        /// <para>リネームフォーマットの適用順序を指定する。</para>
        /// </summary>
        public uint uiOrder
        {
            get
            {
                return _uiOrder;
            }
            set
            {
                _uiOrder = value;
            }
        }
    }

    /// <summary>
    /// ルーティングの設定を操作するクラス
    /// </summary>
    public class CfgWfRouting : CfgElementBase
    {
        /// <summary>
        /// The rule container and item paths are split because the setter rewrites RuleList as a
        /// whole, while the getter selects the individual Rule items.
        /// </summary>
        private const string strRuleListXPath = "/AutoClassification/RuleList";
        private const string strRuleXPath = "/AutoClassification/RuleList/Rule";
        private const string strAddGroupXPath = "/AutoClassification/Add/@group";
        private const string strAddUserXPath = "/AutoClassification/Add/@fixed";
        private const string strModifyGroupXPath = "/AutoClassification/Modify/@group";
        private const string strModifyUserXPath = "/AutoClassification/Modify/@fixed";
        private const string strRemoveGroupXPath = "/AutoClassification/Remove/@group";
        private const string strRemoveUserXPath = "/AutoClassification/Remove/@fixed";
        private const string strTagRule = "Rule";
        private const string strxAttributeAuthor = "author";
        private const string strxAttributeDestination = "destination";

        /// <summary>
        /// ルーティング生成クラスで、割り当てられる設定(作成者、転送先)を保持する格納用領域。
        /// </summary>
        private ArrayList _cntRule = new ArrayList();

        /// <summary>
        /// 分類ルール(作成者、転送先)。
        /// </summary>
        public ArrayList cntRule
        {
            get
            {
                // The shared list is cleared and refilled from the document on every read, so the
                // returned object is the same instance each time.
                _cntRule.Clear();

                XmlNodeList xmlNodes = getXmlNodes(strRuleXPath);

                foreach (XmlNode xmlNode in xmlNodes)
                {
                    CfgWfRule rule = new CfgWfRule();

                    // Only the author and destination attributes are read; strWorktype of each
                    // rule is left unset by this getter.
                    foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                    {
                        if (string.Compare(xmlAttribute.Name, strxAttributeAuthor) == 0)
                        {
                            rule.strAuthor = xmlAttribute.Value;
                        }
                        else if (string.Compare(xmlAttribute.Name, strxAttributeDestination) == 0)
                        {
                            // The destination attribute maps to strFolder.
                            rule.strFolder = xmlAttribute.Value;
                        }
                    }
                    _cntRule.Add(rule);
                }
                return _cntRule;
            }
            set
            {

                // The caller's list is kept as the backing field, so a later get clears it in
                // place.
                _cntRule = value;

                // RuleList must already exist, since its OwnerDocument is read immediately.
                XmlNode xmlNode = getXmlNode(strRuleListXPath);
                // The owning document is captured before removeChild, because appended elements
                // must come from that same document.
                XmlDocument xmlDoc = xmlNode.OwnerDocument;
                removeChild(ref xmlNode);

                // Each rule becomes a Rule element with author and destination attributes, in list
                // order. strWorktype is not written.
                foreach (CfgWfRule rule in _cntRule)
                {
                    XmlElement element = xmlDoc.CreateElement(strTagRule);
                    xmlNode.AppendChild(element);

                    XmlAttribute xmlAttributeAuthor = xmlDoc.CreateAttribute(strxAttributeAuthor);
                    xmlAttributeAuthor.InnerText = rule.strAuthor;
                    element.SetAttributeNode(xmlAttributeAuthor);

                    XmlAttribute xmlAttributeDestination = xmlDoc.CreateAttribute(strxAttributeDestination);
                    xmlAttributeDestination.InnerText = rule.strFolder;
                    element.SetAttributeNode(xmlAttributeDestination);
                }
                // The rebuilt RuleList is written back under the path it was read from.
                setXmlNode(strRuleListXPath, xmlNode);
            }
        }

        /// <summary>
        /// 「分類ルールの追加」のグループ
        /// </summary>
        public string strAddGroup
        {
            get
            {
                return getValue(strAddGroupXPath);
            }
            set
            {
                setValue(strAddGroupXPath, value);
            }
        }

        /// <summary>
        /// 「分類ルールの追加」のユーザ
        /// </summary>
        public string strAddUser
        {
            get
            {
                return getValue(strAddUserXPath);
            }
            set
            {
                setValue(strAddUserXPath, value);
            }
        }

        /// <summary>
        /// 「分類ルールの変更」のグループ
        /// </summary>
        public string strModifyGroup
        {
            get
            {
                return getValue(strModifyGroupXPath);
            }
            set
            {
                setValue(strModifyGroupXPath, value);
            }
        }

        /// <summary>
        /// 「分類ルールの変更」のユーザ
        /// </summary>
        public string strModifyUser
        {
            get
            {
                return getValue(strModifyUserXPath);
            }
            set
            {
                setValue(strModifyUserXPath, value);
            }
        }

        /// <summary>
        /// 「分類ルールの削除」のグループ
        /// </summary>
        public string strRemoveGroup
        {
            get
            {
                return getValue(strRemoveGroupXPath);
            }
            set
            {
                setValue(strRemoveGroupXPath, value);
            }
        }

        /// <summary>
        /// 「分類ルールの削除」のユーザ
        /// </summary>
        public string strRemoveUser
        {
            get
            {
                return getValue(strRemoveUserXPath);
            }
            set
            {
                setValue(strRemoveUserXPath, value);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CfgWfRouting(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }

    }

    /// <summary>
    /// ルーティングを操作するクラス
    /// </summary>
    public class CfgWfRule
    {
        /// <summary>
        /// 作成者ID格納用領域
        /// </summary>
        private string _strAuthor;
        /// <summary>
        /// 作成者ID
        /// </summary>
        public string strAuthor
        {
            get
            {
                return _strAuthor;
            }
            set
            {
                _strAuthor = value;
            }
        }

        /// <summary>
        /// 本クラスで保持する業務IDを格納する
        /// </summary>
        private string _strWorktype;

        /// <summary>
        /// 業務ID
        /// </summary>
        public string strWorktype
        {
            get
            {
                return _strWorktype;
            }
            set
            {
                _strWorktype = value;
            }
        }

        /// <summary>
        /// 本クラスで保持する転送フォルダダを格納する
        /// </summary>
        private string _strFolder;


        /// <summary>
        /// 転送フォルダ名
        /// </summary>
        public string strFolder
        {
            get
            {
                return _strFolder;
            }
            set
            {
                _strFolder = value;
            }
        }

        /// <summary>
        /// ルーティングの情報が、指定された作成者ID、業務IDと一致するかを調べる。
        /// </summary>
        /// <param name="authorID">作成者ID</param>
        /// <param name="worktypeID">業務ID</param>
        /// <returns>
        /// 判定結果 true:一致 false:不一致
        /// </returns>
        public bool CompareTo(string authorID, string worktypeID)
        {
            // nullを避ける
            string author = _strAuthor ?? string.Empty;
            // Null fields are normalised to empty strings, because an empty field acts as a
            // wildcard below.
            string worktype = _strWorktype ?? string.Empty;

            // 作成者IDと業務IDの両方が空欄の場合は設定値が不正のため、
            // 比較をせずに不一致で返す
            if (string.IsNullOrEmpty(author) && string.IsNullOrEmpty(worktype))
            {
                // A rule with neither author nor worktype would match everything, so it is treated
                // as matching nothing.
                return false;
            }

            // nullを避ける
            if (null == authorID)
                authorID = string.Empty;
            // Null arguments are compared as empty strings; a rule with a non-empty worktype then
            // fails to match.
            if (null == worktypeID)
                worktypeID = string.Empty;

            // The match is case-insensitive through ToUpper. For example, a rule with author "abc"
            // and an empty worktype matches ("ABC", "anything") and returns true, but does not
            // match ("xyz", "anything").
            if (author.Equals(string.Empty) || author.ToUpper().Equals(authorID.ToUpper()))
            {
                if (worktype.Equals(string.Empty) || worktype.ToUpper().Equals(worktypeID.ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 指定したArrayListの中身を比較する
        /// </summary>
        /// <param name="list1">比較元のArrayList</param>
        /// <param name="list2">比較先のArrayList</param>
        /// <returns>
        /// 判定結果 true:等しい false:等しくない
        /// </returns>
        public static bool ListEquals(ArrayList list1, ArrayList list2)
        {
            // バックアップリストがまだ作られてなければ、
            // 常に最新であるみなして、結果は「同じもの」とみなす
            if (null == list2)
            {
                // A null second list is treated as equal to anything, including a null first list.
                return true;
            }

            // Records the first mismatch; the result is its negation.
            bool isNotEquals = false;

            if ((null != list1) && (null != list2))
            {
                // Lists of different length are unequal; equal-length lists are compared pairwise
                // by index.
                if (list1.Count == list2.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        CfgWfRule rule1 = list1[i] as CfgWfRule;
                        CfgWfRule rule2 = list2[i] as CfgWfRule;
                        // Uses rule1's wildcard rules, so the comparison is not symmetric. Take
                        // list1 holding {author "a", worktype ""} and list2 holding {author "A",
                        // worktype "w"}: this order compares equal, but the reversed order does
                        // not.
                        if (!(rule1.CompareTo(rule2.strAuthor, rule2.strWorktype)))
                        {
                            isNotEquals = true;
                            break;
                        }
                    }
                }
                else
                {
                    isNotEquals = true;
                }
            }
            else
            {
                // A non-null list2 paired with a null list1 gives false.
                if (null == list1)
                    isNotEquals = true;
            }

            // 等しくない場合にfalseを返す
            return (false == isNotEquals);
        }

        /// <summary>
        /// ルーティングのArrayListの領域確保のみ行い、ディープコピーを行なう
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <returns> コピー先</returns>
        public static ArrayList ListCopy(ArrayList source)
        {
            // A null source yields null rather than an empty list.
            ArrayList list = null;

            if (null != source)
            {
                list = new ArrayList();

                for (int i = 0; i < source.Count; i++)
                {
                    CfgWfRule rule1 = source[i] as CfgWfRule;
                    // Each copy is a new CfgWfRule with strAuthor and strWorktype copied from the
                    // source. strFolder is left unset in the copies.
                    CfgWfRule rule2 = new CfgWfRule();
                    rule2.strAuthor = rule1.strAuthor;
                    rule2.strWorktype = rule1.strWorktype;
                    list.Add(rule2);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// 共通部品の設定値
    /// </summary>
    public class CfgWfTemplate
    {
        /// <summary>
        /// 代行入力テンプレート名格納用領域
        /// </summary>
        private string _strName;

        /// <summary>
        ///代行入力テンプレート名(例 "あああ/サンプル01")
        /// </summary>
        public string strName
        {
            get
            {
                return _strName;
            }
            set
            {
                _strName = value;
            }
        }

        /// <summary>
        /// 代行入力テンプレート作成者名格納用領域
        /// </summary>
        private string _strAuthor;

        /// <summary>
        /// 代行入力テンプレート作成者
        /// </summary>
        public string strAuthor
        {
            get
            {
                return _strAuthor;
            }
            set
            {
                _strAuthor = value;
            }
        }

        /// <summary>
        /// 代行入力テンプレート業務ID格納用領域
        /// </summary>
        private string _strWorkType;

        /// <summary>
        /// 代行入力テンプレート業務ID
        /// </summary>
        public string strWorkType
        {
            get
            {
                return _strWorkType;
            }
            set
            {
                _strWorkType = value;
            }
        }
    }

    /// <summary>
    /// 文字起こしの設定を操作するクラス
    /// </summary>
    public class CfgWfTransctiption : CfgElementBase
    {
        /// <summary>
        /// All paths sit under the Transctiption section; the group and fixed paths address
        /// attributes of OpenWordProcessor.
        /// </summary>
        private const string strOpenWordProcessorXPath = "/Transctiption/OpenWordProcessor/Start";
        private const string strOpenWordProcessorGroupXPath = "/Transctiption/OpenWordProcessor/@group";
        private const string strOpenWordProcessorUserXPath = "/Transctiption/OpenWordProcessor/@fixed";
        private const string strOpenWordProcessorValueXPath = "/Transctiption/OpenWordProcessor/Value";
        private const string strOpenWordProcessorWordProcessorXPath = "/Transctiption/OpenWordProcessor/WordProcessor";
        /// <summary>
        /// The setter rebuilds the TemplateList container, while the getter reads the Template
        /// items selected by the path on the next line.
        /// </summary>
        private const string strOpenWordProcessorTemplateListXPath = "/Transctiption/OpenWordProcessor/TemplateList";
        private const string strOpenWordProcessorTemplateXPath = "/Transctiption/OpenWordProcessor/TemplateList/Template";
        private const string strOpenWordProcessorDefaultTemplateXPath = "/Transctiption/OpenWordProcessor/DefaultTemplatePath";

        private const string strTagTemplate = "Template";
        private const string strTagName = "Name";
        private const string strTagAuthor = "Author";
        private const string strTagWorkType = "WorkType";


        /// <summary>
        /// 文字起こしの 開始 開始
        /// </summary>
        public uint uiOpenWordProcessor
        {
            get
            {
                return getUintValue(strOpenWordProcessorXPath);
            }
            set
            {
                setValue(strOpenWordProcessorXPath, value.ToString());
            }
        }

        /// <summary>
        /// 文字起こしの 開始 グループ
        /// </summary>
        public string strOpenWordProcessorGroup
        {
            get
            {
                return getValue(strOpenWordProcessorGroupXPath);
            }
            set
            {
                setValue(strOpenWordProcessorGroupXPath, value);
            }
        }

        /// <summary>
        /// 文字起こしの 開始 ユーザ
        /// </summary>
        public string strOpenWordProcessorUser
        {
            get
            {
                return getValue(strOpenWordProcessorUserXPath);
            }
            set
            {
                setValue(strOpenWordProcessorUserXPath, value);
            }
        }

        /// <summary>
        /// 文字起こしの 値
        /// </summary>
        public uint uiOpenWordProcessorValue
        {
            get
            {
                return getUintValue(strOpenWordProcessorValueXPath);
            }
            set
            {
                setValue(strOpenWordProcessorValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// 文字起こしの ワードプロセッサ
        /// </summary>
        public string strOpenWordProcessorWordProcessor
        {
            get
            {
                return getValue(strOpenWordProcessorWordProcessorXPath);
            }
            set
            {
                setValue(strOpenWordProcessorWordProcessorXPath, value);
            }
        }

        /// <summary>
        /// 文字起こしの テンプレートリスト
        /// </summary>
        public ArrayList cntOpenWordProcessorTemplateList
        {
            get
            {
                // The shared list is cleared and refilled from the document on every read.
                _cntOpenWordProcessorTemplateList.Clear();
                XmlNodeList xmlNodeList = getXmlNodes(strOpenWordProcessorTemplateXPath);
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    CfgWfTemplate cfgWfTemplate = new CfgWfTemplate();

                    // Child elements are matched by name. Name and Author go to their own fields,
                    // and any other child is taken as the work type.
                    foreach (XmlNode childNode in xmlNode.ChildNodes)
                    {
                        if (string.Compare(childNode.Name, strTagName)
                            == 0)
                        {
                            cfgWfTemplate.strName = childNode.InnerText;
                        }
                        else if (string.Compare(childNode.Name, strTagAuthor)
                            == 0)
                        {
                            cfgWfTemplate.strAuthor = childNode.InnerText;
                        }
                        else
                        {
                            // If a Template has more than one unrecognised child, the last one's
                            // text ends up as strWorkType.
                            cfgWfTemplate.strWorkType = childNode.InnerText;
                        }
                    }
                    _cntOpenWordProcessorTemplateList.Add(cfgWfTemplate);
                }
                return _cntOpenWordProcessorTemplateList;
            }
            set
            {
                // The caller's list is kept as the backing field, so a later get clears it in
                // place.
                _cntOpenWordProcessorTemplateList = value;


                // TemplateList must already exist, because its OwnerDocument is read immediately.
                XmlNode xmlNode = getXmlNode(strOpenWordProcessorTemplateListXPath);
                XmlDocument xmlDoc = xmlNode.OwnerDocument;
                removeChild(ref xmlNode);

                foreach (CfgWfTemplate cfgWfTemplate in _cntOpenWordProcessorTemplateList)
                {
                    // Each item becomes a Template element with Name, Author and WorkType children
                    // in that order, which matches how the getter reads them back.
                    XmlElement test = xmlDoc.CreateElement(strTagTemplate);
                    xmlNode.AppendChild(test);

                    XmlElement elementName = xmlDoc.CreateElement(strTagName);
                    elementName.InnerText = cfgWfTemplate.strName;
                    test.AppendChild(elementName);

                    XmlElement elementAuthor = xmlDoc.CreateElement(strTagAuthor);
                    elementAuthor.InnerText = cfgWfTemplate.strAuthor;
                    test.AppendChild(elementAuthor);

                    XmlElement elementWorkType = xmlDoc.CreateElement(strTagWorkType);
                    elementWorkType.InnerText = cfgWfTemplate.strWorkType;
                    test.AppendChild(elementWorkType);
                }
                // Writes the rebuilt TemplateList back under the same path.
                setXmlNode(strOpenWordProcessorTemplateListXPath, xmlNode);
            }
        }

        /// <summary>
        /// 文字起こしの 代行入力テンプレートファイル
        /// </summary>
        public string strOpenWordProcessorDefaultTemplate
        {
            get
            {
                return getValue(strOpenWordProcessorDefaultTemplateXPath);
            }
            set
            {
                setValue(strOpenWordProcessorDefaultTemplateXPath, value);
            }
        }

        // 共通部品 テンプレートリスト格納用領域
        private ArrayList _cntOpenWordProcessorTemplateList = new ArrayList();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CfgWfTransctiption(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }

    /// <summary>
    /// 音声認識の設定を操作するクラス
    /// </summary>
    public class CfgWfVoiceRecognition : CfgElementBase
    {
        /// <summary>
        /// The Range and Others paths live under VoiceRecognition; each section's group and fixed
        /// values are attributes of that section element.
        /// </summary>
        private const string strRangeXPath = "/VoiceRecognition/Range/Value";
        private const string strRangeGroupXPath = "/VoiceRecognition/Range/@group";
        private const string strRangeUserXPath = "/VoiceRecognition/Range/@fixed";
        private const string strOthersGroupXPath = "/VoiceRecognition/Others/@group";
        private const string strOthersUserXPath = "/VoiceRecognition/Others/@fixed";
        private const string strOthersUseNoiseCancellationXPath = "/VoiceRecognition/Others/UseNoiseCancellation";
        private const string strOthersAutomaticPlaybackXPath = "/VoiceRecognition/Others/AutomaticPlayback";

        /// <summary>
        /// 認識範囲
        /// </summary>
        public uint uiRange
        {
            get
            {
                return getUintValue(strRangeXPath);
            }
            set
            {
                // Written as decimal text, like every uint setter in this file.
                setValue(strRangeXPath, value.ToString());
            }
        }

        /// <summary>
        /// 認識範囲 グループ
        /// </summary>
        public string strRangeGroup
        {
            get
            {
                return getValue(strRangeGroupXPath);
            }
            set
            {
                setValue(strRangeGroupXPath, value);
            }
        }

        /// <summary>
        /// 認識範囲 ユーザ
        /// </summary>
        public string strRangeUser
        {
            get
            {
                return getValue(strRangeUserXPath);
            }
            set
            {
                setValue(strRangeUserXPath, value);
            }
        }

        /// <summary>
        /// その他 グループ
        /// </summary>
        public string strOthersGroup
        {
            get
            {
                return getValue(strOthersGroupXPath);
            }
            set
            {
                setValue(strOthersGroupXPath, value);
            }
        }

        /// <summary>
        /// その他 ユーザ
        /// </summary>
        public string strOthersUser
        {
            get
            {
                return getValue(strOthersUserXPath);
            }
            set
            {
                setValue(strOthersUserXPath, value);
            }
        }

        /// <summary>
        /// 雑音除去を使用するか
        /// </summary>
        public uint uiOthersUseNoiseCancellation
        {
            get
            {
                return getUintValue(strOthersUseNoiseCancellationXPath);
            }
            set
            {
                setValue(strOthersUseNoiseCancellationXPath, value.ToString());
            }
        }

        /// <summary>
        /// 代行入力開始時に自動再生する
        /// </summary>
        public uint uiOthersAutomaticPlayback
        {
            get
            {
                return getUintValue(strOthersAutomaticPlaybackXPath);
            }
            set
            {
                setValue(strOthersAutomaticPlaybackXPath, value.ToString());
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CfgWfVoiceRecognition(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
