/*
 * Keeps the direct recording window's button assignments in the XmlDocument given to the
 * constructor, as Button elements under /Element/ButtonList. Reading turns each Button's id, shift
 * and ctrl attributes and its FeatureName and Command children into a CfgDvButtonAssign. Writing
 * rebuilds the ButtonList from a list of such objects and stores it with setXmlNode. One ArrayList
 * field is both what get returns and what set stores, so lists passed in or out are reused by
 * later reads.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// ダイレクトレコーディングウインドウの割当保存オブジェクトクラスです。
    /// </summary>
    public class CfgDvElmtDRDirectrec : CfgDvElement
    {
        private const string strButtonListXPath = @"/Element/ButtonList";
        private const string strButtonXPath = @"/Element/ButtonList/Button";
        private const string strTagButton = "Button";
        private const string strxAttributeId = "id";
        private const string strxAttributeShift = "shift";
        private const string strxAttributeCtrl = "ctrl";
        private const string strTagFeatureName = "FeatureName";
        private const string strTagCommand = "Command";
        private const string strxAttributeType = "type";

        /// <summary>
        /// Each get empties and refills this instance, and each set makes it the caller's list.
        /// </summary>
        private ArrayList _arrButtonList = new ArrayList();
        /// <summary>
        /// ボタンのアサインを返す／登録するプロパティです。
        /// </summary>
        /// <value>arrButtonList</value>
        public ArrayList arrButtonList
        {
            get
            {
                // The same instance is refilled, so references returned earlier change as well.
                this._arrButtonList.Clear();
                foreach (XmlNode xnButton in this.getXmlNodes(strButtonXPath))
                {
                    CfgDvButtonAssign clsButton = new CfgDvButtonAssign();

                    // Attribute names are matched case-sensitively against shift, id and ctrl;
                    // other attributes are skipped.
                    foreach (XmlAttribute axButton in xnButton.Attributes)
                    {
                        if (0 == string.Compare(axButton.Name, strxAttributeShift))
                        {
                            uint uiShift;
                            // A value that is not a uint, such as "-1", is stored as int.MaxValue,
                            // which is 2147483647.
                            if (!uint.TryParse(axButton.Value, out uiShift))
                            {
                                uiShift = int.MaxValue;
                            }
                            clsButton.uiShift = uiShift;
                        }
                        else if (0 == string.Compare(axButton.Name, strxAttributeId))
                        {
                            uint uiId;
                            if (!uint.TryParse(axButton.Value, out uiId))
                            {
                                uiId = int.MaxValue;
                            }
                            clsButton.uiId = uiId;
                        }
                        else if (0 == string.Compare(axButton.Name, strxAttributeCtrl))
                        {
                            uint uiCtrl;
                            if (!uint.TryParse(axButton.Value, out uiCtrl))
                            {
                                uiCtrl = int.MaxValue;
                            }
                            clsButton.uiCtrl = uiCtrl;
                        }
                    }

                    XmlNodeList xnChildNodes = xnButton.ChildNodes;
                    // ChildNodes of an element is a list even when empty, so this test passes for
                    // every Button. Each Button is therefore added, whether or not it has
                    // FeatureName and Command children.
                    if (null != xnChildNodes)
                    {
                        ArrayList arrChildNodes = new ArrayList();

                        foreach (XmlNode xnNode in xnChildNodes)
                        {
                            // If a Button has several FeatureName or Command children, the last
                            // one read wins.
                            if (0 == string.Compare(xnNode.Name, strTagFeatureName))
                            {
                                clsButton.strFeatureName = xnNode.InnerText;
                            }
                            else if (0 == string.Compare(xnNode.Name, strTagCommand))
                            {
                                uint uiCommand;
                                // The Command text uses the same uint parse as the attributes,
                                // with int.MaxValue on failure.
                                if (!uint.TryParse(xnNode.InnerText, out uiCommand))
                                {
                                    uiCommand = int.MaxValue;
                                }
                                clsButton.uiCommand = uiCommand;
                            }
                        }
                        this._arrButtonList.Add(clsButton);
                    }
                }

                return this._arrButtonList;
            }
            set
            {
                this._arrButtonList = value;

                XmlElement xeButton, xeFeatureName, xeCommand;
                XmlAttribute axShift;
                XmlAttribute axId;
                XmlAttribute axCtrl;

                XmlNode xnButtonList = this.getXmlNode(strButtonListXPath);
                // Elements are created by the ButtonList node's own document so they can be
                // appended to it; a null result from getXmlNode makes this line throw.
                XmlDocument xdButtonList = xnButtonList.OwnerDocument;
                this.removeChild(ref xnButtonList);

                // Each item must be a CfgDvButtonAssign, or the foreach cast throws.
                foreach (CfgDvButtonAssign clsButtonAssign in this._arrButtonList)
                {
                    xeButton = xdButtonList.CreateElement(strTagButton);
                    xnButtonList.AppendChild(xeButton);

                    // The output order is id, shift, ctrl, then the FeatureName and Command
                    // children. For example, uiId 2, uiShift 1, uiCtrl 0, strFeatureName "Play"
                    // and uiCommand 5 give <Button id="2" shift="1"
                    // ctrl="0"><FeatureName>Play</FeatureName><Command>5</Command></Button>.
                    axId = xdButtonList.CreateAttribute(strxAttributeId);
                    axId.InnerText = clsButtonAssign.uiId.ToString();
                    xeButton.SetAttributeNode(axId);

                    axShift = xdButtonList.CreateAttribute(strxAttributeShift);
                    axShift.InnerText = clsButtonAssign.uiShift.ToString();
                    xeButton.SetAttributeNode(axShift);

                    axCtrl = xdButtonList.CreateAttribute(strxAttributeCtrl);
                    axCtrl.InnerText = clsButtonAssign.uiCtrl.ToString();
                    xeButton.SetAttributeNode(axCtrl);

                    xeFeatureName = xdButtonList.CreateElement(strTagFeatureName);
                    xeFeatureName.InnerText = clsButtonAssign.strFeatureName;
                    xeButton.AppendChild(xeFeatureName);

                    xeCommand = xdButtonList.CreateElement(strTagCommand);
                    // A command of int.MaxValue, left by a failed parse, is written as
                    // "2147483647", which parses successfully on the next read.
                    xeCommand.InnerText = clsButtonAssign.uiCommand.ToString();
                    xeButton.AppendChild(xeCommand);
                }

                this.setXmlNode(strButtonListXPath, xnButtonList);
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public CfgDvElmtDRDirectrec(XmlDocument xmlDoc) : base(xmlDoc) { }
    }
}
