/*
 * Holds the global button assignments in the XmlDocument given to the constructor, using the same
 * Button layout under /Element/ButtonList as the direct recording class. The getter converts each
 * Button's id, shift and ctrl attributes and its FeatureName and Command children into a
 * CfgDvButtonAssign. The setter rebuilds the whole ButtonList from a list of those objects and
 * passes it to setXmlNode. A single ArrayList field doubles as the returned list and the stored
 * input, so the next read refills whichever list it currently holds.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// DRグローバル割当保存オブジェクトクラスです。
    /// </summary>
    public class CfgDvElmtDRGlobal : CfgDvElement
    {
        private const string strButtonListXPath = @"/Element/ButtonList";
        private const string strButtonXPath = @"/Element/ButtonList/Button";
        private const string strTagButton = "Button";
        private const string strxAttributeType = "type";
        private const string strxAttributeId = "id";
        private const string strxAttributeShift = "shift";
        private const string strxAttributeCtrl = "ctrl";
        private const string strTagFeatureName = "FeatureName";
        private const string strTagCommand = "Command";

        /// <summary>
        /// Reused across calls: get clears and refills it, and set swaps in the caller's list.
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
                // Any list returned by an earlier get is emptied here and filled with the current
                // document contents.
                this._arrButtonList.Clear();
                foreach (XmlNode xnButton in this.getXmlNodes(strButtonXPath))
                {
                    CfgDvButtonAssign clsButton = new CfgDvButtonAssign();

                    // Only shift, id and ctrl are recognised, compared case-sensitively; unknown
                    // attributes are ignored. A missing one keeps the CfgDvButtonAssign initial
                    // value.
                    foreach (XmlAttribute axButton in xnButton.Attributes)
                    {
                        if (0 == string.Compare(axButton.Name, strxAttributeShift))
                        {
                            uint uiShift;
                            // Unparsable text, such as "abc" or a negative number, becomes
                            // int.MaxValue (2147483647) in the uint field.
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
                    // An element's ChildNodes is never null, so every Button reaches the add
                    // below, even one with no children.
                    if (xnChildNodes != null)
                    {
                        ArrayList arrChildNodes = new ArrayList();

                        foreach (XmlNode xnNode in xnChildNodes)
                        {
                            // With repeated FeatureName or Command children, the last one read
                            // overwrites the earlier ones.
                            if (0 == string.Compare(xnNode.Name, strTagFeatureName))
                            {
                                clsButton.strFeatureName = xnNode.InnerText;
                            }
                            else if (0 == string.Compare(xnNode.Name, strTagCommand))
                            {
                                uint uiCommand;
                                if (!uint.TryParse(xnNode.InnerText, out uiCommand))
                                {
                                    uiCommand = int.MaxValue;
                                }
                                clsButton.uiCommand = uiCommand;
                            }
                        }
                        // One entry is added per Button element, in document order.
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
                // The owner document supplies the new elements so they belong to the same tree as
                // the list node; getXmlNode returning null would throw here.
                XmlDocument xdButtonList = xnButtonList.OwnerDocument;
                this.removeChild(ref xnButtonList);

                // The list must contain only CfgDvButtonAssign items, or the typed foreach throws
                // InvalidCastException.
                foreach (CfgDvButtonAssign clsButtonAssign in this._arrButtonList)
                {
                    xeButton = xdButtonList.CreateElement(strTagButton);
                    xnButtonList.AppendChild(xeButton);

                    // Attributes go out as id, shift, ctrl, then the FeatureName and Command
                    // elements. For example, uiId 4, uiShift 0, uiCtrl 1 and uiCommand 9 give
                    // id="4" shift="0" ctrl="1" and <Command>9</Command>.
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
                    xeCommand.InnerText = clsButtonAssign.uiCommand.ToString();
                    xeButton.AppendChild(xeCommand);
                }

                // The rebuilt node is handed to setXmlNode for the ButtonList path.
                this.setXmlNode(strButtonListXPath, xnButtonList);
            }
        }
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public CfgDvElmtDRGlobal(XmlDocument xmlDoc) : base(xmlDoc) { }
    }
}
