/*
 * Stores the DR customize screen settings in the XmlDocument passed to the constructor. These are
 * a list of button-to-function pairs, a user ID, beep sound, click suppression, track ball mode
 * and sensitivity, and a click-lock flag with its sensitivity. The button list is rebuilt from the
 * Button elements on every read and written back by rebuilding the ButtonList element on every
 * assignment. One ArrayList field serves both as the value returned by get and as the list stored
 * by set. The other settings go straight through the getValue, getUintValue and setValue helpers
 * of CfgDvElement. Writing ClickLockEnabled first creates the ClickLock element with default
 * children when that element is absent.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// DRカスタマイズ画面の保存オブジェクトクラスです。
    /// </summary>
    public class CfgDvElmtDRCustomize : CfgDvElement
    {
        private const string strButtonListXPath = @"/Element/ButtonList";
        private const string strUserIdXPath = @"/Element/UserID";
        private const string strBeepSoundXPath = @"/Element/BeepSound";
        private const string strButtonClickSuppressionXPath = @"/Element/ButtonClickSuppression";
        private const string strButtonXPath = @"/Element/ButtonList/Button";
        private const string strTrackBallXPath = @"/Element/TrackBall";
        private const string strTrackBallSensitivityXPath = @"/Element/TrackBallSensitivity";
        private const string ClickLockEnabledXPath = @"/Element/ClickLock/Enabled";
        private const string ClickLockSensitivityXPath = @"/Element/ClickLock/Sensitivity";
        private const string strTagButton = "Button";
        private const string strxAttributeFunction = "function";
        private const string strxAttributeId = "id";
        private const string strTagButtonList = "ButtonList";
        private const string strTagUserId = "UserId";
        private const string strTagBeepSound = "BeepSound";
        private const string strTagButtonClickSuppression = "ButtonClickSuppression";

        /// <summary>
        /// Shared by get and set: each get clears and refills this same instance, and each set
        /// replaces it with the caller's list, so any list obtained from or passed to this property
        /// is emptied and refilled by the next get.
        /// </summary>
        private ArrayList _arrButtonList = new ArrayList();
        /// <summary>
        /// 選択中の機能を返す／登録するプロパティです。
        /// </summary>
        /// <value>CfgDvButtonクラスの配列</value>
        public ArrayList arrButtonList
        {
            get
            {
                // The list is cleared rather than replaced, so a reference returned by an earlier
                // get now shows only the current document contents.
                this._arrButtonList.Clear();
                foreach (XmlNode xnButton in this.getXmlNodes(strButtonXPath))
                {
                    CfgDvButton clsButton = new CfgDvButton();

                    // Only the function and id attributes are read, and string.Compare is
                    // case-sensitive, so an attribute named Id is skipped. A missing attribute
                    // leaves that CfgDvButton field at its initial value.
                    foreach (XmlAttribute axButton in xnButton.Attributes)
                    {
                        if (0 == string.Compare(axButton.Name, strxAttributeFunction))
                        {
                            uint uiFunction;
                            // Text that is not a valid uint, such as "-1" or "x", is stored as
                            // int.MaxValue, which is 2147483647.
                            if (!uint.TryParse(axButton.Value, out uiFunction))
                            {
                                uiFunction = int.MaxValue;
                            }
                            clsButton.uiFunction = uiFunction;
                        }
                        else if (0 == string.Compare(axButton.Name, strxAttributeId))
                        {
                            uint uiButton;
                            if (!uint.TryParse(axButton.Value, out uiButton))
                            {
                                uiButton = int.MaxValue;
                            }
                            clsButton.uiButton = uiButton;
                        }
                    }
                    // One CfgDvButton is added per Button element, in document order.
                    this._arrButtonList.Add(clsButton);

                }

                return this._arrButtonList;
            }
            set
            {
                // The caller's list becomes the backing field, so the next get clears and refills
                // that list object.
                this._arrButtonList = value;

                XmlElement xeButton;
                XmlAttribute axButton;
                XmlAttribute axId;

                XmlNode xnButtonList = this.getXmlNode(strButtonListXPath);
                // New elements are created by the document that owns the ButtonList node so that
                // they can be appended to it. If getXmlNode returns null, this line throws
                // NullReferenceException.
                XmlDocument xdButtonList = xnButtonList.OwnerDocument;
                this.removeChild(ref xnButtonList);

                // Every entry must be a CfgDvButton; any other type in the ArrayList makes the
                // foreach cast throw InvalidCastException.
                foreach (CfgDvButton clsButtonApp in this._arrButtonList)
                {
                    xeButton = xdButtonList.CreateElement(strTagButton);
                    xnButtonList.AppendChild(xeButton);

                    // The id attribute is written first, then function. For example, uiButton 3
                    // and uiFunction 12 produce <Button id="3" function="12" />.
                    axId = xdButtonList.CreateAttribute(strxAttributeId);
                    axId.InnerText = clsButtonApp.uiButton.ToString();
                    xeButton.SetAttributeNode(axId);

                    axButton = xdButtonList.CreateAttribute(strxAttributeFunction);
                    axButton.InnerText = clsButtonApp.uiFunction.ToString();
                    xeButton.SetAttributeNode(axButton);
                }

                // The rebuilt node is handed to setXmlNode for the ButtonList path.
                this.setXmlNode(strButtonListXPath, xnButtonList);
            }
        }

        /// <summary>
        /// 選択中のUserIDを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strUserId
        {
            get
            {
                return this.getValue(strUserIdXPath);
            }
            set
            {
                this.setValue(strUserIdXPath, value);
            }
        }

        /// <summary>
        /// 選択中のビープ音を返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        public uint uiBeepSound
        {
            get
            {
                // The beep sound is kept as a uint and written back as its decimal text.
                return this.getUintValue(strBeepSoundXPath);
            }
            set
            {
                this.setValue(strBeepSoundXPath, value.ToString());
            }
        }

        /// <summary>
        /// 選択中のボタンクリック抑止を返す／登録するプロパティです。
        /// </summary>
        /// <value>uint</value>
        public uint uiButtonClickSuppression
        {
            get
            {
                return this.getUintValue(strButtonClickSuppressionXPath);
            }
            set
            {
                this.setValue(strButtonClickSuppressionXPath, value.ToString());
            }
        }

        public uint uiTrackBall
        {
            get
            {
                return this.getUintValue(strTrackBallXPath);
            }
            set
            {
                this.setValue(strTrackBallXPath, value.ToString());
            }
        }

        public uint uiTrackBallSensitivity
        {
            get
            {
                return this.getUintValue(strTrackBallSensitivityXPath);
            }
            set
            {
                this.setValue(strTrackBallSensitivityXPath, value.ToString());
            }
        }

        public uint ClickLockEnabled
        {
            get { return this.getUintValue(ClickLockEnabledXPath); }

            set
            {
                // The creation branch runs only when getXmlNode finds no Enabled node.
                if (this.getXmlNode(ClickLockEnabledXPath) == null)
                {
                    XmlNode
                        xmlParent = XML.SelectSingleNode("Element");
                    // ClickLock is built only when it is wholly absent. If ClickLock exists
                    // without an Enabled child, nothing is added here.
                    if (XML.SelectSingleNode("/Element/ClickLock") == null)
                    {
                        XmlElement xmlClickLock = XML.CreateElement("ClickLock");
                        xmlParent.AppendChild(xmlClickLock);
                        XmlNode
                            xmlParentCLock = XML.SelectSingleNode("/Element/ClickLock");
                        XmlElement xmlNodeEnable = XML.CreateElement("Enabled");
                        // The new Enabled starts at "0" and Sensitivity at "0.5", so both
                        // click-lock values have a node after the first write. The setValue call
                        // below then writes the requested Enabled value.
                        xmlNodeEnable.InnerText = "0";
                        xmlParentCLock.AppendChild(xmlNodeEnable);
                        XmlElement xmlNodeSensitivity = XML.CreateElement("Sensitivity");
                        xmlNodeSensitivity.InnerText = "0.5";
                        xmlParentCLock.AppendChild(xmlNodeSensitivity);
                    }
                }
                this.setValue(ClickLockEnabledXPath, value.ToString());
            }
        }

        public decimal ClickLockSensitivity
        {
            // A decimal reader is used because the stored sensitivity, such as the default 0.5,
            // has a fraction.
            get { return this.GetDecimalValue(ClickLockSensitivityXPath); }

            // The decimal is handed to setValue as is, not through ToString as in the uint
            // setters.
            set { this.setValue(ClickLockSensitivityXPath, value); }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public CfgDvElmtDRCustomize(XmlDocument xmlDoc) : base(xmlDoc) { }
    }
}
