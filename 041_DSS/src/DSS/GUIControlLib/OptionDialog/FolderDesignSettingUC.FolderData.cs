/*
 * Moves folder settings between option-backed FolderReference objects and the per-folder
 * DictationFolderPropertyPage editors, in both directions. LoadFolderData copies each setting of
 * one FolderReference onto a page, using false, "" or STANDARD when a setting is absent, and
 * subscribes the page's profile-creation event. UpdateFolderList reloads the folders whose type
 * numbers were queued in _arrChangedFolders and refreshes the text and check state of their tree
 * nodes. SetFolderData walks _hstFolderProperties and compares each subfolder page with its parent
 * page. A subfolder that now differs from its parent gets its own CfgFdFolder entry; one that
 * matches its parent again has its entry removed. It then re-parents moved nodes, writes all
 * collected entries in one SetCfgFdFolders call and calls SetHash, and returns false only when
 * that batch write reports FAILURE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.FolderLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class FolderDesignSettingUC : SettingUC
    {
        #region private method

        /// <summary>
        /// set each value that is set from OptionManger to control
        /// </summary>
        /// <param name="objFolder">object class that has folder properties</param>
        private void LoadFolderData(FolderReference objFolder, ref DictationFolderPropertyPage objFolderPropertyPage)
        {
            // General Category have not control,only struct,default not visible
            objFolderPropertyPage.VisibledGeneralCategory = false;

            // folder valid
            objFolderPropertyPage.Enabled = ((objFolder.Enabled != null) && objFolder.Enabled.Enabled);

            // Validity of folder can't be changed
            objFolderPropertyPage.EnabledLocked = ((objFolder.Enabled != null) && objFolder.Enabled.Locked);
            // folder name
            objFolderPropertyPage.NameDummy = objFolder.TargetName != null ? objFolder.TargetName.NameIs : "";

            // Folder can't be changed
            objFolderPropertyPage.NameLocked = ((objFolder.TargetName != null) && objFolder.TargetName.Locked);

            // synchronize folder name
            objFolderPropertyPage.SynchronizeFolderName = ((objFolder.SyncFolderName != null) && objFolder.SyncFolderName.Enabled);

            // folder name synchronism can't be changed
            objFolderPropertyPage.SynchronizeFolderNameLocked = ((objFolder.SyncFolderName != null) && objFolder.SyncFolderName.Locked);

            // folder path
            objFolderPropertyPage.Path = objFolder.TargetPath != null ? objFolder.TargetPath.PathIs : "";

            // Folder path can't be changed
            objFolderPropertyPage.PathLocked = ((objFolder.TargetPath != null) && objFolder.TargetPath.Locked);

            // password
            objFolderPropertyPage.Password = objFolder.Password != null ? objFolder.Password.PasswordIs : "";

            //  encryption
            objFolderPropertyPage.Encryption = ((objFolder.AutoEncryption != null) && objFolder.AutoEncryption.Enabled);

            // ency. can't be changed
            objFolderPropertyPage.EncryptionLocked = ((objFolder.AutoEncryption != null) && objFolder.AutoEncryption.Locked);

            // password
            objFolderPropertyPage.Password = objFolder.Password != null ? objFolder.Password.PasswordIs : "";

            // Password can't be changed
            objFolderPropertyPage.PasswordLocked = ((objFolder.Password != null) && objFolder.Password.Locked);

            // encrypt function
            objFolderPropertyPage.EncryptionFormat = objFolder.EncryptionFormat != null ? objFolder.EncryptionFormat.EncryptionFormatIs : EncryptionFormatType.STANDARD;

            // permission set
            objFolderPropertyPage.Ownership = ((objFolder.Ownership != null) && objFolder.Ownership.Enabled);

            // Permission set can't be changed
            objFolderPropertyPage.OwnershipLocked = ((objFolder.Ownership != null) && objFolder.Ownership.Locked);

            // support document type 
            objFolderPropertyPage.SupportDocumentType = objFolder.SupprotDocumentType != null ? objFolder.SupprotDocumentType.SupprotDocumentTypeIs : "";

            // Support document type can't be changed
            objFolderPropertyPage.SupportDocumentTypeLocked = ((objFolder.SupprotDocumentType != null) && objFolder.SupprotDocumentType.Locked);

            // auto download
            objFolderPropertyPage.AutoDownload = ((objFolder.AutoDownload != null) && objFolder.AutoDownload.Enabled);

            // Auto Download can't be changed
            objFolderPropertyPage.AutoDownloadLocked = ((objFolder.AutoDownload != null) && objFolder.AutoDownload.Locked);

            // 
            // Audio file format conversion setting
            //  ----start----
            objFolderPropertyPage.FormatConversion.Enabled = ((objFolder.AutoConversion != null) && objFolder.AutoConversion.Enabled);
            // Format is copied only when an AutoConversion setting exists; without one the page
            // keeps its current AudioFormatValue, while Enabled, OriginalDeletion and Locked fall
            // back to false.
            if (objFolder.AutoConversion != null)
            {
                objFolderPropertyPage.FormatConversion.AudioFormatValue = objFolder.AutoConversion.Format;
            }
            objFolderPropertyPage.FormatConversion.OriginalDeletion = ((objFolder.AutoConversion != null) && objFolder.AutoConversion.OriginalDeletion);
            objFolderPropertyPage.FormatConversion.Locked = ((objFolder.AutoConversion != null) && objFolder.AutoConversion.Locked);
            //  ----end----

            // 
            // Background Speech Recognition
            //

            // Auto Text Conversion
            if (objFolder.BackgroundSR != null)
            {
                // When BackgroundSR is null, none of these page values are assigned, so the page
                // keeps its own defaults; TargetFile goes through
                // BackgroundSpeechRecognition.ToText instead of being copied directly.
                objFolderPropertyPage.BackgroundSpeechRecognition.AutoEnqueue = objFolder.BackgroundSR.AutoEnqueue;
                objFolderPropertyPage.BackgroundSpeechRecognition.TargetFile = BackgroundSpeechRecognition.ToText(objFolder.BackgroundSR.TargetFile);
                objFolderPropertyPage.BackgroundSpeechRecognition.RuleList = objFolder.BackgroundSR.RuleList;
                objFolderPropertyPage.BackgroundSpeechRecognition.Locked = objFolder.BackgroundSR.Locked;
                objFolderPropertyPage.BackgroundSpeechRecognition.Enabled = objFolder.BackgroundSR.Enabled;
            }
            //
            // Automatically enqueue to the routing destinations configured by a Dictation Server
            //
            if (objFolder.AdaptationQueuing != null)
            {
                // The controls that receive AdaptationQueuing depend on moduleType: typeDM fills
                // the waiting-list flag and its lock, typeTM fills the AdaptationAutoRouting block
                // with its route converted by ToText, and any other module type leaves both
                // untouched.
                if (moduleType == ModuleType.typeDM)
                {
                    objFolderPropertyPage.AutoQueuingToWaitingList = objFolder.AdaptationQueuing.Enabled;
                    objFolderPropertyPage.AutoQueuingToWaitingListLocked = objFolder.AdaptationQueuing.Locked;
                }
                else if (moduleType == ModuleType.typeTM)
                {
                    objFolderPropertyPage.AdaptationAutoRouting.Enabled = objFolder.AdaptationQueuing.Enabled;
                    objFolderPropertyPage.AdaptationAutoRouting.Route = DSS.GUIControlLib.AdaptationAutoRouting.ToText(objFolder.AdaptationQueuing.RoutingDestination);
                    objFolderPropertyPage.AdaptationAutoRouting.Locked = objFolder.AdaptationQueuing.Locked;
                }
            }

            // auto send
            // E-Mail
            if (objFolder.AutoSubmitForEMail != null)
            {
                // Locked, Enabled and Prompt are copied whenever the e-mail setting exists, but
                // profile, recipients, subject and body only when EMailData is present; otherwise
                // those page fields keep their previous values.
                objFolderPropertyPage.SubmitForEmail.Locked = objFolder.AutoSubmitForEMail.Locked;
                objFolderPropertyPage.SubmitForEmail.Enabled = objFolder.AutoSubmitForEMail.Enabled;
                if (objFolder.AutoSubmitForEMail.EMailData != null)
                {
                    objFolderPropertyPage.SubmitForEmail.Profile = objFolder.AutoSubmitForEMail.EMailData.Profile;

                    objFolderPropertyPage.SubmitForEmail.TOList = objFolder.AutoSubmitForEMail.EMailData.To;
                    objFolderPropertyPage.SubmitForEmail.CCList = objFolder.AutoSubmitForEMail.EMailData.Cc;
                    objFolderPropertyPage.SubmitForEmail.BCCList = objFolder.AutoSubmitForEMail.EMailData.Bcc;
                    objFolderPropertyPage.SubmitForEmail.Subject = objFolder.AutoSubmitForEMail.EMailData.Subject;
                    objFolderPropertyPage.SubmitForEmail.Body = objFolder.AutoSubmitForEMail.EMailData.Body;
                }

                objFolderPropertyPage.SubmitForEmail.Prompt = objFolder.AutoSubmitForEMail.Prompt;
            }
            // alternate E-mail
            if (objFolder.AutoSubmitForEMailAlternative != null)
            {
                // The alternate e-mail setting follows the same rule as the primary one: lock,
                // enable state and prompt always, message fields only when EMailData is present.
                objFolderPropertyPage.AutoSendViaEmailAlternative.Locked = objFolder.AutoSubmitForEMailAlternative.Locked;
                objFolderPropertyPage.AutoSendViaEmailAlternative.Enabled = objFolder.AutoSubmitForEMailAlternative.Enabled;
                if (objFolder.AutoSubmitForEMailAlternative.EMailData != null)
                {
                    objFolderPropertyPage.AutoSendViaEmailAlternative.Profile = objFolder.AutoSubmitForEMailAlternative.EMailData.Profile;

                    objFolderPropertyPage.AutoSendViaEmailAlternative.TOList = objFolder.AutoSubmitForEMailAlternative.EMailData.To;
                    objFolderPropertyPage.AutoSendViaEmailAlternative.CCList = objFolder.AutoSubmitForEMailAlternative.EMailData.Cc;
                    objFolderPropertyPage.AutoSendViaEmailAlternative.BCCList = objFolder.AutoSubmitForEMailAlternative.EMailData.Bcc;
                    objFolderPropertyPage.AutoSendViaEmailAlternative.Subject = objFolder.AutoSubmitForEMailAlternative.EMailData.Subject;
                    objFolderPropertyPage.AutoSendViaEmailAlternative.Body = objFolder.AutoSubmitForEMailAlternative.EMailData.Body;
                }

                objFolderPropertyPage.AutoSendViaEmailAlternative.Prompt = objFolder.AutoSubmitForEMailAlternative.Prompt;
            }

            // FTP
            if (objFolder.AutoSubmitForFTP != null)
            {
                // FTP settings copy the lock, the enable state, the profile list held in FTPData
                // and the prompt message into the SubmitForFTP block.
                objFolderPropertyPage.SubmitForFTP.Locked = objFolder.AutoSubmitForFTP.Locked;
                objFolderPropertyPage.SubmitForFTP.Enabled = objFolder.AutoSubmitForFTP.Enabled;

                objFolderPropertyPage.SubmitForFTP.Profiles = objFolder.AutoSubmitForFTP.FTPData.Profiles;

                // prompt message
                objFolderPropertyPage.SubmitForFTP.Prompt = objFolder.AutoSubmitForFTP.Prompt;
            }
            // alternate ftp
            if (objFolder.AutoSubmitForFTPAlternative != null)
            {
                // The alternate FTP setting is copied the same way into AutoSendViaFTPAlternative.
                objFolderPropertyPage.AutoSendViaFTPAlternative.Locked = objFolder.AutoSubmitForFTPAlternative.Locked;
                objFolderPropertyPage.AutoSendViaFTPAlternative.Enabled = objFolder.AutoSubmitForFTPAlternative.Enabled;

                objFolderPropertyPage.AutoSendViaFTPAlternative.Profiles = objFolder.AutoSubmitForFTPAlternative.FTPData.Profiles;

                // prompt message
                objFolderPropertyPage.AutoSendViaFTPAlternative.Prompt = objFolder.AutoSubmitForFTPAlternative.Prompt;
            }

            //backup
            objFolderPropertyPage.Backup = ((objFolder.AutoBackup != null) && objFolder.AutoBackup.Enabled);
            // A missing AutoBackup setting leaves both the backup flag and its lock false.
            objFolderPropertyPage.BackupLocked = ((objFolder.AutoBackup != null) && objFolder.AutoBackup.Locked);

            // Clean
            if (objFolder.AutoCleaning != null)
            {
                // Period and unit are copied only when a Condition exists; Options and Locked are
                // copied whenever AutoCleaning exists.
                objFolderPropertyPage.Clean.Enabled = objFolder.AutoCleaning.Enabled;

                if (objFolder.AutoCleaning.Condition != null)
                {
                    objFolderPropertyPage.Clean.Condition.Period = objFolder.AutoCleaning.Condition.Period;
                    objFolderPropertyPage.Clean.Condition.Unit = objFolder.AutoCleaning.Condition.Unit;
                }

                objFolderPropertyPage.Clean.Options = objFolder.AutoCleaning.Option;
				objFolderPropertyPage.Clean.Locked = objFolder.AutoCleaning.Locked;
            }

            // Purge
            if (objFolder.AutoPurge != null)
            {
                // Purge is copied like Clean, except that there is no Options value to carry over.
                objFolderPropertyPage.Purge.Enabled = objFolder.AutoPurge.Enabled;

                if (objFolder.AutoPurge.Condition != null)
                {
                    objFolderPropertyPage.Purge.Condition.Period = objFolder.AutoPurge.Condition.Period;
                    objFolderPropertyPage.Purge.Condition.Unit = objFolder.AutoPurge.Condition.Unit;
                }
                objFolderPropertyPage.Purge.Locked = objFolder.AutoPurge.Locked;
            }
			// notification
			objFolderPropertyPage.Notification = ( objFolder.Notification != null ) && objFolder.Notification.Enabled ;
			objFolderPropertyPage.NotificationLocked = ( objFolder.Notification != null ) && objFolder.Notification.Locked ;

            // The folder type is handed to the page unchanged.
            objFolderPropertyPage.GetFolderType = objFolder.FolderType;

            // The handler is added every time this method runs on a page, so loading the same page
            // twice makes the event call FolderDesignSettingUC_CreateEmailFTPProfileNotify twice.
            objFolderPropertyPage.CreateEmailFTPProfileNotify += new DictationFolderPropertyPage.CreateEmailFTPProfileNotifyEventHandler(FolderDesignSettingUC_CreateEmailFTPProfileNotify);
        }

        /// <summary>
        /// update the foldder list
        /// </summary>
        private void UpdateFolderList()
        {
            // With nothing queued, the method returns without reading the option list and without
            // calling PropertyRefresh.
            if (this._arrChangedFolders.Count == 0) return;

            ArrayList arrFolderList;
            CacheOptionManager.GetCfgFdFolderList(out arrFolderList);//set into arry

            // This early return leaves _arrChangedFolders filled, so the queued type numbers are
            // processed again on the next call.
            if ((arrFolderList == null) || (arrFolderList.Count == 0)) return;

            // Each queued type number is matched against the uiType of every option entry; a type
            // number with no matching entry is skipped silently.
            foreach (uint itmFolder in this._arrChangedFolders)
            {
                foreach (OptionManagement.CfgFdFolder obtCfgFolder in arrFolderList)
                {
                    // chanage folder type
                    if (obtCfgFolder.uiType == itmFolder)
                    {

                        FolderReference objParentFolder = null;
                        // The reference is read again from the options by type number and reloaded
                        // with LoadFolder before the tree node is looked up.
                        this.fileOperation.GetFolderReferenceFromOption(out objParentFolder, itmFolder);

                        if (objParentFolder != null)
                        {
                            LoadFolder(objParentFolder, null);

                            // get hash key
                            string strKey = this.GetFolderHashkey(objParentFolder);

                            // The hash key serves as the tree node name, and Find with true
                            // searches all descendants, not only the root nodes.
                            TreeNode[] nodes = trvSubCategory.Nodes.Find(strKey, true);

                            if (nodes.Length != 0)
                            {
                                // Only the first match is updated: its text becomes the option
                                // entry's name, and its check state comes from uiEnabled through
                                // UintToBool.
                                nodes[0].Text = obtCfgFolder.strName;
                                nodes[0].Checked = this.UintToBool(obtCfgFolder.uiEnabled);
                            }
                        }
                    }
                }
            }

            // The queue is cleared only after every queued type has been handled, and the detail
            // view is then refreshed once.
            this._arrChangedFolders.Clear();
            this._ucSettingDetail.PropertyRefresh();
        }

        /// <summary>
        /// set various value to FolderProterteis.class
        /// </summary>
        private bool SetFolderData()
        {
            // An empty tree returns true without writing anything and without calling SetHash.
            if (this.trvSubCategory.Nodes.Count == 0) return true;

            ArrayList arrCfgFdFolder = new ArrayList();

            bool bRes = true;

            // Any exception while one folder is processed is caught below and the loop moves on to
            // the next folder, so changes already applied to that folder's entries stay in place.
            foreach (DictionaryEntry itmDetail in this._hstFolderProperties)
            {
                try
                {
                    string strKey = (string)itmDetail.Key;

                    // folder property
                    DictationFolderPropertyPage objFolderPropertyPage = itmDetail.Value as DictationFolderPropertyPage;

                    // _hstFolderList, _hstParentFolder, _hstFolderProperties and
                    // _hstCfgFdFolderList are all indexed with the same string folder key.
                    FolderReference objFolder = this._hstFolderList[strKey] as FolderReference;

                    bool renameBySameParent = false;
					// Only subfolders are compared with their parent page; other folders skip
					// straight to the move and save steps.
					if ((objFolder != null) && (objFolder.FolderType == FileOperationLib.FolderType.SubFolder))
					{
						// get parent folder property
						string strParentKey = (string)this._hstParentFolder[strKey];
						DictationFolderPropertyPage objParentfolderPropertyPage = this._hstFolderProperties[strParentKey] as DictationFolderPropertyPage;

						if (objParentfolderPropertyPage != null)
						{
							// A subfolder needs its own option entry when any of the password,
							// notification or enabled values, or the enabled, password or
							// notification locks, differ from the parent page.
							if ((objFolderPropertyPage.Pass != objParentfolderPropertyPage.Pass)
								|| (objFolderPropertyPage.Notification != objParentfolderPropertyPage.Notification)
								|| (objFolderPropertyPage.Enabled != objParentfolderPropertyPage.Enabled)
                                || (objFolderPropertyPage.EnabledLocked != objParentfolderPropertyPage.EnabledLocked)
                                || (objFolderPropertyPage.PasswordLocked != objParentfolderPropertyPage.PasswordLocked)
                                || (objFolderPropertyPage.NotificationLocked != objParentfolderPropertyPage.NotificationLocked)
                                )
							{
								// An entry already cached in _hstCfgFdFolderList is reused; only
								// when none is cached is a new entry created and its name, path,
								// parent and type filled in.
								CfgFdFolder cfgFolder = this._hstCfgFdFolderList[strKey] as CfgFdFolder;

								if (cfgFolder == null)
								{
									this.CacheOptionManager.CreateCfgFdFolder(out cfgFolder);

									FolderReference objParentFolder = this._hstFolderList[strParentKey] as FolderReference;

									//The path has changed.
									string itmNewPathKey = String.Empty;
									// _hstRenameFolder is read with Value as a folder key and Key
									// as a path. An entry whose Value equals this folder's key
									// supplies its Key. Otherwise, an entry whose Key is a shorter
									// substring of the folder's TargetPath (for example C:\A
									// against C:\A\B) makes the folder keep its own TargetPath.
									// Either match sets renameBySameParent, and the first match in
									// hashtable order wins.
									if (this._hstRenameFolder.Count > 0)
									{
										foreach (DictionaryEntry item in this._hstRenameFolder)
										{
											string key = (string)item.Value;
											string value = (string)item.Key;

											if (strKey == key)
											{
												itmNewPathKey = value;
                                                renameBySameParent = true;
												break;
											}
											else if (value.Length < objFolder.TargetPath.PathIs.Length && objFolder.TargetPath.PathIs.Contains(value))
											{
												itmNewPathKey = objFolder.TargetPath.PathIs;
                                                renameBySameParent = true;
												break;
											}
										}
									}

									// Without a rename match, name and path come from the page,
									// with the path converted by PathToOption. With a match, the
									// path is stored unconverted and the name is its last segment
									// without extension, for example C:\Dict\Sub gives Sub.
									if (String.IsNullOrEmpty(itmNewPathKey) )
									{
										cfgFolder.strName = objFolderPropertyPage.Name;
										cfgFolder.strPath = PathToOption(objFolderPropertyPage.Path);
									}
									else
									{
										cfgFolder.strName = System.IO.Path.GetFileNameWithoutExtension(itmNewPathKey);
										cfgFolder.strPath = itmNewPathKey;
									}

									// uiParent starts at uint.MaxValue. It is replaced by the
									// parent's option folder type when that is nonzero, and
									// otherwise by the parent's TypeInXML when that lies in the
									// range from cCUSTOMFOLDER up to, but not including,
									// cSUBFOLDER.
									uint uiParentType = 0;
									this.fileOperation.GetOptionFolderType(out uiParentType, objParentFolder);

									cfgFolder.uiParent = (uint.MaxValue); //-1

									if (uiParentType != 0)
									{
										cfgFolder.uiParent = uiParentType;
									}
									else if ((objParentFolder.TypeInXML >= cCUSTOMFOLDER) && (objParentFolder.TypeInXML < cSUBFOLDER))
									{
										cfgFolder.uiParent = objParentFolder.TypeInXML;
									}


									// uiType is set only when the folder's own TypeInXML is in the
									// custom range; otherwise it keeps the value CreateCfgFdFolder
									// gave it.
									if (objFolder.TypeInXML >= cCUSTOMFOLDER && objFolder.TypeInXML < cSUBFOLDER)
									{
										cfgFolder.uiType = objFolder.TypeInXML;
									}

									// An entry may not name itself as parent: when type and parent
									// are equal, the parent is reset to uint.MaxValue.
									if (cfgFolder.uiType == cfgFolder.uiParent)
									{
										cfgFolder.uiParent = (uint.MaxValue);
									}
								}

								// The entry is cached under the folder key, either added or
								// replacing the earlier one, so later passes reuse it.
								if (!this._hstCfgFdFolderList.ContainsKey(strKey))
								{
									this._hstCfgFdFolderList.Add(strKey, cfgFolder);
								}
								else
								{
									this._hstCfgFdFolderList[strKey] = cfgFolder;
								}
								// sub folder type is a CfgFdFolder            
								CfgFdFolder cfgFolderData;
								// Whether an option entry already exists for TypeInXML decides the
								// path. If it exists, its locks are copied with the false flag and
								// the entry is updated in place. If not, the entry is registered
								// as new.
								this.CacheOptionManager.GetCfgFdFolder(objFolder.TypeInXML, out cfgFolderData);

								if (cfgFolderData != null)
								{
									this.fileOperation.CopyLockSettingForSubfolder(cfgFolderData, ref cfgFolder, false);
									this.CacheOptionManager.SetCfgFdFolder(cfgFolder);
								}
								else
								{
									// A new entry takes its locks from the parent's cached entry
									// using the true flag. When no parent entry is cached and the
									// parent page's enabled setting is locked, strEnabledUser is
									// set to ProfileName instead.
									CfgFdFolder cfgParentFolder = this._hstCfgFdFolderList[strParentKey] as CfgFdFolder;

									if (cfgParentFolder != null)
									{
										this.fileOperation.CopyLockSettingForSubfolder(cfgParentFolder, ref cfgFolder, true);
									}
									else
									{
										if (objParentfolderPropertyPage.EnabledLocked)
										{
											cfgFolder.strEnabledUser = this.ProfileName;
										}
									}

									// MtCheck is raised only around AddCfgFdFolder. On SUCCESS the
									// folder's TypeInXML takes the new uiType, so later
									// GetCfgFdFolder lookups for this folder find the entry.
									this.CacheOptionManager.MtCheck = true;
									Return eRes = this.CacheOptionManager.AddCfgFdFolder(cfgFolder);
									this.CacheOptionManager.MtCheck = false;
									if (eRes == Return.SUCCESS)
									{
										objFolder.TypeInXML = cfgFolder.uiType;
									}
								}
							}
							else
							{
								// In this branch the subfolder matches its parent again, and only
								// a folder whose TypeInXML is in the custom range has an entry to
								// drop.
								if ((objFolder.TypeInXML >= cCUSTOMFOLDER) && (objFolder.TypeInXML < cSUBFOLDER))
								{
									CfgFdFolder cfgFolder = null;
									this.CacheOptionManager.GetCfgFdFolder(objFolder.TypeInXML, out cfgFolder);

									// The cached entry is removed even if the options hold no
									// entry for this type.
									if (this._hstCfgFdFolderList.ContainsKey(strKey))
									{
										this._hstCfgFdFolderList.Remove(strKey);
									}

									if (cfgFolder != null)
									{
										string strPath = cfgFolder.strPath;

										if (!string.IsNullOrEmpty(strPath))
										{
											// A stored path beginning with '[' is passed through
											// A2D before it is compared with the page path.
											if (strPath[0] == '[')
											{
												strPath = this.CacheOptionManager.A2D(cfgFolder.strPath);
											}
										}

                                        string strOldPath = string.Empty;
                                        // The old path is the Key of the rename entry whose Value
                                        // is this folder's key; it stays empty when the folder was
                                        // not renamed.
                                        if (this._hstRenameFolder.ContainsValue(strKey))
                                        {
                                            foreach (DictionaryEntry obj in _hstRenameFolder)
                                            {
                                                string key = (string)obj.Value;
                                                if (strKey == key)
                                                {
                                                    strOldPath = (string)obj.Key;
                                                    break;
                                                }
                                            }
                                        }

                                        // The entry is dropped only when its path equals the page
                                        // path or the old path. It first takes the parent's
                                        // password, notification and enabled values (true stored
                                        // as 1, false as 0), then is removed, and TypeInXML is
                                        // reset to 0.
                                        if (strPath == objFolderPropertyPage.Path || strPath == strOldPath)
                                        {
											cfgFolder.strPassword = objParentfolderPropertyPage.Pass;
											cfgFolder.uiNotifiacation = objParentfolderPropertyPage.Notification ? (uint)1 : (uint)0;
											cfgFolder.uiEnabled = objParentfolderPropertyPage.Enabled ? (uint)1 : (uint)0;

											this.CacheOptionManager.SetCfgFdFolder(cfgFolder);
											this.CacheOptionManager.RemoveCfgFdFolderForSubfolder(cfgFolder);

											objFolder.TypeInXML = 0;
										}
									}
								}
							}
						}
					}

					// During a move, the first node whose option path, converted by OptionToPath,
					// equals the page path is taken out of nodePartyList; the break ends the loop
					// immediately after the removal so the changed list is not enumerated further.
					if (this.isMove)
					{
                        //iterate thought and find referenced node instance
                        if (nodePartyList != null)
                        {
                            foreach (NodeParty nodeP in nodePartyList)
                            {
                                if (OptionToPath(nodeP.CfgFolder.strPath) == objFolderPropertyPage.Path)
                                {
                                    nodePartyList.Remove(nodeP);

                                    break;
                                }
                            }
                        }
					}

					// The save overload runs only when the hashtable value really is a
					// DictationFolderPropertyPage, and it receives arrCfgFdFolder by reference
					// along with the rename flag.
					if (objFolderPropertyPage != null)
                    {
                        this.SetFolderData(strKey, objFolderPropertyPage, ref arrCfgFdFolder, renameBySameParent);
                    }

                   
                }
                catch (Exception)
                {
                    continue;
                }
            }

            // The nodes still left in nodePartyList are given a parent from the folder they were
            // moved under.
            if (IsMove)
            {
                ArrayList CustomFolderArray;
                CacheOptionManager.GetCfgFdFolderList(out CustomFolderArray);

                foreach (NodeParty nodeP in nodePartyList)
                {
                    if (nodeP != null)
                    {
                        // destination search
                        //
                        FolderReference refFolder = null;
                        // A node without a ParentNode passes a null reference to
                        // GetOptionFolderType.
                        if (nodeP.ParentNode != null)
                            refFolder = nodeP.ParentNode.TreeFolder;

                        uint retvalBig;
                        // The parent becomes the destination's option folder type on Success and
                        // uint.MaxValue on any other result.
                        if (this.fileOperation.GetOptionFolderType(out retvalBig, refFolder) == ResultCode.Success)
                        {
                            nodeP.CfgFolder.uiParent = retvalBig;
                        }
                        else
                        {
                            nodeP.CfgFolder.uiParent = uint.MaxValue;
                        }
                        bool flagPath = false;
                        // check duplicate.
                        foreach (CfgFdFolder item in CustomFolderArray)
                        {
                            if (item != null && item.strPath == nodeP.CfgFolder.strPath)
                            {
                                flagPath = true;
                                break;
                            }
                        }
                        if(!flagPath)
                            CacheOptionManager.AddCfgFdFolder(nodeP.CfgFolder);
                        CacheOptionManager.SetCfgFdFolder(nodeP.CfgFolder);
                        //change move folder.
                        arrCfgFdFolder.Add(nodeP.CfgFolder);
                    }
                }
            }

            // The collected entries are written in one call; only Return.FAILURE makes the method
            // return false, so any other result keeps true.
            if (arrCfgFdFolder.Count != 0)
            {
                Return enmRes = this.CacheOptionManager.SetCfgFdFolders(arrCfgFdFolder);
                if (enmRes == Return.FAILURE)
                {
                    bRes = false;
                }
            }

            // SetHash runs whenever this point is reached, whether the batch write succeeded or
            // not.
            this.SetHash();
            return bRes;
        }
        #endregion
    }
}
