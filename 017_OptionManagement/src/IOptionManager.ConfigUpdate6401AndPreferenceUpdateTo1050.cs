using OptionXML;
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Xml;
namespace OptionManagement
{
    public partial class IOptionManager
    {
        private Return UpdateConfigFile_6_4_0_1forAdaptationRoutingRuleList(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // The presence check makes the step idempotent: a profile that already carries the
                // rule list is left as it is and the step reports success.
                if (odProfile.getXmlNode(WfVRAdaptationRoutingRuleListXPath) != null)
                {
                    iDssLog_.Info(System.Reflection.MethodBase.GetCurrentMethod(), "destinationNode != null. path=[{0}]",
                        WfVRAdaptationRoutingRuleListXPath);
                    return Return.retSuccess;
                }

                // The parent path is a format string whose placeholder is filled with strTm, so
                // the list is only added under that one branch.
                string strDestinationPath = string.Format(WfVoiceRecognitionXPath, strTm);
                XmlNode xmlNodeDestination = odProfile.getXmlNode(strDestinationPath);
                if (xmlNodeDestination == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "destinationParentNode is null. path={0}", strDestinationPath);
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "destinationParentNode is null. path={0}", strDestinationPath);
                    return Return.retError;
                }

                XmlNode xmlNodeDefaultAdaptationRoutingRuleList = odDefault.getXmlNode(WfVRAdaptationRoutingRuleListXPath);
                if (xmlNodeDefaultAdaptationRoutingRuleList == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "nodeDefaultAdaptationRoutingRuleList == null");
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "nodeDefaultAdaptationRoutingRuleList == null");
                    return Return.retError;
                }
                // ImportNode with deep set to true copies the default list and all its descendants
                // into odProfile's document, so the copy can be appended there; the default
                // document itself is not changed.
                XmlNode xmlNodeImported = odProfile.XML.ImportNode(xmlNodeDefaultAdaptationRoutingRuleList, true);
                if (xmlNodeImported == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "importedNode == null");
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "importedNode == null");
                    return Return.retError;
                }

                // A null result means no rules are carried over, and the imported list keeps only
                // the entries it had in the default document.
                XmlNodeList xmlNodeListAdaptationRuleAtR6 = GetAdaptationRuleAtR6(odProfile);
                if (xmlNodeListAdaptationRuleAtR6 != null)
                {
                    foreach (XmlNode xmlNodeRule in xmlNodeListAdaptationRuleAtR6)
                    {
                        // Rules are appended to the imported copy before that copy is attached, so
                        // the list reaches the profile with its default entries first and the
                        // carried rules after them.
                        if (xmlNodeImported.AppendChild(xmlNodeRule) == null)
                        {
                            iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "appendedRuleNode is null. path={0}", "/Rule");
                            Assert(System.Reflection.MethodBase.GetCurrentMethod(), "appendedRuleNode is null. path={0}", "/Rule");
                            return Return.retError;
                        }
                    }
                }

                if (xmlNodeDestination.AppendChild(xmlNodeImported) == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(),"appendNode is null. path={0}", 
                        WfVRAdaptationRoutingRuleListXPath);
                    Assert(System.Reflection.MethodBase.GetCurrentMethod(), "appendedNode is null. path={0}",
                        WfVRAdaptationRoutingRuleListXPath);
                    return Return.retError;
                }

                // The general rule list is removed only after the new list is in place. If it is
                // absent there is nothing to delete and the step still succeeds.
                XmlNode xmlNodeRemove = odProfile.getXmlNode(WfVRGeneralRuleListXPath);
                if (xmlNodeRemove != null)
                {
                    // Removal goes through the node's own parent, so the exact location of the
                    // general list in the tree does not matter.
                    if (xmlNodeRemove.ParentNode.RemoveChild(xmlNodeRemove) == null)
                    {
                        iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "removedNode is null. path={0}",
                            WfVRGeneralRuleListXPath);
                        Assert(System.Reflection.MethodBase.GetCurrentMethod(), "removedNode is null. path={0}",
                            WfVRGeneralRuleListXPath);
                        return Return.retError;
                    }
                }
            }
            catch (Exception ex)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }
            return Return.retSuccess;
        }
        /// <summary>
        /// Removes the child named Update from the node at strAuthorInformationXPath in the first
        /// pass and from the node at strTranscriptionInformationXPath in the second. A missing
        /// parent, a missing Update child or an exception only skips that pass, so this step
        /// returns retSuccess in every case.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forUpdate(ref OdProfileData odProfile)
        {
            for (int iCount = 0; iCount < 2; iCount++)
            {

                string strPath = iCount == 0 ? strAuthorInformationXPath : strTranscriptionInformationXPath;
                try
                {

                    XmlNode xmlNodeDestination = odProfile.getXmlNode(strPath);
                    if (xmlNodeDestination == null)
                    {
                        continue;
                    }
                    // SelectSingleNode with a bare name looks only at direct children, so only the
                    // first Update child directly under the node is removed.
                    XmlNode xmlNode = xmlNodeDestination.SelectSingleNode("Update");
                    if (xmlNode != null)
                    {
                        xmlNodeDestination.RemoveChild(xmlNode);
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Keeps ConfirmationType when its text is exactly "1" or "2", and otherwise replaces the
        /// whole element with a deep copy of the default one. A profile without the element or
        /// without its UpdateConfirmation parent gives retError.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forSoftwareUpdate(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                string strXPath = "/Profile/IdInformation/Management/SoftwareUpdate/UpdateConfirmation/ConfirmationType";
                XmlNode xmlNodeCxnode = odProfile.getXmlNode(strXPath);
                if (xmlNodeCxnode == null)
                {
                    return Return.retError;
                }
                // Example: text "2" returns success untouched, while text "0" or " 1" with a
                // leading space fails both comparisons and is replaced.
                if(xmlNodeCxnode.InnerText == "1" || xmlNodeCxnode.InnerText == "2")
                {
                    return Return.retSuccess;
                }

                XmlNode xmlNodeParent = odProfile.getXmlNode("/Profile/IdInformation/Management/SoftwareUpdate/UpdateConfirmation");
                if (xmlNodeParent == null)
                {
                    return Return.retError;
                }

                // ImportNode throws when the default document has no node at strXPath. The catch
                // below turns that into retError before anything in the profile has changed.
                XmlNode xmlNodeImported = odProfile.XML.ImportNode(odDefault.getXmlNode(strXPath), true);
                if (xmlNodeImported == null)
                {
                    return Return.retError;
                }
                // ReplaceChild puts the copy at the old element's position, so the order of
                // siblings under UpdateConfirmation stays the same.
                xmlNodeParent.ReplaceChild(xmlNodeImported, xmlNodeCxnode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Reorders built-in folders, for strDm and then strTm, so that they follow the order of
        /// the default document's folder list. The moved folders are placed one after another,
        /// right after an anchor node found at strFdFolderListDelXPath. Folders whose type is 1000
        /// or more are left where they are.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forFolderOrder(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both branches are processed in this order, and an error that returns in the strDm
            // pass leaves strTm untouched.
            string[] deviceType = { strDm, strTm };

            try
            {
                foreach (string prof in deviceType)
                {
                    // This is the parent of the profile's folders. Each moved folder is removed
                    // from this node and re-inserted into it, so every folder moved must be its
                    // direct child.
                    string strPath = string.Format(strFdFolderAppendXPath, prof);
                    XmlNode xmlNodeDestination = odProfile.getXmlNode(strPath);
                    if (xmlNodeDestination == null)
                    {

                        iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "folderListNode is null. path=[{0}]", strPath);
                        Assert(System.Reflection.MethodBase.GetCurrentMethod(), "folderListNode is null. path=[{0}]", strPath);
                        return Return.retError;
                    }
                    string strPathFolder = string.Format(strFdFolderListXPath, prof);
                    // The default document supplies the target order: folders are handled in the
                    // order this list returns them.
                    XmlNodeList xmlNodeList = odDefault.getXmlNodes(strPathFolder);
                    if (xmlNodeList == null)
                    {
                        iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "folderNodeList is null. path=[{0}]", strPathFolder);
                        Assert(System.Reflection.MethodBase.GetCurrentMethod(), "folderNodeList is null. path=[{0}]", strPathFolder);
                        return Return.retError;
                    }
                    string strPathListDelete = string.Format(strFdFolderListDelXPath, prof);
                    XmlNode insertPosNode;

                    // insertPosNode is the anchor after which the next folder is placed. A missing
                    // anchor skips this branch with continue, unlike the two checks above, which
                    // stop the whole step with retError.
                    insertPosNode = odProfile.getXmlNode(strPathListDelete);
                    if (insertPosNode == null)
                    {
                        iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Remove Node is null. path=[{0}]", strPathListDelete);
                        Assert(System.Reflection.MethodBase.GetCurrentMethod(), "Remove Node is null. path=[{0}]", strPathListDelete);
                        continue;
                    }

                    foreach (XmlNode xmlNodeSrc in xmlNodeList)
                    {
                        // A default folder without a type attribute makes this line throw, and the
                        // catch returns retError.
                        string typeValue = xmlNodeSrc.Attributes["type"].Value;
                        int typeInt;
                        // Types that parse to 1000 or more are skipped and keep their place. A
                        // type that is not a number fails TryParse and is treated as a built-in
                        // folder. Example: "1002" is skipped, while "3" and "abc" go on to be
                        // moved.
                        if (int.TryParse(typeValue, out typeInt) && typeInt >= 1000)
                        {
                            iDssLog_.Info(System.Reflection.MethodBase.GetCurrentMethod(), "folderType is Custom/Sub Folder. typeValue=[{0}]", typeInt.ToString());
                            continue;
                        }

                        // strPathListDelete is reused here for the folder's own path, built from
                        // prof and the default folder's type. The anchor path is no longer needed
                        // once insertPosNode has been set.
                        strPathListDelete = string.Format(strFdFolderXPath, prof, typeValue);
                        XmlNode removeNode = odProfile.getXmlNode(strPathListDelete);
                        // A built-in folder that the profile lacks is logged and skipped, and the
                        // anchor stays where it is.
                        if (removeNode == null)
                        {
                            iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "targetNode is null. path=[{0}]", strPathListDelete);
                            Assert(System.Reflection.MethodBase.GetCurrentMethod(), "targetNode is null. path=[{0}]", strPathListDelete);
                            continue;
                        }

                        // RemoveChild throws when removeNode is not a direct child of
                        // xmlNodeDestination, which ends in the catch and retError.
                        if (xmlNodeDestination.RemoveChild(removeNode) == null)
                        {
                            iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "RemovedNode is null. path=[{0}]", strPathListDelete);
                            Assert(System.Reflection.MethodBase.GetCurrentMethod(), "RemovedNode is null. path=[{0}]", strPathListDelete);
                            return Return.retError;
                        }

                        XmlNode xmlNodeInserted = xmlNodeDestination.InsertAfter(removeNode, insertPosNode);
                        if (xmlNodeInserted == null)
                        {
                            iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "insertedNode is null. path={0}", strPathListDelete);
                            Assert(System.Reflection.MethodBase.GetCurrentMethod(), "insertedNode is null. path={0}", strPathListDelete);
                            return Return.retError;
                        }

                        // Moving the anchor to the folder just inserted keeps the default order.
                        // Example: default types 3, 1, 2 with anchor A give A, 3, 1, 2 in the
                        // profile, while unmoved folders keep their positions.
                        insertPosNode = xmlNodeInserted;
                    }
                }
            }
            catch (Exception ex)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message, ex);
                Assert(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message, ex.StackTrace);
                return Return.retError;
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Removes the first Workgroup child under ViewableOptions for strMnDM, then for strMnTM. A
        /// missing branch is skipped, but an exception returns retError at once, so the second
        /// branch is then left untouched.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forViewableOptions_Workgroup(ref OdProfileData odProfile)
        {
            for (int iCount = 0; iCount < 2; iCount++)
            {
                string strDevice = iCount == 0 ? strMnDM : strMnTM;
                string strPath = "/Profile/IdInformation/Management/ViewableOptions/" + strDevice;
                try
                {
                    XmlNode xmlNodeDestination = odProfile.getXmlNode(strPath);
                    if (xmlNodeDestination == null)
                    {
                        continue;
                    }
                    XmlNode xmlNode = xmlNodeDestination.SelectSingleNode("Workgroup");
                    if (xmlNode != null)
                    {
                        xmlNodeDestination.RemoveChild(xmlNode);
                    }
                }
                catch (Exception)
                {
                    return Return.retError;
                }
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Removes the first Workgroup child of the parent of the node at strMnWorkgroupXPath. If
        /// that path finds nothing, reading ParentNode throws and the catch returns retError.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forMnWorkgroup(ref OdProfileData odProfile)
        {
            string strPath = strMnWorkgroupXPath;
            try
            {
                XmlNode xmlNode = odProfile.getXmlNode(strPath).ParentNode;
                XmlNode xmlNodeRemove = xmlNode.SelectSingleNode("Workgroup");
                if (xmlNodeRemove != null)
                {
                    xmlNode.RemoveChild(xmlNodeRemove);
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Uses the same pattern as the Workgroup step: the parent of the node at
        /// strMnFirmwareUpdateXPath loses its first FirmwareUpdate child. A missing node throws on
        /// ParentNode and gives retError.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forFirmwareUpdate(ref OdProfileData odProfile)
        {
            try
            {
                XmlNode xmlNode = odProfile.getXmlNode(strMnFirmwareUpdateXPath).ParentNode;
                XmlNode xmlNodeRemove = xmlNode.SelectSingleNode("FirmwareUpdate");
                if (xmlNodeRemove != null)
                {
                    xmlNode.RemoveChild(xmlNodeRemove);
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Works on the branch chosen by uiModelType: 1u selects strDm, and any other value selects
        /// strTm. For every email profile matched by strMfEmailProfileListXPath, it removes the
        /// Connection child of the profile's Detail child. A null list returns retError, and
        /// profiles without Detail or Connection are skipped.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forEmailProfileConnection(ref OdProfileData odProfile)
        {
            try
            {
                StringBuilder srtBuilder = new StringBuilder();
                srtBuilder.AppendFormat(strMfEmailProfileListXPath, uiModelType == 1u ? strDm : strTm);

                XmlNodeList xmlNodeList = odProfile.getXmlNodes(srtBuilder.ToString());
                if (xmlNodeList == null)
                {
                    return Return.retError;
                }
                
                foreach (XmlNode xmlNodeSendViaEmailProfile in xmlNodeList)
                {
                    // GetChildNode compares names literally and returns the first direct child
                    // named Detail, or null.
                    XmlNode xmlNodeDetail = GetChildNode(xmlNodeSendViaEmailProfile, "Detail");
                    if (xmlNodeDetail != null)
                    {
                        XmlNode xmlNodeConnection = xmlNodeDetail.SelectSingleNode("Connection");
                        if (xmlNodeConnection != null)
                        {
                            xmlNodeDetail.RemoveChild(xmlNodeConnection);
                        }
                        
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Runs the RS-32 clean-up in a fixed order: reset the strTm selections, reset the strDm
        /// hands-free settings, then delete the RS-32 device from the strTm device list. Results of
        /// the three calls are not checked, so a missing RS-32 device still ends in retSuccess.
        /// Only an exception gives retError, and any calls after it are not run.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forHandControlerRS32(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                //FootPedalSetting
                ReplaceRS32TM(ref odProfile, odDefault);
                ReplaceRS32DM(ref odProfile, odDefault);

                RemoveNodeForFootSwitch("RS-32", ref odProfile);

            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }
        /// <summary>
        /// Makes two independent resets in the strTm branch: a SelectedFootPedal text of "3" and a
        /// selected-device text of "RS-32" are each replaced by the default document's text at the
        /// same path. There is no try here, so a missing node throws a NullReferenceException to
        /// the caller. When it returns, the result is retSuccess.
        /// </summary>
        private Return ReplaceRS32TM(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            //FootPedalSetting
            XmlNode xmlMn80FootPedalSelectNode = odProfile.getXmlNode("/Profile/AuthorInformation/Workflow/HandsFreeRecording/FootPedalSetting/SelectedFootPedal");
            string strMn80FootERS32 = xmlMn80FootPedalSelectNode.InnerText;
            if ( !string.IsNullOrEmpty(strMn80FootERS32) && strMn80FootERS32 == "3")
            {
                XmlNode xmlDefaultNode = odDefault.getXmlNode("/Profile/AuthorInformation/Workflow/HandsFreeRecording/FootPedalSetting/SelectedFootPedal");
                xmlMn80FootPedalSelectNode.InnerText = xmlDefaultNode.InnerText;
            }

            // cstrDeviceSelectedDevicePath is formatted with strTm for both the profile lookup and
            // the default lookup, so both read the same location.
            XmlNode xmlMn80FootPedalDevice = odProfile.getXmlNode(string.Format(cstrDeviceSelectedDevicePath, strTm));
            if (xmlMn80FootPedalDevice.InnerText == "RS-32")
            {
                XmlNode xmlDefaultNode = odDefault.getXmlNode(string.Format(cstrDeviceSelectedDevicePath, strTm));
                xmlMn80FootPedalDevice.InnerText = xmlDefaultNode.InnerText;
            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Handles DS5000, DS7000, DS3500 and DS5500 in the strDm device list. For each, it finds
        /// the HandsFreeSetting element matched under Element type 112, id 12, and replaces its
        /// first child's text with the default's when that text is "3". Missing nodes throw to the
        /// caller.
        /// </summary>
        private Return ReplaceRS32DM(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            string[] strDevices = { DS5000, DS7000, DS3500, DS5500 };

            foreach(string device in strDevices)
            {
                XmlNode nodeDs = odProfile.getXmlNode(string.Format(
                    "/Profile/{0}/Device/DeviceList/Device[@name=\"{1}\"]/ElementList/Element[@type=\"112\"][@id=\"12\"]/HandsFreeSetting[@group=\"\"][@fixed=\"\"]", 
                    strDm, device));
                // Only FirstChild is compared and written, so the rule applies to the first child
                // node of HandsFreeSetting, whatever its name.
                if (nodeDs.FirstChild.InnerText == "3")
                {
                    XmlNode nodeDsDefault = odDefault.getXmlNode(string.Format(
                    "/Profile/{0}/Device/DeviceList/Device[@name=\"{1}\"]/ElementList/Element[@type=\"112\"][@id=\"12\"]/HandsFreeSetting[@group=\"\"][@fixed=\"\"]",
                    strDm, device));
                    nodeDs.FirstChild.InnerText = nodeDsDefault.FirstChild.InnerText;
                }

            }

            return Return.retSuccess;
        }
        /// <summary>
        /// Tries to add DS2600, DS9000 and DS9500 to the strDm device list. Every call runs even
        /// after one fails, and bRet records any failure. The step therefore returns retError if at
        /// least one device could not be added, while the others are still added.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_0forNewDeviceNode(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            MethodBase methodBase = MethodInfo.GetCurrentMethod();
            bool bRet = false;
            if (AppendNodeForDevice(DS2600, ref odProfile, odDefault) != Return.retSuccess)
            {
                bRet = true;
            }
            if (AppendNodeForDevice(DS9000, ref odProfile, odDefault) != Return.retSuccess)
            {
                bRet = true;
            }
            if (AppendNodeForDevice(DS9500, ref odProfile, odDefault) != Return.retSuccess)
            {
                bRet = true;
            }
            if (bRet)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Sets attributeName to attributeValue on every node matched by xPath, adding the
        /// attribute where it is missing. No match is not an error; the method simply returns.
        /// </summary>
        private void RepairAttribute(ref XmlData profileXml, string xPath, string attributeName, string attributeValue)
        {
            XmlNodeList list = profileXml.getXmlNodes(xPath);
            if (list == null || list.Count == 0)
            {
                return;
            }
            foreach (XmlNode node in list)
            {
                RepairAttribute(ref profileXml, node, attributeName, attributeValue);
            }
        }

        /// <summary>
        /// Scans the attributes and updates the first whose Name equals attributeName exactly, case
        /// and prefix included. If none matches, a new attribute is created in profileXml.XML and
        /// appended, which requires node to belong to that document.
        /// </summary>
        private void RepairAttribute(ref XmlData profileXml, XmlNode node, string attributeName, string attributeValue)
        {
            bool existAttribute = false;
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name.Equals(attributeName))
                {
                    attribute.Value = attributeValue;
                    existAttribute = true;
                    break;
                }
            }
            if (!existAttribute)
            {
                XmlAttribute newAttribute = profileXml.XML.CreateAttribute(attributeName);
                newAttribute.Value = attributeValue;
                node.Attributes.Append(newAttribute);
            }
        }

        /// <summary>
        /// Returns true when at least one node matched by xPath lacks attributeName. No match
        /// returns false, so "nothing found" and "every node has it" give the same answer. Example:
        /// with three matches where the second lacks the attribute, the loop returns true at the
        /// second node.
        /// </summary>
        private bool isNotExistAttribute(XmlData profileXml, string xPath, string attributeName)
        {
            XmlNodeList list = profileXml.getXmlNodes(xPath);
            if (list == null || list.Count == 0)
            {
                return false;
            }
            foreach (XmlNode node in list)
            {
                if (isNotExistAttribute(profileXml, node, attributeName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The result depends only on node's own attributes, compared by exact Name.
        /// </summary>
        private bool isNotExistAttribute(XmlData profileXml, XmlNode node, string attributeName)
        {
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name.Equals(attributeName))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the InnerText of the node at targetNodePath, or null when the node is missing or
        /// the lookup throws, logging both cases. Callers tell failure apart from an empty text by
        /// checking for null.
        /// </summary>
        private string GetNodeValue(ref OdProfileData odProfile, string targetNodePath)
        {
            try
            {
                XmlNode targetNode = odProfile.getXmlNode(targetNodePath);
                if (targetNode == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "targetNode == null, targetNodePath=[{0}]", targetNodePath);
                    return null;
                }
                return targetNode.InnerText;
            }
            catch (Exception eE)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), eE.Message, eE);
                return null;
            }
        }

        /// <summary>
        /// Changes an existing attribute only: a missing attribute is logged and gives false, and
        /// no attribute is created. RepairAttribute, by contrast, adds the attribute.
        /// </summary>
        private bool SetAttributeValue(XmlNode node, string attributeName, string value)
        {
            try
            {
                XmlAttribute targetAttribute = node.Attributes[attributeName];
                if (targetAttribute == null)
                {
                    iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "targetAttribute == null, attributeName=[{0}]", attributeName);
                    return false;
                }
                targetAttribute.Value = value;
                return true;
            }
            catch (Exception eE)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), eE.Message, eE);
                return false;
            }
        }

        /// <summary>
        /// Creates an empty element named elementName in odProfile's document and appends it as the
        /// last child of targetNode, returning the appended node or null. There is no try here, so
        /// exceptions from CreateElement or AppendChild reach the caller, for example an invalid
        /// name or a targetNode from another document.
        /// </summary>
        private XmlNode AppendElement(ref OdProfileData odProfile, XmlNode targetNode, string elementName)
        {
            XmlElement element = odProfile.XML.CreateElement(elementName);
            if (element == null)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "element == null, elementName=[{0}]", elementName);
                return null;
            }

            XmlNode appendNode = targetNode.AppendChild(element);
            if (appendNode == null)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "appendNode == null, elementName=[{0}]", elementName);
                return null;
            }

            return appendNode;
        }

        /// <summary>
        /// With isOverwrite false, an attribute of that name already on targetNode is returned as
        /// is, with its value kept. Otherwise a new attribute with no value set is appended. The
        /// attribute collection's Append replaces an existing attribute of the same name, so its
        /// old value is lost.
        /// </summary>
        private XmlAttribute AppendAttribute(ref OdProfileData odProfile, XmlNode targetNode, string attributeName, bool isOverwrite = false)
        {
            XmlAttribute newAttribute;
            if (isOverwrite == false)
            {
                foreach (XmlAttribute i in targetNode.Attributes)
                {
                    if (i.Name == attributeName)
                    {
                        return i;
                    }
                }
            }
            newAttribute = odProfile.XML.CreateAttribute(attributeName);
            if (newAttribute == null)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "attribute == null, attributeName=[{0}]", attributeName);
                return null;
            }

            if (targetNode.Attributes.Append(newAttribute) == null)
            {
                iDssLog_.Error(System.Reflection.MethodBase.GetCurrentMethod(), "appendedAttribute is null. path={0}", attributeName);
                Assert(System.Reflection.MethodBase.GetCurrentMethod(), "appendedAttribute is null. path={0}", attributeName);
                return null;
            }

            return newAttribute;
        }

        /// <summary>
        /// Makes a linear scan of direct children and returns the first whose Name equals name, or
        /// null. Unlike SelectSingleNode, the name is not parsed as XPath.
        /// </summary>
        private XmlNode GetChildNode(XmlNode targetNode, string name)
        {
            XmlNode result = null;
            foreach (XmlNode childNode in targetNode.ChildNodes)
            {
                if (childNode.Name == name)
                {
                    result = childNode;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Runs the ClickLock repair and then the SCP_Patch repair; both run even if the first
        /// fails. The result is retError if either fails or if either document is null.
        /// </summary>
        protected Return RepairConfigFile(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            bool retRtn = true;
            if (UpdateConfigFile_6_2_0_0forClickLock(ref odProfile, odDefault) != Return.retSuccess)
            {
                retRtn = false;
            }

            if (UpdateConfigFile_6_2_0_0forSCP_Patch(ref odProfile, odDefault) != Return.retSuccess)
            {
                retRtn = false;
            }

            if (retRtn)
            {
                return Return.retSuccess;
            }

            return Return.retError;
        }

        /// <summary>
        /// Fixes the branch to strDm for the four-argument AppendNodeForDevice.
        /// </summary>
        private Return AppendNodeForDevice(string deviceName, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            return AppendNodeForDevice(deviceName, ref odProfile, odDefault, strDm);
        }

        /// <summary>
        /// Uses the same append logic, with the branch fixed to strTm.
        /// </summary>
        private Return AppendNodeForFootSwitch(string deviceName, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            return AppendNodeForDevice(deviceName, ref odProfile, odDefault, strTm);
        }

        /// <summary>
        /// Adds the device element at strDvDeviceXPath from the default document to the profile's
        /// device list in branch dmOrTm. A device already present returns retSuccess and leaves the
        /// profile unchanged. A missing list gives retError. A device missing from the default
        /// document makes ImportNode throw, which the catch turns into retError.
        /// </summary>
        private Return AppendNodeForDevice(string deviceName, ref OdProfileData odProfile, OdDefaultData odDefault, string dmOrTm)
        {
            try
            {
                string strPath = string.Format(strDvDeviceXPath, dmOrTm, deviceName);

                if (odProfile.getXmlNode(strPath) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode xmlNodeDestination = odProfile.getXmlNode(string.Format(strDvDeviceListListXPath, dmOrTm));
                if (xmlNodeDestination == null)
                {
                    return Return.retError;
                }

                XmlNode xmlNodeImported = odProfile.XML.ImportNode(odDefault.getXmlNode(strPath), true);
                if (xmlNodeImported == null)
                {
                    return Return.retError;
                }

                // The copy is appended as the last child, so a newly added device comes after all
                // devices already listed.
                if (xmlNodeDestination.AppendChild(xmlNodeImported) == null)
                {
                    return Return.retError;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Replaces an existing strDm device element with a deep copy from the default document, so
        /// any values the profile held inside it are dropped. Unlike AppendNodeForDevice, a device
        /// the profile lacks gives retError instead of being added.
        /// </summary>
        private Return ReplaceNodeForDevice(string deviceName, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                string strPath = string.Format(strDvDeviceXPath, strDm, deviceName);

                XmlNode removeProfileNode = odProfile.getXmlNode(strPath);
                if (removeProfileNode == null)
                {
                    return Return.retError;
                }

                XmlNode xmlNodeDestination = odProfile.getXmlNode(string.Format(strDvDeviceListListXPath, strDm));
                if (xmlNodeDestination == null)
                {
                    return Return.retError;
                }
                XmlNode xmlNodeImported = odProfile.XML.ImportNode(odDefault.getXmlNode(strPath), true);
                if (xmlNodeImported == null)
                {
                    return Return.retError;
                }

                // ReplaceChild keeps the device's position in the list. It throws if the found
                // device is not a direct child of the list node, and the catch then returns
                // retError.
                xmlNodeDestination.ReplaceChild(xmlNodeImported, removeProfileNode);

            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Fixes the branch to strDm for the three-argument RemoveNodeForDevice.
        /// </summary>
        private Return RemoveNodeForDevice(string deviceName, ref OdProfileData odProfile)
        {
            return RemoveNodeForDevice(deviceName, ref odProfile, strDm);
        }


        /// <summary>
        /// Uses the same removal logic, with the branch fixed to strTm.
        /// </summary>
        private Return RemoveNodeForFootSwitch(string deviceName, ref OdProfileData odProfile)
        {
            return RemoveNodeForDevice(deviceName, ref odProfile, strTm);
        }

        /// <summary>
        /// Deletes the device element from the dmOrTm device list. A device that is not present
        /// counts as retError, so callers can tell a removal from a no-op;
        /// UpdateConfigFile_6_4_0_1forHandControlerRS32 does not check it.
        /// </summary>
        private Return RemoveNodeForDevice(string deviceName, ref OdProfileData odProfile, string dmOrTm)
        {
            try
            {
                string strPath = string.Format(strDvDeviceXPath, dmOrTm, deviceName);

                XmlNode removeProfileNode = odProfile.getXmlNode(strPath);
                if (removeProfileNode == null)
                {
                    return Return.retError;
                }

                XmlNode xmlNodeDestination = odProfile.getXmlNode(string.Format(strDvDeviceListListXPath, dmOrTm));
                if (xmlNodeDestination == null)
                {
                    return Return.retError;
                }
                xmlNodeDestination.RemoveChild(removeProfileNode);

            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }
        protected Return UpdatePreferenceFile_0(ref string profileVersion)
        {
            if (odDefaultAppliData == null || odAppliData == null)
            {
                return Return.retError;
            }
            try
            {
                for (int moduleType = 0; moduleType < 2; ++moduleType)
                {
                    int nModuleType = moduleType + 1;
                    // Example: moduleType 0 gives nModuleType 1 and the path
                    // /root/module[@type=1]/window_configuration/main_window/playback_control_bar,
                    // and the next pass uses type 2.
                    string strBasePath = string.Format("/root/module[@type={0}]/window_configuration/main_window/playback_control_bar", nModuleType.ToString());
                    string strPath = strBasePath + strVREToolbarPositionXPath;

                    XmlNode defaultNode = odDefaultAppliData.getXmlNode(strPath);
                    // Copying happens only when the default has the element and the user file does
                    // not. Existing user values are never overwritten, and a second run adds
                    // nothing.
                    if (defaultNode != null && odAppliData.getXmlNode(strPath) == null)
                    {
                        XmlNode basePowerNode = odAppliData.getXmlNode(strBasePath);
                        if (basePowerNode != null)
                        {
                            // The element is rebuilt in the user document from the default's name,
                            // each of its attributes and its InnerXml, and becomes the last child
                            // of the node at strBasePath.
                            XmlElement element = odAppliData.XML.CreateElement(defaultNode.Name);
                            for (int iCount = 0; iCount < defaultNode.Attributes.Count; ++iCount)
                            {
                                element.SetAttribute(defaultNode.Attributes[iCount].Name, defaultNode.Attributes[iCount].Value);
                            }
                            element.InnerXml = defaultNode.InnerXml;
                            // A failed append is the only path past the null check that returns
                            // without writing the version.
                            if (basePowerNode.AppendChild(element) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            profileVersion = "1.0.3.0";
            SetPreferenceVersion(profileVersion);
            return Return.retSuccess;
        }

        protected Return UpdatePreferenceFile_1_0_3_0(ref string profileVersion)
        {
            if (odDefaultAppliData == null || odAppliData == null)
            {
                return Return.retError;
            }
            try
            {
                // The three lists are read by the same index: entry n names the element to add,
                // the path format of its parent and the sibling it goes after. Entries 0 to 2 work
                // under the send-via-email path, and entry 3 works under the send-via-FTP path
                // with the sibling "profile". Their lengths must stay equal.
                ArrayList nodeNameArrayList = new ArrayList();
                nodeNameArrayList.Add(strUsrToMailAddressXPath);
                nodeNameArrayList.Add(strUsrCcMailAddressXPath);
                nodeNameArrayList.Add(strUsrBccMailAddressXPath);
                nodeNameArrayList.Add(strUsrFTPProfileListXPath);
                ArrayList PathArrayList = new ArrayList();
                PathArrayList.Add(strUsrSendViaEmailXPath);
                PathArrayList.Add(strUsrSendViaEmailXPath);
                PathArrayList.Add(strUsrSendViaEmailXPath);
                PathArrayList.Add(strUsrSendViaFTPXPath);
                ArrayList addAfterNodeArrayList = new ArrayList();
                addAfterNodeArrayList.Add(strUsrToXPath);
                addAfterNodeArrayList.Add(strUsrCcXPath);
                addAfterNodeArrayList.Add(strUsrBccXPath);
                addAfterNodeArrayList.Add("profile");

                for (int iCount = 0; iCount < 2; ++iCount)
                {
                    int nCount = iCount + 1;

                    // Example: nCount 1 and nodeCount 1 build strPath from strUsrSendViaEmailXPath
                    // with "1" and look for strPath + strUsrCcMailAddressXPath in both files. If
                    // the element is needed, it is inserted after strPath + "/" + strUsrCcXPath.
                    for (int nodeCount = 0; nodeCount < nodeNameArrayList.Count; ++nodeCount)
                    {
                        string strPath = string.Format((string)PathArrayList[nodeCount], nCount.ToString());
                        string strAddPath = strPath + (string)nodeNameArrayList[nodeCount];
                        XmlNode checkNode = odDefaultAppliData.getXmlNode(strAddPath);
                        // The element is added only if the default file has it and the user file
                        // does not, and only when both its parent and its sibling exist; otherwise
                        // the entry is skipped silently.
                        if (checkNode != null && odAppliData.getXmlNode(strAddPath) == null)
                        {
                            XmlNode addAfterParentNode = odAppliData.getXmlNode(strPath);
                            if (addAfterParentNode != null)
                            {
                                string strAddAfterNode = strPath + "/" + (string)addAfterNodeArrayList[nodeCount];
                                XmlNode addAfterNode = odAppliData.getXmlNode(strAddAfterNode);
                                if (addAfterNode != null)
                                {
                                    // The new element gets only the default node's name; no
                                    // attributes and no content are copied.
                                    XmlElement element = odAppliData.XML.CreateElement(checkNode.Name);
                                    // InsertAfter places the element directly after the sibling
                                    // rather than at the end of the parent.
                                    if (addAfterParentNode.InsertAfter(element, addAfterNode) == null)
                                    {
                                        return Return.retError;
                                    }
                                }
                            }
                        }
                    }

                    // The conversions run after the insert loop, so the elements created above are
                    // in place before each call. Each call receives an old-style path, the
                    // matching new path and the email profile path for the same index.
                    string strTempPath = string.Format(strUsrSendViaEmailXPath, nCount.ToString());
                    string strInfoUsrToPath = strTempPath + strUsrToXPath;
                    string strInfoUsrToInfoPath = strTempPath + strUsrToMailAddressXPath;
                    string strSendViaEmailProfilePath = string.Format(strUsrSendViaEmailProfieXPath, nCount.ToString());
                    ConvertPreferenceMailAddressInfo(strInfoUsrToPath, strInfoUsrToInfoPath, strSendViaEmailProfilePath);

                    strInfoUsrToPath = strTempPath + strUsrCcXPath;
                    strInfoUsrToInfoPath = strTempPath + strUsrCcMailAddressXPath;
                    ConvertPreferenceMailAddressInfo(strInfoUsrToPath, strInfoUsrToInfoPath, strSendViaEmailProfilePath);

                    strInfoUsrToPath = strTempPath + strUsrBccXPath;
                    strInfoUsrToInfoPath = strTempPath + strUsrBccMailAddressXPath;
                    ConvertPreferenceMailAddressInfo(strInfoUsrToPath, strInfoUsrToInfoPath, strSendViaEmailProfilePath);

                    string strSendViaFTPPath = string.Format(strUsrSendViaFTPXPath, nCount.ToString());
                    // The FTP conversion takes the literal "/profile" child as its first path and
                    // strUsrFTPProfileListXPath as its second.
                    strInfoUsrToPath = strSendViaFTPPath + "/profile";
                    strInfoUsrToInfoPath = strSendViaFTPPath + strUsrFTPProfileListXPath;
                    ConvertPreferenceFTPProfileInfo(strInfoUsrToPath, strInfoUsrToInfoPath);
                }
            }
            catch
            {
            }

            // As in UpdatePreferenceFile_0, the version advances even after a swallowed exception.
            profileVersion = "1.0.5.0";
            SetPreferenceVersion(profileVersion);

            return Return.retSuccess;
        }
        protected Return UpdatePreferenceFile_1_0_5_0(ref string profileVersion)
        {

            if (odDefaultAppliData == null || odAppliData == null)
            {
                return Return.retError;
            }

            UpdateVREOptions(ref odAppliData, odDefaultAppliData);
            UpdateTCWOptions(ref odAppliData, odDefaultAppliData);
            DeleteDocumentListViewProperty(ref odAppliData, odDefaultAppliData);
            UpdateCustomizedDS7000Options(ref odAppliData, odDefaultAppliData);
            DeleteStartVoiceRecognition(ref odAppliData, odDefaultAppliData);
            UpdateVoiceRecognintionToolbar(ref odAppliData, odDefaultAppliData);

            profileVersion = "6.0.0.0";
            SetPreferenceVersion(profileVersion);
            return Return.retSuccess;
        }

        /// <summary>
        /// Adds the editor element at strUsrVREditorXPath under the window configuration of module
        /// type 1 only. A default without that element, or a user file without the window
        /// configuration, gives retError. An element already present gives retSuccess with no
        /// change.
        /// </summary>
        private Return UpdateVREOptions(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                string strPath = string.Format(strUsrWindowConfigurationXPath, 1);
                string strDefaultVREditorPath = strPath + strUsrVREditorXPath;
                XmlNode defaultVREditorNode = odDefault.getXmlNode(strDefaultVREditorPath);
                if (defaultVREditorNode == null)
                {
                    return Return.retError;
                }

                if (odProfile.getXmlNode(strDefaultVREditorPath) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode basePowerNode = odProfile.getXmlNode(strPath);
                if (basePowerNode == null)
                {
                    return Return.retError;
                }

                // Only the name and InnerXml are copied, so the default element's attributes are
                // not carried over, unlike in UpdatePreferenceFile_0, which copies them.
                XmlElement element = odProfile.XML.CreateElement(defaultVREditorNode.Name);
                element.InnerXml = defaultVREditorNode.InnerXml;
                if (basePowerNode.AppendChild(element) == null)
                {
                    return Return.retError;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Makes the same kind of copy as UpdateVREOptions, for strUsrTextCorrectionWindowXPath and
        /// module types 1 and 2. Here a missing default element or window configuration is skipped
        /// rather than treated as an error; only a failed append or an exception returns retError.
        /// </summary>
        private Return UpdateTCWOptions(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                for (int moduleType = 1; moduleType <= 2; moduleType++)
                {
                    string strPath = string.Format(strUsrWindowConfigurationXPath, moduleType);
                    string strDefaultVREditorPath = strPath + strUsrTextCorrectionWindowXPath;
                    XmlNode defaultVREditorNode = odDefault.getXmlNode(strDefaultVREditorPath);
                    if (defaultVREditorNode != null && odProfile.getXmlNode(strDefaultVREditorPath) == null)
                    {
                        XmlNode basePowerNode = odProfile.getXmlNode(strPath);
                        if (basePowerNode != null)
                        {
                            XmlElement element = odProfile.XML.CreateElement(defaultVREditorNode.Name);
                            element.InnerXml = defaultVREditorNode.InnerXml;
                            if (basePowerNode.AppendChild(element) == null)
                            {
                                return Return.retError;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Deletes the node at strUsrDocumentListViewPropertyXPath for module types 1 and 2 when
        /// present; its absence is not an error.
        /// </summary>
        private Return DeleteDocumentListViewProperty(ref OdAppliData odProfile, OdDefaultAppliData odDefault)
        {
            try
            {
                for (int moduleType = 1; moduleType <= 2; moduleType++)
                {
                    string strPath = string.Format(strUsrDocumentListViewPropertyXPath, moduleType);
                    XmlNode deleteNode = odProfile.getXmlNode(strPath);
                    if (deleteNode != null)
                    {
                        // Removal goes through the node's own parent, and a null result from
                        // RemoveChild stops the loop with retError, so module type 2 is then left
                        // as it is.
                        if (deleteNode.ParentNode.RemoveChild(deleteNode) == null)
                        {
                            return Return.retError;
                        }
                    }
                }

            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

    }
}
