/*
 * Reads and writes a recorder's advanced wireless-download and e-mail settings through the
 * settings objects that SystemInformationSinceVer3 holds. Reads go through dvrSettingsForGet,
 * which must already be set, or the getters return E_DSS_NOREADY. Writes go through
 * dvrSettingsForSet, which is fetched from ioaDvr on first use and then reused. SetAdvancedMail
 * reads the current values with GetAdvancedMail to learn which lock and delete settings the device
 * supports, writes each field into the settings object, and then pushes the whole object to the
 * device with UpdateDvrSettings unless only local data was asked for. The one-line private getters
 * at the end each return a single value from dvrSettingsForGet, cast to byte or ushort.
 */
using System;
using System.Reflection;

using interop.SoltaRel;

using DSS;
using DSS.DeviceOperation;

namespace DSS.DeviceOperation
{
	public partial class SystemInformationSinceVer3 : IDisposable
	{
		/// <summary>
		/// Builds on GetAdvancedWirelessDownload and adds the folder passwords and the download
		/// file types. A failure of the base read is returned as is. A failure of either addition
		/// is only logged, and a default is kept in its place.
		/// </summary>
		public ResultCode GetAdvancedWirelessDownloadEx(out AdvancedWirelessDownloadEx advancedDownloadEx)
		{
			advancedDownloadEx = null;
			MethodBase method = MethodBase.GetCurrentMethod();

			if (this.dvrSettingsForGet == null)
			{
				Logger.LogError(method, "dvrSettingsForGet == null");
				return ResultCode.E_DSS_NOREADY;
			}

			try
			{
				// The object is created before the base read so that its field can be passed as
				// the out target. If that read fails, the caller still gets this partly filled
				// object together with the error code.
				advancedDownloadEx = new AdvancedWirelessDownloadEx();
                ResultCode result =
                    GetAdvancedWirelessDownload(out advancedDownloadEx.advancedWirelessDownload);
                    
				if (result != ResultCode.E_DSS_SUCCESS)
				{
					return result;
				}
				
				// GetFolderPropertyList
				FolderPropertyList folderPropertyList;
				// If this read fails, the seven folder passwords keep whatever defaults
				// AdvancedWirelessDownloadEx gives them.
				result = GetFolderPropertyList(out folderPropertyList);

				if (result == ResultCode.E_DSS_SUCCESS)
				{
					// Copies entries 0 to 6 of encryptionPasswardList to folders A to G in that
					// order. A shorter list throws here, and the outer catch turns that into
					// E_DSS_NOMODEL.
					advancedDownloadEx.folderPassword.folderA = folderPropertyList.encryptionPasswardList[0];
					advancedDownloadEx.folderPassword.folderB = folderPropertyList.encryptionPasswardList[1];
					advancedDownloadEx.folderPassword.folderC = folderPropertyList.encryptionPasswardList[2];
					advancedDownloadEx.folderPassword.folderD = folderPropertyList.encryptionPasswardList[3];
					advancedDownloadEx.folderPassword.folderE = folderPropertyList.encryptionPasswardList[4];
					advancedDownloadEx.folderPassword.folderF = folderPropertyList.encryptionPasswardList[5];
					advancedDownloadEx.folderPassword.folderG = folderPropertyList.encryptionPasswardList[6];
				}
				else
				{
					// エラーが起こっても処理は続ける。
					Logger.LogError(method, "パスワード情報なしで継続");
				}

				// download file types
				DictationSetting dictationSetting;
				// If the dictation setting cannot be read, DownloadSetting.AllFiles is used
				// instead, so the result always carries a file-type value.
				result = this.GetDictationSetting(out dictationSetting);
				if (result == ResultCode.E_DSS_SUCCESS)
				{
					// 設定が取得できた。
					advancedDownloadEx.downloadFileTypes = dictationSetting.downloadFileSetting;
				}
				else
				{
					// エラーが起こっても処理は続ける。
					advancedDownloadEx.downloadFileTypes = DownloadSetting.AllFiles;
					Logger.LogError(method, "Download File Types を All Filesとして継続");
				}
			}
			catch (Exception exception)
			{
				// Any exception in the block, including one from the nested reads, is reported as
				// E_DSS_NOMODEL rather than as a communication error.
				Logger.LogError(method, exception);
				return ResultCode.E_DSS_NOMODEL;
			}

			return ResultCode.E_DSS_SUCCESS;
		}

		/// <summary>
		/// Fills an AdvancedMail from dvrSettingsForGet: the profile-list lock, each mail profile,
		/// the preset subject and message, and the delete lock, condition and purge days. The lock
		/// and condition values read through Device.CatchAudioSdkReturnCode are the ones
		/// SetAdvancedMail later compares with UnSupport to decide whether to write them back. An
		/// exception outside the per-item tries makes the method return E_DSS_NOMODEL.
		/// </summary>
		public ResultCode GetAdvancedMail(out AdvancedMail advancedMail)
		{
			advancedMail = null;
			MethodBase method = MethodBase.GetCurrentMethod();

			if (this.dvrSettingsForGet == null)
			{
				Logger.LogError(method, "dvrSettingsForGet == null");
				return ResultCode.E_DSS_NOREADY;
			}

			try
			{
				advancedMail = new AdvancedMail();

				advancedMail.emailProfileLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate
					{
						return (byte)this.dvrSettingsForGet.Advanced_MailProfileList_Lock;
					});

				// ProfileList
				{
					ushort profileIndex = 0;
					// EntryCount is read from the settings object again on every pass. Each
					// profile is read inside its own try, so a failing entry is logged and skipped
					// while the index still advances. For example, if entry 1 of 3 fails, the list
					// holds device entries 0 and 2 at positions 0 and 1.
					while (profileIndex < dvrSettingsForGet.Advanced_MailProfileList_EntryCount)
					{
						try
						{
							ProfileList profileList = new ProfileList();

							profileList.profileName = dvrSettingsForGet.get_Advanced_MailProfileList_ProfileName(profileIndex);
							profileList.profileListAuthorId = dvrSettingsForGet.get_Advanced_MailProfileList_AuthorId(profileIndex);
							// An author id of 0xFFFF means no author is linked. In that case the
							// author table is not looked up and authorId keeps its default. Any
							// other id is used as the index into the author list.
							if (profileList.profileListAuthorId != 0xFFFF)
							{
								profileList.authorId = dvrSettingsForGet.get_Advanced_AuthorList_AuthorProfile(profileList.profileListAuthorId).id;
							}
							profileList.emailAddress = dvrSettingsForGet.get_Advanced_MailProfileList_MailAddress(profileIndex);
							OA_PROFILE_SERVER_INFORMATION server = new OA_PROFILE_SERVER_INFORMATION();
							server = dvrSettingsForGet.get_Advanced_MailProfileList_ServerInformation(profileIndex);
							profileList.serverName = server.serverName;
							profileList.port = server.port;
							profileList.securityType = (ProfileSecurityType)server.securityType;

							profileList.authentication = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate
								{
									return this.dvrSettingsForGet.get_Advanced_MailProfileList_SMTPAuthentication(profileIndex);
								});

							profileList.logonType = (ProfileSMTPAuthenticationType)Device.CatchAudioSdkReturnCode(delegate
								{
									return (byte)this.dvrSettingsForGet.get_Advanced_MailProfileList_SMTPAuthenticationType(profileIndex);
								});
							{
								// Logon information is read only for POP_before_SMTP. The
								// incoming-server block that follows is read for every logon type,
								// whatever the authentication setting.
								if (profileList.logonType == ProfileSMTPAuthenticationType.POP_before_SMTP)
								{
									OA_PROFILE_SMTPAUTH_LOGON logon = new OA_PROFILE_SMTPAUTH_LOGON();
									logon = dvrSettingsForGet.get_Advanced_MailProfileList_LogonInformation(profileIndex);
									profileList.logonUsingAccountName = logon.userName;
									profileList.logonUsingPassword = logon.password;
								}
								{
									OA_PROFILE_SMTPAUTH_INCOMING inComing = new OA_PROFILE_SMTPAUTH_INCOMING();
									inComing = dvrSettingsForGet.get_Advanced_MailProfileList_IncomingServer(profileIndex);
									profileList.incomingServerName = inComing.serverName;
									profileList.incomingPort = inComing.port;
									profileList.incomingSecurityType = (ProfileSecurityType)inComing.securityType;
									profileList.incomingAccountName = inComing.userName;
									profileList.incomingPassword = inComing.password;
								}
							}

							// A profile is added only after every read for it has succeeded.
							advancedMail.profileList.Add(profileList);
						}
						catch (Exception exception)
						{
							Logger.LogError(method, exception);
						}

						profileIndex++;
					}
				}

				advancedMail.mailPresetLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate
					{
						return (byte)this.dvrSettingsForGet.Advanced_Mail_Preset_Lock;
					});

                // The subject and the message each have their own try. A failure leaves that field
                // at its default and does not stop the other reads or the delete settings after
                // them.
                try
                {
    				advancedMail.mailPresetSubject = dvrSettingsForGet.Advanced_Mail_Subject;
                }
                catch (Exception exception)
                {
					Logger.LogError(method, exception);
                }

                try
                {
                    advancedMail.mailPresetMessage = dvrSettingsForGet.Advanced_Mail_Message;
                }
                catch (Exception exception)
                {
					Logger.LogError(method, exception);
                }

				advancedMail.mailDeleteLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate
					{
						return (byte)this.dvrSettingsForGet.Advanced_Mail_Delete_Lock;
					});

				advancedMail.mailDeleteSetting = (SendDeleteCondition)Device.CatchAudioSdkReturnCode(delegate
					{
						return (byte)this.dvrSettingsForGet.Advanced_Mail_Delete_Condition;
					});

				advancedMail.deletePurgeDays = Device.CatchAudioSdkReturnCode(delegate
					{
						return this.dvrSettingsForGet.Advanced_Mail_Delete_PurgeDays;
					});
			}
			catch (Exception exception)
			{
				// This catches failures of the lock and delete reads and of the entry count, which
				// are not guarded individually.
				Logger.LogError(method, exception);
				return ResultCode.E_DSS_NOMODEL;
			}

			return ResultCode.E_DSS_SUCCESS;
		}

		/// <summary>
		/// Writes advancedMail into dvrSettingsForSet and, unless option is DvrDataOnly, sends the
		/// settings to the device. The device is updated even when some fields failed to be set. A
		/// communication failure is reported before any invalid-data result.
		/// </summary>
		public ResultCode SetAdvancedMail(AdvancedMail advancedMail, UpdateOption option)
		{
			MethodBase method = MethodBase.GetCurrentMethod();

			if (advancedMail == null)
			{
				Logger.LogError(method, "advancedMail == null");
				return ResultCode.E_DSS_PARAM;
			}
			if (this.dvrSettingsForSet == null)
			{
				// The settings object for writing is created lazily from ioaDvr and kept for later
				// setters.
				this.dvrSettingsForSet = Device.GetIOADvrSettings(this.ioaDvr);

				if (this.dvrSettingsForSet == null)
				{
					Logger.LogError(method, "this.dvrSettingsForSet == null");
					return ResultCode.E_DSS_NOREADY;
				}
			}

			// The private overload first reads the current values through dvrSettingsForGet. If
			// that read fails, nothing is written and setData is false.
			bool setData = SetAdvancedMail(dvrSettingsForSet, advancedMail);

			// load only is no have to dvr write
			if (option == UpdateOption.DvrDataOnly)
			{
				// With DvrDataOnly the values stay in dvrSettingsForSet only. Success is returned
				// here even if some fields could not be written into it.
				return ResultCode.E_DSS_SUCCESS;
			}

			try
			{
				// This sends whatever fields were written, including a partial set when setData is
				// false.
				this.UpdateDvrSettings();
			}
			catch (Exception exception)
			{
				Logger.LogError(method, exception);
				return ResultCode.E_DSS_DEVICECOMMUNICATION;
			}
			if (setData == false)
			{
				Logger.LogError(method, "setData == false");
				return ResultCode.E_DSS_INVALIDDATA;
			}

			return ResultCode.E_DSS_SUCCESS;
		}

        /// <summary>
        /// Copies advancedMail into settings, one field per try, so a failing field is logged and
        /// the remaining fields are still written. Lock fields and the delete condition are written
        /// only when the device's current value is not UnSupport. The subject, message and purge
        /// days are always attempted. Returns false if the current read or any write failed.
        /// </summary>
        private bool SetAdvancedMail(IOADvrSettings3 settings, AdvancedMail advancedMail)
        {
			MethodBase method = MethodBase.GetCurrentMethod();

            AdvancedMail nowAdvancedMail;
            ResultCode resultCode = this.GetAdvancedMail(out nowAdvancedMail);
            if (resultCode != ResultCode.E_DSS_SUCCESS)
            {
                Logger.LogError(method, "Error SetAdvancedDownload()=[{0}]", resultCode.ToString());
                return false;
            }

			bool wasError = false;
            try
            {
                if (nowAdvancedMail.emailProfileLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_MailProfileList_Lock = (oaLock)advancedMail.emailProfileLockSetting;
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }

            try
            {
                if (nowAdvancedMail.mailPresetLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Mail_Preset_Lock = (oaLock)advancedMail.mailPresetLockSetting;
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }

            try
            {
				settings.Advanced_Mail_Subject = advancedMail.mailPresetSubject;
            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }

            try
            {
				settings.Advanced_Mail_Message = advancedMail.mailPresetMessage;
            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }

            try
            {
                if (nowAdvancedMail.mailDeleteLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Mail_Delete_Lock = (oaLock)advancedMail.mailDeleteLockSetting;
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }

            try
            {
                if( nowAdvancedMail.mailDeleteSetting != SendDeleteCondition.UnSupport )
                    settings.Advanced_Mail_Delete_Condition = (oaSendDeleteCondition)advancedMail.mailDeleteSetting;

            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }

            try
            {
                settings.Advanced_Mail_Delete_PurgeDays = advancedMail.deletePurgeDays;
            }
            catch (Exception exception)
            {
                Logger.LogError(method, exception);
                wasError = true;
            }


            // profileList
            {
                // Every existing profile is cleared by blanking its name before the new ones are
                // written from index 0. This step has no try, so an exception here leaves the
                // method.
                ushort entryCount = settings.Advanced_MailProfileList_EntryCount;
                for (ushort i = 0; i < entryCount; i++)
                {
                    settings.set_Advanced_MailProfileList_ProfileName(i, string.Empty); // delete all profile
                }
            }
            // Profiles are written at indexes 0 to Count-1 in list order. Entries beyond the new
            // count keep blank names and their old other fields. For example, if the device had 3
            // profiles and the list has 1, index 0 is overwritten and indexes 1 and 2 stay
            // blanked.
            for (ushort i = 0; i < advancedMail.profileList.Count; i++)
            {
                try
                {
                    settings.set_Advanced_MailProfileList_ProfileName(i, advancedMail.profileList[i].profileName);
                    settings.set_Advanced_MailProfileList_AuthorId(i, advancedMail.profileList[i].profileListAuthorId);
                    settings.set_Advanced_MailProfileList_MailAddress(i, advancedMail.profileList[i].emailAddress);

                    OA_PROFILE_SERVER_INFORMATION server_information;
                    server_information = new OA_PROFILE_SERVER_INFORMATION();
                    server_information.serverName = advancedMail.profileList[i].serverName;
                    server_information.port = advancedMail.profileList[i].port;
                    server_information.securityType = (oaProfileSecurityType)advancedMail.profileList[i].securityType;

                    settings.set_Advanced_MailProfileList_ServerInformation(i, server_information);
                    // Authentication is stored as true only for On. Logon details are written only
                    // when it is On: POP_before_SMTP writes the logon account, POP_SMTP writes the
                    // incoming server, and any other type writes neither.
                    settings.set_Advanced_MailProfileList_SMTPAuthentication(i, advancedMail.profileList[i].authentication == OnOffSetting.On);
                    if (advancedMail.profileList[i].authentication == OnOffSetting.On)
                    {
                        if (advancedMail.profileList[i].logonType == ProfileSMTPAuthenticationType.POP_before_SMTP)
                        {
                            OA_PROFILE_SMTPAUTH_LOGON smtpAuthLogon;
                            smtpAuthLogon = new OA_PROFILE_SMTPAUTH_LOGON();
                            smtpAuthLogon.userName = advancedMail.profileList[i].logonUsingAccountName;
                            smtpAuthLogon.password = advancedMail.profileList[i].logonUsingPassword;
                            settings.set_Advanced_MailProfileList_LogonInformation(i, smtpAuthLogon);
                        }
                        else if (advancedMail.profileList[i].logonType == ProfileSMTPAuthenticationType.POP_SMTP)
                        {
                            OA_PROFILE_SMTPAUTH_INCOMING incomingServer;
                            incomingServer = new OA_PROFILE_SMTPAUTH_INCOMING();
                            incomingServer.serverName = advancedMail.profileList[i].incomingServerName;
                            incomingServer.port = advancedMail.profileList[i].incomingPort;
                            incomingServer.securityType = (oaProfileSecurityType)advancedMail.profileList[i].incomingSecurityType;
                            incomingServer.userName = advancedMail.profileList[i].incomingAccountName;
                            incomingServer.password = advancedMail.profileList[i].incomingPassword;
                            settings.set_Advanced_MailProfileList_IncomingServer(i, incomingServer);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogError(method, exception);
                    wasError = true;
                }
            }

			// Any single failed field makes the whole call report false, even though the other
			// fields were still written.
			if (wasError != false)
			{
				return false;
			}

			return true;
        }
		#region === Advanced要素アクセス

		/// <summary>
		/// These accessors read dvrSettingsForGet with no null check, so callers must make sure it
		/// has been set. LED colours are looked up through the indexer by operation, and the SDK
		/// enum values are cast to byte.
		/// </summary>
		private byte GetLedColorRecOverwrite() { return (byte)this.dvrSettingsForGet[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_OVERWRITE]; }
		private byte GetLedColorRecInsert() { return (byte)this.dvrSettingsForGet[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_INSERT]; }
		private byte GetLedColorPlay() { return (byte)this.dvrSettingsForGet[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_PLAY]; }
		private bool GetWorktypeSelectionPrompt() { return this.dvrSettingsForGet.Advanced_WorktypeList_SelectionPrompt; }
		private byte GetWorktypeSelectionPromptLock() { return (byte)this.dvrSettingsForGet.Advanced_WorktypeList_SelectionPrompt_Lock; }
		private ushort GetWorktypeEntryCount() { return this.dvrSettingsForGet.Advanced_WorktypeList_EntryCount; }
		private ushort GetWorktypeActiveEntryNo() { return this.dvrSettingsForGet.Advanced_WorktypeList_ActiveEntryNo; }
		private byte GetWorktypeLock() { return (byte)this.dvrSettingsForGet.Advanced_WorktypeList_Worktype_Lock; }
		private bool GetAuthorSelectionPrompt() { return this.dvrSettingsForGet.Advanced_AuthorList_SelectionPrompt; }
		private bool GetAuthorSelectionPromptEnableFilter() { return this.dvrSettingsForGet.Advanced_AuthorList_SelectionPrompt_EnableFilter; }
		private byte GetAuthorSelectionPromptLock() { return (byte)this.dvrSettingsForGet.Advanced_AuthorList_SelectionPrompt_Lock; }
		private ushort GetAuthorCurrentEntryCount() { return this.dvrSettingsForGet.Advanced_AuthorList_CurrentEntryCount; }
		private ushort GetAuthorActiveEntryNo() { return this.dvrSettingsForGet.Advanced_AuthorList_ActiveEntryNo; }
		private byte GetAuthorListLock() { return (byte)this.dvrSettingsForGet.Advanced_AuthorList_Lock; }

		/// <summary>
		/// The hands-free function is read separately for each foot-switch button: FF, Listen, Rew
		/// and Top.
		/// </summary>
		private byte GetHandsFreeFunctionFF() { return (byte)this.dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_FF); }
		private byte GetHandsFreeFunctionListen() { return (byte)this.dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_LISTEN); }
		private byte GetHandsFreeFunctionRew() { return (byte)this.dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_REW); }
		private byte GetHandsFreeFunctionTop() { return (byte)this.dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_TOP); }


		private byte GetMenuMailLock() { return (byte)this.dvrSettingsForGet.Menu_Mail_Lock; }
		private bool GetNetworkEnableWiFi() { return this.dvrSettingsForGet.Advanced_NetworkList_EnableWiFi; }
		private byte GetNetworkEnableWiFiLock() { return (byte)this.dvrSettingsForGet.Advanced_NetworkList_EnableWiFi_Lock; }
		private bool GetNetworkSendPrompt() { return this.dvrSettingsForGet.Advanced_NetworkList_SendPrompt; }
		private byte GetNetworkSendPromptLock() { return (byte)this.dvrSettingsForGet.Advanced_NetworkList_SendPrompt_Lock; }
		private byte GetNetworkListLock() { return (byte)this.dvrSettingsForGet.Advanced_NetworkList_Lock; }

		/// <summary>
		/// Wireless-download flags and their lock, followed by the download clock sync, delete
		/// condition, purge days, rename and WAV-conversion values. The enum-typed values are cast
		/// to ushort.
		/// </summary>
		private bool GetDownloadEnableWirelessDownload() { return this.dvrSettingsForGet.Advanced_Download_EnableWirelessDownload; }
		private byte GetDownloadEnableWirelessDownloadLock() { return (byte)this.dvrSettingsForGet.Advanced_Download_EnableWirelessDownload_Lock; }
		
		private bool GetDownloadClockSynchronization() { return this.dvrSettingsForGet.Advanced_Download_ClockSynchronization; }
		private ushort GetDownloadDeleteCondition() { return (ushort)this.dvrSettingsForGet.Advanced_Download_Delete_Condition; }
		private ushort GetDownloadDeletePurgeDays() { return this.dvrSettingsForGet.Advanced_Download_Delete_PurgeDays; }
		private bool GetDownloadRename() { return this.dvrSettingsForGet.Advanced_Download_Rename; }
		private bool GetDownloadWavConversion() { return this.dvrSettingsForGet.Advanced_Download_WAVConversion; }
		private ushort GetDownloadWavConversionSoundQuality() { return (ushort)this.dvrSettingsForGet.Advanced_Download_WAVConversionSoundQuality; }
		private ushort GetDownloadRenameSeparator() { return (ushort)this.dvrSettingsForGet.Advanced_Download_RenameSeparator; }

		/// <summary>
		/// These mirror the mail values that GetAdvancedMail reads, here as raw byte or ushort
		/// values without going through Device.CatchAudioSdkReturnCode.
		/// </summary>
		private byte GetMailProfileListLock() { return (byte)this.dvrSettingsForGet.Advanced_MailProfileList_Lock; }
		private byte GetMailPresetLock() { return (byte)this.dvrSettingsForGet.Advanced_Mail_Preset_Lock; }
		private byte GetMailDeleteLock() { return (byte)this.dvrSettingsForGet.Advanced_Mail_Delete_Lock; }
		private byte GetMailDeleteCondition() { return (byte)this.dvrSettingsForGet.Advanced_Mail_Delete_Condition; }
		private ushort GetMailDeletePurgeDays() { return this.dvrSettingsForGet.Advanced_Mail_Delete_PurgeDays; }

		#endregion
    }
}
