/*
 * Supplies initial setting data for device option dialogs. The data is either fetched from a
 * virtual device through GetInitDataCom callbacks or held in per-model cached fields of this
 * class. The mail methods pull defaults from the device. They then either replace the caller's
 * object or copy over only the groups whose lock setting in the caller's object is not ed. The
 * DirectRec, RecMic and DS getters fill a cached field on first use by calling an init routine,
 * then hand back the result of Clone() rather than the cached instance itself. Virtual devices
 * used for basic data are kept in _dicVirtualDevice, keyed by device name.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;


namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        #region データ取得(基本)

        #region AdvancedMail

        /// <summary>
        /// Merges device defaults into an existing AdvancedMail while respecting locks. Each lock
        /// is read from dstData, not srcData, so the caller's current lock state decides what may
        /// change. The profile list follows emailProfileLockSetting, while the preset
        /// subject/message and the purge pair both follow mailDeleteLockSetting. Values are
        /// assigned directly without Clone, so any reference-typed member of dstData ends up
        /// referring to the same object srcData held.
        /// </summary>
        public static void CopyUnLockValueOnlyAdvancedMailWndData(DeviceOperation.AdvancedMail srcData, DeviceOperation.AdvancedMail dstData)
        {
            // A null on either side is a silent no-op: dstData keeps every value and no exception
            // is raised.
            if (srcData == null || dstData == null) return;

            // プロファイル関連（EMAIL LIST LOCK設定がedの場合は上書き不可）
            if (dstData.emailProfileLockSetting != DeviceOperation.LockSetting.ed)
            {
                // Only the ed value blocks this; any other LockSetting value lets the profile list
                // be replaced.
                dstData.profileList = srcData.profileList;
            }

            // プリセットメッセージ欄関連（MAIL DELETE LOCK設定がedの場合は上書き不可）
            if (dstData.mailDeleteLockSetting != DeviceOperation.LockSetting.ed)
            {
                // Subject and message are taken together, so they can never end up half from the
                // device and half from the caller.
                dstData.mailPresetSubject = srcData.mailPresetSubject;
                dstData.mailPresetMessage = srcData.mailPresetMessage;
            }

            // パージ関連（MAIL DELETE LOCK設定がedの場合は上書き不可）
            if (dstData.mailDeleteLockSetting != DeviceOperation.LockSetting.ed)
            {
                // Uses the same lock as the preset message block above, so with
                // mailDeleteLockSetting at ed none of the four fields (subject, message, delete
                // setting, purge days) change.
                dstData.mailDeleteSetting = srcData.mailDeleteSetting;
                dstData.deletePurgeDays = srcData.deletePurgeDays;
            }
        }


        /// <summary>
        /// Produces the initial AdvancedMail for a model. The callback reads it from the device's
        /// system3Info, and GetInitDataCom resolves the model and runs the callback. With
        /// doLockInit true the caller's object is replaced wholesale, lock settings included. With
        /// false the caller keeps its own locks and its locked groups, and only unlocked groups
        /// take the device values.
        /// </summary>
        public void GetInitAdvancedMailSetting(string model, ref DeviceOperation.AdvancedMail advancedMailInfo, bool doLockInit = false)
        {
            // Invoked by GetInitDataCom with the resolved device; the value it returns becomes
            // tmpadvancedMailInfo.
            DeviceInformationManager.GetDeviceDataCallback<DeviceOperation.AdvancedMail> DeviceDataCallback =
                delegate (DeviceOperation.Device device)
                {
                    DeviceOperation.AdvancedMail advancedMail;
                    device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedMail(out advancedMail);
                    return advancedMail;
                };

            DeviceOperation.AdvancedMail tmpadvancedMailInfo;
		    // The fetched object is kept in a local so that the branch below can decide whether it
		    // replaces the caller's object or only feeds the merge.
		    tmpadvancedMailInfo = GetInitDataCom<DeviceOperation.AdvancedMail>(model, DeviceDataCallback);

            if (doLockInit == true)
            {   // 上書きを許可する
                // Whole-object replacement: whatever advancedMailInfo referred to before is
                // dropped, and the locks now come from the device data.
                advancedMailInfo = tmpadvancedMailInfo;
            }
            else
            {
                // nullならば生成
                if (advancedMailInfo == null)
                {
                    // A freshly constructed object has whatever lock settings its constructor
                    // gives, and those decide which groups the following copy fills in.
                    advancedMailInfo = new DeviceOperation.AdvancedMail();
                }

                // 一部のみ上書きする。
                CopyUnLockValueOnlyAdvancedMailWndData(tmpadvancedMailInfo, advancedMailInfo);
            }
        }

        #endregion


        #region BasicEmail


        /// <summary>
        /// BasicEmail counterpart of the AdvancedMail merge, with a single group: authorMailList is
        /// copied unless dstData.basicMailLockSetting is ed. A null on either side returns without
        /// change.
        /// </summary>
        public static void CopyUnLockValueOnlyBasicMailWndData(DeviceOperation.BasicEmail srcData, DeviceOperation.BasicEmail dstData)
        {
            if (srcData == null || dstData == null) return;

            // EmailLIst 関係
            if (dstData.basicMailLockSetting != DeviceOperation.LockSetting.ed)
            {
                dstData.authorMailList = srcData.authorMailList;
            }
        }

        /// <summary>
        /// Same flow as GetInitAdvancedMailSetting, with the callback reading BasicEmail from
        /// system3Info. With doLockInit true, basicMailInfo is replaced outright. Otherwise a null
        /// target is created first, and only the unlocked author mail list is taken from the device
        /// data.
        /// </summary>
        public void GetInitBasicMailSetting(string model, ref DeviceOperation.BasicEmail basicMailInfo, bool doLockInit = false)
        {
            DeviceInformationManager.GetDeviceDataCallback<DeviceOperation.BasicEmail> DeviceDataCallback =
                delegate (DeviceOperation.Device device)
           {
               DeviceOperation.BasicEmail basicEmail;
               device.storageDev.odiDev.systemInfo.system3Info.GetBasicEmailSetting(out basicEmail);
               return basicEmail;
           };

            DeviceOperation.BasicEmail tmpBasicMailInfo;
		    // GetInitDataCom picks the device for the model and runs the callback above against
		    // it.
		    tmpBasicMailInfo = GetInitDataCom<DeviceOperation.BasicEmail>(model, DeviceDataCallback);

            if (doLockInit == true)
            {
                basicMailInfo = tmpBasicMailInfo;
            }
            else
            {
                // nullならば生成
                if (basicMailInfo == null)
                {
                    basicMailInfo = new DeviceOperation.BasicEmail();
                }

                // The lock state is read from basicMailInfo, so a caller whose list is already
                // locked keeps its own list.
                CopyUnLockValueOnlyBasicMailWndData(tmpBasicMailInfo, basicMailInfo);
            }
        }

	    #endregion


        #region 共通情報

        /// <summary>
        /// Fills the author ID and the folder names for the named device into basicData, creating
        /// basicData first if the caller passed null. The virtual device is looked up in
        /// _dicVirtualDevice; on a miss it is built by GetVirtualDevice and added under that name.
        /// </summary>
        private void GetInitBasicData(string deviceName, ref DeviceBasicData basicData)
		{
			if (basicData == null)
			{
				basicData = new DeviceBasicData();
			}

            DeviceOperation.Device device;
            // The result is added even when GetVirtualDevice returns null, so later calls for the
            // same name find that null in the dictionary, skip GetVirtualDevice and reach the
            // error branch again.
            if (!_dicVirtualDevice.TryGetValue(deviceName, out device))
            {
                device = GetVirtualDevice(deviceName);
                _dicVirtualDevice.Add(deviceName, device);
            }

			if (device == null)
			{
				// On this path basicData is non-null (created above if needed), but its authorID
				// and folderNameList keep whatever they held before.
				Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Init Error:Model" + "{0}" , deviceName);
				return;
			}

            // The author ID is written straight into the basicData field through the out
            // parameter.
            device.GetAuthorID(out basicData.authorID);

            // Seven slots, all starting as empty strings; each loop pass writes one slot.
            basicData.folderNameList = new string[] { "", "", "", "", "", "", "" };
			int i = 0;
			// c walks the enum's integer values from FolderA up to FolderG inclusive while i
			// counts slots from 0. FolderA's name therefore lands in slot 0, the next value's name
			// in slot 1, and so on.
			for (int c = (int)DeviceOperation.DeviceVoiceFolderNo.FolderA; c <= (int)DeviceOperation.DeviceVoiceFolderNo.FolderG; c++)
			{
				string buf = "";
                // buf is passed as out, so whatever GetFolderName writes replaces the empty
                // initial value.
                device.storageDev.GetFolderName((DeviceOperation.DeviceVoiceFolderNo)c, out buf);
				basicData.folderNameList[i] = buf;

				i++;
			}
		}

        #endregion

        #region DirectRecIII

        /// <summary>
        /// DeviceOperation.DirectrecConfigurationInfo型を取得する。
        /// ※DRはすべてDeviceOperation.DirectrecConfigurationInfo型で統一されているため型がキャストできること
        /// </summary>
        public void GetInitDRConfigurationInfo(string deviceName, ref DeviceOperation.DirectrecConfigurationInfo drConfigurationInfo)
        {
            // Returns null when the device has no directrec part under hidDev, so no configuration
            // is read for such a device.
            DeviceInformationManager.GetDeviceDataCallback<DeviceOperation.DirectrecConfigurationInfo> DeviceDataCallback =
                delegate(DeviceOperation.Device device)
            {
                var directrec = device.hidDev.directrecDev;

                if (directrec == null) return null;

                DeviceOperation.DirectrecConfigurationInfo directrecConfigurationInfo;
                // The configuration is produced through the out parameter and returned unchanged;
                // the userID is set later by the caller of this callback.
                directrec.GetDirectrecConfigurationInfo(out directrecConfigurationInfo);
                
                return directrecConfigurationInfo;

            };

            // The caller's reference is overwritten with the fetched object; nothing of the
            // previous object is kept.
            drConfigurationInfo = GetInitDataCom<DeviceOperation.DirectrecConfigurationInfo>(deviceName, DeviceDataCallback);

            string userId = "";
            // Maps the device name to the userID written into the configuration. Four literal DR
            // names map to literal IDs, and the RecMic models are compared against the
            // _deviceNameRM fields and take the matching USER_ID constant. A name that matches
            // none of these leaves userId as the empty string, which is still written.
            if (deviceName == "DR-1200")
            {
                userId = "DR_1200";
            }
            else if (deviceName == "DR-2100")
            {
                userId = "DR_2100";
            }
            else if (deviceName == "DR-2200")
            {
                userId = "DR_2200";
            }
            else if (deviceName == "DR-2300")
            {
                userId = "DR_2300";
            }
            else if (deviceName == _deviceNameRM4000P)
            {
                userId = USER_ID_RM4000P;
            }
            else if (deviceName == _deviceNameRM4015P)
            {
                userId = USER_ID_RM4015P;
            }
            else if (deviceName == _deviceNameRM4010P)
            {
                userId = USER_ID_RM4010P;
            }
            else if (deviceName == _deviceNameRM4100S)
            {
                userId = USER_ID_RM4100S;
            }
            else if (deviceName == _deviceNameRM4110S)
            {
                userId = USER_ID_RM4110S;
            }
            // Runs on every path, so the fetched configuration always leaves this method with its
            // userID replaced.
            drConfigurationInfo.userID = userId;
        }

        /// <summary>
        /// Returns a Clone() of the given setting, first building it through GetInitRecodingSetting
        /// when it is null. Callers assign the result back to their cache field, so after the first
        /// call that field holds the clone rather than the object GetInitRecodingSetting returned.
        /// </summary>
        private DeviceOperation.RecordingSetting GetDeviceRecordingSetting(string deviceNM, DeviceOperation.RecordingSetting recSetting)
        {
            if (recSetting == null)
            {
                recSetting = GetInitRecodingSetting(deviceNM);
            }
            return (DeviceOperation.RecordingSetting)recSetting.Clone();
        }

        /// <summary>
        /// Fills dr1200ConfigurationInfo through InitDR1200AllData only while it is null, and
        /// relies on that routine setting the field before the Clone below. The caller receives the
        /// Clone result, not the cached field. DR-2100, DR-2200 and DR-2300 repeat this with their
        /// own field and init routine.
        /// </summary>
        private void GetDR1200ConfigInfo(out DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (dr1200ConfigurationInfo == null)
            {
                this.InitDR1200AllData();
            }

            drConfigInfo = (DeviceOperation.DirectrecConfigurationInfo)dr1200ConfigurationInfo.Clone();
        }

        private void GetDR2100ConfigInfo(out DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (dr2100ConfigurationInfo == null)
            {
                this.InitDR2100AllData();
            }

            drConfigInfo = (DeviceOperation.DirectrecConfigurationInfo)dr2100ConfigurationInfo.Clone();
        }

        private void GetDR2200ConfigInfo(out DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (dr2200ConfigurationInfo == null)
            {
                this.InitDR2200AllData();
            }

            drConfigInfo = (DeviceOperation.DirectrecConfigurationInfo)dr2200ConfigurationInfo.Clone();
        }

        private void GetDR2300ConfigInfo(out DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (dr2300ConfigurationInfo == null)
            {
                this.InitDR2300AllData();
            }

            drConfigInfo = (DeviceOperation.DirectrecConfigurationInfo)dr2300ConfigurationInfo.Clone();
        }

        /// <summary>
        /// Unlike the DR getters, the RecMic getters fill their cache field by passing it by ref to
        /// GetInitDRConfigurationInfo. The first call therefore fetches the device defaults and
        /// sets userID from deviceName. Clone is applied twice here, and the returned object comes
        /// from Clone rather than being RM4000PConfigurationInfo itself.
        /// </summary>
        private DeviceOperation.DirectrecConfigurationInfo GetRM4000PConfigInfo(string deviceName)
        {
            if (RM4000PConfigurationInfo == null)
            {
                this.GetInitDRConfigurationInfo(deviceName, ref RM4000PConfigurationInfo);
            }

            return (DeviceOperation.DirectrecConfigurationInfo)((DeviceOperation.DirectrecConfigurationInfo)RM4000PConfigurationInfo.Clone()).Clone();
        }

        /// <summary>
        /// Same lazy fill through GetInitDRConfigurationInfo as the RM4000P getter, with a single
        /// Clone of the cached field.
        /// </summary>
        private DeviceOperation.DirectrecConfigurationInfo GetRM4010PConfigInfo(string deviceName)
        {
            if (RM4010PConfigurationInfo == null)
            {
                this.GetInitDRConfigurationInfo(deviceName, ref RM4010PConfigurationInfo);
            }

            return (DeviceOperation.DirectrecConfigurationInfo)RM4010PConfigurationInfo.Clone();
        }

        private DeviceOperation.DirectrecConfigurationInfo GetRM4015PConfigInfo(string deviceName)
        {
            if (RM4015PConfigurationInfo == null)
            {
                this.GetInitDRConfigurationInfo(deviceName, ref RM4015PConfigurationInfo);
            }

            return (DeviceOperation.DirectrecConfigurationInfo)RM4015PConfigurationInfo.Clone();
        }

        private DeviceOperation.DirectrecConfigurationInfo GetRM4100SConfigInfo(string deviceName)
        {
            if (RM4100SConfigurationInfo == null)
            {
                this.GetInitDRConfigurationInfo(deviceName, ref RM4100SConfigurationInfo);
            }

            return (DeviceOperation.DirectrecConfigurationInfo)RM4100SConfigurationInfo.Clone();
        }

        /// <summary>
        /// Last of the five RecMic configuration getters; the pattern is identical, keyed on
        /// RM4110SConfigurationInfo.
        /// </summary>
        private DeviceOperation.DirectrecConfigurationInfo GetRM4110SConfigInfo(string deviceName)
        {
            if (RM4110SConfigurationInfo == null)
            {
                this.GetInitDRConfigurationInfo(deviceName, ref RM4110SConfigurationInfo);
            }

            return (DeviceOperation.DirectrecConfigurationInfo)RM4110SConfigurationInfo.Clone();
        }

        /// <summary>
        /// Dispatches on deviceName by comparing it with Glossary strings looked up by ID, and each
        /// branch delegates to a per-model getter that fills its cache on first use. The per-model
        /// getters already return clones, and the result is cloned once more before return.
        /// deviceName must not be null, since Equals is called on it. It must also match one of the
        /// branches, since otherwise drConfigInfo is still null when Clone is reached.
        /// </summary>
        public DeviceOperation.DirectrecConfigurationInfo GetDRCommonConfigInfo(string deviceName)
        {
            DeviceOperation.DirectrecConfigurationInfo drConfigInfo = null;
            if (deviceName.Equals(Glossary.GetString(2268)))	//dr1200ConfigurationInfo
            {
                this.GetDR1200ConfigInfo(out drConfigInfo);
            }
            else if (deviceName.Equals(Glossary.GetString(2267)))	//dr2100ConfigurationInfo
            {
                this.GetDR2100ConfigInfo(out drConfigInfo);
            }
            else if (deviceName.Equals(Glossary.GetString(2266)))	//dr2200ConfigurationInfo
            {
                this.GetDR2200ConfigInfo(out drConfigInfo);
            }
            else if (deviceName.Equals(Glossary.GetString(2265)))	//dr2300ConfigurationInfo
            {
                this.GetDR2300ConfigInfo(out drConfigInfo);
            }
            else if (deviceName.Equals(Glossary.GetString(2509)))	//RM4000PConfigurationInfo
            {
                drConfigInfo = this.GetRM4000PConfigInfo(deviceName);
            }
            else if (deviceName.Equals(Glossary.GetString(2508)))	//RM4010PConfigurationInfo
            {
                drConfigInfo = this.GetRM4010PConfigInfo(deviceName);
            }
            else if (deviceName.Equals(Glossary.GetString(2507)))	//RM4015PConfigurationInfo
            {
                drConfigInfo = this.GetRM4015PConfigInfo(deviceName);
            }
            else if (deviceName.Equals(Glossary.GetString(2506)))	//RM4100SConfigInfo
            {
                drConfigInfo = this.GetRM4100SConfigInfo(deviceName);
            }
            else if (deviceName.Equals(Glossary.GetString(2505)))	//RM4110SConfigInfo
            {
                drConfigInfo = this.GetRM4110SConfigInfo(deviceName);
            }
            // Every branch above has already produced a cloned object, so this call yields yet
            // another instance for the caller.
            return (DeviceOperation.DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        #endregion

        #region RecMicII


        /// <summary>
        /// Returns a copy of the RecordingSetting cached for the given RecMicII model, filling the
        /// cache on first use. For RM4010P, the first call finds RM4010PRecordingSetting null,
        /// builds it via GetInitRecodingSetting, stores a clone of it in the field and returns a
        /// further clone. A later call replaces the field with a clone of itself and again returns
        /// a clone. A name that matches none of the five fields returns null.
        /// </summary>
        public DeviceOperation.RecordingSetting GetRecMicIIRecordSetting(string deviceName)
        {
            DeviceOperation.RecordingSetting recSetting = null;
            if (deviceName.Equals(_deviceNameRM4000P))				//RM4000P
            {
                RM4000PRecordingSetting = GetDeviceRecordingSetting(deviceName, RM4000PRecordingSetting);
                recSetting = (DeviceOperation.RecordingSetting)RM4000PRecordingSetting.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4015P))			//RM4015P
            {
                RM4015PRecordingSetting = GetDeviceRecordingSetting(deviceName, RM4015PRecordingSetting);
                recSetting = (DeviceOperation.RecordingSetting)RM4015PRecordingSetting.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4010P))			//RM4010P
            {
                RM4010PRecordingSetting = GetDeviceRecordingSetting(deviceName, RM4010PRecordingSetting);
                recSetting = (DeviceOperation.RecordingSetting)RM4010PRecordingSetting.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4100S))			//RM4100S
            {
                RM4100SRecordingSetting = GetDeviceRecordingSetting(deviceName, RM4100SRecordingSetting);
                recSetting = (DeviceOperation.RecordingSetting)RM4100SRecordingSetting.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4110S))			//RM4110S
            {
                RM4110SRecordingSetting = GetDeviceRecordingSetting(deviceName, RM4110SRecordingSetting);
                recSetting = (DeviceOperation.RecordingSetting)RM4110SRecordingSetting.Clone();
            }
            return recSetting;
        }

        #endregion

        #region DS5500
        /// <summary>
        /// All DS5500 getters follow one pattern: if the requested cached field is null,
        /// InitDS5500AllData is called, and the field is then cloned into the out parameter. Only
        /// the requested field is checked, so each getter relies on InitDS5500AllData having filled
        /// that field. The cast converts Clone's return value back to the concrete type.
        /// </summary>
        public void GetDS5500BasicGeneralSetting(out DeviceOperation.BasicGeneralSetting basicGeneralInfo)
        {
            if (ds5500BasicGeneralInfo == null)
            {
                this.InitDS5500AllData();
            }

            basicGeneralInfo = (DeviceOperation.BasicGeneralSetting)ds5500BasicGeneralInfo.Clone();
        }

        /// <summary>
        /// Same check, init and clone pattern for playback settings; the caller receives the Clone
        /// result, never ds5500BasicPlaybackInfo itself.
        /// </summary>
        public void GetDS5500BasicPlaybackSetting(out DeviceOperation.BasicPlaybackSetting basicPlaybackInfo)
        {
            if (ds5500BasicPlaybackInfo == null)
            {
                this.InitDS5500AllData();
            }

            basicPlaybackInfo = (DeviceOperation.BasicPlaybackSetting)ds5500BasicPlaybackInfo.Clone();
        }

        public void GetDS5500BasicRecordingSetting(out DeviceOperation.BasicRecordingSetting basicRecordingInfo)
        {
            if (ds5500BasicRecordingInfo == null)
            {
                this.InitDS5500AllData();
            }

            basicRecordingInfo = (DeviceOperation.BasicRecordingSetting)ds5500BasicRecordingInfo.Clone();
        }

        /// <summary>
        /// Returns a window-data type nested in this class rather than a DeviceOperation type, but
        /// init and cloning work the same way.
        /// </summary>
        public void GetDS5500BasicDisplayWndData(out DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            if (ds5500BasicDisplayWndInfo == null)
            {
                this.InitDS5500AllData();
            }

            basicDisplayWndInfo = (DeviceInformationManager.BasicDisplayWndData)ds5500BasicDisplayWndInfo.Clone();
        }

        public void GetDS5500AdvancedGeneralSetting(out DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (ds5500AdvancedGeneralInfo == null)
            {
                this.InitDS5500AllData();
            }

            advancedGeneralInfo = (DeviceOperation.AdvancedGeneralSetting)ds5500AdvancedGeneralInfo.Clone();
        }

        public void GetDS5500AdvancedDisplaySetting(out DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (ds5500AdvancedDisplayInfo == null)
            {
                this.InitDS5500AllData();
            }

            advancedDisplayInfo = (DeviceOperation.AdvancedDisplaySetting)ds5500AdvancedDisplayInfo.Clone();
        }

        public void GetDS5500SecuritySetting(out DeviceOperation.SecuritySetting securityInfo)
        {
            if (ds5500SecurityInfo == null)
            {
                this.InitDS5500AllData();
            }

            securityInfo = (DeviceOperation.SecuritySetting)ds5500SecurityInfo.Clone();
        }

        /// <summary>
        /// The author profile list comes from the same InitDS5500AllData call as the other DS5500
        /// fields.
        /// </summary>
        public void GetDS5500AuthorProfileList(out DeviceOperation.AuthorProfileList authorProfileInfo)
        {
            if (ds5500AuthorProfileInfo == null)
            {
                this.InitDS5500AllData();
            }

            authorProfileInfo = (DeviceOperation.AuthorProfileList)ds5500AuthorProfileInfo.Clone();
        }

        /// <summary>
        /// A first call from here runs InitDS5500AllData, the same routine that every other DS5500
        /// getter uses when its own field is null.
        /// </summary>
        public void GetDS5500WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            if (ds5500WorkytpeWndInfo == null)
            {
                this.InitDS5500AllData();
            }

            worktypeWndInfo = (DeviceInformationManager.WorktypeListWndData)ds5500WorkytpeWndInfo.Clone();
        }

        /// <summary>
        /// The folder property list, paired with worktype IDs, is cloned from ds5500FolderInfo
        /// after the usual lazy init.
        /// </summary>
        public void GetDS5500FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
        {
            if (ds5500FolderInfo == null)
            {
                this.InitDS5500AllData();
            }

            folderPropInfo = (DeviceInformationManager.FolderPropertyListWithWorktypeID)ds5500FolderInfo.Clone();
        }

        public void GetDS5500DictationSetting(out DeviceOperation.DictationSetting dictationInfo)
        {
            if (ds5500DictationInfo == null)
            {
                this.InitDS5500AllData();
            }

            dictationInfo = (DeviceOperation.DictationSetting)ds5500DictationInfo.Clone();
        }

        public void GetDS5500FunctionButtonSetting(out DeviceOperation.FunctionButtonSetting functionButtonInfo)
        {
            if (ds5500FunctionButtonInfo == null)
            {
                this.InitDS5500AllData();
            }

            functionButtonInfo = (DeviceOperation.FunctionButtonSetting)ds5500FunctionButtonInfo.Clone();
        }

        /// <summary>
        /// Hands-free window data is cloned from ds5500HansFreeWndInfo, following the same null
        /// check and InitDS5500AllData call.
        /// </summary>
        public void GetDS5500HandsFreeSetting(out DeviceInformationManager.HandsFreeWndData handsFreeInfo)
        {
            if (ds5500HansFreeWndInfo == null)
            {
                this.InitDS5500AllData();
            }

            handsFreeInfo = (DeviceInformationManager.HandsFreeWndData)ds5500HansFreeWndInfo.Clone();
        }
        #endregion

        #region DS7000
        /// <summary>
        /// The DS7000 getters repeat the DS5500 pattern against the ds7000 fields and
        /// InitDS7000AllData: a null check on the requested field, init on null, then a clone into
        /// the out parameter.
        /// </summary>
        public void GetDS7000BasicGeneralSetting(out DeviceOperation.BasicGeneralSetting basicGeneralInfo)
        {
            if (ds7000BasicGeneralInfo == null)
            {
                this.InitDS7000AllData();
            }

            basicGeneralInfo = (DeviceOperation.BasicGeneralSetting)ds7000BasicGeneralInfo.Clone();
        }

        public void GetDS7000BasicPlaybackSetting(out DeviceOperation.BasicPlaybackSetting basicPlaybackInfo)
        {
            if (ds7000BasicPlaybackInfo == null)
            {
                this.InitDS7000AllData();
            }

            basicPlaybackInfo = (DeviceOperation.BasicPlaybackSetting)ds7000BasicPlaybackInfo.Clone();
        }

        public void GetDS7000BasicRecordingSetting(out DeviceOperation.BasicRecordingSetting basicRecordingInfo)
        {
            if (ds7000BasicRecordingInfo == null)
            {
                this.InitDS7000AllData();
            }

            basicRecordingInfo = (DeviceOperation.BasicRecordingSetting)ds7000BasicRecordingInfo.Clone();
        }

        /// <summary>
        /// Window-data variant for DS7000; its field is filled by InitDS7000AllData like the
        /// others.
        /// </summary>
        public void GetDS7000BasicDisplayWndData(out DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            if (ds7000BasicDisplayWndInfo == null)
            {
                this.InitDS7000AllData();
            }

            basicDisplayWndInfo = (DeviceInformationManager.BasicDisplayWndData)ds7000BasicDisplayWndInfo.Clone();
        }

        public void GetDS7000AdvancedGeneralSetting(out DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (ds7000AdvancedGeneralInfo == null)
            {
                this.InitDS7000AllData();
            }

            advancedGeneralInfo = (DeviceOperation.AdvancedGeneralSetting)ds7000AdvancedGeneralInfo.Clone();
        }

        public void GetDS7000AdvancedDisplaySetting(out DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (ds7000AdvancedDisplayInfo == null)
            {
                this.InitDS7000AllData();
            }

            advancedDisplayInfo = (DeviceOperation.AdvancedDisplaySetting)ds7000AdvancedDisplayInfo.Clone();
        }

        public void GetDS7000SecuritySetting(out DeviceOperation.SecuritySetting securityInfo)
        {
            if (ds7000SecurityInfo == null)
            {
                this.InitDS7000AllData();
            }

            securityInfo = (DeviceOperation.SecuritySetting)ds7000SecurityInfo.Clone();
        }

        /// <summary>
        /// The author profile list for DS7000 is cloned from ds7000AuthorProfileInfo after the same
        /// lazy init.
        /// </summary>
        public void GetDS7000AuthorProfileList(out DeviceOperation.AuthorProfileList authorProfileInfo)
        {
            if (ds7000AuthorProfileInfo == null)
            {
                this.InitDS7000AllData();
            }

            authorProfileInfo = (DeviceOperation.AuthorProfileList)ds7000AuthorProfileInfo.Clone();
        }

        public void GetDS7000WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            if (ds7000WorkytpeWndInfo == null)
            {
                this.InitDS7000AllData();
            }

            worktypeWndInfo = (DeviceInformationManager.WorktypeListWndData)ds7000WorkytpeWndInfo.Clone();
        }

        public void GetDS7000FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
        {
            if (ds7000FolderInfo == null)
            {
                this.InitDS7000AllData();
            }

            folderPropInfo = (DeviceInformationManager.FolderPropertyListWithWorktypeID)ds7000FolderInfo.Clone();
        }

        public void GetDS7000DictationSetting(out DeviceOperation.DictationSetting dictationInfo)
        {
            if (ds7000DictationInfo == null)
            {
                this.InitDS7000AllData();
            }

            dictationInfo = (DeviceOperation.DictationSetting)ds7000DictationInfo.Clone();
        }

        public void GetDS7000FunctionButtonSetting(out DeviceOperation.FunctionButtonSetting functionButtonInfo)
        {
            if (ds7000FunctionButtonInfo == null)
            {
                this.InitDS7000AllData();
            }

            functionButtonInfo = (DeviceOperation.FunctionButtonSetting)ds7000FunctionButtonInfo.Clone();
        }

        /// <summary>
        /// Hands-free data for DS7000 comes from ds7000HansFreeWndInfo, initialised by
        /// InitDS7000AllData when null.
        /// </summary>
        public void GetDS7000HandsFreeSetting(out DeviceInformationManager.HandsFreeWndData handsFreeInfo)
        {
            if (ds7000HansFreeWndInfo == null)
            {
                this.InitDS7000AllData();
            }

            handsFreeInfo = (DeviceInformationManager.HandsFreeWndData)ds7000HansFreeWndInfo.Clone();
        }
        #endregion

        #region DS9000

        /// <summary>
        /// The DS9000 getters follow the same pattern with the ds9000 fields and InitDS9000AllData.
        /// </summary>
        public void GetDS9000BasicGeneralSetting(out DeviceOperation.BasicGeneralSetting basicGeneralInfo)
        {
            if (ds9000BasicGeneralInfo == null)
            {
                this.InitDS9000AllData();
            }

            basicGeneralInfo = (DeviceOperation.BasicGeneralSetting)ds9000BasicGeneralInfo.Clone();
        }

        public void GetDS9000BasicPlaybackSetting(out DeviceOperation.BasicPlaybackSetting basicPlaybackInfo)
        {
            if (ds9000BasicPlaybackInfo == null)
            {
                this.InitDS9000AllData();
            }

            basicPlaybackInfo = (DeviceOperation.BasicPlaybackSetting)ds9000BasicPlaybackInfo.Clone();
        }

        public void GetDS9000BasicRecordingSetting(out DeviceOperation.BasicRecordingSetting basicRecordingInfo)
        {
            if (ds9000BasicRecordingInfo == null)
            {
                this.InitDS9000AllData();
            }

            basicRecordingInfo = (DeviceOperation.BasicRecordingSetting)ds9000BasicRecordingInfo.Clone();
        }

        /// <summary>
        /// Display window data for DS9000; only ds9000BasicDisplayWndInfo is checked before the
        /// init call.
        /// </summary>
        public void GetDS9000BasicDisplayWndData(out DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            if (ds9000BasicDisplayWndInfo == null)
            {
                this.InitDS9000AllData();
            }

            basicDisplayWndInfo = (DeviceInformationManager.BasicDisplayWndData)ds9000BasicDisplayWndInfo.Clone();
        }

        public void GetDS9000AdvancedGeneralSetting(out DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (ds9000AdvancedGeneralInfo == null)
            {
                this.InitDS9000AllData();
            }

            advancedGeneralInfo = (DeviceOperation.AdvancedGeneralSetting)ds9000AdvancedGeneralInfo.Clone();
        }

        public void GetDS9000AdvancedDisplaySetting(out DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (ds9000AdvancedDisplayInfo == null)
            {
                this.InitDS9000AllData();
            }

            advancedDisplayInfo = (DeviceOperation.AdvancedDisplaySetting)ds9000AdvancedDisplayInfo.Clone();
        }

        public void GetDS9000SecuritySetting(out DeviceOperation.SecuritySetting securityInfo)
        {
            if (ds9000SecurityInfo == null)
            {
                this.InitDS9000AllData();
            }

            securityInfo = (DeviceOperation.SecuritySetting)ds9000SecurityInfo.Clone();
        }

        public void GetDS9000AuthorProfileList(out DeviceOperation.AuthorProfileList authorProfileInfo)
        {
            if (ds9000AuthorProfileInfo == null)
            {
                this.InitDS9000AllData();
            }

            authorProfileInfo = (DeviceOperation.AuthorProfileList)ds9000AuthorProfileInfo.Clone();
        }

        public void GetDS9000WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            if (ds9000WorkytpeWndInfo == null)
            {
                this.InitDS9000AllData();
            }

            worktypeWndInfo = (DeviceInformationManager.WorktypeListWndData)ds9000WorkytpeWndInfo.Clone();
        }

        /// <summary>
        /// The folder property list for DS9000 is cloned from ds9000FolderInfo after the usual null
        /// check.
        /// </summary>
        public void GetDS9000FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
        {
            if (ds9000FolderInfo == null)
            {
                this.InitDS9000AllData();
            }

            folderPropInfo = (DeviceInformationManager.FolderPropertyListWithWorktypeID)ds9000FolderInfo.Clone();
        }

        public void GetDS9000DictationSetting(out DeviceOperation.DictationSetting dictationInfo)
        {
            if (ds9000DictationInfo == null)
            {
                this.InitDS9000AllData();
            }

            dictationInfo = (DeviceOperation.DictationSetting)ds9000DictationInfo.Clone();
        }

        public void GetDS9000FunctionButtonSetting(out DeviceOperation.FunctionButtonSetting functionButtonInfo)
        {
            if (ds9000FunctionButtonInfo == null)
            {
                this.InitDS9000AllData();
            }

            functionButtonInfo = (DeviceOperation.FunctionButtonSetting)ds9000FunctionButtonInfo.Clone();
        }

        /// <summary>
        /// Hands-free data for DS9000 comes from ds9000HansFreeWndInfo, filled by InitDS9000AllData
        /// on first use.
        /// </summary>
        public void GetDS9000HandsFreeSetting(out DeviceInformationManager.HandsFreeWndData handsFreeInfo)
        {
            if (ds9000HansFreeWndInfo == null)
            {
                this.InitDS9000AllData();
            }

            handsFreeInfo = (DeviceInformationManager.HandsFreeWndData)ds9000HansFreeWndInfo.Clone();
        }

        #endregion

        #region DS9100

        /// <summary>
        /// The DS9100 getters follow the same pattern with the ds9100 fields and InitDS9100AllData,
        /// each returning a clone of its cached field.
        /// </summary>
        public void GetDS9100BasicGeneralSetting(out DeviceOperation.BasicGeneralSetting basicGeneralInfo)
        {
            if (ds9100BasicGeneralInfo == null)
            {
                this.InitDS9100AllData();
            }

            basicGeneralInfo = (DeviceOperation.BasicGeneralSetting)ds9100BasicGeneralInfo.Clone();
        }

        public void GetDS9100BasicPlaybackSetting(out DeviceOperation.BasicPlaybackSetting basicPlaybackInfo)
        {
            if (ds9100BasicPlaybackInfo == null)
            {
                this.InitDS9100AllData();
            }

            basicPlaybackInfo = (DeviceOperation.BasicPlaybackSetting)ds9100BasicPlaybackInfo.Clone();
        }

        public void GetDS9100BasicRecordingSetting(out DeviceOperation.BasicRecordingSetting basicRecordingInfo)
        {
            if (ds9100BasicRecordingInfo == null)
            {
                this.InitDS9100AllData();
            }

            basicRecordingInfo = (DeviceOperation.BasicRecordingSetting)ds9100BasicRecordingInfo.Clone();
        }

        public void GetDS9100BasicDisplayWndData(out DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            if (ds9100BasicDisplayWndInfo == null)
            {
                this.InitDS9100AllData();
            }

            basicDisplayWndInfo = (DeviceInformationManager.BasicDisplayWndData)ds9100BasicDisplayWndInfo.Clone();
        }

        public void GetDS9100AdvancedGeneralSetting(out DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (ds9100AdvancedGeneralInfo == null)
            {
                this.InitDS9100AllData();
            }

            advancedGeneralInfo = (DeviceOperation.AdvancedGeneralSetting)ds9100AdvancedGeneralInfo.Clone();
        }

        public void GetDS9100AdvancedDisplaySetting(out DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (ds9100AdvancedDisplayInfo == null)
            {
                this.InitDS9100AllData();
            }

            advancedDisplayInfo = (DeviceOperation.AdvancedDisplaySetting)ds9100AdvancedDisplayInfo.Clone();
        }

        public void GetDS9100SecuritySetting(out DeviceOperation.SecuritySetting securityInfo)
        {
            if (ds9100SecurityInfo == null)
            {
                this.InitDS9100AllData();
            }

            securityInfo = (DeviceOperation.SecuritySetting)ds9100SecurityInfo.Clone();
        }

        public void GetDS9100AuthorProfileList(out DeviceOperation.AuthorProfileList authorProfileInfo)
        {
            if (ds9100AuthorProfileInfo == null)
            {
                this.InitDS9100AllData();
            }

            authorProfileInfo = (DeviceOperation.AuthorProfileList)ds9100AuthorProfileInfo.Clone();
        }

        /// <summary>
        /// Worktype window data for DS9100 is guarded by ds9100WorkytpeWndInfo before the init
        /// call.
        /// </summary>
        public void GetDS9100WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
        {
            if (ds9100WorkytpeWndInfo == null)
            {
                this.InitDS9100AllData();
            }

            worktypeWndInfo = (DeviceInformationManager.WorktypeListWndData)ds9100WorkytpeWndInfo.Clone();
        }

        public void GetDS9100FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
        {
            if (ds9100FolderInfo == null)
            {
                this.InitDS9100AllData();
            }

            folderPropInfo = (DeviceInformationManager.FolderPropertyListWithWorktypeID)ds9100FolderInfo.Clone();
        }

        public void GetDS9100DictationSetting(out DeviceOperation.DictationSetting dictationInfo)
        {
            if (ds9100DictationInfo == null)
            {
                this.InitDS9100AllData();
            }

            dictationInfo = (DeviceOperation.DictationSetting)ds9100DictationInfo.Clone();
        }

        /// <summary>
        /// Function button settings for DS9100 are cloned from ds9100FunctionButtonInfo once
        /// InitDS9100AllData has run.
        /// </summary>
        public void GetDS9100FunctionButtonSetting(out DeviceOperation.FunctionButtonSetting functionButtonInfo)
        {
            if (ds9100FunctionButtonInfo == null)
            {
                this.InitDS9100AllData();
            }

            functionButtonInfo = (DeviceOperation.FunctionButtonSetting)ds9100FunctionButtonInfo.Clone();
        }

        #endregion

        #endregion

    }
}
