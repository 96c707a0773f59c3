/*
 * Moves folder settings between the stored option form (CfgFdFolder) and the runtime folder
 * reference (FolderReference), and between two CfgFdFolder objects. CopyFolderDataFromOption fills
 * a FolderReference from options by handing each settings section, in a fixed order, to its own
 * Get...FromOptioin helper. CopyCustomFolderDataFromOption copies one option object into another,
 * rebuilding mail address and FTP profile lists entry by entry through the two private list-copy
 * helpers. The Set...ToOption helpers go the other way and write into a CfgFdFolder. They do
 * nothing when the section is missing or the folder or section is locked. Each returns true only
 * when at least one stored value actually differed.
 */
using System.Collections;
using DSS.DeviceOperation;
using DSS.FolderLib;
using DSS.FTP;
using DSS.FileOperationLib.Log;
using OptionManagement;

namespace DSS.FileOperationLib
{
    partial class FileOperationProcessor
    {
        #region  分離元メソッド
        /// <summary>
        /// 指定したオプション情報を対象のフォルダ参照情報に設定する。
        /// </summary>
        /// <param name="srcCfgFolder">元となるオプション情報</param>
        /// <param name="destFolder">転記先フォルダ参照情報</param>
        /// <returns>処理結果</returns>
        internal bool CopyFolderDataFromOption(CfgFdFolder srcCfgFolder, FolderReference destFolder)
        {
            // Both arguments are checked before any helper runs, so a null on either side leaves
            // destFolder untouched; the || short-circuits, so destFolder is not examined once
            // srcCfgFolder is already null.
            if((srcCfgFolder == null) || (destFolder == null))
            {
                // The error is logged under this class name and method name with the text of the
                // invalid-argument result code; the caller only sees false.
                Logging.Error(CLASSNAME, nameof(CopyFolderDataFromOption), ResultCode.APP_ERROR_INVALID_ARGUMENT.ToString());
                return false;
            }

            //有効フラグ
            GetEnabledInfoFromOptioin(srcCfgFolder, destFolder);

            //自動バックアップ
            GetAutoBackupInfoFromOptioin(srcCfgFolder, destFolder);

            //自動クリーニング
            GetAutoCleaningInfoFromOptioin(srcCfgFolder, destFolder);

            //自動オーディオフォーマット変換
            GetAutoConversionInfoFromOptioin(srcCfgFolder, destFolder);

            //バックグラウンド音声認識
            GetBackgroundSRFromOptioin(srcCfgFolder, destFolder);

            //自動出力
            GetAutoDownloadInfoFromOptioin(srcCfgFolder, destFolder);

            //自動暗号化
            GetAutoEncryptionInfoFromOptioin(srcCfgFolder, destFolder);

            //自動削除
            GetAutoPurgeInfoFromOptioin(srcCfgFolder, destFolder);

            //仕分けキュー
            GetAdaptationQueuingInfoFromOption(srcCfgFolder, destFolder);

            //自動メール
            GetAutoSubmitForEMailInfoFromOptioin(srcCfgFolder, destFolder);

            //予備自動メールの設定
            GetAutoSubmitForEMailAlternativeInfoFromOptioin(srcCfgFolder, destFolder);

            //自動ＦＴＰ送付
            GetAutoSubmitForFTPInfoFromOptioin(srcCfgFolder, destFolder);

            //予備自動ＦＴＰ送付
            GetAutoSubmitForFTPAlternativeInfoFromOptioin(srcCfgFolder, destFolder);

            //通知
            GetNotificationInfoFromOptioin(srcCfgFolder, destFolder);

            //責任者
            GetOwnershipInfoFromOptioin(srcCfgFolder, destFolder);

            //パスワード
            GetPasswordInfoFromOptioin(srcCfgFolder, destFolder);

            //サポート文書種別
            GetSupprotDocumentTypeInfoFromOptioin(srcCfgFolder, destFolder);

            //名称
            GetNameInfoFromOptioin(srcCfgFolder, destFolder);

            //登録パス
            GetTargetPathInfoFromOptioin(srcCfgFolder, false, destFolder);

            //シンクロナイズオプションの情報
            GetSyncFolderNameInfoFromOptioin(srcCfgFolder, destFolder);

            //暗号化形式
            GetEncryptionFormatInfoFromOption(srcCfgFolder, destFolder);

            // Once both arguments are non-null the result is always true; the helper calls above
            // are made as plain statements, so nothing they might return is consulted here.
            return true;
        }

        /// <summary>
        /// 指定したオプション情報を対象のオプション情報に転記する。
        /// </summary>
        /// <param name="srcCfgFolder">元となるオプション情報</param>
        /// <param name="destCfgFolder">転記先オプション情報</param>
        /// <returns>処理結果</returns>
        internal bool CopyCustomFolderDataFromOption(CfgFdFolder srcCfgFolder, CfgFdFolder destCfgFolder)
        {
            //有効フラグ
            destCfgFolder.uiEnabled = srcCfgFolder.uiEnabled;

            //自動バックアップの設定
            destCfgFolder.uiBuckup = srcCfgFolder.uiBuckup;
            // Each section carries a group string and a user string next to its flag, and the same
            // pair is copied for every section that follows.
            destCfgFolder.strBuckupGroup = srcCfgFolder.strBuckupGroup;
            destCfgFolder.strBuckupUser = srcCfgFolder.strBuckupUser;

            //自動クリーニングの設定
            destCfgFolder.uiCleaning = srcCfgFolder.uiCleaning;
            // Option, period and unit are copied as the stored numbers;
            // SetAutoCleaningInfoToOption shows how they are produced (option 0 or 1, unit 0 to
            // 3).
            destCfgFolder.uiCleaningOption = srcCfgFolder.uiCleaningOption;
            destCfgFolder.uiCleaningPeriod = srcCfgFolder.uiCleaningPeriod;
            destCfgFolder.uiCleaningUnit = srcCfgFolder.uiCleaningUnit;
            destCfgFolder.strCleaningGroup = srcCfgFolder.strCleaningGroup;
            destCfgFolder.strCleaningUser = srcCfgFolder.strCleaningUser;

            //オーディオフォーマット変換の設定
            destCfgFolder.uiFormatConversion = srcCfgFolder.uiFormatConversion;
            // Format, original-deletion flag, group and user are copied together with the
            // conversion flag so the section stays consistent.
            destCfgFolder.uiFormatConversionAudioFormat = srcCfgFolder.uiFormatConversionAudioFormat;
            destCfgFolder.uiFormatConversionOriginalDeletion = srcCfgFolder.uiFormatConversionOriginalDeletion;
            destCfgFolder.strFormatConversionGroup = srcCfgFolder.strFormatConversionGroup;
            destCfgFolder.strFormatConversionUser = srcCfgFolder.strFormatConversionUser;

            //バックグラウンド音声認識の設定
            destCfgFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue = srcCfgFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue;
            // clsBackgroundSR is dereferenced on both sides without a check, so both objects must
            // already carry this nested object.
            destCfgFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction = srcCfgFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction;
            // The rule list is assigned as it stands rather than rebuilt entry by entry the way
            // the mail and FTP lists are further down.
            destCfgFolder.clsBackgroundSR.cntBackgroundSRRuleList = srcCfgFolder.clsBackgroundSR.cntBackgroundSRRuleList;
            destCfgFolder.clsBackgroundSR.strBackgroundSRGroup = srcCfgFolder.clsBackgroundSR.strBackgroundSRGroup;
            destCfgFolder.clsBackgroundSR.strBackgroundSRUser = srcCfgFolder.clsBackgroundSR.strBackgroundSRUser;

            //自動出力の設定
            destCfgFolder.uiAutoDownload = srcCfgFolder.uiAutoDownload;
            // Group and user accompany the auto-download flag.
            destCfgFolder.strAutoDownloadGroup = srcCfgFolder.strAutoDownloadGroup;
            destCfgFolder.strAutoDownloadUser = srcCfgFolder.strAutoDownloadUser;

            //自動暗号化の設定
            destCfgFolder.uiEncryption = srcCfgFolder.uiEncryption;
            // Group and user accompany the encryption flag.
            destCfgFolder.strEncryptionGroup = srcCfgFolder.strEncryptionGroup;
            destCfgFolder.strEncryptionUser = srcCfgFolder.strEncryptionUser;

            //自動削除の設定
            destCfgFolder.uiPurge = srcCfgFolder.uiPurge;
            // Purge period and unit are stored numbers that use the same 1/2/3 unit scheme as
            // cleaning, produced in SetAutoPurgeInfoToOption.
            destCfgFolder.uiPurgePeriod = srcCfgFolder.uiPurgePeriod;
            destCfgFolder.uiPurgeUnit = srcCfgFolder.uiPurgeUnit;
            destCfgFolder.strPurgeGroup = srcCfgFolder.strPurgeGroup;
            destCfgFolder.strPurgeUser = srcCfgFolder.strPurgeUser;

            //自動メールの情報
            if (destCfgFolder.clsAutoMail != null)
            {
                // The mail section is only touched when the destination has one; within it, a
                // missing source section resets the destination instead of leaving earlier values
                // in place.
                if (srcCfgFolder.clsAutoMail != null)
                {
                    // Enable, profile and prompt are plain numbers and are copied directly.
                    destCfgFolder.clsAutoMail.uiEnable = srcCfgFolder.clsAutoMail.uiEnable;
                    destCfgFolder.clsAutoMail.uiMailProfile = srcCfgFolder.clsAutoMail.uiMailProfile;
                    destCfgFolder.clsAutoMail.uiMailPrompt = srcCfgFolder.clsAutoMail.uiMailPrompt;
                    // CopyEMailAddressListData returns a new list holding new entries, so the
                    // destination does not share recipient objects with the source and later edits
                    // to one side leave the other unchanged.
                    CopyEMailAddressListData(srcCfgFolder.clsAutoMail.arrToList, out ArrayList clsToList);
                    destCfgFolder.clsAutoMail.arrToList = clsToList;
                    CopyEMailAddressListData(srcCfgFolder.clsAutoMail.arrCcList, out ArrayList clsCcList);
                    destCfgFolder.clsAutoMail.arrCcList = clsCcList;
                    CopyEMailAddressListData(srcCfgFolder.clsAutoMail.arrBccList, out ArrayList clsBccList);
                    destCfgFolder.clsAutoMail.arrBccList = clsBccList;
                    // Body, subject, group and user are strings and are assigned directly.
                    destCfgFolder.clsAutoMail.strMailBody = srcCfgFolder.clsAutoMail.strMailBody;
                    destCfgFolder.clsAutoMail.strMailSubject = srcCfgFolder.clsAutoMail.strMailSubject;
                    destCfgFolder.clsAutoMail.strGroup = srcCfgFolder.clsAutoMail.strGroup;
                    destCfgFolder.clsAutoMail.strUser = srcCfgFolder.clsAutoMail.strUser;
                }
                else
                {
                    // With no source section the destination is reset to zero flags and empty
                    // strings; the three lists are cleared in place, so the destination keeps its
                    // existing ArrayList objects, and they must be non-null.
                    destCfgFolder.clsAutoMail.uiEnable = 0;
                    destCfgFolder.clsAutoMail.uiMailProfile = 0;
                    destCfgFolder.clsAutoMail.uiMailPrompt = 0;
                    destCfgFolder.clsAutoMail.arrToList.Clear();
                    destCfgFolder.clsAutoMail.arrCcList.Clear();
                    destCfgFolder.clsAutoMail.arrBccList.Clear();
                    destCfgFolder.clsAutoMail.strMailBody = string.Empty;
                    destCfgFolder.clsAutoMail.strMailSubject = string.Empty;
                    destCfgFolder.clsAutoMail.strGroup = string.Empty;
                    destCfgFolder.clsAutoMail.strUser = string.Empty;
                }
            }


            //予備自動メールの情報
            if (destCfgFolder.clsAlternativeAutoMail != null)
            {
                // The alternative mail section follows the same rule: only written when the
                // destination has it, reset when the source lacks it.
                if (srcCfgFolder.clsAlternativeAutoMail != null)
                {
                    destCfgFolder.clsAlternativeAutoMail.uiEnable = srcCfgFolder.clsAlternativeAutoMail.uiEnable;
                    destCfgFolder.clsAlternativeAutoMail.uiMailProfile = srcCfgFolder.clsAlternativeAutoMail.uiMailProfile;
                    destCfgFolder.clsAlternativeAutoMail.uiMailPrompt = srcCfgFolder.clsAlternativeAutoMail.uiMailPrompt;
                    // Each recipient list is rebuilt through CopyEMailAddressListData, giving the
                    // destination its own entries.
                    CopyEMailAddressListData(srcCfgFolder.clsAlternativeAutoMail.arrToList, out ArrayList clsToList);
                    destCfgFolder.clsAlternativeAutoMail.arrToList = clsToList;
                    CopyEMailAddressListData(srcCfgFolder.clsAlternativeAutoMail.arrCcList, out ArrayList clsCcList);
                    destCfgFolder.clsAlternativeAutoMail.arrCcList = clsCcList;
                    CopyEMailAddressListData(srcCfgFolder.clsAlternativeAutoMail.arrBccList, out ArrayList clsBccList);
                    destCfgFolder.clsAlternativeAutoMail.arrBccList = clsBccList;
                    destCfgFolder.clsAlternativeAutoMail.strMailBody = srcCfgFolder.clsAlternativeAutoMail.strMailBody;
                    destCfgFolder.clsAlternativeAutoMail.strMailSubject = srcCfgFolder.clsAlternativeAutoMail.strMailSubject;
                    destCfgFolder.clsAlternativeAutoMail.strGroup = srcCfgFolder.clsAlternativeAutoMail.strGroup;
                    destCfgFolder.clsAlternativeAutoMail.strUser = srcCfgFolder.clsAlternativeAutoMail.strUser;
                }
                else
                {
                    // The reset mirrors the primary mail section: zero flags, emptied lists, empty
                    // strings.
                    destCfgFolder.clsAlternativeAutoMail.uiEnable = 0;
                    destCfgFolder.clsAlternativeAutoMail.uiMailProfile = 0;
                    destCfgFolder.clsAlternativeAutoMail.uiMailPrompt = 0;
                    destCfgFolder.clsAlternativeAutoMail.arrToList.Clear();
                    destCfgFolder.clsAlternativeAutoMail.arrCcList.Clear();
                    destCfgFolder.clsAlternativeAutoMail.arrBccList.Clear();
                    destCfgFolder.clsAlternativeAutoMail.strMailBody = string.Empty;
                    destCfgFolder.clsAlternativeAutoMail.strMailSubject = string.Empty;
                    destCfgFolder.clsAlternativeAutoMail.strGroup = string.Empty;
                    destCfgFolder.clsAlternativeAutoMail.strUser = string.Empty;
                }
            }

            //自動ＦＴＰの情報
            if (destCfgFolder.clsAutoFTP != null)
            {
                // The FTP section is only written when the destination has one.
                if (srcCfgFolder.clsAutoFTP != null)
                {
                    destCfgFolder.clsAutoFTP.uiEnable = srcCfgFolder.clsAutoFTP.uiEnable;
                    destCfgFolder.clsAutoFTP.uiFTPPrompt = srcCfgFolder.clsAutoFTP.uiFTPPrompt;
                    // CopyFTPPrpfileListData rebuilds the profile list, so the destination
                    // receives fresh CfgWfFTPInfo entries.
                    CopyFTPPrpfileListData(srcCfgFolder.clsAutoFTP.arrFTPProfileList, out ArrayList clsFTPInfoList);
                    destCfgFolder.clsAutoFTP.arrFTPProfileList = clsFTPInfoList;
                    destCfgFolder.clsAutoFTP.strGroup = srcCfgFolder.clsAutoFTP.strGroup;
                    destCfgFolder.clsAutoFTP.strUser = srcCfgFolder.clsAutoFTP.strUser;
                }
                else
                {
                    // With no source section the flags become 0, the existing profile list is
                    // emptied in place and group and user become empty.
                    destCfgFolder.clsAutoFTP.uiEnable = 0;
                    destCfgFolder.clsAutoFTP.uiFTPPrompt = 0;
                    destCfgFolder.clsAutoFTP.arrFTPProfileList.Clear();
                    destCfgFolder.clsAutoFTP.strGroup = string.Empty;
                    destCfgFolder.clsAutoFTP.strUser = string.Empty;
                }
            }


            //予備自動ＦＴＰの情報
            if (destCfgFolder.clsAlternativeAutoFTP != null)
            {
                // The alternative FTP section uses the same presence rules as the primary one.
                if (srcCfgFolder.clsAlternativeAutoFTP != null)
                {
                    destCfgFolder.clsAlternativeAutoFTP.uiEnable = srcCfgFolder.clsAlternativeAutoFTP.uiEnable;
                    destCfgFolder.clsAlternativeAutoFTP.uiFTPPrompt = srcCfgFolder.clsAlternativeAutoFTP.uiFTPPrompt;
                    // The alternative profiles are rebuilt the same way, entry by entry.
                    CopyFTPPrpfileListData(srcCfgFolder.clsAlternativeAutoFTP.arrFTPProfileList, out ArrayList clsFTPInfoList);
                    destCfgFolder.clsAlternativeAutoFTP.arrFTPProfileList = clsFTPInfoList;
                    destCfgFolder.clsAlternativeAutoFTP.strGroup = srcCfgFolder.clsAlternativeAutoFTP.strGroup;
                    destCfgFolder.clsAlternativeAutoFTP.strUser = srcCfgFolder.clsAlternativeAutoFTP.strUser;

                }
                else
                {
                    // The reset matches the primary FTP section.
                    destCfgFolder.clsAlternativeAutoFTP.uiEnable = 0;
                    destCfgFolder.clsAlternativeAutoFTP.uiFTPPrompt = 0;
                    destCfgFolder.clsAlternativeAutoFTP.arrFTPProfileList.Clear();
                    destCfgFolder.clsAlternativeAutoFTP.strGroup = string.Empty;
                    destCfgFolder.clsAlternativeAutoFTP.strUser = string.Empty;
                }
            }

            //責任者の設定
            destCfgFolder.uiOwnership = srcCfgFolder.uiOwnership;
            // Ownership flag, group and user are copied together.
            destCfgFolder.strOwnershipGroup = srcCfgFolder.strOwnershipGroup;
            destCfgFolder.strOwnershipUser = srcCfgFolder.strOwnershipUser;

            //パスワードの情報
            destCfgFolder.strPassword = srcCfgFolder.strPassword;

            //サポート文書種別の設定
            destCfgFolder.strSupprotDocumentType = srcCfgFolder.strSupprotDocumentType;
            // The supported document type string travels with its group and user.
            destCfgFolder.strSupprotDocumentTypeGroup = srcCfgFolder.strSupprotDocumentTypeGroup;
            destCfgFolder.strSupprotDocumentTypeUser = srcCfgFolder.strSupprotDocumentTypeUser;

            //名称の設定
            destCfgFolder.strNameGroup = srcCfgFolder.strNameGroup;
            // Only the group and user entries of the name setting are copied; no name value is
            // transferred by this method.
            destCfgFolder.strNameUser = srcCfgFolder.strNameUser;

            //登録パス
            destCfgFolder.strPathGroup = srcCfgFolder.strPathGroup;
            // Likewise only the group and user of the registered path setting are copied.
            destCfgFolder.strPathUser = srcCfgFolder.strPathUser;

            //シンクロナイズオプションの設定
            destCfgFolder.uiSyncFolderName = srcCfgFolder.uiSyncFolderName;
            // The sync folder name flag is copied with its group and user.
            destCfgFolder.strSyncFolderNameGroup = srcCfgFolder.strSyncFolderNameGroup;
            destCfgFolder.strSyncFolderNameUser = srcCfgFolder.strSyncFolderNameUser;

            //暗号化形式の設定
            destCfgFolder.uiEncryptionFormat = srcCfgFolder.uiEncryptionFormat;
            // The encryption format value is copied with its group and user.
            destCfgFolder.strEncryptionFormatGroup = srcCfgFolder.strEncryptionFormatGroup;
            destCfgFolder.strEncryptionFormatUser = srcCfgFolder.strEncryptionFormatUser;

            //サブフォルダのロックレベル設定
            FolderDesignFacade.CopyLockSettingForSubfolder(srcCfgFolder, ref destCfgFolder, false);

            // The lock setting copy runs after every field copy; destCfgFolder goes in by ref, so
            // that call may reassign this parameter. There is no path that returns false.
            return true;
        }

        /// <summary>
        /// E-Mail送信先情報のデータのコピー
        /// </summary>
        /// <param name="arrSourceEMailAddressList">コピー元のE-Mail送信先情報リスト</param>
        /// <param name="arrDestinationEMailAddressList">コピー先のE-Mail送信先情報リスト</param>
        private void CopyEMailAddressListData(ArrayList arrSourceEMailAddressList, out ArrayList arrDestinationEMailAddressList)
        {
            // The output is always a new ArrayList, so an empty source yields an empty non-null
            // list; the source itself must be non-null, since foreach over null throws.
            arrDestinationEMailAddressList = new ArrayList();
            // foreach casts each element to CfgWfMailAddressInfo, so an element of any other type
            // throws InvalidCastException.
            foreach (CfgWfMailAddressInfo orgCfgWfMailAddressInfo in arrSourceEMailAddressList)
            {
                // Each source entry becomes a new object with six fields copied; for example, a
                // source holding two recipients produces two new entries in the same order.
                CfgWfMailAddressInfo cfgWfMailAddressInfo = new CfgWfMailAddressInfo();
                cfgWfMailAddressInfo.strName = orgCfgWfMailAddressInfo.strName;
                cfgWfMailAddressInfo.strEmailAddress = orgCfgWfMailAddressInfo.strEmailAddress;
                cfgWfMailAddressInfo.strEntryId = orgCfgWfMailAddressInfo.strEntryId;
                cfgWfMailAddressInfo.strNotesAddressBook = orgCfgWfMailAddressInfo.strNotesAddressBook;
                cfgWfMailAddressInfo.strNotesId = orgCfgWfMailAddressInfo.strNotesId;
                cfgWfMailAddressInfo.uiProfile = orgCfgWfMailAddressInfo.uiProfile;
                // Entries are appended in source order, so the position of a recipient is
                // preserved.
                arrDestinationEMailAddressList.Add(cfgWfMailAddressInfo);
            }
        }

        /// <summary>
        /// FTP先のコピー
        /// </summary>
        /// <param name="arrSourceFTPProfileList">コピー元のFTP先のリスト</param>
        /// <param name="arrDestinationFTPProfileList">コピー先のFTP先のリスト</param>
        private void CopyFTPPrpfileListData(ArrayList arrSourceFTPProfileList, out ArrayList arrDestinationFTPProfileList)
        {
            // Same pattern as the mail list copy: a fresh ArrayList, so an empty source gives an
            // empty list and a null source throws.
            arrDestinationFTPProfileList = new ArrayList();
            // Elements are cast to CfgWfFTPInfo as they are enumerated.
            foreach (CfgWfFTPInfo orgCfgWfFTPInfo in arrSourceFTPProfileList)
            {
                // Name, address and profile are the three fields carried into each new entry.
                CfgWfFTPInfo cfgWfFTPInfo = new CfgWfFTPInfo();
                cfgWfFTPInfo.strName = orgCfgWfFTPInfo.strName;
                cfgWfFTPInfo.strAddress = orgCfgWfFTPInfo.strAddress;
                cfgWfFTPInfo.uiProfile = orgCfgWfFTPInfo.uiProfile;
                arrDestinationFTPProfileList.Add(cfgWfFTPInfo);
            }
        }

        #region EditFolderPropertyFromOptioin関数に描かれていた処理
        /// <summary>
        /// 自動バックアップに設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoBackupInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // A missing section, a locked folder or a locked section returns false with nothing
            // written; the null test comes first so the short-circuit keeps Locked from being read
            // on a null section.
            if (srcFolder.AutoBackup == null || srcFolder.Locked == true || srcFolder.AutoBackup.Locked == true)
            {
                return false;
            }

            // Enabled is turned into the stored flag by ConvertToUint, and the destination is only
            // written when that value differs, so an unchanged flag returns false.
            uint uiValue = ConvertToUint(srcFolder.AutoBackup.Enabled);
            if (destCfgFolder.uiBuckup != uiValue)
            {
                destCfgFolder.uiBuckup = uiValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自動クリーニングに設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoCleaningInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Same guard as the other Set helpers: missing section or any lock means no write and
            // false.
            if (srcFolder.AutoCleaning == null || srcFolder.Locked == true || srcFolder.AutoCleaning.Locked == true)
            {
                return false;
            }

            // modify gathers results over four fields; each field is written only when different,
            // and any single difference makes the result true.
            bool modify = false;
            // The enabled flag is converted through ConvertToUint before comparison.
            uint uiValue = ConvertToUint(srcFolder.AutoCleaning.Enabled);
            if (destCfgFolder.uiCleaning != uiValue)
            {
                destCfgFolder.uiCleaning = uiValue;
                modify = true;
            }

            // uiValue is reset to 0 first, so every option other than MoveToRecycleBox is stored
            // as 0 and only MoveToRecycleBox as 1.
            uiValue = 0u;
            if (srcFolder.AutoCleaning.Option == FolderAttributes.AutoCleaning.Options.MoveToRecycleBox)
            {
                uiValue = 1;
            }
            if (destCfgFolder.uiCleaningOption != uiValue)
            {
                destCfgFolder.uiCleaningOption = uiValue;
                modify = true;
            }

            // Period is copied as it stands; for example, a source of 30 while the destination
            // holds 7 writes 30 and sets modify.
            uiValue = srcFolder.AutoCleaning.Condition.Period;
            if (destCfgFolder.uiCleaningPeriod != uiValue)
            {
                destCfgFolder.uiCleaningPeriod = uiValue;
                modify = true;
            }

            // Units map Month to 1, Week to 2, Day to 3 and anything else to 0; a two-week setting
            // is stored as period 2 and unit 2.
            switch (srcFolder.AutoCleaning.Condition.Unit)
            {
                case FolderAttributes.Conditions.Units.Month:
                    uiValue = 1;
                    break;
                case FolderAttributes.Conditions.Units.Week:
                    uiValue = 2;
                    break;
                case FolderAttributes.Conditions.Units.Day:
                    uiValue = 3;

                    break;
                default:
                    uiValue = 0;
                    break;
            }

            // The mapped unit is written only when it differs from what is stored.
            if (destCfgFolder.uiCleaningUnit != uiValue)
            {
                destCfgFolder.uiCleaningUnit = uiValue;
                modify = true;
            }

            // True when any of flag, option, period or unit changed; if all four match, false and
            // the destination is untouched.
            return modify;
        }

        /// <summary>
        /// 自動オーディオフォーマット変換に設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoConversionInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // No write and false when the conversion section is missing or the folder or section
            // is locked.
            if (srcFolder.AutoConversion == null || srcFolder.Locked == true || srcFolder.AutoConversion.Locked == true)
            {
                return false;
            }

            // modify collects changes over flag, original-deletion and format.
            bool modify = false;
            uint uiValue = ConvertToUint(srcFolder.AutoConversion.Enabled);
            if (destCfgFolder.uiFormatConversion != uiValue)
            {
                destCfgFolder.uiFormatConversion = uiValue;
                modify = true;
            }

            // OriginalDeletion is converted through ConvertToUint just like Enabled.
            uiValue = ConvertToUint(srcFolder.AutoConversion.OriginalDeletion);
            if (destCfgFolder.uiFormatConversionOriginalDeletion != uiValue)
            {
                destCfgFolder.uiFormatConversionOriginalDeletion = uiValue;
                modify = true;
            }

            // Format is stored as its numeric value by the cast to uint.
            uiValue = (uint)srcFolder.AutoConversion.Format;
            if (destCfgFolder.uiFormatConversionAudioFormat != uiValue)
            {
                destCfgFolder.uiFormatConversionAudioFormat = uiValue;
                modify = true;
            }

            return modify;
        }

        /// <summary>
        /// バックグラウンド音声認識に設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetBackgroundSRToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Same guard for background speech recognition: missing section or any lock returns
            // false.
            if (srcFolder.BackgroundSR == null || srcFolder.Locked == true || srcFolder.BackgroundSR.Locked == true)
            {
                return false;
            }

            bool modify = false;
            // AutoEnqueue is converted and stored in the add-to-recognition-queue field of
            // clsBackgroundSR, which must exist.
            uint uiValue = ConvertToUint(srcFolder.BackgroundSR.AutoEnqueue);
            if (destCfgFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue != uiValue)
            {
                destCfgFolder.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue = uiValue;
                modify = true;
            }

            // TargetFile is stored unconverted in uiBackgroundSRActivateBackgroundSRFunction.
            uiValue = srcFolder.BackgroundSR.TargetFile;
            if (destCfgFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction != uiValue)
            {
                destCfgFolder.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction = uiValue;
                modify = true;
            }

            // The rule list is compared as a whole rather than field by field.
            var arrList = srcFolder.BackgroundSR.RuleList;

            // CfgWfRule.ListEquals decides equality; only when it reports a difference is the
            // stored list replaced.
            if (CfgWfRule.ListEquals(destCfgFolder.clsBackgroundSR.cntBackgroundSRRuleList, arrList) == false)
            {
                // The destination takes srcFolder.BackgroundSR.RuleList itself, the same list
                // object compared above.
                destCfgFolder.clsBackgroundSR.cntBackgroundSRRuleList = srcFolder.BackgroundSR.RuleList;
                modify = true;
            }
            // True when queue flag, target value or rule list changed.
            return modify;
        }

        /// <summary>
        /// 仕分けキューの情報を対象のオプション情報にセットする。
        /// </summary>
        /// <param name="destCfgFolder">コピー先のオプション情報</param>
        /// <param name="srcFolder">コピー元のフォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAdaptationQueuingInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Missing sorting-queue section or any lock returns false with nothing written.
            if (srcFolder.AdaptationQueuing == null || srcFolder.Locked == true || srcFolder.AdaptationQueuing.Locked == true)
            {
                return false;
            }

            // modify collects changes over the auto-routing flag and the routing destination.
            bool modify = false;
            // Enabled is stored in the auto-routing field after ConvertToUint.
            uint uiValue = ConvertToUint(srcFolder.AdaptationQueuing.Enabled);
            if (destCfgFolder.uiAdaptationQueuingAutoRouting != uiValue)
            {
                destCfgFolder.uiAdaptationQueuingAutoRouting = uiValue;
                modify = true;
            }

            // RoutingDestination is stored as it stands.
            uiValue = srcFolder.AdaptationQueuing.RoutingDestination;
            if (destCfgFolder.uiAdaptationQueuingRoutingDestination != uiValue)
            {
                destCfgFolder.uiAdaptationQueuingRoutingDestination = uiValue;
                modify = true;
            }

            return modify;
        }

        /// <summary>
        /// 自動出力に設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoDownloadInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Missing auto-download section or any lock returns false.
            if (srcFolder.AutoDownload == null || srcFolder.Locked == true || srcFolder.AutoDownload.Locked == true)
            {
                return false;
            }

            // Only the enabled flag is synced; a difference writes it and returns true.
            uint uiValue = ConvertToUint(srcFolder.AutoDownload.Enabled);
            if (destCfgFolder.uiAutoDownload != uiValue)
            {
                destCfgFolder.uiAutoDownload = uiValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自動暗号化に設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetEncryptionInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Missing encryption section or any lock returns false.
            if (srcFolder.AutoEncryption == null || srcFolder.Locked == true || srcFolder.AutoEncryption.Locked == true)
            {
                return false;
            }

            // Only the enabled flag is synced for encryption; an equal value returns false.
            uint uiValue = ConvertToUint(srcFolder.AutoEncryption.Enabled);
            if (destCfgFolder.uiEncryption != uiValue)
            {
                destCfgFolder.uiEncryption = uiValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自動削除に設定されている値を対象のオブジェクトに設定する。
        /// </summary>
        /// <param name="destCfgFolder">コピー先オプション情報</param>
        /// <param name="srcFolder">コピー元フォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoPurgeInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Missing purge section or any lock returns false.
            if (srcFolder.AutoPurge == null || srcFolder.Locked == true || srcFolder.AutoPurge.Locked == true)
            {
                return false;
            }

            // modify gathers changes over flag, period and unit.
            bool modify = false;

            uint uiValue = ConvertToUint(srcFolder.AutoPurge.Enabled);
            if (destCfgFolder.uiPurge != uiValue)
            {
                destCfgFolder.uiPurge = uiValue;
                modify = true;
            }

            // Period is copied as it stands, as in the cleaning helper.
            uiValue = srcFolder.AutoPurge.Condition.Period;
            if (destCfgFolder.uiPurgePeriod != uiValue)
            {
                destCfgFolder.uiPurgePeriod = uiValue;
                modify = true;
            }

            // Same unit mapping as cleaning: Month 1, Week 2, Day 3, other 0.
            switch (srcFolder.AutoPurge.Condition.Unit)
            {
                case FolderAttributes.Conditions.Units.Month:
                    uiValue = 1;
                    break;
                case FolderAttributes.Conditions.Units.Week:
                    uiValue = 2;
                    break;
                case FolderAttributes.Conditions.Units.Day:
                    uiValue = 3;

                    break;
                default:
                    uiValue = 0;
                    break;
            }

            // Unit is written only when it differs.
            if (destCfgFolder.uiPurgeUnit != uiValue)
            {
                destCfgFolder.uiPurgeUnit = uiValue;
                modify = true;
            }

            // True when any of flag, period or unit changed.
            return modify;
        }

        /// <summary>
        /// 自動メールの情報を対象のオプション情報にセットする。
        /// </summary>
        /// <param name="destCfgFolder">コピー先のオプション情報</param>
        /// <param name="srcFolder">コピー元のフォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoSubmitForEMailInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Missing mail section or any lock returns false with nothing written.
            if (srcFolder.AutoSubmitForEMail == null || srcFolder.Locked == true || srcFolder.AutoSubmitForEMail.Locked == true)
            {
                return false;
            }

            // clsAutoMail is dereferenced without a check, so the destination must already carry
            // it.
            bool modify = false;
            uint uiValue = ConvertToUint(srcFolder.AutoSubmitForEMail.Enabled);
            if (destCfgFolder.clsAutoMail.uiEnable != uiValue)
            {
                destCfgFolder.clsAutoMail.uiEnable = uiValue;
                modify = true;
            }

            // Prompt goes through ConvertToUint like Enabled.
            uiValue = ConvertToUint(srcFolder.AutoSubmitForEMail.Prompt);
            if (destCfgFolder.clsAutoMail.uiMailPrompt != uiValue)
            {
                destCfgFolder.clsAutoMail.uiMailPrompt = uiValue;
                modify = true;
            }

            // The To addresses are converted into option-form entries; CompareMailAddressList
            // decides equality, and the converted list is stored only when they differ.
            FileOperationUtilities.ConvertEMailAddressFromFolderReference(srcFolder.AutoSubmitForEMail.EMailData.To, out ArrayList arrValue);
            if (FileOperationUtilities.CompareMailAddressList(destCfgFolder.clsAutoMail.arrToList, arrValue) == false)
            {
                destCfgFolder.clsAutoMail.arrToList = arrValue;
                modify = true;
            }

            // arrValue is reused for Cc, receiving the result of a new conversion call.
            FileOperationUtilities.ConvertEMailAddressFromFolderReference(srcFolder.AutoSubmitForEMail.EMailData.Cc, out arrValue);
            if (FileOperationUtilities.CompareMailAddressList(destCfgFolder.clsAutoMail.arrCcList, arrValue) == false)
            {
                destCfgFolder.clsAutoMail.arrCcList = arrValue;
                modify = true;
            }

            // Bcc follows the same convert, compare and replace steps.
            FileOperationUtilities.ConvertEMailAddressFromFolderReference(srcFolder.AutoSubmitForEMail.EMailData.Bcc, out arrValue);
            if (FileOperationUtilities.CompareMailAddressList(destCfgFolder.clsAutoMail.arrBccList, arrValue) == false)
            {
                destCfgFolder.clsAutoMail.arrBccList = arrValue;
                modify = true;
            }

            // The mail profile id is stored as it stands.
            uiValue = srcFolder.AutoSubmitForEMail.EMailData.ProfileID;
            if (destCfgFolder.clsAutoMail.uiMailProfile != uiValue)
            {
                destCfgFolder.clsAutoMail.uiMailProfile = uiValue;
                modify = true;
            }

            // String != compares by value, so null and empty count as different, and switching
            // between them marks a change.
            string strValue = srcFolder.AutoSubmitForEMail.EMailData.Subject;
            if (destCfgFolder.clsAutoMail.strMailSubject != strValue)
            {
                destCfgFolder.clsAutoMail.strMailSubject = strValue;
                modify = true;
            }

            // Body is compared and stored like the subject.
            strValue = srcFolder.AutoSubmitForEMail.EMailData.Body;
            if (destCfgFolder.clsAutoMail.strMailBody != strValue)
            {
                destCfgFolder.clsAutoMail.strMailBody = strValue;
                modify = true;
            }

            // True when any flag, list, profile, subject or body changed.
            return modify;
        }

        /// <summary>
        /// 予備自動メールの情報を対象のオプション情報にセットする。
        /// </summary>
        /// <param name="destCfgFolder">コピー先のオプション情報</param>
        /// <param name="srcFolder">コピー元のフォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoSubmitForEMailAlternativeInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // The alternative mail section uses the same guard: missing or locked means false.
            if (srcFolder.AutoSubmitForEMailAlternative == null || srcFolder.Locked == true || srcFolder.AutoSubmitForEMailAlternative.Locked == true)
            {
                return false;
            }

            // clsAlternativeAutoMail must exist on the destination; the steps match the primary
            // mail helper.
            bool modify = false;
            uint uiValue = ConvertToUint(srcFolder.AutoSubmitForEMailAlternative.Enabled);
            if (destCfgFolder.clsAlternativeAutoMail.uiEnable != uiValue)
            {
                destCfgFolder.clsAlternativeAutoMail.uiEnable = uiValue;
                modify = true;
            }

            // Prompt is converted and compared like the primary section.
            uiValue = ConvertToUint(srcFolder.AutoSubmitForEMailAlternative.Prompt);
            if (destCfgFolder.clsAlternativeAutoMail.uiMailPrompt != uiValue)
            {
                destCfgFolder.clsAlternativeAutoMail.uiMailPrompt = uiValue;
                modify = true;
            }

            // The alternative To list is converted, compared and replaced only on a difference.
            FileOperationUtilities.ConvertEMailAddressFromFolderReference(srcFolder.AutoSubmitForEMailAlternative.EMailData.To, out ArrayList arrValue);
            if (FileOperationUtilities.CompareMailAddressList(destCfgFolder.clsAlternativeAutoMail.arrToList, arrValue) == false)
            {
                destCfgFolder.clsAlternativeAutoMail.arrToList = arrValue;
                modify = true;
            }

            // Cc for the alternative section uses the same steps.
            FileOperationUtilities.ConvertEMailAddressFromFolderReference(srcFolder.AutoSubmitForEMailAlternative.EMailData.Cc, out arrValue);
            if (FileOperationUtilities.CompareMailAddressList(destCfgFolder.clsAlternativeAutoMail.arrCcList, arrValue) == false)
            {
                destCfgFolder.clsAlternativeAutoMail.arrCcList = arrValue;
                modify = true;
            }

            // Bcc for the alternative section uses the same steps.
            FileOperationUtilities.ConvertEMailAddressFromFolderReference(srcFolder.AutoSubmitForEMailAlternative.EMailData.Bcc, out arrValue);
            if (FileOperationUtilities.CompareMailAddressList(destCfgFolder.clsAlternativeAutoMail.arrBccList, arrValue) == false)
            {
                destCfgFolder.clsAlternativeAutoMail.arrBccList = arrValue;
                modify = true;
            }

            // The alternative profile id is stored as it stands.
            uiValue = srcFolder.AutoSubmitForEMailAlternative.EMailData.ProfileID;
            if (destCfgFolder.clsAlternativeAutoMail.uiMailProfile != uiValue)
            {
                destCfgFolder.clsAlternativeAutoMail.uiMailProfile = uiValue;
                modify = true;
            }

            // The subject uses value comparison, so null and empty differ.
            string strValue = srcFolder.AutoSubmitForEMailAlternative.EMailData.Subject;
            if (destCfgFolder.clsAlternativeAutoMail.strMailSubject != strValue)
            {
                destCfgFolder.clsAlternativeAutoMail.strMailSubject = strValue;
                modify = true;
            }

            // The body is compared and stored like the subject.
            strValue = srcFolder.AutoSubmitForEMailAlternative.EMailData.Body;
            if (destCfgFolder.clsAlternativeAutoMail.strMailBody != strValue)
            {
                destCfgFolder.clsAlternativeAutoMail.strMailBody = strValue;
                modify = true;
            }

            // True when any field of the alternative mail section changed.
            return modify;
        }

        /// <summary>
        /// 自動ＦＴＰ送付の情報を対象のオプション情報にセットする。
        /// </summary>
        /// <param name="destCfgFolder">コピー先のオプション情報</param>
        /// <param name="srcFolder">コピー元のフォルダ参照情報</param>
        /// <returns>変更が行われた場合true</returns>
        private bool SetAutoSubmitForFTPInfoToOption(CfgFdFolder destCfgFolder, FolderReference srcFolder)
        {
            // Missing FTP section or any lock returns false with nothing written.
            if (srcFolder.AutoSubmitForFTP == null || srcFolder.Locked == true || srcFolder.AutoSubmitForFTP.Locked == true)
            {
                return false;
            }

            // clsAutoFTP must exist on the destination; modify gathers flag, prompt and profile
            // list changes.
            bool modify = false;
            uint uiValue = ConvertToUint(srcFolder.AutoSubmitForFTP.Enabled);
            if (destCfgFolder.clsAutoFTP.uiEnable != uiValue)
            {
                destCfgFolder.clsAutoFTP.uiEnable = uiValue;
                modify = true;
            }

            // Prompt is converted through ConvertToUint.
            uiValue = ConvertToUint(srcFolder.AutoSubmitForFTP.Prompt);
            if (destCfgFolder.clsAutoFTP.uiFTPPrompt != uiValue)
            {
                destCfgFolder.clsAutoFTP.uiFTPPrompt = uiValue;
                modify = true;
            }

            // MyOptionmanager is passed into the profile conversion along with the folder's
            // profiles.
            FileOperationUtilities.ConvertFTPProfileFromFolderReference(srcFolder.AutoSubmitForFTP.FTPData.Profiles, out ArrayList arrValue, MyOptionmanager);
            // CompareFTPInfoList decides equality; the converted list replaces the stored one only
            // when they differ.
            if (FileOperationUtilities.CompareFTPInfoList(destCfgFolder.clsAutoFTP.arrFTPProfileList, arrValue) == false)
            {
                destCfgFolder.clsAutoFTP.arrFTPProfileList = arrValue;
                modify = true;
            }

            // True when the flag, prompt or profile list changed.
            return modify;
        }
        #endregion
        #endregion
    }
}
