/*
 * Builds and registers the settings pages for the folders in the option dialog, and records which
 * folders the cached workflow options use as destinations. SetCheckFolders gathers destination
 * entries from the cached workflow options and the top-level tree folders, then
 * SetFolderSettingList publishes their keys to static OptionBaseForm properties. SetFolder walks a
 * folder tree parent first and calls LoadFolder on each node. LoadFolder picks a property page
 * class from the folder's type, its parent's type, the module type and the profile, then caches
 * the page in hash tables keyed by GetFolderHashkey. On later calls, a folder that already has a
 * page is not rebuilt; LoadFolder only refreshes the enabled state of some speech recognition and
 * adaptation pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;


using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib.Property;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class FolderDesignSettingUC : SettingUC
    {
        #region Private method

        /// <summary>
        /// Set CheckFolders
        /// </summary>
        private void SetCheckFolders()
        {
            // Collects one entry per configured destination, in the order the sections below
            // appear. SetFolderSettingList keeps the last entry for single-valued actions, so this
            // order decides which one wins.
            List<FolderSetting> folderSettingList = new List<FolderSetting>();

            //Goto Advanced button - Advanced setting page
            CfgWfAdvancedDownload cfgAdvancedDownload = null;
            // If the cache returns null through the out parameter, the whole download section,
            // including its classification rules, adds nothing.
            CacheOptionManager.GetCfgWfAdvancedDownload(out cfgAdvancedDownload);

            if (cfgAdvancedDownload != null)
            {
                FolderSetting advancedDownloadFolder = new FolderSetting();
                // FolderType is filled from the configured folder string. The entry's Folder is
                // not set anywhere in this method.
                advancedDownloadFolder.FolderType = cfgAdvancedDownload.strAdvancedDownloadFolder;
                advancedDownloadFolder.ActionType = FolderSetting.Action.Download;
                folderSettingList.Add(advancedDownloadFolder);

                // Each non-null rule adds one AutoClassification entry. A null or empty rule list
                // adds none, but the download folder entry above is still kept.
                if (cfgAdvancedDownload.cntRule != null && cfgAdvancedDownload.cntRule.Count > 0)
                {
                    foreach (CfgWfRule rule in cfgAdvancedDownload.cntRule)
                    {
                        if (rule != null)
                        {
                            FolderSetting autoClassificationFolder = new FolderSetting();
                            autoClassificationFolder.ActionType = FolderSetting.Action.AutoClassification;
                            autoClassificationFolder.FolderType = rule.strFolder;
                            folderSettingList.Add(autoClassificationFolder);
                        }
                    }
                }
            }

            //Folder file tab - Direct recording setting page
            CfgWfDirectRecording cfgDirectRecording = null;
            CacheOptionManager.GetCfgWfDirectRecording(out cfgDirectRecording);

            // Direct recording adds at most one entry, taken from its destination folder.
            if (cfgDirectRecording != null)
            {
                FolderSetting directRecordingFolder = new FolderSetting();
                directRecordingFolder.ActionType = FolderSetting.Action.DirectRecording;
                directRecordingFolder.FolderType = cfgDirectRecording.strDestinationFolder;
                folderSettingList.Add(directRecordingFolder);
            }

            //Folder file tab - Automatic transcription setting page
            CfgWfVRRealTime cfgVRRealTime = null;
            CacheOptionManager.GetCfgWfVRRealTime(out cfgVRRealTime);

            // Real-time voice recognition likewise adds at most one entry.
            if (cfgVRRealTime != null)
            {
                FolderSetting vrRealTimeFolder = new FolderSetting();
                vrRealTimeFolder.ActionType = FolderSetting.Action.VoiceRecognition;
                vrRealTimeFolder.FolderType = cfgVRRealTime.strDestinationFolder;
                folderSettingList.Add(vrRealTimeFolder);
            }

            //Folder file tab - AutoCollection setting page
            CfgWfAutoCollection cfgAutoCollection = null;
            CacheOptionManager.GetCfgWfAutoCollection(out cfgAutoCollection);

            // Adds one AutoCollection entry per rule in the automatic collection list. A missing
            // or empty list adds nothing.
            if (cfgAutoCollection != null && cfgAutoCollection.cntAutomaticCollectionRuleList != null && cfgAutoCollection.cntAutomaticCollectionRuleList.Count > 0)
            {
                foreach (CfgWfRule rule in cfgAutoCollection.cntAutomaticCollectionRuleList)
                {
                    FolderSetting autoCollectionFolder = new FolderSetting();
                    autoCollectionFolder.ActionType = FolderSetting.Action.AutoCollection;
                    autoCollectionFolder.FolderType = rule.strFolder;
                    folderSettingList.Add(autoCollectionFolder);
                }
            }

            //Folder file tab - Routing setting page
            CfgWfAuthorRule cfgAuthorRule = null;
            CacheOptionManager.GetCfgWfAuthorRule(out cfgAuthorRule);

            // Adds one Routing entry per non-null author rule detail, using that detail's
            // destination folder.
            if (cfgAuthorRule != null && cfgAuthorRule.cntAuthorRuleList != null && cfgAuthorRule.cntAuthorRuleList.Count > 0)
            {
                foreach (CfgWfAuthorRuleDetail ruleDetail in cfgAuthorRule.cntAuthorRuleList)
                {
                    if (ruleDetail != null)
                    {
                        FolderSetting routingFolder = new FolderSetting();
                        routingFolder.ActionType = FolderSetting.Action.Routing;
                        routingFolder.FolderType = ruleDetail.strDestinationFolder;
                        folderSettingList.Add(routingFolder);
                    }
                }
            }

            // Returning here skips SetFolderSettingList, so every OptionBaseForm folder property
            // keeps whatever value it had before this call.
            if (trvSubCategory.Nodes == null)
            {
                return;
            }

            // Only the top-level tree nodes are read, not their descendants. A null node
            // contributes nothing.
            List<FolderReference> folderReferenceListTemp = new List<FolderReference>();
            foreach (DSSTreeNode nodelist in trvSubCategory.Nodes)
            {
                if (nodelist != null)
                {
                    folderReferenceListTemp.Add(nodelist.TreeFolder);
                }
            }

            // The entry list is passed by ref together with the top-level folders. Whatever each
            // entry's Folder holds after this call is what SetFolderSettingList reads next.
            OptionBaseForm.GetActionFolders(folderReferenceListTemp, ref folderSettingList);

            // Must come after GetActionFolders, because the next method reads each entry's Folder.
            SetFolderSettingList(folderSettingList);
        }

        /// <summary>
        /// Set FolderSettingList
        /// </summary>
        /// <param name="folderSettingList">the folder setting list</param>
        private void SetFolderSettingList(List<FolderSetting> folderSettingList)
        {
            // All three lists are built fresh on every call. They replace, rather than extend, the
            // lists stored on OptionBaseForm.
            List<string> autoRoutingFolderList = new List<string>();
            List<string> autoCollectionFolderList = new List<string>();
            List<string> autoClassificationFolderList = new List<string>();

            foreach (FolderSetting folderSetting in folderSettingList)
            {
                string folderKey = "";
                // Null entries, and entries whose Folder is still null, are skipped without any
                // error. folderKey keeps its empty starting value only for entries skipped here.
                if (folderSetting != null && folderSetting.Folder != null)
                {
                    folderKey = GetFolderHashkey(folderSetting.Folder);
                    switch (folderSetting.ActionType)
                    {
                        case FolderSetting.Action.AutoClassification:
                            autoClassificationFolderList.Add(folderKey);
                            break;
                        case FolderSetting.Action.AutoCollection:
                            autoCollectionFolderList.Add(folderKey);
                            break;
                        // DirectRecording, VoiceRecognition and Download each hold a single key,
                        // so the last matching entry wins. Example: two Download entries with keys
                        // K1 then K2 leave DownloadFolder as K2. A property with no matching entry
                        // keeps its previous value.
                        case FolderSetting.Action.DirectRecording:
                            OptionBaseForm.DirectRecordingFolder = folderKey;
                            break;
                        case FolderSetting.Action.VoiceRecognition:
                            OptionBaseForm.VoiceRecognitionFolder = folderKey;
                            break;
                        case FolderSetting.Action.Download:
                            OptionBaseForm.DownloadFolder = folderKey;
                            break;
                        case FolderSetting.Action.Routing:
                            folderKey = GetFolderHashkey(folderSetting.Folder);
                            autoRoutingFolderList.Add(folderKey);
                            break;
                        default:
                            break;
                    }
                }
            }
            // These three lists are assigned even when empty, which clears any keys stored by an
            // earlier call.
            OptionBaseForm.AutoClassificationFolders = autoClassificationFolderList;
            OptionBaseForm.AutoCollectionFolders = autoCollectionFolderList;
            OptionBaseForm.RoutingFolders = autoRoutingFolderList;
        }

        /// <summary>
        /// Set subfolder recursively.
        /// </summary>
        /// <param name="folder">Root folder or sub folder.</param>
        /// <param name="parent">The parent folder of folder.</param>
        private void SetFolder(FolderReference folder, FolderReference parent)
        {
            // A null folder ends this branch of the walk without loading anything.
            if (folder == null)
            {
                return;
            }

            // The folder is loaded before its children. Each child's LoadFolder call then receives
            // this folder as its parent.
            LoadFolder(folder, parent);

            if (folder.SubFolders != null)
            {
                foreach (FolderReference subFolder in folder.SubFolders)
                {
                    if (subFolder != null)
                    {
                        // Depth-first, parent-first recursion. Stack depth grows with the nesting
                        // depth of the tree.
                        SetFolder(subFolder, folder);
                    }
                }
            }
        }

        /// <summary>
        /// Load folder to page and add page to list.
        /// </summary>
        /// <param name="folder">Used to create page.</param>
        private void LoadFolder(FolderReference folder, FolderReference parent)
        {
            DictationFolderPropertyPage propPage = null;
            // This key indexes every hash table used below, so a folder that yields the same key
            // as another shares its cached page.
            string folderKey = GetFolderHashkey(folder);
            // Custom folders and subfolders take their page class from their parent. They are
            // loaded only once: a folder that already has a page returns at once.
            if ((folder.FolderType == FolderType.CustomFolder) || (folder.FolderType == FolderType.SubFolder))
            {
                if (_hstFolderProperties[folderKey] == null)
                {
                    // A custom folder or subfolder with no parent gets no page at all.
                    if (parent == null)
                    {
                        return;
                    }

                    // Under the dictation tray, the profile decides the page. The role
                    // administrator and author group profiles get the dictation page, and every
                    // other profile gets the transcription page.
                    if (parent.FolderType == FolderType.DictationTray)
                    {
                        if (Profile == OptionBaseForm.ProfileType.RoleAdministrator || Profile == OptionBaseForm.ProfileType.AuthorGroup)
                        {
                            propPage = new CustomFolderPropertyPageForDictation();
                        }
                        else
                        {
                            propPage = new CustomFolderPropertyPageForTranscription();
                        }
                    }
                    else
                    {
                        // For any other parent, the parent's folder type chooses the page family,
                        // and the module type chooses the dictation or transcription variant
                        // within it.
                        switch (parent.FolderType)
                        {
                            case FolderType.FolderA:
                            case FolderType.FolderB:
                            case FolderType.FolderC:
                            case FolderType.FolderD:
                            case FolderType.FolderE:
                            case FolderType.FolderF:
                            case FolderType.FolderG:
                                {
                                    if (this.moduleType == ModuleType.typeDM)
                                    {
                                        propPage = new DownloadSubFolderPropertyPageForDictation();
                                    }
                                    else
                                    {
                                        propPage = new DownloadSubFolderPropertyPageForTranscription();
                                    }
                                    break;
                                }

                            // Only the TM module builds a page for a direct child of the inbox. In
                            // any other module propPage stays null here.
                            case FolderType.DictationInbox:
                                {
                                    if (this.moduleType == ModuleType.typeTM)
                                    {
                                        propPage = new InboxSubFolderPropertyPage();
                                    }

                                    break;
                                }
                            default:
                                {
                                    if (this.moduleType == ModuleType.typeDM)
                                    {
                                        propPage = new SubFolderPropertyPageForDictation();
                                    }
                                    else
                                    {
                                        // In the transcription module, walks up through SubFolder
                                        // ancestors to see whether this folder sits anywhere below
                                        // the dictation inbox. It uses _hstParentFolder to map a
                                        // key to its parent's key, and _hstFolderList to map a key
                                        // to a folder. Example: for Inbox > S1 > S2 > S3, loading
                                        // S3 starts at S2, moves to S1, then reaches Inbox, which
                                        // sets isInbox. The walk stops without a match when it
                                        // reaches a non-subfolder ancestor or a parent key missing
                                        // from _hstFolderList.
                                        bool isInbox = false;
                                        FolderReference checkFolder = parent;
                                        while (checkFolder != null && checkFolder.FolderType == FolderType.SubFolder)
                                        {
                                            string checkFolderKey = GetFolderHashkey(checkFolder);

                                            if (_hstParentFolder.ContainsKey(checkFolderKey))
                                            {
                                                string checkParentFolderKey = (string)_hstParentFolder[checkFolderKey];
                                                checkFolder = null;
                                                if (_hstFolderList.ContainsKey(checkParentFolderKey))
                                                {
                                                    checkFolder = _hstFolderList[checkParentFolderKey] as FolderReference;
                                                    if (checkFolder.FolderType == FolderType.DictationInbox)
                                                    {
                                                        isInbox = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        if (isInbox == true)
                                        {
                                            propPage = new InboxSubFolderPropertyPage();
                                        }
                                        else
                                        {
                                            propPage = new SubFolderPropertyPageForTranscription();
                                        }
                                    }
                                    break;
                                }
                        }
                    }

                    // propPage is passed by ref, so LoadFolderData may fill or replace it. The
                    // value stored below is whatever comes back.
                    LoadFolderData(folder, ref propPage);
                    _hstFolderProperties[folderKey] = propPage;
                    // Path is read only after LoadFolderData has run on the page.
                    _hstFolderPath[folderKey] = propPage.Path;
                    // Records the parent folder for each custom folder or subfolder, keyed the
                    // same way as its page.
                    _hstCustomFolderTypes[folderKey] = parent;
                }
                else
                {
                    return;
                }
            }

            // A custom folder or subfolder that just got a page also lands in the else branch,
            // whose switch has no case for either type, so it returns there. Such folders never
            // reach the Add calls or SetEmailFTPEventHandler at the end of this method.
            if (_hstFolderProperties[folderKey] == null)
            {
                switch (folder.FolderType)
                {
                    // Each built-in folder type maps to one page class, or to a dictation and a
                    // transcription variant chosen by the module type.
                    case FolderType.DictationTray:
                        // The dictation module's and the transcription module's dictation tray
                        // share the same page.
                        propPage = new DictationTrayPropertyPage();
                        break;
                    case FolderType.DownloadTray:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            propPage = new DownloadTrayPropertyPageForDictation();
                        }
                        else
                        {
                            propPage = new DownloadTrayPropertyPageForTranscription();
                        }
                        break;
                    case FolderType.FolderA:
                    case FolderType.FolderB:
                    case FolderType.FolderC:
                    case FolderType.FolderD:
                    case FolderType.FolderE:
                    case FolderType.FolderF:
                    case FolderType.FolderG:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            // The specific download folder type is passed to the page, so one page
                            // class serves all seven download folder types.
                            propPage = new DownloadFolderPropertyPageForDictation(folder.FolderType);
                        }
                        else
                        {
                            propPage = new DownloadFolderPropertyPageForTranscription(folder.FolderType);
                        }
                        break;

                    case FolderType.RecordingTray:
                        propPage = new RecordingTrayPropertyPage();
                        break;
                    case FolderType.DictationEmail:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            // Email and FTP pages also receive the folder type, to tell dictation
                            // folders from document folders.
                            propPage = new EmailPropertyPage(folder.FolderType);
                        }
                        else
                        {
                            propPage = new EmailPropertyPageForTranscription(folder.FolderType);
                        }
                        break;
                    case FolderType.DocumentEMail:
                        propPage = new DocumentEmailPropertyPageForTranscription(folder.FolderType);
                        break;
                    case FolderType.DictationFTP:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            propPage = new FTPPropertyPage(folder.FolderType);
                        }
                        else
                        {
                            propPage = new FTPPropertyPageForTranscription(folder.FolderType);
                        }
                        break;
                    case FolderType.DocumentFTP:
                        propPage = new DocumentFTPPropertyPageForTranscription(folder.FolderType);
                        break;
                    case FolderType.DictationInbox:
                        propPage = new InboxPropertyPage();
                        break;
                    case FolderType.DictationOutBox:
                    case FolderType.DocumentOutBox:
                        propPage = new OutboxPropertyPage(folder.FolderType);
                        break;
                    case FolderType.SentItem:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            propPage = new SentItemsPropertyPageForDictation();
                        }
                        else
                        {
                            propPage = new SentItemsPropertyPageForTranscription();
                        }
                        break;
                    case FolderType.Forwarded:
                        propPage = new ForwardedPropertyPage();
                        break;
                    case FolderType.Finished:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            propPage = new FinishedPropertyPageDictation();
                        }
                        else
                        {
                            propPage = new FinishedPropertyPageTranscription();
                        }
                        break;
                    case FolderType.Backup:
                        propPage = new BackupPropertyPage();
                        break;
                    case FolderType.RecycleBox:
                        propPage = new TrashBoxPropertyPage();
                        break;
                    case FolderType.DocumentTray:
                        propPage = new DocumentTrayPropertyPage();
                        break;
                    case FolderType.MyDocument:
                        if (this.moduleType == ModuleType.typeDM)
                        {
                            propPage = new MyDocumentPropertyPageForDictation();
                        }
                        else
                        {
                            propPage = new MyDocumentPropertyPageForTranscription();
                        }
                        break;
                    case FolderType.Adaptation:
                        if (moduleType == ModuleType.typeDM)
                        {
                            propPage = new AdaptationPropertyPageForDictation();
                        }
                        else
                        {
                            propPage = new AdaptationPropertyPageTranscription();
                        }
                        break;
                    case FolderType.AdaptationForwarded:
                        {
                            propPage = new AdaptationForwardedPropertyPage();
                            // The adaptation pages open read-only whenever CheckAdaptationEnabled
                            // reports false.
                            propPage.ReadOnly = !CheckAdaptationEnabled();
                            break;
                        }
                    case FolderType.AdaptationWaitingList:
                        {
                            propPage = new AdaptationWaitingListPropertyPage();
                            propPage.ReadOnly = !CheckAdaptationEnabled();
                            break;
                        }
                    case FolderType.SpeechRecognition:
                        {
                            propPage = new SpeechRecognitionPropertyPage();
                            break;
                        }
                    case FolderType.SpeechRecognitionQueue:
                        {
                            propPage = new SpeechRecognitionQueuePropertyPage();
                            break;
                        }
                    case FolderType.SpeechRecognitionFinished:
                        {
                            propPage = new SpeechRecognitionFinishedPropertyPage();
                            break;
                        }
                    // Custom folders and subfolders only reach this point when they were given no
                    // page above. Like any unlisted type, they return without registering
                    // anything.
                    case FolderType.CustomFolder:
                    case FolderType.SubFolder:
                    default:
                        return;
                }
            }
            else
            {
                // A page is never rebuilt. For the speech recognition and adaptation folder types,
                // only its Enabled flag is refreshed from the cached folder option, where a
                // uiEnabled of 1 means enabled and any other value means disabled. Every other
                // type returns unchanged.
                switch (folder.FolderType)
                {
                    case FolderType.SpeechRecognition:
                        OptionManagement.CfgFdFolder cfgSpeechRecognition = null;

                        // The option folder type to query depends on the module: the DM value for
                        // the dictation module, the TM value otherwise.
                        uint srFolderType = (uint)(moduleType == ModuleType.typeDM ? OptionManagement.FolderType.DM_SpeechRecognition : OptionManagement.FolderType.TM_SpeechRecognition);
                        CacheOptionManager.GetCfgFdFolder(srFolderType, out cfgSpeechRecognition);
                        // If the cache returns no option for the folder, the page's current
                        // Enabled state is left as it is.
                        if (cfgSpeechRecognition != null)
                        {
                            propPage = (DictationFolderPropertyPage)_hstFolderProperties[folderKey];
                            propPage.Enabled = cfgSpeechRecognition.uiEnabled == 1 ? true : false;
                        }

                        break;
                    case FolderType.SpeechRecognitionQueue:
                        OptionManagement.CfgFdFolder cfgSpeechRecognitionQueue = null;

                        uint srQueueFolderType = (uint)(moduleType == ModuleType.typeDM ? OptionManagement.FolderType.DM_SpeechRecognitionQueue : OptionManagement.FolderType.TM_SpeechRecognitionQueue);
                        CacheOptionManager.GetCfgFdFolder(srQueueFolderType, out cfgSpeechRecognitionQueue);
                        if (cfgSpeechRecognitionQueue != null)
                        {
                            propPage = (DictationFolderPropertyPage)_hstFolderProperties[folderKey];
                            propPage.Enabled = cfgSpeechRecognitionQueue.uiEnabled == 1 ? true : false;
                        }
                        break;
                    case FolderType.SpeechRecognitionFinished:
                        OptionManagement.CfgFdFolder cfgSpeechRecognitionFinished = null;

                        uint srFinishedFolderType = (uint)(moduleType == ModuleType.typeDM ? OptionManagement.FolderType.DM_SpeechRecognitionFinished : OptionManagement.FolderType.TM_SpeechRecognitionFinished);
                        CacheOptionManager.GetCfgFdFolder(srFinishedFolderType, out cfgSpeechRecognitionFinished);
                        if (cfgSpeechRecognitionFinished != null)
                        {
                            propPage = (DictationFolderPropertyPage)_hstFolderProperties[folderKey];
                            propPage.Enabled = cfgSpeechRecognitionFinished.uiEnabled == 1 ? true : false;
                        }
                        break;
                    case FolderType.AdaptationWaitingList:
                        OptionManagement.CfgFdFolder cfgSpeechRecognitionWaitingList = null;

                        uint srWaitingListFolderType = (uint)(moduleType == ModuleType.typeDM ? OptionManagement.FolderType.DM_AdaptationWaitingList : OptionManagement.FolderType.TM_AdaptationWaitingList);
                        CacheOptionManager.GetCfgFdFolder(srWaitingListFolderType, out cfgSpeechRecognitionWaitingList);
                        if (cfgSpeechRecognitionWaitingList != null)
                        {
                            propPage = (DictationFolderPropertyPage)_hstFolderProperties[folderKey];
                            propPage.Enabled = cfgSpeechRecognitionWaitingList.uiEnabled == 1 ? true : false;
                        }
                        break;

                    case FolderType.Adaptation:
                        OptionManagement.CfgFdFolder cfgAdaptation = null;
                        if (moduleType == ModuleType.typeDM)
                        {
                            CacheOptionManager.GetCfgFdFolder((uint)OptionManagement.FolderType.DM_Adaptation, out cfgAdaptation);
                        }
                        else
                        {
                            CacheOptionManager.GetCfgFdFolder((uint)OptionManagement.FolderType.TM_Adaptation, out cfgAdaptation);
                        }
                        if (cfgAdaptation != null)
                        {
                            propPage = (DictationFolderPropertyPage)_hstFolderProperties[folderKey];
                            propPage.Enabled = cfgAdaptation.uiEnabled == 1 ? true : false;
                        }
                        break;
                    case FolderType.AdaptationForwarded:
                        OptionManagement.CfgFdFolder cfgAdaptationForwarded = null;
                        // Unlike the cases above, this one always queries the TM option type,
                        // whatever the module.
                        CacheOptionManager.GetCfgFdFolder((uint)OptionManagement.FolderType.TM_AdaptationForwarded, out cfgAdaptationForwarded);

                        if (cfgAdaptationForwarded != null)
                        {
                            propPage = (DictationFolderPropertyPage)_hstFolderProperties[folderKey];
                            propPage.Enabled = cfgAdaptationForwarded.uiEnabled == 1 ? true : false;
                            // A disabled forwarded-adaptation page is also made read-only, and an
                            // enabled one editable.
                            propPage.ReadOnly = !propPage.Enabled;
                        }
                        break;
                }
                return;
            }

            // Only newly built pages of built-in folder types reach this point. LoadFolderData
            // runs first so that the page's Path can be read when it is stored.
            LoadFolderData(folder, ref propPage);
            // Add is used here, while the custom folder branch uses the indexer. It runs only
            // after the earlier check found no page stored for this key.
            _hstFolderProperties.Add(folderKey, propPage);
            _hstFolderPath.Add(folderKey, propPage.Path);

            // Registering the email and FTP handlers happens exactly once per page, because pages
            // that already exist return earlier.
            SetEmailFTPEventHandler(propPage);
        }
        #endregion
    }
}
