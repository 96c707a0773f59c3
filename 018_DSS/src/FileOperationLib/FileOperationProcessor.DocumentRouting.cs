/*
 * Handles the document side of dictation handling. It copies a welcome sample once per module and
 * keeps side files in step when the folder watcher reports a rename. Its main job is routing a
 * dictation's linked document to an e-mail or FTP document outbox. MoveLinkDocumentForRouting
 * drives the routing: it builds a sender identity from how the dictation was received and resolves
 * receivers and mail text from author rules. It then confirms the document can be written,
 * encrypts it if required and moves it to the outbox. Author rules and profiles are read from
 * myOptionmanager. Folders have watching suspended around file copies, and their cached item lists
 * are changed only under each folder's workItemSync lock.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using Microsoft.Win32;

using DSS.UtilityLib;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.DictationXMLLib;
using DSS.DeviceOperation;
using DSS.WCSCommunicator;
using DSS.FileOperationLib.Log;
using NotesAddressConv = SOLLATRA.Mail.NotesAddressConv;

using static OptionManagement.OptionManager;

using OptionManagement;

namespace DSS.FileOperationLib
{
    partial class FileOperationProcessor
    {
        /// <summary>
        /// Copies the welcome sample recording into folder A once per module. A per-user registry
        /// value under FirstStartUp records that the copy was done, with the module name as the
        /// value name. Every early return before the final registry write leaves the flag unset, so
        /// the copy is tried again on a later call.
        /// </summary>
        internal void SampleVoiceCopy()
        {
            // With no folder design facade there is no folder A to resolve, so nothing happens and
            // the flag stays unset.
            if (folderDesignFacade == null)
            {
                return;
            }
            ComponentType myComponentType = DSS.UtilityLib.AppEnvironment.GetComponentType();
            // Only the dictation and transcription modules take part; any other component type
            // returns without touching the registry.
            if (myComponentType != ComponentType.DictationModule && myComponentType != ComponentType.TranscriptionModule)
            {
                return;
            }
            // This string is the registry value name, so each module keeps its own flag. Dictation
            // and transcription installs on one user profile each get one copy.
            string strTargetModule = myComponentType == ComponentType.DictationModule ? "DictationModule" : "TranscriptionModule";

            int nCopyed = 0;
            // The key is opened read-only. A missing key leaves nCopyed at 0, which means the
            // sample has never been copied.
            RegistryKey regKeyFirtStartup = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Minoza\\ODMSR8\\FirstStartUp", false);
            if (regKeyFirtStartup != null)
            {
                // GetValue returns the default 0 when the value is absent. The int cast matches
                // the int written further down, which is stored as a DWORD.
                nCopyed = (int)regKeyFirtStartup.GetValue(strTargetModule, 0);
                regKeyFirtStartup.Close();
            }
            // Any non-zero value means the copy already happened for this module.
            if (nCopyed != 0)
            {
                return;
            }

            string strWelcomePath = Path2.Combine(DSS.UtilityLib.AppEnvironment.GetFolderPath(SpecialFolderEx.MinozaShared), "SampleVoice\\Welcome.ds2");
            DSS.UtilityLib.FolderAccessChecker accessChecker = DSS.UtilityLib.FolderAccessChecker.GetInstance();

            DSS.FolderLib.FolderReference folderRefA = null;
            CreateFolderReference(out folderRefA, ConvertFolderTypes(FolderType.FolderA));
            // Folder A must resolve to a non-empty path; otherwise the method returns and the flag
            // stays unset.
            if (folderRefA == null || folderRefA.TargetPath == null || string.IsNullOrEmpty(folderRefA.TargetPath.PathIs))
            {
                return;
            }

            string strFolderAPath = folderRefA.TargetPath.PathIs;
            // An offline folder returns before the flag is written, so the copy is retried once
            // the folder is reachable.
            if (!accessChecker.IsOnline(strFolderAPath))
            {
                return;
            }
            // Copy errors are swallowed and the flag is still set below, so each module attempts
            // the copy only once. File.Copy without overwrite throws when Welcome.ds2 already
            // exists in folder A. A missing source file is skipped silently, and the flag is still
            // set.
            try
            {
                if (System.IO.File.Exists(strWelcomePath))
                {
                    System.IO.File.Copy(strWelcomePath, Path2.Combine(strFolderAPath, "Welcome.ds2"));
                }
            }
            catch (Exception)
            {
            }

            // CreateSubKey opens the key or creates it, so the first run also creates the
            // FirstStartUp key.
            regKeyFirtStartup = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Minoza\\ODMSR8\\FirstStartUp", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (regKeyFirtStartup != null)
            {
                regKeyFirtStartup.SetValue(strTargetModule, 1);
                regKeyFirtStartup.Close();
            }
        }

        /// <summary>
        /// Returns the file extension for the audio format set in the direct-recording workflow
        /// options. If those options come back null, the result is an empty string.
        /// </summary>
        internal string GetNewRecordingExtension()
        {
            string newRecordingExtension = string.Empty;
            OptionManagement.CfgWfDirectRecording directRecordingInfo;
            myOptionmanager.GetCfgWfDirectRecording(out directRecordingInfo);
            if (directRecordingInfo != null)
            {
                // The stored uiAudioFormat number is cast to the AudioFormat enum before its
                // extension is looked up.
                newRecordingExtension = PlayerLib.AudioUtilities.GetAudioFormatExtension((OptionManagement.AudioFormat)directRecordingInfo.uiAudioFormat);
            }
            return newRecordingExtension;
        }

        /// <summary>
        /// Runs after the folder watcher reports that a file was renamed. It renames the file's
        /// management file and instruction-comment file to match, then writes the new names into
        /// the management XML. Empty paths give InvalidArgumentValue, and any exception is logged
        /// and gives Failed. Otherwise the result is Success, even when nothing needed changing.
        /// </summary>
        internal ResultCode RenamedFileFromFolderWatcher(string oldPath, string newPath)
        {
            if (string.IsNullOrEmpty(oldPath) || string.IsNullOrEmpty(newPath))
            {
                return ResultCode.InvalidArgumentValue;
            }

            ResultCode result = ResultCode.Success;
            try
            {
                // Nothing is done when the renamed file is itself a management file or when the
                // new path no longer exists. The extension is compared against the lower-cased
                // management extension.
                if (Path.GetExtension(newPath) != DictationXML.MANAGE_FILE_EXT.ToLower() && File.Exists(newPath))
                {
                    string newManagementFile = DictationXML.GetManagementFileName(newPath);
                    string oldManagementFile = DictationXML.GetManagementFileName(oldPath);

                    bool moveManagementFile = false;
                    // The management file moves when the new one is absent and the old one exists.
                    // It also moves when the two names differ only in case: on a case-insensitive
                    // file system the new name already appears to exist in that case, so the first
                    // test alone would skip the rename.
                    if ((!File.Exists(newManagementFile) && File.Exists(oldManagementFile)) || newManagementFile.ToLower() == oldManagementFile.ToLower())
                    {
                        File.Move(oldManagementFile, newManagementFile);
                        moveManagementFile = true;
                    }

                    string newIC = FileOperationUtilities.GetInstructionCommentFileName(newPath);
                    string oldIC = FileOperationUtilities.GetInstructionCommentFileName(oldPath);
                    bool existIC = File.Exists(newIC);
                    // The instruction-comment file follows the same rule. existIC ends true if a
                    // comment file sits under the new name, either because it was already there or
                    // because it was moved now.
                    if (File.Exists(oldIC) && (!existIC || newIC.ToLower() == oldIC.ToLower()))
                    {
                        File.Move(oldIC, newIC);
                        existIC = true;
                    }

                    // The XML is only rewritten when this call moved the management file. A
                    // management file already present under the new name is left untouched.
                    if (moveManagementFile)
                    {
                        DictationXML xmlUtil = new DictationXML(newPath);
                        // The management file is locked across load, edit and save so that no
                        // other writer can interleave.
                        xmlUtil.Lock();
                        WorkItemProperties targetItem;
                        if (xmlUtil.LoadFromManageFile(out targetItem))
                        {
                            WorkItemProperties newItem = new WorkItemProperties(targetItem);
                            newItem.FileName = Path.GetFileName(newPath);
                            // The comment name is cleared when no instruction-comment file exists
                            // under the new name, so the XML never points at a missing file.
                            newItem.InstructionCommentName = existIC ? Path.GetFileName(newIC) : string.Empty;
                            // The new file and comment names are pushed into the XML helper's
                            // properties before validation and save.
                            xmlUtil.FileName = newItem.FileName;
                            xmlUtil.InstructionCommentName = newItem.InstructionCommentName;
                            xmlUtil.ValidateDictationXML("RenamedFileFromFolderWatcher");
                            xmlUtil.Save(targetItem);
                        }
                        xmlUtil.Unlock();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "RenamedFileFromFolderWatcher", string.Empty, ex);
                result = ResultCode.Failed;
            }
            return result;
        }

        /// <summary>
        /// Routes the document linked to a dictation into the document outbox chosen by the author
        /// rules. The order is: resolve the sender, find receivers and mail text, confirm the file
        /// is writable, encrypt, then move. Any step failing stops the chain before later steps
        /// touch files. targetDictationItem is passed by ref, so its LinkFilePath follows the
        /// document to its encrypted and moved locations. encryptPassword may be replaced by the
        /// reply password.
        /// </summary>
        internal ResultCode MoveLinkDocumentForRouting(ref DictationLib.WorkItemProperties targetDictationItem, string encryptPassword)
        {
            if (targetDictationItem == null)
            {
                return ResultCode.InvalidArgumentValue;
            }

            // A linked document path or a VR work document is required; with neither there is
            // nothing to route.
            if (string.IsNullOrEmpty(targetDictationItem.LinkFilePath) && string.IsNullOrEmpty(targetDictationItem.VRWorkDoc))
            {
                return ResultCode.InvalidParameter;
            }

            // When a VR work document is set, it is first associated with the dictation. The
            // dictation is then reloaded so that LinkFilePath, read just below, reflects that
            // association.
            if (!string.IsNullOrWhiteSpace(targetDictationItem.VRWorkDoc))
            {
                FolderReference folderReference;
                CreateFolderReference(out folderReference, targetDictationItem.FolderPath);

                DictationReference dictationReference = new DictationReference(targetDictationItem);
                CommandSpecification commandForDNS;

                AssociateDocument_ForDNS(targetDictationItem.VRWorkDoc, folderReference, dictationReference, out commandForDNS);

                GetLatestWorkitem(ref targetDictationItem);
            }

            // GetDirectoryName yields null or empty for an empty or root path, and such a document
            // cannot be located in a folder.
            string sourceDirPath = Path.GetDirectoryName(targetDictationItem.LinkFilePath);
            if (string.IsNullOrEmpty(sourceDirPath))
            {
                return ResultCode.InvalidParameter;
            }
            Folder sourceFolder = GetFolderFromPath(sourceDirPath);
            if (sourceFolder == null)
            {
                return ResultCode.InvalidParameter;
            }
            // Takes the folder's cached item for the document. This may be null when the cache has
            // no entry for that path.
            WorkItemProperties centralDocItem = GetWorkItemPropertiesFromCache(sourceFolder, targetDictationItem.LinkFilePath);
            if (targetDictationItem == null)
            {
                return ResultCode.InvalidParameter;
            }

            // The sender identity comes from how the dictation arrived, and e-mail takes
            // precedence over FTP. For e-mail, the From address is the address and the name is
            // empty. For FTP, the profile name serves as both name and address.
            AddressInformation senderInfo = null;
            if (targetDictationItem.ReceiveInfo != null)
            {
                if (targetDictationItem.ReceiveInfo.EMail != null)
                {
                    senderInfo = new AddressInformation();
                    senderInfo.Name = string.Empty;
                    senderInfo.addressName = targetDictationItem.ReceiveInfo.EMail.From;
                    senderInfo.profileID = targetDictationItem.ReceiveInfo.EMail.ProfileID;
                    senderInfo.profileType = OptionManagement.AuthorRuleSendType.EMail;
                }
                else if (targetDictationItem.ReceiveInfo.FTP != null)
                {
                    senderInfo = new AddressInformation();
                    senderInfo.Name = targetDictationItem.ReceiveInfo.FTP.Profile;
                    senderInfo.addressName = targetDictationItem.ReceiveInfo.FTP.Profile;
                    senderInfo.profileType = OptionManagement.AuthorRuleSendType.FTP;
                    senderInfo.profileID = targetDictationItem.ReceiveInfo.FTP.ProfileID;
                    // Profile ID 0 is treated as unknown and resolved by profile name. The lookup
                    // itself returns 0 when no profile has that name.
                    if (senderInfo.profileID == 0 && !string.IsNullOrEmpty(senderInfo.addressName))
                    {
                        senderInfo.profileID = FindFTPProfileID(senderInfo.addressName);
                    }
                }
            }

            // A dictation that arrived by neither e-mail nor FTP has no sender to match against
            // the rules, so it cannot be routed.
            if (senderInfo == null)
            {
                return ResultCode.InvalidParameter;
            }

            AddressInformation[] receiverAddressList;
            // Both rule lookups must succeed before any file is opened or changed. A missing
            // receiver list or mail text ends routing with InvalidParameter.
            ResultCode result = GetDocumentReceiver(senderInfo, out receiverAddressList);
            if (receiverAddressList == null || receiverAddressList.Length == 0 || result != ResultCode.Success)
            {
                return ResultCode.InvalidParameter;
            }

            string strEMailBody = string.Empty;
            string strEMailSubject = string.Empty;
            result = GetDocumentReceiverEMailInfo(senderInfo, out strEMailBody, out strEMailSubject);
            if (result != ResultCode.Success)
            {
                return ResultCode.InvalidParameter;
            }

            // ConfirmDocumentSave may show a retry dialog repeatedly. Its InvalidArgumentValue for
            // an empty path is reported here as InvalidParameter, and Cancel or any other code is
            // passed straight back.
            result = ConfirmDocumentSave(targetDictationItem.LinkFilePath);
            if (result == ResultCode.InvalidArgumentValue)
            {
                return ResultCode.InvalidParameter;
            }
            if (result != ResultCode.Success)
            {
                return result;
            }

            // With reply encryption done on DSS, a non-empty reply password overrides the caller's
            // password. The reply encryption setting is also copied onto the cached document item
            // so it travels with the document.
            if (targetDictationItem.ReplyEncryption != null && targetDictationItem.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.OnDSS)
            {
                if (!string.IsNullOrEmpty(targetDictationItem.ReplyEncryption.Password))
                {
                    encryptPassword = targetDictationItem.ReplyEncryption.Password;
                }
                if (centralDocItem != null)
                {
                    centralDocItem.ReplyEncryption = targetDictationItem.ReplyEncryption;
                }
            }

            // Encryption may replace centralDocItem with the newly written encrypted item, which
            // is why it is passed by ref. LinkFilePath is updated straight after so the dictation
            // keeps pointing at the current file.
            result = EncryptLinkDocumentFile(targetDictationItem, encryptPassword, ref centralDocItem, sourceFolder);
            if (result != ResultCode.Success)
            {
                return result;
            }
            targetDictationItem.LinkFilePath = centralDocItem.FilePath;

            string movedDocPath = string.Empty;
            // The move replaces centralDocItem again with the outbox copy. The dictation's link is
            // then pointed at that copy; movedDocPath is not used further here.
            result = MoveToDocumentOutbox(ref centralDocItem, sourceFolder, receiverAddressList, strEMailBody, strEMailSubject, out movedDocPath);
            if (result != ResultCode.Success)
            {
                return result;
            }
            targetDictationItem.LinkFilePath = centralDocItem.FilePath;
            return ResultCode.Success;
        }

        /// <summary>
        /// 送信先取得処理
        /// </summary>
        private ResultCode GetDocumentReceiver(AddressInformation senderInfo, out AddressInformation[] receiverAddressList)
        {
            // Scans the author rules in up to two passes. Pass 0 compares the rule's mail sender
            // with the full sender address string; pass 1 compares it with the address that
            // ExtractAddress pulled out, passing true as the extra flag. FTP rules are checked
            // only in pass 0, by profile ID. Rules with uiAutomatic 0 are skipped. The first
            // matching rule whose destination is 1 or 2 sets bFinish, which ends both loops.
            receiverAddressList = null;
            OptionManagement.CfgWfAuthorRule authorRuleInfo = null;
            OptionManagement.Return errRes = myOptionmanager.GetCfgWfAuthorRule(out authorRuleInfo);
            if (errRes != OptionManagement.Return.Ret_Ok)
            {
                return ResultCode.InvalidParameter;
            }
            if (authorRuleInfo == null || authorRuleInfo.cntAuthorRuleList == null || authorRuleInfo.cntAuthorRuleList.Count == 0)
            {
                return ResultCode.InvalidParameter;
            }

            List<AddressInformation> receiverAddressInfo = new List<AddressInformation>();
            bool bFinish = false;
            // When extraction fails, bAddress is false and the break after pass 0 prevents the
            // second pass.
            bool bAddress = true;
            string strAddress = string.Empty;
            if (!FileOperation.Instance.Processor.ExtractAddress(senderInfo.addressName, out strAddress))
            {
                bAddress = false;
            }
            // Example: a match at rule index 3 in pass 0 sets bFinish, stops the inner loop and
            // breaks out before pass 1. With no match in pass 0 and a successful extraction, pass
            // 1 scans every rule again using the extracted address.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < authorRuleInfo.cntAuthorRuleList.Count && !bFinish; i++)
                {
                    OptionManagement.CfgWfAuthorRuleDetail targetRowObj = (OptionManagement.CfgWfAuthorRuleDetail)authorRuleInfo.cntAuthorRuleList[i];
                    // Null entries and rules not flagged automatic never produce receivers here.
                    if (targetRowObj == null || targetRowObj.uiAutomatic == 0)
                    {
                        continue;
                    }
                    // A sender type of 1 pairs with the rule's mail sender entry and applies only
                    // to senders that came by e-mail.
                    if (senderInfo.profileType == OptionManagement.AuthorRuleSendType.EMail && targetRowObj.clsMailSender != null && targetRowObj.uiSenderType == 1)
                    {
                        bool bMatched = false;
                        if (j == 0)
                        {
                            bMatched = IsSameMailAddressForRouting(targetRowObj.clsMailSender, senderInfo.addressName);
                        }
                        else
                        {
                            bMatched = IsSameMailAddressForRouting(targetRowObj.clsMailSender, strAddress, true);
                        }
                        if (bMatched)
                        {
                            // Destination 1 yields a single To receiver built from the rule's own
                            // mail sender entry.
                            if (targetRowObj.uiSendDestination == 1)
                            {
                                AddressInformation addrInfo = new AddressInformation();
                                addrInfo.Name = targetRowObj.clsMailSender.strName;
                                addrInfo.addressName = targetRowObj.clsMailSender.strEmailAddress;
                                addrInfo.profileType = OptionManagement.AuthorRuleSendType.EMail;
                                uint notesID = 0;
                                // A Notes ID that does not parse leaves notesID at 0.
                                uint.TryParse(targetRowObj.clsMailSender.strNotesId, out notesID);
                                addrInfo.notesID = notesID;
                                addrInfo.notesAddressBook = targetRowObj.clsMailSender.strNotesAddressBook;
                                addrInfo.entryID = targetRowObj.clsMailSender.strEntryId;
                                addrInfo.profileID = targetRowObj.clsMailSender.uiProfile;
                                addrInfo.addressType = AddressInformation.AddressTypeNum.To;
                                receiverAddressInfo.Add(addrInfo);
                                bFinish = true;
                            }
                            else if (targetRowObj.uiSendDestination == 2)
                            {
                                if (targetRowObj.uiSendType == 1)
                                {
                                    receiverAddressInfo = GetAddressInformationListFromEMail(targetRowObj);
                                }
                                else
                                {
                                    receiverAddressInfo = GetAddressInformationListFromFTP(targetRowObj);
                                }
                                bFinish = true;
                            }
                        }
                    }
                    else if (senderInfo.profileType == OptionManagement.AuthorRuleSendType.FTP && targetRowObj.clsFTPSender != null && targetRowObj.uiSenderType == 2 && j != 1)
                    {
                        // FTP senders match on profile ID only; there is no address comparison.
                        if (targetRowObj.clsFTPSender.uiProfile != senderInfo.profileID)
                        {
                            continue;
                        }
                        if (targetRowObj.uiSendDestination == 1)
                        {
                            AddressInformation addrInfo = new AddressInformation();
                            addrInfo.Name = targetRowObj.clsFTPSender.strName;
                            // The address is the current name of the profile. It is empty when no
                            // profile with that ID exists any more.
                            addrInfo.addressName = FindFTPProfileName(targetRowObj.clsFTPSender.uiProfile);
                            addrInfo.profileType = OptionManagement.AuthorRuleSendType.FTP;
                            addrInfo.profileID = targetRowObj.clsFTPSender.uiProfile;
                            addrInfo.addressType = AddressInformation.AddressTypeNum.To;
                            receiverAddressInfo.Add(addrInfo);
                            bFinish = true;
                        }
                        else if (targetRowObj.uiSendDestination == 2)
                        {
                            if (targetRowObj.uiSendType == 1)
                            {
                                receiverAddressInfo = GetAddressInformationListFromEMail(targetRowObj);
                            }
                            else
                            {
                                receiverAddressInfo = GetAddressInformationListFromFTP(targetRowObj);
                            }
                            bFinish = true;
                        }
                    }
                }
                if (!bAddress || bFinish)
                {
                    break;
                }
            }
            // An empty result, such as a matched rule with no configured receivers or no matching
            // rule at all, is reported as InvalidParameter and leaves receiverAddressList null.
            if (receiverAddressInfo == null || receiverAddressInfo.Count == 0)
            {
                return ResultCode.InvalidParameter;
            }
            receiverAddressList = receiverAddressInfo.ToArray();
            return ResultCode.Success;
        }

        private ResultCode GetDocumentReceiverEMailInfo(AddressInformation senderInformation, out string strEMailBody, out string strEMailSubject)
        {
            // Finds the mail body and subject for the sender using the same two-pass matching as
            // GetDocumentReceiver. Unlike that method, it does not skip non-automatic rules or
            // rules with other destinations, and it returns at the first match of any kind. A
            // non-automatic match gives Success with empty strings.
            strEMailBody = string.Empty;
            strEMailSubject = string.Empty;

            OptionManagement.CfgWfAuthorRule authorRuleInfo = null;
            // The return code is ignored; a null rule set is checked instead.
            myOptionmanager.GetCfgWfAuthorRule(out authorRuleInfo);
            if (authorRuleInfo == null)
            {
                return ResultCode.InvalidParameter;
            }
            if (authorRuleInfo.cntAuthorRuleList == null || authorRuleInfo.cntAuthorRuleList.Count == 0)
            {
                return ResultCode.InvalidParameter;
            }

            bool bAddress = true;
            string strAddress = string.Empty;
            if (!FileOperation.Instance.Processor.ExtractAddress(senderInformation.addressName, out strAddress))
            {
                bAddress = false;
            }
            for (int pass = 0; pass < 2; pass++)
            {
                // The foreach casts every list entry to a rule detail as it iterates.
                foreach (OptionManagement.CfgWfAuthorRuleDetail targetRowObj in authorRuleInfo.cntAuthorRuleList)
                {
                    bool bMatched = false;
                    if (senderInformation.profileType == OptionManagement.AuthorRuleSendType.EMail && targetRowObj.uiSenderType == 1 && targetRowObj.clsMailSender != null)
                    {
                        if (pass == 0)
                        {
                            bMatched = IsSameMailAddressForRouting(targetRowObj.clsMailSender, senderInformation.addressName);
                        }
                        else
                        {
                            bMatched = IsSameMailAddressForRouting(targetRowObj.clsMailSender, strAddress, true);
                        }
                    }
                    else if (senderInformation.profileType == OptionManagement.AuthorRuleSendType.FTP && targetRowObj.uiSenderType == 2 && targetRowObj.clsFTPSender != null)
                    {
                        // FTP rules are only considered in the first pass, matching
                        // GetDocumentReceiver.
                        if (pass == 1)
                        {
                            continue;
                        }
                        if (senderInformation.profileID == targetRowObj.clsFTPSender.uiProfile)
                        {
                            bMatched = true;
                        }
                    }
                    if (bMatched)
                    {
                        // A matched rule that is not automatic still counts as success, but it
                        // supplies no body or subject.
                        if (targetRowObj.uiAutomatic == 0)
                        {
                            return ResultCode.Success;
                        }
                        else if (targetRowObj.uiSendType == 1)
                        {
                            strEMailBody = targetRowObj.strBody;
                            strEMailSubject = targetRowObj.strSubject;
                        }
                        return ResultCode.Success;
                    }
                }
                // Without an extracted address there is no second pass. Falling out of both passes
                // means no rule matched, and the routing caller stops on InvalidParameter.
                if (!bAddress)
                {
                    break;
                }
            }
            return ResultCode.InvalidParameter;
        }

        /// <summary>
        /// 送信先(E-mail)の取得処理
        /// </summary>
        private List<AddressInformation> GetAddressInformationListFromEMail(OptionManagement.CfgWfAuthorRuleDetail objRule)
        {
            // Builds e-mail receivers from the rule's To, Cc and Bcc lists, in that order. Index i
            // pairs each list in mailToAddrArr with its address type in mailToAddrTypeArr, so the
            // two lists must stay in the same order. A rule whose send type is not 1 gives an
            // empty list.
            List<AddressInformation> receiverList = new List<AddressInformation>();

            if (objRule.uiSendType != 1)
            {
                return receiverList;
            }

            ArrayList mailToAddrArr = new ArrayList();
            mailToAddrArr.Add(objRule.arrMailToReceiver);
            mailToAddrArr.Add(objRule.arrMailCcReceiver);
            mailToAddrArr.Add(objRule.arrMailBccReceiver);

            ArrayList mailToAddrTypeArr = new ArrayList();
            mailToAddrTypeArr.Add(AddressInformation.AddressTypeNum.To);
            mailToAddrTypeArr.Add(AddressInformation.AddressTypeNum.Cc);
            mailToAddrTypeArr.Add(AddressInformation.AddressTypeNum.Bcc);

            ArrayList arrayProfiles = null;
            // E-mail profiles are indexed by ID so that each receiver's profile protocol can be
            // checked. Hashtable.Add throws if two profiles share an ID.
            myOptionmanager.GetCfgMfEmailProfileList(out arrayProfiles);
            Hashtable htProfiles = new Hashtable();
            foreach (OptionManagement.CfgMfEmailProfile profile in arrayProfiles)
            {
                htProfiles.Add(profile.uiProfileId, profile);
            }

            for (int i = 0; i < mailToAddrArr.Count; i++)
            {
                ArrayList mailAddresInfo = mailToAddrArr[i] as ArrayList;
                foreach (OptionManagement.CfgWfMailAddressInfo addrInfo in mailAddresInfo)
                {
                    AddressInformation objMailAddressInfo = new AddressInformation();
                    objMailAddressInfo.profileType = OptionManagement.AuthorRuleSendType.EMail;

                    objMailAddressInfo.Name = addrInfo.strName;
                    string strAddress = addrInfo.strEmailAddress;
                    // The Hashtable indexer returns null for an unknown profile ID, and the
                    // address is then used as stored.
                    OptionManagement.CfgMfEmailProfile profile = (OptionManagement.CfgMfEmailProfile)htProfiles[addrInfo.uiProfile];
                    // Receivers whose profile has protocol value 5 have their address passed
                    // through NotesAddressConv.ConvAddress before use.
                    if (profile != null && profile.uiProtocol == 5)
                    {
                        strAddress = NotesAddressConv.ConvAddress(strAddress);
                    }
                    objMailAddressInfo.addressName = strAddress;
                    objMailAddressInfo.addressType = (AddressInformation.AddressTypeNum)mailToAddrTypeArr[i];

                    uint notesID = 0;
                    // A Notes ID that does not parse becomes 0.
                    uint.TryParse(addrInfo.strNotesId, out notesID);
                    objMailAddressInfo.notesID = notesID;
                    objMailAddressInfo.profileID = addrInfo.uiProfile;
                    objMailAddressInfo.notesAddressBook = addrInfo.strNotesAddressBook;
                    objMailAddressInfo.entryID = addrInfo.strEntryId;
                    receiverList.Add(objMailAddressInfo);
                }
            }

            return receiverList;
        }

        /// <summary>
        /// 送信先(FTP)の取得処理
        /// </summary>
        private List<AddressInformation> GetAddressInformationListFromFTP(OptionManagement.CfgWfAuthorRuleDetail objRule)
        {
            // Builds one To receiver per FTP receiver in the rule. Receivers whose profile no
            // longer exists are dropped silently, so a rule with only stale profiles gives an
            // empty list and routing stops upstream. A send type other than 2 gives an empty list.
            List<AddressInformation> receiverList = new List<AddressInformation>();

            if (objRule.uiSendType != 2)
            {
                return receiverList;
            }

            foreach (OptionManagement.CfgWfFTPInfo ftpInfo in objRule.arrFTPReceiver)
            {
                AddressInformation objFtpAddressInfo = new AddressInformation();
                objFtpAddressInfo.profileType = OptionManagement.AuthorRuleSendType.FTP;
                objFtpAddressInfo.addressType = AddressInformation.AddressTypeNum.To;

                OptionManagement.CfgMfFTPProfile ftpProfileInfo = null;
                myOptionmanager.GetCfgMfFTPProfile(ftpInfo.uiProfile, out ftpProfileInfo);
                if (ftpProfileInfo != null)
                {
                    objFtpAddressInfo.Name = ftpProfileInfo.strProfileName;
                    // The profile name serves as both display name and address, matching how an
                    // FTP sender is described when routing starts.
                    objFtpAddressInfo.addressName = ftpProfileInfo.strProfileName;
                    objFtpAddressInfo.profileID = ftpProfileInfo.uiProfileId;
                    receiverList.Add(objFtpAddressInfo);
                }
            }
            return receiverList;
        }

        /// <summary>
        /// Searches the FTP profiles for the first one whose name equals profileName under
        /// String.CompareTo, a culture-sensitive comparison. It returns 0 when the list cannot be
        /// read or nothing matches, the same value callers treat as an unknown profile.
        /// </summary>
        private UInt32 FindFTPProfileID(string profileName)
        {
            ArrayList arrayFtpProf;
            OptionManagement.Return errRes = myOptionmanager.GetCfgMfFTPProfileList(out arrayFtpProf);
            if (errRes != OptionManagement.Return.Ret_Ok || arrayFtpProf == null || arrayFtpProf.Count == 0)
            {
                return 0;
            }
            for (int i = 0; i < arrayFtpProf.Count; i++)
            {
                OptionManagement.CfgMfFTPProfile ftpProfile = (OptionManagement.CfgMfFTPProfile)arrayFtpProf[i];
                if (ftpProfile.strProfileName.CompareTo(profileName) == 0)
                {
                    return ftpProfile.uiProfileId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reverse of FindFTPProfileID. It returns the name of the first FTP profile with the given
        /// ID, or an empty string when the list cannot be read or no profile has that ID.
        /// </summary>
        private string FindFTPProfileName(UInt32 profileID)
        {
            ArrayList arrayFtpProf;
            OptionManagement.Return errRes = myOptionmanager.GetCfgMfFTPProfileList(out arrayFtpProf);
            if (errRes != OptionManagement.Return.Ret_Ok || arrayFtpProf == null || arrayFtpProf.Count == 0)
            {
                return string.Empty;
            }
            for (int i = 0; i < arrayFtpProf.Count; i++)
            {
                OptionManagement.CfgMfFTPProfile ftpProfile = (OptionManagement.CfgMfFTPProfile)arrayFtpProf[i];
                if (ftpProfile.uiProfileId == profileID)
                {
                    return ftpProfile.strProfileName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the name of the first e-mail profile with the given ID, or an empty string if
        /// none matches. The outbox move uses it to label the e-mail delivery.
        /// </summary>
        private string FindEmailProfileName(UInt32 profileID)
        {
            ArrayList arrayEmailProf;
            OptionManagement.Return errRes = myOptionmanager.GetCfgMfEmailProfileList(out arrayEmailProf);
            if (errRes != OptionManagement.Return.Ret_Ok || arrayEmailProf == null || arrayEmailProf.Count == 0)
            {
                return string.Empty;
            }
            for (int i = 0; i < arrayEmailProf.Count; i++)
            {
                OptionManagement.CfgMfEmailProfile emailProfile = (OptionManagement.CfgMfEmailProfile)arrayEmailProf[i];
                if (emailProfile.uiProfileId == profileID)
                {
                    return emailProfile.strProfileName;
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Tests writability by opening the document for writing and closing it at once. While the
        /// test fails, it shows the routing save-confirmation dialog: Retry tests again, and any
        /// other answer ends with Cancel. File.OpenWrite opens or creates the file, so a missing
        /// file in a writable location counts as writable.
        /// </summary>
        internal ResultCode ConfirmDocumentSave(string documentFilePath)
        {
            if (string.IsNullOrEmpty(documentFilePath))
            {
                return ResultCode.InvalidArgumentValue;
            }

            bool bWritable = false;
            bool bCancel = false;
            do
            {
                // The flag is reset on each attempt so that a retry is judged only by its own
                // open.
                bWritable = false;
                System.IO.FileStream fs = null;
                try
                {
                    // An exception, for example a sharing violation while the document is still
                    // open in an editor, is logged and treated as not writable.
                    fs = File.OpenWrite(documentFilePath);
                }
                catch (Exception ex)
                {
                    Logging.Warn(CLASSNAME, "ConfirmDocumentSave", "書き込み権限でOpenできませんでした : " + documentFilePath, ex);
                    bWritable = false;
                }

                if (fs == null)
                {
                    bWritable = false;
                }
                else
                {
                    if (fs.CanWrite)
                    {
                        bWritable = true;
                    }
                    else
                    {
                        bWritable = false;
                        Logging.Warn(CLASSNAME, "ConfirmDocumentSave", "書き込み不可能です : " + documentFilePath);
                    }
                    // The stream is closed straight away so the check holds no handle that would
                    // block the encryption or move that follows.
                    fs.Close();
                }

                if (bWritable == false)
                {
                    // A new dialog instance is shown for each failed attempt.
                    DialogResult dr = (new CommonGUILib.ConfirmSaveLinkDocument(CommonGUILib.ConfirmSaveLinkDocument.DialogType.Routing)).ShowDialog();
                    if (dr != System.Windows.Forms.DialogResult.Retry)
                    {
                        bCancel = true;
                        break;
                    }
                }
            } while (bWritable == false && bCancel == false);
            // Writability can only still be false here when the user chose something other than
            // Retry.
            if (bWritable == false)
            {
                return ResultCode.Cancel;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Encrypts the linked document when the dictation is encrypted or asks for reply
        /// encryption on DSS, and the document is not already encrypted. In every other case it
        /// returns Success without changes. The password is the caller's, otherwise the dictation's
        /// default decrypt password. If neither exists, the document stays unencrypted and the
        /// result is still Success.
        /// </summary>
        private ResultCode EncryptLinkDocumentFile(DictationLib.WorkItemProperties targetDictationItem, string encryptPassword, ref DictationLib.WorkItemProperties targetDocumentItem, FolderLib.Folder docFolder)
        {
            if (targetDictationItem == null || targetDocumentItem == null || docFolder == null)
            {
                return ResultCode.InvalidArgumentValue;
            }

            bool onDssEnryption = false;
            if (targetDictationItem.ReplyEncryption != null && targetDictationItem.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.OnDSS)
            {
                onDssEnryption = true;
            }
            if ((targetDictationItem.IsEncrypted || onDssEnryption) && !targetDocumentItem.IsEncrypted)
            {
                if (string.IsNullOrEmpty(encryptPassword))
                {
                    GetDefaultDecryptPassword(targetDictationItem, out encryptPassword);
                }
                if (string.IsNullOrEmpty(encryptPassword))
                {
                    return ResultCode.Success;
                }

                // Watching is suspended so the folder watcher does not react to the files written
                // by the encrypting copy. Every exit after this point resumes it.
                docFolder.SuspendWatch();
                FolderReference outBoxFolderReference = null;
                // Resolves a folder reference for the document's own folder, so the encrypted copy
                // is written into the same folder.
                GetPCFolderReference(out outBoxFolderReference, docFolder, false);
                if (outBoxFolderReference == null)
                {
                    docFolder.ResumeWatch();
                    return ResultCode.Failed;
                }
                // FileCopyAutoConvert writes the encrypted copy using the password, with no format
                // conversion requested. It returns the new item and, possibly, an old item that it
                // replaced.
                FileCopyAutoConvert myProcess = new FileCopyAutoConvert(outBoxFolderReference, targetDocumentItem);
                myProcess.UpdateProgress = null;
                myProcess.EncryptPassword = encryptPassword;
                myProcess.ConvertFormat = default(OptionManagement.AudioFormat);

                WorkItemProperties newItem = null;
                WorkItemProperties oldItem = null;
                ResultCode result = myProcess.Execute(false, out newItem, out oldItem);
                if (result == ResultCode.Success)
                {
                    FileOperation.Instance.Processor.OperationLog.ItemEncrypted(targetDocumentItem);
                    // The cache is updated under the folder lock: any replaced item and the
                    // original document are removed, the encrypted item is added, and links are
                    // redirected to its path. Other threads therefore never see the folder
                    // half-updated.
                    lock (docFolder.workItemSync)
                    {
                        if (oldItem != null)
                        {
                            docFolder.DeleteItem(oldItem, FolderLib.Folder.EventType.Innner);
                        }
                        docFolder.DeleteItem(targetDocumentItem, FolderLib.Folder.EventType.Innner);
                        docFolder.AddItem(newItem, FolderLib.Folder.EventType.Innner);
                        bool updatedTargetFile;
                        UpdateLinkedItemTargetFile(targetDocumentItem, newItem.FilePath, out updatedTargetFile);
                    }
                    // The caller's reference now points at the encrypted item, which
                    // MoveLinkDocumentForRouting then moves to the outbox.
                    targetDocumentItem = newItem;
                }
                docFolder.ResumeWatch();

                if (result == ResultCode.Success)
                {
                    // The change notice is sent only after watching resumes, and only on success.
                    // A failed copy returns its own result code instead.
                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.ChangedItemNotice();
                }
                else
                {
                    return result;
                }
            }
            return ResultCode.Success;
        }

        private ResultCode MoveToDocumentOutbox(ref DictationLib.WorkItemProperties targetDocumentItem, FolderLib.Folder docFolder, AddressInformation[] receiverList, string strEMailBody, string strEMailSubject, out string movedDocPath)
        {
            // Copies the document into the e-mail or FTP document outbox and attaches a delivery
            // reservation built from the receiver list. It then moves the item between the two
            // folder caches and requests sending if auto-send is on. The caller's reference is
            // replaced with the outbox item.
            movedDocPath = null;
            if (targetDocumentItem == null || docFolder == null)
            {
                return ResultCode.FileNotFound;
            }
            if (receiverList == null || receiverList.Length == 0)
            {
                return ResultCode.InvalidParameter;
            }

            FolderReference docOutBox;
            FolderType targetFolderType = FolderType.DocumentOutBox;
            // Only the first receiver chooses the outbox. For a list of [FTP, EMail], the copy
            // goes to the FTP document folder, although both e-mail and FTP delivery data are
            // still built below.
            if (receiverList[0].profileType == OptionManagement.AuthorRuleSendType.EMail)
            {
                targetFolderType = FolderType.DocumentEMail;
            }
            else if (receiverList[0].profileType == OptionManagement.AuthorRuleSendType.FTP)
            {
                targetFolderType = FolderType.DocumentFTP;
            }
            else
            {
                return ResultCode.FileNotFound;
            }
            if (GetPCFolderReference(out docOutBox, targetFolderType, false) == false)
            {
                return ResultCode.Failed;
            }
            if (docOutBox == null)
            {
                return ResultCode.Failed;
            }

            FolderLib.Folder targetFolder = GetFolderFromPath(docOutBox.TargetPath.PathIs);
            if (targetFolder == null)
            {
                return ResultCode.Failed;
            }

            // Both folders stop watching during the copy. The code below resumes both whether or
            // not the copy succeeded.
            docFolder.SuspendWatch();
            targetFolder.SuspendWatch();

            string newFilePath = string.Empty;
            // Checks for a name clash in the outbox. Only whether the resolution is to overwrite
            // is used; the suggested name is not.
            FileOperationUtilities.ResolveFileAction resolveResult = FileOperationUtilities.GetResolveFileName(Path2.Combine(targetFolder.TargetPath, targetDocumentItem.FileName), out newFilePath);

            FileCopyAutoConvert myProcess = new FileCopyAutoConvert(docOutBox, targetDocumentItem);
            myProcess.UpdateProgress = null;
            myProcess.ConvertFormat = default(OptionManagement.AudioFormat);
            //自動ファイル名補正を設定する。
            if (resolveResult != FileOperationUtilities.ResolveFileAction.Overwrite)
            {
                myProcess.AutoRename = true;
            }
            else
            {
                myProcess.AutoRename = false;
            }

            WorkItemProperties newItem = null;
            WorkItemProperties oldItem = null;
            ResultCode result = myProcess.Execute(false, out newItem, out oldItem);
            if (result == ResultCode.Success)
            {
                movedDocPath = newItem.FilePath;
                // The outbox item is marked as sending and waiting to send, so it waits for the
                // send operation.
                newItem.DictationProcess = DictationProcess.Sending;
                newItem.DictationStatus = DictationStatus.WaitingSend;
                Delivery myDelivery = new Delivery();

                EMailData myEMailInfo = null;
                FTPData myFtpInfo = null;
                int nLoop;
                // One EMailData object is shared by all e-mail receivers, and body and subject are
                // set once. ProfileID, Profile and Guid are overwritten for each receiver, so the
                // last e-mail receiver decides them. For example, To A with profile 1 and Cc B
                // with profile 2 leaves profile 2 and the Guid made for B.
                for (nLoop = 0; nLoop < receiverList.Length; nLoop++)
                {
                    if (receiverList[nLoop].profileType == OptionManagement.AuthorRuleSendType.EMail)
                    {
                        if (myEMailInfo == null)
                        {
                            myEMailInfo = new EMailData();
                            myEMailInfo.Body = strEMailBody;
                            myEMailInfo.Subject = strEMailSubject;
                        }
                        myEMailInfo.ProfileID = receiverList[nLoop].profileID;
                        myEMailInfo.Profile = FindEmailProfileName(receiverList[nLoop].profileID);
                        myEMailInfo.Guid = System.Guid.NewGuid();
                        //宛先リストを作成する。
                        EMailAddress myEMailAddress;
                        myEMailAddress = new EMailAddress();
                        myEMailAddress.DispName = receiverList[nLoop].Name;
                        myEMailAddress.Address = receiverList[nLoop].addressName;
                        myEMailAddress.ID = receiverList[nLoop].notesID;
                        myEMailAddress.AddressPath = receiverList[nLoop].notesAddressBook;
                        myEMailAddress.ProfileID = receiverList[nLoop].profileID;
                        // The entry ID is held as Base64 text and decoded to bytes for the
                        // address.
                        myEMailAddress.EntryID = Convert.FromBase64String(receiverList[nLoop].entryID);
                        // Each of the To, Cc and Bcc lists is created on its first receiver, so a
                        // null list means there are no receivers of that type.
                        if (receiverList[nLoop].addressType == AddressInformation.AddressTypeNum.To)
                        {
                            if (myEMailInfo.To == null)
                            {
                                myEMailInfo.To = new EMailAddressList();
                            }
                            myEMailInfo.To.Add(myEMailAddress);
                        }
                        else if (receiverList[nLoop].addressType == AddressInformation.AddressTypeNum.Cc)
                        {
                            if (myEMailInfo.Cc == null)
                            {
                                myEMailInfo.Cc = new EMailAddressList();
                            }
                            myEMailInfo.Cc.Add(myEMailAddress);
                        }
                        else if (receiverList[nLoop].addressType == AddressInformation.AddressTypeNum.Bcc)
                        {
                            if (myEMailInfo.Bcc == null)
                            {
                                myEMailInfo.Bcc = new EMailAddressList();
                            }
                            myEMailInfo.Bcc.Add(myEMailAddress);
                        }
                    }
                    else if (receiverList[nLoop].profileType == OptionManagement.AuthorRuleSendType.FTP)
                    {
                        // FTP receivers share one FTPData object, and each one adds a profile by
                        // name and ID.
                        if (myFtpInfo == null)
                        {
                            myFtpInfo = new FTPData();
                        }
                        //転送先情報
                        FTPProfile myProfile;
                        myProfile = new FTPProfile();
                        myProfile.Name = receiverList[nLoop].addressName;
                        myProfile.ID = receiverList[nLoop].profileID;
                        myFtpInfo.Profiles.Add(myProfile);
                    }
                }
                myDelivery.EMail = myEMailInfo;
                myDelivery.FTP = myFtpInfo;
                // The reservation records the current local time as its delivery date.
                myDelivery.DelivDate = System.DateTime.Now;
                newItem.SendReservationInfo = myDelivery;

                // The reservation and new status are written to the outbox item's management XML,
                // under its lock, before either cache changes.
                DictationXML myXmlForManagement = new DictationXML(newItem.FilePath, newItem.ObjectKind);
                myXmlForManagement.Lock();
                myXmlForManagement.SaveAll(newItem);
                myXmlForManagement.Unlock();

                // The source cache drops the original document and any item the copy replaced. The
                // target cache then gains the new item. Each folder's lock is taken separately,
                // one after the other.
                lock (docFolder.workItemSync)
                {
                    if (oldItem != null)
                    {
                        docFolder.DeleteItem(oldItem, FolderLib.Folder.EventType.Innner);
                    }
                    docFolder.DeleteItem(targetDocumentItem, FolderLib.Folder.EventType.Innner);
                }

                lock (targetFolder.workItemSync)
                {
                    targetFolder.AddItem(newItem, FolderLib.Folder.EventType.Innner);
                    bool updatedTargetFile;
                    // Items linked to the original document are pointed at the outbox copy's path.
                    UpdateLinkedItemTargetFile(targetDocumentItem, newItem.FilePath, out updatedTargetFile);
                }
                targetDocumentItem = newItem;
            }
            docFolder.ResumeWatch();
            targetFolder.ResumeWatch();

            if (result == ResultCode.Success)
            {
                SyncNotify syncNotify = new SyncNotify();
                syncNotify.ChangedItemNotice();

                // A send request is issued only after a successful move and only when auto-send is
                // enabled for the outbox.
                if (IsOutBoxAutoSend() == true)
                {
                    SendRequestTransferOperation();
                }
            }
            return result;
        }

    }
}
