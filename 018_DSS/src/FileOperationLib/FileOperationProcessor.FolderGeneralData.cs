/*
 * Copies folder settings between the UI folder model and stored option records, compares two
 * option records field by field, and scans folder contents for item counts, sizes and creation
 * dates. CopyFolderDataToOption and CopySubFolderDataToOption call one setter per setting group
 * and report which kind of change happened. UpdateFolderGeneralData and its device-over-VPN
 * variant fill a Folder from a disk scan. SetFolderGeneralData then copies those cached values
 * onto a FolderReference, scanning only when forced or when the Folder has never been scanned. The
 * MakeFolderReferenceTree overloads and GetSubFolderReference build a nested FolderReference tree
 * from the folder design, and the CreateFolderReference overloads build single references from an
 * option record, a Folder or a path.
 */
#region Using Directives

using OptionManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Runtime.InteropServices.ComTypes;

using prop_type = System.UInt32;
using DSS.FolderLib;
using System.Linq;
#endregion

namespace DSS.FileOperationLib
{
    partial class FileOperationProcessor
    {

        /// <summary>
        /// Writes every editable setting of srcFolder into folderInfo.Folder and returns one
        /// ChangeFolderAttribute describing a change. Each setter returns true when it changed the
        /// destination, and each match overwrites furattr, so the value returned is the group
        /// latest in this sequence that changed. For example, if both Password and Backup changed,
        /// the result is Backup. If nothing changed, or if any argument or folderInfo.Folder is
        /// null, the result is None.
        /// </summary>
        private ChangeFolderAttribute CopyFolderDataToOption(FolderManageInfo folderInfo, FolderReference srcFolder)
        {
            // A missing destination record or source reference means there is nothing to copy, and
            // no change is reported.
            if (folderInfo == null || folderInfo.Folder == null || srcFolder == null)
            {
                return ChangeFolderAttribute.None;
            }

            ChangeFolderAttribute furattr = ChangeFolderAttribute.None;



            // The option record is edited in place, so changes are visible to whoever holds
            // folderInfo.Folder.
            OptionManagement.CfgFdFolder destFolder = folderInfo.Folder;
            // Subfolders carry only a few settings, so they take a separate, shorter path and skip
            // every group below.
            if (srcFolder.FolderType == FolderType.SubFolder)
            {
                // A custom base type takes precedence; the plain BaseType is used only when
                // BaseTypeCustom holds the OPTIONMNG_FOLDER_TYPE_INVALID marker. The resulting
                // inner type is passed on so the Enabled setter can judge the subfolder by its
                // parent's kind.
                FolderType parentType = folderDesignFacade.GetInnerFolderType(folderInfo.BaseTypeCustom == OPTIONMNG_FOLDER_TYPE_INVALID ? folderInfo.BaseType : folderInfo.BaseTypeCustom);
                return CopySubFolderDataToOption(destFolder, srcFolder, parentType);
            }

            // General
            if (SetEnabledInfoToOption(destFolder, srcFolder, FolderType.Unknown))
            {
                furattr = ChangeFolderAttribute.Enabled;
            }
            if (SetSyncFolderNameInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.SyncFolderName;
            }

            if (SetEncryptionInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Encryption;
            }
            else
            {
                // Even when the setter reports no change, an encryption change is still flagged if
                // auto-encryption is editable (neither it nor the folder is locked) and its
                // Enabled state differs from the folder's current Encryption attribute.
                if (srcFolder.AutoEncryption != null && !srcFolder.AutoEncryption.Locked && !srcFolder.Locked && srcFolder.AutoEncryption.Enabled != folderInfo.Attribute.Encryption)
                {
                    furattr = ChangeFolderAttribute.Encryption;
                }
            }
            if (SetPasswordInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Password;
            }
            if (SetEncryptionFormatInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.EncryptionFormat;
            }
            if (SetOwnershipInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Ownership;
            }
            else
            {
                // Follows the same rule as encryption: an editable ownership setting whose Enabled
                // state differs from the folder attribute counts as a change even without a write.
                if (srcFolder.Ownership != null && !srcFolder.Ownership.Locked && !srcFolder.Locked && srcFolder.Ownership.Enabled != folderInfo.Attribute.Ownership)
                {
                    furattr = ChangeFolderAttribute.Ownership;
                }
            }
            if (SetSupprotDocumentTypeInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.SupportDocument;
            }

            // Rule
            if (SetAutoDownloadInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.AutoDownload;
            }
            if (SetAutoConversionInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.FormatConversion;
            }
            if (SetBackgroundSRToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.BackgroundSR;
            }
            if (SetAutoSubmitForEMailInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.EMail;
            }
            if (SetAutoSubmitForEMailAlternativeInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.EMailAlternative;
            }
            if (SetAutoSubmitForFTPInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.FTP;
            }
            if (SetAutoSubmitForFTPAlternativeInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.FTPAlternative;
            }
            if (SetNotificationInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Notification;
            }
            if (SetAutoBackupInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Backup;
            }
            if (SetAutoCleaningInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Cleaning;
            }
            if (SetAutoPurgeInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.Purge;
            }
            if (SetAdaptationQueuingInfoToOption(destFolder, srcFolder))
            {
                furattr = ChangeFolderAttribute.AdaptationQueuing;
            }
            return furattr;
        }

        /// <summary>
        /// Copies the reduced setting set of a subfolder. Only the transcription module copies
        /// notification and password, and every module copies the Enabled state. Because Enabled is
        /// set last, an Enabled change overrides a Notification or Password result from the switch.
        /// folderType is the parent's inner type and is used only by the Enabled setter.
        /// </summary>
        private ChangeFolderAttribute CopySubFolderDataToOption(OptionManagement.CfgFdFolder destCfgFolder, FolderReference srcFolder, FolderType folderType)
        {
            ChangeFolderAttribute furattr = ChangeFolderAttribute.None;
            // Modules other than transcription fall through to default, so their subfolders only
            // ever get the Enabled state copied.
            switch (MyModuleType)
            {
                case ModuleType.TranscriptionModule:                           // Transcription Subfolder
                    {
                        if (SetNotificationInfoToOption(destCfgFolder, srcFolder))
                        {
                            furattr = ChangeFolderAttribute.Notification;
                        }
                        if (SetPasswordInfoToOption(destCfgFolder, srcFolder))
                        {
                            furattr = ChangeFolderAttribute.Password;
                        }
                    }
                    break;
                default:
                    break;
            }

            if (SetEnabledInfoToOption(destCfgFolder, srcFolder, folderType))
            {
                furattr = ChangeFolderAttribute.Enabled;
            }
            return furattr;
        }

        /// <summary>
        /// Returns true as soon as any compared field of the two option records differs, and false
        /// if all compared fields match. If either record is null it returns false, so a missing
        /// record is never treated as a difference. Numeric fields are checked first, then the
        /// background speech-recognition object through its Equals, then strings with ordinal
        /// equality, then the four mail and FTP sub-objects.
        /// </summary>
        internal bool IsDiffFolderConfig(OptionManagement.CfgFdFolder cfgFolder1, OptionManagement.CfgFdFolder cfgFolder2)
        {
            if (cfgFolder1 == null || cfgFolder2 == null)
            {
                return false;
            }

            // Numeric settings, including type and parent, are compared directly; any single
            // mismatch ends the check early.
            if (  //copmares direct value
                 cfgFolder1.uiAutoDownload != cfgFolder2.uiAutoDownload ||
                 cfgFolder1.uiBuckup != cfgFolder2.uiBuckup ||
                 cfgFolder1.uiCleaning != cfgFolder2.uiCleaning ||
                 cfgFolder1.uiCleaningOption != cfgFolder2.uiCleaningOption ||
                 cfgFolder1.uiCleaningPeriod != cfgFolder2.uiCleaningPeriod ||
                 cfgFolder1.uiCleaningUnit != cfgFolder2.uiCleaningUnit ||
                 cfgFolder1.uiEnabled != cfgFolder2.uiEnabled ||
                 cfgFolder1.uiEncryption != cfgFolder2.uiEncryption ||
                 cfgFolder1.uiFormatConversion != cfgFolder2.uiFormatConversion ||
                 cfgFolder1.uiFormatConversionAudioFormat != cfgFolder2.uiFormatConversionAudioFormat ||
                 cfgFolder1.uiFormatConversionOriginalDeletion != cfgFolder2.uiFormatConversionOriginalDeletion ||
                 cfgFolder1.uiNotifiacation != cfgFolder2.uiNotifiacation ||
                 cfgFolder1.uiOwnership != cfgFolder2.uiOwnership ||
                 cfgFolder1.uiParent != cfgFolder2.uiParent ||
                 cfgFolder1.uiPurge != cfgFolder2.uiPurge ||
                 cfgFolder1.uiPurgePeriod != cfgFolder2.uiPurgePeriod ||
                 cfgFolder1.uiPurgeUnit != cfgFolder2.uiPurgeUnit ||
                 cfgFolder1.uiSyncFolderName != cfgFolder2.uiSyncFolderName ||
                 cfgFolder1.uiEncryptionFormat != cfgFolder2.uiEncryptionFormat ||
                 cfgFolder1.uiType != cfgFolder2.uiType
            )
            {
                return true;
            }

            // The background speech-recognition settings are compared through that type's own
            // Equals, not field by field here.
            if (!cfgFolder1.clsBackgroundSR.Equals(cfgFolder2.clsBackgroundSR))
            {
                return true;
            }

            // String comparison with != is case-sensitive, so the same path written with different
            // casing counts as a difference.
            if (  //compares string
                  cfgFolder1.strAutoDownloadGroup != cfgFolder2.strAutoDownloadGroup ||
                  cfgFolder1.strAutoDownloadUser != cfgFolder2.strAutoDownloadUser ||
                  cfgFolder1.strBuckupGroup != cfgFolder2.strBuckupGroup ||
                  cfgFolder1.strBuckupUser != cfgFolder2.strBuckupUser ||
                  cfgFolder1.strCleaningGroup != cfgFolder2.strCleaningGroup ||
                  cfgFolder1.strCleaningUser != cfgFolder2.strCleaningUser ||
                  cfgFolder1.strEnabledGroup != cfgFolder2.strEnabledGroup ||
                  cfgFolder1.strEnabledUser != cfgFolder2.strEnabledUser ||
                  cfgFolder1.strEncryptionGroup != cfgFolder2.strEncryptionGroup ||
                  cfgFolder1.strEncryptionUser != cfgFolder2.strEncryptionUser ||
                  cfgFolder1.strFormatConversionGroup != cfgFolder2.strFormatConversionGroup ||
                  cfgFolder1.strFormatConversionUser != cfgFolder2.strFormatConversionUser ||
                  cfgFolder1.strName != cfgFolder2.strName ||
                  cfgFolder1.strNameGroup != cfgFolder2.strNameGroup ||
                  cfgFolder1.strNameUser != cfgFolder2.strNameUser ||
                  cfgFolder1.strNotifiacationGroup != cfgFolder2.strNotifiacationGroup ||
                  cfgFolder1.strNotifiacationUser != cfgFolder2.strNotifiacationUser ||
                  cfgFolder1.strOfflinePath != cfgFolder2.strOfflinePath ||
                  cfgFolder1.strOwnershipGroup != cfgFolder2.strOwnershipGroup ||
                  cfgFolder1.strOwnershipUser != cfgFolder2.strOwnershipUser ||
                  cfgFolder1.strPassword != cfgFolder2.strPassword ||
                  cfgFolder1.strPasswordGroup != cfgFolder2.strPasswordGroup ||
                  cfgFolder1.strPasswordUser != cfgFolder2.strPasswordUser ||
                  cfgFolder1.strPath != cfgFolder2.strPath ||
                  cfgFolder1.strPathGroup != cfgFolder2.strPathGroup ||
                  cfgFolder1.strPathUser != cfgFolder2.strPathUser ||
                  cfgFolder1.strPurgeGroup != cfgFolder2.strPurgeGroup ||
                  cfgFolder1.strPurgeUser != cfgFolder2.strPurgeUser ||
                  cfgFolder1.strSyncFolderNameGroup != cfgFolder2.strSyncFolderNameGroup ||
                  cfgFolder1.strSyncFolderNameUser != cfgFolder2.strSyncFolderNameUser ||
                  cfgFolder1.strEncryptionFormatGroup != cfgFolder2.strEncryptionFormatGroup ||
                  cfgFolder1.strEncryptionFormatUser != cfgFolder2.strEncryptionFormatUser ||
                  cfgFolder1.strSupprotDocumentType != cfgFolder2.strSupprotDocumentType ||
                  cfgFolder1.strSupprotDocumentTypeGroup != cfgFolder2.strSupprotDocumentTypeGroup ||
                  cfgFolder1.strSupprotDocumentTypeUser != cfgFolder2.strSupprotDocumentTypeUser
             )
            {
                return true;
            }

            // Each mail or FTP sub-object is compared only when both records have one. If one
            // record has it and the other does not, this block finds no difference.
            if (cfgFolder1.clsAlternativeAutoFTP != null && cfgFolder2.clsAlternativeAutoFTP != null)
            {
                // The profile list comparison is order-sensitive (see IsDiffFTPProfileLsit), so
                // the same profiles in another order count as a change.
                if (cfgFolder1.clsAlternativeAutoFTP.strGroup != cfgFolder2.clsAlternativeAutoFTP.strGroup ||
                    cfgFolder1.clsAlternativeAutoFTP.strUser != cfgFolder2.clsAlternativeAutoFTP.strUser ||
                    cfgFolder1.clsAlternativeAutoFTP.uiEnable != cfgFolder2.clsAlternativeAutoFTP.uiEnable ||
                    IsDiffFTPProfileLsit(cfgFolder1.clsAlternativeAutoFTP.arrFTPProfileList, cfgFolder2.clsAlternativeAutoFTP.arrFTPProfileList) ||
                    cfgFolder1.clsAlternativeAutoFTP.uiFTPPrompt != cfgFolder2.clsAlternativeAutoFTP.uiFTPPrompt
                    )
                {
                    return true;
                }
            }
            if (cfgFolder1.clsAlternativeAutoMail != null && cfgFolder2.clsAlternativeAutoMail != null)
            {
                // The To, Cc and Bcc lists are each compared element by element in list order,
                // along with the subject, body, profile and prompt flags.
                if (cfgFolder1.clsAlternativeAutoMail.strGroup != cfgFolder2.clsAlternativeAutoMail.strGroup ||
                    cfgFolder1.clsAlternativeAutoMail.strMailBody != cfgFolder2.clsAlternativeAutoMail.strMailBody ||
                    cfgFolder1.clsAlternativeAutoMail.strMailSubject != cfgFolder2.clsAlternativeAutoMail.strMailSubject ||
                    IsDiffEMailAddressList(cfgFolder1.clsAlternativeAutoMail.arrToList, cfgFolder2.clsAlternativeAutoMail.arrToList) ||
                    IsDiffEMailAddressList(cfgFolder1.clsAlternativeAutoMail.arrCcList, cfgFolder2.clsAlternativeAutoMail.arrCcList) ||
                    IsDiffEMailAddressList(cfgFolder1.clsAlternativeAutoMail.arrBccList, cfgFolder2.clsAlternativeAutoMail.arrBccList) ||
                    cfgFolder1.clsAlternativeAutoMail.strUser != cfgFolder2.clsAlternativeAutoMail.strUser ||
                    cfgFolder1.clsAlternativeAutoMail.uiEnable != cfgFolder2.clsAlternativeAutoMail.uiEnable ||
                    cfgFolder1.clsAlternativeAutoMail.uiMailProfile != cfgFolder2.clsAlternativeAutoMail.uiMailProfile ||
                    cfgFolder1.clsAlternativeAutoMail.uiMailPrompt != cfgFolder2.clsAlternativeAutoMail.uiMailPrompt
                    )
                {
                    return true;
                }
            }
            if (cfgFolder1.clsAutoFTP != null && cfgFolder2.clsAutoFTP != null)
            {
                if (cfgFolder1.clsAutoFTP.strGroup != cfgFolder2.clsAutoFTP.strGroup ||
                    cfgFolder1.clsAutoFTP.strUser != cfgFolder2.clsAutoFTP.strUser ||
                    cfgFolder1.clsAutoFTP.uiEnable != cfgFolder2.clsAutoFTP.uiEnable ||
                    IsDiffFTPProfileLsit(cfgFolder1.clsAutoFTP.arrFTPProfileList, cfgFolder2.clsAutoFTP.arrFTPProfileList) ||
                    cfgFolder1.clsAutoFTP.uiFTPPrompt != cfgFolder2.clsAutoFTP.uiFTPPrompt
                    )
                {
                    return true;
                }
            }
            if (cfgFolder1.clsAutoMail != null && cfgFolder2.clsAutoMail != null)
            {
                if (cfgFolder1.clsAutoMail.strGroup != cfgFolder2.clsAutoMail.strGroup ||
                    cfgFolder1.clsAutoMail.strMailBody != cfgFolder2.clsAutoMail.strMailBody ||
                    cfgFolder1.clsAutoMail.strMailSubject != cfgFolder2.clsAutoMail.strMailSubject ||
                    IsDiffEMailAddressList(cfgFolder1.clsAutoMail.arrToList, cfgFolder2.clsAutoMail.arrToList) ||
                    IsDiffEMailAddressList(cfgFolder1.clsAutoMail.arrCcList, cfgFolder2.clsAutoMail.arrCcList) ||
                    IsDiffEMailAddressList(cfgFolder1.clsAutoMail.arrBccList, cfgFolder2.clsAutoMail.arrBccList) ||
                    cfgFolder1.clsAutoMail.strUser != cfgFolder2.clsAutoMail.strUser ||
                    cfgFolder1.clsAutoMail.uiEnable != cfgFolder2.clsAutoMail.uiEnable ||
                    cfgFolder1.clsAutoMail.uiMailProfile != cfgFolder2.clsAutoMail.uiMailProfile ||
                    cfgFolder1.clsAutoMail.uiMailPrompt != cfgFolder2.clsAutoMail.uiMailPrompt
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares two address lists position by position, casting each element to
        /// CfgWfMailAddressInfo. A different count returns true at once. Otherwise, the first index
        /// where name, address, entry ID, address-book fields, type or profile differ returns true.
        /// Order matters: [A, B] against [B, A] is reported as different even though the sets
        /// match. Two empty lists compare equal.
        /// </summary>
        internal bool IsDiffEMailAddressList(System.Collections.ArrayList arrEMailAddressList1, System.Collections.ArrayList arrEMailAddressList2)
        {
            if (arrEMailAddressList1.Count != arrEMailAddressList2.Count)
            {
                return true;
            }
            for (int i = 0; i < arrEMailAddressList1.Count; i++)
            {
                OptionManagement.CfgWfMailAddressInfo addressInfo = (OptionManagement.CfgWfMailAddressInfo)arrEMailAddressList1[i];
                OptionManagement.CfgWfMailAddressInfo addressInfo2 = (OptionManagement.CfgWfMailAddressInfo)arrEMailAddressList2[i];
                if (addressInfo.strName != addressInfo2.strName ||
                    addressInfo.strEmailAddress != addressInfo2.strEmailAddress ||
                    addressInfo.strEntryId != addressInfo2.strEntryId ||
                    addressInfo.strNotesAddressBook != addressInfo2.strNotesAddressBook ||
                    addressInfo.strNotesId != addressInfo2.strNotesId ||
                    addressInfo.strType != addressInfo2.strType ||
                    addressInfo.uiProfile != addressInfo2.uiProfile)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works like IsDiffEMailAddressList for FTP profiles. Lists of equal length are compared
        /// index by index on name, address and profile only, so any other fields of CfgWfFTPInfo do
        /// not affect the result.
        /// </summary>
        internal bool IsDiffFTPProfileLsit(System.Collections.ArrayList arrFTPProfileList1, System.Collections.ArrayList arrFTPProfileList2)
        {
            if (arrFTPProfileList1.Count != arrFTPProfileList2.Count)
            {
                return true;
            }
            for (int i = 0; i < arrFTPProfileList1.Count; i++)
            {
                OptionManagement.CfgWfFTPInfo ftpInfo = (OptionManagement.CfgWfFTPInfo)arrFTPProfileList1[i];
                OptionManagement.CfgWfFTPInfo ftpInfo2 = (OptionManagement.CfgWfFTPInfo)arrFTPProfileList2[i];
                if (ftpInfo.strName != ftpInfo2.strName ||
                    ftpInfo.strAddress != ftpInfo2.strAddress ||
                    ftpInfo.uiProfile != ftpInfo2.uiProfile)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Recomputes creation date, item count, size and size on disk for a Folder from its target
        /// path and, for network folders, its offline copy, then stores them on the folder. It
        /// returns false only for a null folder. If a network target is offline and there is no
        /// offline copy, the counts are stored as zero and the creation date keeps its previous
        /// value.
        /// </summary>
        internal bool UpdateFolderGeneralData(DSS.FolderLib.Folder folder)
        {
            if (folder == null)
            {
                return false;
            }

            // The previous creation date is kept unless a scan below replaces it, so an
            // unreachable network folder keeps its old date.
            System.DateTime dateTime = folder.CratedDate;
            long contents = 0;
            long size = 0;
            long sizeOnDisk = 0;

            bool isNetwork = DSS.FolderLib.Folder.IsNetworkFolder(folder.TargetPath);
            bool isWaitingList = false;

            if (folder.MyFolderType == FolderType.AdaptationWaitingList)
            {
                isWaitingList = true;
            }

            // Local folders are always scanned, and network folders are scanned only when
            // reachable. GetFolderSize also replaces dateTime, so the creation date comes from
            // this target scan.
            if (!isNetwork || DSS.FolderLib.Folder.IsOnline(folder.TargetPath))
            {
                this.GetFolderSize(out contents, out size, out sizeOnDisk, out dateTime, folder.TargetPath, folder.Extentions, false);
                // A waiting-list folder keeps its items in subdirectories. The top-level totals
                // are discarded and replaced by the sum of one non-recursive scan per immediate
                // subdirectory, made with isWaitingList set so that every matching file counts.
                // For example, subdirectories holding 3 and 4 matching files give contents 7. The
                // creation date from the top-level scan is kept.
                if (isWaitingList)
                {
                    contents = 0;
                    size = 0;
                    sizeOnDisk = 0;

                    DirectoryInfo info = new DirectoryInfo(folder.TargetPath);
                    foreach (DirectoryInfo dir in info.EnumerateDirectories())
                    {
                        long lcontents, lsize, lsizeOnDisk;
                        System.DateTime ldateTime;
                        this.GetFolderSize(out lcontents, out lsize, out lsizeOnDisk, out ldateTime, dir.FullName, folder.Extentions, true);
                        contents += lcontents;
                        size += lsize;
                        sizeOnDisk += lsizeOnDisk;
                    }
                }
            }
            // When a network folder has an existing offline copy, its totals are added on top of
            // the online ones, or stand alone when the target was offline. The offline scan's
            // creation date goes into odateTime and is not used.
            if (isNetwork && !string.IsNullOrEmpty(folder.OfflinePath) && Directory.Exists(folder.OfflinePath))
            {
                System.DateTime odateTime = DateTime.MinValue;
                long ocontents = 0;
                long osize = 0;
                long osizeOnDisk = 0;
                this.GetFolderSize(out ocontents, out osize, out osizeOnDisk, out odateTime,
                    folder.OfflinePath, folder.Extentions, false);
                if (isWaitingList)
                {
                    ocontents = 0;
                    osize = 0;
                    osizeOnDisk = 0;

                    DirectoryInfo info = new DirectoryInfo(folder.OfflinePath);
                    foreach (DirectoryInfo dir in info.EnumerateDirectories())
                    {
                        long lcontents, lsize, lsizeOnDisk;
                        System.DateTime ldateTime;
                        this.GetFolderSize(out lcontents, out lsize, out lsizeOnDisk, out ldateTime, dir.FullName, folder.Extentions, true);
                        ocontents += lcontents;
                        osize += lsize;
                        osizeOnDisk += lsizeOnDisk;
                    }
                }
                contents += ocontents;
                size += osize;
                sizeOnDisk += osizeOnDisk;
            }

            folder.CratedDate = dateTime;
            folder.Contents = contents;
            folder.Size = size;
            folder.SizeOnDisk = sizeOnDisk;

            return true;
        }

        /// <summary>
        /// Variant of UpdateFolderGeneralData for device folders reached over a VPN session. It
        /// makes one flat scan through the device directory API, with no waiting-list or
        /// offline-copy handling. An unreachable network target leaves the counts at zero and keeps
        /// the previous creation date.
        /// </summary>
        internal bool UpdateFolderGeneralData_DeviceVPN(DSS.FolderLib.Folder folder)
        {
            if (folder == null)
            {
                return false;
            }

            System.DateTime dateTime = folder.CratedDate;
            long contents = 0;
            long size = 0;
            long sizeOnDisk = 0;

            if (!DSS.FolderLib.Folder.IsNetworkFolder(folder.TargetPath) || DSS.FolderLib.Folder.IsOnline(folder.TargetPath))
            {
                GetFolderSize_DeviceVPN(out contents, out size, out sizeOnDisk, out dateTime, folder.TargetPath, folder.Extentions);
            }

            folder.CratedDate = dateTime;
            folder.Contents = contents;
            folder.Size = size;
            folder.SizeOnDisk = sizeOnDisk;

            return true;
        }

        /// <summary>
        /// set the wsfolder genera information by scanning the folder
        /// - createdate/contents/size/sizeondisak
        /// </summary>
        /// <param name="folderRef"></param>
        /// <returns></returns>
        internal bool SetFolderGeneralData(FolderReference folderRef, bool isForce = false)
        {
            // A reference without a target path cannot be matched to a Folder, so it is rejected.
            // Once past this check, the method returns true even if no Folder is found, and in
            // that case the reference is left unchanged.
            if (folderRef == null || folderRef.TargetPath == null || folderRef.TargetPath.PathIs == null)
            {
                return false;
            }

            DSS.FolderLib.Folder folder = this.GetFolder(folderRef.IDString);
            if (folder != null)
            {
                // get/update the data in Folder from the actual folder
                if (isForce || folder.CratedDate == DateTime.MinValue)
                {
                    // Device folders in VPN mode cannot be walked with the local file APIs, so
                    // they use the device directory wrapper instead.
                    if (this.IsDeviceFolder(folder) && DSS.WorkflowLib.RemoteSession.IsVpnMode)
                    {
                        this.UpdateFolderGeneralData_DeviceVPN(folder);
                    }
                    else
                    {
                        this.UpdateFolderGeneralData(folder);
                    }
                }

                // set the general folder data to the newly making folder
                folderRef.CratedDate = folder.CratedDate;
                folderRef.Contents = folder.Contents;
                folderRef.Size = folder.Size;
                folderRef.SizeOnDisk = folder.SizeOnDisk;
            }
            return true;
        }

        /// <summary>
        /// Joins the two 32-bit halves of a FILETIME into one 64-bit tick count for
        /// DateTime.FromFileTime. The low half is cast to uint before the OR to prevent sign
        /// extension. For example, with high = 1 and low = -1, the result is 0x1_FFFFFFFF. Without
        /// the cast, -1 would widen to all 64 bits set and erase the high half. Returns 0 if an
        /// exception is logged.
        /// </summary>
        public static long FILETIMEtoLong(System.Runtime.InteropServices.ComTypes.FILETIME fileTime)
        {
            long hFT2 = 0;

            try
            {
                hFT2 = (((long)fileTime.dwHighDateTime) << 32) | (uint)fileTime.dwLowDateTime;
            }
            catch (Exception ex)
            {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "FILETIMEtoLong", ex.Message);
            }

            return hFT2;
        }

        /// <summary>
        /// Scans one directory without recursion, using the Win32 find API. It sums file sizes,
        /// counts files whose extension is in extentions, and reads the directory's own creation
        /// time from its "." entry. On-disk size comes from a SetupAPI disk-space list queried for
        /// the folder's drive, and falls back to the plain byte total when that is not available.
        /// It returns false only for an empty path or null extension list. Exceptions are logged
        /// and true is still returned, with whatever totals were reached.
        /// </summary>
        internal bool GetFolderSize(out long contents, out long size, out long sizeOnDisk, out System.DateTime createDate, string folderPath, ArrayList extentions, bool isWaitingList = false)
        {
            contents = 0;
            size = 0;
            sizeOnDisk = 0;
            // The creation date defaults to the current time. It keeps that value when the "."
            // entry is not listed or the scan fails early.
            createDate = System.DateTime.Now;

            if (string.IsNullOrEmpty(folderPath) || extentions == null)
            {
                return false;
            }

            try
            {
                bool isDeviceFolder = IsDeviceFolder(folderPath);
                // Every file found is registered in this space list so the drive query below can
                // report the space the files take on disk rather than their byte length.
                IntPtr newDiskSpace = SetupCreateDiskSpaceList(System.IntPtr.Zero, 0U, 1U);
                WIN32_FIND_DATA findData;
                // The "*.*" pattern is appended with exactly one backslash, whether or not the
                // path already ends in one.
                IntPtr findHandler = FindFirstFile((folderPath.EndsWith("\\") ? folderPath + "*.*" : folderPath + "\\*.*"), out findData);
                if (findHandler != INVALID_HANDLE_VALUE)
                {
                    // A do-while is used because FindFirstFile already returned the first entry in
                    // findData, and it must be processed before FindNextFile is called.
                    do	// while (FindNextFile(findHandler, out findData))
                    {
                        // Subdirectories are not descended into and add nothing to size or count.
                        // Only the "." entry is used, for the folder's own creation time.
                        if ((findData.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                        {
                            // Directory is found. 
                            // Ignore "." and "..".
                            if (findData.cFileName == ".")
                            {
                                // folder path itself. just for getting creation date time.
                                createDate = DateTime.FromFileTime(FILETIMEtoLong(findData.ftCreationTime));
                            }
                        }
                        else
                        {
                            // File is found. 
                            string filePath = Path2.Combine(folderPath, findData.cFileName);
                            long fileSize = ((long)findData.nFileSizeHigh) * ((long)OPTIONMNG_FOLDER_TYPE_INVALID) + findData.nFileSizeLow;

                            // Every file adds to the sizes, including files whose extension is not
                            // in the list. Only the content count is filtered by extension.
                            size += fileSize;
                            if (newDiskSpace != IntPtr.Zero)
                            {
                                SetupAddToDiskSpaceList(newDiskSpace, filePath, (ulong)fileSize, 0U, IntPtr.Zero, 0U);
                            }

                            // Extensions are compared case-insensitively, and the loop stops at
                            // the first match, so a file counts at most once even if the list
                            // repeats an extension.
                            string ext = Path.GetExtension(findData.cFileName);
                            if (ext != null)
                            {
                                foreach (string checkExt in extentions)
                                {
                                    if (string.Compare(ext, checkExt, true) == 0)
                                    {
                                        // Which matching files count: all of them in a device
                                        // folder; files with the adaptation forward extension; all
                                        // files in a waiting-list scan. In every other case a file
                                        // counts only if its management file, whose name
                                        // GetManagementFileName derives from the file path, exists
                                        // next to it.
                                        if (isDeviceFolder)
                                        {
                                            contents++;
                                        }
                                        else
                                        {
                                            if (string.Compare(ADAPTATION_FWD_SUPPORT_EXT, checkExt, true) == 0)
                                            {
                                                contents++;
                                            }
                                            else if (isWaitingList)
                                            {
                                                contents++;
                                            }
                                            else
                                            {
                                                string fileFilePath = DSS.DictationXMLLib.DictationXML.GetManagementFileName(filePath);
                                                if (File.Exists(fileFilePath))
                                                {
                                                    contents++;
                                                }
                                            }
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                    } while (FindNextFile(findHandler, out findData));

                    FindClose(findHandler);
                }

                // The logical size is the fallback when the space list could not be created or the
                // drive query fails.
                sizeOnDisk = size;
                if (newDiskSpace != IntPtr.Zero)
                {
                    UInt64 newDiskUsage = 0;
                    string driveName = Path2.GetDrivePathNoSeparator(folderPath);
                    // The query needs a drive name without a trailing separator. An empty drive
                    // name skips the query and keeps the logical size.
                    if (driveName.Length > 0 && SetupQuerySpaceRequiredOnDrive(newDiskSpace, driveName, out newDiskUsage, IntPtr.Zero, 0) == true)
                    {
                        sizeOnDisk = (long)newDiskUsage;
                    }
                    SetupDestroyDiskSpaceList(newDiskSpace);
                }
            }
            catch (Exception ex)
            {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetFolderSize", string.Empty, ex);
            }

            return true;
        }

        /// <summary>
        /// Device-over-VPN counterpart of GetFolderSize that goes through the device wrapper. Each
        /// step has its own try block, so a failure is logged and the remaining steps still run. A
        /// failed creation-time read leaves the current time, a failed listing leaves zero files,
        /// and a failed size read for one file only drops that file's bytes. Only empty path or
        /// null extensions return false.
        /// </summary>
        internal bool GetFolderSize_DeviceVPN(out long contents, out long size, out long sizeOnDisk, out System.DateTime createDate, string folderPath, ArrayList extentions)
        {
            contents = 0;
            size = 0;
            sizeOnDisk = 0;
            createDate = System.DateTime.Now;

            if (string.IsNullOrEmpty(folderPath) || extentions == null)
            {
                return false;
            }

            try
            {
                // If the device creation time cannot be read, the date stays at the current time
                // set above.
                createDate = DSS.CFAWrapperLib.ClientDeviceDirectory.GetCreationTime(folderPath);
            }
            catch (System.Exception ex)
            {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetFolderSize_VPN", string.Format("CreateDate({0})", folderPath), ex);
            }

            // Starting from an empty array means a failed listing yields zero totals instead of a
            // null being enumerated.
            string[] files = new string[] { };
            try
            {
                files = DSS.CFAWrapperLib.ClientDeviceDirectory.GetFiles(folderPath);
            }
            catch (System.Exception ex)
            {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetFolderSize_VPN", string.Format("GetFiles({0})", folderPath), ex);
            }
            foreach (string filePath in files)
            {
                // file size
                try
                {
                    size += DSS.CFAWrapperLib.ClientDeviceFile.Length(filePath);
                }
                catch (System.Exception ex)
                {
                    DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetFolderSize_VPN", string.Format("Length({0})", filePath), ex);
                }

                // file size ondisk
                try
                {
                    sizeOnDisk += DSS.CFAWrapperLib.ClientDeviceFile.SizeOnDisk(filePath);
                }
                catch (System.Exception ex)
                {
                    DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetFolderSize_VPN", string.Format("SizeOnDisk({0})", filePath), ex);
                }

                string ext = Path.GetExtension(filePath);
                // There is no break after a match and no management-file check. Each file adds one
                // for every list entry its extension matches case-insensitively, so a list holding
                // ".x" twice counts a ".x" file twice.
                foreach (string checkext in extentions)
                {
                    if (string.Compare(ext, checkext, true) == 0)
                    {
                        contents++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the tree from root folder type 0.
        /// </summary>
        internal bool MakeFolderReferenceTree(out List<FolderReference> folderReferenceList)
        {
            return this.MakeFolderReferenceTree(out folderReferenceList, 0u);
        }

        /// <summary>
        /// Resolves the path to its folder type through the design facade, then builds the tree
        /// from that type.
        /// </summary>
        internal bool MakeFolderReferenceTree(out List<FolderReference> folderReferenceList, string rootFolderPath)
        {
            uint rootFolderType = this.folderDesignFacade.FindFolderType(rootFolderPath);
            return MakeFolderReferenceTree(out folderReferenceList, rootFolderType);
        }
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <param name="folderReferenceList"></param>
        /// <param name="rootFolderType"> must be virtual folder type on PC. </param>
        /// <returns></returns>
        internal bool MakeFolderReferenceTree(out List<FolderReference> folderReferenceList, uint rootFolderType)
        {
            folderReferenceList = new List<FolderReference>();

            FolderType folderType = this.folderDesignFacade.GetInnerFolderType(rootFolderType);
            FolderReference root = null;
            // The PC root has no concrete folder behind it, so a bare reference of that type is
            // created. Any other root is loaded like a normal PC folder.
            if (folderType == FolderType.PCRoot)
            {
                root = new FolderReference(folderType);
            }
            else
            {
                GetPCFolderReference(out root, rootFolderType, false);
            }
            if (root == null)
            {
                return false;
            }

            folderReferenceList.Add(root);

            IEnumerable<FolderManageInfo> subFolders = this.folderDesignFacade.GetSubFolders(rootFolderType);
            // Direct children are handled here so subfolder names can be corrected. Deeper levels
            // are filled by GetSubFolderReference recursing from each child.
            foreach (FolderManageInfo folderInfo in subFolders)
            {
                try
                {
                    DSS.FolderLib.FolderReference subFolder = null;
                    if (GetPCFolderReference(out subFolder, folderInfo.FolderType, false))
                    {
                        // The name of a subfolder is made to match the last segment of its path.
                        // For example, path "C:\\Work\\Drafts" with name "Draft" gets the name
                        // "Drafts".
                        if (subFolder.FolderType == FolderType.SubFolder)
                        {
                            string folderNameByPath = Path.GetFileName(subFolder.TargetPath.PathIs);
                            if (folderNameByPath != subFolder.TargetName.NameIs)
                            {
                                subFolder.TargetName.NameIs = folderNameByPath;
                                DSS.FileOperationLib.Log.Logging.Warn(CLASSNAME, "MakeFolderReferenceTree", "SubFolder name diff name={0}, path={1}", new Object[] { subFolder.TargetName.NameIs, folderNameByPath });
                            }
                        }

                        // SubFolders is created lazily, so a root with no loadable children keeps
                        // SubFolders as null rather than an empty list.
                        if (root.SubFolders == null)
                        {
                            root.SubFolders = new List<FolderReference>();
                        }
                        root.SubFolders.Add(subFolder);
                        GetSubFolderReference(folderInfo.FolderType, subFolder);
                    }
                }
                catch (System.Exception ex)
                {
                    DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetSubFolderReference", string.Empty, ex);
                }
            }
            return true;
        }
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Get the list of sub folder from option.
        /// </summary>
        /// <returns></returns>
        internal ResultCode GetSubFolderReference(uint parentFolderType, FolderReference parentFolderRef)
        {
            IEnumerable<FolderManageInfo> subFolders = this.folderDesignFacade.GetSubFolders(parentFolderType);
            foreach (FolderManageInfo folderInfo in subFolders)
            {
                try
                {
                    DSS.FolderLib.FolderReference folderRef = null;
                    if (GetPCFolderReference(out folderRef, folderInfo.FolderType, false))
                    {
                        if (parentFolderRef.SubFolders == null)
                        {
                            parentFolderRef.SubFolders = new List<FolderReference>();
                        }

                        parentFolderRef.SubFolders.Add(folderRef);

                        GetSubFolderReference(folderInfo.FolderType, folderRef);
                    }
                }
                catch (System.Exception ex)
                {
                    DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "GetSubFolderReference", string.Empty, ex);
                }
            }

            return ResultCode.SUCCESS;
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        // WSFolder : CreateFolderReference
        internal ResultCode CreateFolderReference(out DSS.FolderLib.FolderReference folderRef, OptionManagement.CfgFdFolder cfgFolder)
        {
            folderRef = null;

            if (cfgFolder == null)
            {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "CreateFolderReference", ResultCode.FAIL_INVALID_ARGUMENTS.ToString());
                return ResultCode.FAIL_INVALID_ARGUMENTS;
            }

            ResultCode result = ResultCode.FAIL_UNEXPECTED;
            try
            {
                FolderType innerType = folderDesignFacade.GetInnerFolderType(cfgFolder.uiType);
                // Virtual folders get a path only when their type allows a path change, and
                // otherwise are typed references. Non-virtual folders always get the stored path
                // plus the raw option type as an identifier.
                if (IsVirtualFolder(cfgFolder.uiType))
                {
                    if (this.IsPathChangeableFolder(innerType))
                    {
                        string folderPath = folderDesignFacade.PathFromOption(cfgFolder.strPath);
                        folderRef = new FolderReference(folderPath, innerType);
                    }
                    else
                    {
                        folderRef = new FolderReference(innerType);
                    }
                }
                else
                {
                    string targetPath = folderDesignFacade.PathFromOption(cfgFolder.strPath);
                    folderRef = new FolderReference(targetPath, innerType, (int)cfgFolder.uiType);
                }

                this.CopyFolderDataFromOption(cfgFolder, folderRef);
                // Only option types in the custom range are kept for the XML type: at least
                // OPTIONMNG_FOLDER_TYPE_CUSTOM and below 10000. Everything else becomes 0, so 9999
                // is kept when it is at or above the custom start, while 10000 gives 0.
                folderRef.TypeInXML = (uint)((cfgFolder.uiType >= OPTIONMNG_FOLDER_TYPE_CUSTOM && cfgFolder.uiType < 10000) ? (Int32)cfgFolder.uiType : 0);

                result = ResultCode.SUCCESS;
            }
            catch (System.Exception ex)
            {
                DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "CreateFolderReference", string.Empty, ex);
            }

            return result;
        }

        /// <summary>
        /// Resolves by the folder's target path through the path overload. A null folder returns
        /// FAIL_INVALID_ARGUMENTS with folderRef null.
        /// </summary>
        internal ResultCode CreateFolderReference(out DSS.FolderLib.FolderReference folderRef, DSS.FolderLib.Folder folder)
        {
            folderRef = null;

            if (folder == null)
            {
                return ResultCode.FAIL_INVALID_ARGUMENTS;
            }

            return this.CreateFolderReference(out folderRef, folder.TargetPath);
        }

        /// <summary>
        /// Tries three sources in order: a folder known to the design facade, then a device folder,
        /// then an offline folder. The last two build the reference from the loaded Folder's type
        /// and an ID looked up from its target path. If none applies, or the Folder cannot be
        /// loaded, it returns FAIL_UNEXPECTED with folderRef null.
        /// </summary>
        internal ResultCode CreateFolderReference(out FolderReference folderRef, string folderPath)
        {
            FolderManageInfo folderInfo = folderDesignFacade.GetFolder(folderPath);
            ResultCode result = ResultCode.FAIL_UNEXPECTED;
            folderRef = null;
            if (folderInfo != null)
            {
                // A folder known to the design facade is built from its folder type by another
                // overload, which may return its own result code.
                result = CreateFolderReference(out folderRef, folderInfo.FolderType);
            }
            else if (IsDeviceFolder(folderPath))
            {
                Folder folder = GetFolder(folderPath);
                if (folder != null)
                {
                    int folderId = GetFolderID(folder.TargetPath);
                    folderRef = new FolderReference(folderPath, folder.MyFolderType, folderId, true);
                    result = ResultCode.SUCCESS;
                }
            }
            else if (folderDesignFacade.IsOfflineFolder(folderPath))  // Offline folder, pass this process when use folderDesignFacade.FindFolderType().
            {
                Folder folder = GetFolder(folderPath);
                if (folder != null)
                {
                    int folderId = GetFolderID(folder.TargetPath);
                    folderRef = new FolderReference(folderPath, folder.MyFolderType, folderId, true);
                    result = ResultCode.SUCCESS;
                }
            }

            return result;
        }
    }
}
