/*
 * Copies per-folder settings from a FolderReference into a CfgFdFolder option record, and decides
 * whether a folder may be disabled or deleted. Each Set...InfoToOption method skips a locked or
 * absent attribute, writes only changed values and returns whether it wrote anything.
 * SetEnabledInfoToOption sends a disable through CanDisabled, which, like CanDeleted, picks a
 * chain of checks by folder type and by module type (DM or TM). Many of these checks compare the
 * paths of the folder and its descendants against workflow settings read from MyOptionmanager.
 * Most refusals record a glossary message id in m_nInvalidMessageID, and ShowInvalidMessage shows
 * it once and then resets it to -1.
 */
using System;
using System.Collections;
using DSS.FileOperationLib.FolderAttributes;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.WCSCommunicator;
using OptionManagement;
using System.Windows.Forms;

namespace DSS.FileOperationLib
{
	partial class FileOperationProcessor
	{
		/// <summary>
		/// Mirrors the alternative auto-FTP submission settings onto
		/// destCfgFolder.clsAlternativeAutoFTP. The enable flag, the prompt flag and the profile
		/// list are compared separately, and bChange collects any difference, so the method returns
		/// true if at least one of the three was overwritten.
		/// </summary>
		private bool SetAutoSubmitForFTPAlternativeInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder)
		{
			// A null attribute, or a lock on either the folder or the attribute, leaves the option
			// record untouched and reports no change.
			if (srcFolder.AutoSubmitForFTPAlternative == null ||
				srcFolder.Locked ||
				srcFolder.AutoSubmitForFTPAlternative.Locked)
			{
				return false;
			}
			bool bChange = false;
			uint uiEnable = ConvertToUint(srcFolder.AutoSubmitForFTPAlternative.Enabled);
			if (destCfgFolder.clsAlternativeAutoFTP.uiEnable != uiEnable)
			{
				destCfgFolder.clsAlternativeAutoFTP.uiEnable = uiEnable;
				bChange = true;
			}
			uint uiFTPPrompt = ConvertToUint(srcFolder.AutoSubmitForFTPAlternative.Prompt);
			if (destCfgFolder.clsAlternativeAutoFTP.uiFTPPrompt != uiFTPPrompt)
			{
				destCfgFolder.clsAlternativeAutoFTP.uiFTPPrompt = uiFTPPrompt;
				bChange = true;
			}
			ArrayList arrFTPProfileList;
			// The folder's profiles are converted into a new ArrayList on every call. It replaces
			// the stored list as a whole, and only when CompareFTPInfoList reports that the two
			// lists differ.
			FileOperationUtilities.ConvertFTPProfileFromFolderReference(srcFolder.AutoSubmitForFTPAlternative.FTPData.Profiles, out arrFTPProfileList, MyOptionmanager);
			if (!FileOperationUtilities.CompareFTPInfoList(destCfgFolder.clsAlternativeAutoFTP.arrFTPProfileList, arrFTPProfileList))
			{
				destCfgFolder.clsAlternativeAutoFTP.arrFTPProfileList = arrFTPProfileList;
				bChange = true;
			}
			return bChange;
		}
        /// <summary>
        /// Uses the same skip-on-lock rule as above. The bool Enabled becomes 1 or 0 through
        /// ConvertToUint and is written only when it differs from uiSyncFolderName.
        /// </summary>
        private bool SetSyncFolderNameInfoToOption(
            CfgFdFolder destCfgFolder,
            DSS.FolderLib.FolderReference srcFolder)
        {
            if (srcFolder.SyncFolderName == null ||
                srcFolder.Locked ||
                srcFolder.SyncFolderName.Locked)
            {
                return false;
            }
            uint uiEnable = ConvertToUint(srcFolder.SyncFolderName.Enabled);
            if (destCfgFolder.uiSyncFolderName != uiEnable)
            {
                destCfgFolder.uiSyncFolderName = uiEnable;
                return true;
            }
            return false;
        }
		/// <summary>
		/// Writes the folder's enabled state, but a request to disable must first pass CanDisabled.
		/// That call may warn or question the user, and on refusal it sets
		/// srcFolder.Enabled.Enabled back to true. Enabling is not vetoed here. Returns true only
		/// when uiEnabled actually changed.
		/// </summary>
		private bool SetEnabledInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder,
			FolderType folderType)
		{
			if (srcFolder.Enabled == null ||
				srcFolder.Locked ||
				srcFolder.Enabled.Locked)
			{
				return false;
			}
			if (!srcFolder.Enabled.Enabled)
			{
				// A refused disable returns false without touching destCfgFolder, so the stored
				// option stays enabled.
				if (!CanDisabled(srcFolder, folderType))
				{
					return false;
				}
			}
			uint uiEnable = ConvertToUint(srcFolder.Enabled.Enabled);
			if (destCfgFolder.uiEnabled != uiEnable)
			{
				destCfgFolder.uiEnabled = uiEnable;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Decides whether a folder may be deleted and shows the pending warning when it may not.
		/// The reference is first replaced by its PC-side counterpart, and its Folder is looked up
		/// by IDString; if either is missing, deletion is refused.
		/// </summary>
		private bool CanDeleted(DSS.FolderLib.FolderReference srcFolder)
		{
			// srcFolder is reassigned through the out parameter, so every later check works on the
			// resolved reference rather than the one passed in.
			GetPCFolderReference(out srcFolder, srcFolder, true);
			if (srcFolder == null || srcFolder.Enabled == null)
			{
				return false;
			}
			Folder folder = GetFolder(srcFolder.IDString);
			if (folder == null)
			{
				return false;
			}
			FolderType folderType = folder.MyFolderType;
			// A subfolder takes its checks from its parent's type. For example, a subfolder under
			// a FolderC is checked with the FolderA-to-G rules. If no parent is found, the type
			// stays SubFolder, which matches no case, so bResult stays true.
			if (folderType == FolderType.SubFolder)
			{
				Folder parent = FileOperationUtilities.GetSubfoldersParent(folder, true);
				if (parent != null)
				{
					folderType = parent.MyFolderType;
				}
			}
			bool bResult = true;
			switch (folderType)
			{
				case FolderType.FolderA:
				case FolderType.FolderB:
				case FolderType.FolderC:
				case FolderType.FolderD:
				case FolderType.FolderE:
				case FolderType.FolderF:
				case FolderType.FolderG:
					// Passing false as the second argument makes the check methods choose their
					// deletion message ids instead of the disable ones.
					if (myModuleType == ModuleType.DM)
					{
						bResult = CheckFolderAtoGEnabled_DM(srcFolder, false);
					}
					else
					{
						bResult = CheckFolderAtoGEnabled_TM(srcFolder, false);
					}
					break;
				case FolderType.CustomFolder:
					if (myModuleType == ModuleType.DM)
					{
						bResult = CheckCustomFolderEnabled_DM(srcFolder, false);
					}
					else
					{
						bResult = CheckCustomFolderEnabled_TM(srcFolder, false);
					}
					break;
				case FolderType.DictationInbox:
					// A DictationInbox is checked only against routing rules, covering the inbox
					// and all its descendants.
					ArrayList aryFolders = new ArrayList();
					CollectChildIncludeMe(srcFolder, aryFolders);
					bResult = CheckRoutingFolder(aryFolders, false);
					break;
			}
            //刪除屬於Sub Folder但檔案還存在的
            if (bResult && srcFolder.FolderType == FolderType.SubFolder)
            {
                // This test uses srcFolder.FolderType, not the parent-derived folderType, so it
                // runs only when the folder itself is a subfolder.
                if (CheckFileExistInFolder(srcFolder))
                {
                    m_nInvalidMessageID = 4201;
                    bResult = false;
                }
            }
			if (!bResult)
			{
				ShowInvalidMessage();
			}
			return bResult;
		}

		/// <summary>
		/// Decides whether a folder may be disabled; SetEnabledInfoToOption calls it only for a
		/// disable. On refusal it restores srcFolder.Enabled.Enabled to true, so the reference
		/// again matches the stored option. An Unknown folderType makes it resolve the PC reference
		/// and use that reference's type.
		/// </summary>
		private bool CanDisabled(DSS.FolderLib.FolderReference srcFolder, FolderType folderType)
		{
			
			if (folderType == FolderType.Unknown)
			{
				GetPCFolderReference(out srcFolder, srcFolder, true);
				folderType = srcFolder.FolderType;
			}
			if (srcFolder == null || srcFolder.Enabled == null)
			{
				return false;
			}
			bool bResult = true;
			// Each case runs the checks whose configuration can still point at that kind of
			// folder. RecordingTray, and any type not listed, passes without a check.
			switch (folderType)
			{
				case FolderType.DownloadTray:
					if (myModuleType == ModuleType.DM)
					{
						bResult = CheckDownloadTray_DM(srcFolder, true);
					}
					else
					{
						bResult = CheckDownloadTray_TM(srcFolder, true);
					}
					break;
				case FolderType.FolderA:
				case FolderType.FolderB:
				case FolderType.FolderC:
				case FolderType.FolderD:
				case FolderType.FolderE:
				case FolderType.FolderF:
				case FolderType.FolderG:
					if (myModuleType == ModuleType.DM)
					{
						bResult = CheckFolderAtoGEnabled_DM(srcFolder, true);
					}
					else
					{
						bResult = CheckFolderAtoGEnabled_TM(srcFolder, true);
					}
					break;
				case FolderType.CustomFolder:
					if (myModuleType == ModuleType.DM)
					{
						bResult = CheckCustomFolderEnabled_DM(srcFolder, true);
					}
					else
					{
						bResult = CheckCustomFolderEnabled_TM(srcFolder, true);
					}
					break;
				case FolderType.RecordingTray:
					break;
				case FolderType.DictationInbox:
					bResult = CheckDictationInboxEnabled(srcFolder);
					break;
				case FolderType.DictationOutBox:
				case FolderType.Forwarded:
				case FolderType.DocumentOutBox:
				case FolderType.SentItem:
					// The outbox, forwarded and sent types require that no e-mail profile and no
					// FTP profile exist at all. The e-mail and FTP folder types check only their
					// own profile count.
					bResult = CheckEmailFtpProfile();
					break;
				case FolderType.DictationEmail:
				case FolderType.DocumentEMail:
					bResult = CheckEmailProfile();
					break;
				case FolderType.DictationFTP:
				case FolderType.DocumentFTP:
					bResult = CheckFTPProfile();
					break;
				case FolderType.Finished:
					bResult = CheckAutoCollectionToFinished();
					break;
				case FolderType.Backup:
					bResult = CheckBackup();
					break;
				case FolderType.RecycleBox:
					if (myModuleType == ModuleType.DM)
					{
						bResult = CheckCleanup_DM();
					}
					else
					{
						bResult = CheckCleanup_TM();
					}
					break;
				default:
					bResult = true;
					break;
			}

            // When all rule checks pass, a folder that still holds work items, in itself or in any
            // subfolder, needs the user's Yes. AdaptationForwarded uses its own prompt text.
            if (bResult && CheckFileExistInFolder(srcFolder))
            {
                string strMessage = Glossary.GetString(4210);
                if (srcFolder.FolderType == FolderType.AdaptationForwarded)
                {
                    strMessage = Glossary.GetString(4286);
                }
                if (System.Windows.Forms.MessageBox.Show(
                    strMessage,
                    Glossary.GetString(1667),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Choosing No cancels without calling ShowInvalidMessage, because the user has
                    // already answered the question.
                    bResult = false;
                    srcFolder.Enabled.Enabled = true;
                    return bResult;
                }
            }
			if (!bResult)
			{
				ShowInvalidMessage();
			    srcFolder.Enabled.Enabled = true;
			}
			return bResult;
		}

		/// <summary>
		/// m_nInvalidMessageID acts as a single pending-message slot, where -1 means none. A
		/// refused check that set no id shows nothing here. Resetting to -1 afterwards stops a
		/// later call from showing the same warning again.
		/// </summary>
		private void ShowInvalidMessage()
		{
			if (m_nInvalidMessageID != -1)
			{
				System.Windows.Forms.MessageBox.Show(
					DSS.GUIResourceLib.Glossary.GetString(m_nInvalidMessageID),
					DSS.GUIResourceLib.Glossary.GetString(1667),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				m_nInvalidMessageID = -1;
			}
		}

		/// <summary>
		/// Adds parent and then, depth first, every descendant. For example, A with children B
		/// (whose child is C) and D yields A, B, C, D.
		/// </summary>
		private void CollectChildIncludeMe(DSS.FolderLib.FolderReference parent, ArrayList aryFolders)
		{
			aryFolders.Add(parent);
			if (parent.SubFolders == null)
			{
				return;
			}
			foreach (DSS.FolderLib.FolderReference item in parent.SubFolders)
			{
				CollectChildIncludeMe(item, aryFolders);
			}
			return;
		}
        /// <summary>
        /// Works like CollectChildIncludeMe but leaves out parent itself; for the tree above it
        /// yields B, C, D.
        /// </summary>
        private void CollectChild(DSS.FolderLib.FolderReference parent, ArrayList aryFolders)
        {
            if (parent.SubFolders == null)
            {
                return;
            }
            foreach (DSS.FolderLib.FolderReference item in parent.SubFolders)
            {
                CollectChildIncludeMe(item, aryFolders);
            }
        }
        /// <summary>
        /// Disable check for the DM download tray. The path-based checks look only at the tray's
        /// descendants, while the keep-recording check is given the tray itself. Each check runs
        /// only if the previous one passed, so the first failing check owns m_nInvalidMessageID.
        /// </summary>
        private bool CheckDownloadTray_DM(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
        {
            bool bResult = true;
            ArrayList aryFolders = new ArrayList();
			CollectChild(srcFolder, aryFolders);
            bResult = CheckAutoDownloadFolder(aryFolders, bCheckByEnable);
			if (bResult)
            {
                bResult = CheckDirectRecordingFolder(aryFolders, bCheckByEnable);
                if(bResult)
                {
                    bResult = CheckVoiceRecognitionFolder(aryFolders, bCheckByEnable);
                    if (bResult)
                    {
                        bResult = CheckAutoCollectionRule(aryFolders, bCheckByEnable);
                        if (bResult)
                        {
                            bResult = CheckKeepRecordingFileFolder(srcFolder, bCheckByEnable);
                        }
                    }
                }
            }
			return bResult;
        }
        /// <summary>
        /// TM variant: it has no voice recognition or keep-recording check, but it checks routing
        /// rules last.
        /// </summary>
        private bool CheckDownloadTray_TM(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
        {
			bool bResult = true;
			ArrayList aryFolders = new ArrayList();
			CollectChild(srcFolder, aryFolders);
			bResult = CheckAutoDownloadFolder(aryFolders, bCheckByEnable);
			if (bResult)
			{
				bResult = CheckDirectRecordingFolder(aryFolders, bCheckByEnable);
				if (bResult)
				{
					bResult = CheckAutoCollectionRule(aryFolders, bCheckByEnable);
					if (bResult)
					{
						bResult = CheckRoutingFolder(aryFolders, bCheckByEnable);
					}
				}
			}
			return bResult;
		}
		/// <summary>
		/// Refuses when any author rule's destination folder starts with the path of one of
		/// aryFolders, comparing lower-cased strings. For example, a rule destination
		/// C:\Work\Inbox\Urgent matches a folder path c:\work\inbox because IndexOf returns 0. If
		/// the rule set cannot be read, it refuses without setting a message id.
		/// </summary>
		private bool CheckRoutingFolder(ArrayList aryFolders, bool bCheckByEnable)
		{
			bool bResult = true;
			CfgWfAuthorRule clsCfgWfAuthorRule;
			if (MyOptionmanager.GetCfgWfAuthorRule(out clsCfgWfAuthorRule) != Return.NoError || clsCfgWfAuthorRule == null)
			{
				bResult = false;
				return bResult;
			}
			foreach (DSS.FolderLib.FolderReference item in aryFolders)
			{
				string strPath = GetSelectFolderPath(item).ToLower();
				foreach (CfgWfAuthorRuleDetail clsCfgWfAuthorRuleDetail in clsCfgWfAuthorRule.cntAuthorRuleList)
				{
					if (clsCfgWfAuthorRuleDetail.strDestinationFolder.ToLower().IndexOf(strPath) == 0)
					{
						// bCheckByEnable is true from CanDisabled and false from CanDeleted, and
						// it chooses between the disable message and the delete message.
						m_nInvalidMessageID = bCheckByEnable ? 1980 : 4200;
						bResult = false;
						break;
					}
				}
				// The inner break leaves only the rule loop; this one stops the folder loop at the
				// first hit.
				if (!bResult)
				{
					break;
				}
			}
			return bResult;
		}
		/// <summary>
		/// The DM checks for FolderA to G run auto download, direct recording, voice recognition,
		/// auto collection and keep-recording in that order, stopping at the first failure. The
		/// paths include the folder itself.
		/// </summary>
		private bool CheckFolderAtoGEnabled_DM(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
		{
			bool bResult = true;
			ArrayList aryFolders = new ArrayList();
			CollectChildIncludeMe(srcFolder, aryFolders);
			bResult = CheckAutoDownloadFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckDirectRecordingFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckVoiceRecognitionFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckAutoCollectionRule(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckKeepRecordingFileFolder(srcFolder, bCheckByEnable);
			return bResult;
		}
		private bool CheckFolderAtoGEnabled_TM(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
		{
			bool bResult = true;
			ArrayList aryFolders = new ArrayList();
			CollectChildIncludeMe(srcFolder, aryFolders);
			bResult = CheckAutoDownloadFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckAutoCollectionRule(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckRoutingFolder(aryFolders, bCheckByEnable);
			return bResult;
		}
		/// <summary>
		/// Runs the same checks as the DM FolderA-to-G chain, except that keep-recording runs
		/// before auto collection. That order decides which message id wins when both would fail.
		/// </summary>
		private bool CheckCustomFolderEnabled_DM(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
		{
			bool bResult = true;
			ArrayList aryFolders = new ArrayList();
			CollectChildIncludeMe(srcFolder, aryFolders);
			bResult = CheckAutoDownloadFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckDirectRecordingFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckVoiceRecognitionFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckKeepRecordingFileFolder(srcFolder, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckAutoCollectionRule(aryFolders, bCheckByEnable);
			return bResult;
		}
		/// <summary>
		/// Matches CheckFolderAtoGEnabled_TM step for step.
		/// </summary>
		private bool CheckCustomFolderEnabled_TM(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
		{
			bool bResult = true;
			ArrayList aryFolders = new ArrayList();
			CollectChildIncludeMe(srcFolder, aryFolders);
			bResult = CheckAutoDownloadFolder(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckAutoCollectionRule(aryFolders, bCheckByEnable);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckRoutingFolder(aryFolders, bCheckByEnable);
			return bResult;
		}
		/// <summary>
		/// Always uses the disable message ids, since only CanDisabled calls it. After the
		/// auto-download and routing path checks, it also requires that no e-mail or FTP profile
		/// exist.
		/// </summary>
		private bool CheckDictationInboxEnabled(DSS.FolderLib.FolderReference srcFolder)
		{
			bool bResult = true;
			ArrayList aryFolders = new ArrayList();
			CollectChildIncludeMe(srcFolder, aryFolders);
			bResult = CheckAutoDownloadFolder(aryFolders, true);
			if (!bResult)
			{
				return bResult;
			}
			bResult = CheckRoutingFolder(aryFolders, true);
			if (!bResult)
			{
				return bResult;
			}

			bResult = CheckEmailFtpProfile();
			return bResult;
		}

		/// <summary>
		/// Passes when the download tray has at least one enabled child whose FolderType differs
		/// from srcFolder's. For example, disabling FolderA passes while an enabled FolderB sits
		/// under the tray. A missing tray, or one with no children, fails and sets id 1981.
		/// </summary>
		private bool CheckDownloadTrayFolder(DSS.FolderLib.FolderReference srcFolder)
		{
			bool bResult = false;
			FolderReference dictationTray;
			if (GetPCFolderReference(out dictationTray, FolderType.DownloadTray, true))
			{
				if (dictationTray != null && dictationTray.SubFolders != null)
				{
					foreach (FolderReference item in dictationTray.SubFolders)
					{
						if (item.FolderType != srcFolder.FolderType &&
								item.Enabled != null &&
								item.Enabled.Enabled)
						{
							bResult = true;
							break;
						}
						if (bResult)
						{
							break;
						}
					}
				}
			}
			bool bCheck = true;
			if(!bResult)
			{
				m_nInvalidMessageID = 1981;
				bCheck = false;
			}
			return bCheck;
		}
		/// <summary>
		/// Passes when the dictation tray has an enabled CustomFolder other than srcFolder,
		/// compared by IDString. Otherwise it sets id 1981 and fails.
		/// </summary>
		private bool CheckCustomFolder(DSS.FolderLib.FolderReference srcFolder)
		{
			bool bResult = false;
			FolderReference dictationTray;
			if (GetPCFolderReference(out dictationTray, FolderType.DictationTray, true))
			{
				if (dictationTray != null && dictationTray.SubFolders != null)
				{
					foreach (FolderReference item in dictationTray.SubFolders)
					{
						if (item.FolderType == FolderType.CustomFolder &&
								item.Enabled != null &&
								item.Enabled.Enabled &&
								item.IDString != srcFolder.IDString)
						{
							bResult = true;
							break;
						}
						if (bResult)
						{
							break;
						}
					}
				}
			}
			bool bCheck = true;
			if (!bResult)
			{
				m_nInvalidMessageID = 1981;
				bCheck = false;
			}
			return bCheck;
		}
		/// <summary>
		/// Only an active advanced download points at folders. With AllJobs, the single download
		/// folder is compared; with AdvancedRule, each rule's folder is compared. Any other setting
		/// passes. Matching is a lower-cased starts-with test against each path in aryFolders.
		/// </summary>
		private bool CheckAutoDownloadFolder(ArrayList aryFolders,bool bCheckByEnable)
		{
			bool bResult = true;
			CfgWfAdvancedDownload clsCfgWfAdvancedDownload;
			if (MyOptionmanager.GetCfgWfAdvancedDownload(out clsCfgWfAdvancedDownload) != Return.NoError || clsCfgWfAdvancedDownload == null)
			{
				bResult = false;
				return bResult;
			}
			if (clsCfgWfAdvancedDownload.uiAdvancedDownload == (uint)AdvancedDownload.Activate &&
				clsCfgWfAdvancedDownload.uiAdvancedDownloadValue == (uint)AdvancedDownloadValue.AllJobs)
			{
				foreach (DSS.FolderLib.FolderReference item in aryFolders)
				{
					string strPath = GetSelectFolderPath(item).ToLower();
					if (clsCfgWfAdvancedDownload.strAdvancedDownloadFolder.ToLower().IndexOf(strPath) == 0)
					{
						m_nInvalidMessageID = bCheckByEnable ? 3876 : 4203;
						bResult = false;
						break;
					}
				}
			}
			else if (clsCfgWfAdvancedDownload.uiAdvancedDownload == (uint)AdvancedDownload.Activate &&
				clsCfgWfAdvancedDownload.uiAdvancedDownloadValue == (uint)AdvancedDownloadValue.AdvancedRule)
			{
				foreach (DSS.FolderLib.FolderReference item in aryFolders)
				{
					string strPath = GetSelectFolderPath(item).ToLower();
					foreach (CfgWfRule clsCfgWfRule in clsCfgWfAdvancedDownload.cntRule)
					{
						if (clsCfgWfRule.strFolder.ToLower().IndexOf(strPath) == 0)
						{
							m_nInvalidMessageID = bCheckByEnable ? 3877 : 4204;
							bResult = false;
							break;
						}
					}
					if (!bResult)
					{
						break;
					}
				}
			}
			return bResult;
		}
		/// <summary>
		/// Refuses when the direct recording destination starts with any collected folder path.
		/// Unlike the advanced download check, it applies regardless of any enable setting.
		/// </summary>
		private bool CheckDirectRecordingFolder(ArrayList aryFolders, bool bCheckByEnable)
		{
			bool bResult = true;
			CfgWfDirectRecording clsCfgWfDirectRecording;
			if (MyOptionmanager.GetCfgWfDirectRecording(out clsCfgWfDirectRecording) != Return.NoError || clsCfgWfDirectRecording == null)
			{
				bResult = false;
				return bResult;
			}
			foreach (DSS.FolderLib.FolderReference item in aryFolders)
			{
				string strPath = GetSelectFolderPath(item).ToLower();
				if (clsCfgWfDirectRecording.strDestinationFolder.ToLower().IndexOf(strPath) == 0)
				{
					m_nInvalidMessageID = bCheckByEnable ? 1977 : 4198; 
					bResult = false;
					break;
				}
			}
			return bResult;
		}
		private bool CheckVoiceRecognitionFolder(ArrayList aryFolders, bool bCheckByEnable)
		{
			bool bResult = true;
			CfgWfVRRealTime clsCfgWfVRRealTime = null;
			// Both voice recognition settings must be readable even when recognition is off. A
			// failed read refuses without setting a message id.
			if (MyOptionmanager.GetCfgWfVRRealTime(out clsCfgWfVRRealTime) != Return.NoError || clsCfgWfVRRealTime == null)
			{
				bResult = false;
				return bResult;
			}
			CfgWfVRGeneral clsCfgWfVRGeneral = null;
			if (MyOptionmanager.GetCfgWfVRGeneral(out clsCfgWfVRGeneral) != Return.NoError || clsCfgWfVRGeneral == null)
			{
				bResult = false;
				return bResult;
			}
			// The real-time destination folder matters only when uiEnableVR equals 1.
			if (clsCfgWfVRGeneral.uiEnableVR == 1)
			{
				foreach (DSS.FolderLib.FolderReference item in aryFolders)
				{
					string strPath = GetSelectFolderPath(item).ToLower();
					if (clsCfgWfVRRealTime.strDestinationFolder.ToLower().IndexOf(strPath) == 0)
					{
						m_nInvalidMessageID = bCheckByEnable ? 3730 : 4202;
						bResult = false;
						break;
					}
				}
			}
			return bResult;
		}
		/// <summary>
		/// Requires at least one other folder that can keep recordings to remain. That can be an
		/// enabled download tray child of another type, checked only when srcFolder is not the tray
		/// itself, or else another enabled custom folder. Either helper may set 1981 on its own
		/// failure, and this method sets it again when both fail.
		/// </summary>
		private bool CheckKeepRecordingFileFolder(DSS.FolderLib.FolderReference srcFolder, bool bCheckByEnable)
		{
			bool bResult = false;
			if (srcFolder.FolderType != FolderType.DownloadTray)
			{
				bResult = CheckDownloadTrayFolder(srcFolder);
			}
			if (!bResult)
			{
				bResult = CheckCustomFolder(srcFolder);
			}
			bool bCheck = true;
			if (!bResult)
			{
				bCheck = false;
				m_nInvalidMessageID = 1981;
			}
			return bCheck;

		}
		/// <summary>
		/// The || short-circuits, so the FTP count is read only when no e-mail profile exists. Any
		/// failure replaces the inner message id with 1394.
		/// </summary>
		private bool CheckEmailFtpProfile()
		{
			bool bResult = true;
			if (!CheckEmailProfile() || !CheckFTPProfile())
			{
				bResult = false;
				m_nInvalidMessageID = 1394;
			}
			return bResult;
		}
		/// <summary>
		/// Any e-mail profile count above zero refuses, so the calling folder types can be disabled
		/// only when no profile is configured. For example, one profile gives false and id 1830.
		/// </summary>
		private bool CheckEmailProfile()
		{
			bool bResult = true;

			if (MyOptionmanager.GetCfgMfEmailProfileCount() > 0)
			{
				m_nInvalidMessageID = 1830;
				bResult = false;
			}
			return bResult;
		}
		private bool CheckFTPProfile()
		{
			bool bResult = true;
			if (MyOptionmanager.GetCfgMfFTPProfileCount() > 0)
			{
				m_nInvalidMessageID = 1392;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Refuses disabling Finished when automatic collection is active and set to collect all
		/// messages. A failed read refuses without setting a message id.
		/// </summary>
		private bool CheckAutoCollectionToFinished()
		{
			bool bResult = true;
			CfgWfAutoCollection clsCfgWfAutoCollection;
			if (MyOptionmanager.GetCfgWfAutoCollection(out clsCfgWfAutoCollection) != Return.NoError || clsCfgWfAutoCollection == null)
			{
				bResult = false;
				return bResult;
			}
			if (clsCfgWfAutoCollection.uiAutomaticCollectionActivateAutomaticCollectionFunction == (uint)CCAutomaticCollectionFunction.AutomaticCollectionActivate &&
				clsCfgWfAutoCollection.uiAutomaticCollectionFunctionValue == (uint)CCAutomaticCollectionFunctionValue.AllMessages)
			{
				bResult = false;
				m_nInvalidMessageID = 1586;
			}
			return bResult;
		}
		/// <summary>
		/// When automatic collection is active in rule mode, refuses if any rule's folder starts
		/// with one of the collected paths. Other modes pass.
		/// </summary>
		private bool CheckAutoCollectionRule(ArrayList aryFolders, bool bCheckByEnable)
		{
			bool bResult = true;
			CfgWfAutoCollection clsCfgWfAutoCollection;
			if (MyOptionmanager.GetCfgWfAutoCollection(out clsCfgWfAutoCollection) != Return.NoError || clsCfgWfAutoCollection == null)
			{
				bResult = false;
				return bResult;
			}
			if (clsCfgWfAutoCollection.uiAutomaticCollectionActivateAutomaticCollectionFunction == (uint)CCAutomaticCollectionFunction.AutomaticCollectionActivate &&
				clsCfgWfAutoCollection.uiAutomaticCollectionFunctionValue == (uint)CCAutomaticCollectionFunctionValue.AutomaticCollectionRule)
			{
				foreach (DSS.FolderLib.FolderReference item in aryFolders)
				{
					string strPath = GetSelectFolderPath(item).ToLower();
					foreach (CfgWfRule item2 in clsCfgWfAutoCollection.cntAutomaticCollectionRuleList)
					{
						if (item2.strFolder.ToLower().IndexOf(strPath) == 0)
						{
							m_nInvalidMessageID = bCheckByEnable ? 1979 : 4199; 
							bResult = false;
							break;
						}
					}
					if (!bResult)
					{
						break;
					}
				}
			}
			return bResult;
		}
		/// <summary>
		/// Here bResult means some backup is active, so the method returns its inverse. The search
		/// stops at the first CustomFolder under the dictation tray, whose AutoBackup setting alone
		/// decides. Next comes the download tray, and then its first child, examined the same way.
		/// </summary>
		private bool CheckBackup()
		{
			bool bResult = false;
			FolderReference custom;
			if (GetPCFolderReference(out custom, FolderType.DictationTray, true))
			{
				if (custom != null && custom.SubFolders != null)
				{
					foreach (FolderReference item in custom.SubFolders)
					{
						if (item.FolderType == FolderType.CustomFolder)
						{
							if (!item.AutoBackup.Enabled)
							{
								break;
							}
							else
							{
								bResult = true;
								break;
							}
						}
					}
				}
			}
			if (!bResult)
			{
				FolderReference download;
				if (GetPCFolderReference(out download, FolderType.DownloadTray, true))
				{
					if (download != null)
					{
						if (download.AutoBackup.Enabled)
						{
							bResult = true;
						}
						else if (download.SubFolders != null)
						{
							foreach (FolderReference item in download.SubFolders)
							{
								if (!item.AutoBackup.Enabled)
								{
									break;
								}
								else
								{
									bResult = true;
									break;
								}
							}
						}
					}
				}
			}
			// For example, if the first custom folder has AutoBackup enabled, bResult is true and
			// the method returns false with id 1580.
			bool bCheck = true;
			if (bResult)
			{
				m_nInvalidMessageID = 1580;
				bCheck = false;
			}
			return bCheck;
		}
        
		/// <summary>
		/// Refuses disabling the recycle box while anything can still send files to it. That means
		/// the general delete option equals 1, or a custom, download tray, download tray child,
		/// sent item or finished folder has auto-cleaning enabled and set to MoveToRecycleBox.
		/// Unlike the other checks, a failed read of the general settings allows the disable.
		/// </summary>
		private bool CheckCleanup_DM()
		{
			bool bResult = false;
            CfgWfGeneral clsCfgWfGeneral;
            if (MyOptionmanager.GetCfgWfGeneral(out clsCfgWfGeneral) != Return.NoError || clsCfgWfGeneral == null)
            {
                return true;
            }
            if (clsCfgWfGeneral.uiDeleteOption == 1)
			{
				bResult = true;
			}
			if (!bResult)
			{
				FolderReference custom;
				if (GetPCFolderReference(out custom, FolderType.DictationTray, true))
				{
					if (custom != null && custom.SubFolders != null)
					{
						foreach (FolderReference item in custom.SubFolders)
						{
							if (item.FolderType == FolderType.CustomFolder)
							{
								AutoCleaning temp = item.AutoCleaning;
								if (temp.Enabled &&
										temp.Option == AutoCleaning.Options.MoveToRecycleBox)
								{
									bResult = true;
									break;
								}
							}
						}
					}
				}
			}
			if (!bResult)
			{
				FolderReference download;
				if (GetPCFolderReference(out download, FolderType.DownloadTray, true))
				{
					if (download != null)
					{
						AutoCleaning temp = download.AutoCleaning;
						if (temp.Enabled &&
								temp.Option == AutoCleaning.Options.MoveToRecycleBox)
						{
							bResult = true;
						}
						else if (download.SubFolders != null)
						{
							foreach (FolderReference item in download.SubFolders)
							{
								temp = item.AutoCleaning;
								if (temp.Enabled &&
									temp.Option == AutoCleaning.Options.MoveToRecycleBox)
								{
									bResult = true;
									break;
								}
							}
						}
					}
				}
			}
			if (!bResult)
			{
                foreach (FolderType folderType in new FolderType[] { FolderType.SentItem, FolderType.Finished })
                {
                    FolderReference item;
					if (GetPCFolderReference(out item, folderType, false))
					{
						if (item != null)
						{
							AutoCleaning temp = item.AutoCleaning;
							if (temp.Enabled &&
									temp.Option == AutoCleaning.Options.MoveToRecycleBox)
							{
								bResult = true;
								break;
							}
						}
					}
				}
			}
			bool bCheck = true;
			if (bResult)
			{
				m_nInvalidMessageID = 1583;
				bCheck = false;
			}
			return bCheck;
		}

        /// <summary>
        /// TM variant: after the delete option, only the auto-cleaning of the Forwarded and
        /// Finished folders is examined.
        /// </summary>
        private bool CheckCleanup_TM()
        {
            bool bResult = false;
            CfgWfGeneral clsCfgWfGeneral;
            if (MyOptionmanager.GetCfgWfGeneral(out clsCfgWfGeneral) != Return.NoError || clsCfgWfGeneral == null)
            {
                return true;
            }
            if (clsCfgWfGeneral.uiDeleteOption == 1)
            {
                bResult = true;
            }
            if (!bResult)
            {
				foreach (FolderType folderType in new FolderType[] { FolderType.Forwarded, FolderType.Finished })
                {
                    FolderReference item;
                    if (GetPCFolderReference(out item, folderType, false))
                    {
                        if (item != null)
                        {
                            // get pc attributes..
                            AutoCleaning temp = item.AutoCleaning;
                            if (temp.Enabled &&
                                    temp.Option == AutoCleaning.Options.MoveToRecycleBox)
                            {
                                bResult = true;
                                break;
                            }
                        }
                    }
                }
            }
            bool bCheck = true;
            if (bResult)
            {
                m_nInvalidMessageID = 1583;
                bCheck = false;
            }
            return bCheck;

        }

        /// <summary>
        /// Reports, recursively, whether a folder or any of its descendants holds work items.
        /// Custom folders and subfolders are looked up by target path and other folders by type; a
        /// folder that cannot be found counts as empty.
        /// </summary>
        private bool CheckFileExistInFolder(DSS.FolderLib.FolderReference srcFolder)
        {
            if (srcFolder == null)
            {
                return false;
            }

            FolderManageInfo folder = null;

            if (srcFolder.FolderType == FolderType.CustomFolder ||
                srcFolder.FolderType == FolderType.SubFolder)
            {
                folder = folderDesignFacade.GetFolder(srcFolder.TargetPath.PathIs);                
            }
            else
            {
               folder = folderDesignFacade.GetFolder(srcFolder.FolderType);                
            }

            if (folder == null)
            {
                return false;
            }

            // Work items are counted only for folders that are not virtual, but the subfolders of
            // a virtual folder are still searched.
            if (!IsVirtualFolder(folder.InnerType)) 
            {
                Folder fld = GetFolder(folder.FolderPath);
                if (fld != null && fld.WorkItems != null && fld.WorkItems.Count > 0)
                {
                    return true;
                }
            }
            
            // Each subfolder id becomes a new FolderReference and is checked recursively; the
            // first non-empty one ends the search.
            foreach (uint nSubFolderID in folder.SubFolders.ToArray())
            {
                FolderReference refSub = null;
                CreateFolderReference(out refSub, nSubFolderID);                
                if (CheckFileExistInFolder(refSub))
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Applies the same skip-on-lock, write-on-change rule as the other setters to the
		/// notification flag.
		/// </summary>
		private bool SetNotificationInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder)
		{
			if (srcFolder.Notification == null ||
				srcFolder.Locked ||
				srcFolder.Notification.Locked)
			{
				return false;
			}
			uint uiEnable = ConvertToUint(srcFolder.Notification.Enabled);
			if (destCfgFolder.uiNotifiacation != uiEnable)
			{
				destCfgFolder.uiNotifiacation = uiEnable;
				return true;
			}
			return false;
		}

		private bool SetOwnershipInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder)
		{
			if (srcFolder.Ownership == null ||
				srcFolder.Locked ||
				srcFolder.Ownership.Locked)
			{
				return false;
			}
			uint uiEnable = ConvertToUint(srcFolder.Ownership.Enabled);
			if (destCfgFolder.uiOwnership != uiEnable)
			{
				destCfgFolder.uiOwnership = uiEnable;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The password strings are compared with string inequality, so only a differing value is
		/// written and reported.
		/// </summary>
		private bool SetPasswordInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder)
		{
			if (srcFolder.Password == null ||
				srcFolder.Locked ||
				srcFolder.Password.Locked)
			{
				return false;
			}
			if (destCfgFolder.strPassword != srcFolder.Password.PasswordIs)
			{
				destCfgFolder.strPassword = srcFolder.Password.PasswordIs;
				return true;
			}
			return false;
		}

		private bool SetEncryptionFormatInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder)
		{
			if (srcFolder.EncryptionFormat == null ||
				srcFolder.Locked ||
				srcFolder.EncryptionFormat.Locked)
			{
				return false;
			}
			// The encryption format enum is stored as its uint value and compared in that form.
			if (destCfgFolder.uiEncryptionFormat != (uint)srcFolder.EncryptionFormat.EncryptionFormatIs)
			{
				destCfgFolder.uiEncryptionFormat = (uint)srcFolder.EncryptionFormat.EncryptionFormatIs;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The supported document type string is replaced only when it differs, and a lock on the
		/// folder or the attribute leaves it as is.
		/// </summary>
		private bool SetSupprotDocumentTypeInfoToOption(
			CfgFdFolder destCfgFolder,
			DSS.FolderLib.FolderReference srcFolder)
		{
			if (srcFolder.SupprotDocumentType == null ||
				srcFolder.Locked ||
				srcFolder.SupprotDocumentType.Locked)
			{
				return false;
			}
			if (destCfgFolder.strSupprotDocumentType != srcFolder.SupprotDocumentType.SupprotDocumentTypeIs)
			{
				destCfgFolder.strSupprotDocumentType = srcFolder.SupprotDocumentType.SupprotDocumentTypeIs;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps true to 1 and false to 0 for the uint flags in CfgFdFolder.
		/// </summary>
		private uint ConvertToUint(bool value)
		{
			if (value)
			{
				return 1;
			}
			return 0;
		}

	}
}
