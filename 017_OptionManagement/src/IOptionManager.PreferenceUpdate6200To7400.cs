/*
 * Upgrades saved settings one version at a time in XML documents held by the class: the profile of
 * keyboard, editor and device trees, and the preference file of window and toolbar state. Steps
 * copy nodes the user file lacks from a matching default document, remove entries no longer used,
 * or reset values to defaults, and they leave existing user nodes in place. Each versioned entry
 * point checks that both preference documents are loaded, runs its sub-steps, and writes the next
 * version through SetPreferenceVersion only when all of them succeed, so a failed upgrade repeats
 * on the next run. Helpers return Return codes and catch their own exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using DSS.DSSLogger;

namespace OptionManagement
{
    public partial class IOptionManager
    {
        private static IDssLog iDssLog_ = LogManager.GetFileLogger(ComponentType.SERVER_PROCESS);

        //20131016 start バックアップ管理対応
        /// <summary>
        /// v6.4.0.0
        /// v6.3.0.0 → v6.4.0.0のバージョンアップ時のコンフィグ更新
        /// </summary>
        private Return UpdateConfigFile_6_2_0_0forKeyboardSettings(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            // Any exception from a missing default node or a null lookup ends the whole keyboard
            // upgrade with retError, leaving earlier appends in place.
            try
            {
                // Runs once for the DM tree (i == 0) and once for the TM tree (i == 1).
                for (int i = 0; i < 2; ++i)
                {
                    // strDm and strTm fill the placeholder of strUsKeyboardXPath, so the same
                    // template reaches the Keyboard node of each tree.
                    string strYukaPath = i == 0 ? strDm : strTm;

                    //Profile/AuthorInformation/UserSetting/Keyboard
                    string strKeyboardPath = string.Format(strUsKeyboardXPath, strYukaPath);
                    XmlNode node = odProfile.getXmlNode(strKeyboardPath);
                    // A missing Keyboard node ends the whole method with success, so the stroke
                    // checks below are skipped too, even when the DM tree was already handled.
                    if (node == null)
                    {
                        return Return.retSuccess;
                    }

                    //Profile/AuthorInformation/UserSetting/Keyboard/ExtendedKeyboard2
                    string strKeyboard2Path = strKeyboardPath + "/ExtendedKeyboard2";
                    // ExtendedKeyboard2 is only built when absent, so running the upgrade twice
                    // does not duplicate it.
                    if (odProfile.getXmlNode(strKeyboard2Path) == null)
                    {
                        //ExtendedKeyboard2
                        XmlNode appendNode;
                        //ExtendedKeyboard2
                        XmlElement newNode;

                        //AddInitialValueToCategory
                        //Profile/AuthorInformation/UserSetting/Keyboard/ExtendedKeyboard2
                        appendNode = node.SelectSingleNode("ExtendedKeyboard");
                        // ExtendedKeyboard2 starts as a copy of ExtendedKeyboard, with its
                        // children and attributes, so existing assignments carry over.
                        newNode = odProfile.XML.CreateElement("ExtendedKeyboard2");
                        // Setting InnerXml parses the copied text within the profile document, so
                        // the new children belong to odProfile.XML and can be appended there.
                        newNode.InnerXml = appendNode.InnerXml;

                        // CreateElement gives an element with no attributes, so each one,
                        // including any type attribute, is copied by name and value.
                        foreach (XmlAttribute attr in appendNode.Attributes)
                        {
                            newNode.SetAttribute(attr.Name, attr.Value);
                        }

                        // Only the DM tree gets the extra command list and category 6 from the
                        // defaults; the TM copy stays a plain clone.
                        if (i == 0)
                        {
                            //Profile/AuthorInformation/UserSetting/Keyboard/ExtendedKeyboard2/Category[@type='4']/ExtraCommandList2
                            string strDefaultExtendedKeyboard2Path = string.Format(strUsKeyboardXPath, strDm) + "/ExtendedKeyboard2";
                            // odDefault is a separate document, and appending its nodes to the
                            // profile directly would throw, so the nodes taken from it below are
                            // rebuilt with CreateElement and InnerXml.
                            XmlNode defaultExtendedKeyboard2 = odDefault.getXmlNode(strDefaultExtendedKeyboard2Path);
                            // Throws, and so returns retError, if the default file lacks this node
                            // or the copy has no category 4.
                            XmlNode extraCommandList2Node = defaultExtendedKeyboard2.SelectSingleNode("Category[@type='4']/ExtraCommandList2");
                            // Only the element name and inner XML of ExtraCommandList2 are carried
                            // over; its attributes are not copied, unlike those of category 6.
                            XmlElement extraCommandList2NewNode = odProfile.XML.CreateElement(extraCommandList2Node.Name);
                            extraCommandList2NewNode.InnerXml = extraCommandList2Node.InnerXml;
                            // AppendChild places the new list after the children that category 4
                            // already had from the ExtendedKeyboard copy.
                            if (newNode.SelectSingleNode("Category[@type='4']").AppendChild(extraCommandList2NewNode) == null)
                            {
                                return Return.retError;
                            }

                            //Profile/AuthorInformation/UserSetting/Keyboard/ExtendedKeyboard2/Category[@type='6']
                            XmlNode category6Node = defaultExtendedKeyboard2.SelectSingleNode("Category[@type='6']");
                            // Category 6 is rebuilt together with its attributes, so its type
                            // attribute survives and the Category[@type='6'] path used below can
                            // find it.
                            XmlElement category6NewNode = odProfile.XML.CreateElement(category6Node.Name);
                            category6NewNode.InnerXml = category6Node.InnerXml;
                            foreach (XmlAttribute attr in category6Node.Attributes)
                            {
                                category6NewNode.SetAttribute(attr.Name, attr.Value);
                            }

                            // Category 6 is appended after the copied categories, so it ends up as
                            // the last child of ExtendedKeyboard2.
                            if (newNode.AppendChild(category6NewNode) == null)
                            {
                                return Return.retError;
                            }

                        }

                        // The new node is attached only after it is fully built, so a failure
                        // above leaves no half-built ExtendedKeyboard2 in the profile.
                        node.AppendChild(newNode);
                    }
                }
                // ハンドマイク
                string strSubStrokeAssignment1CommandXPath = string.Format(strUsKeyboardXPath, strDm) + "/ExtendedKeyboard2/Category[@type='4']/ExtraCommandList2/Command";
                // Clears any extra command stroke in category 4 whose key matches,
                // case-insensitively, a command in categories 1 to 4, so one key never runs two
                // commands.
                foreach (XmlNode node in odProfile.getXmlNodes(strSubStrokeAssignment1CommandXPath))
                {
                    string storoke;
                    // The stroke read here is compared with every stroke in the CommandList and
                    // ExtraCommandList of categories 1 to 4 in the DM tree.
                    GetAttribute(node, "@storoke", out storoke);

                    //ストローク文字列のチェック
                    bool isDuplicate = false;
                    // Categories 1 to 4 are checked, CommandList first and then ExtraCommandList;
                    // the first match stops the search.
                    for (int j = 1; j <= 4; ++j)
                    {
                        // Example: for j = 2 the path ends in
                        // Category[@type='2']/CommandList/Command under the DM keyboard, and every
                        // matching node is searched.
                        string strOperationsXPath = string.Format(strUsKeyboardXPath, strDm) + string.Format("/ExtendedKeyboard2/Category[@type='{0}']", j) + "/CommandList/Command";
                        foreach (XmlNode tempNode in odProfile.getXmlNodes(strOperationsXPath))
                        {
                            string tempStroke;
                            GetAttribute(tempNode, "@storoke", out tempStroke);
                            // An empty stroke matches any other empty stroke, so blank assignments
                            // are cleared again to empty, which changes nothing.
                            if (0 == string.Compare(storoke, tempStroke, true))
                            {
                                isDuplicate = true;
                                break;
                            }
                        }
                        // Breaking here skips the ExtraCommandList search and all later categories
                        // once a clash has been found.
                        if (true == isDuplicate)
                        {
                            break;
                        }

                        // ExtraCommandList and ExtraCommandList2 are different element names, so
                        // this path never reaches the list that holds the command being checked,
                        // and a command is never compared with itself.
                        strOperationsXPath = string.Format(strUsKeyboardXPath, strDm) + string.Format("/ExtendedKeyboard2/Category[@type='{0}']", j) + "/ExtraCommandList/Command";
                        foreach (XmlNode tempNode in odProfile.getXmlNodes(strOperationsXPath))
                        {
                            string tempStroke;
                            GetAttribute(tempNode, "@storoke", out tempStroke);
                            if (0 == string.Compare(storoke, tempStroke, true))
                            {
                                isDuplicate = true;
                                break;
                            }
                        }
                        if (true == isDuplicate)
                        {
                            break;
                        }
                    }

                    // Only the stroke attribute changes; the command node and its other attributes
                    // stay as they were.
                    if (true == isDuplicate)
                    {
                        // Clearing the stroke keeps the command but unassigns its key.
                        SetAttribute(node, "@storoke", "");
                    }
                }

                //ショートカット
                string strMyShortcutXPath = string.Format(strUsKeyboardXPath, strDm) + "/ExtendedKeyboard2/Category[@type='6']/CommandList/Command";
                // Same clash check for the category 6 shortcuts, against the same categories 1 to
                // 4.
                foreach (XmlNode node in odProfile.getXmlNodes(strMyShortcutXPath))
                {
                    string storoke;
                    GetAttribute(node, "@storoke", out storoke);

                    //ストローク文字列のチェック
                    bool isDuplicate = false;
                    // Only the CommandList and ExtraCommandList of categories 1 to 4 are searched,
                    // so shortcuts are not compared with each other or with the category 4
                    // ExtraCommandList2 strokes.
                    for (int j = 1; j <= 4; ++j)
                    {
                        string strOperationsXPath = string.Format(strUsKeyboardXPath, strDm) + string.Format("/ExtendedKeyboard2/Category[@type='{0}']", j) + "/CommandList/Command";
                        foreach (XmlNode tempNode in odProfile.getXmlNodes(strOperationsXPath))
                        {
                            string tempStroke;
                            GetAttribute(tempNode, "@storoke", out tempStroke);
                            // String.Compare with ignoreCase true uses the current culture, so
                            // strokes differing only in letter case count as the same.
                            if (0 == String.Compare(storoke, tempStroke, true))
                            {
                                isDuplicate = true;
                                break;
                            }
                        }
                        if (true == isDuplicate)
                        {
                            break;
                        }

                        strOperationsXPath = string.Format(strUsKeyboardXPath, strDm) + string.Format("/ExtendedKeyboard2/Category[@type='{0}']", j) + "/ExtraCommandList/Command";
                        foreach (XmlNode tempNode in odProfile.getXmlNodes(strOperationsXPath))
                        {
                            string tempStroke;
                            GetAttribute(tempNode, "@storoke", out tempStroke);
                            if (0 == String.Compare(storoke, tempStroke, true))
                            {
                                isDuplicate = true;
                                break;
                            }
                        }
                        if (true == isDuplicate)
                        {
                            break;
                        }
                    }

                    if (true == isDuplicate)
                    {
                        // Neither pass reads the strokes it clears, ExtraCommandList2 or category
                        // 6, so running the shortcut pass after the category 4 pass gives the same
                        // result as the reverse order.
                        SetAttribute(node, "@storoke", "");
                    }
                }
            }
            catch (Exception)
            {
                // The catch covers both stroke passes, so an exception there keeps any strokes
                // already cleared along with the appended nodes.
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// The parent is the DM real-time workflow path with strUsrVREditorXPath appended, and the
        /// new node is looked for directly below it.
        /// </summary>
        private Return UpdateConfigFile_6_2_0_0forVREditorSleepSetting(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                //Real-time
                string parentNode = String.Format(strWfVRRealtimeXPath, strDm) + strUsrVREditorXPath;
                string strFindXPath = parentNode + "/BorderColorSleep";
                // Copies BorderColorSleep from the defaults into the real-time editor settings
                // when the profile has none.
                Return ret = AppendNode(strFindXPath, parentNode, ref odProfile, odDefault);
                // Any code other than retSuccess from AppendNode is passed on unchanged, unlike
                // the toolbar item steps further down, which fail only on retError.
                if (Return.retSuccess != ret)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Works like the sleep setting step, but under the DNS workflow path of the DM tree.
        /// </summary>
        private Return UpdateConfigFile_6_2_0_0forDragonUserCommand(ref OdProfileData odProfile, OdDefaultData odDefault)
        {
            try
            {
                //20150604 DNSユーザーコマンドはDM側で編集する
                string parentNode = String.Format(strWfVRDNSXPath, strDm);
                string strFindXPath = parentNode + "/UserCommands";
                // The DM side holds the user command node, so only the DM path is filled in.
                Return ret = AppendNode(strFindXPath, parentNode, ref odProfile, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }
        //20131016 ende バックアップ管理対応

        //20150313 start SR8000拡張機能追加対応

        /// <summary>
        /// v6.4.0.0
        /// v6.3.0.0 → v6.4.0.0のバージョンアップ時のユーザー設定の更新
        /// </summary>
        private Return UpdatePreferenceFile_6_2_0_0forVREditorToolbarDragonCommand(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                // The target path is the parent path with a sub-path appended, so it always names
                // a node below the parent passed in.
                string strParentNodeXPath = strVREToolbarDragonCommandItemXPath;
                string strTargetNodeXPath = strParentNodeXPath + strVREToolbarCreateNewCommandXPath;

                // A result other than retError, such as a not-found code, still counts as success
                // here.
                Return ret = AppendNodeForToolbarItem(strTargetNodeXPath, strParentNodeXPath, true, ref odPreference, odDefault);
                if (Return.retError == ret)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Adds the dictation item modes entry the same way as the Dragon command step, treating
        /// every result except retError as success.
        /// </summary>
        private Return UpdatePreferenceFile_6_2_0_0forVREditorToolbarDictation(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                string strParentNodeXPath = strVREToolbarDictationItemXPath;
                string strTargetNodeXPath = strParentNodeXPath + strVREToolbarDictationItemModesXPath;

                Return ret = AppendNodeForToolbarItem(strTargetNodeXPath, strParentNodeXPath, true, ref odPreference, odDefault);
                if (Return.retError == ret)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Adds six edit toolbar entries under the same edit item parent, from select previous word
        /// through compound word.
        /// </summary>
        private Return UpdatePreferenceFile_6_2_0_0forVREditorToolbarEdit(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                string strParentNodeXPath = strVREToolbarEditItemXPath;
                string strTargetNodeXPath = strParentNodeXPath + strVREToolbarSelectPreviousWordXPath;
                // Each toolbar item is added in turn; the first failure stops the rest, and
                // earlier items stay added.
                Return ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }

                strTargetNodeXPath = strParentNodeXPath + strVREToolbarSelectNextWordXPath;
                ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }

                strTargetNodeXPath = strParentNodeXPath + strVREToolbarMoveCursorBackwardXPath;
                ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }

                strTargetNodeXPath = strParentNodeXPath + strVREToolbarMoveCursorForwardXPath;
                ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }

                strTargetNodeXPath = strParentNodeXPath + strVREToolbarCapitalizeWordXPath;
                ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }

                strTargetNodeXPath = strParentNodeXPath + strVREToolbarCompoundWordXPath;
                ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Adds the template and device buttons entries under the toolbar root and stops at the
        /// first result other than retSuccess.
        /// </summary>
        private Return UpdatePreferenceFile_6_2_0_0forVREditorToolbar(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                string strParentNodeXPath = strVREToolbarXPath;
                string strTargetNodeXPath = strParentNodeXPath + strVREToolbarTemplateXPath;
                Return ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }

                strTargetNodeXPath = strParentNodeXPath + strVREToolbarDeviceButtonsXPath;
                ret = AppendNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                if (Return.retSuccess != ret)
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        //20150313 end SR8000拡張機能追加対応

        //20150521 start キャプションオプション追加対応
        /// <summary>
        /// バージョン6.3.0.0 → 6.4.0.0アップデート時のUser.configの更新
        /// </summary>
        /// <param name="profileVersion">更新後のバージョン</param>
        protected Return UpdatePreferenceFile_6_3_0_0(ref string profileVersion)
        {
            // Both the defaults and the user settings must be loaded before any upgrade step runs.
            if (null == odDefaultAppliData || null == odAppliData)
            {
                return Return.retError;
            }

            // Each failing step overwrites ret, so the code returned is the one from the last step
            // that failed.
            Return ret = Return.retSuccess;

            //20150909 キャプションシート位置設定チェック処理の追加
            {
                Return subret = UpdatePreferenceFile_6_3_0_0forVREditorToolbarFormatting(ref odAppliData, odDefaultAppliData);
                if (subret != Return.retSuccess)
                {
                    // A failed step is recorded but the next step still runs, so as many entries
                    // as possible are upgraded.
                    ret = subret;
                }
            }

            // 20150904 メイン画面Font変更対応

            {
                Return subret = UpdatePreferenceFile_6_3_0_0forMainWindowFont(ref odAppliData, odDefaultAppliData);
                if (subret != Return.retSuccess)
                {
                    ret = subret;
                }
            }

            // The version is only raised when every step succeeded, so a failed upgrade is retried
            // on the next run.
            if (Return.retSuccess == ret)
            {
                // profileVersion is passed by ref, so the caller sees the new version as well as
                // the updated document.
                profileVersion = "6.4.0.0";
                SetPreferenceVersion(profileVersion);
            }

            return ret;
        }

        //20150909 キャプションシート位置設定チェック処理の追加
        private Return UpdatePreferenceFile_6_3_0_0forVREditorToolbarFormatting(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                string strParentNodeXPath = strVREToolbarXPath + "/formatting";
                XmlNode targetNode = odPreference.getXmlNode(strParentNodeXPath);
                if (targetNode == null)
                {
                    return Return.retError;
                }
                // Unlike the append steps, this one overwrites values already in the user file:
                // the hot key flag and the toolbar position are reset to the default values.
                XmlNode defaultNode = odDefault.getXmlNode(strParentNodeXPath);
                if (defaultNode == null)
                {
                    return Return.retError;
                }

                try
                {
                    // A missing attribute in either document throws a NullReferenceException; the
                    // fallback then writes "1", which throws again when the target attribute
                    // itself is missing and ends in retError.
                    targetNode.Attributes[strUsrHotKeyEnabled].Value = defaultNode.Attributes[strUsrHotKeyEnabled].Value;
                }
                catch (Exception)
                {
                    targetNode.Attributes[strUsrHotKeyEnabled].Value = "1";
                }

                // The path now names the position child of the formatting node, the same relative
                // path that is used in both documents.
                strParentNodeXPath += strVREToolbarPositionXPath;
                XmlNode targetPositionNode = odPreference.getXmlNode(strParentNodeXPath);
                if (targetPositionNode == null)
                {
                    return Return.retError;
                }
                XmlNode defaultPositionNode = odDefault.getXmlNode(strParentNodeXPath);
                if (defaultPositionNode == null)
                {
                    return Return.retError;
                }
                try
                {
                    // If the default position cannot be read, the toolbar is placed at 0, 0.
                    targetPositionNode.Attributes["x"].Value = defaultPositionNode.Attributes["x"].Value;
                    targetPositionNode.Attributes["y"].Value = defaultPositionNode.Attributes["y"].Value;
                }
                catch (Exception)
                {
                    // A failure on y after x was copied still sets both to 0, so x and y never
                    // come from different sources.
                    targetPositionNode.Attributes["x"].Value = "0";
                    targetPositionNode.Attributes["y"].Value = "0";
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        // 20150904 メイン画面Font変更対応
        private Return UpdatePreferenceFile_6_3_0_0forMainWindowFont(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            // A failed module is recorded and the other one is still tried, so TM is filled even
            // when DM fails.
            Return ret = Return.retSuccess;
            try
            {
                // 1 and 2 stand for the DM and TM modules.
                for (int i = 1; i <= 2; i++)
                {
                    string strParentNodeXPath = string.Format(UsrMainWindowXPath, i);
                    string strTargetNodeXPath = strParentNodeXPath + UsrMainWindowFontXPath;

                    if (AppendPreferenceNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault) != Return.retSuccess)
                    {
                        ret = Return.retError;
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return ret;
        }
        //20150521 end キャプションオプション追加対応

        //20150910 リファレンス再生のToolbar削除
        protected Return UpdatePreferenceFile_6_4_0_0(ref string profileVersion)
        {
            iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");


            if (null == odDefaultAppliData || null == odAppliData)
            {
                iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "odDefaultAppliData == null || odAppliData == null");
                return Return.retError;
            }

            Return ret = Return.retSuccess;

            // 同期読あげのリストビューのカラム幅・初期状態
            {
                // Fills in any missing list view kinds for the speech recognition folders of both
                // modules.
                Return subret = UpdatePreferenceFile_6_4_0_0forSpeechRecognitionFolder(ref odAppliData, odDefaultAppliData);
                if (subret != Return.retSuccess)
                {
                    // Only the first failing code is kept; later failures are logged but do not
                    // replace it.
                    if (Return.retSuccess == ret)
                    {
                        ret = subret;
                    }
                    iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "UpdatePreferenceFile_6_4_0_0forSpeechRecognitionFolder");
                }
            }

            //20150910 playback_control_barまるごと不要になったので、削除する
            {
                // A profile that has no playback control bar position node counts as success,
                // because nothing needs to be removed.
                Return subret = DeletePreferenceFile_6_4_0_0forPlaybackControlBarPosition(ref odAppliData, odDefaultAppliData);
                if (subret != Return.retSuccess)
                {
                    if (Return.retSuccess == ret)
                    {
                        ret = subret;
                    }
                    iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DeletePreferenceFile_6_4_0_0forPlaybackControlBarPosition");
                }
            }

            //20151005 リファレンス再生時のToolbar非表示追加対応
            {
                Return subret = UpdatePreferenceFile_6_4_0_0forTranscribeBar(ref odAppliData, odDefaultAppliData);
                if (subret != Return.retSuccess)
                {
                    if (Return.retSuccess == ret)
                    {
                        ret = subret;
                    }
                    iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "UpdatePreferenceFile_6_4_0_0forTranscribeBar");
                }
            }

            if (Return.retSuccess == ret)
            {
                // Every sub-step skips work that is already done, so after a partial failure all
                // three can simply run again next time without duplicating nodes.
                profileVersion = "7.0.0.0";
                SetPreferenceVersion(profileVersion);
                iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "version update = " + "[{0}]", profileVersion);
            }

            return ret;
        }

        private Return UpdatePreferenceFile_6_4_0_0forSpeechRecognitionFolder(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            // The module number is formatted into strUsrListViewInformationXPath first, and
            // ListViewClassificationXPath is appended afterwards, so its placeholder is left free
            // for each kind name below.
            string[] kinds = new string[]{
                KindSpeechRecognitionQueue, KindSpeechRecognitionFinished, KindAdaptationWaitingList};

            // There is no try block here; AppendPreferenceNode catches its own exceptions and
            // reports them as retError.
            Return ret = Return.retSuccess;
            // Fileフォルダ画面
            // Speakerフォルダ画面
            foreach (ModuleTypeID moduleId in Enum.GetValues(typeof(ModuleTypeID)))
            {
                // モジュールごとのリストビュー情報のノード
                string strListViewInformationPath = String.Format(strUsrListViewInformationXPath, (int)moduleId);
                // moduleのリストビュー情報に保持される、種別ごとのノード
                string strParentNodeXPath = strListViewInformationPath + ListViewClassificationXPath;
                // リストビューの種類
                foreach (string kind in kinds)
                {
                    //対象となるノードのパス
                    string strTargetNodeXPath = string.Format(strParentNodeXPath, kind);
                    // Adds each list view kind for both modules in the ModuleTypeID enum; failures
                    // do not stop the remaining kinds.
                    Return subret = AppendPreferenceNode(strTargetNodeXPath, strListViewInformationPath, ref odPreference, odDefault);
                    if (subret != Return.retSuccess)
                    {
                        if (Return.retSuccess == ret)
                        {
                            ret = subret;
                        }
                    }
                }
            }
            // Example: if the second kind fails for DM, its code is returned even when later kinds
            // or TM also fail.
            return ret;
        }

        private Return DeletePreferenceFile_6_4_0_0forPlaybackControlBarPosition(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                for (int i = 1; i <= 2; i++)
                {
                    // The path is written inline rather than taken from a template field; i fills
                    // module[@type=...] with 1 for DM and 2 for TM.
                    string strParentNodeXPath = string.Format("/root/module[@type={0}]/window_configuration/main_window/playback_control_bar", i);
                    // Only the position child is removed; the playback_control_bar node itself
                    // stays in the file.
                    strParentNodeXPath += strVREToolbarPositionXPath;

                    XmlNode targetNode = odPreference.getXmlNode(strParentNodeXPath);
                    if (targetNode != null)
                    {
                        // RemoveChild returns the removed node, so null here means the removal
                        // failed.
                        if (null == targetNode.ParentNode.RemoveChild(targetNode))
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

        //20151005 リファレンス再生時のToolbar非表示追加対応
        private Return UpdatePreferenceFile_6_4_0_0forTranscribeBar(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            // Transcribe bar entries that no longer appear in settings; each one is removed when
            // present.
            string[] deleteConfigPath = new string[]{ strNumberOfRightButtonPath
                                                  , strVolumePath
                                                  , strSpeedPath
                                                  , strNoiseCancelPath
                                                  , strTonePath
                                                  , strPropertiesPath
                                                  , strSelectChannelPath
                                                  , strAddDeleteIndexMarkPath
                                                  , strSwitchBetweenTrancribeAndPlaybackPath
                                                  , strChangeMicrophoneDevicePath  
            };
            try
            {
                //DM/TM分Loop
                for (int processMode = 1; processMode <= 2; processMode++)
                {
                    // strTranscribeBarPath takes the mode number, and each entry in the list is a
                    // relative path joined onto it with Concat.
                    string strParentNodeXPath = String.Format(strTranscribeBarPath, processMode);
                    foreach (string strNodePath in deleteConfigPath)
                    {
                        string strTargetNodeXPath = string.Concat(strParentNodeXPath, strNodePath);
                        XmlNode targetNode = odPreference.getXmlNode(strTargetNodeXPath);
                        if (targetNode != null)
                        {
                            // The first failed removal ends the whole step, so a failure during DM
                            // leaves TM untouched.
                            if (null == targetNode.ParentNode.RemoveChild(targetNode))
                            {
                                return Return.retError;
                            }
                        }
                    }
                    // Form size is added from the defaults after the removals, for each mode.
                    string strTargetNodeXPath1 = string.Concat(strParentNodeXPath, strFormSizePath);
                    // The form size node is read from the defaults only when the user file lacks
                    // it; an existing user value is kept.
                    if (AppendPreferenceNode(strTargetNodeXPath1, strParentNodeXPath, ref odPreference, odDefault) != Return.retSuccess)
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

        protected Return UpdatePreferenceFile_7_0_0_0(ref string profileVersion)
        {
            iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");

            if (null == odDefaultAppliData || null == odAppliData)
            {
                iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "odDefaultAppliData == null || odAppliData == null");
                return Return.retError;
            }

            Return ret = Return.retSuccess;

            // This single step decides the version bump on its own; the initial value of ret is
            // overwritten.
            ret = UpdateVideoConferenceReocrdingSetting(ref odAppliData, odDefaultAppliData);
            
            if (Return.retSuccess == ret)
            {
                // The new version comes from the PreferenceVersion_7_3_0_0 constant instead of a
                // literal like the other steps.
                profileVersion = IOptionManager.PreferenceVersion_7_3_0_0;
                SetPreferenceVersion(profileVersion);
                iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "version update = " + "[{0}]", profileVersion);
            }

            return ret;
        }

        private Return UpdateVideoConferenceReocrdingSetting(ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                for (int i = 1; i <= 2; i++)
                {
                    // Example: i = 1 gives the DM window configuration path, with
                    // strVideoConferenceRecording appended as the target below it.
                    string strParentNodeXPath = string.Format(strUsrWindowConfigurationXPath, i);
                    string strTargetNodeXPath = strParentNodeXPath + strVideoConferenceRecording;

                    Return ret = AppendPreferenceNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                    if (ret != Return.retSuccess)
                    {
                        return ret;
                    }

                    // The same recording node is added under a second parent in each module.
                    strParentNodeXPath = string.Format(parentNodeXPath, i);
                    strTargetNodeXPath = strParentNodeXPath + strVideoConferenceRecording;

                    ret = AppendPreferenceNode(strTargetNodeXPath, strParentNodeXPath, ref odPreference, odDefault);
                    if (ret != Return.retSuccess)
                    {
                        return ret;
                    }
                }
            }
            catch (Exception)
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        protected Return UpdatePreferenceFile_7_4_0_0(ref string profileVersion)
        {
            iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "IN");
            
            if (null == odDefaultAppliData || null == odAppliData)
            {
                iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "odDefaultAppliData == null || odAppliData == null");
                return Return.retError;
            }
            // ret is never changed, so this step always succeeds once both documents are loaded.
            Return ret = Return.retSuccess;
            // No settings change at this version; only the version number is raised to 8.0.0.0.
            if (Return.retSuccess == ret)
            {
                profileVersion = "8.0.0.0";
                SetPreferenceVersion(profileVersion);
                iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "version update = " + "[{0}]", profileVersion);
            }
            return ret;
        }


        /// <summary>
        /// targetNodePathで指定したノードが、odPreference中に無ければ、targetParentNodePathで指定した親ノードの下に作る
        /// UIが使うノードは、UIが作成することが多いが、UIが実行されていないと、作成されないので、
        /// project固有のUserDataを引き継ぐ為に作成する
        /// </summary>
        /// <param name="targetNodePath">ノードのパス</param>
        /// <param name="targetParentNodePath">ノードの親のパス</param>
        /// <param name="odPreference"> ユーザコンフィグのXmlData</param>
        /// <param name="odDefault">デフォルトユーザコンフィグのXmlData</param>
        /// <returns>失敗したら、Return.retError, 成功したら、Return.retSuccess</returns>
        private Return AppendPreferenceNode(string targetNodePath, string targetParentNodePath, ref OdAppliData odPreference, OdDefaultAppliData odDefault)
        {
            try
            {
                // An existing node is left as it is, so user values are never overwritten by
                // defaults.
                if (odPreference.getXmlNode(targetNodePath) != null)
                {
                    // Logged at Info because an existing node counts as success rather than as a
                    // failure.
                    iDssLog_.Info(System.Reflection.MethodInfo.GetCurrentMethod(), "targetNode != null");

                    return Return.retSuccess;
                }

                // The parent must already exist; this method adds one level only and never creates
                // missing ancestors.
                XmlNode parentNode = odPreference.getXmlNode(targetParentNodePath);
                if (null == parentNode)
                {
                    iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "parentNode == null");
                    // Assert has an empty body, so the failure is reported only by the log entry
                    // and the return value.
                    Assert(System.Reflection.MethodInfo.GetCurrentMethod(), "parentNode == null");
                    return Return.retError;
                }

                // odDefaultのInitialValue.configからノードを作る
                XmlNode appendNode = odPreference.XML.ImportNode(odDefault.getXmlNode(targetNodePath), true);
                // ImportNode copies the default node, and with deep set to true all of its
                // descendants, into the user document, which appending it there requires.
                if (null == appendNode)
                {
                    iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "appendNode == null");
                    Assert(System.Reflection.MethodInfo.GetCurrentMethod(), "appendNode == null");
                    return Return.retError;
                }

                // UcPreferenceに、studioNodeの子供で作られた、nodeを加える
                if (null == parentNode.AppendChild(appendNode))
                {
                    iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "appendNode is null. path={0}", targetNodePath);
                    Assert(System.Reflection.MethodInfo.GetCurrentMethod(), "appendedNode is null. path={0}", targetNodePath);
                    return Return.retError;
                }
            }
            catch (Exception e)
            {
                // The exception is logged with its message and then swallowed, so callers only
                // ever see retError.
                iDssLog_.Error(System.Reflection.MethodInfo.GetCurrentMethod(), e.Message, e);
                Assert(System.Reflection.MethodInfo.GetCurrentMethod(), e.Message, e.StackTrace);
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// イメージは、Debug.Assert()の前処理に使用する
        /// </summary>
        /// <param name="method">Assertを起こしたメソッド名</param>
        /// <param name="message">メッセージ</param>
        private static void Assert(System.Reflection.MethodBase method, string message)
        {
            // 実体は空っぽ
        }

        /// <summary>
        /// イメージは、Debug.Assert()の前処理に使用する
        /// </summary>
        /// <param name="method">Assertを起こしたメソッド名</param>
        /// <param name="message">フォーマット文字列付きのメッセージ</param>
        /// <param name="args">フォーマット文字列に差し込む値</param>
        private static void Assert(System.Reflection.MethodBase method, string message, params object[] args)
        {
            // 実体は空っぽ
        }

        /// <summary>
        /// MethodBase.DeclaringType.Nameと、MethodBase.Nameをつなげる
        /// ex)Namespace.DialogueResultをrootとすると、"DialogueResult.Do"のような文字の並びに変換する
        /// </summary>
        /// <param name="method">イメージは、System.Reflection.MethodBase.GetCurrentMethod()で取得したMethodBaseメソッド</param>
        private static string GetMethodName(System.Reflection.MethodBase method)
        {
            // Gives "Type.Method" using only the short type name, with no namespace.
            return method.DeclaringType.Name + "." + method.Name;
        }

        /// <summary>
        /// Unicode layout for share info, passed to native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct SHARE_INFO_2
        {
            /// <summary>
            /// LPWStr marshals each string as a pointer to a null-terminated UTF-16 string; with a
            /// sequential layout the fields must stay in the order the native structure expects.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_netname;

            public uint shi2_type;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_remark;

            public uint shi2_permissions;

            public uint shi2_max_uses;

            public uint shi2_current_uses;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_path;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_passwd;
        }

        /// <summary>
        /// CharSet.Auto marshals the string fields as Unicode on Windows NT-based systems; the
        /// fields are laid out in declaration order, so reordering them changes the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NETRESOURCE
        {
            public uint dwScope;

            public uint dwType;

            public uint dwDisplayType;

            public uint dwUsage;

            public string lpLocalName;

            public string lpRemoteName;

            public string lpComment;

            public string lpProvider;
        }


        /// <summary>
        /// The numeric values are the module indexes used in XPath formats, where 1 is DM and 2 is
        /// TM.
        /// </summary>
        protected enum ModuleTypeID : int
        {
            DM = 1,
            TM = 2
        }

        //20150604 Ver6.2.0.0 DNSユーザーコマンド編集ダイアログをDMに移動する

        private class OptionManagerGetCfgDM : OptionManager
        {
            /// <summary>
            /// Wraps the given profile so that the base class reads it as the DM module, with
            /// emSysMode_ and uiModelType_ both set from typeDM.
            /// </summary>
            public OptionManagerGetCfgDM(OdProfileData pd)
            {
                odProfileData = pd;
                emSysMode_ = ModuleType.typeDM;
                uiModelType_ = (uint)emSysMode_;
            }
        }



        /// <summary>
        /// Upper and lower limits for custom folder numbers.
        /// </summary>
        uint uiCustomFolderMax = 9000;     // カスタムフォルダ：最大
        uint uiAppliCustomFolderMax = 3000;    // アプリケーションカスタムフォルダ：最大
        /// <summary>
        /// A const, so it is shared and fixed, unlike the two maximum fields, which each instance
        /// sets in its initialiser.
        /// </summary>
        const uint uiCustomFolderMinValue = 1000;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOptionManager()
        {
        }
        private class OptionManagerUpdate109
        {
            public static Return UpdateConfigFile_1_0_8_0ForDefaultAuthor(ref OdProfileData odProfile, OdDefaultData odDefault)
            {
                try
                {
                    // Reads the author list through a DM view of the profile being upgraded.
                    OptionManagerGetCfgDM opt = new OptionManagerGetCfgDM(odProfile);

                    string primaryAuthorId = string.Empty;

                    CfgWfAuthor wfAuthorPref;
                    opt.GetCfgWfAuthor(out wfAuthorPref);
                    // An absent or empty author list is not an error; the device defaults are left
                    // as they are.
                    if (wfAuthorPref == null || wfAuthorPref.arrAuthorIDList == null)
                    {
                        return Return.retSuccess;
                    }
                    if (wfAuthorPref.arrAuthorIDList.Count == 0)
                    {
                        return Return.retSuccess;
                    }
                    // Only the first entry of the list is used; the as cast gives null for an
                    // entry of another type, which ends the step without any change.
                    CfgWfAuthorID authorId = wfAuthorPref.arrAuthorIDList[0] as CfgWfAuthorID;
                    if (authorId == null)
                    {
                        return Return.retSuccess;
                    }
                    primaryAuthorId = authorId.strId;
                    if (string.IsNullOrEmpty(primaryAuthorId))
                    {
                        return Return.retSuccess;
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        // The first pass uses the DS3400 device constant and the second the DS5000
                        // one, both under the DM tree.
                        string dev = i == 0 ? DS3400 : DS5000;
                        string strYukaPath = IOptionManager.strDm;
                        //Profile/AuthorInformation/DefaultSetting/DS3400(or DS5000)/FileSetting/AuthorList/PrimaryAuthor
                        string strPrimaryAuthorXPath = string.Format(strDvDeviceRecXPath, strYukaPath, dev, "7") + "/AuthorList/PrimaryAuthor";
                        XmlNode primaryAuthorNode = odProfile.getXmlNode(strPrimaryAuthorXPath);
                        // Only an empty primary author is filled with the first author from the
                        // list, so a value set by the user is kept.
                        if (primaryAuthorNode != null && string.IsNullOrEmpty(primaryAuthorNode.InnerText))
                        {
                            primaryAuthorNode.InnerText = primaryAuthorId;
                        }
                    }
                }
                catch
                {
                    // Any exception, including one from GetCfgWfAuthor, returns retError, and a
                    // device node that was already filled keeps its new value.
                    return Return.retError;
                }
                return Return.retSuccess;
            }

            /// <summary>
            /// Mirrors the author step for work types: the first work type ID fills an empty
            /// PrimaryWorktype under each device node.
            /// </summary>
            public static Return UpdateConfigFile_1_0_8_0ForDefaultWorktype(ref OdProfileData odProfile, OdDefaultData odDefault)
            {
                try
                {
                    OptionManagerGetCfgDM opt = new OptionManagerGetCfgDM(odProfile);

                    string primaryWorktypeId = string.Empty;

                    CfgWfWorktype wfWorktypePref;
                    opt.GetCfgWfWorktype(out wfWorktypePref);

                    if (wfWorktypePref == null || wfWorktypePref.arrWorktypeIDList == null)
                    {
                        return Return.retSuccess;
                    }
                    if (wfWorktypePref.arrWorktypeIDList.Count == 0)
                    {
                        return Return.retSuccess;
                    }
                    // As with authors, an entry of another type, a missing ID or an empty ID
                    // leaves both device nodes unchanged and still returns success.
                    CfgWfWorktypeID worktypeId = wfWorktypePref.arrWorktypeIDList[0] as CfgWfWorktypeID;
                    if (worktypeId == null)
                    {
                        return Return.retSuccess;
                    }
                    primaryWorktypeId = worktypeId.strId;
                    if (string.IsNullOrEmpty(primaryWorktypeId))
                    {
                        return Return.retSuccess;
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        string dev = i == 0 ? DS3400 : DS5000;
                        string strYukaPath = IOptionManager.strDm;
                        //Profile/AuthorInformation/DefaultSetting/DS3400(or DS5000)/FileSetting/WorktypeList/PrimaryWorktype
                        string strPrimaryWorktypeXPath = string.Format(strDvDeviceRecXPath, strYukaPath, dev, "8") + "/WorktypeList/PrimaryWorktype";
                        XmlNode primaryWorktypeNode = odProfile.getXmlNode(strPrimaryWorktypeXPath);
                        // Only an empty primary work type is filled, with the first work type from
                        // the list.
                        if (primaryWorktypeNode != null && string.IsNullOrEmpty(primaryWorktypeNode.InnerText))
                        {
                            primaryWorktypeNode.InnerText = primaryWorktypeId;
                        }
                    }

                }
                catch
                {
                    return Return.retError;
                }
                return Return.retSuccess;
            }
        }
    }
} // end of namespace OptionManagement
