/*
 * Builds the folder settings tree's image list and decides whether a folder in that tree may be
 * switched from enabled to disabled. CheckFolderEnabledChangeToFalse looks up the folder in
 * _hstFolderList by its tree key, refreshes it through fileOperation, and warns about or asks
 * about remaining files. It then dispatches by folder type to checkers that read workflow options
 * from CacheOptionManager and match the folder's descendant keys against folders named in
 * OptionBaseForm. Each checker returns 0 to allow the change or a nonzero glossary string id,
 * which the dispatcher shows as a warning, sometimes after setting the folder back to enabled
 * through _ucSettingDetail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using OptionManagement;
using DSS.FileOperationLib;
using DSS.FolderLib;

using Profile = DSS.GUIControlLib.OptionDialog.OptionBaseForm.ProfileType;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class FolderDesignSettingUC : SettingUC
	{
        #region override

        /***********************************************************************
		    Create up TrvFaders ImageList
		***********************************************************************/
		protected override void CreateTreeViewImageList()
		{
			// create image list for tree view
			this._imglstTreeImages = new ImageList();
			// 32-bit depth keeps the icons' alpha channel, so transparent edges are not flattened
			// onto a solid background.
			this._imglstTreeImages.ColorDepth = ColorDepth.Depth32Bit;
			this._imglstTreeImages.Images.Clear();
	
			// add images
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DictationTray, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DictationTray_22"));
			// Each icon is stored under a key built by CreateImageKeyString from the folder type
			// and two flags, so the same type can own up to four keys; any lookup must build its
			// key the same way or it finds no image.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.TranscriptionistTray, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TranscriptionistTray_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DownloadTray, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DownloadTray_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderA, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderA_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderB, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderB_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderC, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderC_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderD, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderD_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderE, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderE_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderF, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderF_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderG, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderG_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.RecordingTray, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_RecordingTray_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DictationOutBox, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OutboxFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DictationEmail, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DictationFTP, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.Forwarded, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Forworded_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DictationInbox, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_InboxFolder_16"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SentItem, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_SentItemsFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.Finished, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_FinishiedFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.Backup, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_BackupFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.RecycleBox, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_RecicleBox_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DocumentTray, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DocumentTray_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.MyDocument, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_MyDocument_22"));
			// DocumentOutBox reuses the same resource as DictationOutBox under its own key,
			// because keys are per folder type rather than per image.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DocumentOutBox, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OutboxFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DocumentEMail, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_E_mailFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.DocumentFTP, false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_FTPFolder_22"));
			// Only folders A to G get entries with the first flag true here; the trays above have
			// a single key each.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderA, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderA_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderB, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderB_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderC, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderC_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderD, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderD_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderE, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderE_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderF, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderF_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderG, true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderG_22"));
			// This block sets only the second flag, giving A to G their third variant.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderA, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderANetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderB, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderBNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderC, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderCNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderD, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderDNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderE, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderENetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderF, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderFNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderG, false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseFolderGNetwork_22"));
			// Both flags true completes the four keys for each of A to G.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderA, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderANetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderB, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderBNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderC, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderCNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderD, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderDNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderE, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderENetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderF, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderFNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.FolderG, true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenFolderGNetwork_22"));

			// CustomFolder gets all four flag combinations, like A to G.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.CustomFolder,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseCustomFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.CustomFolder,true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenCustomFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.CustomFolder,false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseCustomFolderNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.CustomFolder,true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenCustomFolderNetwork_22"));

			// SubFolder is registered with the very same four resources as CustomFolder, so the
			// two types look alike in the tree.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SubFolder,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseCustomFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SubFolder,true, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenCustomFolder_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SubFolder,false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CloseCustomFolderNetwork_22"));
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SubFolder,true, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OpenCustomFolderNetwork_22"));
			//AdaptationTranscriptionFolder
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.Adaptation,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Adaptation_22"));
			// Adaptation has only the first-flag-false pair, so no key exists for Adaptation with
			// the first flag true.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.Adaptation,false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AdaptationNetwork_22"));

			//AuthorAdaptionFolder
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.AdaptationForwarded,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_AdaptationForwarded_22"));

			//MultipleProofreadingFolder
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SpeechRecognition,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_SR_22"));

			//MultipleProofreadingFolderQueue
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SpeechRecognitionQueue,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_SR_Queue_22"));

			//MultipleProofreadingFolderFinished
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.SpeechRecognitionFinished,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_SR_Finished_22"));

			//AdaptationWaitingListFolder
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.AdaptationWaitingList,false, false), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Adaptation_WaitingList_22"));
			// AdaptationWaitingList likewise gets only the two variants with the first flag false.
			this._imglstTreeImages.Images.Add(CreateImageKeyString(FolderType.AdaptationWaitingList,false, true), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Adaptation_WaitingList_Network_22"));

			// Disable Folder
			this._imglstTreeImages.Images.Add(cDISABLEFOLDER,GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DisabledFolder_22"));

			// OwnerShip 
			this._imglstTreeImages.Images.Add(cOWNERSHIP, GUIResourceLib.Accessor.GetImage("DM_TM_Icon_OwnerShip_22"));

			// Encrypted
			this._imglstTreeImages.Images.Add(cENCRYPTED, GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Encrypted1_22"));

			// CannotChange
			this._imglstTreeImages.Images.Add(cCANNOTCHANGE, GUIResourceLib.Accessor.GetImage("DM_TM_Icon_CannotChange"));
		}

		/**********************************************************************
			設定したフォルダの変更可能性を調査するに
		**********************************************************************/
		private uint CheckFolderEnabledChangeToFalse(string key, bool bCheckByEnable)
		{
			// Result contract: 0 allows the change; 1 means the user has already been warned or
			// declined and the folder was set back to enabled; any other value is a glossary id
			// that was shown as a warning here. bCheckByEnable selects the Yes/No question flow
			// and the first id of each checker's pair.
			uint ret = 0;
			// The `as` cast yields null when the key is absent or holds another type.
			FolderReference reference = _hstFolderList[key] as FolderReference;
			// Passed by ref so the call can hand back a newer reference; the file check below
			// reads whatever comes back.
			fileOperation.GetLatestFolder(ref reference);
			/* 
			   Task #8076/#8084: In case of folder’s enable setting change from enable to disable.
			   In case of 'CheckByEnable' or folder is not CUSTOM folder : Check folder have files or not. 
			*/
			if(bCheckByEnable || reference.FolderType != FolderType.CustomFolder)
			{
				// The file check runs on the enable path for every type, but on the other path it
				// is skipped for CustomFolder, so disabling a custom folder that still holds files
				// goes straight to the option checks.
				if(CheckFilesExist(reference))
				{
					// Check by disable button.
					if(!bCheckByEnable)
					{
						// The folder is set back to enabled before the warning, so the tree never
						// shows a disabled folder that still holds files.
						_ucSettingDetail.ChangeFolderEnabled(key,true);
						MessageBox.Show(GUIResourceLib.Glossary.GetString(4201),
							GUIResourceLib.Glossary.GetString(2147),
							MessageBoxButtons.OK,MessageBoxIcon.Warning);
						// Returning 1 here bypasses the shared warning block at the end, so only
						// the message above is shown.
						return 1;
					}
					else
					{
						// Check by enable button.
						string message = GUIResourceLib.Glossary.GetString(4210);
						/* Message display only for author adaption folder. */
						if(reference.FolderType == FolderType.AdaptationForwarded)
						{
							// AdaptationForwarded uses its own question text; every other type
							// uses the default id chosen above.
							message = GUIResourceLib.Glossary.GetString(4286);
						}
						/* Closing Dialog display if MessageBox noButton selected. */
						DialogResult checkResult = MessageBox.Show(message,
							GUIResourceLib.Glossary.GetString(2147),
							MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						// No restores the enabled state and stops with 1; Yes falls through, so a
						// confirmed folder can still be blocked by the option checks below.
						if(checkResult == DialogResult.No)
						{
							_ucSettingDetail.ChangeFolderEnabled(key,true);
							return 1;
						}
					}
				}
			}
			if(reference == null)
			{
				return 0;
			}

			// Custom folders and sub folders run the custom check first; when it returns 0 they
			// reach the switch, where the default case leaves ret at 0.
			if(reference.FolderType == FolderType.CustomFolder || reference.FolderType == FolderType.SubFolder)
			{
				ret = CheckCustomFolderEnabled(key, bCheckByEnable);
			}

			if(ret == 0)
			{
				// The switch runs only while ret is still 0, so a custom or sub folder already
				// blocked above is not checked a second time.
				switch(reference.FolderType)
				{
					// DownloadTray shares the custom folder chain, and
					// CheckKeepRecordingFileFolder also treats DownloadTray specially.
					case FolderType.DownloadTray:
					{
						ret = CheckCustomFolderEnabled(key, bCheckByEnable);
						break;
					}
					case FolderType.FolderA:
					case FolderType.FolderB:
					case FolderType.FolderC:
					case FolderType.FolderD:
					case FolderType.FolderE:
					case FolderType.FolderF:
					case FolderType.FolderG:
					{
						// A to G run the same chain as custom folders plus the keep-recording
						// check.
						ret = CheckFolderAtoGEnabled(key, bCheckByEnable);
						break;
					}
					case FolderType.DictationInbox:
					{
						ret = CheckDictationInboxEnabled(key, bCheckByEnable);
						break;
					}
					case FolderType.DictationOutBox:
					case FolderType.Forwarded:
					case FolderType.SentItem:
					case FolderType.DocumentOutBox:
					{
						// Out boxes, forwarded and sent items depend on the combined e-mail/FTP
						// profile check; as with every case here, 0 allows and a nonzero value
						// becomes the warning id.
						ret = CheckEmailFtpProfile();
						break;
					}
					case FolderType.DictationEmail:
					case FolderType.DocumentEMail:
					{
						ret = CheckEmailProfile(true);
						break;
					}
					case FolderType.DictationFTP:
					case FolderType.DocumentFTP:
					{
						ret = CheckFtpProfile(true);
						break;
					}
					// Finished, Backup and RecycleBox each check one option that can keep using
					// that folder; types with no case always pass with 0.
					case FolderType.Finished:
					{
						ret = CheckWorkflowAutoCollection();
						break;
					}
					case FolderType.Backup:
					{
						ret = CheckBackupOption();
						break;
					}
					case FolderType.RecycleBox:
					{
						ret = CheckMoveToRecycleBoxOption();
						break;
					}
					default:
					{
						break;
					}
				}
			}
			
			// Only the enable path restores the enabled state; on the other path the warning is
			// shown but the folder's state in _ucSettingDetail is left as it is.
			if(ret != 0)
			{
				if (bCheckByEnable)
				{
					_ucSettingDetail.ChangeFolderEnabled(key,true);
				}
				// ret is used directly as a glossary id, so each nonzero code that reaches this
				// point must name a message string.
				MessageBox.Show(GUIResourceLib.Glossary.GetString((int)ret),
					GUIResourceLib.Glossary.GetString(2147),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}

			// The caller gets the same code that was shown, or 0 when nothing blocked the change.
			return ret;
		}

		/**********************************************************************
					To check specified folder has files or not
		**********************************************************************/
		private bool CheckFilesExist(FolderReference folder)
		{
			// Depth-first: true as soon as this folder or any descendant has Contents above 0. For
			// example, Contents 0 with sub folders holding 0 and 3 files returns true on the
			// second child.
			if(folder.Contents > 0)
			{
				return true;
			}
			else
			{
				// A leaf with no files, whether SubFolders is null or empty, reports no files.
				if(folder.SubFolders == null || 
					folder.SubFolders.Count == 0)
				{
					return false;
				}
				foreach(FolderReference subFolder in folder.SubFolders)
				{
					if(CheckFilesExist(subFolder))
					{
						return true;
					}
				}
				// Reached only when every sub folder, searched recursively, is also empty.
				return false;
			}
		}

		/**********************************************************************
		        to check the auto download folder
		**********************************************************************/
		private uint CheckAutoDownloadFolder(string key, List<string> subFolderList, bool bCheckByEnable)
		{
			FolderReference self = _hstFolderList[key] as FolderReference;

			// The option comes back through an out parameter; null is treated as "no advanced
			// download" and allows the change.
			CfgWfAdvancedDownload cfgAutoDownload = null;
			CacheOptionManager.GetCfgWfAdvancedDownload(out cfgAutoDownload);
			// The download rules apply only when uiAdvancedDownload is 1; any other value means no
			// descendant is blocked.
			if(cfgAutoDownload != null && cfgAutoDownload.uiAdvancedDownload == 1)
			{
				foreach(String folder in subFolderList)
				{
					// Value 1 compares each descendant with the single DownloadFolder; value 2
					// compares it with every entry in AutoClassificationFolders; any other value
					// never blocks.
					if (cfgAutoDownload.uiAdvancedDownloadValue == 1)
					{
						if(OptionBaseForm.DownloadFolder == folder)
						{
							// Each checker returns a pair of ids chosen by bCheckByEnable; the
							// first descendant that matches ends the search.
							return (uint)(bCheckByEnable ? 3876 : 4203);
						}
					}
					else if (cfgAutoDownload.uiAdvancedDownloadValue == 2)
					{
						foreach (String autoClassificationFolder in OptionBaseForm.AutoClassificationFolders)
						{
							if (folder == autoClassificationFolder)
							{
								return (uint)(bCheckByEnable ? 3877 : 4204);
							}
						}
					}
				}
			}
			return 0;
		}

		/**********************************************************************
		        check the record folder
		**********************************************************************/
		private uint CheckDirectRecordingFolder(string key, List<string> subFolderList, bool bCheckByEnable)
		{
			CfgWfDirectRecording cfgDirectRecording = null;
			CacheOptionManager.GetCfgWfDirectRecording(out cfgDirectRecording);
			// Only a null config skips this check; unlike the others it reads no on/off flag, so a
			// descendant matching DirectRecordingFolder always blocks.
			if(cfgDirectRecording != null)
			{
				foreach(String folder in subFolderList)
				{
					if(folder == OptionBaseForm.DirectRecordingFolder)
					{
						return (uint)(bCheckByEnable ? 1977 : 4198);
					}
				}
			}
			return 0;
		}

		/**********************************************************************
		        check the Synchronous window folder
		**********************************************************************/
		private uint CheckVoiceRecognitionFolder(string key, List<string> subFolderList, bool bCheckByEnable)
		{
			CfgWfVRRealTime cfgVrRealTime = null;
			CfgWfVRGeneral cfgGeneral = null;
			CacheOptionManager.GetCfgWfVRRealTime(out cfgVrRealTime);
			CacheOptionManager.GetCfgWfVRGeneral(out cfgGeneral);
			// Both voice recognition configs must load and uiEnableVR must be 1 before descendants
			// are compared with VoiceRecognitionFolder.
			if(cfgVrRealTime != null && cfgGeneral != null && cfgGeneral.uiEnableVR == 1)
			{
				foreach(String folder in subFolderList)
				{
					if(folder == OptionBaseForm.VoiceRecognitionFolder)
					{
						return (uint)(bCheckByEnable ? 3730 : 4202);
					}
				}
			}
			return 0;
		}

		/**********************************************************************
			to check the auto collection function folder
		**********************************************************************/
		private uint CheckAutoCollectionFolder(string key, List<string> subFolderList, bool bCheckByEnable)
		{
			CfgWfAutoCollection cfgAutoCollect = null;
			CacheOptionManager.GetCfgWfAutoCollection(out cfgAutoCollect);
			if(cfgAutoCollect != null)
			{
				// Active automatic collection function is activated
				if(cfgAutoCollect.uiAutomaticCollectionActivateAutomaticCollectionFunction == 1 &&
					cfgAutoCollect.uiAutomaticCollectionFunctionValue == 2)
				{
					// With function value 2, any descendant listed in AutoCollectionFolders blocks
					// the change.
					foreach(string folder in subFolderList)
					{
						FolderReference target = _hstFolderList[folder] as FolderReference;

						foreach(string autoCollectionFolder in OptionBaseForm.AutoCollectionFolders)
						{
							if(autoCollectionFolder == folder)
							{
								return (uint)(bCheckByEnable ? 1979 : 4199);
							}
						}
					}
				}
				
				// Active automatic worflow collection is activated
				else if(cfgAutoCollect.uiAutomaticCollectionActivateAutomaticCollectionFunction == 1 && 
					cfgAutoCollect.uiAutomaticCollectionFunctionValue == 1 &&
					(_hstFolderList[key] as FolderReference).FolderType == FolderType.Finished)
				{
					// With function value 1 the descendants are not consulted: the folder is
					// blocked only when it is itself the Finished folder, with a single id for
					// both paths.
					return 1978;
				}
			}
			return 0;
		}

		/**********************************************************************
			to check the routing function function
		**********************************************************************/
		private uint CheckRoutingFolder(string key, List<string> subFolders, bool bCheckByEnable)
		{
			CfgWfAuthorRule cfgRule = null;
			CacheOptionManager.GetCfgWfAuthorRule(out cfgRule);
			if(cfgRule != null)
			{
				// Each routing folder key is compared with every descendant key; the first match
				// returns the id pair chosen by bCheckByEnable.
				foreach(string folderKey in OptionBaseForm.RoutingFolders)
				{
					ArrayList folderType;
					GetChildFolderTypes(key, out folderType);
					foreach(String folder in subFolders)
					{
						if(folderKey == folder)
						{
							return (uint)(bCheckByEnable ? 1980 : 4200);
						}
					}
				}
			}
			return 0;
		}

		/**********************************************************************
			to check the keep recording file
		**********************************************************************/
		private uint CheckKeepRecordingFileFolder(FolderType type)
		{
			try
			{
				// In the DM module the keep-recording rule does not apply, so the change is
				// allowed.
				if(this.moduleType == ModuleType.typeDM)
				{
					return 0;
				}

				// get property of folder A - G
				String key = _hstFoldertypes[FolderType.FolderA] as String;
				// Pages for A to G are found through _hstFoldertypes, then _hstFolderProperties; a
				// missing entry or a page of another type throws, and the catch below turns that
				// into 0.
				DictationFolderPropertyPage pageA = (DictationFolderPropertyPage)_hstFolderProperties[key];
				key = _hstFoldertypes[FolderType.FolderB] as String;
				DictationFolderPropertyPage pageB = (DictationFolderPropertyPage)_hstFolderProperties[key];
				key = _hstFoldertypes[FolderType.FolderC] as String;
				DictationFolderPropertyPage pageC = (DictationFolderPropertyPage)_hstFolderProperties[key];
				key = _hstFoldertypes[FolderType.FolderD] as String;
				DictationFolderPropertyPage pageD = (DictationFolderPropertyPage)_hstFolderProperties[key];
				key = _hstFoldertypes[FolderType.FolderE] as String;
				DictationFolderPropertyPage pageE = (DictationFolderPropertyPage)_hstFolderProperties[key];
				key = _hstFoldertypes[FolderType.FolderF] as String;
				DictationFolderPropertyPage pageF = (DictationFolderPropertyPage)_hstFolderProperties[key];
				key = _hstFoldertypes[FolderType.FolderG] as String;
				DictationFolderPropertyPage pageG = (DictationFolderPropertyPage)_hstFolderProperties[key];

				// another folder of A - G is still enabled
				if(type != FolderType.DownloadTray &&
					((type != FolderType.FolderA && pageA.Enabled) || 
					(type != FolderType.FolderB && pageB.Enabled) || 
					(type != FolderType.FolderC && pageC.Enabled) || 
					(type != FolderType.FolderD && pageD.Enabled) || 
					(type != FolderType.FolderE && pageE.Enabled) || 
					(type != FolderType.FolderF && pageF.Enabled) || 
					(type != FolderType.FolderG && pageG.Enabled)))
				{
					return 0;
				}
			}
			catch(Exception)
			{
				// Any lookup or cast failure allows the change instead of blocking it.
				return 0;
			}

			// no sub dictation exists
			bool bHasSubDictation = false;
			// First pass: find whether any custom folder entry is a DictationTray; null entries
			// are ignored.
			foreach(DictionaryEntry hashadd in this._hstCustomFolderTypes)
			{
				FolderReference dsr = (FolderReference)hashadd.Value;
				if(dsr == null)
				{
					continue;
				}
				if(dsr.FolderType == FolderType.DictationTray)
				{
					bHasSubDictation = true;
					break;
				}
			}

			if(!bHasSubDictation)
			{
				// With no dictation tray among the custom folders, nothing else can take over, so
				// the change is blocked with 1981.
				return 1981;
			}

			// check whether any sub folders enabled
			uint ret = 1981;
			// Second pass starts from the blocking id and clears it as soon as one DictationTray
			// page is enabled.
			foreach(DictionaryEntry hashadd in this._hstCustomFolderTypes)
			{
				FolderReference dsr = (FolderReference)hashadd.Value;
				if(dsr == null)
				{
					continue;
				}
				if(dsr.FolderType == FolderType.DictationTray)
				{
					String key = (String)hashadd.Key;
					DictationFolderPropertyPage page = (DictationFolderPropertyPage)_hstFolderProperties[key];
					// dsr.FolderType is DictationTray here, so the type comparison only matters
					// when the call itself passes DictationTray.
					if(type != dsr.FolderType && page.Enabled)
					{
						ret = 0;
						break;
					}
				}
			}

			return ret;
		}
		/**********************************************************************
		        to check the enable status of custom folder
		**********************************************************************/
		private uint CheckCustomFolderEnabled(string key, bool bCheckByEnable)
		{
			// An unknown key has nothing to protect and passes with 0.
			FolderReference current = _hstFolderList[key] as FolderReference;
			if(current == null)
			{
				return 0;
			}

			List<FolderReference> nodes = new List<FolderReference>();
			foreach(DSSTreeNode node in trvSubCategory.Nodes)
			{
					if(node != null)
					{
						nodes.Add(node.TreeFolder);
					}
			}
			/* Auto Download folder, Auto Classification folders, Direct Recording folder, 
			Voice Recognition folder, Automatic Collection function folder, and Routing function folders should be checked.*/
			List<String> subFolderList = OptionBaseForm.GetAllDescendantHashkey(current);
			
			// The checks run in a fixed order and the first nonzero id wins, so only one warning
			// is shown even if several options use the folder.
			uint ret = CheckAutoDownloadFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			ret = CheckDirectRecordingFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			ret = CheckVoiceRecognitionFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			ret = CheckAutoCollectionFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			// Routing rules are checked only for the transcriptionist profiles; other profiles
			// skip this step.
			if(this.Profile == Profile.Transcriptionist || this.Profile == Profile.TranscriptionistGroup)
			{
				ret = CheckRoutingFolder(key, subFolderList, bCheckByEnable);
				if(ret != 0)
				{
					return ret;
				}
			}

			if(ret != 0 )
			{
				return ret;
			}
			return 0;
		}

		/**********************************************************************
		        to check the enable status of folder A-G
		**********************************************************************/
		private uint CheckFolderAtoGEnabled(string key, bool bCheckByEnable)
		{
            // A to G run the same chain as CheckCustomFolderEnabled, keyed the same way.
            FolderReference current = _hstFolderList[key] as FolderReference;
			if(current == null)
			{
				return 0;
			}

			List<FolderReference> nodes = new List<FolderReference>();
			foreach(DSSTreeNode node in trvSubCategory.Nodes)
			{
				if(node != null)
				{
					nodes.Add(node.TreeFolder);
				}
			}

			// Descendant keys include the whole subtree, so a match deep below the folder still
			// blocks disabling it.
			List<String> subFolderList = OptionBaseForm.GetAllDescendantHashkey(current);
			
			// The order matches the custom folder chain, with the keep-recording check added
			// before routing.
			uint ret = CheckAutoDownloadFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			ret = CheckDirectRecordingFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			ret = CheckVoiceRecognitionFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			ret = CheckAutoCollectionFolder(key, subFolderList, bCheckByEnable);
			if(ret != 0)
			{
				return ret;
			}

			if(current != null)
			{
				// The keep-recording check ignores bCheckByEnable and returns the same id on both
				// paths.
				ret = CheckKeepRecordingFileFolder(current.FolderType);
				if(ret != 0)
				{
					return ret;
				}
			}

			// As with custom folders, routing applies only to the transcriptionist profiles.
			if(Profile == Profile.Transcriptionist || Profile == Profile.TranscriptionistGroup)
			{
				ret = CheckRoutingFolder(key, subFolderList, bCheckByEnable);
				if(ret != 0)
				{
					return ret;
				}
			}
			// All checks passed, so the folder may be disabled.
			return 0;
		}
		#endregion
	}
}
