/*
 * Checks whether folder settings on the folder-design option page may change, copies settings from
 * parent folders down to their children, and rebuilds the page's folder tree from the
 * file-operation layer. Each Check method returns 0 when the change is allowed, or a fixed nonzero
 * code for the first conflict it finds. They read the option cache and the per-folder property
 * pages in _hstFolderProperties, which use the same hierarchy keys as _hstFolderList and the tree
 * nodes' Tag values. Check-box changes spread down through ChangeChildNodeChecked and up through
 * ChangeParentNodeChecked; both skip their work while the shared _blnChildNodeChecking flag is
 * raised during the upward walk. ChangeFolderProperty copies one named setting from a parent page
 * into each unlocked descendant page, one level at a time. LoadFolderList either refreshes the
 * existing tree or, after ReLoadFolderList clears _blnFirstLoad, empties every table and rebuilds
 * the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Management;

using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.FileOperationLib.FolderAttributes;
using OptionManagement;
using DSS.GUIControlLib.Property;
using DSS.UtilityLib;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;
using Path = System.IO.Path;

namespace DSS.GUIControlLib.OptionDialog
{
public partial class FolderDesignSettingUC : SettingUC
{
    /// <summary>
    /// Check Dictation/Inbox Folder Enabled/Disabled , return if auto download/....then err handle
    /// </summary>
    /// <param name="key"> Hierarchy Path </param>
    /// <returns></returns>
    private UInt32 CheckDictationInboxEnabled(string key, bool bCheckByEnable)
    {
        // The key is a hierarchy key into _hstFolderList; an unknown key, or one whose entry is
        // not a FolderReference, means there is nothing to check and the result is 0.
        FolderReference refKey = _hstFolderList[key] as FolderReference;
        if (refKey == null)
        {
            return (uint)0;
        }
        // The hash keys of every folder below this one are passed to each folder check below,
        // together with the folder's own key.
        List<string> folders = OptionBaseForm.GetAllDescendantHashkey(refKey);

        // Check watch folder
        UInt32 iRet = CheckAutoDownloadFolder(key, folders, bCheckByEnable);
        // The checks run in a fixed order and the first nonzero code is returned: watch folder
        // first, then routing, then auto collection, then the profile check, so when several
        // conflicts exist the caller sees only the earliest.
        if (iRet != (uint)0)
        {
            return iRet;
        }
        // Check routing folder
        iRet = CheckRoutingFolder(key, folders, bCheckByEnable);
        if (iRet != (uint)0)
        {
            return iRet;
        }
        // Check auto collection folder
        iRet = CheckAutoCollectionFolder(key, folders, bCheckByEnable);
        if (iRet != (uint)0)
        {
            return iRet;
        }
        // The profile check does not use key or the descendant list; it is reached only when all
        // three folder checks returned 0.
        UInt32 ret = this.CheckEmailFtpProfile();
        if (ret != (uint)0)
        {
            return ret;
        }
        // Ok
        return (uint)0;
    }
    private uint CheckEmailFtpProfile()
    {
        // Both profile checks always run, so the result can show whether one or both conflict.
        // Example: email gives 1830 and FTP gives 1392, so 1394 is returned; email 1830 with FTP 0
        // returns 1830.
        uint emailRet = CheckEmailProfile(false);
        uint ftpRet = CheckFtpProfile(false);
        if (emailRet != (uint)0 && ftpRet != (uint)0)
        {
            return (uint)1394;
        }
        if (emailRet != (uint)0)
        {
            return emailRet;
        }
        if (ftpRet != (uint)0)
        {
            return ftpRet;
        }
        return (uint)0;
    }
    private uint CheckEmailProfile(bool blnShowAssertMessage)
    {
        ArrayList profileList;
        // 1830 means at least one email profile is configured; a failed fetch or an empty list
        // gives 0. Because of the short-circuit, Count is read only after the fetch returned 0.
        if ((uint)CacheOptionManager.GetCfgMfEmailProfileList(out profileList) == (uint)0 && profileList.Count > 0)
        {
            return (uint)1830;
        }
        return (uint)0;
    }
    private uint CheckFtpProfile(bool blnShowAssertMessage)
    {
        ArrayList profileList;
        // Same rule as the email check: 1392 only when the FTP profile list is fetched with result
        // 0 and holds at least one entry.
        if ((uint)CacheOptionManager.GetCfgMfFTPProfileList(out profileList) == (uint)0 && profileList.Count > 0)
        {
            return (uint)1392;
        }
        return (uint)0;
    }
    /// <summary>
    /// Check Enabled Status between workflow and Autocollection
    /// </summary>
    /// <returns>true: ok found enable activate folder</returns>
    private UInt32 CheckWorkflowAutoCollection()
    {
        CfgWfAutoCollection cWfAutoCollection = null;
        // The fetch result is not checked; when no configuration comes back, cWfAutoCollection
        // stays null and the method reports no conflict.
        CacheOptionManager.GetCfgWfAutoCollection(out cWfAutoCollection);
        Boolean ret = true;//if not found, set true status
        if ((cWfAutoCollection != null) &&
            (cWfAutoCollection.uiAutomaticCollectionActivateAutomaticCollectionFunction == 1u &&
            cWfAutoCollection.uiAutomaticCollectionFunctionValue == 1))
        {
            ret = false; // found enable
        }
        if (!ret)
        {
            // The automatic collection gathers the finished dictations into this folder (the same
            // message as CheckAutoCollectionFolder gives for it).
            return (uint)1978;
        }
        return (uint)0;//ok
    }
    /// <summary>
    /// The backup folder can't be turned off while a folder backs its files up into it: 1580
    /// when an enabled folder's page has the automatic backup on, else 0.
    /// </summary>
    private uint CheckBackupOption()
    {
        // The loop returns at the first offending folder, so the Hashtable's enumeration order
        // changes only which folder is found, never the returned code.
        foreach (DictionaryEntry entry in _hstFolderProperties)
        {
            DictationFolderPropertyPage page = entry.Value as DictationFolderPropertyPage;
            FolderReference folder = _hstFolderList[entry.Key] as FolderReference;
            // Entries that are not dictation folder pages, keys with no FolderReference, and
            // backup-type folders themselves are skipped, so a backup folder's own Backup setting
            // is never counted.
            if (page == null || folder == null || folder.FolderType == FolderType.Backup)
            {
                continue;
            }
            // A disabled folder does not count, even when its Backup is on.
            if (page.Enabled && page.Backup)
            {
                return (uint)1580;//'Some Backup is not empty.
            }
        }

        return (uint)0;//fine backup all empty
    }

    /// <summary>
    /// The recycle box can't be turned off while deleting moves files into it: 1583 when the
    /// workflow's delete option moves deleted files to the recycle box (1) or an enabled folder
    /// cleans its files up into the recycle box, else 0.
    /// </summary>
    private uint CheckMoveToRecycleBoxOption()
    {
        CfgWfGeneral cWfGeneral = null;
        CacheOptionManager.GetCfgWfGeneral(out cWfGeneral);
        // The workflow-wide delete option is checked before any folder, so a value of 1 returns
        // 1583 without walking the pages.
        if ((cWfGeneral != null) && (cWfGeneral.uiDeleteOption == 1u))
        {
            return (uint)1583;
        }

        foreach (DictionaryEntry entry in _hstFolderProperties)
        {
            DictationFolderPropertyPage page = entry.Value as DictationFolderPropertyPage;
            FolderReference folder = _hstFolderList[entry.Key] as FolderReference;
            // Recycle-box folders are skipped here, just as backup folders are in
            // CheckBackupOption.
            if (page == null || folder == null || folder.FolderType == FolderType.RecycleBox)
            {
                continue;
            }
            // All of these must hold: the page is enabled, Clean is present and enabled, and its
            // option moves files to the recycle box. A clean set to any other option does not
            // block.
            if (page.Enabled && page.Clean != null && page.Clean.Enabled
                && page.Clean.Options == AutoCleaning.Options.MoveToRecycleBox)
            {
                return (uint)1583; //'Fail Clean Setting
            }
        }

        return (uint)0;
    }
    private void SetEmailFTPEventHandler(DictationFolderPropertyPage page)
    {
        // One shared handler serves all four send options. Each call adds new subscriptions, so
        // calling this twice for the same page makes the handler run twice per change.
        page.SubmitForEmail.EnabledChanged += new PropertyPage.EnabledChangecdEventHandler(EmailFTP_EnabledChanged);
        page.SubmitForFTP.EnabledChanged += new PropertyPage.EnabledChangecdEventHandler(EmailFTP_EnabledChanged);
        page.AutoSendViaEmailAlternative.EnabledChanged += new PropertyPage.EnabledChangecdEventHandler(EmailFTP_EnabledChanged);
        page.AutoSendViaFTPAlternative.EnabledChanged += new PropertyPage.EnabledChangecdEventHandler(EmailFTP_EnabledChanged);
    }

    //Changing subnode checked
    private void ChangeChildNodeChecked(TreeNode trnParent, bool blnValue)
    {
        //Prevent to continuosly calling form recursive parent node
        if (_blnChildNodeChecking)
        {
            // ChangeParentNodeChecked raises this flag while it checks or unchecks ancestors, so
            // any downward pass started during that walk ends here at once.
            return;
        }

        for(int i = 0; i < trnParent.Nodes.Count; i++){

            // Each node's Tag holds its hierarchy key into _hstFolderList.
            string key = (string)trnParent.Nodes[i].Tag;
            FolderReference folder = _hstFolderList[key] as FolderReference;
            if(folder != null)
            {
                // A locked folder is skipped completely: its node keeps its check state and its
                // descendants are not visited, because continue also skips the recursion below.
                if (folder.Enabled.Locked == true)
                {
                    continue;
                }

                // The FolderReference and the detail view are updated together, so both show the
                // same enabled state.
                folder.Enabled.Enabled = blnValue;

                _ucSettingDetail.ChangeFolderEnabled(key, blnValue);
            }
            // Nodes with no FolderReference are still checked or unchecked and walked into.
            trnParent.Nodes[i].Checked = blnValue;
            // Depth-first: this child's whole subtree is finished before the next sibling.
            ChangeChildNodeChecked(trnParent.Nodes[i], blnValue);
        }
    }
    private void ChangeParentNodeChecked(TreeNode trnChild, bool blnChecked)
    {
        //Prevent to continuosly calling form recursive parent node
        if (_blnChildNodeChecking)
        {
            return;
        }

        // The flag is set before any ancestor's Checked changes, so ChangeChildNodeChecked does
        // nothing until the walk ends.
        _blnChildNodeChecking = true;

        TreeNode parentNode = null;
        // Walks from the node up to the root, one level per pass.
        while (trnChild.Parent != null)
        {
            //set parentNode
            parentNode = trnChild.Parent;
            // Checking a node checks every ancestor up to the root.
            if (blnChecked)   // setting check = true
            {
                // if node's unchecked, node's ancestor can't check node.
                parentNode.Checked = blnChecked;
            }
            else	// setting check = false
            {
                // Unchecking clears a parent only when none of its children is still checked.
                // Example: parent A has children B (checked) and C; unchecking C leaves A checked,
                // and the next pass finds A still checked under its own parent, so nothing higher
                // changes either.
                bool blnExist = false;
                foreach (TreeNode trnChildNode in parentNode.Nodes)
                {
                    if (trnChildNode.Checked)
                    {
                        blnExist = true;
                        break;
                    }
                }
                if (!blnExist)
                {
                    parentNode.Checked = blnChecked;
                }
            }
            //recursive return parent node mode
            trnChild = parentNode;
        }
        // Cleared only after the walk has reached the root.
        _blnChildNodeChecking = false;
    }

    private void ChangeFolderProperty(DSSTreeNode trnParent, bool blnNotifyDownloadTray, string nameKey, Type compType, string label)
    {
        // A node without a TreeFolder has nothing to pass on to its children.
        if (trnParent.TreeFolder == null)
        {
            return;
        }
        string keyParent = (string)trnParent.Tag;
        // This page is the source of every value copied to the children at this level.
        DictationFolderPropertyPage pageParent = (DictationFolderPropertyPage)_hstFolderProperties[keyParent];

        foreach (DSSTreeNode childNode in trnParent.Nodes)
        {
            if (childNode.TreeFolder != null)
            {
                string keyChild = (string)childNode.Tag;
                DictationFolderPropertyPage pageChild = (DictationFolderPropertyPage)_hstFolderProperties[keyChild];
                // A child with no page is left out, and so is its whole subtree, because the
                // recursive call sits inside this block.
                if (pageChild != null)
                {
                    // This if/else chain applies at most one of Enabled, SynchronizeFolderName,
                    // EditPath, Encryption, Ownership or SupportDocumentType. Each applies only
                    // when compType is one of the listed page types and the child's own lock for
                    // that value is off.
                    if ((compType == typeof(DictationFolderPropertyPage)
                        || compType == typeof(DownloadTrayPropertyPageForDictation)
                        || compType == typeof(DownloadTrayPropertyPageForTranscription)
                        || compType == typeof(DownloadFolderPropertyPageForDictation)
                        || compType == typeof(DownloadFolderPropertyPageForTranscription))
                        && (nameKey == "Enabled")
                        && (pageChild.EnabledLocked == false))
                    {
                        pageChild.Enabled = pageParent.Enabled;
                    }
                    else if ((compType == typeof(DictationFolderPropertyPage)
                        || compType == typeof(DownloadTrayPropertyPageForDictation)
                        || compType == typeof(DownloadTrayPropertyPageForTranscription)
                        || compType == typeof(DownloadFolderPropertyPageForDictation)
                        || compType == typeof(DownloadFolderPropertyPageForTranscription))
                        && (nameKey == "SynchronizeFolderName")
                        && (pageChild.SynchronizeFolderNameLocked == false)
                        && (pageChild.SynchronizeFolderNameLocked == false))
                    {
                        pageChild.SynchronizeFolderName = pageParent.SynchronizeFolderName;
                    }
                    else if ((compType == typeof(DictationFolderPropertyPage)
                        || compType == typeof(DownloadTrayPropertyPageForDictation)
                        || compType == typeof(DownloadTrayPropertyPageForTranscription)
                        || compType == typeof(DownloadFolderPropertyPageForDictation)
                        || compType == typeof(DownloadFolderPropertyPageForTranscription)
                        || compType == typeof(OutboxPropertyPage))
                        && (nameKey == "EditPath")
                        && (pageChild.PathLocked == false)
                        && (string.IsNullOrEmpty(pageParent.Path) == false))
                    {
                        // EditPath also accepts an outbox page and needs a non-empty parent path.
                        // The child's new path is the parent path plus a sub-folder name: parent
                        // D:\Work with sub-folder Inbox gives D:\Work\Inbox, and parent D:\ gives
                        // D:\Inbox without a doubled separator.
                        string strSubFolderName = string.Empty;

                        // For download folders the name is the last segment of the child's current
                        // path. Other types ask NameAndPathCheck for a name by folder type, and
                        // fall back to the last path segment when that name is empty.
                        if (compType == typeof(DownloadFolderPropertyPageForDictation)
                            || compType == typeof(DownloadFolderPropertyPageForTranscription))
                        {
                            // in case of Download Tray, pageChild.Path is different from pageChild.GetManagerInfo().GetSubFolderName() for typist root.
                            strSubFolderName = Path.GetFileName(pageChild.Path);
                        }
                        else
                        {
                            // in case of workflow, pageChild.Path is different from pageChild.GetManagerInfo().GetSubFolderName() for stb/fb folder.
                            strSubFolderName = NameAndPathCheck.GetSubFolderName(pageChild.GetFolderType);
                            if (string.IsNullOrEmpty(strSubFolderName))
                            {
                                strSubFolderName = Path.GetFileName(pageChild.Path);
                            }
                        }
                        if (pageParent.Path.EndsWith("\\"))
                        {
                            // The result goes into dummyPath; Path itself is not assigned here.
                            pageChild.dummyPath = pageParent.Path + strSubFolderName;
                        }
                        else
                        {
                            pageChild.dummyPath = pageParent.Path + @"\" + strSubFolderName;
                        }
                        // A path change also carries the parent's encryption and ownership down,
                        // each unless the child locks it.
                        if (pageChild.EncryptionLocked == false)
                        {
                            pageChild.Encryption = pageParent.Encryption;
                        }
                        if (pageChild.OwnershipLocked == false)
                        {
                            pageChild.Ownership = pageParent.Ownership;
                        }
                        // With folder-name sync on and the name unlocked, both the child's page
                        // name and its tree node text become the sub-folder name, so the tree
                        // label matches the new path.
                        if (pageChild.SynchronizeFolderName == true
                            && pageChild.NameLocked == false)
                        {
                            pageChild.Name = strSubFolderName;
                            childNode.Text = strSubFolderName;
                        }
                    }
                    else if ((compType == typeof(DictationFolderPropertyPage)
                            || compType == typeof(DownloadTrayPropertyPageForDictation)
                            || compType == typeof(DownloadTrayPropertyPageForTranscription)
                            || compType == typeof(DownloadFolderPropertyPageForDictation)
                            || compType == typeof(DownloadFolderPropertyPageForTranscription))
                        && (nameKey == "Encryption")
                        && (pageChild.EncryptionLocked == false))
                    {
                        pageChild.Encryption = pageParent.Encryption;
                    }
                    else if ((compType == typeof(DictationFolderPropertyPage)
                         || compType == typeof(DownloadTrayPropertyPageForDictation)
                         || compType == typeof(DownloadTrayPropertyPageForTranscription)
                         || compType == typeof(DownloadFolderPropertyPageForDictation)
                         || compType == typeof(DownloadFolderPropertyPageForTranscription))
                         && (nameKey == "Ownership")
                         && (pageChild.OwnershipLocked == false))
                    {
                        pageChild.Ownership = pageParent.Ownership;
                    }
                    else if ((compType == typeof(DictationFolderPropertyPage)
                         || compType == typeof(DownloadTrayPropertyPageForDictation)
                         || compType == typeof(DownloadTrayPropertyPageForTranscription)
                         || compType == typeof(DownloadFolderPropertyPageForDictation)
                         || compType == typeof(DownloadFolderPropertyPageForTranscription))
                         && (nameKey == "SupportDocumentType")
                         && (pageChild.SupportDocumentTypeLocked == false))
                    {
                        pageChild.SupportDocumentType = pageParent.SupportDocumentType;
                    }

                    // The assignments below may replace these sub-objects with clones of the
                    // parent's. The read-only flags saved here are restored afterwards, so each
                    // child keeps its own read-only state whatever the new objects carry.
                    bool bOldFcLocked = pageChild.FormatConversion.ReadOnly;
                    bool bOldEmailLocked = pageChild.SubmitForEmail.ReadOnly;
                    bool bOldEmailDictateIdLocked = pageChild.AutoSendViaEmailAlternative.ReadOnly;
                    bool bOldFTPLocked = pageChild.SubmitForFTP.ReadOnly;
                    bool bOldFTPDictateIdLocked = pageChild.AutoSendViaFTPAlternative.ReadOnly;
                    bool bOldClLocked = pageChild.Clean.ReadOnly;
                    bool bOldPuLocked = pageChild.Purge.ReadOnly;
                    bool bOldSRLocked = pageChild.BackgroundSpeechRecognition.ReadOnly;
                    bool bOldAutoRoutingLocked = pageChild.AdaptationAutoRouting.ReadOnly;

                    // retain child's (auto download, backup, adaptation auto queueing, include in notification ) and to copy parent's
                    if ((compType == typeof(DictationFolderPropertyPage)
                        || compType == typeof(DownloadTrayPropertyPageForDictation)
                        || compType == typeof(DownloadTrayPropertyPageForTranscription)
                        || compType == typeof(DownloadFolderPropertyPageForDictation)
                        || compType == typeof(DownloadFolderPropertyPageForTranscription))
                        && (nameKey == "AutoDownload")
                        && (pageChild.AutoDownloadLocked == false))
                    {
                        // Unlike the chain above, the blocks from here on are independent ifs, so
                        // more than one can apply in a single call.
                        pageChild.AutoDownload = pageParent.AutoDownload;
                    }

                    if (compType == typeof(FormatConversion)
                        || nameKey == "FormatConversion")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.FormatConversion.Locked == false)
                        {
                            // A clone is assigned, so the child gets its own object instead of
                            // sharing the parent's.
                            pageChild.FormatConversion = (FormatConversion)pageParent.FormatConversion.Clone();
                        }
                    }

                    if (compType == typeof(BackgroundSpeechRecognition)
                        || nameKey == "BackgroundSpeechRecognition")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.BackgroundSpeechRecognition.Locked == false)
                        {
                            pageChild.BackgroundSpeechRecognition = (BackgroundSpeechRecognition)pageParent.BackgroundSpeechRecognition.Clone();
                        }
                    }
                    // Email and FTP sends are matched either by nameKey or by label against
                    // glossary entries 3185 to 3188, so a change reported only by its label still
                    // spreads down.
                    if (label == DSS.GUIResourceLib.Glossary.GetString(3187)
                        || nameKey == "SubmitForEmail")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.SubmitForEmail.Locked == false)
                        {
                            pageChild.SubmitForEmail = (SubmitForEmail)pageParent.SubmitForEmail.Clone();
                            // Email and FTP submit exclude each other on a child: turning on the
                            // copied email submit turns its FTP submit off, and the FTP block
                            // below does the reverse. The alternative send options follow the same
                            // rule.
                            if (pageChild.SubmitForEmail.Enabled)
                            {
                                pageChild.SubmitForFTP.Enabled = false;
                            }
                        }
                    }
                    if (label == DSS.GUIResourceLib.Glossary.GetString(3185)
                        || nameKey == "AutoSendViaEmailAlternative")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.AutoSendViaEmailAlternative.Locked == false)
                        {
                            pageChild.AutoSendViaEmailAlternative = (SubmitForEmailAlternative)pageParent.AutoSendViaEmailAlternative.Clone();
                            if (pageChild.AutoSendViaEmailAlternative.Enabled)
                            {
                                pageChild.AutoSendViaFTPAlternative.Enabled = false;
                            }
                        }
                    }
                    if (label == DSS.GUIResourceLib.Glossary.GetString(3188)
                        || nameKey == "SubmitForFTP")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.SubmitForFTP.Locked == false)
                        {
                            pageChild.SubmitForFTP = (SubmitForFTP)pageParent.SubmitForFTP.Clone();
                            if (pageChild.SubmitForFTP.Enabled)
                            {
                                pageChild.SubmitForEmail.Enabled = false;
                            }
                        }
                    }
                    if (label == DSS.GUIResourceLib.Glossary.GetString(3186)
                        || nameKey == "AutoSendViaFTPAlternative")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.AutoSendViaFTPAlternative.Locked == false)
                        {
                            pageChild.AutoSendViaFTPAlternative = (SubmitForFTPAlternative)pageParent.AutoSendViaFTPAlternative.Clone();
                            if (pageChild.AutoSendViaFTPAlternative.Enabled)
                            {
                                pageChild.AutoSendViaEmailAlternative.Enabled = false;
                            }
                        }
                    }

                    if ((compType == typeof(DictationFolderPropertyPage)
                        || compType == typeof(DownloadTrayPropertyPageForDictation)
                        || compType == typeof(DownloadTrayPropertyPageForTranscription)
                        || compType == typeof(DownloadFolderPropertyPageForDictation)
                        || compType == typeof(DownloadFolderPropertyPageForTranscription))
                        && (nameKey == "Backup")
                        && (pageChild.BackupLocked == false))
                    {
                        pageChild.Backup = pageParent.Backup;
                    }

                    // Only adaptation pages pass AutoQueuingToWaitingList down.
                    // AdaptationAutoRouting below needs both compType and nameKey to match, while
                    // most other blocks accept either one.
                    if (compType == typeof(AdaptationPropertyPageForDictation)
                        && (nameKey == "AutoQueuingToWaitingList")
                        && (pageChild.AutoQueuingToWaitingListLocked == false))
                    {
                        pageChild.AutoQueuingToWaitingList = pageParent.AutoQueuingToWaitingList;
                    }

                    if (compType == typeof(AdaptationAutoRouting)
                        && nameKey == "AdaptationAutoRouting")
                    {   // need to copy form parent folder to child folder
                        if (pageChild.AdaptationAutoRouting.Locked == false)
                        {
                            pageChild.AdaptationAutoRouting = (AdaptationAutoRouting)pageParent.AdaptationAutoRouting.Clone();
                        }
                    }

                    // must be need to copy form parent folder to child folder
                    if (compType == typeof(Clean)
                        || nameKey == "Clean")
                    {
                        if (pageChild.Clean.Locked == false)
                        {
                            pageChild.Clean = (Clean)pageParent.Clean.Clone();
                        }
                    }

                    // The purge and the password are copied to every child.
                    {
                        // must be need to copy form parent folder to child folder
                        if (compType == typeof(Purge)
                            || nameKey == "Purge")
                        {
                            if (pageChild.Purge.Locked == false)
                            {
                                pageChild.Purge = (Purge)pageParent.Purge.Clone();
                            }
                        }
                    }

                    {
                        if (compType == typeof(Password)
                            || nameKey == "Password")
                        {	// retain child's password and to copy parent's
                            if (pageChild.PasswordLocked == false)
                            {
                                pageChild.Pass = pageParent.Pass;
                            }
                        }
                    }

                    // Restores the flags saved before the copies. This must stay after every
                    // assignment above, or a clone's flags would remain.
                    pageChild.FormatConversion.ReadOnly = bOldFcLocked;
                    pageChild.SubmitForEmail.ReadOnly = bOldEmailLocked;
                    pageChild.AutoSendViaEmailAlternative.ReadOnly = bOldEmailDictateIdLocked;
                    pageChild.SubmitForFTP.ReadOnly = bOldFTPLocked;
                    pageChild.AutoSendViaFTPAlternative.ReadOnly = bOldFTPDictateIdLocked;
                    pageChild.Clean.ReadOnly = bOldClLocked;
                    pageChild.Purge.ReadOnly = bOldPuLocked;
                    pageChild.BackgroundSpeechRecognition.ReadOnly = bOldSRLocked;
                    pageChild.AdaptationAutoRouting.ReadOnly = bOldAutoRoutingLocked;

                    // The notification setting is copied whenever blnNotifyDownloadTray is true,
                    // whatever nameKey says. The recursion that follows passes the same arguments,
                    // so the child just updated becomes the source for its own children; a locked
                    // child passes on its own kept value, not the grandparent's.
                    if ((blnNotifyDownloadTray == true) && (pageChild.NotificationLocked == false))
                    {
                        pageChild.Notification = pageParent.Notification;
                    }

                    // recursive call apply child folder proeprty
                    ChangeFolderProperty(childNode, blnNotifyDownloadTray, nameKey, compType, label);
                }
            }
        }
    }

    public override void SetEachProfileSettings()
    {
        // Controls are set up before the options are loaded into them.
        SetControls();
        LoadOptions();
    }

    public override bool WriteBackOptions()
    {
        // The result depends only on SetFolderData, and a false is passed back to the caller
        // unchanged.
        if (!SetFolderData())
        {
            return false;
        }

        return true;
    }

    public override void CallLoadOptions()
    {
        LoadOptions();

        // The link-return button stays only when it is already visible and
        // _isCreateEmailFTPProfileNotify is set; otherwise it is hidden and
        // KeepLinkReturnButtonVisible is cleared.
        if (!_ucSettingDetail.LinkReturnButtonVisible() || !this._isCreateEmailFTPProfileNotify)
        {
            _ucSettingDetail.HideLinkReturnButton();
            _ucSettingDetail.KeepLinkReturnButtonVisible = false;
        }
    }

    public void ReLoadFolderList()
    {
        // The selection is remembered first, because the rebuild replaces every node.
        TreeNode tnCurrent = trvSubCategory.SelectedNode;
        // Clearing the flag makes LoadFolderList do a full rebuild instead of calling
        // UpdateFolderList.
        this._blnFirstLoad = false;
        LoadFolderList();
        if (tnCurrent != null)
        {
            // Searches all levels for a node with the old node's Name and selects the first match.
            // If none is found, the selection LoadFolderList made stays.
            TreeNode[] tnSelects = trvSubCategory.Nodes.Find(tnCurrent.Name, true);
            if (tnSelects.Length > 0)
            {
                trvSubCategory.SelectedNode = tnSelects[0];
            }
        }
    }

    // loads folder node and folders and properties
    private void LoadFolderList()
    {
        // After the first full load the flag stays true, so later calls only refresh through
        // UpdateFolderList until ReLoadFolderList clears it.
        if (_blnFirstLoad)
        {
            UpdateFolderList();

        }
        else
        {
            try
            {
                // Without an option cache nothing is cleared and the existing tree stays as it is.
                if (CacheOptionManager == null)
                {
                    return;
                }

                this.SuspendLayout();
                // Every lookup table is emptied along with the tree, because they share its
                // hierarchy keys and would otherwise keep entries for nodes that no longer exist.
                trvSubCategory.Nodes.Clear();
                this._hstFolderProperties.Clear();
                this._hstCustomFolderTypes.Clear();
                this._hstFolderList.Clear();
                this._hstCfgFdFolderList.Clear();
                this._hstFoldertypes.Clear();
                this._hstAddSubFolder.Clear();
                this._hstRemoveSubFolder.Clear();
                this._hstParentFolder.Clear();
                // [GE-02-001.057]Dictate On-Demand Hotfix
                this._hstFoldertypes.Clear();
                this._hstRenameFolder.Clear();
                // Path validation
                this._hstFolderPath.Clear();
                // [GE-DL-02-001] Device setting
                this.nodePartyList.Clear();
                // [GE-DL-02-001] Device setting
                this._hstCfgFdFolderTypeList.Clear();
                UInt32 dwResult;

                // On a nonzero result no folder is added, but the flag below is still set, so the
                // next call goes to UpdateFolderList.
                dwResult = (uint)fileOperation.GetAllFolders(out this._folderList);

                if (dwResult == (uint)0)
                {
                    foreach (FolderReference folder in this._folderList)
                    {
                        // Each folder in the returned list is added with a null parent node.
                        AddFolder(null, folder, true, false);
                    }
                }

                this._blnFirstLoad = true;

                // Sorting between BeginUpdate and EndUpdate repaints the tree once instead of
                // after every node moves.
                this.trvSubCategory.BeginUpdate();
                this.trvSubCategory.Sort();
                this.trvSubCategory.EndUpdate();

                if (trvSubCategory.Nodes.Count > 0)
                {
                    trvSubCategory.SelectedNode = trvSubCategory.Nodes[0]; //SelectedIndex = 0;
                }
                // Runs once the tree is complete, sorted and has a selection.
                SetCheckFolders();
            }
            catch (Exception) { }
            finally
            {
                // ResumeLayout runs on every way out of the try: the early return, normal
                // completion, or an exception caught above.
                this.ResumeLayout();
            }
        }
    }
}
}
