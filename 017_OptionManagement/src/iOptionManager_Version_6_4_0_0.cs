using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace OptionManagement
{
    public partial class IOptionManager
    {
        /// <summary>
        /// Update config file (profile) from version 6.4.0.x to 7.0.0.0
        /// </summary>
        /// <param name="profileVersion"></param>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        protected Return UpdateConfigFile_6_4_0_1(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            MethodBase method;

            method = MethodBase.GetCurrentMethod();
            iDssLog_.Info(method, "IN");

            // Both documents are required because most steps copy template nodes from odDefault
            // into odProfile. A null here returns before any step has touched the profile, so its
            // version is unchanged.
            if (null == odProfile || null == odDefault)
            {
                iDssLog_.Error(method, "(odProfile == null) || (odDefault == null)");
                return Return.retError;
            }

            // isAllSuccess only ever changes from true to false. Steps are not short-circuited, so
            // a failure in one step still lets all later steps apply their edits. The profile can
            // therefore end up partly migrated while its version stays at the old value.
            var isAllSuccess = true;
            // This first step reads queue values through GetAddToRecognitionQueueValue and copies
            // them into each folder's new BackgroundSRQueuing node. It runs well before
            // UpdateConfigFile_6_4_0_1forDeleteAddToRecognitionQueue. Before reordering, check
            // whether the nodes that step removes are the ones read here.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forFolderBackgroundSR(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forFolderBackgroundSR != Return.retSuccess");
                isAllSuccess = false;
            }

            // Adds the speech recognition folders for each module when they are missing, and seeds
            // their enabled state from values already in the profile.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forSRFolder(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forSRFolder != Return.retSuccess");
                isAllSuccess = false;
            }

            // Reparents each module's adaptation folder under folder A. This step fails if that
            // folder node is absent from the profile.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forAdaptationFolder(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forAdaptationFolder != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDNSPromptOption(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forDNSPromptOption != Return.retSuccess");
                isAllSuccess = false;
            }

            // Only TM rule nodes gain the vocabulary attribute, and the attribute is created by
            // the step itself.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDNSMapRuleVocabulary(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forDNSMapRuleVocabulary != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDNSMap(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forDNSMap != Return.retSuccess");
                isAllSuccess = false;
            }

            // Removes the DSS Classic child under each module's general node. This step returns
            // retSuccess in every case, so it cannot clear isAllSuccess.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDeleteDssClassic(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forDeleteDssClassic != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forProvideFeedback(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forProvideFeedback != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forEmailSSLMode(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forEmailSSLMode != Return.retSuccess");
                isAllSuccess = false;
            }

            // Sets the StartupWizard status of both modules to "1". A missing node is only logged.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forStartupWizard(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forStartupWizard != Return.retSuccess");
                isAllSuccess = false;
            }

            // Removes the DeviceUpdate permission node. A missing DeviceUpdate child counts as
            // success.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDeletePermissionDeviceUpdate(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forDeletePermissionDeviceUpdate != Return.retSuccess");
                isAllSuccess = false;
            }

            // Rewrites the device list. Its removal failures are swallowed and it always returns
            // retSuccess.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDeviceList(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_0forDeleteDeviceList != Return.retSuccess");
                isAllSuccess = false;
            }

            // Moves AlwaysOnTop from PlaybackControl into a new RecordingBar node. It copies
            // nothing when RecordingBar already exists.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forRecordingBar(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forRecordingBar != Return.retSuccess");
                isAllSuccess = false;
            }

            // Removes the AddToRecognitionQueue children from each module's queuing node. Like the
            // other removal-only steps here, it always reports success.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forDeleteAddToRecognitionQueue(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forDeleteAddToRecognitionQueue != Return.retSuccess");
                isAllSuccess = false;
            }

            // The hotkey step also needs the application data held in this.odAppliData, from which
            // it reads each user hotkey's enabled attribute. All three documents are passed by
            // ref.
            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forHotKey(ref odProfile, ref odDefault, ref this.odAppliData))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forHotKey != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forFolderAdaptationQueuing(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forFolderAdaptationQueuing != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forAdaptationRoutingRuleList(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forAdaptationRoutingRuleList != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forUpdate(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forUpdate != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forSoftwareUpdate(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forSoftwareUpdate != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forViewableOptions_Workgroup(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forViewableOptions_Workgroup != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forMnWorkgroup(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forMnWorkgroup != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forFirmwareUpdate(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forFirmwareUpdate != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forEmailProfileConnection(ref odProfile))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forEmailProfileConnection != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forHandControlerRS32(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forHandControlerRS32 != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_0forNewDeviceNode(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_0forNewDeviceNode != Return.retSuccess");
                isAllSuccess = false;
            }

            if (Return.retSuccess != UpdateConfigFile_6_4_0_1forFolderOrder(ref odProfile, odDefault))
            {
                iDssLog_.Error(method, "UpdateConfigFile_6_4_0_1forFolderOrder != Return.retSuccess");
                isAllSuccess = false;
            }

            // Only a fully successful run stamps the profile. profileVersion is updated for the
            // caller, and SetProfileVersion writes the same string into odProfile. On failure
            // neither the ref string nor the stored version changes.
            if (isAllSuccess)
            {
                profileVersion = "7.0.0.0";
                SetProfileVersion(profileVersion, ref odProfile);
                iDssLog_.Info(method, "version update = [{0}]", profileVersion);
                return Return.retSuccess;
            }
            else
            {
                return Return.retError;
            }

        }

        /// <summary>
        /// update node for Hotkey.
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <param name="odAppliData"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forHotKey(ref OdProfileData odProfile, ref OdDefaultData odDefault, ref OdAppliData odAppliData)
        {
            // All three documents are used. Templates come from odDefault, the enabled flags come
            // from odAppliData, and the results go into odProfile.
            if (odProfile == null
                || odDefault == null
                || odAppliData == null)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(),
                    "(odProfile == null) || (odDefault == null) || (odAppliData == null)");
                Assert(MethodBase.GetCurrentMethod(), "odProfile == null || odDefault == null || odAppliData == null");
                return Return.retError;
            }
            try
            {
                var ls = new List<string>();
                ls.Add(strDm);
                ls.Add(strTm);
                // The modules are handled in list order, and Select pairs each with its zero-based
                // index. strDm therefore gets hotKeyNumber 1 and strTm gets 2. That number is
                // formatted into strUsrHotKeyXPath to find the user hotkey node, while the module
                // name is formatted into the keyboard paths.
                foreach (var v in ls.Select((v, i) => new { v, i }))
                {
                    // 「1」から始まるキーに変更　レスポンスファイル作成時もこのキーを使用する
                    var hotKeyNumber = v.i + 1;
                    // pathTemplate is the module's keyboard hotkey path in the profile. Its
                    // Enabled child is the node that receives the copied flag below.
                    var pathTemplate = string.Format(strUsKeyboardHotKeyXPath, v.v);
                    var usrPath = string.Format(strUsrHotKeyXPath, hotKeyNumber.ToString());
                    var hotKeyEnabledTartgetPath = pathTemplate + "/Enabled";
                    var userHotKeyEnabledTargetPath = usrPath + "/enabled";

                    var keyboardXPath = string.Format(strUsKeyboardXPath, v.v);

                    // check node for keyboard
                    var keyboardInformationTargetPath = string.Format(strUsKeyboardHotKeyXPath, v.v);
                    // Ensures the keyboard hotkey node exists in the profile by importing it from
                    // odDefault under keyboardXPath. The returned value is not checked, so the
                    // setValue call below runs whether or not anything was appended.
                    AppendNode(keyboardInformationTargetPath, keyboardXPath, ref odProfile, odDefault);

                    // user option node for each.
                    var targetNode = odAppliData.getXmlNode(usrPath);
                    // A missing user hotkey node ends the whole step with retError. When it is
                    // strTm's node that is missing, strDm's value has already been written.
                    if (targetNode == null)
                    {
                        iDssLog_.Error(MethodBase.GetCurrentMethod(), "targetNode == null");
                        Assert(MethodBase.GetCurrentMethod(), "targetNode == null");
                        return Return.retError;
                    }
                    // The cast throws if the node is not an element, and the catch turns that into
                    // retError. GetAttribute yields an empty string when the attribute is absent,
                    // and that string is what gets written.
                    var enabledValue = ((XmlElement)targetNode).GetAttribute(strUsrHotKeyEnabled);
                    odProfile.setValue(hotKeyEnabledTartgetPath, enabledValue);
                }
                return Return.retSuccess;
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }
        }

        /// <summary>
        /// Update node for Add Background queuing on node /Profile/{DM||1}/OptionItem/FolderList//Actions
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forFolderBackgroundSR(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both documents must be present, because the template comes from odDefault and the
            // edits go into odProfile.
            if (null == odDefault || null == odProfile)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), "(odProfile == null) || (odDefault == null)");
                Assert(MethodBase.GetCurrentMethod(), "odDefault == null || odProfile == null");
                return Return.retError;
            }

            try
            {
                // modules1 drives the outer loop. folderTypes1 and folderTypes2 are the folder
                // type lists handed to GetNeedsTakeOver, and only the TM list carries an inbox
                // entry (nine entries against eight).
                var modules1 = new[] { strDm, strTm };
                var folderTypes1 = new[]
                    {
                        FolderType.DM_DownloadTray,
                        FolderType.DM_FolderA,
                        FolderType.DM_FolderB,
                        FolderType.DM_FolderC,
                        FolderType.DM_FolderD,
                        FolderType.DM_FolderE,
                        FolderType.DM_FolderF,
                        FolderType.DM_FolderG,
                    };
                var folderTypes2 = new[]
                    {
                        FolderType.TM_DownloadTray,
                        FolderType.TM_FolderA,
                        FolderType.TM_FolderB,
                        FolderType.TM_FolderC,
                        FolderType.TM_FolderD,
                        FolderType.TM_FolderE,
                        FolderType.TM_FolderF,
                        FolderType.TM_FolderG,
                        FolderType.TM_Inbox,
                    };

                // For DM, TM
                foreach (var module in modules1)
                {
                    // Get Folder list
                    var targetNodePath = string.Format(strFdFolderListXPath, module);
                    // A module with no folder list is logged and skipped rather than failed, so
                    // the other module is still processed.
                    var xFolderList = odProfile.getXmlNodes(targetNodePath);
                    if (null == xFolderList)
                    {
                        iDssLog_.Error(MethodBase.GetCurrentMethod(), "xFolderList == null");
                        Assert(MethodBase.GetCurrentMethod(), "xFolderList == null");
                        continue;
                    }

                    // Get default add node.
                    var defaultNodePath = targetNodePath + "/Actions/BackgroundSRQueuing";
                    // The template is looked up in the default document at the profile's folder
                    // list path plus /Actions/BackgroundSRQueuing. If it is missing, the step
                    // returns retError and keeps any nodes already added for an earlier module.
                    var defaultNode = odDefault.getXmlNode(defaultNodePath);
                    if (null == defaultNode)
                    {
                        iDssLog_.Error(MethodBase.GetCurrentMethod(), "targetNode == null");
                        Assert(MethodBase.GetCurrentMethod(), "targetNode == null");
                        return Return.retError;
                    }

                    // Both queue values are read once per module, before any folder is changed.
                    // They are then reused for every folder that takes a value over.
                    var addToRecognitionQueueValue1 = GetAddToRecognitionQueueValue(ref odProfile, strWfVRBGAddToQXPath, module);
                    var addToRecognitionQueueValue2 = GetAddToRecognitionQueueValue(ref odProfile, strWfVRBGAddToQ2XPath, module);

                    // Any module other than strDm uses the TM folder type list.
                    var folderTypes = (module == strDm) ? folderTypes1 : folderTypes2;

                    foreach (XmlNode xFolder in xFolderList)
                    {
                        // Folders without an Actions child are logged and skipped, and nothing is
                        // added to them.
                        var xActions = GetChildNode(xFolder, FdFolderActionsName);
                        if (null == xActions)
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "parentNode == null");
                            Assert(MethodBase.GetCurrentMethod(), "parentNode == null");
                            continue;
                        }

                        // A folder that already has BackgroundSRQueuing is left as it is, so a
                        // rerun does not add a second copy.
                        var xAlreadyQueueing = GetChildNode(xActions, FdFolderBackgroundSRQueuing);
                        if (xAlreadyQueueing != null)
                        {
                            iDssLog_.Info(MethodBase.GetCurrentMethod(), "queuingNode != null");
                            continue;
                        }

                        // Import default node.
                        var appendedNode = odProfile.XML.ImportNode(defaultNode, true);
                        if (null == appendedNode)
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendedNode == null");
                            Assert(MethodBase.GetCurrentMethod(), "appendedNode == null");
                            return Return.retError;
                        }

                        // Get take over flag.
                        bool isTakeOver;
                        bool isInbox;
                        // The two outputs decide below whether the imported node's queue value is
                        // overwritten, and which of the two values read above is used.
                        if (false == GetNeedsTakeOver(ref odProfile, xFolder, folderTypes, module, out isTakeOver, out isInbox))
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "!this.GetNeedsTakeOver(ref odProfile, xFolder, folderTypes, module, out isTakeOver, out isInbox)");
                            Assert(MethodBase.GetCurrentMethod(), "!this.GetNeedsTakeOver(ref odProfile, xFolder, folderTypes, module, out isTakeOver, out isInbox)");
                            continue;
                        }

                        if (isTakeOver)
                        {
                            // For take-over folders, the template's AddToRecognitionQueue child is
                            // overwritten. Inbox folders get the value read through
                            // strWfVRBGAddToQ2XPath, and all others get the one read through
                            // strWfVRBGAddToQXPath. If GetChildNode returns null, the dereference
                            // throws and the whole step returns retError through the catch.
                            var addToQNode = GetChildNode(appendedNode, FdFolderAddToRecognitionQueueName);
                            if (isInbox)
                            {
                                addToQNode.InnerText = addToRecognitionQueueValue2;
                            }
                            else
                            {
                                addToQNode.InnerText = addToRecognitionQueueValue1;
                            }
                        }


                        // Append to parent.

                        if (null == xActions.AppendChild(appendedNode))
                        {
                            // A failed append is only logged and asserted. The loop moves on, and
                            // the step can still report success.
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendingNode is null. path={0}", defaultNodePath);
                            Assert(MethodBase.GetCurrentMethod(), "appendingNode is null. path={0}", defaultNodePath);
                        }
                    } // foreach xFolder
                } // foreach path
                // Reached even when folders or whole modules were skipped above. Only a missing
                // template, a failed import or an exception yields retError.
                return Return.retSuccess;
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }
        }

        /// <summary>
        /// Update node for SR folders for Folder Backgound SR queuing
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forSRFolder(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // For each module, four folder nodes are ensured: recognition, queue, finished and
            // adaptation waiting list.
            var modules1 = new[] { strDm, strTm };
            var folderTypes1 = new[]
                    {
                        FolderType.DM_SpeechRecognition,
                        FolderType.DM_SpeechRecognitionQueue,
                        FolderType.DM_SpeechRecognitionFinished,
                        FolderType.DM_AdaptationWaitingList,
                    };
            var folderTypes2 = new[]
                    {
                        FolderType.TM_SpeechRecognition,
                        FolderType.TM_SpeechRecognitionQueue,
                        FolderType.TM_SpeechRecognitionFinished,
                        FolderType.TM_AdaptationWaitingList,
                    };

            // The arguments are not null-checked. A null odProfile throws inside this try and
            // comes back as retError after the assert.
            try
            {
                // For DM, TM
                foreach (var module in modules1)
                {
                    var folderTypes = (module == strDm) ? folderTypes1 : folderTypes2;

                    // Enabledにセットする値を取得
                    var xParentPath1 = string.Format(strFdFolderAppendXPath, module);
                    // Every missing folder of the module is appended under this one parent node.
                    // Without it, the step fails before that module is touched.
                    var xAppendTo = odProfile.getXmlNode(xParentPath1);
                    if (null == xAppendTo)
                    {
                        iDssLog_.Error(MethodBase.GetCurrentMethod(), "parentNode is null. path=[{0}]", xParentPath1);
                        Assert(MethodBase.GetCurrentMethod(), "parentNode is null. path=[{0}]", xParentPath1);
                        return Return.retError;
                    }

                    // Both values come from the existing profile and are computed once per module.
                    // SetSRFolderEnabled then applies them to each new folder together with that
                    // folder's type.
                    var enabledVoiceRecognitionValue = GetEnabledVoiceRecognitionValue(ref odProfile, module);
                    var doAdaptationValue = GetDoAdaptationValue(ref odProfile, module);

                    foreach (var folderType in folderTypes)
                    {
                        // 対象ノードが存在する場合はスキップ
                        var xTargetPath1 = string.Format(strFdFolderXPath, module, (int)folderType);
                        var xTarget = odProfile.getXmlNode(xTargetPath1);
                        if (null != xTarget)
                        {
                            iDssLog_.Info(MethodBase.GetCurrentMethod(), "targetNode != null. targetNodePath=[{0}]", xTargetPath1);
                            continue;
                        }

                        // ノードをコピー
                        var xDefaultTarget = odDefault.getXmlNode(xTargetPath1);
                        // The default document must contain every folder path in the lists. A
                        // missing one ends the step and leaves the folders imported before it in
                        // the profile.
                        if (null == xDefaultTarget)
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "defaultTargetNode != null. targetNodePath=[{0}]", xTargetPath1);
                            return Return.retError;
                        }

                        // インポート
                        var appendNode = odProfile.XML.ImportNode(xDefaultTarget, true);
                        if (null == appendNode)
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendNode is null. path=[{0}]", xTargetPath1);
                            return Return.retError;
                        }

                        // 値をセット
                        if (false == SetSRFolderEnabled(appendNode, enabledVoiceRecognitionValue, doAdaptationValue, folderType))
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "!this.SetSRFolderEnabled(appendNode, enabledVoiceRecognitionValue, doAdaptationValue, folderType)");
                            return Return.retError;
                        }

                        // Append to parent.
                        if (null == xAppendTo.AppendChild(appendNode))
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", xTargetPath1);
                            Assert(MethodBase.GetCurrentMethod(), "appendedNode is null. path={0}", xTargetPath1);
                            return Return.retError;
                        }
                    }
                }
                return Return.retSuccess;
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                Assert(MethodBase.GetCurrentMethod(), ex.Message, ex.StackTrace);
                return Return.retError;
            }
        }

        /// <summary>
        /// Update node for Adaptation folder.
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forAdaptationFolder(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // No template is imported here. The adaptation folder must already exist in the
            // profile, and only its parent attribute is rewritten. If strDm's folder is missing,
            // the step returns before strTm is checked.
            try
            {
                var modules = new[] { strDm, strTm };
                foreach (var module in modules)
                {
                    string xTargetPath1;
                    if (module.Equals(strDm))
                    {
                        xTargetPath1 = string.Format(strFdFolderXPath, module, (int)FolderType.DM_AdaptationFolder);
                    }
                    else
                    {
                        xTargetPath1 = string.Format(strFdFolderXPath, module, (int)FolderType.TM_AdaptationFolder);
                    }
                    
                    var xTarget = odProfile.getXmlNode(xTargetPath1);
                    if (null == xTarget)
                    {
                        iDssLog_.Error(MethodBase.GetCurrentMethod(), "targetNode == null. targetNodePath=[{0}]", xTargetPath1);
                        return Return.retError;
                    }

                    // Update parentId
                    if (module.Equals(strDm))
                    {
                        // The parent attribute receives FolderA's integer value as a string.
                        // XmlAttributeCollection's name indexer returns null for an absent
                        // attribute, so a folder without FdFolderParentName throws here and the
                        // catch returns retError.
                        xTarget.Attributes[FdFolderParentName].Value = ((int)FolderType.DM_FolderA).ToString();
                    }
                    else
                    {
                        xTarget.Attributes[FdFolderParentName].Value = ((int)FolderType.TM_FolderA).ToString();
                    }
                }
                return Return.retSuccess;
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }
        }

        /// <summary>
        /// Ensures the DNS PromptOption node exists under strDm's DNS settings, and leaves the
        /// lookup, import and append to AppendNode. Only an explicit retError from AppendNode fails
        /// the step; any other result counts as success. strTm is not touched.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forDNSPromptOption(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                //  Windows > DNS > PromptOption node append
                var targetPath = string.Format(strWfVRDNSPromptOptionXPath, strDm);
                var parentPath = string.Format(strWfVRDNSXPath, strDm);

                var result = AppendNode(targetPath, parentPath, ref odProfile, odDefault);
                if (result == Return.retError)
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// Gives every TM DNS map rule node an attribute named WfVRDNSMapRuleVocabularyXName when
        /// it lacks one. CreateAttribute creates that attribute with no value, and existing
        /// attributes are left alone whatever their value. A null rule list fails the step, while
        /// an empty list succeeds with no change.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forDNSMapRuleVocabulary(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                XmlAttribute xAttr;

                var ruleListPath = string.Format(WfVRDNSMapRuleXPath, strTm);

                var ruleNodeList = odProfile.getXmlNodes(ruleListPath);
                if (null == ruleNodeList)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "ruleNodeList == null. targetNodePath=[{0}]", ruleListPath);
                    return Return.retError;
                }
                foreach (XmlNode xRuleNode in ruleNodeList)
                {
                    var hasAttribute = false;

                    // Attributes are matched by exact name, and the scan stops at the first match.
                    foreach (var attribute in xRuleNode.Attributes)
                    {
                        if (((XmlAttribute)attribute).Name == WfVRDNSMapRuleVocabularyXName)
                        {
                            hasAttribute = true;
                            break;
                        }
                    }
                    if (!hasAttribute)
                    {
                        xAttr = odProfile.XML.CreateAttribute(WfVRDNSMapRuleVocabularyXName);
                        if (xRuleNode.Attributes.Append(xAttr) == null)
                        {
                            iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendedAttribute is null. path={0}", ruleListPath);
                            Assert(MethodBase.GetCurrentMethod(), "appendedAttribute is null. path={0}", ruleListPath);
                            return Return.retError;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Adds the DNS Map node under strDm's DNS node as a copy from the default document. If the
        /// node is already present, the step succeeds without changes.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forDNSMap(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                //  Windows > DNS > Map node append
                var targetPath = string.Format(WfVRDNSMapXPath, strDm);
                var parentPath = string.Format(strWfVRDNSXPath, strDm);

                var targetNode = odProfile.getXmlNode(targetPath);
                if (null != targetNode)
                {
                    iDssLog_.Info(MethodBase.GetCurrentMethod(), "targetNode != null. path=[{0}]", targetPath);
                    return Return.retSuccess;
                }

                var appenddnNodeTo = odProfile.getXmlNode(parentPath);
                if (null == appenddnNodeTo)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "parentNode is null. path={0}", parentPath);
                    Assert(MethodBase.GetCurrentMethod(), "parentNode is null. path={0}", parentPath);
                    return Return.retError;
                }

                targetNode = odDefault.getXmlNode(targetPath);
                if (null == targetNode)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "targetNode is null. path={0}", targetPath);
                    Assert(MethodBase.GetCurrentMethod(), "targetNode is null. path={0}", targetPath);
                    return Return.retError;
                }

                var appendNode = odProfile.XML.ImportNode(targetNode, true);
                if (null == appendNode)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetPath);
                    Assert(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetPath);
                    return Return.retError;
                }

                // SetActiveProfileToMap edits the imported copy using the current profile before
                // the copy is attached. When it returns false, the step fails with nothing logged
                // here and nothing appended.
                if (!SetActiveProfileToMap(ref odProfile, appendNode))
                {
                    return Return.retError;
                }

                if (null == appenddnNodeTo.AppendChild(appendNode))
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetPath);
                    Assert(MethodBase.GetCurrentMethod(), "appendedNode is null. path={0}", targetPath);
                    return Return.retError;
                }
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// DSS Classic対応
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forDeleteDssClassic(ref OdProfileData odProfile)
        {
            // For each module, removes the child selected by WfGeneralDssClassicName from the
            // general settings node. Missing nodes and exceptions are skipped per module, and the
            // method returns retSuccess in every case.
            var ls = new[] { strDm, strTm };
            foreach (var v in ls)
            {
                var targetPath = string.Format(strWfGeneralXPath, v);
                try
                {
                    var targetNode = odProfile.getXmlNode(targetPath);
                    if (null == targetNode)
                    {
                        continue;
                    }
                    // SelectSingleNode evaluates the name as an XPath relative to the general
                    // node, so only the first match is removed.
                    var removeNode = targetNode.SelectSingleNode(WfGeneralDssClassicName);
                    if (null == removeNode)
                    {
                        continue;
                    }
                    targetNode.RemoveChild(removeNode);
                }
                catch (Exception)
                {
                }
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Overwrites the text of each module's ApplicationStatus/StartupWizard node with "1", and
        /// only logs a module that lacks the node. An exception returns retError at once, so strTm
        /// is not processed if strDm's update throws.
        /// </summary>
        private Return UpdateConfigFile_6_4_0_1forStartupWizard(ref OdProfileData odProfile)
        {

            var ls = new[] { strDm, strTm };
            foreach (var v in ls)
            {
                var targetPath = $"/Profile/{v}/ApplicationStatus/StartupWizard";
                try
                {
                    var targetNode = odProfile.getXmlNode(targetPath);
                    if (null == targetNode)
                    {
                        iDssLog_.Info(MethodBase.GetCurrentMethod(), "node == null");
                        continue;
                    }
                    targetNode.InnerText = "1";
                }
                catch (Exception ex)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                    return Return.retError;
                }
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Device Updateノード削除
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forDeletePermissionDeviceUpdate(ref OdProfileData odProfile)
        {
            // The permission path is used as is, not formatted per module, so DeviceUpdate is
            // removed from a single node only.
            var targetPath = strMnPermissionXPath;

            try
            {
                // If the permission node is not found and getXmlNode returns null, the
                // SelectSingleNode call throws and the catch returns retError.
                var mnPermissionNode = odProfileData.getXmlNode(targetPath);
                var removeNode = mnPermissionNode.SelectSingleNode("DeviceUpdate");

                if (null == removeNode)
                {
                    return Return.retSuccess;
                }

                // Device Updateノードを削除する
                mnPermissionNode.RemoveChild(removeNode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// Device update　デバイス追加
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forDeviceList(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Three device nodes are removed and five are appended from the default document. None
            // of these results are checked, so they never make the step fail.
            RemoveNodeForDevice("GeneralDevice", ref odProfile);
            RemoveNodeForDevice("DR-2000", ref odProfile);
            RemoveNodeForDevice("DR-1000", ref odProfile);

            AppendNodeForDevice("RM-4110S", ref odProfile, odDefault);
            AppendNodeForDevice("RM-4100S", ref odProfile, odDefault);
            AppendNodeForDevice("RM-4015P", ref odProfile, odDefault);
            AppendNodeForDevice("RM-4010P", ref odProfile, odDefault);
            AppendNodeForDevice("RM-4000P", ref odProfile, odDefault);
            // Each of the 12 device names is crossed with the 14 element ids and the 9 hands-free
            // sub-paths. That gives 168 element removals and 108 hands-free removals, all in
            // strDm's device list.
            var devices = new[] { "DS-2800", "DS-2400", "DS-2500", DS3400, DS5000, DS7000, DS3500, DS5500, DR2300, DR2200, "DR-2100", DR1200 };
            var ids = new[] { "1", "101", "102", "103", "104", "105", "106", "107", "108", "109", "110", "111", "114", "301" };
            var ps = new[] { "/Operation", "/PushMode", "/REWPedal", "/LISTENPedal", "/FFPedal", "/LEFTPedal", "/TOPPedal", "/RIGHTPedal", "/CENTERPedal" };
            foreach (var device in devices)
            {
                // elements
                foreach (var id in ids)
                {
                    try
                    {
                        // For example, device "DS-2800" with id "101" removes the node at
                        // strDvDeviceElementXPath formatted with strDm, "DS-2800" and "101". Each
                        // removal has its own try, so one failure does not stop the rest.
                        odProfileData.removeXmlNode(string.Format(strDvDeviceElementXPath, strDm, device, id));
                    }
                    catch (Exception)
                    {
                    }
                }
                foreach (var p in ps)
                {
                    try
                    {
                        // The path selects the element with type 112 and id 12 under the given
                        // group and fixed attribute filters, then appends one sub-path from ps,
                        // for example "/Operation".
                        odProfileData.removeXmlNode(
                            $"/Profile/{strDm}/Device/DeviceList/Device[@name=\"{device}\"]/ElementList/Element[@type=\"112\"][@id=\"12\"]/HandsFreeSetting[@group=\"\"][@fixed=\"\"]" + p);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Always reports success, whatever the individual removals did.
            return Return.retSuccess;
        }

        /// <summary>
        /// RecordingBarノード追加
        /// </summary>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forRecordingBar(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // The target path is used unformatted, while the parent path is formatted with
                // strDm. The new node is imported from the default document at that same target
                // path and appended under strDm's user settings.
                var targetPath = strUsRecordingBarXPath;

                var parentPath = string.Format(strUsUserSettingXPath, strDm);

                // append recording bar
                var targetNode = odProfile.getXmlNode(targetPath);
                // If RecordingBar already exists, the method returns here. On that path, the
                // AlwaysOnTop value is not copied and PlaybackControl is not changed.
                if (null != targetNode)
                {
                    iDssLog_.Info(MethodBase.GetCurrentMethod(), "targetNode != null. path=[{0}]", targetPath);
                    return Return.retSuccess;
                }

                var parentNode = odProfile.getXmlNode(parentPath);
                if (null == parentNode)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "parentNode is null. path={0}", parentPath);
                    Assert(MethodBase.GetCurrentMethod(), "parentNode is null. path={0}", parentPath);
                    return Return.retError;
                }

                targetNode = odDefault.getXmlNode(targetPath);
                if (null == targetNode)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "targetNode is null. path={0}", targetPath);
                    Assert(MethodBase.GetCurrentMethod(), "targetNode is null. path={0}", targetPath);
                    return Return.retError;
                }

                var appendNode = odProfile.XML.ImportNode(targetNode, true);
                if (null == appendNode)
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetPath);
                    Assert(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetPath);
                    return Return.retError;
                }

                if (null == parentNode.AppendChild(appendNode))
                {
                    iDssLog_.Error(MethodBase.GetCurrentMethod(), "appendNode is null. path={0}", targetPath);
                    Assert(MethodBase.GetCurrentMethod(), "appendedNode is null. path={0}", targetPath);
                    return Return.retError;
                }

                // set value of "/Profile/AuthorInformation/UserSetting/PlaybackControl/AlwaysOnTop" in to new node
                var playbackControlPath = @"/Profile/AuthorInformation/UserSetting/PlaybackControl/AlwaysOnTop";
                var playbackControlOldNode = odProfile.getXmlNode(playbackControlPath);
                var recordingBarNewPath = @"/Profile/AuthorInformation/UserSetting/RecordingBar/AlwaysOnTop/Enable";
                odProfile.getXmlNode(recordingBarNewPath).InnerText = playbackControlOldNode.InnerText;

                // old node remove
                var oldNodePath = @"/Profile/AuthorInformation/UserSetting/PlaybackControl";
                var playbackControlNode = odProfile.getXmlNode(oldNodePath);
                // Only the AlwaysOnTop child is removed; the rest of PlaybackControl stays in
                // place.
                var removeNode = playbackControlNode.SelectSingleNode("AlwaysOnTop");
                if (null != removeNode)
                {
                    playbackControlNode.RemoveChild(removeNode);
                }
            }
            catch (Exception ex)
            {
                iDssLog_.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// AddToRecognitionQueueノードを削除する
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_6_4_0_1forDeleteAddToRecognitionQueue(ref OdProfileData odProfile)
        {
            // For each module, removes the AddToRecognitionQueue and AddToRecognitionQueue2
            // children of the background queuing node. A module that lacks the node, or whose
            // removal throws, is skipped, and the method always returns retSuccess.
            var modules = new[] { strDm, strTm };

            foreach (var module in modules)
            {
                //Nodeを削除
                var targetPath = string.Format(strWfVRBGQueuingXPath, module);

                try
                {

                    var nodeToSearch = odProfile.getXmlNode(targetPath);
                    if (null == nodeToSearch) continue;

                    // AddToRecognitionQueueを削除
                    var nodeToRemove = nodeToSearch.SelectSingleNode(FdFolderAddToRecognitionQueueName);
                    if (null != nodeToRemove)
                    {
                        nodeToSearch.RemoveChild(nodeToRemove);
                    }

                    // AddToRecognitionQueue2を削除
                    nodeToRemove = nodeToSearch.SelectSingleNode("AddToRecognitionQueue2");
                    if (null != nodeToRemove)
                    {
                        nodeToSearch.RemoveChild(nodeToRemove);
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
        /// Update config file (profile) from version 7.0.0.0
        /// </summary>
        /// <param name="profileVersion"></param>
        /// <param name="odProfile"></param>
        /// <param name="odDefault"></param>
        /// <returns></returns>
        protected Return UpdateConfigFile_7_0_0_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            iDssLog_.Info(method, "IN");

            // Runs the single Outlook routing rule step. Unlike the 6.4.0.x chain, this method
            // does not null-check the documents and does not log a failing step.
            bool isAllSuccess = true;
            if (Return.retSuccess != UpdateConfigFile_7_0_0_0forOutlookRoutingRule(ref odProfile, odDefault))
            {
                isAllSuccess = false;
            }

            if (isAllSuccess)
            {
                // On success the version becomes ProfileVersion_7_0_0_1 and is written into the
                // profile by SetProfileVersion, the same way the 6.4.0.x chain stamps 7.0.0.0.
                profileVersion = ProfileVersion_7_0_0_1;
                SetProfileVersion(profileVersion, ref odProfile);
                iDssLog_.Info(method, "version update = [{0}]", profileVersion);
                return Return.retSuccess;
            }
            else
            {
                return Return.retError;
            }

        }
    }
}
