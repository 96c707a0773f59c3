/*
 * Turns the edits held by the folder design settings page into option data and subfolder file
 * operations. Folder settings go through SetFolderData, which asks CompareFolderData whether the
 * cached CfgFdFolder already matches the property page; if it does not, the page is copied into
 * that object and stored back through CacheOptionManager. Subfolder additions, removals and
 * renames collect in three pending tables. CheckWriteFileOperationData is meant to run before
 * WriteFileOperationData, which turns those tables into one SubFolderCommandRequest for
 * fileOperation and then clears them. Several tables keyed by a folder hash key tie the tree, the
 * property pages and the cached folder configs together, and DeleteSubFolderData clears a node and
 * its descendants from them. Smaller helpers map email and FTP profile names to IDs and test
 * folder paths for overlap or network location.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using System.IO;
using System.Text;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using DSS.FolderLib;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class FolderDesignSettingUC : SettingUC
    {
        #region SubForm
        /// <summary>
        /// Called before Write File Operation Data
        /// </summary>
        /// <returns>true:content is ok / false:content is ng</returns>
        public bool CheckWriteFileOperationData()
        {
            // Stops the save when a subfolder queued for removal lies under a known folder and its
            // location is offline. For each removed path it looks for any folder in _hstFolderList
            // whose path, compared in upper case, is contained in the removed path; for example a
            // removed C:\DICT\SUB1 matches a folder at c:\dict. Only a removal with such a match
            // is checked with FolderAccessChecker. When nothing is queued for removal the result
            // is true.
            String removeFolderPath = null;
            String currentFolderPath = null;
            bool exist = false;

            //probram checked it can not be remove
            foreach (FolderReference removeReference in _hstRemoveSubFolder.Values)
            {
                // Upper-casing both sides makes the containment test ignore case. The removed
                // reference's path is used directly, so each entry in _hstRemoveSubFolder must
                // carry a non-null path.
                removeFolderPath = removeReference.TargetPath.PathIs.ToUpper();
                exist = false;

                //probram checked it can not be remove
                foreach (FolderReference currentReference in _hstFolderList.Values)
                {
                    if (currentReference.TargetPath != null && currentReference.TargetPath.PathIs != null)
                    {
                        currentFolderPath = currentReference.TargetPath.PathIs.ToUpper();
                        // An empty path is skipped because Contains would report it inside any
                        // removed path. The test is a plain substring match, so it holds for any
                        // listed folder whose path is part of the removed one, including the
                        // removed folder itself if it is still listed.
                        if (!string.IsNullOrEmpty(currentFolderPath) && removeFolderPath.Contains(currentFolderPath))
                        {
                            exist = true;
                            break;
                        }
                    }
                }

                //判断网络文件夹是否在线，如果不在线，则出提示；
                if (exist && !FolderAccessChecker.GetInstance().IsOnline(removeReference.TargetPath.PathIs))
                {
                    // The first offline match shows the error and returns false, so later removals
                    // are not examined.
                    MessageBox.Show(Glossary.GetString((int)StringId.STRIDNoticeNetworkPathOffLine), Glossary.GetString((int)StringId.STRIDCommMessageBox), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds one SubFolderCommandRequest from the pending add, remove and rename tables and
        /// hands it to fileOperation. Adds use only the table keys, looked up in
        /// _hstFolderProperties for the current path; removes use each reference's target path;
        /// renames map an old path (the key) to a folder key (the value) whose page gives the new
        /// path. Entries whose property page is missing or is not a DictationFolderPropertyPage are
        /// left out without notice.
        /// </summary>
        public void WriteFileOperationData()
        {
            //set add subfolders data
            foreach (DictionaryEntry dic in _hstAddSubFolder)
            {
                string key = (string)dic.Key;
                DictationFolderPropertyPage folderPropertyPage = _hstFolderProperties[key] as DictationFolderPropertyPage;
                if (folderPropertyPage != null)
                {
                    this.subFolderRequest.Add(folderPropertyPage.Path);
                }
            }

            //set remove subfolders data
            foreach (FolderReference folderReference in _hstRemoveSubFolder.Values)
            {
                // Removals are applied after additions, so a path that is both added and removed
                // in one session goes through Add and then Remove on the same request.
                this.subFolderRequest.Remove(folderReference.TargetPath.PathIs);
            }

            //rename subfolder
            foreach (DictionaryEntry renameEntry in _hstRenameFolder)
            {
                string renameKey = (string)renameEntry.Value;
                string oldPath = (string)renameEntry.Key;
                // The rename table is read the other way round from the add table: the folder key
                // is in the value, not the key.
                DictationFolderPropertyPage folderPropertyPage = _hstFolderProperties[renameKey] as DictationFolderPropertyPage;
                if (folderPropertyPage != null)
                {
                    subFolderRequest.Rename(oldPath, folderPropertyPage.Path);
                }
            }

            //subfolder操作あったかどうか
            if ((this.subFolderRequest.AddFolders.Count > 0) || 
                (this.subFolderRequest.RemoveFolders.Count > 0) ||
                (this.subFolderRequest.RenameFolders.Count > 0))
            {
                // The request is sent only when at least one of its three lists is non-empty;
                // otherwise the pending tables are kept as they are. After sending, a fresh
                // request and emptied tables keep the same operations from being sent again on the
                // next apply.
                fileOperation.SubFolderCommandFromOption(this.subFolderRequest);
                //subfolder操作情報だけクリア
                this.subFolderRequest = new SubFolderCommandRequest();
                this._hstAddSubFolder.Clear();
                this._hstRemoveSubFolder.Clear();
                this._hstRenameFolder.Clear();
            }

        }

        /// <summary>
        /// The whole apply step for this page is a single call to OptionBaseForm.GetFolders,
        /// passing true.
        /// </summary>
        public void OnApply()
        {
            OptionBaseForm.GetFolders(true);
        }

        #endregion

        #region Method
        /// <summary>
        /// OP取得済みのCfgFdFolderを書き換える。
        /// </summary>
        /// <param name="key">フォルダキー</param>
        /// <param name="objFolderPropertyPage">書き換え内容が含まれるFolderPropertyPageのインスタンス</param>
        /// <param name="arrChangeFolders">OPの書き換えが行われたCfgFdFolderのリスト</param>
        /// <returns>書き換え失敗はfalse、書き換え未実行もしくは成功でtrue</returns>
        private bool SetFolderData(string key, DictationFolderPropertyPage objFolderPropertyPage, ref ArrayList arrChangeFolders, bool bPathNoChange)
        {
            // Writes one folder's settings back to the option cache. A key with no cached
            // CfgFdFolder returns false at once. A folder whose page still matches the cache
            // returns true without writing and without being added to arrChangeFolders, so that
            // list only gains folders that were rewritten.
            OptionManagement.CfgFdFolder objSourceFolder = (OptionManagement.CfgFdFolder)_hstCfgFdFolderList[key];
            if (objSourceFolder == null)
            {
                return false;
            }
            FolderReference objFolderReference = _hstFolderList[key] as FolderReference;

            if (CompareFolderData(objSourceFolder, objFolderPropertyPage))
            {
                return true;
            }

            // The stored path is saved before the copy because the copy overwrites strPath with
            // the page path. When bPathNoChange is true it is put back, so every other setting is
            // saved but the folder's location stays as it was.
            string strOldPath = objSourceFolder.strPath;


            objSourceFolder = SetFolderData(objSourceFolder, objFolderPropertyPage);
            if (bPathNoChange)
            {
                objSourceFolder.strPath = strOldPath;
            }
            // The folder is listed as changed before the save, so it stays in arrChangeFolders
            // even when SetCfgFdFolder does not return Normal.
            arrChangeFolders.Add(objSourceFolder);
            OptionManagement.Return objReturn = CacheOptionManager.SetCfgFdFolder(objSourceFolder);
            // Dictation tray folders in the DM module also rewrite the received document extension
            // list from the page's document types. This runs before the save result is checked, so
            // it happens even when the folder save fails.
            if (((FolderBase)objFolderReference).FolderType == FolderType.DictationTray && this.moduleType == OptionManagement.ModuleType.typeDM)
            {
                this.SetSupportDocumentExtension(objFolderPropertyPage.SupportDocumentType);
            }
            // Any result other than Normal from the cache is reported as false; the caller gets no
            // further detail.
            if (objReturn != OptionManagement.Return.Normal)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 取得したCfgFdFolderへ書き換え内容をコピーする。
        /// </summary>
        /// <param name="objCfgFdFolder">書き換え対象CfgFdFolder</param>
        /// <param name="objFolderProperyPage">書き換え内容が含まれるFolderPropertyPageのインスタンス</param>
        /// <returns>書き換えたCfgFdFolder</returns>
        private OptionManagement.CfgFdFolder SetFolderData(OptionManagement.CfgFdFolder objCfgFdFolder, DictationFolderPropertyPage objFolderPropertyPage)
        {
            // Copies every page setting into the given CfgFdFolder in place and returns the same
            // instance, so the caller's object is changed even if the return value is ignored.
            // Booleans go through BoolToUint and the path through PathToOption, the same
            // conversions CompareFolderData applies, so the two methods have to be changed
            // together.
            objCfgFdFolder.uiEnabled = BoolToUint(objFolderPropertyPage.Enabled);
            objCfgFdFolder.strName = objFolderPropertyPage.Name;
            objCfgFdFolder.uiSyncFolderName = BoolToUint(objFolderPropertyPage.SynchronizeFolderName);
            objCfgFdFolder.strPath = PathToOption(objFolderPropertyPage.Path);
            objCfgFdFolder.uiEncryption = BoolToUint(objFolderPropertyPage.Encryption);
            objCfgFdFolder.strPassword = objFolderPropertyPage.Pass;
            objCfgFdFolder.uiEncryptionFormat = (uint)objFolderPropertyPage.EncryptionFormat;
            objCfgFdFolder.uiOwnership = BoolToUint(objFolderPropertyPage.Ownership);
            objCfgFdFolder.strSupprotDocumentType = objFolderPropertyPage.SupportDocumentType;
            objCfgFdFolder.uiAutoDownload = BoolToUint(objFolderPropertyPage.AutoDownload);
            objCfgFdFolder.uiFormatConversion = BoolToUint(objFolderPropertyPage.FormatConversion.Enabled);
            objCfgFdFolder.uiFormatConversionAudioFormat = (uint)objFolderPropertyPage.FormatConversion.AudioFormatValue;
            objCfgFdFolder.uiFormatConversionOriginalDeletion = BoolToUint(objFolderPropertyPage.FormatConversion.OriginalDeletion);
            // Each optional block (background recognition, mail, alternative mail, FTP,
            // alternative FTP) is written only when the cached folder already has it; a null block
            // stays null and the page's values for it are dropped.
            if (objCfgFdFolder.clsBackgroundSR != null)
            {
                objCfgFdFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue = BoolToUint(objFolderPropertyPage._objBackgroundSpeechRecognition.AutoEnqueue);
                objCfgFdFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction = BackgroundSpeechRecognition.ToUint(objFolderPropertyPage._objBackgroundSpeechRecognition.TargetFile);
                objCfgFdFolder.clsBackgroundSR.cntBackgroundSRRuleList = objFolderPropertyPage._objBackgroundSpeechRecognition.RuleList;
            }
            //AutoMail
            if (objCfgFdFolder.clsAutoMail != null)
            {
                objCfgFdFolder.clsAutoMail.uiEnable = BoolToUint(objFolderPropertyPage.SubmitForEmail.Enabled);
                // The page holds the mail profile by name; GetEmailProfileID turns it into the
                // stored ID, giving 0 when no profile of that name exists. The To, CC and BCC
                // lists are each converted into new ArrayLists that replace the stored ones.
                objCfgFdFolder.clsAutoMail.uiMailProfile = this.GetEmailProfileID(objFolderPropertyPage.SubmitForEmail.Profile);
                ArrayList arrToList = null;
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(objFolderPropertyPage.SubmitForEmail.TOList, out arrToList);
                objCfgFdFolder.clsAutoMail.arrToList = arrToList;
                ArrayList arrCcList = null;
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(objFolderPropertyPage.SubmitForEmail.CCList, out arrCcList);
                objCfgFdFolder.clsAutoMail.arrCcList = arrCcList;
                ArrayList arrBccList = null;
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(objFolderPropertyPage.SubmitForEmail.BCCList, out arrBccList);
                objCfgFdFolder.clsAutoMail.arrBccList = arrBccList;
                objCfgFdFolder.clsAutoMail.strMailSubject = objFolderPropertyPage.SubmitForEmail.Subject;
                objCfgFdFolder.clsAutoMail.strMailBody = objFolderPropertyPage.SubmitForEmail.Body;
                objCfgFdFolder.clsAutoMail.uiMailPrompt = BoolToUint(objFolderPropertyPage.SubmitForEmail.Prompt);
            }

            //AlternativeAutoMail
            if (objCfgFdFolder.clsAlternativeAutoMail != null)
            {
                objCfgFdFolder.clsAlternativeAutoMail.uiEnable = BoolToUint(objFolderPropertyPage.AutoSendViaEmailAlternative.Enabled);
                objCfgFdFolder.clsAlternativeAutoMail.uiMailProfile = this.GetEmailProfileID(objFolderPropertyPage.AutoSendViaEmailAlternative.Profile);
                ArrayList arrToList = null;
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(objFolderPropertyPage.AutoSendViaEmailAlternative.TOList, out arrToList);
                objCfgFdFolder.clsAlternativeAutoMail.arrToList = arrToList;
                ArrayList arrCcList = null;
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(objFolderPropertyPage.AutoSendViaEmailAlternative.CCList, out arrCcList);
                objCfgFdFolder.clsAlternativeAutoMail.arrCcList = arrCcList;
                ArrayList arrBccList = null;
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(objFolderPropertyPage.AutoSendViaEmailAlternative.BCCList, out arrBccList);
                objCfgFdFolder.clsAlternativeAutoMail.arrBccList = arrBccList;
                objCfgFdFolder.clsAlternativeAutoMail.strMailSubject = objFolderPropertyPage.AutoSendViaEmailAlternative.Subject;
                objCfgFdFolder.clsAlternativeAutoMail.strMailBody = objFolderPropertyPage.AutoSendViaEmailAlternative.Body;
                objCfgFdFolder.clsAlternativeAutoMail.uiMailPrompt = BoolToUint(objFolderPropertyPage.AutoSendViaEmailAlternative.Prompt);
            }

            //AutoFTP
            if (objCfgFdFolder.clsAutoFTP != null)
            {
                objCfgFdFolder.clsAutoFTP.uiEnable = BoolToUint(objFolderPropertyPage.SubmitForFTP.Enabled);
                ArrayList arrFTPProfileList = null;
                // FTP profiles are converted with this page's CacheOptionManager, and the
                // resulting list replaces the stored one; the alternative FTP block below works
                // the same way.
                FTPDataConverter.ConvertFTPDataFromFileOperation(objFolderPropertyPage.SubmitForFTP.Profiles, out arrFTPProfileList, this.CacheOptionManager);
                objCfgFdFolder.clsAutoFTP.arrFTPProfileList = arrFTPProfileList;
                objCfgFdFolder.clsAutoFTP.uiFTPPrompt = BoolToUint(objFolderPropertyPage.SubmitForFTP.Prompt);
            }

            //AlternativeAutoFTP
            if (objCfgFdFolder.clsAlternativeAutoFTP != null)
            {
                objCfgFdFolder.clsAlternativeAutoFTP.uiEnable = BoolToUint(objFolderPropertyPage.AutoSendViaFTPAlternative.Enabled);
                ArrayList arrFTPProfileList = null;
                FTPDataConverter.ConvertFTPDataFromFileOperation(objFolderPropertyPage.AutoSendViaFTPAlternative.Profiles, out arrFTPProfileList, this.CacheOptionManager);
                objCfgFdFolder.clsAlternativeAutoFTP.arrFTPProfileList = arrFTPProfileList;
                objCfgFdFolder.clsAlternativeAutoFTP.uiFTPPrompt = BoolToUint(objFolderPropertyPage.AutoSendViaFTPAlternative.Prompt);
            }

            // Routing depends on the module: DM stores only the waiting-list queuing flag in the
            // auto-routing field, TM stores the routing flag and its destination, and any other
            // module type leaves both fields unchanged.
            if (this.moduleType == OptionManagement.ModuleType.typeDM)
            {
                objCfgFdFolder.uiAdaptationQueuingAutoRouting = BoolToUint(objFolderPropertyPage.AutoQueuingToWaitingList);
            }
            else if (this.moduleType == OptionManagement.ModuleType.typeTM)
            {
                objCfgFdFolder.uiAdaptationQueuingAutoRouting = BoolToUint(objFolderPropertyPage._objAdaptationAutoRouting.Enabled);
                objCfgFdFolder.uiAdaptationQueuingRoutingDestination = AdaptationAutoRouting.ToUint(objFolderPropertyPage._objAdaptationAutoRouting.Route);
            }

            objCfgFdFolder.uiBuckup = BoolToUint(objFolderPropertyPage.Backup);

            objCfgFdFolder.uiCleaning = BoolToUint(objFolderPropertyPage.Clean.Enabled);
            objCfgFdFolder.uiCleaningPeriod = objFolderPropertyPage.Clean.Condition.Period;
            // The unit is stored one higher than the page's enum value, so an enum value of 0 is
            // saved as 1 and 2 as 3. CompareFolderData adds the same 1 before comparing, and Purge
            // below follows the same rule.
            objCfgFdFolder.uiCleaningUnit = (uint)objFolderPropertyPage.Clean.Condition.Unit + 1;
            objCfgFdFolder.uiCleaningOption = (uint)objFolderPropertyPage.Clean.Options;

            objCfgFdFolder.uiPurge = BoolToUint(objFolderPropertyPage.Purge.Enabled);
            objCfgFdFolder.uiPurgePeriod = objFolderPropertyPage.Purge.Condition.Period;
            objCfgFdFolder.uiPurgeUnit = (uint)objFolderPropertyPage.Purge.Condition.Unit + 1;

            // Notification is copied for every module type here; CompareFolderData looks at it
            // only in the TM module.
            objCfgFdFolder.uiNotifiacation = BoolToUint(objFolderPropertyPage.Notification);

            return objCfgFdFolder;
        }

        /// <summary>
        /// Reports whether two FTP profile lists hold the same profiles in any order, matching
        /// entries by name and then requiring equal IDs. Null and empty lists count as the same, so
        /// null against an empty list is true while either against a non-empty list is false. For
        /// example option [A#1, B#2] against page [B#2, A#1] is true, and against page [A#1, B#3]
        /// is false.
        /// </summary>
        private bool IsSameFTPProfiles(ArrayList optionProfiles, List<FTPProfile> pageProfiles)
        {
            if (optionProfiles == null || optionProfiles.Count == 0)
            {
                if (pageProfiles == null || pageProfiles.Count == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (pageProfiles == null || pageProfiles.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Equal counts plus every option entry found on the page by name is taken as
                    // equality. A page entry can satisfy more than one option entry, so option
                    // [A#1, A#1] against page [A#1, B#2] is also true.
                    if (optionProfiles.Count != pageProfiles.Count)
                    {
                        return false;
                    }
                    foreach (object objOptionProfile in optionProfiles)
                    {
                        OptionManagement.CfgWfFTPInfo optionProfile = objOptionProfile as OptionManagement.CfgWfFTPInfo;
                        // An option entry that is not a CfgWfFTPInfo, or a null page entry met
                        // before the match, makes the lists unequal.
                        if (optionProfile == null)
                        {
                            return false;
                        }
                        bool isExist = false;
                        foreach (FTPProfile pageProfile in pageProfiles)
                        {
                            if (pageProfile == null)
                            {
                                return false;
                            }
                            // Names are compared exactly, so a profile whose name differs only in
                            // case is treated as missing.
                            if (optionProfile.strName == pageProfile.Name)
                            {
                                if (optionProfile.uiProfile != pageProfile.ID)
                                {
                                    return false;
                                }
                                else
                                {
                                    isExist = true;
                                    break;
                                }
                            }
                        }
                        if (!isExist)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares the stored FTP profiles with the page's by converting the page's profiles into
        /// the stored form and then checking position by position with IsSettingTheSame, so the
        /// same profiles in a different order count as different. Unlike IsSameFTPProfiles, all
        /// settings are compared, not just name and ID. The stored list must not be null here,
        /// since its Count is read directly.
        /// </summary>
        private bool IsEquals(OptionManagement.CfgFdFolderFtp cfgFTP, SubmitForFTP clsSubmitFoFTP)
        {
            ArrayList arrFTPProfileList = null;
            FTPDataConverter.ConvertFTPDataFromFileOperation(clsSubmitFoFTP.Profiles, out arrFTPProfileList, this.CacheOptionManager);
            if (cfgFTP.arrFTPProfileList.Count != arrFTPProfileList.Count)
            {
                return false;
            }
            OptionManagement.CfgWfFTPInfo ftpInfoSource = null;
            OptionManagement.CfgWfFTPInfo ftpInfoDestination = null;
            for (int i = 0; i < cfgFTP.arrFTPProfileList.Count; i++)
            {
                ftpInfoSource = cfgFTP.arrFTPProfileList[i] as OptionManagement.CfgWfFTPInfo;
                ftpInfoDestination = arrFTPProfileList[i] as OptionManagement.CfgWfFTPInfo;
                if (ftpInfoSource == null || ftpInfoDestination == null)
                {
                    return false;
                }
                if (!ftpInfoSource.IsSettingTheSame(ftpInfoDestination))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the To, CC and BCC lists in turn, each by converting the page's list into stored
        /// address entries, comparing counts and then comparing entry by entry in order with
        /// IsSettingTheSame. The first difference returns false; for example stored To [x, y]
        /// against page To [y, x] is false. Subject, body, profile and prompt are compared by the
        /// caller, not here.
        /// </summary>
        private bool IsEquals(OptionManagement.CfgFdFolderMail cfgMail, SubmitForEmail clsSubmitForEmail)
        {
            //ToList
            ArrayList arrToList = null;
            EMailAddressConverter.ConvertEMailAddressListFromFileOperation(clsSubmitForEmail.TOList, out arrToList);
            if (cfgMail.arrToList.Count != arrToList.Count)
            {
                return false;
            }
            OptionManagement.CfgWfMailAddressInfo mailInfoSource = null;
            OptionManagement.CfgWfMailAddressInfo mailInfoDestination = null;
            for (int i = 0; i < cfgMail.arrToList.Count; i++)
            {
                mailInfoSource = cfgMail.arrToList[i] as OptionManagement.CfgWfMailAddressInfo;
                mailInfoDestination = arrToList[i] as OptionManagement.CfgWfMailAddressInfo;
                if (mailInfoSource == null || mailInfoDestination == null)
                {
                    return false;
                }
                if (!mailInfoSource.IsSettingTheSame(mailInfoDestination))
                {
                    return false;
                }
            }

            //CcList
            ArrayList arrCcList = null;
            EMailAddressConverter.ConvertEMailAddressListFromFileOperation(clsSubmitForEmail.CCList, out arrCcList);
            if (cfgMail.arrCcList.Count != arrCcList.Count)
            {
                return false;
            }
            for (int i = 0; i < cfgMail.arrCcList.Count; i++)
            {
                mailInfoSource = cfgMail.arrCcList[i] as OptionManagement.CfgWfMailAddressInfo;
                mailInfoDestination = arrCcList[i] as OptionManagement.CfgWfMailAddressInfo;
                if (mailInfoSource == null || mailInfoDestination == null)
                {
                    return false;
                }
                if (!mailInfoSource.IsSettingTheSame(mailInfoDestination))
                {
                    return false;
                }
            }

            //BccList
            ArrayList arrBccList = null;
            EMailAddressConverter.ConvertEMailAddressListFromFileOperation(clsSubmitForEmail.BCCList, out arrBccList);
            if (cfgMail.arrBccList.Count != arrBccList.Count)
            {
                return false;
            }
            for (int i = 0; i < cfgMail.arrBccList.Count; i++)
            {
                mailInfoSource = cfgMail.arrBccList[i] as OptionManagement.CfgWfMailAddressInfo;
                mailInfoDestination = arrBccList[i] as OptionManagement.CfgWfMailAddressInfo;
                if (mailInfoSource == null || mailInfoDestination == null)
                {
                    return false;
                }
                if (!mailInfoSource.IsSettingTheSame(mailInfoDestination))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// OP取得済みのデータと、UI上の入力内容を比較し同一かを判別する。
        /// </summary>
        /// <param name="objSourceFolder">OPから取得したCfgFdFolder</param>
        /// <param name="objDestinationPropertyPage">UI上で入力された内容が格納されたObjectのインスタンス</param>
        /// <returns>同一内容ならtrue、異なっているならfalse</returns>
        private bool CompareFolderData(OptionManagement.CfgFdFolder objSourceFolder, DictationFolderPropertyPage objDestinationPropertyPage)
        {
            // Decides whether the page already matches the cached folder, so that SetFolderData
            // can skip the write. A page flagged with _blnNeedRefreshData always counts as
            // changed. Otherwise the settings are compared group by group using the same
            // conversions SetFolderData uses, and the first mismatch returns false. Any field
            // added to SetFolderData needs a matching check here, or a change to that field alone
            // will not be saved.
            if (objDestinationPropertyPage._blnNeedRefreshData)
            {
                return false;
            }

            //general
            if (objSourceFolder.uiEnabled != BoolToUint(objDestinationPropertyPage.Enabled)
                || objSourceFolder.strName != objDestinationPropertyPage.Name 
                || objSourceFolder.uiSyncFolderName != BoolToUint(objDestinationPropertyPage.SynchronizeFolderName)
                || objSourceFolder.strPath != PathToOption(objDestinationPropertyPage.Path)
                || objSourceFolder.uiEncryption != BoolToUint(objDestinationPropertyPage.Encryption)
                || objSourceFolder.strPassword != objDestinationPropertyPage.Pass
                || objSourceFolder.uiEncryptionFormat != (uint)objDestinationPropertyPage.EncryptionFormat
                || objSourceFolder.uiOwnership!= BoolToUint(objDestinationPropertyPage.Ownership)
                || objSourceFolder.strSupprotDocumentType != objDestinationPropertyPage.SupportDocumentType
                )
            {
                return false;
            }

            //delivery
            //FormatConversion
            if (objSourceFolder.uiAutoDownload != BoolToUint(objDestinationPropertyPage.AutoDownload)
                || objSourceFolder.uiFormatConversion != BoolToUint(objDestinationPropertyPage.FormatConversion.Enabled)
                || objSourceFolder.uiFormatConversionAudioFormat != (uint)objDestinationPropertyPage.FormatConversion.AudioFormatValue
                || objSourceFolder.uiFormatConversionOriginalDeletion != BoolToUint(objDestinationPropertyPage.FormatConversion.OriginalDeletion)
                )
            {
                return false;
            }

            // The background recognition block is read directly, so every folder compared here
            // must carry one; the mail and FTP blocks below are compared only when present.
            if (objSourceFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue != BoolToUint(objDestinationPropertyPage._objBackgroundSpeechRecognition.AutoEnqueue)
                || objSourceFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction != BackgroundSpeechRecognition.ToUint(objDestinationPropertyPage._objBackgroundSpeechRecognition.TargetFile)
                )
            {
                return false;
            }
            // Background recognition rule lists are compared with CfgWfRule.ListEquals rather than
            // field by field.
            if (!OptionManagement.CfgWfRule.ListEquals(objSourceFolder.clsBackgroundSR.cntBackgroundSRRuleList, objDestinationPropertyPage._objBackgroundSpeechRecognition.RuleList))
            {
                return false;
            }

            // Routing is compared per module type exactly as it is written; for any other module
            // type neither routing field takes part.
            if (this.moduleType == OptionManagement.ModuleType.typeDM)
            {
                if (objSourceFolder.uiAdaptationQueuingAutoRouting != BoolToUint(objDestinationPropertyPage.AutoQueuingToWaitingList))
                {
                    return false;
                }
            }
            else if (this.moduleType == OptionManagement.ModuleType.typeTM)
            {
                if (objSourceFolder.uiAdaptationQueuingAutoRouting != BoolToUint(objDestinationPropertyPage._objAdaptationAutoRouting.Enabled)
                    || objSourceFolder.uiAdaptationQueuingRoutingDestination != AdaptationAutoRouting.ToUint(objDestinationPropertyPage._objAdaptationAutoRouting.Route))
                {
                    return false;
                }
            }
            //AutoMail
            if (objSourceFolder.clsAutoMail != null)
            {
                // Mail and FTP blocks are compared only when the cached folder has them, matching
                // the copy, which also skips absent blocks. The profile is compared by ID after
                // looking up the page's profile name, and the address lists go through the
                // IsEquals overload for mail.
                if (objSourceFolder.clsAutoMail.uiEnable != BoolToUint(objDestinationPropertyPage.SubmitForEmail.Enabled)
                    || objSourceFolder.clsAutoMail.uiMailProfile != GetEmailProfileID(objDestinationPropertyPage.SubmitForEmail.Profile)
                    || !this.IsEquals(objSourceFolder.clsAutoMail, objDestinationPropertyPage.SubmitForEmail)
                    || objSourceFolder.clsAutoMail.strMailSubject != objDestinationPropertyPage.SubmitForEmail.Subject
                    || objSourceFolder.clsAutoMail.strMailBody != objDestinationPropertyPage.SubmitForEmail.Body
                    || objSourceFolder.clsAutoMail.uiMailPrompt != BoolToUint(objDestinationPropertyPage.SubmitForEmail.Prompt)
                    )
                {
                    return false;
                }
            }
            if (objSourceFolder.clsAlternativeAutoMail != null)
            {
                if (objSourceFolder.clsAlternativeAutoMail.uiEnable != BoolToUint(objDestinationPropertyPage.AutoSendViaEmailAlternative.Enabled)
                    || objSourceFolder.clsAlternativeAutoMail.uiMailProfile != this.GetEmailProfileID(objDestinationPropertyPage.AutoSendViaEmailAlternative.Profile)
                    || !this.IsEquals(objSourceFolder.clsAlternativeAutoMail, objDestinationPropertyPage.AutoSendViaEmailAlternative)
                    || objSourceFolder.clsAlternativeAutoMail.strMailSubject != objDestinationPropertyPage.AutoSendViaEmailAlternative.Subject
                    || objSourceFolder.clsAlternativeAutoMail.strMailBody != objDestinationPropertyPage.AutoSendViaEmailAlternative.Body
                    || objSourceFolder.clsAlternativeAutoMail.uiMailPrompt != BoolToUint(objDestinationPropertyPage.AutoSendViaEmailAlternative.Prompt)
                    )
                {
                    return false;
                }
            }

            //AutoFTP
            if (objSourceFolder.clsAutoFTP != null)
            {
                if (objSourceFolder.clsAutoFTP.uiEnable != BoolToUint(objDestinationPropertyPage.SubmitForFTP.Enabled)
                    || !this.IsEquals(objSourceFolder.clsAutoFTP, objDestinationPropertyPage.SubmitForFTP)
                    || objSourceFolder.clsAutoFTP.uiFTPPrompt != BoolToUint(objDestinationPropertyPage.SubmitForFTP.Prompt)
                    )
                {
                    return false;
                }
            }
            if (objSourceFolder.clsAlternativeAutoFTP != null)
            {
                if (objSourceFolder.clsAlternativeAutoFTP.uiEnable != BoolToUint(objDestinationPropertyPage.AutoSendViaFTPAlternative.Enabled)
                    || !this.IsEquals(objSourceFolder.clsAlternativeAutoFTP, objDestinationPropertyPage.AutoSendViaFTPAlternative)
                    || objSourceFolder.clsAlternativeAutoFTP.uiFTPPrompt != BoolToUint(objDestinationPropertyPage.AutoSendViaFTPAlternative.Prompt)
                    )
                {
                    return false;
                }
            }

            //Maintenance - BackUp
            if (objSourceFolder.uiBuckup != BoolToUint(objDestinationPropertyPage.Backup))
            {
                return false;
            }

            //Maintenance - Cleaning
            if (objSourceFolder.uiCleaning != BoolToUint(objDestinationPropertyPage.Clean.Enabled)
                || objSourceFolder.uiCleaningPeriod != objDestinationPropertyPage.Clean.Condition.Period
                || objSourceFolder.uiCleaningUnit != (uint)objDestinationPropertyPage.Clean.Condition.Unit + 1
                || objSourceFolder.uiCleaningOption != (uint)objDestinationPropertyPage.Clean.Options
                )
            {
                return false;
            }

            //Maintenance - Purge
            if (objSourceFolder.uiPurge != BoolToUint(objDestinationPropertyPage.Purge.Enabled)
                || objSourceFolder.uiPurgePeriod != objDestinationPropertyPage.Purge.Condition.Period
                || objSourceFolder.uiPurgeUnit != (uint)objDestinationPropertyPage.Purge.Condition.Unit + 1
                || (this.moduleType == OptionManagement.ModuleType.typeTM && objSourceFolder.uiNotifiacation != BoolToUint(objDestinationPropertyPage.Notification))
                )
            {
                return false;
            }
            // Reaching this point means every group matched, so SetFolderData leaves the cache
            // untouched for this folder.
            return true;
        }


        /// <summary>
        /// フォルダ内にドキュメント形式の拡張子を設定する。
        /// </summary>
        /// <param name="strSupportDocumentType">フォルダ内に設定したドキュメント形式</param>
        private void SetSupportDocumentExtension(string strSupportDocumentType)
        {
            //ドキュメント形式の拡張子を設定する。
            string[] splitTypes = strSupportDocumentType.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Rebuilds the received document extension list from a semicolon-separated type list.
            // Empty pieces are dropped, so "doc;;txt;" yields doc and txt, and an empty string
            // yields an empty list.
            OptionManagement.CfgWfReceive cfgReceive = null;
            this.CacheOptionManager.GetCfgWfReceive(out cfgReceive);
            // Without a receive config nothing is changed and the method simply returns.
            if (cfgReceive == null)
            {
                return;
            }
            ArrayList arrList = new ArrayList();
            foreach (string splitType in splitTypes)
            {
                // A type already in the list keeps its enabled value, matched by exact,
                // case-sensitive name; a type not yet listed starts with 1.
                uint uiEnable = 1;
                foreach (OptionManagement.CfgWfExtension objCfgWfExtension in cfgReceive.cntReceivedDocumentExtensionList)
                {
                    if (objCfgWfExtension.strName == splitType)
                    {
                        uiEnable = objCfgWfExtension.uiEnable;
                        break;
                    }
                }
                OptionManagement.CfgWfExtension newCfgWfExtension = new OptionManagement.CfgWfExtension();
                newCfgWfExtension.strName = splitType;
                newCfgWfExtension.uiEnable = uiEnable;
                arrList.Add(newCfgWfExtension);
            }
            // The old list is replaced, not merged, so extensions missing from the string are
            // dropped: existing doc(0) and rtf(1) with the string doc;txt become doc(0) and
            // txt(1). A type repeated in the string becomes repeated entries.
            cfgReceive.cntReceivedDocumentExtensionList = arrList;
            this.CacheOptionManager.SetCfgWfReceive(cfgReceive);
        }

        /// <summary>
        /// Removes a tree node's folder and, through recursion, all its child nodes from the option
        /// cache and from this page's tables, queuing a Remove operation for custom folders and
        /// subfolders. Each node's data is found through its folder hash key.
        /// </summary>
        private void DeleteSubFolderData(DSSTreeNode trnParent)
        {
            uint folderType;
            fileOperation.GetOptionFolderType(out folderType, trnParent.TreeFolder);
            //delete this folder data
            String hashKey = this.GetFolderHashkey(trnParent.TreeFolder);
            // The cached folder config is dropped from the cache, and its type from
            // _hstCfgFdFolderTypeList, which is keyed by the folder's type value rather than by
            // the hash key.
            OptionManagement.CfgFdFolder folder = _hstCfgFdFolderList[hashKey] as OptionManagement.CfgFdFolder;
            if (folder != null)
            {
                if (folder != null)
                {
                    this._hstCfgFdFolderTypeList.Remove(folder.uiType);
                }
                this.CacheOptionManager.RemoveCfgFdFolder(folder);
            }

            // A custom folder whose XML type lies from cCUSTOMFOLDER up to but not including
            // cSUBFOLDER may also have a cache entry stored under that type number. That entry is
            // removed only when its path, after converting a bracketed config form with A2D,
            // equals the node's IDString.
            if (trnParent.TreeFolder != null 
                && trnParent.TreeFolder.FolderType == FolderType.CustomFolder
                && (trnParent.TreeFolder.TypeInXML >= cCUSTOMFOLDER && trnParent.TreeFolder.TypeInXML < cSUBFOLDER))
            {
                //自定义收件箱文件夹
                OptionManagement.CfgFdFolder folderCustormInbox = null; 
                this.CacheOptionManager.GetCfgFdFolder(trnParent.TreeFolder.TypeInXML, out folderCustormInbox);
                if (folderCustormInbox != null)
                {
                    string strPath = folderCustormInbox.strPath;
                    //查看文件夹路径是否为config形式
                    if (!string.IsNullOrEmpty(strPath) && strPath[0] == '[')
                    {
                        //将cfg文件夹路径转换为pmpath文件夹路径
                        strPath = this.CacheOptionManager.A2D(folderCustormInbox.strPath);
                    }
                    // The comparison is exact and case-sensitive, so a path that differs only in
                    // case keeps its cache entry.
                    if (strPath == trnParent.TreeFolder.IDString)
                    {
                        //从操作列表中，删除一条记录
                        this.CacheOptionManager.RemoveCfgFdFolder(folderCustormInbox);
                    }
                }
            }

            // Only the folders this page makes (custom folders and subfolders) queue a Remove file
            // operation. This runs before this key's entries are removed from the tables below.
            if (trnParent.TreeFolder.FolderType == FolderType.CustomFolder
                || trnParent.TreeFolder.FolderType == FolderType.SubFolder)
            {
                //delete subfolder
                this.SetFileOperationCommand(hashKey, trnParent.TreeFolder, string.Empty, FolderDesignSettingUC.FileOperationCommand.Remove);
            }

            // The node's entries in the per-key tables are removed one table at a time, each only
            // when the key is present, so a folder missing from some tables is handled without
            // error.
            if (this._hstFolderProperties.ContainsKey(hashKey))
            {
                this._hstFolderProperties.Remove(hashKey);
            }

            if (this._hstCustomFolderTypes.ContainsKey(hashKey))
            {
                this._hstCustomFolderTypes.Remove(hashKey);
            }

            if (this._hstFolderList.ContainsKey(hashKey))
            {
                this._hstFolderList.Remove(hashKey);
            }

            if (this._hstCfgFdFolderList.ContainsKey(hashKey))
            {
                this._hstCfgFdFolderList.Remove(hashKey);
            }

            if (this._hstFolderPath.ContainsKey(hashKey))
            {
                this._hstFolderPath.Remove(hashKey);
            }

            // Children are handled after their parent, so a parent's Remove operation is queued
            // before those of its subfolders.
            foreach (DSSTreeNode node in trnParent.Nodes)
            {
                this.DeleteSubFolderData(node);
            }
        }

        /// <summary>
        /// Looks up an email profile's name by ID; any result other than Normal from the cache
        /// gives an empty string.
        /// </summary>
        private string GetEmailProfileName(uint uintProfileID)
        {
            OptionManagement.CfgMfEmailProfile objEmailProfile = null;
            if (this.CacheOptionManager.GetCfgMfEmailProfile(uintProfileID, out objEmailProfile) != OptionManagement.Return.Normal)
            {
                return string.Empty;
            }
            return objEmailProfile.strProfileName;
        }

        /// <summary>
        /// Searches the cached email profile list by exact name. 0 is returned both when the list
        /// cannot be read and when no name matches; with duplicate names the first one in the list
        /// wins.
        /// </summary>
        private uint GetEmailProfileID(string strProfileName)
        {
            ArrayList arrayList;
            if (this.CacheOptionManager.GetCfgMfEmailProfileList(out arrayList) != OptionManagement.Return.Normal)
            {
                return 0;
            }
            foreach (OptionManagement.CfgMfEmailProfile objEmailProfile in arrayList)
            {
                if (objEmailProfile.strProfileName == strProfileName)
                {
                    return objEmailProfile.uiProfileId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Looks up an FTP profile's name by ID; any result other than Normal from the cache gives
        /// an empty string.
        /// </summary>
        private string GetFTPProfileName(uint uintProfileID)
        {
            OptionManagement.CfgMfFTPProfile objFTPProfile = null;

            if (this.CacheOptionManager.GetCfgMfFTPProfile(uintProfileID, out objFTPProfile) != OptionManagement.Return.Normal)
            {
                return string.Empty;
            }
            return objFTPProfile.strProfileName;
        }

        /// <summary>
        /// Searches the cached FTP profile list by exact name, with the same results as
        /// GetEmailProfileID: 0 when the list cannot be read or no name matches, and the first
        /// match when names repeat.
        /// </summary>
        private uint GetFTPProfileID(string strProfileName)
        {
            ArrayList arrayList;
            if (this.CacheOptionManager.GetCfgMfFTPProfileList(out arrayList) != OptionManagement.Return.Normal)
            {
                return 0;
            }
            foreach (OptionManagement.CfgMfFTPProfile objFTPProfile in arrayList)
            {
                if (objFTPProfile.strProfileName == strProfileName)
                {
                    return objFTPProfile.uiProfileId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reacts to a setting change on the page. base.OnOptionEdited is called only when
        /// OnCheckApply returns false.
        /// </summary>
        protected void ApplySetting()
        {
            // While _blnDataLoading is set nothing happens, so changes made while data is loading
            // do not reach OnCheckApply or the base class.
            if (!_blnDataLoading)
            {
                //Check if the folder is valid
                if (!this.OnCheckApply())
                {
                    //Call base
                    base.OnOptionEdited();
                }
            }
        }

        /// <summary>
        /// Returns false when the path is the same as, inside, or contains any path already on a
        /// property page, and true otherwise. The test is case-sensitive and skips pages with no
        /// path.
        /// </summary>
        private bool CheckFolderPath(string strPath)
        {
            string strLowerPath = "";
            // A backslash is appended to both sides so only whole folder names match: C:\Dict\Sub
            // becomes C:\Dict\Sub\, which contains C:\Dict\ and gives false, while C:\Dict2\ and
            // C:\Dict\ contain neither and pass.
            strPath = strPath + @"\";
            foreach (DictationFolderPropertyPage folderPropertyPage in _hstFolderProperties.Values)
            {
                if (!string.IsNullOrEmpty(folderPropertyPage.Path))
                {
                    strLowerPath = folderPropertyPage.Path + @"\";
                    if (strPath.Contains(strLowerPath) || strLowerPath.Contains(strPath))
                    {
                        return false;
                    }
                }
            }
            return true;

        }
        /// <summary>
        /// 检查是否为网络路径
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public bool CheckNetworkFolderPath(string strPath)
        {
            // Reports whether a path is on a network location, either on a mapped network drive or
            // written in UNC form. Null or empty gives false, and a path that fails both checks
            // gives false.
            if (string.IsNullOrEmpty(strPath))
            {
                return false;
            }
            try
            {
                // First check: the drive type of the path's root. A root that DriveInfo cannot
                // describe, such as a UNC share root, throws, and the exception is ignored so the
                // UNC check below still runs.
                DirectoryInfo dirInfo = new DirectoryInfo(strPath);
                DriveInfo dInfo = new DriveInfo(dirInfo.Root.Name);
                if (dInfo.DriveType == DriveType.Network)
                {
                    return true;
                }

            }
            catch (Exception)
            { }
            try
            {
                // Second check: a path such as \\server\share\dict parses as a UNC Uri. Strings
                // that are not absolute, such as a relative path, throw here and end with false.
                Uri folderUri = new Uri(strPath);
                if (folderUri.IsUnc)
                {
                    return true;
                }

            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// check parent is sub folder or not
        /// </summary>
        /// <param name="key"></param>
        private string CheckParentDownloadTrayFolder(string key)
        {
            // Walks from the selected node up through its parents. It returns the Tag of the first
            // node that is not a subfolder (the folder the subfolders lie in), which may be the
            // selected node itself.
            DSSTreeNode checkNode = trvSubCategory.SelectedNode as DSSTreeNode;
            bool isSubFolder = false;
            while (true)
            {
                if (checkNode == null)
                {
                    break;
                }
                if (checkNode.TreeFolder.FolderType != FolderType.SubFolder)
                {
                    isSubFolder = true;
                    return (string)checkNode.Tag;
                }
                // Parent is taken with as, so reaching the root, or a parent that is not a
                // DSSTreeNode, ends the walk with an empty result.
                checkNode = checkNode.Parent as DSSTreeNode;

            }

            // When there is no selection, or every node up to the root is a subfolder, no key is
            // returned.
            return string.Empty;
        }

        #endregion
    }
}
