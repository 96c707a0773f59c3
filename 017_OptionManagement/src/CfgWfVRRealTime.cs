/*
 * Maps the real-time settings of a configuration XML document onto properties: the file name
 * format list and separator, the destination folder, the job data prompt, and the editor's border
 * colors while awake and asleep. Most properties read or write one element or group/fixed
 * attribute through the base class helpers. The file name formats work differently: the getter
 * turns each Format element's attributes into a CfgWfRenameFormat, and the setter rebuilds the
 * FormatList element from a list of them and writes it back. Nothing is cached, so each get
 * reflects the XML at that moment.
 */
using System;
using System.Xml;
using System.Collections;


namespace OptionManagement
{
    public class CfgWfVRRealTime : CfgElementBase
    {
        private const string strFileNameGroupXPath = "/Real-time/FileName/@group";
        private const string strFileNameUserXPath = "/Real-time/FileName/@fixed";
        /// <summary>
        /// Format elements under FormatList, one per entry; the list element itself is
        /// strFileNameXPath below.
        /// </summary>
        private const string strFileNameFormatXPath = "/Real-time/FileName/FormatList/Format";
        private const string strFileNameXPath = "/Real-time/FileName/FormatList";

        /// <summary>
        /// The separator is a number stored as text and read with getUintValue.
        /// </summary>
        private const string strFileNameFormatSeparatorXPath = "/Real-time/FileName/Separator";

        /// <summary>
        /// The destination folder, prompt option and editor blocks each carry their own group and
        /// fixed attribute pair.
        /// </summary>
        private const string strDestinationFolderGroupXPath = "/Real-time/DestinationFolder/@group";
        private const string strDestinationFolderUserXPath = "/Real-time/DestinationFolder/@fixed";
        private const string strDestinationFolderFolderXPath = "/Real-time/DestinationFolder/Folder";

        private const string strPromptOptionGroupXPath = "/Real-time/PromptOption/@group";
        private const string strPromptOptionUserXPath = "/Real-time/PromptOption/@fixed";
        private const string strPromptJobDataXPath = "/Real-time/PromptOption/JobData";

        private const string strVREditorGroupXPath = "/Real-time/VREditor/@group";
        private const string strVREditorUserXPath = "/Real-time/VREditor/@fixed";
        private const string strEnableBorderXPath = "/Real-time/VREditor/EnableBorder";
        private const string strBorderBasicXPath = "/Real-time/VREditor/BorderColor/Basic";
        private const string strBorderCustomXPath = "/Real-time/VREditor/BorderColor/Custom";
        private const string strBorderColorSleepBasicXPath = "/Real-time/VREditor/BorderColorSleep/Basic";
        private const string strBorderColorSleepCustomXPath = "/Real-time/VREditor/BorderColorSleep/Custom";

        public CfgWfVRRealTime(XmlDocument xmlDoc) : base(xmlDoc) { }

        /// <summary>
        /// Element and attribute names that the format list getter matches and its setter writes.
        /// The getter compares them case-sensitively.
        /// </summary>
        private const string strTagFileNameFormat = "Format";
        private const string strxAttributeEnable = "enable";
        private const string strxAttributeType = "type";
        private const string strxAttributeOrder = "order";

        /// <summary>
        /// Shared by both accessors of arrFileNameFomrat. After a set it holds the caller's list,
        /// which the next get clears and refills.
        /// </summary>
        private ArrayList _arrFileName = new ArrayList();

        public string strFileNameGroup
        {
            get
            {
                return getValue(strFileNameGroupXPath);
            }
            set
            {
                setValue(strFileNameGroupXPath, value);
            }
        }

        public string strFileNameUser
        {
            get
            {
                return getValue(strFileNameUserXPath);
            }
            set
            {
                setValue(strFileNameUserXPath, value);
            }
        }

        /// <summary>
        /// Returns the shared list object, so a caller holding the result of an earlier get sees it
        /// change on the next get.
        /// </summary>
        public ArrayList arrFileNameFomrat
        {
            get
            {
                _arrFileName.Clear();
                foreach (XmlNode node in getXmlNodes(strFileNameFormatXPath))
                {
                    CfgWfRenameFormat renameFormat = new CfgWfRenameFormat();
                    // Attributes are taken in document order, so a later attribute mapped to the
                    // same field overwrites an earlier value.
                    foreach (XmlAttribute xmla in node.Attributes)
                    {
                        // enable goes to uiEnable, type goes to uiType, and every other attribute
                        // name, order included, goes to uiOrder. A field whose attribute is
                        // missing keeps the value new CfgWfRenameFormat() gives it.
                        if (string.Compare(xmla.Name, strxAttributeEnable) == 0)
                        {
                            uint uiAttribValue;
                            // Empty, negative, non-numeric or too-large text fails uint.TryParse
                            // and becomes 2147483647. For example, enable="-1" yields uiEnable
                            // 2147483647.
                            if (!uint.TryParse(xmla.Value, out uiAttribValue))
                            {
                                uiAttribValue = 2147483647u;
                            }

                            renameFormat.uiEnable = uiAttribValue;
                        }
                        else if (string.Compare(xmla.Name, strxAttributeType) == 0)
                        {
                            uint uiAttribValue;
                            if (!uint.TryParse(xmla.Value, out uiAttribValue))
                            {
                                uiAttribValue = 2147483647u;
                            }

                            renameFormat.uiType = uiAttribValue;
                        }
                        else
                        {
                            uint uiAttribValue;
                            if (!uint.TryParse(xmla.Value, out uiAttribValue))
                            {
                                uiAttribValue = 2147483647u;
                            }

                            renameFormat.uiOrder = uiAttribValue;
                        }
                    }

                    // Every Format element yields one entry, even if it has no attributes.
                    _arrFileName.Add(renameFormat);
                }

                return _arrFileName;
            }
            set
            {
                // The caller's list itself is kept, not a copy.
                _arrFileName = value;

                XmlElement keyNode;
                XmlAttribute xAttributeEnable;
                XmlAttribute xAttributeType;
                XmlAttribute xAttributeOrder;

                // The existing FormatList element is fetched first, so new Format elements are
                // created in its own document.
                XmlNode fileNameFormatGroup = getXmlNode(strFileNameXPath);
                XmlDocument doc = fileNameFormatGroup.OwnerDocument;

                // Called before any new Format element is appended to fileNameFormatGroup.
                removeChild(ref fileNameFormatGroup);

                foreach (CfgWfRenameFormat renameFormat in _arrFileName)
                {
                    // The element is appended first and its attributes are set after. Each gets
                    // enable, type and order as decimal text, so uiOrder 2 becomes order="2".
                    keyNode = doc.CreateElement(strTagFileNameFormat);
                    fileNameFormatGroup.AppendChild(keyNode);
                    // Attribute Enable
                    xAttributeEnable = doc.CreateAttribute(strxAttributeEnable);
                    xAttributeEnable.InnerText = renameFormat.uiEnable.ToString();
                    keyNode.SetAttributeNode(xAttributeEnable);
                    // Attribute Type
                    xAttributeType = doc.CreateAttribute(strxAttributeType);
                    xAttributeType.InnerText = renameFormat.uiType.ToString();
                    keyNode.SetAttributeNode(xAttributeType);
                    // Attribute Order
                    xAttributeOrder = doc.CreateAttribute(strxAttributeOrder);
                    xAttributeOrder.InnerText = renameFormat.uiOrder.ToString();
                    keyNode.SetAttributeNode(xAttributeOrder);
                }

                // The rebuilt element is handed back for its path once all formats are appended.
                setXmlNode(strFileNameXPath, fileNameFormatGroup);
            }
        }

        public uint uiFileNameFormatSeparator
        {
            get
            {
                return getUintValue(strFileNameFormatSeparatorXPath);
            }
            set
            {
                setValue(strFileNameFormatSeparatorXPath, value.ToString());
            }
        }

        public string strDestinationFolderGroup
        {
            get
            {
                return getValue(strDestinationFolderGroupXPath);
            }
            set
            {
                setValue(strDestinationFolderGroupXPath, value);
            }
        }

        /// <summary>
        /// Reads the fixed attribute of DestinationFolder.
        /// </summary>
        public string strDestinationFolderUser
        {
            get
            {
                return getValue(strDestinationFolderUserXPath);
            }
            set
            {
                setValue(strDestinationFolderUserXPath, value);
            }
        }

        public string strDestinationFolder
        {
            get
            {
                return getValue(strDestinationFolderFolderXPath);
            }
            set
            {
                setValue(strDestinationFolderFolderXPath, value);
            }
        }

        public string strPromptOptionGroup
        {
            get
            {
                return getValue(strPromptOptionGroupXPath);
            }
            set
            {
                setValue(strPromptOptionGroupXPath, value);
            }
        }

        public string strPromptOptionUser
        {
            get
            {
                return getValue(strPromptOptionUserXPath);
            }
            set
            {
                setValue(strPromptOptionUserXPath, value);
            }
        }

        public uint uiPromptJobData
        {
            get
            {
                return getUintValue(strPromptJobDataXPath);
            }
            set
            {
                setValue(strPromptJobDataXPath, value.ToString());
            }
        }

        public string strVREditorGroup
        {
            get
            {
                return getValue(strVREditorGroupXPath);
            }
            set
            {
                setValue(strVREditorGroupXPath, value);
            }
        }

        public string strVREditorUser
        {
            get
            {
                return getValue(strVREditorUserXPath);
            }
            set
            {
                setValue(strVREditorUserXPath, value);
            }
        }

        /// <summary>
        /// The border enable flag and the four color values are plain uints written as decimal
        /// text. The getter returns whatever getUintValue makes of the stored text.
        /// </summary>
        public uint uiEnableBorderColor
        {
            get
            {
                return getUintValue(strEnableBorderXPath);
            }
            set
            {
                setValue(strEnableBorderXPath, value.ToString());
            }
        }

        /// <summary>
        /// Basic and Custom are separate elements under BorderColor, and setting one leaves the
        /// other as it is.
        /// </summary>
        public uint uiBasicBorderColor
        {
            get
            {
                return getUintValue(strBorderBasicXPath);
            }
            set
            {
                setValue(strBorderBasicXPath, value.ToString());
            }
        }
        public uint uiBorderColorCustom
        {
            get
            {
                return getUintValue(strBorderCustomXPath);
            }
            set
            {
                setValue(strBorderCustomXPath, value.ToString());
            }
        }
        /// <summary>
        /// The sleep colors live under BorderColorSleep, apart from the awake colors, with the same
        /// Basic and Custom split.
        /// </summary>
        public uint uiBorderColorSleepBasic
        {
            get
            {
                return getUintValue(strBorderColorSleepBasicXPath);
            }
            set
            {
                setValue(strBorderColorSleepBasicXPath, value.ToString());
            }
        }
        public uint uiBorderSleepColorCustom
        {
            get
            {
                return getUintValue(strBorderColorSleepCustomXPath);
            }
            set
            {
                setValue(strBorderColorSleepCustomXPath, value.ToString());
            }
        }
    }
}
