/*
 * Stores per-application button assignments. Each TemplateApplication element under
 * /Element/TemplateApplicationList holds an ApplicationPath and a ButtonList of Button elements.
 * The getter walks this two-level tree into a list of CfgDvTemplateApplication, each with its own
 * ArrayList of CfgDvButtonAssign. The setter rebuilds the whole tree from such a list and stores
 * it with setXmlNode. Each button uses the same encoding as the single-list assignment classes:
 * id, shift and ctrl attributes with FeatureName and Command children. The outer ArrayList field
 * is reused by get and replaced by set.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// TemplateApplicationの保存オブジェクトクラスです。
    /// </summary>
    public class CfgDvElmtDRTemplateApp : CfgDvElement
    {
        private const string strTempAppListXPath = @"/Element/TemplateApplicationList";
        private const string strTempAppXPath = @"/Element/TemplateApplicationList/TemplateApplication";
        private const string strTagTempApp = "TemplateApplication";
        private const string strTagApplicationPath = "ApplicationPath";
        private const string strTagButtonList = "ButtonList";
        private const string strTagButton = "Button";
        private const string strTagFeatureName = "FeatureName";
        private const string strTagCommand = "Command";
        private const string strxAttributeId = "id";
        private const string strxAttributeShift = "shift";
        private const string strxAttributeCtrl = "ctrl";
        private const string strxAttributeType = "type";

        /// <summary>
        /// get empties and refills this instance; set replaces it with the caller's list, which the
        /// next get then clears.
        /// </summary>
        private ArrayList _arrTemplateApplicationList = new ArrayList();
        /// <summary>
        /// アプリ別ボタンのアサインを返す／登録するプロパティです。
        /// </summary>
        /// <value>clsBtnAppXPathクラスの配列</value>
        public ArrayList arrTemplateApplicationList
        {
            get
            {
                this._arrTemplateApplicationList.Clear();
                foreach (XmlNode xnTempApp in this.getXmlNodes(strTempAppXPath))
                {
                    CfgDvTemplateApplication clsApp = new CfgDvTemplateApplication();

                    // Children other than ApplicationPath and ButtonList are skipped. If
                    // ButtonList is missing, arrButtonList keeps the initial value of
                    // CfgDvTemplateApplication; if ButtonList is repeated, the last one wins.
                    foreach (XmlNode xnApp in xnTempApp.ChildNodes)
                    {
                        if (0 == string.Compare(xnApp.Name, strTagApplicationPath))
                        {
                            clsApp.strApplicationPath = xnApp.InnerText;
                        }
                        else if (0 == string.Compare(xnApp.Name, strTagButtonList))
                        {
                            // A new list is made per ButtonList, so applications never share
                            // button lists.
                            ArrayList clsArrButtonApp = new ArrayList();

                            // Every child of ButtonList is taken as a button without a name check.
                            // XmlNode.Attributes is null for non-element nodes such as comments,
                            // so such a child makes the attribute loop below throw
                            // NullReferenceException.
                            foreach (XmlNode xnButtonAssign in xnApp.ChildNodes)
                            {
                                CfgDvButtonAssign clsButtonAssign = new CfgDvButtonAssign();

                                foreach (XmlAttribute axButton in xnButtonAssign.Attributes)
                                {
                                    if (0 == string.Compare(axButton.Name, strxAttributeShift))
                                    {
                                        uint uiShift;
                                        if (!uint.TryParse(axButton.Value, out uiShift))
                                        {
                                            // Unparsable attribute text becomes int.MaxValue,
                                            // 2147483647, as in the single-list classes.
                                            uiShift = int.MaxValue;
                                        }
                                        clsButtonAssign.uiShift = uiShift;
                                    }
                                    else if (0 == string.Compare(axButton.Name, strxAttributeId))
                                    {
                                        uint uiId;
                                        if (!uint.TryParse(axButton.Value, out uiId))
                                        {
                                            uiId = int.MaxValue;
                                        }
                                        clsButtonAssign.uiId = uiId;
                                    }
                                    else if (0 == string.Compare(axButton.Name, strxAttributeCtrl))
                                    {
                                        uint uiCtrl;
                                        if (!uint.TryParse(axButton.Value, out uiCtrl))
                                        {
                                            uiCtrl = int.MaxValue;
                                        }
                                        clsButtonAssign.uiCtrl = uiCtrl;
                                    }
                                }

                                XmlNodeList xnChildNodes = xnButtonAssign.ChildNodes;
                                // An element's ChildNodes is never null, so every button child
                                // passes this test and is added once.
                                if (xnChildNodes != null)
                                {
                                    ArrayList arrChildNodes = new ArrayList();

                                    foreach (XmlNode xnNode in xnChildNodes)
                                    {
                                        if (0 == string.Compare(xnNode.Name, strTagFeatureName))
                                        {
                                            // If FeatureName or Command appears more than once,
                                            // the last value read is kept.
                                            clsButtonAssign.strFeatureName = xnNode.InnerText;
                                        }
                                        else if (0 == string.Compare(xnNode.Name, strTagCommand))
                                        {
                                            uint uiCommand;
                                            if (!uint.TryParse(xnNode.InnerText, out uiCommand))
                                            {
                                                uiCommand = int.MaxValue;
                                            }
                                            clsButtonAssign.uiCommand = uiCommand;
                                        }
                                    }
                                    clsArrButtonApp.Add(clsButtonAssign);
                                }
                            }
                            // The application receives its button list only when a ButtonList
                            // child was seen.
                            clsApp.arrButtonList = clsArrButtonApp;
                        }
                    }
                    // Applications are added in document order, one per TemplateApplication
                    // element.
                    this._arrTemplateApplicationList.Add(clsApp);
                }

                return this._arrTemplateApplicationList;
            }
            set
            {
                this._arrTemplateApplicationList = value;

                XmlElement xeTempApp, xeApplicationPath, xeButtonList, xeButton, xeFeatureName, xeCommand;
                XmlAttribute axShift;
                XmlAttribute axId;
                XmlAttribute axCtrl;

                XmlNode xnTempAppList = this.getXmlNode(strTempAppListXPath);
                // New nodes must come from the list node's owning document; a null result from
                // getXmlNode makes this line throw.
                XmlDocument xdTempAppList = xnTempAppList.OwnerDocument;
                this.removeChild(ref xnTempAppList);

                // Each item must be a CfgDvTemplateApplication whose arrButtonList is non-null and
                // holds only CfgDvButtonAssign items; otherwise the loops below throw.
                foreach (CfgDvTemplateApplication clsApp in this._arrTemplateApplicationList)
                {
                    xeTempApp = xdTempAppList.CreateElement(strTagTempApp);
                    xnTempAppList.AppendChild(xeTempApp);

                    xeApplicationPath = xdTempAppList.CreateElement(strTagApplicationPath);
                    xeApplicationPath.InnerText = clsApp.strApplicationPath;
                    xeTempApp.AppendChild(xeApplicationPath);

                    // ButtonList is written even for an application with no buttons, as an empty
                    // element. The getter later assigns an empty list for it rather than keeping
                    // the initial value.
                    xeButtonList = xdTempAppList.CreateElement(strTagButtonList);
                    xeTempApp.AppendChild(xeButtonList);

                    // Buttons keep list order. For example, one application with two buttons gives
                    // one TemplateApplication holding ApplicationPath, then a ButtonList with two
                    // Button elements.
                    foreach (CfgDvButtonAssign clsBtnType in clsApp.arrButtonList)
                    {
                        xeButton = xdTempAppList.CreateElement(strTagButton);
                        xeButtonList.AppendChild(xeButton);

                        // The attribute order is id, shift, ctrl, followed by the FeatureName and
                        // Command children, the same as in the single-list classes.
                        axId = xdTempAppList.CreateAttribute(strxAttributeId);
                        axId.InnerText = clsBtnType.uiId.ToString();
                        xeButton.SetAttributeNode(axId);

                        axShift = xdTempAppList.CreateAttribute(strxAttributeShift);
                        axShift.InnerText = clsBtnType.uiShift.ToString();
                        xeButton.SetAttributeNode(axShift);

                        axCtrl = xdTempAppList.CreateAttribute(strxAttributeCtrl);
                        axCtrl.InnerText = clsBtnType.uiCtrl.ToString();
                        xeButton.SetAttributeNode(axCtrl);

                        xeFeatureName = xdTempAppList.CreateElement(strTagFeatureName);
                        xeFeatureName.InnerText = clsBtnType.strFeatureName;
                        xeButton.AppendChild(xeFeatureName);

                        xeCommand = xdTempAppList.CreateElement(strTagCommand);
                        xeCommand.InnerText = clsBtnType.uiCommand.ToString();
                        xeButton.AppendChild(xeCommand);
                    }
                }

                // The whole rebuilt TemplateApplicationList node is passed to setXmlNode.
                this.setXmlNode(strTempAppListXPath, xnTempAppList);
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public CfgDvElmtDRTemplateApp(XmlDocument xmlDoc) : base(xmlDoc) { }
    }
}
