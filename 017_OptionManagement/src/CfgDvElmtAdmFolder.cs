/*
 * Maps the FolderDesign/FolderList part of the settings XML to and from an ArrayList of
 * CfgDvFolder objects, one per Folder element. The arrFolderList property is the public entry
 * point. Reading walks each Folder element's attributes and child elements into a new CfgDvFolder.
 * Writing rebuilds the Folder elements from the list and hands the list node back to the base
 * class. A boolean flag decides whether the VoiceRecognition child is read and written, which lets
 * a subclass include it while this class leaves it out.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// This class manages Dictate Folder setting administrator settings.
    /// </summary>
    public class CfgDvElmtAdmFolder : CfgDvElement
    {
        /// <value>
        /// The property of Tag of FolderList setting
        /// </value>
        private const string strFolderListXPath = "/Element/FolderDesign/FolderList";
        ///<value>The folder setting string.</value>
        private const string strFolderXParh = "/Element/FolderDesign/FolderList/Folder";
        ///<value>The folder tag.</value>
        private const string strTagFolder = "Folder";
        ///<value>The enabled tag.</value>
        private const string strTagEnabled = "Enabled";
        ///<value>The foldername setting tag.</value>
        private const string strTagFolderName = "FolderName";
        ///<value>The worktype setting tag.</value>
        private const string strTagWorkType = "WorkType";
        /// <summary>
        /// Folder child that is handled only when the voice-recognition flag is true; its number is
        /// kept in a nested Value element, while the transferValue attribute sits on the
        /// VoiceRecognition element itself.
        /// </summary>
        private const string TagVoiceRecognition = "VoiceRecognition";
        ///<value>The autolook setting tag.</value>
        private const string strTagAutolook = "AutoLock";
        ///<value>The encryption setting tag.</value>
        private const string strTagEncrypyion = "Encryption";
        ///<value>The password setting tag.</value>
        private const string strTagPassword = "Password";
        ///<value>The group setting attribute</value>
        private const string strAttributeGroup = "group";
        ///<value>The fixed setting attribute</value>
        private const string strAttributeFixed = "fixed";
        private const string TagValue = "Value";
        /// <summary>
        /// Attribute on the Folder element itself, next to group and fixed, holding the folder's
        /// transfer lock as a number.
        /// </summary>
        private const string strAttributeTransferLock = "transferLock";
        ///<value>The transfer value</value>
        private const string strAttributeTransferValue = "transferValue";

        ///<value>The folder list.</value>
        private ArrayList folderList = new ArrayList();        
        
        #region Property
        /// <value>
        /// The property of list of Folder setting. 
        /// </value>
        public virtual ArrayList arrFolderList
        {
            // Each read parses the XML again, so the result reflects the document's current state,
            // not the last list that was assigned.
            get
            {
                folderList = GetFolderPropertyTags(false);
                return folderList;
            }
            // The whole folder list is replaced from the value; with the flag false, no
            // VoiceRecognition element is written for any folder.
            set
            {
                folderList = value;
                SetFolderPropertyTags(false, folderList);
            }
        }
        #endregion Property
        /// <summary>
        /// Rebuilds all Folder elements under FolderList from the list, in list order, so list
        /// position becomes document order.
        /// </summary>
        protected void SetFolderPropertyTags(bool isVoiceRecognitionTagRequired, ArrayList folderList)
        {
            XmlNode xmlFolderListNode = this.getXmlNode(strFolderListXPath);
            // New elements must be created by the document that owns the list node, or AppendChild
            // would reject them.
            XmlDocument xmlDoc = xmlFolderListNode.OwnerDocument;

            // The existing node goes through removeChild before the loop appends the new Folder
            // elements.
            this.removeChild(ref xmlFolderListNode);

            // Every list item is cast to CfgDvFolder, so any other object type in the ArrayList
            // throws InvalidCastException; an empty list appends no Folder elements.
            foreach (CfgDvFolder clsElement in folderList)
            {
                XmlElement xmlFolderElement = xmlDoc.CreateElement(strTagFolder);

                xmlFolderListNode.AppendChild(xmlFolderElement);

                XmlAttribute xmlFolderGroupAttribute = xmlDoc.CreateAttribute(strAttributeGroup);
                xmlFolderGroupAttribute.InnerText = clsElement.strGroup;
                xmlFolderElement.SetAttributeNode(xmlFolderGroupAttribute);

                XmlAttribute xmlFolderFixedAttribute = xmlDoc.CreateAttribute(strAttributeFixed);
                xmlFolderFixedAttribute.InnerText = clsElement.strUser;
                xmlFolderElement.SetAttributeNode(xmlFolderFixedAttribute);

                // The variable is reused here, but this attribute is transferLock, filled from
                // uiTransferLock.
                xmlFolderFixedAttribute = xmlDoc.CreateAttribute(strAttributeTransferLock);
                xmlFolderFixedAttribute.InnerText = clsElement.uiTransferLock.ToString();
                xmlFolderElement.SetAttributeNode(xmlFolderFixedAttribute);

                // Child elements are appended in a fixed order: Enabled, FolderName, WorkType,
                // optional VoiceRecognition, AutoLock, Encryption, Password. Each one carries its
                // value as text and a transferValue attribute.
                XmlElement xmlEnabledElement = xmlDoc.CreateElement(strTagEnabled);
                xmlEnabledElement.InnerText = clsElement.uiEnable.ToString();
                xmlEnabledElement.SetAttribute(strAttributeTransferValue, clsElement.uiEnableTransferValue.ToString());
                xmlFolderElement.AppendChild(xmlEnabledElement);

                XmlElement xmlFolderNameElement = xmlDoc.CreateElement(strTagFolderName);
                xmlFolderNameElement.InnerText = clsElement.strFolderName;
                xmlFolderNameElement.SetAttribute(strAttributeTransferValue, clsElement.uiFolderNameTransferValue.ToString());
                xmlFolderElement.AppendChild(xmlFolderNameElement);

                XmlElement xmlWorkTypeElement = xmlDoc.CreateElement(strTagWorkType);
                xmlWorkTypeElement.InnerText = clsElement.strWorkTypeName;
                xmlWorkTypeElement.SetAttribute(strAttributeTransferValue, clsElement.uiWorkTypeNameTransferValue.ToString());
                xmlFolderElement.AppendChild(xmlWorkTypeElement);

                if (isVoiceRecognitionTagRequired)
                {
                    XmlElement VoiceRecognitionElement = xmlDoc.CreateElement(TagVoiceRecognition);
                    VoiceRecognitionElement.SetAttribute(strAttributeTransferValue, clsElement.VoiceRecognitionTransferValue.ToString());
                    xmlFolderElement.AppendChild(VoiceRecognitionElement);

                    XmlElement VoiceRecognitionValueElement = xmlDoc.CreateElement(TagValue);
                    VoiceRecognitionValueElement.InnerText = clsElement.VoiceRecognition.ToString();
                    VoiceRecognitionElement.AppendChild(VoiceRecognitionValueElement);
                }

                XmlElement xmlAutoLockElement = xmlDoc.CreateElement(strTagAutolook);
                xmlAutoLockElement.InnerText = clsElement.uiAutoLock.ToString();
                xmlAutoLockElement.SetAttribute(strAttributeTransferValue, clsElement.uiAutoLockTransferValue.ToString());
                xmlFolderElement.AppendChild(xmlAutoLockElement);

                XmlElement xmlEncryptionElement = xmlDoc.CreateElement(strTagEncrypyion);
                xmlEncryptionElement.InnerText = clsElement.uiEncryption.ToString();
                xmlEncryptionElement.SetAttribute(strAttributeTransferValue, clsElement.uiEncryptionTransferValue.ToString());
                xmlFolderElement.AppendChild(xmlEncryptionElement);

                XmlElement xmlPasswordElement = xmlDoc.CreateElement(strTagPassword);
                xmlPasswordElement.InnerText = clsElement.strPassword;
                xmlPasswordElement.SetAttribute(strAttributeTransferValue, clsElement.uiPasswordTransferValue.ToString());
                xmlFolderElement.AppendChild(xmlPasswordElement);
            }

            // The rebuilt node is written back at the same path it was read from.
            this.setXmlNode(strFolderListXPath, xmlFolderListNode);
        }
        /// <summary>
        /// Builds one CfgDvFolder per Folder element in document order; with no Folder elements,
        /// the returned list is empty.
        /// </summary>
        protected ArrayList GetFolderPropertyTags(bool isVoiceRecognitionTagRequired)
        {
            ArrayList regArrayFolder = new ArrayList();

            regArrayFolder.Clear();

            foreach (XmlNode xmlFolderNode in this.getXmlNodes(strFolderXParh))
            {
                CfgDvFolder clsElement = new CfgDvFolder();

                // Getting Attributes

                foreach (XmlAttribute attribute in xmlFolderNode.Attributes)
                {
                    // Names are matched exactly and case-sensitively; unknown attributes are
                    // ignored, and any attribute that is missing leaves that field as CfgDvFolder
                    // initialises it.
                    if (string.Compare(attribute.Name, strAttributeGroup) == 0)
                    {
                        clsElement.strGroup = attribute.Value;
                    }
                    else if (string.Compare(attribute.Name, strAttributeFixed) == 0)
                    {
                        clsElement.strUser = attribute.Value;
                    }
                    else if (string.Compare(attribute.Name, strAttributeTransferLock) == 0)
                    {
                        uint value = 0;
                        // A value that is not a valid unsigned integer, such as "-1", "abc" or
                        // empty text, is stored as 2147483647 rather than throwing.
                        if (!uint.TryParse(attribute.Value, out value))
                        {
                            value = 2147483647u;
                        }
                        clsElement.uiTransferLock = value;
                    }
                }

                // Child elements are matched by name in any order; a repeated element overwrites
                // the earlier value, and unknown elements are skipped.
                foreach (XmlNode xmlChildNode in xmlFolderNode.ChildNodes)
                {
                    if (string.Compare(xmlChildNode.Name, strTagEnabled) == 0)
                    {
                        uint value = 0;
                        if (!uint.TryParse(xmlChildNode.InnerText, out value))
                        {
                            value = 2147483647u;
                        }
                        clsElement.uiEnable = value;
                        clsElement.uiEnableTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                    else if (string.Compare(xmlChildNode.Name, strTagFolderName) == 0)
                    {
                        clsElement.strFolderName = xmlChildNode.InnerText;
                        clsElement.uiFolderNameTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                    else if (string.Compare(xmlChildNode.Name, strTagWorkType) == 0)
                    {
                        clsElement.strWorkTypeName = xmlChildNode.InnerText;
                        clsElement.uiWorkTypeNameTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                    else if (isVoiceRecognitionTagRequired && string.Compare(xmlChildNode.Name, TagVoiceRecognition) == 0)
                    {
                        // Only the first Value child is parsed; if there is none, VoiceRecognition
                        // keeps its initial value while the transfer value is still read.
                        foreach (XmlNode VoiceRecognitionXmlChildNode in xmlChildNode.ChildNodes)
                        {
                            if (string.Compare(VoiceRecognitionXmlChildNode.Name, TagValue) == 0)
                            {
                                uint value = 0;
                                if (!uint.TryParse(VoiceRecognitionXmlChildNode.InnerText, out value))
                                {
                                    value = 2147483647u;
                                }
                                clsElement.VoiceRecognition = value;
                                break;
                            }
                        }
                        clsElement.VoiceRecognitionTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                    else if (string.Compare(xmlChildNode.Name, strTagAutolook) == 0)
                    {
                        uint value = 0;
                        if (!uint.TryParse(xmlChildNode.InnerText, out value))
                        {
                            value = 2147483647u;
                        }
                        clsElement.uiAutoLock = value;
                        clsElement.uiAutoLockTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                    else if (string.Compare(xmlChildNode.Name, strTagEncrypyion) == 0)
                    {
                        uint value = 0;
                        if (!uint.TryParse(xmlChildNode.InnerText, out value))
                        {
                            value = 2147483647u;
                        }
                        clsElement.uiEncryption = value;
                        clsElement.uiEncryptionTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                    else if (string.Compare(xmlChildNode.Name, strTagPassword) == 0)
                    {
                        clsElement.strPassword = xmlChildNode.InnerText;
                        clsElement.uiPasswordTransferValue = GetAttributeTransferValue(xmlChildNode);
                    }
                }
                // The folder is added even if it had no recognised children at all.
                regArrayFolder.Add(clsElement);
            }

            return regArrayFolder;
        }

        /// <summary>
        /// Returns the node's transferValue attribute as a uint. The result is 2147483647 if the
        /// attribute is absent or does not parse, for example transferValue="3" gives 3 and
        /// transferValue="x" gives 2147483647.
        /// </summary>
        private uint GetAttributeTransferValue( XmlNode xmlNode)
        {
            uint retValue = 2147483647u;
            foreach (XmlAttribute attribute in xmlNode.Attributes)
            {
                if (string.Compare(attribute.Name, strAttributeTransferValue) == 0)
                {
                    if (!uint.TryParse(attribute.Value, out retValue))
                    {
                        retValue = 2147483647u;
                    }
                    // Only the first attribute named transferValue is used.
                    break;
                }
            }
            return retValue;
        }
        //=============================+
        //    Constructor.             |
        //=============================+
        public CfgDvElmtAdmFolder(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
