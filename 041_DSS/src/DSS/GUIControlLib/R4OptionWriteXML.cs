/*
 * Copies option values from a parsed request into the option sections held by a
 * CacheOptionManager: folder design, the workflow sections, author and worktype lists, keyboard
 * user settings, and mail, FTP, send/receive and address settings. Each internal Write method
 * checks its inputs, reads one section from the cache, passes it by ref to a private Set helper
 * that edits it in place, writes it back, and maps the outcome to a ResultR4OptionWriteXML value.
 * Most helpers skip a field group whose cached Group or User lock string is filled, unless the
 * install mode is NEW. A negative number (zero for a few counts) or an empty string in the request
 * leaves the cached field unchanged. The class holds no fields other than three constant caps, so
 * all state lives in the cache objects passed in.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using OptionManagement;

/// <summary>
/// Ver4 Option Write XMLL class
/// </summary>
namespace DSS.GUIControlLib
{
    /// <summary>
    /// Has no instance members; every method is static and works only on the request and cache
    /// objects handed to it.
    /// </summary>
    class R4OptionWriteXML
    {
        //ファイルの最大数
        private const int maxTemplateFileCount = 100;
        //Authorの最大数
        private const int maxAuthorIDCount = 10;
        //Worktypeの最大数
        private const int maxWorktypeIDCount = 10;
        
        /// <summary>
        /// The result value of Write XML.
        /// </summary>
        public enum ResultR4OptionWriteXML
        {
            /// <summary>
            /// Returned when no step reported a failure, which includes the case where a lock left
            /// the section unchanged.
            /// </summary>
            Success = 0,
            /// <summary>
            /// A Set helper returned false or a cache Create, Add or Set call did not return
            /// Return.OK; the other entries of the same call may still have been written.
            /// </summary>
            Fail,
            /// <summary>
            /// The request object, or the list it must carry, is null or empty; nothing is read
            /// from or written to the cache.
            /// </summary>
            NoWriteData,
            /// <summary>
            /// No cache manager was passed, or the section to be edited could not be read from it.
            /// </summary>
            NoXMLData,
            /// <summary>
            /// The module type is neither DictationModule nor TranscriptionModule; only the folder
            /// design and receive writers return this.
            /// </summary>
            NoSupport,
        }

        #region Chack Option Locked

        /// <summary>
        /// Check for lock if ForceSetting.
        /// </summary>
        /// <param name="groupString">group string</param>
        /// <param name="userString">user string</param>
        /// <returns></returns>
        private static bool IsLockedOption(string groupString, string userString)
        {
            // Either string alone is enough to lock: group "A" with an empty user returns true,
            // and only null or empty in both returns false.
            if (string.IsNullOrEmpty(groupString) && string.IsNullOrEmpty(userString))
            {
                //notLocked
                return false;
            }
            else
            {
                //Locked
                return true;
            }
        }

        #endregion

        #region FolderDesign

        /// <summary>
        /// Write Request FolderDesign Folder list
        /// </summary>
        /// <param name="folderData">folder list</param>
        /// <param name="cacheOption">cache option</param>
        /// <param name="moduleType">request module type</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteFolderDesignFolderList(FolderDesignFolderList folderData, CacheOptionManager cacheOption, ModuleType moduleType, R4OptionConverter.InstallMode installMode)
        {
            // An empty or absent folder list ends the call before the cache argument is checked,
            // so NoWriteData wins over NoXMLData when both apply.
            if (folderData == null ||
                folderData.folderList == null || folderData.folderList.Count == 0)
            {
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //サポート不可能なModuleが渡された場合、書込みは行わない。
            if ((moduleType != ModuleType.DictationModule) &&
                (moduleType != ModuleType.TranscriptionModule))
            {
                // The parent assigned to new folders further down has a value only for these two
                // modules, so any other module type is turned away here.
                return ResultR4OptionWriteXML.NoSupport;
            }

            //FD CfgFdFolderDesign
            CfgFdFolderDesign folderDesign;
            Return ret;
            // Only folderDesign is used from this call; when it comes back null, the add-folder
            // lock below is not consulted and new folders may be created.
            ret = cacheOption.GetCfgFdFolderDesign(out folderDesign);

            //成功判定。
            bool success = true;

            // Each folder is handled on its own; a failure sets success to false, but the loop
            // carries on, so later folders are still written.
            for (int i = 0; i < folderData.folderList.Count; i++)
            {
                // The list is non-generic, so each item is cast; an item of another type would
                // throw InvalidCastException here.
                FolderList folderList = (FolderList)folderData.folderList[i];
                //pre ディクテーション標準フォルダでない場合
                if (folderList.folderType != 0)
                {
                    //この値はフォルダ追加した時のみ設定
                    bool needUpdate = false;

                    //フォルダType取得
                    CfgFdFolder cacheFolder = null;
                    // Looks up the cached folder by its type number; either a non-OK code or a
                    // null folder is treated as not found.
                    ret = cacheOption.GetCfgFdFolder(folderList.folderType, ref cacheFolder);
                    if (ret != Return.OK || cacheFolder == null)
                    {
                        //キャッシュにフォルダ情報がない場合
                        //ディクテーション追加フォルダの時は追加使用
                        if (folderList.folderType > 999)
                        {
                            //追加不可の場合はスキップ
                            if ((installMode != R4OptionConverter.InstallMode.NEW) && (folderDesign != null) && 
                                (IsLockedOption(folderDesign.strAddGroup, folderDesign.strAddUser)))
                            {
                                // In update installs, a filled add lock on the folder design skips
                                // the new folder without marking failure; NEW installs ignore that
                                // lock.
                                continue;
                            }
                            // Creates a blank folder object; it only enters the cache after its
                            // values are filled, through AddCfgFdFolder further down.
                            ret = cacheOption.CreateCfgFdFolder(out cacheFolder);
                            if (ret != Return.OK || cacheFolder == null)
                            {
                                //フォルダ追加に失敗
                                success = false;
                                // A failed creation counts as an error for the whole call but does
                                // not stop the remaining folders.
                                continue;
                            }
                            // Routes this folder to AddCfgFdFolder rather than SetCfgFdFolder,
                            // since it does not exist in the cache yet.
                            needUpdate = true;

                            //追加フォルダTypeを設定
                            cacheFolder.uiType = folderList.folderType;
                            //追加フォルダの親フォルダをセットする。
                            if (moduleType == ModuleType.DictationModule)
                            {
                                // New folders under the dictation module get parent 1.
                                cacheFolder.uiParent = 1;
                            }
                            else if (moduleType == ModuleType.TranscriptionModule)
                            {
                                // Under the transcription module the parent is 101; the NoSupport
                                // check earlier means one of these two branches always runs.
                                cacheFolder.uiParent = 101;
                            }
                        }
                        else
                        {
                            //フォルダ情報が取れない場合は処理しない
                            success = false;
                            // Only types above 999 may be created. A type of 999 or less that is
                            // not cached just counts as a failure: type 5 absent gives Fail, while
                            // type 1000 absent is created.
                            continue;
                        }
                    }

                    //該当フォルダの値を変更
                    if (!SetFolderData(folderList, ref cacheFolder, installMode))
                    {
                        // A false result marks failure, but the folder is still passed to Add or
                        // Set below.
                        success = false;
                    }

                    //変更したキャッシュ情報を更新
                    if (needUpdate)
                    {
                        //追加の場合
                        ret = cacheOption.AddCfgFdFolder(cacheFolder);
                    }
                    else
                    {
                        //上書きの場合
                        ret = cacheOption.SetCfgFdFolder(cacheFolder);
                    }

                    // Only the result of the Add or Set call is checked here; the lookup result
                    // held earlier in ret has been overwritten by then.
                    if (ret != Return.OK)
                    {
                        //フォルダ設定に失敗
                        success = false;
                    }
                }
            }

            if (!success)
            {
                // One failed folder turns the whole call into Fail, even though the other folders
                // were written to the cache.
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set FolderData To cacheFolderData
        /// </summary>
        /// <param name="folderListData">setting data</param>
        /// <param name="cacheFolderData">cache data</param>
        /// <returns></returns>
        private static bool SetFolderData(FolderList folderListData, ref CfgFdFolder cacheFolderData, R4OptionConverter.InstallMode installMode)
        {
            // The same pattern repeats for every field group: NEW mode ignores locks; otherwise a
            // filled Group or User string on the cached folder keeps that field as it is.
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strAutoDownloadGroup, cacheFolderData.strAutoDownloadUser)))
            {
                // A negative value means the field was not given. Zero and up are cast to uint and
                // stored, so autoDownload 1 sets uiAutoDownload to 1, while -1 leaves the cached
                // value.
                if (folderListData.autoDownload >= 0)
                {
                    cacheFolderData.uiAutoDownload = (uint)folderListData.autoDownload;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strEncryptionGroup, cacheFolderData.strEncryptionUser)))
            {
                if (folderListData.attributesEncryption >= 0)
                {
                    cacheFolderData.uiEncryption = (uint)folderListData.attributesEncryption;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strEnabledGroup, cacheFolderData.strEnabledUser)))
            {
                if (folderListData.attributesEnabled >= 0)
                {
                    cacheFolderData.uiEnabled = (uint)folderListData.attributesEnabled;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strNameGroup, cacheFolderData.strNameUser)))
            {
                // Strings use null or empty as the not-given marker, so a request cannot blank out
                // a folder name that is already set.
                if (!string.IsNullOrEmpty((string)folderListData.attributesName))
                {
                    cacheFolderData.strName = folderListData.attributesName;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strPathGroup, cacheFolderData.strPathUser)))
            {
                if (!string.IsNullOrEmpty((string)folderListData.attributesPath))
                {
                    // The path follows the same rule as the name: only a non-empty request value
                    // replaces it.
                    cacheFolderData.strPath = folderListData.attributesPath;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strFormatConversionGroup, cacheFolderData.strFormatConversionUser)))
            {
                if (folderListData.formatConversionEnabled >= 0)
                {
                    cacheFolderData.uiFormatConversion = (uint)folderListData.formatConversionEnabled;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strOwnershipGroup, cacheFolderData.strOwnershipUser)))
            {
                if (folderListData.attributesOwnership >= 0)
                {
                    cacheFolderData.uiOwnership = (uint)folderListData.attributesOwnership;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strPasswordGroup, cacheFolderData.strPasswordUser)))
            {
                if (!string.IsNullOrEmpty((string)folderListData.attributesPassword))
                {
                    // Copied as plain text from the request when non-empty.
                    cacheFolderData.strPassword = folderListData.attributesPassword;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheFolderData.strSupprotDocumentTypeGroup, cacheFolderData.strSupprotDocumentTypeUser)))
            {
                if (!string.IsNullOrEmpty((string)folderListData.supportDocumentType))
                {
                    cacheFolderData.strSupprotDocumentType = folderListData.supportDocumentType;
                }
            }

            // Every path returns true, so Fail from WriteFolderDesignFolderList comes from the
            // lookup, create, Add and Set steps.
            return true;
        }

        #endregion

        #region Workflow General

        /// <summary>
        /// Write Request Workflow General Informaiton.
        /// </summary>
        /// <param name="workflowGeneralData">workflow general</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowGeneralInfo(WorkflowGeneralInfo workflowGeneralData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data here; an object whose fields are all negative
            // still goes through the full read and write cycle and returns Success.
            if (workflowGeneralData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfGeneral
            CfgWfGeneral wfGeneral;
            Return ret;
            ret = cacheOption.GetCfgWfGeneral(out wfGeneral);
            // The general section is read once, edited in place by the helper and written back
            // whole.
            if (ret != Return.OK || wfGeneral == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //General
            success = SetWorkflowGeneralData(workflowGeneralData, ref wfGeneral, installMode);

            // Written back even when the helper returned false, so partial edits are kept in the
            // cache.
            ret = cacheOption.SetCfgWfGeneral(wfGeneral);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                // Fail covers both a helper failure and a failed write-back; the caller cannot
                // tell which happened.
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set WorkflowGeneral Data
        /// </summary>
        /// <param name="workflowGeneralData">workflow general</param>
        /// <param name="cacheWfGeneral">cache workflow general</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowGeneralData(WorkflowGeneralInfo workflowGeneralData, ref CfgWfGeneral cacheWfGeneral, R4OptionConverter.InstallMode installMode)
        {
            //安全にDelate
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfGeneral.strDeleteOptionGroup, cacheWfGeneral.strDeleteOptionUser)))
            {
                // A delete option of zero or above is stored; negative keeps the cached setting.
                if (workflowGeneralData.deleteOptionValue >= 0)
                {
                    cacheWfGeneral.uiDeleteOption = (uint)workflowGeneralData.deleteOptionValue;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfGeneral.strRefreshIntervalGroup, cacheWfGeneral.strRefreshIntervalUser)))
            {
                // The refresh flag and its minute count share one lock pair. The flag accepts zero
                // and up, but the interval must be above zero, so an interval of 0 leaves the
                // cached minutes unchanged while 15 stores 15.
                if (workflowGeneralData.refreshIntervalEnable >= 0)
                {
                    cacheWfGeneral.uiRefreshInterval = (uint)workflowGeneralData.refreshIntervalEnable;
                }
                if (workflowGeneralData.refreshIntervalInterval > 0)
                {
                    cacheWfGeneral.uiRefreshIntervalMinute = (uint)workflowGeneralData.refreshIntervalInterval;
                }
            }
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfGeneral.strSynchronizeTimeGroup, cacheWfGeneral.strSynchronizeTimeUser)))
            {
                if (workflowGeneralData.synchronizeTimeEnable >= 0)
                {
                    cacheWfGeneral.uiSynchronizeTime = (uint)workflowGeneralData.synchronizeTimeEnable;
                }
            }
            
            // No path returns false.
            return true;
        }

        #endregion

        #region Workflow Download

        /// <summary>
        /// Write Request Workflow Download Informaiton.
        /// </summary>
        /// <param name="workflowDownloadData">workflow download list</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowDownloadInfo(WorkflowDownloadInfo workflowDownloadData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data; the download section is still read and written
            // back when every field is negative.
            if (workflowDownloadData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfDownload
            CfgWfDownload wfDownload;
            Return ret;
            ret = cacheOption.GetCfgWfDownload(out wfDownload);
            // An unreadable download section stops the call before any field is changed.
            if (ret != Return.OK || wfDownload == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //Download
            success = SetWorkflowDownloadData(workflowDownloadData, ref wfDownload, installMode);

            // The section is saved even if the rename helper reported an unknown format type, so
            // the other download settings still take effect.
            ret = cacheOption.SetCfgWfDownload(wfDownload);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set WorkflowDownload Data
        /// </summary>
        /// <param name="workflowDownloadData">workflow download</param>
        /// <param name="cacheWfDownload">cache workflow download</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowDownloadData(WorkflowDownloadInfo workflowDownloadData, ref CfgWfDownload cacheWfDownload, R4OptionConverter.InstallMode installMode)
        {
            //simple download
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfDownload.strAdvancedDownloadGroup, cacheWfDownload.strAdvancedDownloadUser)))
            {
                // The advanced download flag, folder and value share one lock pair and are applied
                // together or not at all.
                if (workflowDownloadData.advancedDownloadAllDictation >= 0)
                {
                    cacheWfDownload.uiAdvancedDownload = (uint)workflowDownloadData.advancedDownloadAllDictation;
                }
                if (!string.IsNullOrEmpty((string)workflowDownloadData.advancedDownloadFolder))
                {
                    // The folder is kept as text but must parse as an unsigned number: uint.Parse
                    // throws FormatException for other text and OverflowException above
                    // 4294967295. A value of "0" is ignored, so "3" is stored while "0" keeps the
                    // cached folder.
                    if (uint.Parse(workflowDownloadData.advancedDownloadFolder) > 0)
                    {
                        cacheWfDownload.strAdvancedDownloadFolder = workflowDownloadData.advancedDownloadFolder;
                    }
                }
                if (workflowDownloadData.advancedDownloadValue >= 0)
                {
                    // Copied on its own rule: zero and up are stored whatever the folder branch
                    // decided.
                    cacheWfDownload.uiAdvancedDownloadValue = (uint)workflowDownloadData.advancedDownloadValue;
                }
            }

            //not disp dialog
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfDownload.strAutoDownloadOptionGroup, cacheWfDownload.strAutoDownloadOptionUser)))
            {
                if (workflowDownloadData.autoDownloadOptionDoNotDisplayTheMainWindow >= 0)
                {
                    // Stored when zero or above, under its own lock pair.
                    cacheWfDownload.uiAutoDownloadOptionDoNotDisplayTheMainWindow = (uint)workflowDownloadData.autoDownloadOptionDoNotDisplayTheMainWindow;
                }
            }

            //NoPromptFlag
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfDownload.strDisplayJobDataGroup, cacheWfDownload.strDisplayJobDataUser)))
            {
                if (workflowDownloadData.jobDataSettingPromptForDataEveryTimeAFileIsDownload >= 0)
                {
                    // The request and cache fields carry slightly different names but hold the
                    // same flag, copied unchanged.
                    cacheWfDownload.uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded = (uint)workflowDownloadData.jobDataSettingPromptForDataEveryTimeAFileIsDownload;
                }
            }

            //DeleteOption
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfDownload.strDeleteGroup, cacheWfDownload.strDeleteUser)))
            {
                // The three delete flags share one lock pair; each is copied on its own when zero
                // or above.
                if (workflowDownloadData.deleteOriginal >= 0)
                {
                    cacheWfDownload.uiDeleteDeleteOriginal = (uint)workflowDownloadData.deleteOriginal;
                }
                if (workflowDownloadData.displayConfirmationDialog >= 0)
                {
                    cacheWfDownload.uiDeleteDisplayConfirmationDialog = (uint)workflowDownloadData.displayConfirmationDialog;
                }
                if (workflowDownloadData.deleteLockedDSSFile >= 0)
                {
                    cacheWfDownload.uiDeleteDeleteLockedDSSFile = (uint)workflowDownloadData.deleteLockedDSSFile;
                }
            }
            // Rename settings are handled in a separate helper because they can fail on an unknown
            // format type; that result becomes this helper's result.
            bool success = SetWorkflowDownloadRenameData(workflowDownloadData, ref cacheWfDownload, installMode);

            return success;
        }

        /// <summary>
        /// Set Rename Data in Workflow Download
        /// </summary>
        /// <param name="workflowDownloadData">download list</param>
        /// <param name="cacheWfDownload">cache download data</param>
        /// <returns>success flag</returns>
        private static bool SetWorkflowDownloadRenameData(WorkflowDownloadInfo workflowDownloadData, ref CfgWfDownload cacheWfDownload, R4OptionConverter.InstallMode installMode)
        {
            // Stays true unless a requested format type has no entry in the cached format list.
            bool success = true;

            //Renameが有効でこのルールがRenameFormatListのアイテムのFormatTypeに存在するかチェックする。
            //存在する場合は設定する。
            //存在しない場合はFailを返す。

            //Rename設定
            if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                (IsLockedOption(cacheWfDownload.strRenameGroup, cacheWfDownload.strRenameUser)))
            {
                // A locked rename group skips every rename field, including the format list, and
                // still reports success.
                return success;
            }

            //Rename
            if (workflowDownloadData.renameEnable >= 0)
            {
                // The rename on/off flag is stored when zero or above.
                cacheWfDownload.uiRename = (uint)workflowDownloadData.renameEnable;
            }

            //RenameSeparator
            if (workflowDownloadData.separator >= 0)
            {
                // The separator choice is stored as a number when zero or above.
                cacheWfDownload.uiRenameFormatSeparator = (uint)workflowDownloadData.separator;
            }

            //RenameList
            if (workflowDownloadData.renameFormatList != null)
            {
                // Works on the cached list directly; formats are matched, never added, so the
                // cached list keeps its length.
                System.Collections.ArrayList cacheRenameFormatList = cacheWfDownload.arrRenameFormat;

                // For each requested format, a linear search finds the first cached entry with the
                // same uiType; formatType 2 updates the cached item whose uiType is 2.
                for (int i = 0; i < workflowDownloadData.renameFormatList.Count; i++)
                {
                    RenameFormatInfo renameFormat = 
                        (RenameFormatInfo)workflowDownloadData.renameFormatList[i];
                    // Null items in the request list are skipped without marking failure.
                    if (renameFormat != null)
                    {
                        CfgWfRenameFormat cacheRenameFormat = null;
                        int cacheIndex = -1;

                        for (int j = 0; j < cacheRenameFormatList.Count; j++)
                        {
                            if (((CfgWfRenameFormat)cacheRenameFormatList[j]).uiType
                                == renameFormat.formatType)
                            {
                                cacheRenameFormat = (CfgWfRenameFormat)cacheRenameFormatList[j];
                                cacheIndex = j;
                                break;
                            }
                        }

                        // A format type with no cached entry marks failure, but the remaining
                        // formats are still applied.
                        if (cacheIndex < 0 || cacheRenameFormat == null)
                        {
                            success = false;
                        }
                        else
                        {
                            //RenameEnabled
                            if (renameFormat.formatEnable >= 0)
                            {
                                // The enable flag of the matched format is set when zero or above.
                                cacheRenameFormat.uiEnable = (uint)renameFormat.formatEnable;
                            }

                            //order
                            if (renameFormat.order >= 0)
                            {
                                // The order value is copied as given; nothing here checks that two
                                // formats end up with different orders.
                                cacheRenameFormat.uiOrder = (uint)renameFormat.order;
                            }

                            // Storing the edited item back in its slot keeps the change in the
                            // list whether CfgWfRenameFormat is a class or a struct.
                            cacheRenameFormatList[cacheIndex] = cacheRenameFormat;
                        }
                    }
                }

                //Set Cache
                cacheWfDownload.arrRenameFormat = cacheRenameFormatList;
            }

            return success;
        }

        #endregion

        #region Workflow Receive

        /// <summary>
        /// Write Request Workflow Receive Informaiton.
        /// </summary>
        /// <param name="workflowReceiveData">workflow receive list</param>
        /// <param name="cacheOption">cache option</param>
        /// <param name="module">module type</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowReceiveInfo(WorkflowReceiveInfo workflowReceiveData, CacheOptionManager cacheOption, ModuleType module, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data here; the receive section is still read and
            // written back when nothing applies.
            if (workflowReceiveData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //サポート不可能なModuleが渡された場合、書込みは行わない。
            if ((module != ModuleType.DictationModule) &&
                (module != ModuleType.TranscriptionModule))
            {
                // The receive section is only written for the dictation and transcription modules,
                // which pick different helpers below.
                return ResultR4OptionWriteXML.NoSupport;
            }

            //CfgWfReceive
            CfgWfReceive wfReceive;
            Return ret;
            ret = cacheOption.GetCfgWfReceive(out wfReceive);
            // An unreadable receive section stops the call before any field is changed.
            if (ret != Return.OK || wfReceive == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //模擬的なReceiveの取り扱い
            if (module == ModuleType.DictationModule)
            {
                //DM
                success = SetWorkflowReceiveDataDM(workflowReceiveData, ref wfReceive, installMode);
            }
            else
            {
                //TM
                success = SetWorkflowReceiveDataTM(workflowReceiveData, ref wfReceive, installMode);
            }

            // Both module paths edit the same CfgWfReceive object, which is written back here even
            // if the helper returned false.
            ret = cacheOption.SetCfgWfReceive(wfReceive);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set WorkflowReceive Data in DM
        /// </summary>
        /// <param name="workflowReceiveData">workflow receive</param>
        /// <param name="cacheWfReceive">cache workflow receive</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowReceiveDataDM(WorkflowReceiveInfo workflowReceiveData, ref CfgWfReceive cacheWfReceive, R4OptionConverter.InstallMode installMode)
        {
            //color 色のハイライトはTMにはない。
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfReceive.strOverdueTranscriptionGroup, cacheWfReceive.strOverdueTranscriptionUser)))
            {
                // Only the dictation path sets the overdue colour settings. The flag accepts zero
                // and up, but hours must be above zero, so changeColorHours 0 keeps the cached
                // hours.
                if (workflowReceiveData.changeColor >= 0)
                {
                    cacheWfReceive.uiOverdueTranscription = (uint)workflowReceiveData.changeColor;
                }
                if (workflowReceiveData.changeColorHours > 0)
                {
                    cacheWfReceive.uiOverdueTranscriptionHours = (uint)workflowReceiveData.changeColorHours;
                }
            }

            //キャッシュの設定の仕方が全然違っている。
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfReceive.strReceivedDocumentGroup, cacheWfReceive.strReceivedDocumentUser)))
            {
                // Dictation requests fill the received-document email and FTP flags from their
                // document fields; the TM helper fills the same cache fields from its dictation
                // fields.
                if (workflowReceiveData.documentEmail >= 0)
                {
                    cacheWfReceive.uiReceivedDocumentEmail = (uint)workflowReceiveData.documentEmail;
                }
                if (workflowReceiveData.documentFTP >= 0)
                {
                    cacheWfReceive.uiReceivedDocumentFTP = (uint)workflowReceiveData.documentFTP;
                }
                //DocumentExtentionList
                if (workflowReceiveData.documentExtList != null)
                {
                    // Edits the cached extension list in place and assigns it back to the section
                    // after the loop.
                    ArrayList cacheReceiveDocExtList = cacheWfReceive.cntReceivedDocumentExtensionList;
                    for (int i = 0; i < workflowReceiveData.documentExtList.Count; i++)
                    {
                        ExtentionList extData = (ExtentionList)workflowReceiveData.documentExtList[i];
                        if (extData != null)
                        {
                            if (!string.IsNullOrEmpty((string)extData.extention))
                            {
                                //登録済かチェックして、登録処理
                                bool isNewAdd = true;
                                // Matching is case-insensitive because both sides are upper-cased,
                                // so a request "wav" finds a cached "Wav".
                                for (int j = 0; j < cacheReceiveDocExtList.Count; j++)
                                {
                                    CfgWfExtension cacheItem =
                                        (CfgWfExtension)cacheReceiveDocExtList[j];
                                    string tempUpperExt = (extData.extention).ToUpper();
                                    string tempUpperCacheName = (cacheItem.strName).ToUpper();
                                    if (tempUpperExt.CompareTo(tempUpperCacheName) == 0)
                                    {
                                        isNewAdd = false;
                                        // On the dictation path a listed extension is always
                                        // enabled; there is no request value that turns one off
                                        // here.
                                        cacheItem.uiEnable = 1;
                                        cacheReceiveDocExtList[j] = cacheItem;
                                        break;
                                    }
                                }
                                if (isNewAdd)
                                {
                                    CfgWfExtension newItem = new CfgWfExtension();
                                    // New extensions are stored upper-cased and enabled, so "doc"
                                    // is appended as "DOC" with uiEnable 1. Since the new item
                                    // joins the list being searched, a second "doc" later in the
                                    // request matches it instead of adding another.
                                    newItem.strName = (extData.extention).ToUpper();
                                    newItem.uiEnable = 1;
                                    cacheReceiveDocExtList.Add(newItem);
                                }
                            }
                        }
                    }
                    cacheWfReceive.cntReceivedDocumentExtensionList = cacheReceiveDocExtList;
                }
            }

            // No path returns false, so only the write-back can make the call fail.
            return true;
        }

        /// <summary>
        /// Set WorkflowReceive Data in TM
        /// </summary>
        /// <param name="workflowReceiveData">workflow receive</param>
        /// <param name="cacheWfReceive">cache workflow receive</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowReceiveDataTM(WorkflowReceiveInfo workflowReceiveData, ref CfgWfReceive cacheWfReceive, R4OptionConverter.InstallMode installMode)
        {
            //キャッシュの設定の仕方が全然違っている。
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfReceive.strReceivedDocumentGroup, cacheWfReceive.strReceivedDocumentUser)))
            {
                // The TM path reads the dictation email and FTP flags but stores them in the same
                // received-document fields the dictation path uses.
                if (workflowReceiveData.dictationEmail >= 0)
                {
                    cacheWfReceive.uiReceivedDocumentEmail = (uint)workflowReceiveData.dictationEmail;
                }
                if (workflowReceiveData.dictationFTP >= 0)
                {
                    cacheWfReceive.uiReceivedDocumentFTP = (uint)workflowReceiveData.dictationFTP;
                }
                //DocumentExtentionList
                if (workflowReceiveData.dictationExtList != null)
                {
                    // Edits the cached extension list in place, with the same upper-case matching
                    // as the dictation path.
                    ArrayList cacheReceiveDocExtList = cacheWfReceive.cntReceivedDocumentExtensionList;
                    for (int i = 0; i < workflowReceiveData.dictationExtList.Count; i++)
                    {
                        ExtentionList extData = (ExtentionList)workflowReceiveData.dictationExtList[i];
                        if (extData != null)
                        {
                            if (!string.IsNullOrEmpty((string)extData.extention))
                            {
                                //登録済かチェックして、登録処理
                                bool isNewAdd = true;
                                for (int j = 0; j < cacheReceiveDocExtList.Count; j++)
                                {
                                    CfgWfExtension cacheItem =
                                        (CfgWfExtension)cacheReceiveDocExtList[j];
                                    string tempUpperExt = (extData.extention).ToUpper();
                                    string tempUpperCacheName = (cacheItem.strName).ToUpper();
                                    if (tempUpperExt.CompareTo(tempUpperCacheName) == 0)
                                    {
                                        isNewAdd = false;
                                        // Unlike the dictation path, the request's enable value is
                                        // copied, so 0 turns an extension off; a negative value
                                        // leaves the cached flag.
                                        if (extData.enable >= 0)
                                        {
                                            cacheItem.uiEnable = (uint)extData.enable;
                                        }
                                        cacheReceiveDocExtList[j] = cacheItem;
                                        break;
                                    }
                                }
                                if (isNewAdd)
                                {
                                    CfgWfExtension newItem = new CfgWfExtension();
                                    newItem.strName = (extData.extention).ToUpper();
                                    // A new item gets no enable value when the request's is
                                    // negative, so it keeps whatever value a new CfgWfExtension
                                    // starts with.
                                    if (extData.enable >= 0)
                                    {
                                        newItem.uiEnable = (uint)extData.enable;
                                    }
                                    cacheReceiveDocExtList.Add(newItem);
                                }
                            }
                        }
                    }
                    // Assigns the edited list back so SetCfgWfReceive saves it.
                    cacheWfReceive.cntReceivedDocumentExtensionList = cacheReceiveDocExtList;
                }
            }

            // No path returns false.
            return true;
        }

        #endregion

        #region Notification

        /// <summary>
        /// Write Request Notification Informaiton.
        /// </summary>
        /// <param name="workflowNotifyData">workflow notification</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowNotificationInfo(WorkflowNotificationInfo workflowNotifyData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data for the notification section.
            if (workflowNotifyData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfNotification
            CfgWfNotification wfNotification;
            Return ret;
            ret = cacheOption.GetCfgWfNotification(out wfNotification);
            // An unreadable notification section stops the call before any field is changed.
            if (ret != Return.OK || wfNotification == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //Notification
            success = SetWorkflowNotificationData(workflowNotifyData, ref wfNotification, installMode);

            // The section is written back whether or not any field changed.
            ret = cacheOption.SetCfgWfNotification(wfNotification);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set WorkflowNotification Data
        /// </summary>
        /// <param name="workflowNotifyData">workflow notify</param>
        /// <param name="cacheWfNotify">cache workflow notify</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowNotificationData(WorkflowNotificationInfo workflowNotifyData, ref CfgWfNotification cacheWfNotify, R4OptionConverter.InstallMode installMode)
        {
            // One lock pair covers the whole notification section; when it applies nothing is
            // changed and true is returned, so the caller saves the unchanged object and reports
            // Success.
            if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                (IsLockedOption(cacheWfNotify.strNotificationGroup, cacheWfNotify.strNotificationUser)))
            {
                return true;
            }

            //nestDictation
            if (workflowNotifyData.notifyNewDictation >= 0)
            {
                // Each notification flag is stored when zero or above.
                cacheWfNotify.uiNotificationNotifyNewDictation = (uint)workflowNotifyData.notifyNewDictation;
            }
            //dialogNotify
            if (workflowNotifyData.notifyDialogNotification >= 0)
            {
                cacheWfNotify.uiNotificationDialogNotification = (uint)workflowNotifyData.notifyDialogNotification;
            }
            //soundNotify
            if (workflowNotifyData.soundNotification >= 0)
            {
                cacheWfNotify.uiNotificationSoundNotification = (uint)workflowNotifyData.soundNotification;
            }
            //soundFilePath
            if (!string.IsNullOrEmpty((string)workflowNotifyData.soundFile))
            {
                // The sound file path is only replaced by a non-empty string.
                cacheWfNotify.strNotificationSoundFile = workflowNotifyData.soundFile;
            }

            return true;
        }

        #endregion

        #region WorkflowTranscription

        /// <summary>
        /// Write Request WorkflowTranscription Informaiton.
        /// </summary>
        /// <param name="workflowTranscriptionData">workflow Transcription</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowTranscriptionInfo(WorkflowTranscriptionInfo workflowTranscriptionData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data for the transcription section.
            if (workflowTranscriptionData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfTransctiption
            CfgWfTransctiption wfTranscription;
            Return ret;
            ret = cacheOption.GetCfgWfTransctiption(out wfTranscription);
            // An unreadable transcription section stops the call before any field is changed.
            if (ret != Return.OK || wfTranscription == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //OpenWordProcessor
            success = SetWorkflowTranscriptionData(workflowTranscriptionData, ref wfTranscription, installMode);

            // The section is written back whether or not any field changed.
            ret = cacheOption.SetCfgWfTransctiption(wfTranscription);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set OpenWordProcessor Data
        /// </summary>
        /// <param name="workflowTranscriptionData">workflow Transcription</param>
        /// <param name="cacheWfTranscription">cache workflow Transcription</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowTranscriptionData(WorkflowTranscriptionInfo workflowTranscriptionData, ref CfgWfTransctiption cacheWfTranscription, R4OptionConverter.InstallMode installMode)
        {
            if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                (IsLockedOption(cacheWfTranscription.strOpenWordProcessorGroup, cacheWfTranscription.strOpenWordProcessorUser)))
            {
                // One lock pair covers the word processor settings and the template list together;
                // when it applies, none of them change and the result is still Success.
                return true;
            }

            //startWordProccessor
            if (workflowTranscriptionData.openWordProcessorStart >= 0)
            {
                // The start flag and the value below are copied on their own when zero or above.
                cacheWfTranscription.uiOpenWordProcessor = (uint)workflowTranscriptionData.openWordProcessorStart;
            }
            //no
            if (workflowTranscriptionData.openWordProcessorValue >= 0)
            {
                cacheWfTranscription.uiOpenWordProcessorValue = (uint)workflowTranscriptionData.openWordProcessorValue;
            }
            //process
            if (!string.IsNullOrEmpty((string)workflowTranscriptionData.openWordProcessorWordProcessor))
            {
                // The word processor text is only replaced by a non-empty string.
                cacheWfTranscription.strOpenWordProcessorWordProcessor = workflowTranscriptionData.openWordProcessorWordProcessor;
            }

            //TemplateList
            ArrayList tempTemplateList = cacheWfTranscription.cntOpenWordProcessorTemplateList;

            //Listがない場合は作成する。
            if (tempTemplateList == null)
            {
                // A cached list that is null is replaced by a new one, so templates can be added
                // on a first write.
                tempTemplateList = new ArrayList();
            }

            if (workflowTranscriptionData.templateList != null)
            {
                // Templates are appended, never matched against existing ones, and the cap counts
                // cached entries: with 98 cached and 5 requested, only the first 2 are added
                // before the loop stops at 100.
                for (int i = 0; i < workflowTranscriptionData.templateList.Count && tempTemplateList.Count < maxTemplateFileCount; i++)
                {
                    TemplateInfo templateData = (TemplateInfo)workflowTranscriptionData.templateList[i];
                    // Null entries are skipped and do not count toward the cap.
                    if (templateData != null)
                    {
                        CfgWfTemplate newTemplate = new CfgWfTemplate();
                        // Author, worktype and name are copied as given, including null or empty
                        // values, unlike the scalar fields above.
                        newTemplate.strAuthor = templateData.author;
                        newTemplate.strWorkType = templateData.workType;
                        newTemplate.strName = templateData.name;
                        tempTemplateList.Add(newTemplate);
                    }
                }
            }

            //set
            cacheWfTranscription.cntOpenWordProcessorTemplateList = tempTemplateList;

            // The list is assigned back even when no template was added.
            return true;
        }

        #endregion

        #region Authorlist

        /// <summary>
        /// Write Request WorkflowAuthorlist
        /// </summary>
        /// <param name="workflowAuthorData">author list</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowAuthorInfo(WorkflowAuthorInfo workflowAuthorData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // An empty author ID list means no data, checked before the cache argument.
            if (workflowAuthorData == null ||
                workflowAuthorData.authorID == null || workflowAuthorData.authorID.Count == 0)
            {
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfAuthor
            CfgWfAuthor workAuthor;
            Return ret;
            ret = cacheOption.GetCfgWfAuthor(out workAuthor);
            // An unreadable author section stops the call before any ID is added.
            if (ret != Return.OK || workAuthor == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //Author
            success = SetWorkflowAuthorData(workflowAuthorData, ref workAuthor, installMode);

            // Saved whether or not any ID was changed.
            ret = cacheOption.SetCfgWfAuthor(workAuthor);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// SetWorkflowAuthorData
        /// </summary>
        /// <param name="workflowAuthorData">request author</param>
        /// <param name="cacheAuthor">result data</param>
        /// <returns>flag</returns>
        private static bool SetWorkflowAuthorData(WorkflowAuthorInfo workflowAuthorData, ref CfgWfAuthor cacheAuthor, R4OptionConverter.InstallMode installMode)
        {
            if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                (IsLockedOption(cacheAuthor.strAuthorListAddGroup, cacheAuthor.strAuthorListAddUser)))
            {
                // The author-list add lock blocks the whole list; true leads the caller to save
                // the unchanged section and report Success.
                return true;
            }

            //authorIDList
            ArrayList cacheAuthorIDList = cacheAuthor.arrAuthorIDList;
            for (int i = 0; i < workflowAuthorData.authorID.Count; i++)
            {
                // Null or empty IDs are skipped without affecting the result.
                if (!string.IsNullOrEmpty((string)workflowAuthorData.authorID[i]))
                {
                    // The cap is checked before matching, so once ten IDs are cached, later IDs
                    // are skipped even when they already exist, and those keep their current
                    // transfer flag.
                    if (cacheAuthorIDList.Count < maxAuthorIDCount)
                    {
                        bool isNewAdd = true;
                        for (int j = 0; j < cacheAuthorIDList.Count; j++)
                        {
                            CfgWfAuthorID cacheAuthorData =
                                (CfgWfAuthorID)cacheAuthorIDList[j];
                            // Comparison is case-sensitive, so "ab" and "AB" count as different
                            // IDs.
                            if (((string)workflowAuthorData.authorID[i]).CompareTo(cacheAuthorData.strId) == 0)
                            {
                                isNewAdd = false;
                                // An existing ID is only flagged for transfer; its priority stays
                                // as cached.
                                cacheAuthorData.uiTransferToDevice = 1;
                                cacheAuthorIDList[j] = cacheAuthorData;
                                break;
                            }
                        }
                        if (isNewAdd)
                        {
                            CfgWfAuthorID newAuthorData = new CfgWfAuthorID();
                            newAuthorData.strId = (string)workflowAuthorData.authorID[i];
                            // New IDs get priority 7 and transfer flag 1; with 9 cached, the first
                            // new ID brings the list to 10 and any new ones after it are dropped.
                            newAuthorData.uiPriority = 7;
                            newAuthorData.uiTransferToDevice = 1;
                            cacheAuthorIDList.Add(newAuthorData);
                        }
                    }
                }
            }
            // Assigns the edited list back so SetCfgWfAuthor saves it.
            cacheAuthor.arrAuthorIDList = cacheAuthorIDList;

            return true;
        }

        #endregion

        #region WorktypeList

        /// <summary>
        /// Write Request WorktypeList
        /// </summary>
        /// <param name="workflowWorktypeData">request worktype</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowWorkTypeInfo(WorkflowWorkTypeInfo workflowWorktypeData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // An empty worktype ID list means no data, checked before the cache argument.
            if (workflowWorktypeData == null ||
                workflowWorktypeData.workTypeID == null || workflowWorktypeData.workTypeID.Count == 0)
            {
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfWorktype
            CfgWfWorktype workWorktype;
            Return ret;
            ret = cacheOption.GetCfgWfWorktype(out workWorktype);
            // An unreadable worktype section stops the call before any ID is added.
            if (ret != Return.OK || workWorktype == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //Worktype
            success = SetWrokflowWorktypeData(workflowWorktypeData, ref workWorktype, installMode);

            // Saved whether or not any ID was changed.
            ret = cacheOption.SetCfgWfWorktype(workWorktype);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// SetWrokflowWorktypeData
        /// </summary>
        /// <param name="workflowWorktypeData">request worktype</param>
        /// <param name="cacheWorktype">result data</param>
        /// <returns>flag</returns>
        private static bool SetWrokflowWorktypeData(WorkflowWorkTypeInfo workflowWorktypeData, ref CfgWfWorktype cacheWorktype, R4OptionConverter.InstallMode installMode)
        {
            if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                (IsLockedOption(cacheWorktype.strWorktypeListAddGroup, cacheWorktype.strWorktypeListAddUser)))
            {
                // The worktype-list add lock blocks the whole list; the caller still saves and
                // reports Success.
                return true;
            }

            //worktypeIDList
            ArrayList cacheWorktypeIDList = cacheWorktype.arrWorktypeIDList;
            for (int i = 0; i < workflowWorktypeData.workTypeID.Count; i++)
            {
                if (!string.IsNullOrEmpty((string)workflowWorktypeData.workTypeID[i]))
                {
                    // As with authors, the ten-entry cap is checked before matching, so a full
                    // list also stops existing IDs from being flagged again.
                    if (cacheWorktypeIDList.Count < maxWorktypeIDCount)
                    {
                        bool isNewAdd = true;
                        for (int j = 0; j < cacheWorktypeIDList.Count; j++)
                        {
                            CfgWfWorktypeID cacheWorktypeData =
                                (CfgWfWorktypeID)cacheWorktypeIDList[j];
                            // Case-sensitive comparison against each cached ID; the first equal
                            // one is updated and the search stops.
                            if (((string)workflowWorktypeData.workTypeID[i]).CompareTo(cacheWorktypeData.strId) == 0)
                            {
                                isNewAdd = false;
                                // An existing worktype keeps its description, barcode and option
                                // items; only the transfer flag is set to 1.
                                cacheWorktypeData.uiTransferToDevice = 1;
                                cacheWorktypeIDList[j] = cacheWorktypeData;
                                break;
                            }
                        }
                        if (isNewAdd)
                        {
                            CfgWfWorktypeID newWorktypeData = new CfgWfWorktypeID();
                            newWorktypeData.strId = (string)workflowWorktypeData.workTypeID[i];
                            // New worktypes start with an empty option item list, an empty
                            // description, barcode 1 and transfer flag 1.
                            newWorktypeData.arrOptionItemList = new System.Collections.ArrayList();
                            newWorktypeData.strDescription = string.Empty;
                            newWorktypeData.uiBarcode = 1;
                            newWorktypeData.uiTransferToDevice = 1;
                            cacheWorktypeIDList.Add(newWorktypeData);
                        }
                    }
                }
            }
            // Assigns the edited list back so SetCfgWfWorktype saves it.
            cacheWorktype.arrWorktypeIDList = cacheWorktypeIDList;

            return true;
        }

        #endregion

        #region WorkflowDirectRecording

        /// <summary>
        /// Write Request WorkflowDirectRecording Informaiton.
        /// </summary>
        /// <param name="workflowDirectRecordingData">workflow DirectRecording</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteWorkflowDirectRecordingInfo(WorkflowDirectRecordingInfo workflowDirectRecordingData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data for direct recording.
            if (workflowDirectRecordingData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgWfDirectRecording
            CfgWfDirectRecording wfDirectRecording;
            Return ret;
            ret = cacheOption.GetCfgWfDirectRecording(out wfDirectRecording);
            // An unreadable direct recording section stops the call before any field is changed.
            if (ret != Return.OK || wfDirectRecording == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;
            
            //DirectRecordingList
            success = SetWorkflowDirectRecordingData(workflowDirectRecordingData, ref wfDirectRecording, installMode);

            // Written back whether or not any field changed.
            ret = cacheOption.SetCfgWfDirectRecording(wfDirectRecording);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set WorkflowDirectRecording Data
        /// </summary>
        /// <param name="workflowDirectRecordingData">workflow DirectRecording</param>
        /// <param name="cacheWfDirectRecording">cache workflow DirectRecording</param>
        /// <returns>successFlag</returns>
        private static bool SetWorkflowDirectRecordingData(WorkflowDirectRecordingInfo workflowDirectRecordingData, ref CfgWfDirectRecording cacheWfDirectRecording, R4OptionConverter.InstallMode installMode)
        {
            //startOptionWithoutMainWindow
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfDirectRecording.strStartOptionGroup, cacheWfDirectRecording.strStartOptionUser)))
            {
                // The start option has its own lock pair and is copied when zero or above.
                if (workflowDirectRecordingData.startOptionWithoutMainWindow >= 0)
                {
                    cacheWfDirectRecording.uiStartOption = (uint)workflowDirectRecordingData.startOptionWithoutMainWindow;
                }
            }
            //buttonFunctionChangeREVtoREW
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheWfDirectRecording.strButtonFunctionGroup, cacheWfDirectRecording.strButtonFunctionUser)))
            {
                // The button function setting has a separate lock pair from the start option.
                if (workflowDirectRecordingData.buttonFunctionChangeREVtoREW >= 0)
                {
                    cacheWfDirectRecording.uiButtonFunction = (uint)workflowDirectRecordingData.buttonFunctionChangeREVtoREW;
                }
            }
            // No path returns false.
            return true;
        }

        #endregion

        #region UserSetting

        /// <summary>
        /// Write Request User Setting Informaiton.
        /// </summary>
        /// <param name="userSettingData">user setting</param>
        /// <param name="cacheOption">cache option</param>
        /// <param name="managerOption">manager option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteUserSetting(UserSetting userSettingData, CacheOptionManager cacheOption, OptionManager managerOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data for user settings.
            if (userSettingData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //UsrOtherSettings
            UsrOtherSettings otherSetting;
            Return ret;
            // The other-settings object comes from the OptionManager, not the cache; it must be
            // readable before anything is changed.
            ret = managerOption.GetUsrOtherSettings(out otherSetting);
            if (ret != Return.OK || otherSetting == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgUsKeyboard
            CfgUsKeyboard cacheKeyboard;
            ret = cacheOption.GetCfgUsKeyboard(out cacheKeyboard);
            // The keyboard section must also carry a category table, since the helper walks it.
            if (ret != Return.OK || cacheKeyboard == null ||
                cacheKeyboard.cntCategory == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //ページに関係なく共通設定のみをセットする。
            success = SetUserSetting(userSettingData, ref otherSetting, ref cacheKeyboard, installMode);

            // The two objects are saved separately; a failure in one does not stop the other from
            // being written.
            ret = cacheOption.SetCfgUsKeyboard(cacheKeyboard);
            if (ret != Return.OK)
            {
                success = false;
            }

            ret = managerOption.SetUsrOtherSettings(otherSetting);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set User Setting Data
        /// </summary>
        /// <param name="userSettingData">request userSetting</param>
        /// <param name="otherSetting">other setting</param>
        /// <param name="cacheKeyboard">keyboard</param>
        /// <returns>successFlag</returns>
        private static bool SetUserSetting(UserSetting userSettingData, ref UsrOtherSettings otherSetting, ref CfgUsKeyboard cacheKeyboard, R4OptionConverter.InstallMode installMode)
        {
            // Becomes false only when the keyboard has no categories.
            bool success = true;

            // The hot key flag is copied before the lock check, so it is set even when the
            // keyboard section is locked.
            otherSetting.uiHotKey = (uint)userSettingData.ENABLE_FUNCTION_KEYS;

            if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                (IsLockedOption(cacheKeyboard.strKeyboardGroup, cacheKeyboard.strKeyboardUser)))
            {
                // Returning here skips the categories, but the caller still saves both objects,
                // keeping the hot key change.
                return true;
            }

            //けっこう特殊な処理。開始。
            //ケータゴリ
            List<string> getKeyList = new List<string>();
            // Writing into cntCategory while enumerating it would throw, so keys and values are
            // first copied into a key list and a new Hashtable, which replaces cntCategory at the
            // end.
            Hashtable tempHash = new System.Collections.Hashtable();
            foreach (DictionaryEntry hashEntry in cacheKeyboard.cntCategory)
            {
                string key = hashEntry.Key.ToString();
                getKeyList.Add(key);
                tempHash[key] = hashEntry.Value;
            }

            // An empty category table marks failure, but the empty copy still replaces
            // cntCategory.
            if (getKeyList.Count == 0)
            {
                success = false;
            }

            for (int i = 0; i < getKeyList.Count; i++)
            {
                // Each category maps to an ArrayList of keyboard commands; the cast relies on that
                // value type.
                ArrayList cmdList = (ArrayList)tempHash[getKeyList[i]];
                for (int j = 0; j < cmdList.Count; j++)
                {
                    CfgUsKeyboardCommand keyboardCmd = (CfgUsKeyboardCommand)cmdList[j];
                    // uiName is cast to the KeyboardCommand enum to pick which request field
                    // applies; a value matching no case leaves the command's uiStorake as it is.
                    OptionManagement.KeyboardCommand key = (OptionManagement.KeyboardCommand)keyboardCmd.uiName;
                    switch (key)
                    {
                        case KeyboardCommand.ForwardSkip: /// Forward Skip command
                            if (userSettingData.FUNCTION_KEY_FF >= 0)
                            {
                                // Each mapped command takes its stroke from the request when zero
                                // or above; FUNCTION_KEY_FF 5 sets uiStorake to 5 on every
                                // ForwardSkip entry in every category.
                                keyboardCmd.uiStorake = (uint)userSettingData.FUNCTION_KEY_FF;
                            }
                            break;
                        case KeyboardCommand.RewindSkip: /// Rewind Skip command
                            if (userSettingData.FUNCTION_KEY_REW >= 0)
                            {
                                keyboardCmd.uiStorake = (uint)userSettingData.FUNCTION_KEY_REW;
                            }
                            break;
                        case KeyboardCommand.PlayStop: /// Play command
                            if (userSettingData.FUNCTION_KEY_PLAY_STOP >= 0)
                            {
                                keyboardCmd.uiStorake = (uint)userSettingData.FUNCTION_KEY_PLAY_STOP;
                            }
                            break;
                        case KeyboardCommand.Speed: /// Speed command
                            if (userSettingData.FUNCTION_KEY_SPEED >= 0)
                            {
                                keyboardCmd.uiStorake = (uint)userSettingData.FUNCTION_KEY_SPEED;
                            }
                            break;
                        case KeyboardCommand.Volume: /// Volume command
                            if (userSettingData.FUNCTION_KEY_VOLUME >= 0)
                            {
                                keyboardCmd.uiStorake = (uint)userSettingData.FUNCTION_KEY_VOLUME;
                            }
                            break;
                        case KeyboardCommand.Disable: /// Disable command
                            if (userSettingData.FUNCTION_KEY_DISABLE >= 0)
                            {
                                keyboardCmd.uiStorake = (uint)userSettingData.FUNCTION_KEY_DISABLE;
                            }
                            break;
                        // NotAssigned and ChangingEXTAB are named but left unchanged.
                        case KeyboardCommand.NotAssigned:
                            break;
                        case KeyboardCommand.ChangingEXTAB:
                            break;
                    }
                    // Stores the command back into its slot so the change holds whether the
                    // command is a class or a struct.
                    cmdList[j] = keyboardCmd;
                }
                // The edited list replaces the entry under the same key in the copied table.
                tempHash[getKeyList[i]] = cmdList;
            }

            cacheKeyboard.cntCategory = tempHash;

            // True unless the category table was empty.
            return success;
        }

        #endregion

        #region MailAccess

        /// <summary>
        /// Write Request MailFTPEMail Informaiton.
        /// </summary>
        /// <param name="mailFTPEmailData">mailFTP email</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteMailFtpEmail(MailFtpEmail mailFTPEmailData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // An empty profile list means no data, checked before the cache argument.
            if (mailFTPEmailData == null ||
                mailFTPEmailData.profileList == null || mailFTPEmailData.profileList.Count == 0)
            {
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定
            bool success = true;

            //追加できない場合,現在登録されている数値を返し、戻す
            CfgMfEmail mailAttention;
            // When the email section cannot be read, the add lock is not checked and the profiles
            // are still added.
            Return ret = cacheOption.GetCfgMfEmail(out mailAttention);
            if (ret == Return.OK && mailAttention != null)
            {
                if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                    (IsLockedOption(mailAttention.strAddGroup, mailAttention.strAddUser)))
                {
                    // A filled add lock in update mode skips every profile yet still reports
                    // Success.
                    return ResultR4OptionWriteXML.Success;
                }
            }

            // Every profile is added as a new entry; existing profiles are never updated from the
            // request.
            for (int i = 0; i < mailFTPEmailData.profileList.Count; i++)
            {
                MailProfile profileData = (MailProfile)mailFTPEmailData.profileList[i];
                if (profileData != null)
                {
                    string tempName = profileData.profileName;
                    // Finds a free name by appending _1, _2 and so on until the name lookup
                    // returns 0; with "Main" and "Main_1" taken, the name becomes "Main_2".
                    int tempCount = 1;
                    //名前が重複しないようにする。
                    while (cacheOption.GetCfgMfEmailProfileNameToId(tempName) != 0)
                    {
                        // The suffix is always built from the original name, so names never stack
                        // as "Main_1_2".
                        tempName = profileData.profileName + "_" + tempCount.ToString();
                        tempCount++;
                    }
                    // The chosen name is written into the request object itself, so the caller's
                    // profile carries the renamed value afterwards.
                    profileData.profileName = tempName;

                    CfgMfEmailProfile cacheProfile;
                    // Creates a fresh profile; it must come with a detail object because
                    // SetMailFtpEmailData edits clsDetail.
                    ret = cacheOption.CreateCfgMfEmailProfile(out cacheProfile);

                    // A failed creation marks failure and moves on to the next profile.
                    if (ret != Return.OK || cacheProfile == null ||
                        cacheProfile.clsDetail == null)
                    {
                        //プロファイル追加に失敗。
                        success = false;
                    }
                    else
                    {
                        if (!SetMailFtpEmailData(profileData, ref cacheProfile))
                        {
                            success = false;
                        }

                        //キャッシュ変更を反映
                        ret = cacheOption.AddCfgMfEmailProfile(cacheProfile);

                        // The profile is added even if filling it reported failure; both results
                        // feed success.
                        if (ret != Return.OK)
                        {
                            //プロファイル設定に失敗
                            success = false;
                        }
                    }
                }
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set MailFTPEMail Data To cacheProfile.
        /// </summary>
        /// <param name="profileData">profile request</param>
        /// <param name="cacheProfile">setting profile</param>
        /// <returns>success flag</returns>
        private static bool SetMailFtpEmailData(MailProfile profileData, ref CfgMfEmailProfile cacheProfile)
        {
            //defaultMail
            if (profileData.defaultMail >= 0)
            {
                // No lock checks apply to single profile fields; negative numbers and empty
                // strings still mean not given.
                cacheProfile.uiProfileDefault = (uint)profileData.defaultMail;
            }

            //id
            if (profileData.id >= 0)
            {
                // Replaces the new profile's uiProfileId with the request's id when that is zero
                // or above.
                cacheProfile.uiProfileId = (uint)profileData.id;
            }

            //protocol
            if (profileData.protocol >= 0)
            {
                cacheProfile.uiProtocol = (uint)profileData.protocol;
            }

            //strProfileName
            if (!string.IsNullOrEmpty((string)profileData.profileName))
            {
                // This is the de-duplicated name chosen by the caller, not necessarily the one
                // first requested.
                cacheProfile.strProfileName = profileData.profileName;
            }

            //strUserName
            if (!string.IsNullOrEmpty((string)profileData.userName))
            {
                cacheProfile.strUserName = profileData.userName;
            }

            //strAddress
            if (!string.IsNullOrEmpty((string)profileData.address))
            {
                cacheProfile.strAddress = profileData.address;
            }

            //strIncomming
            if (!string.IsNullOrEmpty((string)profileData.POP3))
            {
                // The POP3 server goes to the incoming field and the SMTP server below to the
                // outgoing field.
                cacheProfile.strServerInformationIncomming = profileData.POP3;
            }

            //strOutgoing
            if (!string.IsNullOrEmpty((string)profileData.SMTP))
            {
                cacheProfile.strServerInformationOutgoing = profileData.SMTP;
            }

            //strAccountName
            if (!string.IsNullOrEmpty((string)profileData.accountName))
            {
                cacheProfile.strAccountName = profileData.accountName;
            }

            //strPassword
            if (!string.IsNullOrEmpty((string)profileData.password))
            {
                cacheProfile.strPassword = profileData.password;
            }

            // The detail object is copied out, edited by ref and assigned back, so the change
            // reaches the profile whether clsDetail is a class or a struct.
            CfgMfEmailProfileDetail detailData = cacheProfile.clsDetail;
            bool success = SetMailFtpEmailDitailData(profileData, ref detailData);
            cacheProfile.clsDetail = detailData;

            return success;
        }

        /// <summary>
        /// Set MailFTPEMal to cacheProfileDetail
        /// </summary>
        /// <param name="profileData">profile request</param>
        /// <param name="cacheProfileDetail">seting data</param>
        /// <returns>success flag</returns>
        private static bool SetMailFtpEmailDitailData(MailProfile profileData, ref CfgMfEmailProfileDetail cacheProfileDetail)
        {
            //useDialup
            if (profileData.dialupConnection >= 0)
            {
                // The dial-up flag and name below are copied on their own, so a name can be stored
                // while the flag stays unchanged.
                cacheProfileDetail.uiConnectionUseDialup = (uint)profileData.dialupConnection;
            }

            //dialupName
            if (!string.IsNullOrEmpty((string)profileData.dialupConnectionName))
            {
                cacheProfileDetail.strConnectionDialup = profileData.dialupConnectionName;
            }

            //SMTPAuth
            if (profileData.SMTPAuth >= 0)
            {
                // SMTPAuth is the on/off flag; SMTPAuthType below is stored in
                // uiOutgoingServerValue.
                cacheProfileDetail.uiOutgoingServerAuthentication = (uint)profileData.SMTPAuth;
            }

            //SMTPAuthType
            if (profileData.SMTPAuthType >= 0)
            {
                cacheProfileDetail.uiOutgoingServerValue = (uint)profileData.SMTPAuthType;
            }

            //AuthUserID
            if (!string.IsNullOrEmpty((string)profileData.SMTPAuthAccountName))
            {
                // The SMTP authentication account name is stored in strOutgoingServerName.
                cacheProfileDetail.strOutgoingServerName = profileData.SMTPAuthAccountName;
            }

            //AuthPassword
            if (!string.IsNullOrEmpty((string)profileData.SMTPAuthPassword))
            {
                cacheProfileDetail.strOutgoingServerPass = profileData.SMTPAuthPassword;
            }

            //DeliveryServerSave
            if (profileData.delivery >= 0)
            {
                cacheProfileDetail.uiDeliveryServerSave = (uint)profileData.delivery;
            }

            //SMTPPortNumber
            if (profileData.SMTPPortNumber >= 0)
            {
                // Port numbers are stored as given when zero or above; nothing here checks their
                // range.
                cacheProfileDetail.uiPortSettingSMTPPort = (uint)profileData.SMTPPortNumber;
            }

            //POPPortNumber
            if (profileData.POPPortNumber >= 0)
            {
                cacheProfileDetail.uiPortSettingPOPPort = (uint)profileData.POPPortNumber;
            }

            //ssl PortSetting
            //TM Eではssl設定をしない。常に非対応にする。
            cacheProfileDetail.uiPortSettingPOPSSL = 0;
            // Both SSL flags are set to 0 for every profile, whatever the request holds.
            cacheProfileDetail.uiPortSettingSMTPSSL = 0;

            // No path returns false.
            return true;
        }

        /// <summary>
        /// Write Request MailFTP FTP Informaiton.
        /// </summary>
        /// <param name="mailFTPFTPData">mail FTP FTP</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteMailFtpFTP(MailFtpFTP mailFTPFTPData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // An empty FTP profile list means no data, checked before the cache argument.
            if (mailFTPFTPData == null ||
                mailFTPFTPData.profileList == null || mailFTPFTPData.profileList.Count == 0)
            {
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定
            bool success = true;

            //追加できない場合,現在登録されている数値を返し、戻す
            CfgMfFTP ftpAttention;
            // When the FTP section cannot be read, the add lock is not checked and the profiles
            // are still added.
            Return ret = cacheOption.GetCfgMfFTP(out ftpAttention);
            if (ret == Return.OK && ftpAttention != null)
            {
                if ((installMode != R4OptionConverter.InstallMode.NEW) && 
                    (IsLockedOption(ftpAttention.strAddGroup, ftpAttention.strAddUser)))
                {
                    // A filled add lock in update mode skips every FTP profile yet still reports
                    // Success.
                    return ResultR4OptionWriteXML.Success;
                }
            }

            for (int i = 0; i < mailFTPFTPData.profileList.Count; i++)
            {
                FtpProfile profileData = (FtpProfile)mailFTPFTPData.profileList[i];
                if (profileData != null)
                {
                    string tempName = profileData.profileName;
                    // Uses the same suffix search as the email profiles, against FTP profile
                    // names: "Upload" taken gives "Upload_1".
                    int tempCount = 1;
                    //名前が重複しないようにする。
                    while (cacheOption.GetCfgMfFTPProfileNameToId(tempName) != 0)
                    {
                        tempName = profileData.profileName + "_" + tempCount.ToString();
                        tempCount++;
                    }
                    // The chosen name is written into the request object itself.
                    profileData.profileName = tempName;

                    CfgMfFTPProfile cacheProfile;
                    ret = cacheOption.CreateCfgMfFTPProfile(out cacheProfile);

                    // Unlike email profiles, no detail object is needed for an FTP profile.
                    if (ret != Return.OK || cacheProfile == null)
                    {
                        //プロファイル追加に失敗。
                        success = false;
                    }
                    else
                    {
                        if (!SetMailFtpFTPData(profileData, ref cacheProfile))
                        {
                            success = false;
                        }

                        //キャッシュ変更を反映
                        ret = cacheOption.AddCfgMfFTPProfile(cacheProfile);

                        // The profile is added even if filling it reported failure; both results
                        // feed success.
                        if (ret != Return.OK)
                        {
                            //プロファイル設定に失敗
                            success = false;
                        }
                    }
                }
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Set MailFtpFTP To cacheProfile.
        /// </summary>
        /// <param name="profileData">profile request</param>
        /// <param name="cacheProfile">result</param>
        /// <returns>flag</returns>
        private static bool SetMailFtpFTPData(FtpProfile profileData, ref CfgMfFTPProfile cacheProfile)
        {
            //useReceive
            if (profileData.useReceive >= 0)
            {
                // Each numeric field is stored when zero or above; negative keeps the value the
                // new profile started with.
                cacheProfile.uiProfileUseReceive = (uint)profileData.useReceive;
            }

            //id
            if (profileData.id >= 0)
            {
                cacheProfile.uiProfileId = (uint)profileData.id;
            }

            //strProfileName
            if (!string.IsNullOrEmpty((string)profileData.profileName))
            {
                cacheProfile.strProfileName = profileData.profileName;
            }

            //strUserID
            if (!string.IsNullOrEmpty(profileData.ftpUserID))
            {
                // The FTP user ID is stored as the login ID when non-empty.
                cacheProfile.strLoginID = profileData.ftpUserID;
            }

            //strPassword
            if (!string.IsNullOrEmpty(profileData.ftpPassword))
            {
                cacheProfile.strPassword = profileData.ftpPassword;
            }

            //strAddress
            if (!string.IsNullOrEmpty(profileData.ftpAddress))
            {
                cacheProfile.strServerInformationAddress = profileData.ftpAddress;
            }

            //Port
            if (profileData.ftpPortNumber >= 0)
            {
                // The port is copied when zero or above; right after it, uiServerInformationSSL is
                // always set to 0.
                cacheProfile.uiServerInformationPort = (uint)profileData.ftpPortNumber;
            }

            //SSL
            //DigitalStreamではFTPでSSL利用なし
            cacheProfile.uiServerInformationSSL = 0;

            //strAudioFolderPath
            if (!string.IsNullOrEmpty(profileData.audioFolder))
            {
                // The audio folder goes to strDirectryForDictation, the document folder below to
                // strDirectryForDocument.
                cacheProfile.strDirectryForDictation = profileData.audioFolder;
            }

            //strDocFolderPath
            if (!string.IsNullOrEmpty(profileData.documentFolder))
            {
                cacheProfile.strDirectryForDocument = profileData.documentFolder;
            }

            //DeleteAfterDownLoadAudio
            if (profileData.deleteAudioFile >= 0)
            {
                // Copied when zero or above.
                cacheProfile.uiDetailDeleteFile = (uint)profileData.deleteAudioFile;
            }

            // No path returns false.
            return true;
        }

        /// <summary>
        /// Write Request MailFtpSendReceive Informaiton.
        /// </summary>
        /// <param name="mailFTPSendReceiveData">mailFTP email</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteMailFtpSendReceive(MailFtpSendReceive mailFTPSendReceiveData, CacheOptionManager cacheOption, R4OptionConverter.InstallMode installMode)
        {
            // Only a null object counts as no data for the send and receive intervals.
            if (mailFTPSendReceiveData == null)
            {
                //書き込みするデータがない場合
                return ResultR4OptionWriteXML.NoWriteData;
            }

            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgMfSendReceice
            CfgMfSendReceive sendReceive;
            Return ret;
            ret = cacheOption.GetCfgMfSendReceive(out sendReceive);
            // An unreadable send/receive section stops the call before any field is changed.
            if (ret != Return.OK || sendReceive == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定
            bool success = true;

            //送受信間隔設定に関するロック
            success = SetMailFtpSendReceiveData(mailFTPSendReceiveData, ref sendReceive, installMode);

            // Written back whether or not any field changed.
            ret = cacheOption.SetCfgMfSendReceive(sendReceive);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// ダウンロードインターバルに関する設定を行う。
        /// </summary>
        /// <param name="mailFTPSendReceiveData">mailFTP email</param>
        /// <param name="cacheSendReceive">cache</param>
        /// <returns>success flag</returns>
        private static bool SetMailFtpSendReceiveData(MailFtpSendReceive mailFTPSendReceiveData, ref CfgMfSendReceive cacheSendReceive, R4OptionConverter.InstallMode installMode)
        {
            //送信間隔
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheSendReceive.strSendIntervalGroup, cacheSendReceive.strSendIntervalUser)))
            {
                // The send flag, function and interval share one lock pair; unlike the workflow
                // refresh interval, a send interval of 0 is stored.
                if (mailFTPSendReceiveData.automaticallySend >= 0)
                {
                    cacheSendReceive.uiSendIntervalAutomaticallySend = (uint)mailFTPSendReceiveData.automaticallySend;
                }
                if (mailFTPSendReceiveData.sendFunction >= 0)
                {
                    cacheSendReceive.uiSendIntervalSendFunction = (uint)mailFTPSendReceiveData.sendFunction;
                }
                if (mailFTPSendReceiveData.sendInterval >= 0)
                {
                    cacheSendReceive.uiSendIntervalInterval = (uint)mailFTPSendReceiveData.sendInterval;
                }
            }
            //受信間隔
            if ((installMode == R4OptionConverter.InstallMode.NEW) || 
                (!IsLockedOption(cacheSendReceive.strReceiveIntervalGroup, cacheSendReceive.strReceiveIntervalUser)))
            {
                // The receive flag and interval have their own lock pair, so receive settings can
                // change while send settings stay locked.
                if (mailFTPSendReceiveData.automaticallyReceive >= 0)
                {
                    cacheSendReceive.uiReceiveIntervalAutomaticallyReceive = (uint)mailFTPSendReceiveData.automaticallyReceive;
                }
                if (mailFTPSendReceiveData.receiveInterval >= 0)
                {
                    cacheSendReceive.uiReceiveIntervalInterval = (uint)mailFTPSendReceiveData.receiveInterval;
                }
            }

            // No path returns false.
            return true;
        }

        /// <summary>
        /// Write Request Mail Address Informaiton.
        /// </summary>
        /// <param name="mailFTPSMTPAddressData">mail address</param>
        /// <param name="cacheOption">cache option</param>
        /// <returns>The result value of option write xml</returns>
        internal static ResultR4OptionWriteXML WriteMailFtpPopSmtpAddress(MailFtpPopSmtpAddress mailFTPSMTPAddressData, CacheOptionManager cacheOption)
        {
            // Takes no install mode, and the address list is not lock-checked; an empty address
            // list means no data.
            if (mailFTPSMTPAddressData == null ||
                mailFTPSMTPAddressData.mailAddressList == null || mailFTPSMTPAddressData.mailAddressList.Count == 0)
            {
                return ResultR4OptionWriteXML.NoWriteData;
            }
            if (cacheOption == null)
            {
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //CfgMfPopSmtpAddress
            CfgMfPopSmtpAddress popSmtpAddress;
            Return ret;
            ret = cacheOption.GetCfgMfPopSmtpAddress(out popSmtpAddress);
            // An unreadable address section stops the call before anything is added.
            if (ret != Return.OK || popSmtpAddress == null)
            {
                //有効な情報が取得できないので処理しない
                return ResultR4OptionWriteXML.NoXMLData;
            }

            //成功判定のflag
            bool success = true;

            //PopSMTPAddressList
            success = AddNewAddressList(mailFTPSMTPAddressData, ref popSmtpAddress);

            // Saved whether or not any address was added.
            ret = cacheOption.SetCfgMfPopSmtpAddress(popSmtpAddress);
            if (ret != Return.OK)
            {
                success = false;
            }

            if (!success)
            {
                return ResultR4OptionWriteXML.Fail;
            }

            return ResultR4OptionWriteXML.Success;
        }

        /// <summary>
        /// Add New Address List
        /// </summary>
        /// <param name="mailFTPSMTPAddressData">mail address</param>
        /// <param name="cachePopSmtpAddress">cache popsmtp</param>
        /// <returns>success flag</returns>
        private static bool AddNewAddressList(MailFtpPopSmtpAddress mailFTPSMTPAddressData, ref CfgMfPopSmtpAddress cachePopSmtpAddress)
        {
            // Appends to the cached address list; existing entries are not searched, so sending
            // the same address twice stores it twice.
            ArrayList arrAddress = cachePopSmtpAddress.arrMailAddress;
            for (int i = 0; i < mailFTPSMTPAddressData.mailAddressList.Count; i++)
            {
                MailAddress address = (MailAddress)mailFTPSMTPAddressData.mailAddressList[i];
                if (address != null)
                {
                    CfgMfMailAddress newAddress = new CfgMfMailAddress();
                    // An empty name or address leaves that field at the value a new
                    // CfgMfMailAddress starts with, and the entry is still added.
                    if (!string.IsNullOrEmpty(address.name))
                    {
                        newAddress.strName = address.name;
                    }
                    if (!string.IsNullOrEmpty(address.address))
                    {
                        newAddress.strAddress = address.address;
                    }
                    arrAddress.Add(newAddress);
                }
            }

            // Assigns the list back so SetCfgMfPopSmtpAddress saves it; no path returns false.
            cachePopSmtpAddress.arrMailAddress = arrAddress;
            return true;
        }

        #endregion
    }
}
