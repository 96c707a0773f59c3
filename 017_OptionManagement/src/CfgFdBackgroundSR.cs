/*
 * Reads and writes the background speech-recognition queuing settings of a folder configuration
 * through the CfgFdFolder passed to the constructor. Every property read or write goes straight to
 * that folder's XML, and nothing is cached here. Scalar settings use the XPath constants with the
 * folder's getValue, getUintValue and setValue. The rule list is rebuilt from the Rule elements
 * into CfgWfRule objects on every read. On write, the RuleList element is emptied, refilled with
 * one Rule element per entry, and handed back through setXmlNode. Equals compares two instances by
 * reading these properties from each.
 */
using System;
using System.Web;
using System.Xml;
using System.Collections; 

namespace OptionManagement
{
	public class CfgFdBackgroundSR
    {
        /// +++++++++++++++++++++++++++++++++++++++++++++++++++++
        ///Constant

        // for BackgroundSR of ToCore
        private const string strBackgroundSRGroupXPath = "/Folder/Actions/BackgroundSRQueuing/@group";
        /// <summary>
        /// Together with the group path above, this addresses attributes of the BackgroundSRQueuing
        /// element rather than child elements; the group and user properties read and write them as
        /// plain strings.
        /// </summary>
        private const string strBackgroundSRUserXPath = "/Folder/Actions/BackgroundSRQueuing/@fixed";
        private const string strBackgroundSRAddToRecognitionQueueXPath = "/Folder/Actions/BackgroundSRQueuing/AddToRecognitionQueue";
        private const string strBackgroundSRActivateBackgroundSRFunctionXPath = "/Folder/Actions/BackgroundSRQueuing/ActivateBackgroundSRFunction";
        /// <summary>
        /// The getter reads the Rule children through the Rule path below, while the setter works
        /// on this RuleList parent itself, so both must keep describing the same element.
        /// </summary>
        private const string strBackgroundSRRuleListXPath = "/Folder/Actions/BackgroundSRQueuing/RuleList";
        private const string strBackgroundSRRuleXPath = "/Folder/Actions/BackgroundSRQueuing/RuleList/Rule";

        /// <summary>
        /// Element and attribute names shared by the rule reader and writer; renaming one side
        /// would make rules written by the setter unreadable by the getter. The destination
        /// attribute holds CfgWfRule.strFolder.
        /// </summary>
        private const string strTagRule = "Rule";
        private const string strxAttributeAuthor	 = "author";
        private const string strxAttributeWorktype   = "worktype";
        private const string strxAttributeDestination= "destination";    
        /// ---------------------------------------------------
        /// CfgFdFolderオブジェクトを保持
        private CfgFdFolder _cfgFdFolder;
        /// ---------------------------------------------------
        /// 
        /// <summary>
        /// コンストラクタ
        /// </summary>>
        /// <param name="cfgFolder">CfgFdFolder Object</param>
        /// 
        public CfgFdBackgroundSR(CfgFdFolder cfgFolder)
		{
            // CfgFolderオブジェクトを保持
            _cfgFdFolder = cfgFolder;
        }
        /// ---------------------------------------------------

        /// <summary>
        /// ★BackgroundSR to Coreのグループを読み込み・更新します。
        /// </summary>
        public string strBackgroundSRGroup
        {
            get
            {
                // Returns whatever the folder's getValue yields for the attribute; this class
                // applies no default of its own.
                return _cfgFdFolder.getValue(strBackgroundSRGroupXPath);
            }
            set
            {
                _cfgFdFolder.setValue(strBackgroundSRGroupXPath, value);
            }
        }
        /// ---------------------------------------------------
        /// <summary>
        /// ★BackgroundSR to Coreのユーザを読み込み・更新します。
        /// </summary>
        public string strBackgroundSRUser
        {
            get
            {
                return _cfgFdFolder.getValue(strBackgroundSRUserXPath);
            }
            set
            {
                _cfgFdFolder.setValue(strBackgroundSRUserXPath, value);
            }
        }
        /// ---------------------------------------------------
        /// <summary>
        /// ★BackgroundSR to Coreのプロファイル内に次の認識処理キューへ追加するかどうかを読み込み・更新します。
        /// </summary>
        public uint uiBackgroundSRAddToRecognitionQueue
        {
            get
            {
                // Converted by the folder's getUintValue; the setter stores the number as decimal
                // text, e.g. 1 is written as "1".
                return _cfgFdFolder.getUintValue(strBackgroundSRAddToRecognitionQueueXPath);
            }
            set
            {
                _cfgFdFolder.setValue(strBackgroundSRAddToRecognitionQueueXPath, value.ToString());
            }
        }
        /// ---------------------------------------------------
        /// <summary>
        /// ★BackgroundSR to Coreのプロファイル内にBackgroundSR機能を使用して、音声の追加を行うかどうかを読み込み・更新します。
        /// </summary>
        public uint uiBackgroundSRActivateBackgroundSRFunction
        {
            get
            {
                return _cfgFdFolder.getUintValue(strBackgroundSRActivateBackgroundSRFunctionXPath);
            }
            set
            {
                _cfgFdFolder.setValue(strBackgroundSRActivateBackgroundSRFunctionXPath, value.ToString());
            }
        }
        /// ---------------------------------------------------
        /// <summary>
        /// ★BackgroundSR to Coreのプロファイル別濁機能を読み込み・更新します。
        /// </summary>
        public ArrayList cntBackgroundSRRuleList
        {
            get
            {
                // A new list is built on every read, so changing the returned list or its
                // CfgWfRule objects does not touch the XML until the list is assigned back through
                // the setter.
                ArrayList Entries = new ArrayList();

                //	リストをクリア
                Entries.Clear();
                // One CfgWfRule is added per node returned for the Rule path, in that order.
                foreach (XmlNode nodTmp in _cfgFdFolder.getXmlNodes(strBackgroundSRRuleXPath))
                {
                    CfgWfRule cfgTmp = new CfgWfRule();
                    // Attribute names are matched case-sensitively; unknown attributes are
                    // ignored, and a missing one leaves that CfgWfRule field as its constructor
                    // set it, so an element with no attributes still produces an entry.
                    foreach (XmlAttribute attTmp in nodTmp.Attributes)
                    {
                        if (string.Compare(attTmp.Name, strxAttributeAuthor) == 0)
                        {
                            cfgTmp.strAuthor = attTmp.Value;
                        }
                        else if (string.Compare(attTmp.Name, strxAttributeWorktype) == 0)
                        {
                            cfgTmp.strWorktype = attTmp.Value;
                        }
                        else if (string.Compare(attTmp.Name, strxAttributeDestination) == 0)
                        {
                            // The destination attribute fills strFolder, matching how the setter
                            // writes strFolder out as destination.
                            cfgTmp.strFolder = attTmp.Value;
                        }
                    }
                    Entries.Add(cfgTmp);
                }
                return Entries;
            }
            set
            {
                ArrayList Entries = value;
                XmlElement eleRule;
                XmlAttribute attAuthor, attWorktype, attDestination;
                //	ノードを確保
                XmlNode nodSelector = _cfgFdFolder.getXmlNode(strBackgroundSRRuleListXPath);
                // New elements and attributes are created from the RuleList node's own document,
                // since XmlNode.AppendChild rejects nodes created by a different XmlDocument.
                XmlDocument ownerDocument = nodSelector.OwnerDocument;
                //	子を削除
                removeChild(ref nodSelector);  // ソースファイルが変わるのでAttributesが残る？
                // A null list leaves RuleList with no children, which then reads back as no rules.
                if (Entries != null)
                {
                    // Each entry must be a CfgWfRule, or the foreach cast throws
                    // InvalidCastException. Rules are written in list order, each with author,
                    // worktype and destination in that order, even when a value is empty.
                    foreach (CfgWfRule cfgRule in Entries)
                    {
                        //	Rule要素を追加
                        eleRule = (XmlElement)ownerDocument.CreateElement(strTagRule);
                        nodSelector.AppendChild(eleRule);

                        attAuthor = ownerDocument.CreateAttribute(strxAttributeAuthor);
                        attAuthor.InnerText = cfgRule.strAuthor;
                        eleRule.SetAttributeNode(attAuthor);

                        attWorktype = ownerDocument.CreateAttribute(strxAttributeWorktype);
                        attWorktype.InnerText = cfgRule.strWorktype;
                        eleRule.SetAttributeNode(attWorktype);

                        attDestination = ownerDocument.CreateAttribute(strxAttributeDestination);
                        attDestination.InnerText = cfgRule.strFolder;
                        eleRule.SetAttributeNode(attDestination);
                    }   
                }
                //	itemsを更新
                _cfgFdFolder.setXmlNode(strBackgroundSRRuleListXPath, nodSelector);
            }
        }
        /// <summary>
        /// Empties a node by removing its first child until ChildNodes, which reflects removals as
        /// they happen, has no entries left. Text and comment nodes are removed too, while
        /// attributes are not child nodes and stay in place.
        /// </summary>
        private static void removeChild(ref XmlNode xNode)
        {
            XmlNodeList xNodeList = xNode.ChildNodes;
            while (xNodeList.Count != 0)
            {
                    xNode.RemoveChild(xNode.FirstChild);
            }
        }


        /// ---------------------------------------------------
        /// <summary>
        /// オブジェクト同士の値比較
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            Boolean ret = false;
            // The as operator gives null both for null and for objects of other types, so both
            // compare unequal; subclasses pass the check.
            CfgFdBackgroundSR cfg = obj as CfgFdBackgroundSR;
            if (cfg == null)
                return ret;

            // The group and user strings are not part of the comparison. The two uint settings and
            // the rule lists are read fresh from each object's XML, and CfgWfRule.ListEquals
            // decides whether the lists match.
            return ((this.uiBackgroundSRAddToRecognitionQueue == cfg.uiBackgroundSRAddToRecognitionQueue) &&
                    (this.uiBackgroundSRActivateBackgroundSRFunction == cfg.uiBackgroundSRActivateBackgroundSRFunction) &&
                CfgWfRule.ListEquals(this.cntBackgroundSRRuleList, cfg.cntBackgroundSRRuleList));
        }


    }
}
