/*
 * Migrates a user's profile XML (odProfile) to newer layouts, using the default profile
 * (odDefault) as the template for any node that has to be added. Each step finds nodes by XPath.
 * It then either imports a default node, or copies one by hand into the profile's document. Old
 * values are carried over, some after a numeric remap, and the result is appended, replaced or
 * removed in the profile. Steps report retSuccess or retError, and edits are made in place. A step
 * that fails part way leaves its earlier changes, and most wrappers ignore their sub-steps'
 * results. The 6.0.0.x entry points run their steps and then write the next profile version.
 */
using System;
using System.Reflection;
using System.Xml;
using OptionXML;

namespace OptionManagement
{
    /// <summary> コンフィグレーション管理クラスです</summary>
    public partial class IOptionManager
    {
        #region Update ConfigFile

        #region Update 1_0_13_0
        /// <summary><para type="description">フットスイッチのオプション情報を更新する</para></summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForOldFootSwitchOptions(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Rebuilds the RS-27 element of the TM device list from the default profile's element.
            // It carries over the old Left, Right and Center pedal choices after converting each
            // to the new numbering. The rebuilt element then takes the place of the old one in the
            // profile.
            try
            {
                // The same XPath is used on both profiles, so it finds the matching element in the
                // default and in the user profile.
                string strXPath = string.Format(strDvDeviceElementXPath, strTm, "RS-27", "201");

                XmlNode pDvElement = odDefault.getXmlNode(strXPath);
                XmlNode pOdElement = odProfile.getXmlNode(strXPath);
                // This is the parent list in the user profile, needed later to swap the old
                // element for the rebuilt one.
                XmlNode pOdElementList = odProfile.getXmlNode(string.Format(cstrDvDeviceElementListXPath, strTm, "RS-27"));

                // Any missing node means there is nothing to migrate, so the step counts as
                // success and the profile is left untouched.
                if (pDvElement == null || pOdElement == null || pOdElementList == null)
                {
                    return Return.retSuccess;
                }

                // Each element is reloaded into its own XmlDocument so values can be read and
                // written with absolute paths rooted at /Element, and so that edits never touch
                // the default profile's own tree.
                XmlDocument xmlDocProfile = new XmlDocument();
                xmlDocProfile.LoadXml(pOdElement.OuterXml);
                XmlDocument xmlDocDefault = new XmlDocument();
                xmlDocDefault.LoadXml(pDvElement.OuterXml);

                #region Get Option Info from R5 Profile
                // getValue returns string.Empty for a missing node, so an absent pedal and one
                // with empty text are both skipped below.
                string strLeft = getValue(xmlDocProfile, "/Element/PedalCustomize/Left");
                string strRight = getValue(xmlDocProfile, "/Element/PedalCustomize/Right");
                string strCenter = getValue(xmlDocProfile, "/Element/PedalCustomize/Center");
                #endregion

                #region convert from r5 to r6
                // Left goes to FF, Right to Rew and Center to Listen. A value the converter does
                // not know comes back empty and leaves the default's select value in place.
                // Example: Left "3" converts to "1", which is written to FF/@select.
                if (!strLeft.Equals(string.Empty))
                {
                    string strConvertedValue = ConvertOfPedalCustomFromR5ToR6(strLeft);
                    if (!strConvertedValue.Equals(string.Empty))
                    {
                        setValue(xmlDocDefault, "/Element/PedalCustomize/FF/@select", strConvertedValue);
                    }
                }
                if (!strRight.Equals(string.Empty))
                {
                    string strConvertedValue = ConvertOfPedalCustomFromR5ToR6(strRight);
                    if (!strConvertedValue.Equals(string.Empty))
                    {
                        setValue(xmlDocDefault, "/Element/PedalCustomize/Rew/@select", strConvertedValue);
                    }
                }
                if (!strCenter.Equals(string.Empty))
                {
                    string strConvertedValue = ConvertOfPedalCustomFromR5ToR6(strCenter);
                    if (!strConvertedValue.Equals(string.Empty))
                    {
                        setValue(xmlDocDefault, "/Element/PedalCustomize/Listen/@select", strConvertedValue);
                    }
                }
                #endregion

                // The edited copy of the default element now holds the converted selections. It is
                // imported into the profile's document because a node from another XmlDocument
                // cannot be appended there directly.
                pDvElement = xmlDocDefault.SelectSingleNode("/Element");
                XmlNode pElementImport = odProfile.XML.ImportNode(pDvElement, true);

                if (pElementImport == null)
                {
                    return Return.retError;
                }

                // The old element is removed and the rebuilt one appended, so it ends up as the
                // last child of the element list rather than at the old position.
                pOdElementList.RemoveChild(pOdElement);
                pOdElementList.AppendChild(pElementImport);
            }
            catch (Exception)
            {
                // Any exception ends the step with retError, and changes already made to the
                // profile stay as they are.
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// <para type="description">xmlからの値を取得する</para>
        /// </summary>
        /// <param name="xmlDoc">xml文書</param>
        /// <param name="xPath">xPath</param>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForOldFootSwitchOptions"/>
        /// <returns>Xmlアイテムの値
        /// 1.エラー： string.Empty
        /// 2.上記以外：ターゲットの値</returns>
        private string getValue(XmlDocument xmlDoc, string xPath)
        {
            // Works for element and attribute paths alike, because the InnerText of an attribute
            // is its value; only the first match is used.
            XmlNode pNode = xmlDoc.SelectSingleNode(xPath);

            if (pNode == null)
            {
                // An empty string is also what a present but empty node returns, so callers cannot
                // tell the two cases apart and treat both as no value.
                return string.Empty;
            }

            return pNode.InnerText;
        }

        /// <summary>
        /// <para type="description">xmlに値を設定する</para>
        /// </summary>
        /// <param name="xmlDoc">xml文書</param>
        /// <param name="xPath">xPath</param>
        /// <param name="value">設定する値</param>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForOldFootSwitchOptions"/>
        /// <returns>Xmlアイテムに値を設定</returns>
        private void setValue(XmlDocument xmlDoc, string xPath, string value)
        {
            // A path that matches nothing is ignored silently, so whatever value the target
            // document already holds there stays.
            XmlNode pNode = xmlDoc.SelectSingleNode(xPath);

            if (pNode == null)
            {
                return;
            }

            // Setting InnerText replaces any child content of an element, or the value when the
            // path selects an attribute.
            pNode.InnerText = value;
        }

        /// <summary>
        /// <para type="description">R5コンフィグ [PedalCustomize]値－＞R6コンフィグ相対的{Left][Right][Center値]値</para>
        /// </summary>
        /// <param name="r5Value">R5コンフィグ [PedalCustomize]項目の値</param>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForOldFootSwitchOptions"/>
        /// <returns>r6Value：R6　値<br />1. error・r5Value値異常：string.Empty;</br></returns>
        private string ConvertOfPedalCustomFromR5ToR6(string r5Value)
        {
            // Maps 1 to 2, 2 to 3 and 3 to 1. Any other input, including empty, gives
            // string.Empty, which the caller treats as keep the default.
            string r6Value = string.Empty;
            if (r5Value == "1")
            {
                r6Value = "2";
            }
            else if (r5Value == "2")
            {
                r6Value = "3";
            }
            else if (r5Value == "3")
            {
                r6Value = "1";
            }
            return r6Value;
        }

        /// <summary>Firmwareアップデートダイアログの設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForFirmwareUpdate(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Only a ConfirmationType of "1" is changed, by swapping in the default profile's
            // node. Any other stored value is kept as the user set it.
            const string xpath = "/Profile/IdInformation/Management/FirmwareUpdate/UpdateConfirmation/ConfirmationType";

            try
            {
                XmlNode xPrfConfirmationTypeNode = odProfile.getXmlNode(xpath);

                // Unlike the pedal step, a missing node here is an error rather than a no-op.
                if (xPrfConfirmationTypeNode == null)
                {
                    return Return.retError;
                }

                if (xPrfConfirmationTypeNode.InnerText != "1")
                {
                    return Return.retSuccess;
                }

                XmlNode xPrfUpdateConfirmationNode = odProfile.getXmlNode("/Profile/IdInformation/Management/FirmwareUpdate/UpdateConfirmation");

                if (xPrfUpdateConfirmationNode == null)
                {
                    return Return.retError;
                }

                // The default node is imported into the profile's document first, so ReplaceChild
                // can put it exactly where the old node was among its siblings.
                XmlNode xPrfConfirmationTypeNodeImport = odProfile.XML.ImportNode(odDefault.getXmlNode(xpath), true);

                if (xPrfConfirmationTypeNodeImport == null)
                {
                    return Return.retError;
                }

                xPrfUpdateConfirmationNode.ReplaceChild(xPrfConfirmationTypeNodeImport, xPrfConfirmationTypeNode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>音声認識の設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForVoiceRecognition(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Runs the same migration for the DM and then the TM workflow. A failure in the TM
                // pass returns retError after the DM pass has already changed the profile.
                foreach (string strMode in new string[] { $"/Profile/{strDm}/Workflow", $"/Profile/{strTm}/Workflow" })
                {
                    const string xpathReplaceSourceList = "VoiceRecognition";
                    const string xpathList = "VoiceRecognition2";
                    string strXPathReplaceSource = strMode + "/" + xpathReplaceSourceList;
                    string strXPathList = strMode + "/" + xpathList;

                    // The old VoiceRecognition node is required and stays in place. Its values are
                    // only read, and the new VoiceRecognition2 copy from the default is added
                    // beside it.
                    XmlNode xVoiceRecognitionNode = odProfile.getXmlNode(strXPathReplaceSource);

                    if (xVoiceRecognitionNode == null)
                    {
                        return Return.retError;
                    }

                    // The parent is taken from the old node, so the new node lands under the same
                    // Workflow element.
                    XmlNode xPrfWorkflowNode = xVoiceRecognitionNode.ParentNode;
                    XmlNode xPrfVoiceRecognition2NodeImport = odProfile.XML.ImportNode(odDefault.getXmlNode(strXPathList), true);

                    if (xPrfVoiceRecognition2NodeImport == null)
                    {
                        return Return.retError;
                    }

                    // The noise cancellation setting is carried over under a new path. The old
                    // Others/UseNoiseCancellation text becomes the new
                    // Background/Others/EnableNoiseCancellation text. Both must exist, or this
                    // mode fails before anything is appended for it.
                    XmlNode useNoiseCancellation,backgroundNoiseCancellation;
                    const string useNoiseCancellationXPath = @"Others/UseNoiseCancellation";
                    const string backgroundNoiseCancellationXPath = @"Background/Others/EnableNoiseCancellation";
                    useNoiseCancellation = xVoiceRecognitionNode.SelectSingleNode(useNoiseCancellationXPath);
                    backgroundNoiseCancellation = xPrfVoiceRecognition2NodeImport.SelectSingleNode(backgroundNoiseCancellationXPath);
                    if (useNoiseCancellation == null || backgroundNoiseCancellation == null)
                    {
                        return Return.retError;
                    }
                    backgroundNoiseCancellation.InnerText = useNoiseCancellation.InnerText;

                    // The group and fixed attributes are read from the old node's paths and
                    // written to the matching paths on the new node through GetAttribute and
                    // SetAttribute.
                    string groupValue, fixedValue;
                    GetAttribute(xVoiceRecognitionNode, XPATH_VR_OTHERS_ATTR_GROUP_OLD, out groupValue);
                    SetAttribute(xPrfVoiceRecognition2NodeImport, XPATH_VR_OTHERS_ATTR_GROUP_NEW, groupValue);

                    GetAttribute(xVoiceRecognitionNode, XPATH_VR_OTHERS_ATTR_FIXED_OLD, out fixedValue);
                    SetAttribute(xPrfVoiceRecognition2NodeImport, XPATH_VR_OTHERS_ATTR_FIXED_NEW, fixedValue);

                    // Appending is the last step, after all values are already set on the imported
                    // copy.
                    if (xPrfWorkflowNode.AppendChild(xPrfVoiceRecognition2NodeImport) == null)
                    {
                        return Return.retError;
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>音声認識キーボード設定の設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForVRKeyboardSettings(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Order matters here. The direct recording cancel command is added first, so the VR
            // category's conflict pass, run next, also compares against that command and clears
            // any VR stroke equal to it. The general option command is removed last. Sub-step
            // results are not checked, so this always reports success.
            UpdateUsDirectRecordingCancel(ref odProfile, odDefault);
            UpdateKeyboardSettingsVRCaregory(ref odProfile, odDefault);
            UpdateKeyboardSettingsGeneralVR(ref odProfile, odDefault);
            return Return.retSuccess;
        }

        /// <summary>DDSPlayerのキーボード設定の音声認識カテゴリーを更新する</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForVRKeyboardSettings"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateKeyboardSettingsVRCaregory(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                string xpathList;
                // If category "4" already exists in the profile the step ends at once, and the
                // conflict pass below is skipped as well.
                xpathList = string.Format(strUsKeyboardCategoryForR610orEarlier, "4");
                if (odProfile.getXmlNode(xpathList) != null)
                {
                    return Return.retSuccess;
                }

                // The keyboard node that receives the new category must exist, otherwise the step
                // fails without changes.
                XmlNode xPrfKeyboardNode = odProfile.getXmlNode(strUsKeyboardForR610orEarlier);
                if (xPrfKeyboardNode == null)
                {
                    return Return.retError;
                }

                // The whole category node from the default profile is imported and appended under
                // the keyboard node, and then its commands go through the conflict pass.
                XmlNode xCategoryNodeImport = odProfile.XML.ImportNode(odDefault.getXmlNode(xpathList), true);
                if (xCategoryNodeImport == null)
                {
                    return Return.retError;
                }

                xPrfKeyboardNode.AppendChild(xCategoryNodeImport);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            // Runs only after a successful append, so the freshly added VR strokes are compared
            // with those in categories 1 to 3.
            UpdateConflictVRKeyStrokes(ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>DDSPlayerのキーボード設定（音声認識：直接録音のキャンセルボタンショートカットキーを得る）</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForVRKeyboardSettings"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateUsDirectRecordingCancel(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            string DRCancelattrValue;
            try
            {
                // Looks for command 213 in category "2". If the profile already has it, nothing is
                // done, so a repeat run changes nothing.
                string DRCancelPath = string.Format(strUsKeyboardCategoryForR610orEarlier, "2") + "/CommandList/Command[@id='213']";
                if (odProfile.getXmlNode(DRCancelPath) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode xCategoryRecordingNode = odProfile.getXmlNode(string.Format(strUsKeyboardCategoryForR610orEarlier, "2") + "/CommandList");
                if (xCategoryRecordingNode == null)
                {
                    return Return.retError;
                }

                XmlNode xCommandDRCancelNode = odProfile.XML.ImportNode(odDefault.getXmlNode(DRCancelPath), true);
                if (xCommandDRCancelNode == null)
                {
                    return Return.retError;
                }
                // The imported command's stroke is checked against every command in categories 1
                // to 3 before it is appended, so it cannot match itself. If an existing command
                // already uses that stroke, the new command is appended with an empty stroke.
                GetAttribute(xCommandDRCancelNode, "@storoke", out DRCancelattrValue);
                if (UpdateConflictDRCancelKeyStrokes(ref odProfile, DRCancelattrValue))
                {
                    SetAttribute(xCommandDRCancelNode, "@storoke", "");
                }
                xCategoryRecordingNode.AppendChild(xCommandDRCancelNode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>DDSPlayerのキーボード設定（全般：音声認識カテゴリのラジオボタンをオフにする）</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForVRKeyboardSettings"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateKeyboardSettingsGeneralVR(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Removes command 303 from category 3 of the transcription keyboard. When the
                // command is not there, there is nothing to do and the step succeeds.
                string xOptionCommandNodePath = "/Profile/TranscriptionInformation/UserSetting/Keyboard/Keyboard/Category[@type='3']/CommandList/Command[@id='303']";

                var xOptionCommandNode = odProfile.getXmlNode(xOptionCommandNodePath);
                if (xOptionCommandNode == null)
                {
                    return Return.retSuccess;
                }

                XmlNode xOptionCommandNodeParentNode = xOptionCommandNode.ParentNode;

                if (xOptionCommandNodeParentNode == null)
                {
                    return Return.retError;
                }

                // Removal goes through the parent CommandList; the rest of the category is left as
                // it is.
                xOptionCommandNodeParentNode.RemoveChild(xOptionCommandNode);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>DDSPlayerのキーボード設定（ショートカットキー衝突更新関数）</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForVRKeyboardSettings"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConflictVRKeyStrokes(ref OdProfileData odProfile)
        {
            // The VR command list is fetched once and reused for every comparison. Each command in
            // categories 1, 2 and 3 is compared with the VR commands. The first VR command with
            // the same stroke is cleared, and the existing command keeps its stroke.
            string commandpath = string.Format(strUsKeyboardCategoryForR610orEarlier, 4) + "/CommandList/Command";
            XmlNodeList VRCommandNodeList = odProfile.getXmlNodes(commandpath);
            for (int index = 1; index <= 3; index++)
            {
                string CommandPath = string.Format(strUsKeyboardCategoryForR610orEarlier, index) + "/CommandList/Command";

                XmlNodeList CommandNodeList = odProfile.getXmlNodes(CommandPath);

                foreach (XmlNode NodeX in CommandNodeList)
                {
                    string attrValueVR, attrValuex;

                    // The stroke of the existing command is read once per command and compared
                    // with each VR stroke in turn.
                    GetAttribute(NodeX, "@storoke", out attrValuex);

                    foreach (XmlNode NodeVR in VRCommandNodeList)
                    {
                        GetAttribute(NodeVR, "@storoke", out attrValueVR);

                        // Ordinal comparison is exact and case-sensitive, so strokes that differ
                        // only in letter case are not treated as a clash.
                        if (attrValueVR.Equals(attrValuex, StringComparison.Ordinal))
                        {
                            // set empty and no need to check again
                            SetAttribute(NodeVR, "@storoke", "");
                            // Only the first matching VR command is cleared for this existing
                            // command. If two VR commands share the same stroke, the second keeps
                            // it unless another existing command also matches.
                            break;
                        }
                    }
                }
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// <para type="description">R615より前のバージョンからR1.0.13へ移行する際に、
        /// 調査生成であった「テキスト校正用フォルダ」設定をコンバートする。
        /// 既存の「フォルダ設計」－「マイドキュメント」設定値を
        /// 「ユーザセッティング」－「ワークフロー」－「テキスト校正機能」－「調査生成」先として設定する。
        /// </para>
        /// </summary>
        /// <param name="odProfile"></param>
        /// <returns></returns>
        private Return UpdateConfigFile_1_0_13_0ForVRTextCorrectionExportFolder(ref OdProfileData odProfile)
        {
            try
            {
                // The two arrays are paired by index: DM uses the DM MyDocuments folder type and
                // TM uses the TM one.
                string[] arrayMyDocumentMode = new string[] { strDm, strTm };
                string[] arrayMyDocumentFolderType = new string[] { FolderTypeDMMyDocuments, FolderTypeTMMyDocuments };

                for (int i = 0; i < arrayMyDocumentMode.Length; i++)
                {
                    // Copies the folder path text of the mode's MyDocuments folder into that
                    // mode's workflow export folder setting. Both nodes must exist, or the step
                    // stops with retError. If the TM pass fails, the DM copy has already been
                    // made.
                    string strMyDocFolderPath = string.Format(FdFolderPathXPath, arrayMyDocumentMode[i], arrayMyDocumentFolderType[i]);
                    XmlNode xNodeMyDocFolderPath = odProfile.getXmlNode(strMyDocFolderPath);
                    if (xNodeMyDocFolderPath == null)
                    {
                        MethodBase m = MethodInfo.GetCurrentMethod();
                        return Return.retError;
                    }

                    string strWfVRTextCollectionFolderPath = string.Format(WfVRTextCorrectionExportFolderXPath, arrayMyDocumentMode[i]);
                    XmlNode xNodeWfVRTextCorrectionExportFolder = odProfile.getXmlNode(strWfVRTextCollectionFolderPath);
                    if (xNodeWfVRTextCorrectionExportFolder == null)
                    {
                        MethodBase m = MethodInfo.GetCurrentMethod();
                        return Return.retError;
                    }
                    // The text is copied as is, so an empty folder path becomes an empty export
                    // folder.
                    xNodeWfVRTextCorrectionExportFolder.InnerText = xNodeMyDocFolderPath.InnerText;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>DDSPlayerのキーボード設定（ショートカットキー衝突チェック）</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForVRKeyboardSettings"/>
        /// <returns>True：正常　／　False：異常</returns>
        private bool UpdateConflictDRCancelKeyStrokes(ref OdProfileData odProfile, string CancelAttr)
        {
            // Returns true at the first command in categories 1 to 3 whose stroke text equals
            // CancelAttr exactly; false means no existing command uses that stroke. The index is
            // passed as an int into the category path format.
            for (int index = 1; index <= 3; index++)
            {
                string CommandPath = string.Format(strUsKeyboardCategoryForR610orEarlier, index) + "/CommandList/Command";

                XmlNodeList CommandNodeList = odProfile.getXmlNodes(CommandPath);
                foreach (XmlNode NodeX in CommandNodeList)
                {
                    string attrValuex;

                    GetAttribute(NodeX, "@storoke", out attrValuex);

                    if (CancelAttr.Equals(attrValuex, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>直接録音の設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0forDirectRecording(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Adds NewButton under the DirectRecording node from the default profile only when
                // the profile lacks it, so running the step again changes nothing.
                const string strXpathNewButton = "/Profile/AuthorInformation/Workflow/DirectRecording/NewButton";
                if (odProfile.getXmlNode(strXpathNewButton) != null)
                {
                    return Return.retSuccess;
                }

                // The DirectRecording parent must already exist in the profile; the step never
                // creates it.
                XmlNode xDirectRecordingNode = odProfile.getXmlNode(strWfDirectRecordingXPath);
                if (xDirectRecordingNode == null)
                {
                    return Return.retError;
                }

                XmlNode xNewButtonImport = odProfile.XML.ImportNode(odDefault.getXmlNode(strXpathNewButton), true);
                if (xNewButtonImport == null)
                {
                    return Return.retError;
                }

                if (xDirectRecordingNode.AppendChild(xNewButtonImport) == null)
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

        /// <summary>文書拡張子の設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        /// <remarks>
        /// DM/TMの文書拡張子設定の先頭にRTF、DOCXを挿入する
        /// 受信フォーマットのRTF、DOCXが無効の場合は、有効に変更する
        /// </remarks>
        private Return UpdateConfigFile_1_0_13_0forDocumentExtension(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Two folder entries, one under AuthorInformation and one under
                // TranscriptionInformation, each hold a semicolon-separated list of supported
                // document types, and both must exist.
                string[] arrayFolderSuportDocumentTypes = new string[]
                {
                    "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@parent=0][@type=18]/Attribultes/SupprotDocumentType",
                    "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@parent=0][@type=119]/Attribultes/SupprotDocumentType"
                };

                foreach (string strPath in arrayFolderSuportDocumentTypes)
                {
                    XmlNode xNode = odProfile.getXmlNode(strPath);
                    if (xNode == null)
                    {
                        return Return.retError;
                    }

                    string strInner = xNode.InnerText;
                    // A blank list is replaced by the full set. Otherwise the text is upper-cased
                    // and any missing type is added at the end, found by a substring test.
                    // Example: "txt;doc" becomes "TXT;DOC;RTF;DOCX", while "TXT;RTF;DOCX" only has
                    // its case checked.
                    if (string.IsNullOrWhiteSpace(strInner))
                    {
                        xNode.InnerText = @"TXT;RTF;DOC;DOCX";
                    }
                    else
                    {
                        strInner = strInner.ToUpper();
                        if (!strInner.Contains("RTF"))
                        {
                            strInner += ";RTF";
                        }
                        if (!strInner.Contains("DOCX"))
                        {
                            strInner += ";DOCX";
                        }
                        xNode.InnerText = strInner;
                    }
                }

                // The received-document extension list of the author workflow must exist. Each
                // child holds one type as its text, plus the WfFormatAttributeEnable attribute
                // that switches it on.
                string strXPathExtensionList = "/Profile/AuthorInformation/Workflow/Receive/ReceivedDocument/ExtensionList";

                XmlNode xExtensionListAuthor = odProfile.getXmlNode(strXPathExtensionList);
                if (xExtensionListAuthor == null)
                {
                    return Return.retError;
                }

                XmlNodeList xExtensionListAuthorChildNodeList = xExtensionListAuthor.ChildNodes;
                if (xExtensionListAuthorChildNodeList == null)
                {
                    XmlNodeList xExtensionListDefaultChildNodeList = odDefault.getXmlNodes(strXPathExtensionList);
                    if (xExtensionListDefaultChildNodeList == null)
                    {
                        return Return.retError;
                    }

                    foreach (XmlNode xExtensionListDefault in xExtensionListDefaultChildNodeList)
                    {
                        XmlNode xExtensionArrayImport = odProfile.XML.ImportNode(xExtensionListDefault, true);
                        if (xExtensionListAuthor.AppendChild(xExtensionArrayImport) == null)
                        {
                            return Return.retError;
                        }
                    }
                }
                else
                {
                    // Existing RTF and DOCX entries are matched without regard to case and
                    // switched from "0" to "1". An entry without the attribute throws, which ends
                    // the step with retError.
                    bool isFindRTF = false;
                    bool isFindDOCX = false;
                    foreach (XmlNode xItem in xExtensionListAuthorChildNodeList)
                    {
                        if (string.Compare(xItem.InnerText, "RTF", true) == 0)
                        {
                            if (xItem.Attributes[WfFormatAttributeEnable].Value == "0")
                            {
                                xItem.Attributes[WfFormatAttributeEnable].Value = "1";
                            }
                            isFindRTF = true;
                        }
                        else if (string.Compare(xItem.InnerText, "DOCX", true) == 0)
                        {
                            if (xItem.Attributes[WfFormatAttributeEnable].Value == "0")
                            {
                                xItem.Attributes[WfFormatAttributeEnable].Value = "1";
                            }
                            isFindDOCX = true;
                        }
                    }

                    // Each type not found gets a new Extension element with the attribute set to
                    // "1", appended after the existing entries.
                    if (!isFindRTF)
                    {
                        XmlElement rtfElement = odProfile.XML.CreateElement("Extension");
                        rtfElement.SetAttribute(WfFormatAttributeEnable, "1");
                        rtfElement.InnerText = "RTF";
                        xExtensionListAuthor.AppendChild(rtfElement);
                    }
                    if (!isFindDOCX)
                    {
                        XmlElement docxElement = odProfile.XML.CreateElement("Extension");
                        docxElement.SetAttribute(WfFormatAttributeEnable, "1");
                        docxElement.InnerText = "DOCX";
                        xExtensionListAuthor.AppendChild(docxElement);
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>ハンズフリー録音のデバイス設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForDeviceHandsFree(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // For the DS5000 device in DM mode, copies each of the four pedal nodes under
            // HandsFreeSetting from the default profile when the profile does not have it yet.
            // Pedals missing from the default, or already present in the profile, are skipped.
            string[] arryPedalName = new string[] { "/LEFTPedal", "/TOPPedal", "/RIGHTPedal", "/CENTERPedal" };
            try
            {
                string strDeviceName = DS5000;
                string strXPath = string.Format(strDvDeviceRecXPath, strDm, strDeviceName, "12");
                strXPath += "/HandsFreeSetting";

                for (int i = 0; i < arryPedalName.Length; i++)
                {
                    string strPath = strXPath + arryPedalName[i];
                    XmlNode xNodeDefault = odDefault.getXmlNode(strPath);
                    if (xNodeDefault == null)
                    {
                        continue;
                    }

                    XmlNode xNodeProfile = odProfile.getXmlNode(strPath);
                    if (xNodeProfile != null)
                    {
                        continue;
                    }

                    // A new element with the default's name and inner XML is created in the
                    // profile's document, but the default node's attributes are not copied. If
                    // HandsFreeSetting itself is missing, nothing is added.
                    XmlNode ParentNode = odProfile.getXmlNode(strXPath);
                    if (ParentNode != null)
                    {
                        XmlElement xNodeElement = odProfile.XML.CreateElement(xNodeDefault.Name);
                        xNodeElement.InnerXml = xNodeDefault.InnerXml;
                        ParentNode.AppendChild(xNodeElement);
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>詳細ダウンロードの設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForAdvancedDownload(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // The three steps must run in this order. The new AdvancedDownload node has to exist
            // before data is moved into it, and the old Download/AdvancedDownload and routing
            // nodes must stay until their data has been moved. Sub-step results are not checked.
            AddAdvancedDownloadNode(ref odProfile, odDefault);
            MoveAdvancedDownloadData(ref odProfile);
            RemoveAdvancedDownloadNode(ref odProfile);
            return Return.retSuccess;
        }

        /// <summary>
        /// <para>詳細ダウンロード設定のワークフロー設定->詳細ダウンロード設定ノード追加処理</para>
        /// </summary>
        /// <param name="odProfile">プロファイル</param>
        /// <param name="odDefault">デフォルトプロファイル</param>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForAdvancedDownload"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return AddAdvancedDownloadNode(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Index 0 handles DM and index 1 handles TM. The node is created only when the
                // default has it and the profile does not, so a repeat run adds nothing.
                for (int i = 0; i < 2; i++)
                {
                    string strStatus = (i == 0) ? strDm : strTm;
                    string strXPath = string.Format(strWfAdvancedDownloadXPath, strStatus);
                    XmlNode xNodeDefault = odDefault.getXmlNode(strXPath);
                    if (xNodeDefault == null)
                    {
                        continue;
                    }

                    XmlNode xNodeProfile = odProfile.getXmlNode(strXPath);
                    if (xNodeProfile != null)
                    {
                        continue;
                    }

                    string ParentXPath = string.Format("/Profile/{0}/Workflow", strStatus);
                    XmlNode ParentNode = odProfile.getXmlNode(ParentXPath);
                    if (ParentNode != null)
                    {
                        // The copy is built by hand with the same name, every attribute of the
                        // default node and its inner XML, and is appended under the mode's
                        // Workflow node.
                        XmlElement AdvancedDownloadNodeElement = odProfile.XML.CreateElement(xNodeDefault.Name);
                        for (int attrCount = 0; attrCount < xNodeDefault.Attributes.Count; attrCount++)
                        {
                            AdvancedDownloadNodeElement.SetAttribute(xNodeDefault.Attributes[attrCount].Name, xNodeDefault.Attributes[attrCount].Value);
                        }
                        AdvancedDownloadNodeElement.InnerXml = xNodeDefault.InnerXml;
                        if (ParentNode.AppendChild(AdvancedDownloadNodeElement) == null)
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

        /// <summary>ダウンロードの設定を移動する処理</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForAdvancedDownload"/>
        private Return MoveAdvancedDownloadData(ref OdProfileData odProfile)
        {
            // Copies the text of AllDictation, Value and Folder from the old
            // Download/AdvancedDownload into AdvancedDownloadOption under the new node. A missing
            // node returns retError. There is no try block here, so an exception escapes to the
            // caller.
            string[] arryStringForMoveData = new string[] { "/AllDictation", "/Value", "/Folder" };
            for (int i = 0; i < 2; i++)
            {
                string strStatus = (i == 0) ? strDm : strTm;
                string strOdAdvancedDownloadOptionPath = string.Format("/Profile/{0}/Workflow/AdvancedDownload/AdvancedDownloadOption", strStatus);
                string xPathAdvancedDownload = string.Format("/Profile/{0}/Workflow/Download/AdvancedDownload", strStatus);
                string xPathRouting = string.Format(strWfRoutingXPath, strStatus);

                foreach (string arryStringForMoveDataForOneElement in arryStringForMoveData)
                {
                    string strXPathAdvancedDownload = strOdAdvancedDownloadOptionPath + arryStringForMoveDataForOneElement;
                    string strXPathDownload = xPathAdvancedDownload + arryStringForMoveDataForOneElement;

                    XmlNode xNodeProfileAdvancedDownload = odProfile.getXmlNode(strXPathAdvancedDownload);
                    XmlNode xNodeProfileDownload = odProfile.getXmlNode(strXPathDownload);
                    if (xNodeProfileAdvancedDownload == null || xNodeProfileDownload == null)
                    {
                        return Return.retError;
                    }
                    if (xNodeProfileAdvancedDownload.Name == xNodeProfileDownload.Name)
                    {
                        xNodeProfileAdvancedDownload.InnerText = xNodeProfileDownload.InnerText;
                    }
                }

                string strXpathAdvancedDownloadList = strOdAdvancedDownloadOptionPath + "/RuleList";
                string strXpathRoutingList = xPathRouting + "/RuleList";

                // Move RuleLIst
                XmlNode TargetNode = odProfile.getXmlNode(strXpathAdvancedDownloadList);
                XmlNode SourceNode = odProfile.getXmlNode(strXpathRoutingList);

                if (TargetNode == null || SourceNode == null)
                {
                    return Return.retError;
                }
                // ReplaceChild with a node already in the document moves it. The routing RuleList
                // leaves its old place and stands where the RuleList inside AdvancedDownloadOption
                // was, and the old RuleList is dropped.
                TargetNode.ParentNode.ReplaceChild(SourceNode, TargetNode);

                // Move Group Fixed Values of Initialize setting
                XmlNode xNodeDownload = odProfile.getXmlNode(xPathAdvancedDownload);
                XmlNode xNodeAdvancedDownloadOption = odProfile.getXmlNode(strOdAdvancedDownloadOptionPath);
                // Attributes are paired by position. When the attribute at index n of
                // Download/AdvancedDownload is GroupXName or FixedXName, its value is written to
                // the attribute at index n of AdvancedDownloadOption. Both nodes therefore need
                // their attributes in the same order.
                int attrIndex = 0;
                foreach (XmlAttribute xAttribute in xNodeDownload.Attributes)
                {
                    if (xAttribute.Name == GroupXName || xAttribute.Name == FixedXName)
                    {
                        xNodeAdvancedDownloadOption.Attributes[attrIndex].Value = xAttribute.Value;
                    }
                    attrIndex++;
                }
            }

            return Return.retSuccess;
        }

        /// <summary>ダウンロードノードを削除する処理</summary>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForAdvancedDownload"/>
        private Return RemoveAdvancedDownloadNode(ref OdProfileData odProfile)
        {
            try
            {
                // For DM then TM, removes the old Download/AdvancedDownload node and then the
                // routing node, both of which must exist. A missing one returns retError; if the
                // TM pass fails, the DM nodes are already gone.
                for (int i = 0; i < 2; i++)
                {
                    string strStatus = (i == 0) ? strDm : strTm;
                    string xPathAdvancedDownload = string.Format("/Profile/{0}/Workflow/Download/AdvancedDownload", strStatus);
                    XmlNode xNodeProfileDownload = odProfile.getXmlNode(xPathAdvancedDownload);
                    if (xNodeProfileDownload == null)
                    {
                        return Return.retError;
                    }

                    XmlNode xParentNodeRecordingAdvancedDownload = odProfile.getXmlNode(xPathAdvancedDownload).ParentNode;
                    if (xParentNodeRecordingAdvancedDownload == null)
                    {
                        return Return.retError;
                    }
                    xParentNodeRecordingAdvancedDownload.RemoveChild(xNodeProfileDownload);

                    string xPathRouting = string.Format(strWfRoutingXPath, strStatus);
                    // After the move step, the routing node no longer holds its RuleList, so
                    // nothing moved out of it is lost here.
                    xNodeProfileDownload = odProfile.getXmlNode(xPathRouting);
                    if (xNodeProfileDownload == null)
                    {
                        return Return.retError;
                    }

                    xParentNodeRecordingAdvancedDownload = odProfile.getXmlNode(xPathRouting).ParentNode;
                    if (xParentNodeRecordingAdvancedDownload == null)
                    {
                        return Return.retError;
                    }
                    xParentNodeRecordingAdvancedDownload.RemoveChild(xNodeProfileDownload);
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>VrPcLinkのデバイス設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForVrPcLinkPrgBtn(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // For each of the four device names, every type 113 element under that device in the
            // author device list gets a VoiceRecognitionWindow child. The child holds the
            // ButtonList in inner, with empty group and fixed attributes.
            string[] arrayDeviceName = { "DS-2800", "DS-2400", DS5000, DS3400 };
            string inner = "<ButtonList group='' fixed=''><F1>401</F1><F2>402</F2><F3>403</F3><MENU>0</MENU></ButtonList>";

            foreach (string deviceName in arrayDeviceName)
            {
                string xPathOptionDeviceElement = string.Format("/Profile/AuthorInformation/Device/DeviceList/Device[@name='{0}']/ElementList/Element[@type='113']", deviceName);

                // The template element is built in the profile's own document, so its clones can
                // be appended there without importing.
                XmlElement xEmptyParentNodeFunction = odProfile.XML.CreateElement("VoiceRecognitionWindow");
                xEmptyParentNodeFunction.InnerXml = inner;

                foreach (XmlNode xNode in odProfile.getXmlNodes(xPathOptionDeviceElement))
                {
                    // A fresh deep clone is appended for each match, since one node can have only
                    // one parent. The template itself is never attached.
                    xNode.AppendChild(xEmptyParentNodeFunction.CloneNode(true));
                }
            }

            return Return.retSuccess;
        }

        /// <summary>ハンズフリーデバイス設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForWorkflowHandsFreeRecording(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // If the profile already has the RS-31 foot pedal entry, the setting counts as
                // migrated and nothing is done.
                string xPathOptionDeviceElementPedalSetting = string.Format(WfFootPedalXPath, "RS-31");
                if (odProfile.getXmlNode(xPathOptionDeviceElementPedalSetting) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode xNodeDefaultPedalSetting = odDefault.getXmlNode(WfFootPedalSettingXPath);
                XmlNode xNodeOldPedalSetting = odProfile.getXmlNode(WfFootPedalSettingXPath);
                XmlNode xNodeHandsFree = odProfile.getXmlNode(strWfHandsFreeRecordingXPath);
                // A missing old or default setting, or a missing HandsFree parent, is treated as
                // nothing to migrate and counts as success.
                if (xNodeDefaultPedalSetting == null || xNodeOldPedalSetting == null || xNodeHandsFree == null)
                {
                    // 返答なし扱い
                    return Return.retSuccess;
                }

                // As in the foot switch step, both FootPedalSetting nodes are reloaded into
                // separate documents. The default copy can then be edited with absolute paths and
                // imported afterwards.
                XmlDocument xmlDocProfile = new XmlDocument();
                xmlDocProfile.LoadXml(xNodeOldPedalSetting.OuterXml);
                XmlDocument xmlDocDefault = new XmlDocument();
                xmlDocDefault.LoadXml(xNodeDefaultPedalSetting.OuterXml);

                // グループ固定項目の設定
                string strAttrGroup = getValue(xmlDocProfile, "/FootPedalSetting/@group");
                // Only non-empty values overwrite the default, so an empty or missing group
                // attribute keeps the default's group; fixed below works the same way.
                if (!string.IsNullOrEmpty(strAttrGroup))
                {
                    setValue(xmlDocDefault, "/FootPedalSetting/@group", strAttrGroup);
                }

                string strAttrFixed = getValue(xmlDocProfile, "/FootPedalSetting/@fixed");
                if (!string.IsNullOrEmpty(strAttrFixed))
                {
                    setValue(xmlDocDefault, "/FootPedalSetting/@fixed", strAttrFixed);
                }

                // 選択したフットペタルの設定
                string strModel = getValue(xmlDocProfile, "/FootPedalSetting/Model");
                // The old Model text becomes SelectedFootPedal, and the old PedalOperation is
                // written into the RS-27/28 entry of the new pedal list.
                if (!string.IsNullOrEmpty(strModel))
                {
                    setValue(xmlDocDefault, "/FootPedalSetting/SelectedFootPedal", strModel);
                }

                // フットペタル操作の設定
                string strOperation = getValue(xmlDocProfile, "/FootPedalSetting/PedalOperation");
                if (!string.IsNullOrEmpty(strOperation))
                {
                    setValue(xmlDocDefault, "/FootPedalSetting/FootPedalList/FootPedal[@model=\"RS-27/28\"]/PedalOperation", strOperation);

                    // フットペタル項目の設定
                    Func<string, string> fnConvert = null;
                    string xpathFF = "/FootPedalSetting/FootPedalList/FootPedal[@model=\"RS-27/28\"]/FF";
                    string xpathRew = "/FootPedalSetting/FootPedalList/FootPedal[@model=\"RS-27/28\"]/Rew";
                    string xpathListen = "/FootPedalSetting/FootPedalList/FootPedal[@model=\"RS-27/28\"]/Listen";
                    // PedalOperation "0" selects the continuous map and attributes, and "1"
                    // selects the short map and attributes. Any other value leaves fnConvert null,
                    // so FF, Rew and Listen keep the default values.
                    if (strOperation == "0")
                    {
                        fnConvert = ConvertOfFootPedalContinuousFromR5ToR6;
                        xpathFF += "/@continuous";
                        xpathRew += "/@continuous";
                        xpathListen += "/@continuous";
                    }
                    else if (strOperation == "1")
                    {
                        fnConvert = ConvertOfFootPedalShortFromR5ToR6;
                        xpathFF += "/@short";
                        xpathRew += "/@short";
                        xpathListen += "/@short";
                    }

                    if (fnConvert != null)
                    {
                        // 早送り設定
                        string strFookPedalFF = getValue(xmlDocProfile, "/FootPedalSetting/FFPedal");
                        // Example with operation "1": an old FFPedal of "5" converts to "1" and is
                        // written to FF/@short of the RS-27/28 entry. A value the map lacks, such
                        // as "3", converts to empty and the default stays.
                        if (!string.IsNullOrEmpty(strFookPedalFF))
                        {
                            string strConvertedValue = fnConvert(strFookPedalFF);
                            if (!string.IsNullOrEmpty(strConvertedValue))
                            {
                                if (!string.IsNullOrEmpty(xpathFF))
                                {
                                    setValue(xmlDocDefault, xpathFF, strConvertedValue);
                                }
                            }
                        }

                        // 巻き戻し設定
                        string strFookPedalRew = getValue(xmlDocProfile, "/FootPedalSetting/REWPedal");
                        if (!string.IsNullOrEmpty(strFookPedalRew))
                        {
                            string strConvertedValue = fnConvert(strFookPedalRew);
                            if (!string.IsNullOrEmpty(strConvertedValue))
                            {
                                if (!string.IsNullOrEmpty(xpathRew))
                                {
                                    setValue(xmlDocDefault, xpathRew, strConvertedValue);
                                }
                            }
                        }

                        // Listen設定
                        string strFookPedalListen = getValue(xmlDocProfile, "/FootPedalSetting/LISTENPedal");
                        if (!string.IsNullOrEmpty(strFookPedalListen))
                        {
                            string strConvertedValue = fnConvert(strFookPedalListen);
                            if (!string.IsNullOrEmpty(strConvertedValue))
                            {
                                if (!string.IsNullOrEmpty(xpathListen))
                                {
                                    setValue(xmlDocDefault, xpathListen, strConvertedValue);
                                }
                            }
                        }
                    }
                }

                // The edited default copy replaces the old FootPedalSetting. The old node is
                // removed and the imported one appended as the last child of the HandsFree node.
                xNodeDefaultPedalSetting = xmlDocDefault.SelectSingleNode("/FootPedalSetting");
                XmlNode xNodeFootPedalSettingImport = odProfile.XML.ImportNode(xNodeDefaultPedalSetting, true);
                if (xNodeFootPedalSettingImport == null)
                {
                    return Return.retError;
                }

                xNodeHandsFree.RemoveChild(xNodeOldPedalSetting);
                xNodeHandsFree.AppendChild(xNodeFootPedalSettingImport);
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>R5のfootPedalOperation = "0"で、R6のContinuousで操作をマッピングする関数</summary>
        /// <param name="r5Value"></param>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForWorkflowHandsFreeRecording"/>
        /// <returns>r6Value</returns>
        private string ConvertOfFootPedalContinuousFromR5ToR6(string r5Value)
        {
            // Maps 1 to 3, 2 to 2 and 3 to 1; any other input gives string.Empty.
            string r6Value = string.Empty;
            if (r5Value == "1")
            {
                r6Value = "3";
            }
            else if (r5Value == "2")
            {
                r6Value = "2";
            }
            else if (r5Value == "3")
            {
                r6Value = "1";
            }

            return r6Value;
        }

        /// <summary>R5のfootPedalOperation = "1"で、R6のShortで操作をマッピングする関数</summary>
        /// <param name="r5Value"></param>
        /// <seealso cref="UpdateConfigFile_1_0_13_0ForWorkflowHandsFreeRecording"/>
        /// <returns>r6Value</returns>
        private string ConvertOfFootPedalShortFromR5ToR6(string r5Value)
        {
            // Maps 1 to 4, 2 to 3, 4 to 2 and 5 to 1. An input of "3", or any other value, gives
            // string.Empty, which the caller treats as keep the default.
            string r6Value = string.Empty;
            if (r5Value == "1")
            {
                r6Value = "4";
            }
            else if (r5Value == "2")
            {
                r6Value = "3";
            }
            else if (r5Value == "4")
            {
                r6Value = "2";
            }
            else if (r5Value == "5")
            {
                r6Value = "1";
            }
            return r6Value;
        }

        /// <summary>MyDocument設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForMyDocumentEnables(ref OdProfileData odProfile)
        {
            try
            {
                // Copies the enabled flag of the DM DocumentTray folder to the DM MyDocuments
                // folder, so MyDocuments takes on the same enabled state. Either node missing
                // gives retError.
                string strXPathFolderDmDocBar = string.Format(FdFolderEnabledXPath, strDm, FolderTypeDMDocumentTray);

                XmlNode xNodeDocBarFolderEnabled = odProfile.getXmlNode(strXPathFolderDmDocBar);
                if (xNodeDocBarFolderEnabled == null)
                {
                    MethodBase m = MethodInfo.GetCurrentMethod();
                    Assert(m, "xDocumentTrayEnabledNode is null.");
                    return Return.retError;
                }

                string strXPathFolderDmMyDoc = string.Format(FdFolderEnabledXPath, strDm, FolderTypeDMMyDocuments);

                XmlNode xNodeMyDocFolderEnabled = odProfile.getXmlNode(strXPathFolderDmMyDoc);
                if (xNodeMyDocFolderEnabled == null)
                {
                    MethodBase m = MethodInfo.GetCurrentMethod();
                    Assert(m, "xFolderEnabledNode is null.");
                    return Return.retError;
                }

                xNodeMyDocFolderEnabled.InnerText = xNodeDocBarFolderEnabled.InnerText;
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>SendItem表示設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_1_0_13_0ForSentItemEnables(ref OdProfileData odProfile)
        {
            try
            {
                // Sets the TM SentItem folder's enabled flag to "1" when the TM email profile list
                // has any nodes, or failing that the FTP profile list. It stops at the first list
                // found with entries; with neither, the flag keeps its stored value.
                string strXPathFolderTmSendItem = string.Format(FdFolderEnabledXPath, strTm, FolderTypeTMSentItem);

                XmlNode xNodeSendItemFolderEnabled = odProfile.getXmlNode(strXPathFolderTmSendItem);
                if (xNodeSendItemFolderEnabled == null)
                {
                    MethodBase m = MethodInfo.GetCurrentMethod();
                    Assert(m, "xDocumentTrayEnabledNode is null.");
                    return Return.retError;
                }

                string strXPathEmailProfileList = string.Format(strMfEmailProfileListXPath, strTm);
                XmlNodeList xNodeEnabledEmailProfileList = odProfile.getXmlNodes(strXPathEmailProfileList);
                if (xNodeEnabledEmailProfileList != null && xNodeEnabledEmailProfileList.Count > 0)
                {
                    xNodeSendItemFolderEnabled.InnerText = "1";
                    return Return.retError;
                }

                string strXPathFTPProfileList = string.Format(strMfFTPProfileListXPath, strTm);
                XmlNodeList xNodeEnabledFTPProfileList = odProfile.getXmlNodes(strXPathFTPProfileList);
                if (xNodeEnabledFTPProfileList != null && xNodeEnabledFTPProfileList.Count > 0)
                {
                    xNodeSendItemFolderEnabled.InnerText = "1";
                    return Return.retError;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        #endregion

        #region ===以下過去バージョンからのUpdate対応既存処理（8.0.0、7.05.04）===

        #region Update 6.0.0.0

        /// <summary>
        /// 初回起動時にコンフィギュレーションファイルの更新を行う。
        /// </summary>
        /// <param name="profileVersion">[in]バージョン更新の結果取得する。</param>
        /// <param name="odProfile">コンフィギュレーションファイルのクラスオブジェクト</param>
        /// <param name="odDefault">デフォルトコンフィギュレーションファイルのクラスオブジェクト</param>
        /// <returns>True：正常　／　False：異常</returns>
        protected Return UpdateConfigFile_6_0_0_0(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Both profiles are required, and a null one fails before any change is made.
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            //　直接録音の設定更新
            UpdateConfigFile_6_0_0_0forDirectRecording(ref odProfile, odDefault);

            // バージョン更新
            profileVersion = "6.0.0.1";
            // profileVersion is also handed back through its ref parameter so the caller sees the
            // new value. The direct recording result is not checked, so the version moves on
            // either way.
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>直接録音の設定を更新する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <param name="odProfile">[i]コンフィグクラスへの参照</param>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_6_0_0_0forDirectRecording(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // Adds RecWhileButtonPressed under ButtonFunction from the default profile only
                // when absent, so a repeat run changes nothing. ButtonFunction itself must already
                // exist.
                const string strXpathNewButton = "/Profile/AuthorInformation/Workflow/DirectRecording/ButtonFunction/RecWhileButtonPressed";
                const string parentXPath = "/Profile/AuthorInformation/Workflow/DirectRecording/ButtonFunction";
                if (odProfile.getXmlNode(strXpathNewButton) != null)
                {
                    return Return.retSuccess;
                }

                XmlNode xDirectRecordingNode = odProfile.getXmlNode(parentXPath);
                if (xDirectRecordingNode == null)
                {
                    return Return.retError;
                }

                // The default node is imported into the profile's document before it can be
                // appended under ButtonFunction.
                XmlNode xNewButtonImport = odProfile.XML.ImportNode(odDefault.getXmlNode(strXpathNewButton), true);
                if (xNewButtonImport == null)
                {
                    return Return.retError;
                }

                if (xDirectRecordingNode.AppendChild(xNewButtonImport) == null)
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

        #endregion

        #region Update 6.0.0.1

        /// <summary>
        /// 初回起動時にコンフィギュレーションファイルの更新を行う。
        /// </summary>
        /// <param name="profileVersion">[in]バージョン更新の結果取得する。</param>
        /// <param name="odProfile">コンフィギュレーションファイルのクラスオブジェクト</param>
        /// <param name="odDefault">デフォルトコンフィギュレーションファイルのクラスオブジェクト</param>
        /// <returns>True：正常　／　False：異常</returns>
        protected Return UpdateConfigFile_6_0_0_1(ref string profileVersion, ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            if (odProfile == null || odDefault == null)
            {
                return Return.retError;
            }

            // OptionItemLabelListを追加
            UpdateConfigFile_6_0_0_1forOptionItemLabels(ref odProfile, odDefault);

            // デバイスのPCLink情報を変更
            UpdateConfigFile_6_0_0_1forDevicePCLink(ref odProfile, odDefault);

            // 音声認識に追加されたアイテムを更新
            UpdateConfigFile_6_0_0_1forVRGeneral(ref odProfile, odDefault);

            profileVersion = "6.0.0.2";
            SetProfileVersion(profileVersion, ref odProfile);

            return Return.retSuccess;
        }

        /// <summary>OptionItemLabelListを追加する</summary>
        /// <seealso cref="UpdateConfigurationFile"/>
        /// <param name="odProfile">[i]コンフィグクラスへの参照</param>
        /// <returns>True：正常　／　False：異常</returns>
        private Return UpdateConfigFile_6_0_0_1forOptionItemLabels(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                // For DM (0) and TM (1), copies the default's OptionItemLabelList under the
                // Worktype node when the default has it and the profile does not. A missing
                // Worktype parent is skipped without error.
                for (int i = 0; i < 2; i++)
                {
                    string strStatus = (i == 0) ? strDm : strTm;
                    // 文字認識オプション [Worktype] 
                    string strXPathWorkType = string.Format(strWfWorktypeXPath, strStatus);

                    // 文字認識オプション [Worktype] → [OptionItemLabelList] Lists of enabled items in WorkTypeopion列
                    string strXpathOptionItemLabelList = strXPathWorkType + "/OptionItemLabelList";

                    // initialize source node
                    XmlNode xNodeDefaultOptionItemLabelList = odDefault.getXmlNode(strXpathOptionItemLabelList);

                    // 指定されたノードがDefaultプロファイルにない場合新しいNodeを追加しない
                    if (xNodeDefaultOptionItemLabelList == null)
                    {
                        continue;
                    }

                    // get option item node [文字認識オプション]
                    XmlNode xNodeOptionItemLabelList = odProfile.getXmlNode(strXpathOptionItemLabelList);

                    // 指定されたノードが存在すればNodeを追加しない
                    if (xNodeOptionItemLabelList != null)
                    {
                        continue;
                    }

                    //　親ノードを取得し、指定ノードを追加する
                    XmlNode ParentNode = odProfile.getXmlNode(strXPathWorkType);
                    if (ParentNode != null)
                    {
                        // [{0}モード] / Workflow / [Worktype]
                        XmlElement OptionItemLabelListNodeElement = odProfile.XML.CreateElement(xNodeDefaultOptionItemLabelList.Name);

                        // 属性をコピー
                        for (int attrCount = 0; attrCount < xNodeDefaultOptionItemLabelList.Attributes.Count; attrCount++)
                        {
                            // Attributes are copied one by one onto the element made in the
                            // profile's document before the inner XML is set, so the new node
                            // matches the default in name, attributes and content.
                            OptionItemLabelListNodeElement.SetAttribute(xNodeDefaultOptionItemLabelList.Attributes[attrCount].Name, xNodeDefaultOptionItemLabelList.Attributes[attrCount].Value);
                        }

                        // Option item list[OptionItemList]のInnnerXmlをコピー
                        OptionItemLabelListNodeElement.InnerXml = xNodeDefaultOptionItemLabelList.InnerXml;

                        // Wokflow ～Worktype　新しく追加されたNodeをOption item list[OptionItemList]へ追加する　
                        if (ParentNode.AppendChild(OptionItemLabelListNodeElement) == null)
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


        #endregion

        #endregion

        #endregion
    }
}
