using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using OptionXML; // for OdProfileData class

namespace OptionManagement
{
    public partial class IOptionManager
    {
        //---Functions that Call Xml classes are below---

        //Function to update File Content of Config File to the state from Version 6.0.0.1 to 6.0.0.2.
        private Return UpdateConfigFile_6_0_0_1forDevicePCLink(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // For each of the four device constants, the F1 to F3 buttons of the DM main
                // window and direct recording window are checked against fixed codes. A matching
                // value is replaced with the default document's value for the same path, or with
                // "0" when the default has no such node.
                String[] strArr = { DS3400, DS3500, DS5000, DS7000 };

                foreach (String strDevice in strArr)
                {
                    // The device path is formatted first, and the literal "/{0}/ButtonList/F" is
                    // appended afterwards so that its {0} survives for the second Format. If the
                    // first Format yields P, the two lines below give P/MainWindow/ButtonList/F
                    // and P/DirectRecordingWindow/ButtonList/F, and i = 2 later turns these into
                    // .../F2.
                    String strDeviceXPath = String.Format(strDvDeviceElementXPath, strDm, strDevice, "113") + "/{0}/ButtonList/F";
                    String strDmNodePath = String.Format(strDeviceXPath, "MainWindow");
                    String strRcNodePath = String.Format(strDeviceXPath, "DirectRecordingWindow");

                    for (int i = 1; i <= 3; i++)
                    {
                        String strDmBuffNodePath = strDmNodePath + i.ToString();
                        XmlNode xmlODProifleDmFbuttonNode = odProfile.getXmlNode(strDmBuffNodePath);
                        // A missing profile button node ends the whole method with an error.
                        // Buttons already rewritten for earlier devices or indexes stay changed,
                        // because the document is edited in place.
                        if (xmlODProifleDmFbuttonNode == null) return Return.retError;
                        // In the main window only the value "303" is replaced, and every other
                        // value is kept.
                        if (xmlODProifleDmFbuttonNode.InnerText == "303")
                        {
                            XmlNode xmlDefaultDmFbuttonNode = odDefault.getXmlNode(strDmBuffNodePath);
                            xmlODProifleDmFbuttonNode.InnerText = (xmlDefaultDmFbuttonNode != null) ? xmlDefaultDmFbuttonNode.InnerText: "0";
                        }

                        String strRcBuffNodePath = strRcNodePath + i.ToString();
                        XmlNode xmlOdProfileRcFbuttonNode = odProfile.getXmlNode(strRcBuffNodePath);
                        if (xmlOdProfileRcFbuttonNode == null) return Return.retError;
                        // In the direct recording window both "208" and "209" are replaced, each
                        // with the default for the same button path.
                        if (xmlOdProfileRcFbuttonNode.InnerText == "208" || xmlOdProfileRcFbuttonNode.InnerText == "209")
                        {
                            XmlNode xmlDefaultDmFbuttonNode = odDefault.getXmlNode(strRcBuffNodePath);
                            xmlOdProfileRcFbuttonNode.InnerText = (xmlDefaultDmFbuttonNode != null) ? xmlDefaultDmFbuttonNode.InnerText : "0";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception becomes retError, and edits made before it are kept in the
                // profile.
                return Return.retError;
            }
            return Return.retSuccess;

        }
        #region 6_0_0_2之前へのダウングレード処理 表示種別判断
        /// <summary>
        /// For DM and then TM, adds a ConflictConfirmation element under the VR general node when
        /// the default document has one and the profile lacks it. If the profile has no VR general
        /// node for a mode, that mode is left as it is and the loop goes on.
        /// </summary>
        private Return UpdateConfigFile_6_0_0_1forVRGeneral(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                for (int kind = 0; kind < 2; kind++)
                {
                    string strMode = (kind == 0) ? strDm : strTm;

                    string strVRGeneralXPath = String.Format(strWfVRGeneralXPath, strMode);

                    string strVRGeneralConflictConfirmXPath = strVRGeneralXPath + "/ConflictConfirmation";

                    XmlNode xmlDefaultData = odDefault.getXmlNode(strVRGeneralConflictConfirmXPath);
                    if (xmlDefaultData != null)
                    {
                        // OdProfileData StartConversion only check one layer node exsit,so these blow add
                        if (odProfile.getXmlNode(strVRGeneralConflictConfirmXPath) == null)
                        {
                            XmlNode xmlProfile = odProfile.getXmlNode(strVRGeneralXPath);
                            if (xmlProfile != null)
                            {
                                // The element is rebuilt inside odProfile.XML rather than appended
                                // directly, because XmlNode.AppendChild rejects a node owned by a
                                // different XmlDocument. Copying the name, every attribute and the
                                // inner XML gives a node with the default's content.
                                XmlElement xmlElement = odProfile.XML.CreateElement(xmlDefaultData.Name);
                                for (int i = 0; i < xmlDefaultData.Attributes.Count; i++)
                                {
                                    xmlElement.SetAttribute(xmlDefaultData.Attributes[i].Name, xmlDefaultData.Attributes[i].Value);
                                }
                                xmlElement.InnerXml = xmlDefaultData.InnerXml;

                                // A null result from AppendChild is treated as failure and ends
                                // the method, so the TM pass is skipped if DM fails.
                                if (xmlProfile.AppendChild(xmlElement) == null)
                                {
                                    return (Return.retError);
                                }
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
        #endregion

        #region 6_0_0_2へのアップグレード処理 表示種別判断
        protected Return UpdateConfigFile_6_0_0_2(ref String profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both documents are needed because several steps copy nodes from the default. With
            // either one null, nothing is changed and the version stays as it was.
            if (odProfile == null || odDefault == null)
            {
                return (Return.retError);
            }

            UpdateConfigFile_6_0_0_2forMnViewableOptions(ref odProfile, odDefault);
            UpdateConfigFile_6_0_0_2forSearchHotkey(ref odProfile, odDefault);
            UpdateConfigFile_6_0_0_2forTranscriptionCompleted(ref odProfile, odDefault);
            UpdateConfigFile_6_0_0_2forWFNotificationDisplayItems(ref odProfile, odDefault);
            UpdateConfigFile_6_0_0_2forDVFunctionButton(ref odProfile);
            UpdateConfigFile_6_0_0_2forWFDNSAuthor(ref odProfile, odDefault);
            UpdateConfigFile_6_0_0_2forUnlockDS2400(ref odProfile);
            UpdateConfigFile_6_0_0_2forRootFolderSettings(ref odProfile);

            // profileVersion is a ref parameter, so the caller sees the new version string as well
            // as the changed document.
            profileVersion = "6.1.0.0";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        private Return UpdateConfigFile_6_0_0_2forMnViewableOptions(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // For the DM and TM management modes, copies the default Workgroup node under
                // ViewableOptions/<mode> when the profile lacks it. A missing default Workgroup or
                // a missing profile parent is logged and returns an error.
                for (int kind = 0; kind < 2; kind++)
                {
                    string strMode = (kind == 0) ? strMnDM : strMnTM;
                    string strViewableOptionsXPath = "/Profile/IdInformation/Management/ViewableOptions/" + strMode;
                    string strWorkgroupXPath = strViewableOptionsXPath + "/Workgroup";
                    XmlNode xmlDefaultData = odDefault.getXmlNode(strWorkgroupXPath);
                    if (xmlDefaultData == null)
                    {
                        string message = string.Format("xNode[{0}] is null", strWorkgroupXPath);
                        Logger.event_("UpdateConfigFile_6_0_0_2forMnViewableOptions", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                        return Return.retError;
                    }

                    // When the Workgroup node already exists, the whole method returns success at
                    // once. On the first pass (DM), this means the TM mode is not looked at.
                    if (odProfile.getXmlNode(strWorkgroupXPath) != null) { return Return.retSuccess; }

                    var xmlProfile = odProfile.getXmlNode(strViewableOptionsXPath);
                    if (xmlProfile == null)
                    {
                        string message = string.Format("odProfile xParentNode[{0}] is null", strViewableOptionsXPath);
                        Logger.event_("UpdateConfigFile_6_0_0_2forMnViewableOptions", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                        return Return.retError;
                    }

                    // The element is built in the profile document from the default node, with its
                    // attributes and inner XML, as in the other copy steps.
                    var xmlElement = odProfile.XML.CreateElement(xmlDefaultData.Name);
                    for (int i = 0; i < xmlDefaultData.Attributes.Count; i++)
                    {
                        xmlElement.SetAttribute(xmlDefaultData.Attributes[i].Name, xmlDefaultData.Attributes[i].Value);
                    }
                    xmlElement.InnerXml = xmlDefaultData.InnerXml;

                    if (xmlProfile.AppendChild(xmlElement) == null)
                    {
                        return (Return.retError);
                    }
                }

                return Return.retSuccess;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }

        private Return UpdateConfigFile_6_0_0_2forSearchHotkey(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // For DM and then TM, appends the default ExtraCommandList under the keyboard
                // general node, then clears conflicting strokes through
                // UpdateConflictSearchKeyStrokes.
                for (int kind = 0; kind < 2; kind++)
                {
                    string strMode = (kind == 0) ? strDm : strTm;
                    string strParentXPath = string.Format(strUsKeyboardGeneralForR610orEarlierXPath, strMode);
                    string strNodeXPath = string.Format(strUsKeyboardGeneralForR610orEarlierXPath, strMode) + "/ExtraCommandList";

                    // If File gap, Skip
                    XmlNode xmlProfile = odProfile.getXmlNode(strParentXPath);
                    // A profile without the parent node returns success straight away. This also
                    // skips the remaining mode and the conflict check further down.
                    if (xmlProfile == null)
                    {
                        return Return.retSuccess;
                    }

                    // The method returns the same early success when the default document has no
                    // ExtraCommandList.
                    XmlNode xmlDefaultData = odDefault.getXmlNode(strNodeXPath);
                    if (xmlDefaultData == null)
                    {
                        return Return.retSuccess;
                    }

                    // Unlike the other copy steps, only the element name and inner XML are copied
                    // here, not the attributes. No check is made for an ExtraCommandList that is
                    // already present, so each run appends another one.
                    XmlElement xmlElement = odProfile.XML.CreateElement(xmlDefaultData.Name);
                    xmlElement.InnerXml = xmlDefaultData.InnerXml;

                    if (xmlProfile.AppendChild(xmlElement) == null)
                    {
                        return (Return.retError);
                    }
                }
            }
            catch (System.Exception)
            {
                return Return.retError;
            }

            // This call is reached only when both modes were appended without an error or
            // exception, and its Return value is ignored.
            UpdateConflictSearchKeyStrokes(ref odProfile);

            return Return.retSuccess;
        }

        private Return UpdateConflictSearchKeyStrokes(ref OdProfileData odProfile)
        {
            try
            {
                // For each mode, compares the stroke of extra command 308 with every command in
                // keyboard categories 1 to 4. When any of them uses the same stroke, the stroke of
                // 308 is cleared.
                for (int kind = 0; kind < 2; kind++)
                {
                    string strMode = (kind == 0) ? strDm : strTm;

                    // Not-Exit /UserSetting/Keyboard/Keyboard/Category/ExtraCommandList/Command[@id='308'], skip.
                    string strNodeXPath = string.Format(strUsKeyboardGeneralForR610orEarlierXPath, strMode) + "/ExtraCommandList/Command[@id='308']";
                    XmlNode xmlProfile = odProfile.getXmlNode(strNodeXPath);
                    if (xmlProfile == null)
                    {
                        // If DM has no command 308, the method returns here and TM is not checked.
                        return Return.retSuccess;
                    }

                    String storoke;
                    // The original stroke is read once. Clearing the attribute below does not
                    // change this local copy, so later matches in the loop simply set it to empty
                    // again.
                    this.GetAttribute(xmlProfile, "@storoke", out storoke);
                    for (int type = 1; type <= 4; type++)
                    {
                        // For example, with type 2 the path becomes
                        // /Profile/{strDm}/UserSetting/Keyboard/Keyboard/Category[@type='2']/CommandList/Command,
                        // which selects every command of that category.
                        String strEnableNodeXPath = string.Format("/Profile/{0}/UserSetting/Keyboard/Keyboard/Category[@type='{1}']", strMode, type) + "/CommandList/Command";
                        foreach (XmlNode item in odProfile.getXmlNodes(strEnableNodeXPath))
                        {
                            String storoke2;
                            this.GetAttribute(item, "@storoke", out storoke2);
                            String id;
                            this.GetAttribute(item, "@id", out id);
                            // The comparison is ordinal, so strokes that differ only in letter
                            // case are not treated as equal.
                            if (storoke.Equals(storoke2, StringComparison.Ordinal))
                            {
                                // Override of '' for the storoke of '/Profile/{0}/UserSetting/Keyboard/Keyboard/Category/ExtraCommandList/Command[@id='308']'.
                                this.SetAttribute(xmlProfile, "@storoke", "");
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Adds the author Notification node from the default, appends a Notification flag to each
        /// author, and copies the receive notification settings. The three Return values are
        /// ignored, so this step always reports success.
        /// </summary>
        private Return UpdateConfigFile_6_0_0_2forTranscriptionCompleted(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Append Author/Notification node. by DNS/ActiveProfile/UseName function.

            this.AddNotificationNodeToAuthor(ref odProfile, odDefault);
            // Each author entry gets its own Notification child whether or not the add above
            // succeeded.
            this.UpdateAuthorNodeToAuthor(ref odProfile);
            this.InheritReceiveSetting(ref odProfile);

            return Return.retSuccess;
        }

        private Return AddNotificationNodeToAuthor(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Copies the default node at strWfNotificationAuthorXPath into
                // /Profile/<DM>/Workflow of the profile. A default without that node, or a profile
                // without the Workflow parent, is logged as an error.
                string strNodeXPath = strWfNotificationAuthorXPath;
                XmlNode xmlDefaultData = odDefault.getXmlNode(strNodeXPath);
                if (xmlDefaultData == null)
                {
                    string message = string.Format("xNode[{0}] is null", strNodeXPath);
                    Logger.event_("AddNotificationNodeToAuthor", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return Return.retError;
                }

                //Abandon if the dictation node exists
                if (odProfile.getXmlNode(strNodeXPath) != null) { return Return.retSuccess; }

                string strParentXPath = String.Format("/Profile/{0}/Workflow", strDm);
                XmlNode xmlProfile = odProfile.getXmlNode(strParentXPath);
                if (xmlProfile == null)
                {
                    string message = string.Format("odProfile xParentNode[{0}] is null", strParentXPath);
                    Logger.event_("AddNotificationNodeToAuthor", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return Return.retError;
                }

                // The element is rebuilt in the profile document with the default's attributes and
                // inner XML, because a node from the default document cannot be appended directly.
                XmlElement xmlElement = odProfile.XML.CreateElement(xmlDefaultData.Name);
                for (int i = 0; i < xmlDefaultData.Attributes.Count; i++)
                {
                    xmlElement.SetAttribute(xmlDefaultData.Attributes[i].Name, xmlDefaultData.Attributes[i].Value);
                }
                xmlElement.InnerXml = xmlDefaultData.InnerXml;

                if (xmlProfile.AppendChild(xmlElement) == null)
                {
                    return Return.retError;
                }

                return Return.retSuccess;
            }
            catch (Exception)
            {
                return Return.retError;
            }
        }

        private Return UpdateAuthorNodeToAuthor(ref OdProfileData odProfile)
        {
            try
            {
                // Appends a Notification child with the text "1" to every child of AuthorIDList. A
                // profile with no author list is left alone and counts as success.
                Logger.method("UpdateAuthorNodeToAuthor", Logger.LogLevel.INFO, "Start");

                string strAuthorNodeXPath = "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList";
                Logger.data("strAuthorNodeXPath", Logger.LogLevel.INFO, strAuthorNodeXPath);

                XmlNode xmlAuthorNode = odProfile.getXmlNode(strAuthorNodeXPath);

                if (xmlAuthorNode == null) { return Return.retSuccess; }

                XmlNodeList xmlAuthorList = xmlAuthorNode.ChildNodes;
                if (xmlAuthorList == null) { return Return.retSuccess; }

                // Nothing checks for an existing Notification child, so each call adds one more.
                // ChildNodes includes every node type, and a non-element child cannot take
                // children, so it raises an exception that ends in retError with the earlier
                // authors already changed.
                foreach (XmlNode xmlAuthor in xmlAuthorList)
                {

                    XmlElement xmlElement = odProfile.XML.CreateElement("Notification");
                    xmlElement.InnerText = "1";
                    xmlAuthor.AppendChild(xmlElement);
                }

                Logger.method("UpdateAuthorNodeToAuthor", Logger.LogLevel.INFO, "End");
                return Return.retSuccess;
            }
            catch (System.Exception ex)
            {
                // The exception is logged with its full text at INFO level before the error is
                // returned.
                Logger.method("UpdateAuthorNodeToAuthor", Logger.LogLevel.INFO, ex.ToString());
                return Return.retError;
            }
        }

        private Return InheritReceiveSetting(ref OdProfileData odProfile)
        {
            try
            {
                // Copies the DM receive notification settings onto the author-level notification
                // node. If either node is missing, nothing is copied and the result is still
                // success.
                string receiveNodeNotificationXPath = string.Format(strWfReceiveXPath, strDm) + "/Notification";
                XmlNode xmlReceiveNotification = odProfile.getXmlNode(receiveNodeNotificationXPath);
                if (xmlReceiveNotification == null)
                {
                    return Return.retSuccess;
                }

                XmlNode xmlAuthorNotification = odProfile.getXmlNode("/Profile/AuthorInformation/Workflow/Notification/Notification");
                if (xmlAuthorNotification == null)
                {
                    return Return.retSuccess;
                }
                // Child names differ between the two nodes: Enable maps to Enabled and Popup maps
                // to Pop-up, while Sound and SoundFile match. Any missing attribute or child
                // throws a NullReferenceException, which is caught below as retError, and the
                // assignments made before it stay in place.
                xmlAuthorNotification.Attributes[GroupXName].InnerText = xmlReceiveNotification.Attributes[GroupXName].InnerText;
                xmlAuthorNotification.Attributes[FixedXName].InnerText = xmlReceiveNotification.Attributes[FixedXName].InnerText;
                xmlAuthorNotification.SelectSingleNode("Enabled").InnerText = xmlReceiveNotification.SelectSingleNode("Enable").InnerText;
                xmlAuthorNotification.SelectSingleNode("Pop-up").InnerText = xmlReceiveNotification.SelectSingleNode("Popup").InnerText;
                xmlAuthorNotification.SelectSingleNode("Sound").InnerText = xmlReceiveNotification.SelectSingleNode("Sound").InnerText;
                xmlAuthorNotification.SelectSingleNode("SoundFile").InnerText = xmlReceiveNotification.SelectSingleNode("SoundFile").InnerText;

                return Return.retSuccess;
            }
            catch (Exception)
            {
                return Return.retError;
            }
        }
        private Return UpdateConfigFile_6_0_0_2forWFNotificationDisplayItems(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Adds the default AdditionalItems element under the transcription notification
                // DisplayItems when it is absent. A missing default node or a missing profile
                // parent is an error here, even though nothing would need to be added.
                string strIndividualXPath = "/Profile/TranscriptionInformation/Workflow/Notification/Notification/DisplayItems";
                string strNodeXPath = strIndividualXPath + "/AdditionalItems";

                // Get the latest data that is default value in system. 
                XmlNode xParentXNode = odDefault.getXmlNode(strNodeXPath);
                if (xParentXNode == null)
                {
                    string message = string.Format("xNode[{0}] is null", strNodeXPath);
                    Logger.event_("UpdateConfigFile_6_0_0_2forWFNotificationDisplayItems", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return Return.retError;
                }
                //// add nodes.
                XmlNode xIndividualXNode = odProfile.getXmlNode(strIndividualXPath);
                if (xIndividualXNode == null)
                {
                    string message = string.Format("odProfile xParentNode[{0}] is null", strIndividualXPath);
                    Logger.event_("UpdateConfigFile_6_0_0_2forWFNotificationDisplayItems", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return Return.retError;
                }

                // An existing AdditionalItems node is left untouched, including its children and
                // attributes.
                if (odProfile.getXmlNode(strNodeXPath) == null)
                {
                    XmlElement xmlElement = odProfile.XML.CreateElement(xParentXNode.Name);
                    for (int i = 0; i < xParentXNode.Attributes.Count; i++)
                    {
                        xmlElement.SetAttribute(xParentXNode.Attributes[i].Name, xParentXNode.Attributes[i].Value);
                    }
                    xmlElement.InnerXml = xParentXNode.InnerXml;

                    if (xIndividualXNode.AppendChild(xmlElement) == null)
                    {
                        return Return.retError;
                    }
                }

                return Return.retSuccess;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }
        private Return UpdateConfigFile_6_0_0_2forDVFunctionButton(ref OdProfileData odProfile)
        {
            try
            {
                // All six F1 to F3 new-mode and stop-mode updates run even if some of them fail.
                // ret holds the most recent non-success result, so an earlier failure is reported
                // only as long as no later call also fails.
                Return ret = Return.retSuccess;

                //F1
                String F1NewModeXPath = String.Format(strDvNewModeFunctionButtonXPath, strFunctionButtonF1);
                var tmpret = UpdateDVFunctionButton(ref odProfile, F1NewModeXPath);
                if (Return.retSuccess != tmpret) ret = tmpret;

                String F1StopModeXPath = String.Format(strDvStopModeFunctionButtonXPath, strFunctionButtonF1);
                tmpret = UpdateDVFunctionButton(ref odProfile, F1StopModeXPath);
                if (Return.retSuccess != tmpret) ret = tmpret;

                //F2
                String F2NewModeXPath = String.Format(strDvNewModeFunctionButtonXPath, strFunctionButtonF2);
                tmpret = UpdateDVFunctionButton(ref odProfile, F2NewModeXPath);
                if (Return.retSuccess != tmpret) ret = tmpret;

                String F2StopModeXPath = String.Format(strDvStopModeFunctionButtonXPath, strFunctionButtonF2);
                tmpret = UpdateDVFunctionButton(ref odProfile, F2StopModeXPath);
                if (Return.retSuccess != tmpret) ret = tmpret;

                //F3
                String F3NewModeXPath = String.Format(strDvNewModeFunctionButtonXPath, strFunctionButtonF3);
                tmpret = UpdateDVFunctionButton(ref odProfile, F3NewModeXPath);
                if (Return.retSuccess != tmpret) ret = tmpret;

                String F3StopModeXPath = String.Format(strDvStopModeFunctionButtonXPath, strFunctionButtonF3);
                tmpret = UpdateDVFunctionButton(ref odProfile, F3StopModeXPath);
                if (Return.retSuccess != tmpret) ret = tmpret;

                return ret;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }

        private Return UpdateDVFunctionButton(ref OdProfileData odProfile, string xPath)
        {
            try
            {
                // Resets to "0" every node at xPath whose inner XML equals strFunctionButtonWifi,
                // and keeps all other values. An empty match list is logged under the caller's
                // method name and returns an error.
                XmlNodeList xNodeList = odProfile.getXmlNodes(xPath);
                if (xNodeList.Count == 0)
                {
                    string message = string.Format("odProfile nodeList[{0}] is empty", xPath);
                    Logger.event_("UpdateConfigFile_6_0_0_2forDVFunctionButton", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return Return.retError;
                }

                foreach (XmlNode xNode in xNodeList)
                {
                    // string.Equals is ordinal and case-sensitive on InnerXml, so a value with
                    // surrounding whitespace does not match.
                    if (xNode.InnerXml.Equals(strFunctionButtonWifi))
                    {
                        xNode.InnerXml = "0";
                    }
                }

                return Return.retSuccess;
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
        }

        private Return UpdateConfigFile_6_0_0_2forWFDNSAuthor(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // The AuthorID node is added first and only then filled, because SetDNSAuthorID
            // returns an error when AuthorID is missing. SetDNSAuthorID's own result is ignored.
            Return ret = AppendDNSAuthorIDNode(ref odProfile, odDefault);
            if (Return.retSuccess != ret) { return ret; }

            SetDNSAuthorID(ref odProfile);

            return Return.retSuccess;
        }

        private Return AppendDNSAuthorIDNode(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Appends the default AuthorID under the profile's DNS active profile node. Only
                // the name and inner XML are copied, so any attributes on the default node are not
                // carried over.
                string strNodeXPath = "/Profile/AuthorInformation/Workflow/VoiceRecognition2/DNS/ActiveProfile/AuthorID";
                XmlNode xmlDefaultData = odDefault.getXmlNode(strNodeXPath);
                if (xmlDefaultData == null)
                {
                    string message = string.Format("xNode[{0}] is null", strNodeXPath);
                    Logger.event_("AppendDNSAuthorIDNode", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return (Return.retError);
                }

                // The new node is appended under strWfVRDNSActiveProfileXPath, while the existence
                // check uses strNodeXPath. Both have to name the same ActiveProfile node, or a
                // later run will not find the node it appended.
                XmlNode xmlProfile = odProfile.getXmlNode(strWfVRDNSActiveProfileXPath);
                if (xmlProfile == null)
                {
                    string message = string.Format("odProfile xParentNode[{0}] is null", strWfVRDNSActiveProfileXPath);
                    Logger.event_("AppendDNSAuthorIDNode", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return (Return.retError);
                }

                //Abandon if the dictation node exists
                if (odProfile.getXmlNode(strNodeXPath) != null) { return Return.retSuccess; }

                XmlElement xmlElement = odProfile.XML.CreateElement(xmlDefaultData.Name);
                xmlElement.InnerXml = xmlDefaultData.InnerXml;

                if (xmlProfile.AppendChild(xmlElement) == null)
                {
                    return Return.retError;
                }

                return Return.retSuccess;
            }
            catch (Exception)
            {
                return Return.retError;
            }
        }

        private Return SetDNSAuthorID(ref OdProfileData odProfile)
        {
            // Looks up the author whose Id matches UseName and copies that Id into AuthorID.
            try
            {
                // The "UseName" node has a "Coincides with the Author Name" Node in the Author Node "ID<-->Name".
                string strUseNameNodeXPath = "/Profile/AuthorInformation/Workflow/VoiceRecognition2/DNS/ActiveProfile/UseName";
                string strAuthorIdNodeXPath = "/Profile/AuthorInformation/Workflow/VoiceRecognition2/DNS/ActiveProfile/AuthorID";

                XmlNode xmlUseNameNode = odProfile.getXmlNode(strUseNameNodeXPath);
                if (xmlUseNameNode == null)
                {
                    string message = string.Format("xNode[{0}] is null", strUseNameNodeXPath);
                    Logger.event_("SetDNSAuthorID", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                    return (Return.retError);
                }
                string useName = xmlUseNameNode.InnerXml;

                // An empty or whitespace-only UseName leaves AuthorID as it was copied from the
                // default and counts as success.
                if (string.IsNullOrWhiteSpace(useName)) { return Return.retSuccess; }

                string strAuthorNodeXPath = "/Profile/AuthorInformation/Workflow/Author/AuthorList/AuthorIDList";
                XmlNode xmlAuthorNode = odProfile.getXmlNode(strAuthorNodeXPath);
                // does not exist the Author is unset state.
                if (xmlAuthorNode == null) { return Return.retSuccess; }

                XmlNodeList xmlAuthorList = xmlAuthorNode.ChildNodes;
                if (xmlAuthorList == null) { return Return.retSuccess; }

                foreach (XmlNode xmlAuthor in xmlAuthorList)
                {
                    XmlNode nodeId = xmlAuthor.SelectSingleNode("Id");
                    // string.Compare with ignoreCase set to true uses the current culture. The
                    // author's own Id text is written, so UseName "abc" matching Id "ABC" stores
                    // "ABC", and only the first match is used. An author entry without an Id child
                    // makes nodeId null, and the resulting exception becomes retError.
                    if (0 == string.Compare(nodeId.InnerText, useName, true))
                    {
                        XmlNode xmlAuthorIdData = odProfile.getXmlNode(strAuthorIdNodeXPath);
                        if (xmlAuthorIdData == null)
                        {
                            string message = string.Format("xNode[{0}] is null", strAuthorIdNodeXPath);
                            Logger.event_("SetDNSAuthorID", Logger.LogLevel.ERR, message, Logger.GetCurrentMethod());
                            return (Return.retError);
                        }

                        xmlAuthorIdData.InnerText = nodeId.InnerText;
                        return Return.retSuccess;
                    }
                }

                // Err Auther node does not exist, process success
                return Return.retSuccess;
            }
            catch (Exception)
            {
                return Return.retError;
            }
        }

        private Return UpdateConfigFile_6_0_0_2forUnlockDS2400(ref OdProfileData odProfile)
        {
            try
            {
                // A missing DS-2400 device node under DM is an error. A device node with no
                // children returns success without changing even its own attributes.
                string strNodeXPath = string.Format(strDvDeviceXPath, strDm, "DS-2400");
                XmlNode xmlProfile = odProfile.getXmlNode(strNodeXPath);
                if (xmlProfile == null) { return Return.retError; }

                if (!xmlProfile.HasChildNodes) { return Return.retSuccess; }

                // Unlock the group/fixed/transferlock attribute under the DS-2400 node.
                Unlock(xmlProfile);
            }
            catch (System.Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;

        }

        private void Unlock(XmlNode node)
        {
            // Recursively clears lock markers on the node and all its descendants: the group and
            // fixed attributes become empty strings and the transfer-lock attribute becomes "0".
            // Absent attributes are not created. Attributes is null for non-element nodes such as
            // text, so those nodes are skipped.
            if (node.Attributes != null)
            {
                XmlAttribute groupAttribute = node.Attributes[GroupXName];
                if (groupAttribute != null)
                {
                    groupAttribute.InnerXml = string.Empty;
                }

                XmlAttribute fixedAttribute = node.Attributes[FixedXName];
                if (fixedAttribute != null)
                {
                    fixedAttribute.InnerXml = string.Empty;
                }
                XmlAttribute transferLockAttribute = node.Attributes[strTransferLock];
                if (transferLockAttribute != null)
                {
                    transferLockAttribute.InnerXml = "0";
                }
            }

            // The recursion goes as deep as the XML tree under the device node.
            if (node.HasChildNodes)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    Unlock(childNode);
                }
            }
        }

        /// <summary>
        /// Sort Option Profile from Version6.0.0.2 To 6.1.0.0
        /// Delete RootFolder node form FolderDesign Node.
        /// Delete LocalModePath structure form Folder Root node
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_0_0_2forRootFolderSettings(ref OdProfileData odProfile)
        {
            // Both steps catch exceptions inside their per-mode loops, and their Return values are
            // ignored here.
            try
            {
                this.UpdateConfigFile_6_0_0_2ForDeleteRootFolder(ref odProfile);

                this.UpdateConfigFile_6_0_0_2ForLocalModePath(ref odProfile);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        private Return UpdateConfigFile_6_0_0_2ForDeleteRootFolder(ref OdProfileData odProfile)
        {
            // For DM and then TM, removes the RootFolder child from the FolderDesign node.
            // SelectSingleNode picks only the first RootFolder, so one is removed per call. A
            // missing node or an exception moves on to the next mode.
            foreach (String strMode in new String[] { strDm, strTm })
            {
                string strFolderDesignXPath = string.Format(strFdFolderDesignXPath, strMode);
                try
                {
                    XmlNode xmlFolderDesign = odProfile.getXmlNode(strFolderDesignXPath);
                    if (xmlFolderDesign == null)
                    {
                        continue;
                    }

                    XmlNode xmlRootFolder = xmlFolderDesign.SelectSingleNode("RootFolder");
                    if (xmlRootFolder == null)
                    {
                        continue;
                    }

                    XmlNode xmlResult = xmlFolderDesign.RemoveChild(xmlRootFolder);
                    continue;
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return Return.retSuccess;
        }

        private Return UpdateConfigFile_6_0_0_2ForLocalModePath(ref OdProfileData odProfile)
        {
            // For DM and then TM, removes the group and fixed attributes from each folder's
            // Attribultes/LocalModePath node. The attributes themselves are removed, whereas
            // Unlock only clears their values. The XPath is matched literally, so the element name
            // must be spelled exactly as in the document.
            foreach (String strMode in new String[] { strDm, strTm })
            {
                string strFolderListXPath = string.Format(strFdFolderListXPath, strMode);
                try
                {
                    XmlNodeList xmlFolderList = odProfile.getXmlNodes(strFolderListXPath);

                    if (xmlFolderList == null)
                    {
                        continue;
                    }

                    foreach (XmlNode xmlFolder in xmlFolderList)
                    {
                        XmlNode xmlRootFolder = xmlFolder.SelectSingleNode("Attribultes/LocalModePath");
                        if (xmlRootFolder != null)
                        {
                            XmlAttribute groupAttribute = xmlRootFolder.Attributes[GroupXName];

                            if (groupAttribute != null)
                            {
                                xmlRootFolder.Attributes.Remove(groupAttribute);
                            }

                            XmlAttribute fixedAttribute = xmlRootFolder.Attributes[FixedXName];

                            if (fixedAttribute != null)
                            {
                                xmlRootFolder.Attributes.Remove(fixedAttribute);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // An exception in one mode skips that mode's remaining folders, including
                    // attributes not yet removed, and moves on to the next mode.
                    continue;
                }
            }

            return Return.retSuccess;
        }

        protected Return UpdateConfigFile_6_1_0_0(ref String profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Nothing is changed if either document is null.
            if (odProfile == null || odDefault == null)
            {
                return (Return.retError);
            }

            // The Return values of these four steps are ignored, so a failure here does not stop
            // the upgrade.
            this.UpdateConfigFile_6_1_0_0forDvTransferAttribute(ref odProfile);

            this.UpdateConfigFile_6_1_0_0forDvPedalCustomize(ref odProfile, odDefault);
            this.UpdateConfigFile_6_1_0_0forKeyboardSettings(ref odProfile, odDefault);
            this.UpdateConfigFile_6_1_0_0forDVFunctionButton(ref odProfile);

            if (Return.retSuccess != this.UpdateConfigFile_6_1_0_0forAdaptationDataFolder(ref odProfile, odDefault))
            {
                return (Return.retError);
            }

            if (Return.retSuccess != this.UpdateConfigFile_6_1_0_0forForwardedFolder(ref odProfile, odDefault))
            {
                return (Return.retError);
            }

            if (Return.retSuccess != this.UpdateConfigFile_6_1_0_0forAdaptationRuleList(ref odProfile, odDefault))
            {
                return (Return.retError);
            }

            if (Return.retSuccess != this.UpdateConfigFile_6_1_0_0forDVFunctionButtonList(ref odProfile, odDefault))
            {
                return (Return.retError);
            }

            if (Return.retSuccess != this.UpdateConfigFile_6_1_0_0forDVFolderVoiceRecognition(ref odProfile, odDefault))
            {
                return (Return.retError);
            }

            if (Return.retSuccess != this.UpdateConfigFile_6_1_0_0forWfRenameFormatList(ref odProfile))
            {
                return (Return.retError);
            }

            // The version is written only after every checked step has succeeded.
            profileVersion = "6.2.0.0";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }
        #endregion
    }
}
