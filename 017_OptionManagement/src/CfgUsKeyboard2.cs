/*
 * Maps the keyboard section of a configuration document to typed data. This covers the group and
 * fixed attributes of the extended keyboard and hot key blocks, the hot key enabled flag, and the
 * command table held under ExtendedKeyboard2. The constructor first trims duplicate
 * ExtendedKeyboard2 elements so the table is read from and written to a single node. cntCategory
 * turns each Category element into a Hashtable entry keyed by its type attribute; the value is an
 * ArrayList of CfgUsKeyboardCommand collected from CommandList, ExtraCommandList and
 * ExtraCommandList2. Its setter clears the node and writes the same shape back.
 * CfgUsKeyboardCommand carries one command's id, stroke number and list flags.
 */
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Text;

namespace OptionManagement
{
    public class CfgUsKeyboard : XmlData
    {
        // グループ（User OR Group OR MachineあるいはDefault）の定義済みを表す
        private const string strKeyboardGroupXPath = "/Keyboard/ExtendedKeyboard2/@group";

        // ユーザの定義済みを表す
        private const string strKeyboardUserXPath = "/Keyboard/ExtendedKeyboard2/@fixed";

        // 読み込むカテゴリ名とユーザ設定のキーボードを表す
        private const string strKeyboardXPath = "/Keyboard/ExtendedKeyboard2";

        // /ExtendedKeyboard2/Categoryの新規項目追加に使用
        private const string strCategoryXPath = "/Keyboard/ExtendedKeyboard2/Category";
        private const string strCategoryNameXPath = "/Keyboard/ExtendedKeyboard2/Category/@type";

        // /ExtendedKeyboard2/Category[@type=\"{0}\"]/CommandList/Commandの新規項目追加に使用
        private const string strCommandXPath = "/Keyboard/ExtendedKeyboard2/Category[@type=\"{0}\"]/CommandList/Command";

        // ExtraCommandListを追加
        private const string strExtraCommandXPath = "/Keyboard/ExtendedKeyboard2/Category[@type=\"{0}\"]/ExtraCommandList/Command";

        /// <summary>
        /// In the three command paths, {0} is replaced by a category's type attribute value. The
        /// value sits inside double quotes in the XPath, so a type must not contain a double quote.
        /// </summary>
        private const string strExtraCommand2XPath = "/Keyboard/ExtendedKeyboard2/Category[@type=\"{0}\"]/ExtraCommandList2/Command";

        // Hot Keyの読み込み
        private const string strHotKeyXPath = "/Keyboard/HotKey";
        private const string strHotKeyGroupXPath = "/Keyboard/HotKey/@group";
        private const string strHotKeyUserXPath = "/Keyboard/HotKey/@fixed";
        private const string strHotKeyEnabledXPath = "/Keyboard/HotKey/Enabled";

        // 任意のカテゴリー名を保存
        private const string strKeywordName = "id";
        /// <summary>
        /// Attribute names used on Command and Category elements: id holds uiName, storoke holds
        /// uiStorake, and type names the category. Reader and writer both use these constants, so
        /// the spellings must stay as they are in the stored XML.
        /// </summary>
        private const string strKeywordtype = "type";
        private const string strKeywordStoroke = "storoke";

        /// <summary>
        /// Element names the setter creates; the getter reaches the same elements through the XPath
        /// constants above, so the two must agree.
        /// </summary>
        private const string strTagCategory = "Category";
        private const string strTagCommandList = "CommandList";
        private const string strTagExtraCommandList = "ExtraCommandList";
        private const string strTagCommand = "Command";

        private const string strHotKeyEnabled = "Enabled";

        // ExtraCommandList2
        private const string strTagExtraCommandList2 = "ExtraCommandList2";


        /// <summary>
        /// ★キーボードの定義のグループを読み込み・更新します。
        /// </summary>
        public string strKeyboardGroup
        {
            get
            {
                return getValue(strKeyboardGroupXPath);
            }
            set
            {
                setValue(strKeyboardGroupXPath, value);
            }
        }

        /// <summary>
        /// ★キーボードの定義のユーザを読み込み・更新します。
        /// </summary>
        public string strKeyboardUser
        {
            get
            {
                return getValue(strKeyboardUserXPath);
            }
            set
            {
                setValue(strKeyboardUserXPath, value);
            }
        }

        /// <summary>
        /// ★ホットキーの定義のグループを読み込み・更新します。
        /// </summary>
        public string strHotKeyGroup
        {
            get
            {
                return getValue(strHotKeyGroupXPath);
            }
            set
            {
                setValue(strHotKeyGroupXPath, value);
            }
        }

        /// <summary>
        /// ★ホットキーの定義のユーザを読み込み・更新します。
        /// </summary>
        public string strHotKeyUser
        {
            get
            {
                return getValue(strHotKeyUserXPath);
            }
            set
            {
                setValue(strHotKeyUserXPath, value);
            }
        }
        /// <summary>
        /// ★ホットキーの値を読み込み・更新します。
        /// </summary>
        public uint uiHotKeyEnabled
        {
            get
            {
                // Reads the Enabled element under HotKey as a number; the setter stores its
                // decimal text.
                return getUintValue(strHotKeyEnabledXPath);
            }
            set
            {
                setValue(strHotKeyEnabledXPath, value.ToString());
            }
        }


        /// <summary>
        /// ★キーボードの定義を読み込み・更新します。
        /// </summary>
        public Hashtable cntCategory
        {
            get
            {
                // A new Hashtable is built on each read, so edits to it reach the XML only when
                // the whole table is assigned back.
                Hashtable cntTmpCategory = new Hashtable();
                foreach (XmlNode nodCategory in getXmlNodes(strCategoryXPath))
                {
                    ArrayList arrCommand = new ArrayList();

                    // The category's type attribute is both the Hashtable key and the value
                    // spliced into the three command XPaths.
                    string strTmpCategory = getAttValue(nodCategory, strKeywordtype);

                    StringBuilder subXPath = new StringBuilder();
                    subXPath.AppendFormat(strCommandXPath, strTmpCategory);
                    // Regular commands come first in the list, then ExtraCommandList commands,
                    // then ExtraCommandList2 commands; the setter places each one by its flags,
                    // not by its position.
                    foreach (XmlNode nodCommand in getXmlNodes(subXPath.ToString()))
                    {
                        CfgUsKeyboardCommand cmdTmp = new CfgUsKeyboardCommand();
                        cmdTmp.isExtra = false;
                        string strTmp = getAttValue(nodCommand, strKeywordName);
                        // A missing or empty id leaves uiName at 0. Text that is not a
                        // non-negative number within uint range makes uint.Parse throw, and the
                        // whole read fails.
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            cmdTmp.uiName = uint.Parse(strTmp);
                        }

                        strTmp = getAttValue(nodCommand, strKeywordStoroke);
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            // "12" becomes 12. An empty storoke, which is what the setter writes
                            // for 0, leaves the value at 0, so 0 survives a write followed by a
                            // read.
                            cmdTmp.uiStorake = uint.Parse(strTmp);
                        }
                        arrCommand.Add(cmdTmp);
                    }

                    StringBuilder subXPathE = new StringBuilder();
                    subXPathE.AppendFormat(strExtraCommandXPath, strTmpCategory);
                    foreach (XmlNode nodCommand in getXmlNodes(subXPathE.ToString()))
                    {
                        CfgUsKeyboardCommand cmdTmp = new CfgUsKeyboardCommand();
                        // isExtra marks commands from ExtraCommandList; isExtra2 stays false here.
                        cmdTmp.isExtra = true;
                        string strTmp = getAttValue(nodCommand, strKeywordName);
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            cmdTmp.uiName = uint.Parse(strTmp);
                        }

                        strTmp = getAttValue(nodCommand, strKeywordStoroke);
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            cmdTmp.uiStorake = uint.Parse(strTmp);
                        }
                        arrCommand.Add(cmdTmp);
                    }

                    StringBuilder subXPathE2 = new StringBuilder();
                    subXPathE2.AppendFormat(strExtraCommand2XPath, strTmpCategory);
                    foreach (XmlNode nodCommand in getXmlNodes(subXPathE2.ToString()))
                    {
                        CfgUsKeyboardCommand cmdTmp = new CfgUsKeyboardCommand();
                        // Only isExtra2 is set for ExtraCommandList2 commands, so the setter sends
                        // them back to that list.
                        cmdTmp.isExtra2 = true;
                        string strTmp = getAttValue(nodCommand, strKeywordName);
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            cmdTmp.uiName = uint.Parse(strTmp);
                        }

                        strTmp = getAttValue(nodCommand, strKeywordStoroke);
                        if (!string.IsNullOrEmpty(strTmp))
                        {
                            cmdTmp.uiStorake = uint.Parse(strTmp);
                        }
                        arrCommand.Add(cmdTmp);
                    }

                    // Hashtable.Add throws ArgumentException if two Category elements share a
                    // type, so type values must be unique.
                    cntTmpCategory.Add(strTmpCategory, arrCommand);
                }
                return cntTmpCategory;
            }

            set
            {
                Hashtable cntData = new Hashtable();
                cntData = value;
                XmlElement eleCateer, eleCList, eleCmd;
                //	ノードを確保
                XmlNode nodSelector = getXmlNode(strKeyboardXPath);
                XmlDocument ownerDocument = nodSelector.OwnerDocument;
                //	子を削除
                removeChild(ref nodSelector);
                // Hashtable enumeration order is not defined, so the Category elements may be
                // written in a different order than they were read.
                foreach (DictionaryEntry entTmpCategory in cntData)
                {
                    eleCateer = (XmlElement)ownerDocument.CreateElement(strTagCategory);
                    eleCateer.SetAttribute(strKeywordtype, entTmpCategory.Key.ToString());
                    nodSelector.AppendChild(eleCateer);

                    // たとえ、コマンド数=0のケースでも作成されてしまうが、
                    // それ以外では、機能しているようなので、気にしないとします。
                    eleCList = (XmlElement)ownerDocument.CreateElement(strTagCommandList);
                    eleCateer.AppendChild(eleCList);

                    // Each value must be an ArrayList of CfgUsKeyboardCommand, otherwise the casts
                    // throw.
                    ArrayList arrCommand = (ArrayList)entTmpCategory.Value;
                    // The extra lists are created only when the first command that needs them
                    // appears. A category without such commands gets no ExtraCommandList or
                    // ExtraCommandList2 element. Each list that is created sits after CommandList,
                    // in the order its first command was met.
                    XmlElement eleCListE = null;
                    XmlElement eleCListE2 = null;
                    foreach (CfgUsKeyboardCommand cmdTmp in arrCommand)
                    {
                        eleCmd = (XmlElement)ownerDocument.CreateElement(strTagCommand);

                        // id is always written, 0 included, while a stroke of 0 is written as an
                        // empty attribute, which the getter maps back to 0.
                        eleCmd.SetAttribute(strKeywordName, cmdTmp.uiName.ToString());
                        eleCmd.SetAttribute(strKeywordStoroke, (cmdTmp.uiStorake == 0)? string.Empty : cmdTmp.uiStorake.ToString());

                        // isExtra is checked first, so a command with both flags set goes to
                        // ExtraCommandList only.
                        if (cmdTmp.isExtra)
                        {
                            if (eleCListE == null)
                            {
                                eleCListE = (XmlElement)ownerDocument.CreateElement(strTagExtraCommandList);
                                eleCateer.AppendChild(eleCListE);
                            }
                            eleCListE.AppendChild(eleCmd);
                        }
                        else if(cmdTmp.isExtra2)
                        {
                            if (eleCListE2 == null)
                            {
                                eleCListE2 = (XmlElement)ownerDocument.CreateElement(strTagExtraCommandList2);
                                eleCateer.AppendChild(eleCListE2);
                            }
                            eleCListE2.AppendChild(eleCmd);
                        }
                        else
                        {
                            eleCList.AppendChild(eleCmd);
                        }
                    }
                }
                //	itemsを更新
                setXmlNode(strKeyboardXPath, nodSelector);
            }

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CfgUsKeyboard(XmlDocument xmlDoc) : base(xmlDoc) {
            // 2か所以上にExtendedKeyboard2がある場合は２つ目以降は削除する
            RepairExtendedKeyboard2();
        }

        /// <summary>
        /// ExtendedKeyboardが2つ以上合ある場合は、２つ目以降は削除する
        /// </summary>
        private bool RepairExtendedKeyboard2()
        {
            // Keeps the first ExtendedKeyboard2 match and removes the rest through the first one's
            // parent; with three matches, indexes 1 and 2 are removed. The bool result reports
            // whether anything was removed, and the constructor does not use it.
            XmlNodeList xmlNodes = getXmlNodes(strKeyboardXPath);
            if (xmlNodes.Count > 1)
            {
                // 先頭以外は削除
                for (int i = 1; i < xmlNodes.Count; i++)
                {
                    xmlNodes[0].ParentNode.RemoveChild(xmlNodes[i]);
                }
                return true;
            }
            return false;

        }

    }

    /// <summary>
    /// コマンド情報クラス
    /// </summary>
    public class CfgUsKeyboardCommand
    {
        /// <summary>
        /// Defaults are 0 and false: a new command has id 0 and no stroke, and belongs to
        /// CommandList until isExtra or isExtra2 is set.
        /// </summary>
        private uint _uiName;
        private uint _uiStorake; // ストローク順
        private bool _isExtra;
        private bool _isExtra2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CfgUsKeyboardCommand()
        {
        }

        /// <summary>
        /// ワード子音
        /// </summary>
        public uint uiName
        {
            set
            {
                _uiName = value;
            }
            get
            {
                return _uiName;
            }
        }

        /// <summary>
        /// ストローク順
        /// </summary>
        public uint uiStorake
        {
            set
            {
                _uiStorake = value;
            }
            get
            {
                return _uiStorake;
            }
        }

        /// <summary>
        /// true places the command in ExtraCommandList when it is written, and is set for commands
        /// read from that list.
        /// </summary>
        public bool isExtra
        {
            get
            {
                return _isExtra;
            }
            set
            {
                _isExtra = value;
            }
        }

        /// <summary>
        /// Selects ExtraCommandList2 when the command is written, but only if isExtra is false.
        /// </summary>
        public bool isExtra2
        {
            get
            {
                return _isExtra2;
            }
            set
            {
                _isExtra2 = value;
            }
        }
    }
}
