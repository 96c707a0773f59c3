/*
 * Answers questions about the processor's registered folders (whether a path is one, whether it
 * overlaps another, which folders lie under it, what a drag and drop should do) and copies
 * per-folder settings from option records into FolderReference attribute objects. The folder
 * queries all start from GetFolders(); IsOverlapPath and GetContainedUnderTargetFolder read it
 * while holding PCFolderRootSync. Nearly every settings method follows one pattern: map the
 * option's uiType to a FolderType with GetBaseInnerType, ask FolderAttributes.IsSupported whether
 * this module type supports the attribute for that folder type, then either build a new attribute
 * object from the option fields or set the attribute to null. Across those methods Locked is true
 * when the matching group or user string is non-empty.
 */
using DSS.FolderLib;
using DSS.CFAWrapperLib;
using DSS.WorkflowLib;
using DSS.DictationLib;
using DSS.FileOperationLib.FolderAttributes;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using OptionManagement;
using DSS.UtilityLib;
using DSS.PlayerLib;

namespace DSS.FileOperationLib
{
	internal partial class FileOperationProcessor
	{
		/// <summary>
		/// Returns true only when the normalized path matches a registered folder's TargetPath
		/// exactly, ignoring case; null or empty input returns false before any folder is read.
		/// </summary>
		internal bool ExistsInFileOperationFolder(string targetPath)
		{
			if (string.IsNullOrEmpty(targetPath))
			{
				return false;
			}
			// Only the argument is normalized; each folder.TargetPath is compared in the form it
			// is stored in.
			targetPath = FolderDesignFacade.FolderPathPlastic(targetPath);
			bool existsInFileOperationFolder = false;
			Folder[] folders = this.GetFolders();
			foreach (Folder folder in folders)
			{
				// The third argument true makes the comparison case-insensitive, so "C:\Work" and
				// "c:\work" count as the same folder.
				if (string.Compare(targetPath, folder.TargetPath, true) == 0)
				{
					existsInFileOperationFolder = true;
					break;
				}
			}
			return existsInFileOperationFolder;
		}

		/// <summary>
		/// Delegates to NameAndPathCheck with an empty second argument, the current folder array
		/// and the offline base path read from the options. The lock keeps the folder array from
		/// changing between GetFolders and the check.
		/// </summary>
		internal bool IsOverlapPath(string targetPath, FolderType folderType)
		{
			bool result = false;
			lock (this.PCFolderRootSync)
			{
				// 排他エリア -->
				Folder[] folders = this.GetFolders();
				result = NameAndPathCheck.IsOverlapPath(targetPath, string.Empty, folders, PathFromOption(DictationModuleOfflineBasePath), folderType);
				// <-- 排他エリア
			}
			return result;
		}

		/// <summary>
		/// Chooses Copy, Move or None for a drag from srcPath to destPath. The checks run in a
		/// fixed order, and the first that decides returns at once: an offline destination in the
		/// transcription module, then destination folder types that always move, then
		/// local-to-device in VPN mode, then the copy/move table. A non-zero option, which the
		/// comment below ties to Ctrl, swaps Copy and Move only in that last stage.
		/// </summary>
		internal DragDropEffects GetDropEffects(string srcPath, string destPath, uint option)
		{
			bool srcExists = false;
			// In VPN mode a device folder is checked through ClientDeviceDirectory; every other
			// path is checked with the local Directory.Exists.
			if (this.IsDeviceFolder(srcPath) && RemoteSession.IsVpnMode)
			{
				srcExists = ClientDeviceDirectory.Exists(srcPath);
			}
			else
			{
				srcExists = Directory.Exists(srcPath);
			}
			string srcPathFolder = null;
			// When the source is not an existing directory it is taken to be a file and its parent
			// is used, e.g. "C:\Rec\a.wav" gives "C:\Rec".
			if (srcExists)
			{
				srcPathFolder = srcPath;
			}
			else
			{
				srcPathFolder = System.IO.Path.GetDirectoryName(srcPath);
			}

			string destPathFolder = null;
			// A destination that is itself a registered folder is used as is; otherwise its parent
			// directory is looked up instead.
			if (this.GetFolder(destPath) != null)
			{
				destPathFolder = destPath;
			}
			else
			{
				destPathFolder = System.IO.Path.GetDirectoryName(destPath);
			}

			Folder folder = this.GetFolder(destPathFolder);
			if (folder != null)
			{
				// An offline destination refuses every drop in the transcription module, before
				// the folder type is checked.
				if (folder.OnlineStatus == false && this.MyModuleType == ModuleType.TranscriptionModule)
				{
					return DragDropEffects.None;
				}
				// Drops onto any of these folder types always give Move, whatever the source,
				// drive or option flag.
				switch (folder.MyFolderType)
				{
					case FolderType.RecordingTray:
					case FolderType.DictationInbox:
					case FolderType.DictationEmail:
					case FolderType.DictationFTP:
					case FolderType.Finished:
					case FolderType.RecycleBox:
					case FolderType.DocumentEMail:
					case FolderType.DocumentFTP:
					case FolderType.SentItem:
						return DragDropEffects.Move;
					default:
						break;
				}
			}
			bool isSrcDeviceFolder = this.IsDeviceFolder(srcPathFolder);
			bool isDstDeviceFolder = this.IsDeviceFolder(destPathFolder);
			// In VPN mode, dropping from a non-device folder onto a device folder is refused.
			if ((!isSrcDeviceFolder) && (isDstDeviceFolder) && RemoteSession.IsVpnMode)
			{
				return DragDropEffects.None;
			}

			// Copy / Move を決める
			DragDropEffects dde = DragDropEffects.Copy;
			// Table, traced: neither side a device and either side not registered gives Copy;
			// exactly one side a device gives Copy; both devices on different drives (E:\ and F:\)
			// give Copy, since GetDrivePath is compared in lower case; both devices on the same
			// drive, or both local and registered, give Move.
			if ((!isSrcDeviceFolder && !isDstDeviceFolder && !this.ExistsInFileOperationFolder(srcPathFolder))
				|| (!isSrcDeviceFolder && !isDstDeviceFolder && !this.ExistsInFileOperationFolder(destPathFolder)))
			{
				// 登録フォルダではない　or オンラインフォルダ無し
				dde = DragDropEffects.Copy;
			}
			else if ((isSrcDeviceFolder && !isDstDeviceFolder) || (!isSrcDeviceFolder && isDstDeviceFolder) ||
							(isSrcDeviceFolder && isDstDeviceFolder && Path2.GetDrivePath(srcPathFolder).ToLower() != Path2.GetDrivePath(destPathFolder).ToLower()))
			{
				// ローカルとデバイスで別ドライブ
				dde = DragDropEffects.Copy;
			}
			else
			{
				// 同じドライブ
				dde = DragDropEffects.Move;
			}

			// Ctrl が押された場合は Move / Copy反転
			if (option != 0)
			{
				// At this point dde is always Copy or Move, so a non-zero option simply swaps the
				// two.
				if (dde == DragDropEffects.Copy)
				{
					dde = DragDropEffects.Move;
				}
				else if (dde == DragDropEffects.Move)
				{
					dde = DragDropEffects.Copy;
				}
			}

			return dde;
		}

		/// <summary>
		/// Same as the three-argument overload with rightUnder false, so it returns every
		/// registered folder at or below targetPath, at any depth.
		/// </summary>
		internal void GetContainedUnderTargetFolder(string targetPath, out List<string> underFoldersList)
		{
			this.GetContainedUnderTargetFolder(targetPath, false, out underFoldersList);
		}
		/// <summary>
		/// Matches registered folders by a plain case-insensitive prefix test on the normalized
		/// strings. The out list stays null, not empty, when nothing matches, so callers must test
		/// for null. When rightUnder is true, only the target itself and its direct children are
		/// kept.
		/// </summary>
		internal void GetContainedUnderTargetFolder(string targetPath, bool rightUnder, out List<string> underFoldersList)
		{
			underFoldersList = null;
			targetPath = FolderDesignFacade.FolderPathPlastic(targetPath, true);
			lock (this.PCFolderRootSync)
			{
				// 排他エリア -->
				Folder[] folders = this.GetFolders();

				foreach (Folder folder in folders)
				{
					bool IsContain = false;
					string folderRefPath = FolderDesignFacade.FolderPathPlastic(folder.TargetPath, true);
					// Equal length means the same folder only if the strings are equal; a longer
					// path counts only when the target is its prefix; a shorter one never matches.
					if (folderRefPath.Length == targetPath.Length)
					{
						if (folderRefPath.ToLower() == targetPath.ToLower())
						{
							IsContain = true;
						}
					}
					else if (folderRefPath.Length > targetPath.Length)
					{
						if (folderRefPath.Substring(0, targetPath.Length).ToLower() == targetPath.ToLower())
						{
							IsContain = true;
						}

					}

					if (IsContain)
					{
						if (rightUnder)
						{
							bool isRightUnder = false;
							// Trace with targetPath "C:\A\": folder "C:\A\B\" leaves "B\", trimmed
							// to "B", which is one segment and is kept; "C:\A\B\C\" leaves "B\C",
							// two segments, and is dropped. A path equal to the target is always
							// kept.
							if (targetPath.Length < folderRefPath.Length)
							{
								string[] subFolders = folderRefPath.Remove(0, targetPath.Length).TrimEnd(System.IO.Path.DirectorySeparatorChar).Split(System.IO.Path.DirectorySeparatorChar);
								if ((subFolders != null) && (subFolders.Length <= 1))
								{
									isRightUnder = true;
								}
							}
							else
							{
								isRightUnder = true;
							}

							if (isRightUnder)
							{
								if (underFoldersList == null)
								{
									underFoldersList = new List<string>();
								}

								// The folder's stored TargetPath is added, not the normalized form
								// used for matching.
								underFoldersList.Add(folder.TargetPath);
							}
						}
						else
						{
							if (underFoldersList == null)
							{
								underFoldersList = new List<string>();
							}

							underFoldersList.Add(folder.TargetPath);
						}
					}
				}
				// <-- 排他エリア

			}
		}

		/// <summary>
		/// Builds a DictationReference for every work item held by Dictation-target folders at or
		/// below folderPath. dictationList is set to a new list before any check, so callers always
		/// receive a non-null list, even when InvalidParameter is returned for an empty path.
		/// </summary>
		private ResultCode GetDictationInContainedUnderTargetFolder(string folderPath, out List<DictationReference> dictationList)
		{
			dictationList = new List<DictationReference>();

			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidParameter;
			}

			List<string> targetFolderPathList = new List<string>();

			this.GetContainedUnderTargetFolder(folderPath, out targetFolderPathList);
			// Null here means no registered folder lies at or under the path; the result is OK
			// with an empty list.
			if (targetFolderPathList == null)
			{
				return ResultCode.OK;
			}
			foreach (string targetPath in targetFolderPathList)
			{
				// A path can stop resolving to a folder between the two lookups; such folders, and
				// those not targeting Dictation, are skipped.
				Folder targetFolder = this.GetFolder(targetPath);

				if (targetFolder != null && targetFolder.TargetType == FoldersTargetFile.Dictation)
				{
					// Enumerating WorkItems while it is modified would throw, so the folder's
					// workItemSync is held for the whole loop.
					lock (targetFolder.workItemSync)
					{
						foreach (KeyValuePair<string, WorkItemProperties> pair in targetFolder.WorkItems)
						{
							DictationReference ddr = new DictationReference(pair.Value);
							dictationList.Add(ddr);
						}
					}
				}
			}
			return ResultCode.OK;
		}

		/// <summary>
		/// When supported, Enabled comes from uiBuckup being non-zero and a new AutoBackup replaces
		/// any earlier one; when unsupported, the attribute is cleared to null.
		/// </summary>
		internal void GetAutoBackupInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.AutoBackup(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AutoBackup = new AutoBackup();
				destFolder.AutoBackup.Enabled = (srcCfgFolder.uiBuckup != 0);						// AutoBackup
				destFolder.AutoBackup.Locked = ((srcCfgFolder.strBuckupGroup != "") || (srcCfgFolder.strBuckupUser != ""));		// Lock
			}
			else
			{
				destFolder.AutoBackup = null;
			}
		}

		/// <summary>
		/// Option value 1 maps to Delete and any other value to Move. Unit 1 maps to Minute, 2 to
		/// Hour, and anything else (0, 3 and so on) to Day; Period is copied unchanged.
		/// </summary>
		internal void GetAutoCleaningInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.AutoCleaning(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AutoCleaning = new AutoCleaning();
				destFolder.AutoCleaning.Enabled = (srcCfgFolder.uiCleaning != 0);						// AutoCleaning
				destFolder.AutoCleaning.Locked = ((srcCfgFolder.strCleaningGroup != "") || (srcCfgFolder.strCleaningUser != ""));		// Lock
				destFolder.AutoCleaning.Option = (srcCfgFolder.uiCleaningOption == 1) ? FolderAttributes.AutoCleaning.Options.Delete : FolderAttributes.AutoCleaning.Options.Move;
				destFolder.AutoCleaning.Condition = new Conditions();
				destFolder.AutoCleaning.Condition.Period = srcCfgFolder.uiCleaningPeriod;
				destFolder.AutoCleaning.Condition.Unit = (srcCfgFolder.uiCleaningUnit == 1) ? FolderAttributes.Conditions.Units.Minute : ((srcCfgFolder.uiCleaningUnit == 2) ? FolderAttributes.Conditions.Units.Hour : FolderAttributes.Conditions.Units.Day);
			}
			else
			{
				destFolder.AutoCleaning = null;
			}
		}

		/// <summary>
		/// The raw uiFormatConversionAudioFormat is cast to AudioFormat and passed through
		/// ValidateAudioFormat before it is stored.
		/// </summary>
		internal void GetAutoConversionInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.AutoConversion(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AutoConversion = new AutoConversion();
				destFolder.AutoConversion.Enabled = (srcCfgFolder.uiFormatConversion != 0);				// AutoConversion
				destFolder.AutoConversion.Locked = ((srcCfgFolder.strFormatConversionGroup != "") || (srcCfgFolder.strFormatConversionUser != ""));	// Lock
				destFolder.AutoConversion.Format = AudioUtilities.ValidateAudioFormat((OptionManagement.AudioFormat)srcCfgFolder.uiFormatConversionAudioFormat);
				destFolder.AutoConversion.OriginalDeletion = (srcCfgFolder.uiFormatConversionOriginalDeletion != 0);	// OriginalDeletion
			}
			else
			{
				destFolder.AutoConversion = null;
			}
		}

		/// <summary>
		/// Enabled is true for any non-zero queue value, but AutoEnqueue only for exactly 1; a
		/// value of 2 gives Enabled true and AutoEnqueue false. TargetFile and RuleList are copied
		/// from the option as they are.
		/// </summary>
		internal void GetBackgroundSRFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.BackgroundSR(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.BackgroundSR = new BackgroundSR();
				destFolder.BackgroundSR.Enabled = (srcCfgFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue != 0);	// BackgroundSR
				destFolder.BackgroundSR.Locked = ((srcCfgFolder.clsBackgroundSR.strBackgroundSRGroup != "") || (srcCfgFolder.clsBackgroundSR.strBackgroundSRUser != ""));// Lock
				destFolder.BackgroundSR.AutoEnqueue = (srcCfgFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue == 1);	// AutoEnqueue
				destFolder.BackgroundSR.TargetFile = srcCfgFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction;	// TargetFile
				destFolder.BackgroundSR.RuleList = srcCfgFolder.clsBackgroundSR.cntBackgroundSRRuleList;	// RuleList
			}
			else
			{
				destFolder.BackgroundSR = null;
			}
		}

		/// <summary>
		/// Enabled follows the auto-routing flag; RoutingDestination is copied unchanged.
		/// </summary>
		internal void GetAdaptationQueuingInfoFromOption(OptionManagement.CfgFdFolder srcCfgFolder, DSS.FolderLib.FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = this.folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (DSS.FileOperationLib.FolderAttributes.IsSupported.AdaptationQueuing(this.MyModuleType, targetType) != DSS.FileOperationLib.FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AdaptationQueuing = new DSS.FileOperationLib.FolderAttributes.AdaptationQueuing();
				destFolder.AdaptationQueuing.Enabled = (srcCfgFolder.uiAdaptationQueuingAutoRouting != 0);	// AdaptationQueuing
				destFolder.AdaptationQueuing.Locked = ((srcCfgFolder.strAdaptationQueuingGroup != "") || (srcCfgFolder.strAdaptationQueuingUser != ""));// Lock
				destFolder.AdaptationQueuing.RoutingDestination = srcCfgFolder.uiAdaptationQueuingRoutingDestination;
			}
			else
			{
				destFolder.AdaptationQueuing = null;
			}
		}

		/// <summary>
		/// Same enabled/locked mapping, driven by uiAutoDownload.
		/// </summary>
		internal void GetAutoDownloadInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.AutoDownload(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AutoDownload = new AutoDownload();
				destFolder.AutoDownload.Enabled = (srcCfgFolder.uiAutoDownload != 0);					// AutoDownload
				destFolder.AutoDownload.Locked = ((srcCfgFolder.strAutoDownloadGroup != "") || (srcCfgFolder.strAutoDownloadUser != ""));// Lock
			}
			else
			{
				destFolder.AutoDownload = null;
			}
		}

		/// <summary>
		/// Same enabled/locked mapping, driven by uiEncryption.
		/// </summary>
		internal void GetAutoEncryptionInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.AutoEncryption(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AutoEncryption = new AutoEncryption();
				destFolder.AutoEncryption.Enabled = (srcCfgFolder.uiEncryption != 0);						// AutoEncryption
				destFolder.AutoEncryption.Locked = ((srcCfgFolder.strEncryptionGroup != "") || (srcCfgFolder.strEncryptionUser != ""));          // Lock
			}
			else
			{
				destFolder.AutoEncryption = null;
			}
		}

		/// <summary>
		/// Unit mapping matches auto cleaning: 1 gives Minute, 2 gives Hour, anything else gives
		/// Day; e.g. uiPurgeUnit 2 with uiPurgePeriod 12 means twelve hours.
		/// </summary>
		internal void GetAutoPurgeInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.AutoPurge(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.AutoPurge = new AutoPurge();
				destFolder.AutoPurge.Enabled = (srcCfgFolder.uiPurge != 0);					// AutoPurge
				destFolder.AutoPurge.Locked = ((srcCfgFolder.strPurgeGroup != "") || (srcCfgFolder.strPurgeUser != ""));		// Lock
				destFolder.AutoPurge.Condition = new Conditions();
				destFolder.AutoPurge.Condition.Period = srcCfgFolder.uiPurgePeriod;		// Period
				destFolder.AutoPurge.Condition.Unit = (srcCfgFolder.uiPurgeUnit == 1) ? FolderAttributes.Conditions.Units.Minute : ((srcCfgFolder.uiPurgeUnit == 2) ? FolderAttributes.Conditions.Units.Hour : FolderAttributes.Conditions.Units.Day); //Unit
			}
			else
			{
				destFolder.AutoPurge = null;
			}
		}

		/// <summary>
		/// Also requires clsAutoMail to be present; a missing mail block clears the attribute just
		/// as an unsupported type does. The To, Cc and Bcc lists are converted separately, and the
		/// profile name is looked up by ID.
		/// </summary>
		internal void GetAutoSubmitForEMailInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);
			if (FolderAttributes.IsSupported.AutoSubmitForEMail(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported &&
				srcCfgFolder.clsAutoMail != null)
			{
				destFolder.AutoSubmitForEMail = new AutoSubmitForEMail();
				destFolder.AutoSubmitForEMail.Enabled = (srcCfgFolder.clsAutoMail.uiEnable != 0); // AutoSubmitForEMail
				destFolder.AutoSubmitForEMail.Locked = ((srcCfgFolder.clsAutoMail.strGroup != "") || (srcCfgFolder.clsAutoMail.strUser != ""));// Lock
				destFolder.AutoSubmitForEMail.Prompt = (srcCfgFolder.clsAutoMail.uiMailPrompt != 0);	// Prompt

				EMailAddressList toList;
				FileOperationUtilities.ConvertEMailAddressFromOption(srcCfgFolder.clsAutoMail.arrToList, out toList);
				EMailAddressList ccList;
				FileOperationUtilities.ConvertEMailAddressFromOption(srcCfgFolder.clsAutoMail.arrCcList, out ccList);
				EMailAddressList bccList;
				FileOperationUtilities.ConvertEMailAddressFromOption(srcCfgFolder.clsAutoMail.arrBccList, out bccList);
				uint profileID = srcCfgFolder.clsAutoMail.uiMailProfile;
				CfgMfEmailProfile cfgMfEmailProfile = null;
				((IOptionManager)MyOptionmanager).GetCfgMfEmailProfile(profileID, out cfgMfEmailProfile);
				// Stays empty when the option manager returns no profile for the ID; the ID itself
				// is still stored.
				string profileName = "";
				if (cfgMfEmailProfile != null)
				{
					profileName = cfgMfEmailProfile.strProfileName;
				}
				// Reply-To is always empty and the last argument is always Guid.Empty for mail
				// built from options.
				destFolder.AutoSubmitForEMail.EMailData = new EMailData(
					profileID,												// ProfileID
					profileName,											// ProfileName
					toList,													// To
					ccList,													// Cc
					bccList,												// Bcc
					"",														// Reply-To
					srcCfgFolder.clsAutoMail.strMailSubject,				// Subject
					srcCfgFolder.clsAutoMail.strMailBody,					// Body
					Guid.Empty);
			}
			else
			{
				destFolder.AutoSubmitForEMail = null;
			}
		}
		/// <summary>
		/// Mirrors the primary e-mail method, but reads clsAlternativeAutoMail and writes
		/// AutoSubmitForEMailAlternative, using the same AutoSubmitForEMail type.
		/// </summary>
		internal void GetAutoSubmitForEMailAlternativeInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);
			if (FolderAttributes.IsSupported.AutoSubmitForEMailAlternative(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported && srcCfgFolder.clsAlternativeAutoMail != null)
			{
				destFolder.AutoSubmitForEMailAlternative = new AutoSubmitForEMail();
				destFolder.AutoSubmitForEMailAlternative.Enabled = (srcCfgFolder.clsAlternativeAutoMail.uiEnable != 0);
				destFolder.AutoSubmitForEMailAlternative.Locked = ((srcCfgFolder.clsAlternativeAutoMail.strGroup != "") || (srcCfgFolder.clsAlternativeAutoMail.strUser != ""));
				destFolder.AutoSubmitForEMailAlternative.Prompt = (srcCfgFolder.clsAlternativeAutoMail.uiMailPrompt != 0);

				EMailAddressList toList;
				FileOperationUtilities.ConvertEMailAddressFromOption(srcCfgFolder.clsAlternativeAutoMail.arrToList, out toList);
				EMailAddressList ccList;
				FileOperationUtilities.ConvertEMailAddressFromOption(srcCfgFolder.clsAlternativeAutoMail.arrCcList, out ccList);
				EMailAddressList bccList;
				FileOperationUtilities.ConvertEMailAddressFromOption(srcCfgFolder.clsAlternativeAutoMail.arrBccList, out bccList);
				uint profileID = srcCfgFolder.clsAlternativeAutoMail.uiMailProfile;
				CfgMfEmailProfile cfgMfEmailProfile = null;
				((IOptionManager)MyOptionmanager).GetCfgMfEmailProfile(profileID, out cfgMfEmailProfile);
				string profileName = "";
				if (cfgMfEmailProfile != null)
				{
					profileName = cfgMfEmailProfile.strProfileName;
				}
				destFolder.AutoSubmitForEMailAlternative.EMailData = new EMailData(
					profileID,												// ProfileID
					profileName,											// ProfileName
					toList,													// To
					ccList,													// Cc
					bccList,												// Bcc
					"",														// Reply-To
					srcCfgFolder.clsAlternativeAutoMail.strMailSubject,		// Subject
					srcCfgFolder.clsAlternativeAutoMail.strMailBody,		// Body
					Guid.Empty);
			}
			else
			{
				destFolder.AutoSubmitForEMailAlternative = null;
			}
		}

		/// <summary>
		/// Also requires clsAutoFTP to be present. A new FTPData is created, and its Profiles are
		/// filled by converting the option's profile list with the option manager.
		/// </summary>
		internal void GetAutoSubmitForFTPInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);
			if (FolderAttributes.IsSupported.AutoSubmitForFTP(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported && srcCfgFolder.clsAutoFTP != null)
			{
				destFolder.AutoSubmitForFTP = new AutoSubmitForFTP();
				destFolder.AutoSubmitForFTP.Enabled = (srcCfgFolder.clsAutoFTP.uiEnable != 0);									// AutoSubmitForFTP
				destFolder.AutoSubmitForFTP.Locked = (srcCfgFolder.clsAutoFTP.strGroup != "" || srcCfgFolder.clsAutoFTP.strUser != "");		// Lock
				destFolder.AutoSubmitForFTP.Prompt = (srcCfgFolder.clsAutoFTP.uiFTPPrompt != 0);							// Prompt

				destFolder.AutoSubmitForFTP.FTPData = new FTPData();
				FTPProfileList ftpProfileList;
				FileOperationUtilities.ConvertFTPProfileFromOption(srcCfgFolder.clsAutoFTP.arrFTPProfileList, out ftpProfileList, this.MyOptionmanager);
				destFolder.AutoSubmitForFTP.FTPData.Profiles = ftpProfileList;
			}
			else
			{
				destFolder.AutoSubmitForFTP = null;
			}
		}

		/// <summary>
		/// Mirrors the primary FTP method, reading clsAlternativeAutoFTP and writing
		/// AutoSubmitForFTPAlternative.
		/// </summary>
		internal void GetAutoSubmitForFTPAlternativeInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);
			if (FolderAttributes.IsSupported.AutoSubmitForFTPAlternative(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported && srcCfgFolder.clsAlternativeAutoFTP != null)
			{
				destFolder.AutoSubmitForFTPAlternative = new AutoSubmitForFTP();
				destFolder.AutoSubmitForFTPAlternative.Enabled = (srcCfgFolder.clsAlternativeAutoFTP.uiEnable != 0);
				destFolder.AutoSubmitForFTPAlternative.Locked = (srcCfgFolder.clsAlternativeAutoFTP.strGroup != "" || srcCfgFolder.clsAlternativeAutoFTP.strUser != "");
				destFolder.AutoSubmitForFTPAlternative.Prompt = (srcCfgFolder.clsAlternativeAutoFTP.uiFTPPrompt != 0);

				destFolder.AutoSubmitForFTPAlternative.FTPData = new FTPData();
				FTPProfileList ftpProfileList;
				FileOperationUtilities.ConvertFTPProfileFromOption(srcCfgFolder.clsAlternativeAutoFTP.arrFTPProfileList, out ftpProfileList, this.MyOptionmanager);
				destFolder.AutoSubmitForFTPAlternative.FTPData.Profiles = ftpProfileList;
			}
			else
			{
				destFolder.AutoSubmitForFTPAlternative = null;
			}
		}

		/// <summary>
		/// Unlike the other attributes, Enabled is never set to null: an unsupported type still
		/// gets an EnableStatus, fixed to disabled and locked, so callers can read it
		/// unconditionally.
		/// </summary>
		internal void GetEnabledInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = this.folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (DSS.FileOperationLib.FolderAttributes.IsSupported.Enabled(this.MyModuleType, targetType) != DSS.FileOperationLib.FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.Enabled = new DSS.FileOperationLib.FolderAttributes.EnableStatus();
				destFolder.Enabled.Enabled = (srcCfgFolder.uiEnabled != 0);						// Enabled
				destFolder.Enabled.Locked = ((srcCfgFolder.strEnabledGroup != "") || (srcCfgFolder.strEnabledUser != ""));	// Lock
			}
			else
			{
				//装置モードでは固定で使用不可にする
				destFolder.Enabled = new DSS.FileOperationLib.FolderAttributes.EnableStatus();
				destFolder.Enabled.Enabled = false;
				destFolder.Enabled.Locked = true;
			}
		}

		/// <summary>
		/// Same enabled/locked mapping, driven by uiNotifiacation.
		/// </summary>
		internal void GetNotificationInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.Notification(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.Notification = new Notification();
				destFolder.Notification.Enabled = (srcCfgFolder.uiNotifiacation != 0);					// Notification
				destFolder.Notification.Locked = ((srcCfgFolder.strNotifiacationGroup != "") || (srcCfgFolder.strNotifiacationUser != ""));			// Lock
			}
			else
			{
				destFolder.Notification = null;
			}
		}

		/// <summary>
		/// Same enabled/locked mapping, driven by uiOwnership.
		/// </summary>
		internal void GetOwnershipInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.Ownership(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.Ownership = new FolderAttributes.Ownership();
				destFolder.Ownership.Enabled = (srcCfgFolder.uiOwnership != 0);						// Ownership
				destFolder.Ownership.Locked = ((srcCfgFolder.strOwnershipGroup != "") || (srcCfgFolder.strOwnershipUser != ""));		// Lock
			}
			else
			{
				destFolder.Ownership = null;
			}
		}

		/// <summary>
		/// Enabled is always true when the type is supported; the password string is copied from
		/// the option unchanged.
		/// </summary>
		internal void GetPasswordInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.Password(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.Password = new Password();
				destFolder.Password.Enabled = true;
				destFolder.Password.Locked = ((srcCfgFolder.strPasswordGroup != "") || (srcCfgFolder.strPasswordUser != ""));// Lock
				destFolder.Password.PasswordIs = srcCfgFolder.strPassword;						// Password
			}
			else
			{
				destFolder.Password = null;
			}
		}

		/// <summary>
		/// Value 1 selects STANDARD; any other value, including 0, selects PARTIAL.
		/// </summary>
		internal void GetEncryptionFormatInfoFromOption(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.EncryptionFormat(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.EncryptionFormat = new EncryptionFormat();
				destFolder.EncryptionFormat.Enabled = true;
				destFolder.EncryptionFormat.Locked = ((srcCfgFolder.strEncryptionFormatGroup != "") || (srcCfgFolder.strEncryptionFormatUser != ""));// Lock

				if (srcCfgFolder.uiEncryptionFormat == 1)
				{
					destFolder.EncryptionFormat.EncryptionFormatIs = OptionManagement.EncryptionFormatType.STANDARD;
				}
				else
				{
					destFolder.EncryptionFormat.EncryptionFormatIs = OptionManagement.EncryptionFormatType.PARTIAL;
				}
			}
			else
			{
				destFolder.EncryptionFormat = null;
			}
		}

		/// <summary>
		/// Enabled is always true when supported; the document type string is copied unchanged.
		/// </summary>
		internal void GetSupprotDocumentTypeInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.DocumentType(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.SupprotDocumentType = new SupprotDocumentType();
				destFolder.SupprotDocumentType.Enabled = true;
				destFolder.SupprotDocumentType.Locked = ((srcCfgFolder.strSupprotDocumentTypeGroup != "") || (srcCfgFolder.strSupprotDocumentTypeUser != ""));// Lock
				destFolder.SupprotDocumentType.SupprotDocumentTypeIs = srcCfgFolder.strSupprotDocumentType;						// SupprotDocumentType
			}
			else
			{
				destFolder.SupprotDocumentType = null;
			}
		}

		/// <summary>
		/// Enabled is always true when supported; the name string is copied unchanged.
		/// </summary>
		internal void GetNameInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.TargetName(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.TargetName = new Name();
				destFolder.TargetName.Enabled = true;
				destFolder.TargetName.Locked = ((srcCfgFolder.strNameGroup != "") || (srcCfgFolder.strNameUser != ""));// Lock
				destFolder.TargetName.NameIs = srcCfgFolder.strName;					// Name
			}
			else
			{
				destFolder.TargetName = null;
			}
		}

		/// <summary>
		/// Enabled follows uiSyncFolderName being non-zero.
		/// </summary>
		internal void GetSyncFolderNameInfoFromOptioin(CfgFdFolder srcCfgFolder, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.SyncFolderName(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				destFolder.SyncFolderName = new SyncFolderName();
				destFolder.SyncFolderName.Enabled = (srcCfgFolder.uiSyncFolderName != 0);						// SyncFolderName
				destFolder.SyncFolderName.Locked = ((srcCfgFolder.strSyncFolderNameGroup != "") || (srcCfgFolder.strSyncFolderNameUser != ""));		// Lock

			}
			else
			{
				destFolder.SyncFolderName = null;
			}
		}

		/// <summary>
		/// Rebuilds TargetPath but keeps the previous PathIs unless forcePathUpdate is set, in
		/// which case PathIs is taken from strName. Without the flag, a folder that had no
		/// TargetPath before ends up with PathIs null.
		/// </summary>
		internal void GetTargetPathInfoFromOptioin(CfgFdFolder srcCfgFolder, bool forcePathUpdate, FolderReference destFolder)
		{
			// Folder Type
			FolderType targetType = folderDesignFacade.GetBaseInnerType(srcCfgFolder.uiType, true);

			if (FolderAttributes.IsSupported.TargetPath(this.MyModuleType, targetType) != FolderAttributes.SupportKind.NotSupported)
			{
				// The old path must be read before the next step replaces destFolder.TargetPath
				// with a new object, or it would be lost.
				string oldPath = null;
				if (destFolder.TargetPath != null)
				{
					oldPath = destFolder.TargetPath.PathIs;
				}
				destFolder.TargetPath = new FolderAttributes.Path();
				destFolder.TargetPath.Enabled = true;
				destFolder.TargetPath.Locked = ((srcCfgFolder.strPathGroup != "") || (srcCfgFolder.strPathUser != ""));	// Lock
				if (forcePathUpdate)
				{
					destFolder.TargetPath.PathIs = srcCfgFolder.strName;				// Path
				}
				else
				{
					destFolder.TargetPath.PathIs = oldPath;
				}
			}
			else
			{
				destFolder.TargetPath = null;
			}
		}

	}
}
