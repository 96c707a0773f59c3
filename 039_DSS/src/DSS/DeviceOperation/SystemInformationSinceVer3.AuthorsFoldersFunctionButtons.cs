/*
 * Reads and writes three groups of recorder settings through the audio SDK: the author profile
 * list, the folder property list and the function buttons. Each getter reads from
 * dvrSettingsForGet and the capability object, then turns SDK values into the library's enums and
 * parallel arrays. Each setter first obtains dvrSettingsForSet from ioaDvr if it is not yet held,
 * then writes through a private Data helper. It then commits with UpdateDvrSettings unless the
 * option is UpdateByTemporary. The author and folder helpers re-read the current values through
 * the matching getter so that settings the device reports as unsupported are skipped. Rejected
 * values set a flag instead of stopping the write, so the valid values are still committed and the
 * caller gets ParameterOutOfRange afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using interop.SoltaRel;
using System.Linq;

namespace DSS.DeviceOperation
{
    public partial class SystemInformationSinceVer3 : IDisposable
    {
        /// <summary>
        /// Reads the author prompt, filter, lock settings and the profile list; IDs are stripped of
        /// trailing NULs and a null ID becomes an empty string.
        /// </summary>
        public ResultCode GetAuthorProfileList(out AuthorProfileList authorProfileInfo)
        {
            // The current MethodBase is passed to Logger with each error so the log names this
            // method.
            var logger = MethodBase.GetCurrentMethod();

            // The out object is created before the interface check, so even on
            // NullSettingsInterface the caller gets a non-null list with default fields, unlike
            // GetFolderPropertyList, which gives null.
            authorProfileInfo = new AuthorProfileList();

            // Only the read interface is checked here; it is not fetched on demand the way the
            // setters fetch dvrSettingsForSet.
            if (dvrSettingsForGet == null)
            {
                Logger.LogError(logger, "dvrSettingsForGet == null");
                return ResultCode.NullSettingsInterface;
            }

            // Each setting is read through Device.CatchAudioSdkReturnCode and cast by number to
            // the library's enum; the lock values are cast to byte first so that they convert to
            // LockSetting.
            authorProfileInfo.promptSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => dvrSettingsForGet.Advanced_AuthorList_SelectionPrompt);
            authorProfileInfo.enableFilterSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => dvrSettingsForGet.Advanced_AuthorList_SelectionPrompt_EnableFilter);
            authorProfileInfo.promptLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_AuthorList_SelectionPrompt_Lock);
            // The maximum comes straight from dvrCapabilities without the wrapper, so an exception
            // from this read leaves the method.
            authorProfileInfo.numOfMaxAuthorProfileList = dvrCapabilities.Advanced_AuthorList_MaxCount;
            // This count decides how many profiles the loop below reads; the setter also uses it
            // to decide how many old slots to clear.
            authorProfileInfo.numOfAuthorProfileList = Device.CatchAudioSdkReturnCode(() => dvrSettingsForGet.Advanced_AuthorList_CurrentEntryCount);
            authorProfileInfo.activeAuthorProfileList = Device.CatchAudioSdkReturnCode(() => dvrSettingsForGet.Advanced_AuthorList_ActiveEntryNo);
            authorProfileInfo.authorProfileLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_AuthorList_Lock);

            List<string> idList = new List<string>();
            List<byte> priorityLevelList = new List<byte>();

            // When the entry count is the unsupported marker, the ID and priority arrays come back
            // empty instead of null.
            if (authorProfileInfo.numOfAuthorProfileList != (ushort)SpecialValues.C_FUNCTION_UNSUPPORTED)
            {
                // Entries are read from 0 up to count minus one; for example, a count of 3 reads
                // entries 0, 1 and 2.
                for (ushort i = 0; i < (ushort)authorProfileInfo.numOfAuthorProfileList; ++i)
                {
                    // The local function is called once, straight away, to read the profile stored
                    // at entry i.
                    OA_AUTHORPROFILE liFunc() => dvrSettingsForGet.get_Advanced_AuthorList_AuthorProfile(i);
                    OA_AUTHORPROFILE profile = liFunc();
                    // A null ID becomes an empty string and trailing NULs are cut, so "AB\0\0" is
                    // returned as "AB".
                    string id = profile.id ?? "";
                    id = id.TrimEnd('\0');
                    idList.Add(id);
                    priorityLevelList.Add(profile.priorityLevel);
                }
            }

            // Both arrays are filled in the same loop, so index i of the IDs pairs with index i of
            // the priorities.
            authorProfileInfo.authorIDList = idList.ToArray();
            authorProfileInfo.priorityLevelList = priorityLevelList.ToArray();

            return ResultCode.ResultOK;
        }

        /// <summary>
        /// Writes the author prompt, filter and lock settings and, when setAuthorProfile is true,
        /// the profile list and active entry, then commits them. A null argument returns
        /// NullDeviceObject before any interface is touched.
        /// </summary>
        public ResultCode SetAuthorProfileList(AuthorProfileList authorProfileInfo, UpdateOption option, bool setAuthorProfile = true)
        {
            var logger = MethodBase.GetCurrentMethod();

            if (authorProfileInfo == null)
            {
                return ResultCode.NullDeviceObject;
            }

            if (dvrSettingsForSet == null)
            {
                // The write interface is fetched once from ioaDvr and kept in dvrSettingsForSet,
                // where the other setters of this class find it.
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.NullSettingsInterface;
                }
            }

            // Data is written before the temporary-update check; with UpdateByTemporary the values
            // stay pending and ResultOK is returned even when some were out of range.
            bool setData = SetAuthorProfileListData(dvrSettingsForSet, authorProfileInfo, setAuthorProfile);

            if (option == UpdateOption.UpdateByTemporary)
            {
                return ResultCode.ResultOK;
            }

            try
            {
                // A failing commit returns DataSetError at once; that result takes the place of
                // ParameterOutOfRange, and the author-ID event is not raised.
                UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                return ResultCode.DataSetError;
            }

            // The author-ID change event fires after a successful commit, even when some values
            // were rejected as out of range.
            if (AuthorIDChangeNotify != null)
            {
                // The event carries an empty string, not the new IDs, so it only signals that the
                // list was written; subscribers read the list again to see its contents.
                AuthorIDChangeEventArgs ea = new AuthorIDChangeEventArgs("");
                AuthorIDChangeNotify(this, ea);
            }

            // Out-of-range is reported only after the commit, so the valid values are still
            // applied to the device.
            if (!setData)
            {
                return ResultCode.ParameterOutOfRange;
            }

            return ResultCode.ResultOK;
        }

        /// <summary>
        /// Each author setting is written in its own try block, so an exception from one does not
        /// stop the others. The method returns false when any write threw or any value was
        /// rejected, and true otherwise.
        /// </summary>
        private bool SetAuthorProfileListData(IOADvrSettings3 settings, AuthorProfileList authorProfileInfo, bool setAuthorProfile)
        {
            var logger = MethodBase.GetCurrentMethod();

            AuthorProfileList curAuthorProfileInfo;

            // Current values are read first so that settings the device reports as UnSupport are
            // skipped instead of written.
            ResultCode res = GetAuthorProfileList(out curAuthorProfileInfo);
            // If the current values cannot be read, nothing is written. The false result makes the
            // caller return ParameterOutOfRange after it commits.
            if (res != ResultCode.ResultOK)
            {
                Logger.LogError(logger, "Error GetAuthorProfileList()=[{0}]", res.ToString());
                return false;
            }

            bool outRangeFlag = false;

            //AuthorPropmt
            try
            {
                if (curAuthorProfileInfo.promptSetting != OnOffSetting.UnSupport)
                {
                    // On is written as true; Off and any other value are written as false.
                    settings.Advanced_AuthorList_SelectionPrompt = (authorProfileInfo.promptSetting == OnOffSetting.On) ? true : false;
                }
            }
            catch (Exception ex)
            {
                outRangeFlag = true;
                Logger.LogError(logger, ex);
            }

            try
            {
                if (curAuthorProfileInfo.enableFilterSetting != OnOffSetting.UnSupport)
                {
                    //enableFilter変更前に選択画面を表示状態に変更
                    bool oldPromptFlg = settings.Advanced_AuthorList_SelectionPrompt;
                    // The prompt is switched on for the filter write and then set back to the
                    // value read just before. If the filter write throws, the restore line is not
                    // reached and the prompt stays on.
                    settings.Advanced_AuthorList_SelectionPrompt = true;
                    settings.Advanced_AuthorList_SelectionPrompt_EnableFilter = (authorProfileInfo.enableFilterSetting == OnOffSetting.On) ? true : false;
                    settings.Advanced_AuthorList_SelectionPrompt = oldPromptFlg;
                }
            }
            catch (Exception ex)
            {
                outRangeFlag = true;
                Logger.LogError(logger, ex);
            }

            try
            {
                if (curAuthorProfileInfo.promptLockSetting != LockSetting.UnSupport)
                {
                    // The LockSetting value is cast by number to oaLock and written as it is.
                    settings.Advanced_AuthorList_SelectionPrompt_Lock = (oaLock)authorProfileInfo.promptLockSetting;
                }
            }
            catch (Exception ex)
            {
                outRangeFlag = true;
                Logger.LogError(logger, ex);
            }

            try
            {
                if (curAuthorProfileInfo.authorProfileLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_AuthorList_Lock = (oaLock)authorProfileInfo.authorProfileLockSetting;
                }                
            }
            catch (Exception ex)
            {
                outRangeFlag = true;
                Logger.LogError(logger, ex);
            }

            //Author ProfileList
            if ( setAuthorProfile )
            {
                try
                {
                    // The list and its slots are written only when the device reported an entry
                    // count; otherwise the caller's IDs and priorities are ignored.
                    if (curAuthorProfileInfo.numOfAuthorProfileList != (ushort)SpecialValues.C_FUNCTION_UNSUPPORTED)
                    {
                        // The device maximum bounds both the clearing loop and the writing loop
                        // below.
                        ushort maxEntryCount = dvrCapabilities.Advanced_AuthorList_MaxCount;

                        // Lists longer than the maximum set the flag, but their first
                        // maxEntryCount entries are still written. For example, with a maximum of
                        // 10 and 12 IDs, entries 0 to 9 are written and false is returned.
                        if (authorProfileInfo.authorIDList.Length > maxEntryCount)
                        {
                            outRangeFlag = true;
                        }
                        if (authorProfileInfo.priorityLevelList.Length > maxEntryCount)
                        {
                            outRangeFlag = true;
                        }


                        // Every existing slot, up to the device maximum, is overwritten with an
                        // empty profile before the new list is written, so entries beyond the new
                        // list's length end up cleared.
                        OA_AUTHORPROFILE data = new OA_AUTHORPROFILE();
                        for (ushort i = 0; i < curAuthorProfileInfo.numOfAuthorProfileList && i < maxEntryCount; i++)
                        {
                            var id = i;
                            var profile = data;
                            settings.set_Advanced_AuthorList_AuthorProfile(id, profile);
                        }

                        for (ushort i = 0; i < authorProfileInfo.authorIDList.Length && i < maxEntryCount; i++)
                        {
                            // A fresh profile is made for each entry, so a field rejected below is
                            // never carried over from the previous entry.
                            OA_AUTHORPROFILE Data = new OA_AUTHORPROFILE();
                            string id = authorProfileInfo.authorIDList[i];
                            // CheckAuthorID is called with 16 as its limit; an ID it rejects
                            // leaves Data.id unset for this slot.
                            if (!Device.CheckAuthorID(id, 16))
                            {
                                outRangeFlag = true;
                            }
                            else
                            {
                                Data.id = id;
                            }

                            // priorityLevelList is indexed with the ID list's count, so a shorter
                            // priority list throws here and the catch below marks the whole step
                            // out of range.
                            byte priority = authorProfileInfo.priorityLevelList[i];
                            // byte is never below 0, so only values above 15 are rejected; a
                            // rejected ID or priority still writes the slot with that field left
                            // at its default.
                            if (priority < 0 || priority > 15)
                            {
                                outRangeFlag = true;
                            }
                            else
                            {
                                Data.priorityLevel = priority;
                            }

                            // The slot number is the list index, so the caller's order becomes the
                            // device's entry order.
                            settings.set_Advanced_AuthorList_AuthorProfile((ushort)i, Data);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(logger, ex);
                    outRangeFlag = true;
                }

                // The active entry is checked against the count supplied by the caller, not the
                // number of IDs actually written; an active number equal to the count is accepted.
                if (authorProfileInfo.activeAuthorProfileList > authorProfileInfo.numOfAuthorProfileList)
                {
                    // For example, with a caller count of 3, an active entry of 3 is written,
                    // while 4 sets the flag and nothing is written.
                    outRangeFlag = true;
                }
                else
                {
                    try
                    {
                        // The active entry is written only when the device reported one in the
                        // values read at the start of this method.
                        if (curAuthorProfileInfo.activeAuthorProfileList != (ushort)SpecialValues.C_FUNCTION_UNSUPPORTED)
                        {
                            settings.Advanced_AuthorList_ActiveEntryNo = authorProfileInfo.activeAuthorProfileList;
                        }
                    }
                    catch (Exception ex)
                    {
                        outRangeFlag = true;
                        Logger.LogError(logger, ex);
                    }
                }

            }

            // False covers both rejected values and failed writes; the caller still commits
            // whatever was written.
            if (outRangeFlag)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads at most the device's folder count of entries in enum declaration order; on a read
        /// failure the lists keep only the folders read before it and WrongSupportedFeature is
        /// returned.
        /// </summary>
        public ResultCode GetFolderPropertyList(out FolderPropertyList folderPropertyInfo)
        {
            var logger = MethodBase.GetCurrentMethod();

            // The out value stays null when the read interface is missing, so callers must check
            // the result before using it.
            folderPropertyInfo = null;

            if (dvrSettingsForGet == null)
            {
                Logger.LogError(logger, "IOADvrSettings3 interface is null");
                return ResultCode.NullSettingsInterface;
            }

            folderPropertyInfo = new FolderPropertyList();

            bool isError = false;

            //Number of entry
            folderPropertyInfo.numOfEntry = dvrCapabilities.Advanced_FolderPropertyList_FolderCount;

            List<EnableSetting> enableSettingList = new List<EnableSetting>();
            List<LockSetting> folderPropertyLockSettingInfo = new List<LockSetting>();
            List<string> nameList = new List<string>();
            List<Int32> assignedWorkTypeList = new List<Int32>();
            List<LockSetting> deleteLockFlgList = new List<LockSetting>();
            List<OnOffSetting> encryptionflgList = new List<OnOffSetting>();
            List<EncryptionFormat> encryptionFormatList = new List<EncryptionFormat>();
            List<string> encryptionPasswardList = new List<string>();
            List<VoiceRecognitionSetting> voiceRecognitionPropertyList = new List<VoiceRecognitionSetting>();

            // The number of folder types is the count of names in oaDeviceFolder.
            int folderTypesCount = Enum.GetNames(typeof(oaDeviceFolder)).Length;
            // A device folder count above the number of known folder types is flagged as an error,
            // but the loop still reads every known type.
            if (folderPropertyInfo.numOfEntry > folderTypesCount)
            {
                Logger.LogError(logger, "folderPropertyInfo.numOfEntry > folderTypesCount");
                isError = true;
            }

            //Folder Properties
            try
            {
                ushort folderIndex = 0;
                foreach (oaDeviceFolder folderType in Enum.GetValues(typeof(oaDeviceFolder)))
                {
                    // The loop stops after numOfEntry folders. For example, with numOfEntry 4, the
                    // first four folder types in declaration order are read.
                    if (folderIndex >= folderPropertyInfo.numOfEntry)
                    {
                        break;
                    }

                    // Each folder's properties are read as one OA_FOLDERPROPERTY from the read
                    // interface.
                    OA_FOLDERPROPERTY folderProperty = dvrSettingsForGet.get_Advanced_FolderPropertyList_FolderProperty(folderType);
                    // A zero enable value maps to Disable and any other value to Enable; the
                    // setter writes -1 for Enable.
                    if (folderProperty.enable == 0)
                    {
                        enableSettingList.Add(EnableSetting.Disable);
                    }
                    else
                    {
                        enableSettingList.Add(EnableSetting.Enable);
                    }

                    // The property lock is cast by number from the SDK value to LockSetting.
                    LockSetting propertyLockSetting = (LockSetting)folderProperty.propertyLock;
                    folderPropertyLockSettingInfo.Add(propertyLockSetting);

                    // A null name becomes an empty string and trailing NULs are cut, as with the
                    // author IDs.
                    string folderName = folderProperty.name ?? "";
                    folderName = folderName.TrimEnd('\0');
                    nameList.Add(folderName);

                    int internalAssignedWorkType;
                    // The four SDK work types map to A to D; any other stored value maps to
                    // Unassigned.
                    switch ((oaWorkTypes)folderProperty.assignedWorktype)
                    {
                        case oaWorkTypes.OA_WORKTYPE_A:
                            internalAssignedWorkType = (int)AssignedWorkTypes.A;
                            break;
                        case oaWorkTypes.OA_WORKTYPE_B:
                            internalAssignedWorkType = (int)AssignedWorkTypes.B;
                            break;
                        case oaWorkTypes.OA_WORKTYPE_C:
                            internalAssignedWorkType = (int)AssignedWorkTypes.C;
                            break;
                        case oaWorkTypes.OA_WORKTYPE_D:
                            internalAssignedWorkType = (int)AssignedWorkTypes.D;
                            break;
                        default:
                            internalAssignedWorkType = (int)AssignedWorkTypes.Unassigned;
                            break;
                    }

                    assignedWorkTypeList.Add(internalAssignedWorkType);

                    // A zero autoLock maps to Unlock and any other value maps to Lock, and the
                    // result goes into the delete-lock list.
                    if (folderProperty.autoLock == 0)
                    {
                        deleteLockFlgList.Add(LockSetting.Unlock);
                    }
                    else
                    {
                        deleteLockFlgList.Add(LockSetting.Lock);
                    }

                    if (folderProperty.encryption == 0)
                    {
                        encryptionflgList.Add(OnOffSetting.Off);
                    }
                    else
                    {
                        encryptionflgList.Add(OnOffSetting.On);
                    }

                    // The supported-level mask is read again for each folder from the
                    // capabilities.
                    oaEncryptionLevels encryptionLevelsSupp = dvrCapabilities.Advanced_Security_FolderEncryption_Supported;

                    EncryptionFormat encryptionFormat = EncryptionFormat.UnSupport;
                    // Each flag tests one bit of the mask. For example, a mask with only the 128
                    // bit gives encrypSuppStd true, and a folder whose level is 256 is still
                    // reported as High, because below only the folder's level is compared once
                    // either level is supported.
                    bool encrypSuppHigh = ((encryptionLevelsSupp & oaEncryptionLevels.OA_ENCRYPTION_LEVELS_256) > 0);
                    bool encrypSuppStd = ((encryptionLevelsSupp & oaEncryptionLevels.OA_ENCRYPTION_LEVELS_128) > 0);
                    // The format stays UnSupport when the device supports neither level, or when
                    // the folder's level matches neither one.
                    if (encrypSuppHigh || encrypSuppStd)
                    {
                        if (folderProperty.level == oaEncryptionLevels.OA_ENCRYPTION_LEVELS_256)
                        {
                            encryptionFormat = EncryptionFormat.High;
                        }
                        else if (folderProperty.level == oaEncryptionLevels.OA_ENCRYPTION_LEVELS_128)
                        {
                            encryptionFormat = EncryptionFormat.Standard;
                        }
                    }

                    encryptionFormatList.Add(encryptionFormat);

                    // Passwords are passed on as the device returns them, without the NUL trimming
                    // applied to names.
                    encryptionPasswardList.Add(folderProperty.password);

                    // The voice recognition value is cast by number to VoiceRecognitionSetting.
                    VoiceRecognitionSetting voiceRecognitionSetting = (VoiceRecognitionSetting)folderProperty.voiceRecognition;
                    voiceRecognitionPropertyList.Add(voiceRecognitionSetting);

                    ++folderIndex;
                }
            }
            catch (Exception ex)
            {
                isError = true;
                Logger.LogError(logger, ex);
            }

            // The arrays are filled even after an error, so the caller gets the folders read so
            // far together with the error code.
            folderPropertyInfo.folderPropertyList = enableSettingList.ToArray();
            folderPropertyInfo.folderPropertyLockSettingList = folderPropertyLockSettingInfo.ToArray();
            folderPropertyInfo.folderNameList = nameList.ToArray();
            folderPropertyInfo.assignedWorkTypeList = assignedWorkTypeList.ToArray();
            folderPropertyInfo.deleteLockFlgList = deleteLockFlgList.ToArray();
            folderPropertyInfo.encryptionflgList = encryptionflgList.ToArray();
            folderPropertyInfo.encryptionFormatList = encryptionFormatList.ToArray();
            folderPropertyInfo.encryptionPasswardList = encryptionPasswardList.ToArray();
            folderPropertyInfo.voiceRecognitionPropertyList = voiceRecognitionPropertyList.ToArray();

            if (isError)
            {
                // WrongSupportedFeature covers both a folder count above the known types and an
                // exception during the reads.
                return ResultCode.WrongSupportedFeature;
            }

            return ResultCode.ResultOK;
        }

        /// <summary>
        /// Writes the folder properties and commits them unless the update is temporary. It follows
        /// the same order as SetAuthorProfileList but raises no event; a null argument gives
        /// NullDeviceObject.
        /// </summary>
        public ResultCode SetFolderPropertyList(FolderPropertyList folderPropertyInfo, UpdateOption option)
        {
            var logger = MethodBase.GetCurrentMethod();

            if (folderPropertyInfo == null)
            {
                return ResultCode.NullDeviceObject;
            }

            if (dvrSettingsForSet == null)
            {
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.NullSettingsInterface;
                }
            }

            // Out-of-range values do not stop the commit; the valid folder fields are still
            // applied before the error code is returned.
            bool setData = SetFolderPropertyListData(folderPropertyInfo);
            if (option == UpdateOption.UpdateByTemporary)
            {
                return ResultCode.ResultOK;
            }
            try
            {
                UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                return ResultCode.DataSetError;
            }
            if (!setData)
            {
                return ResultCode.ParameterOutOfRange;
            }

            return ResultCode.ResultOK;
        }

        /// <summary>
        /// Builds one OA_FOLDERPROPERTY per folder from the caller's parallel lists, checked
        /// against the values re-read from the device, and writes each folder as a whole. It
        /// returns false when any field was rejected or any write failed.
        /// </summary>
        private bool SetFolderPropertyListData(FolderPropertyList folderPropertyInfo)
        {
            var logger = MethodBase.GetCurrentMethod();

            FolderPropertyList curFolderPropertyInfo;
            // Any getter result other than ResultOK stops the write, including
            // WrongSupportedFeature when the device reports more folders than there are known
            // types.
            ResultCode res = GetFolderPropertyList(out curFolderPropertyInfo);
            if (res != ResultCode.ResultOK)
            {
                Logger.LogError(logger, "Error GetFolderPropertyList()=[{0}]", res.ToString());
                return false;
            }

            bool outRangeFlag = false;

            ushort folderTypesCapable = dvrCapabilities.Advanced_FolderPropertyList_FolderCount;
            // Only the enable list's length is compared with the device count; the other lists are
            // bounded by the loop and by their own checks below.
            if (folderPropertyInfo.folderPropertyList.Length > folderTypesCapable)
            {
                Logger.LogError(logger, "Folder properties count greater than capable folder count");
                outRangeFlag = true;
            }

            // Stops at the smaller of the caller's numOfEntry and the device folder count; each
            // shorter input list flags the entry out of range but the folder is still written with
            // whatever fields were filled.
            for (int i = folderPropertyInfo.numOfEntry, counter = 0; counter < i && counter < folderTypesCapable; counter++)
            {
                // A fresh structure is made for each folder, so a rejected or missing field is
                // written with its default value.
                OA_FOLDERPROPERTY folderProp = new OA_FOLDERPROPERTY();
                // Folder types are taken as counter + 1, so the first entry maps to the enum value
                // 1; the getter instead walks Enum.GetValues in declaration order, and the two
                // only line up while the enum starts at 1 with no gaps.
                oaDeviceFolder folderType = (oaDeviceFolder)(counter + 1);

                if (counter >= folderPropertyInfo.folderPropertyList.Length)
                {
                    outRangeFlag = true;
                }
                else if (folderPropertyInfo.folderPropertyList[counter] == EnableSetting.Disable)
                {
                    // Disable is written as 0 and Enable as -1, matching the getter, which treats
                    // zero as Disable.
                    folderProp.enable = 0;
                }
                else
                {
                    folderProp.enable = -1;
                }

                if (counter >= folderPropertyInfo.folderPropertyLockSettingList.Length)
                {
                    outRangeFlag = true;
                }
                else if (curFolderPropertyInfo.folderPropertyLockSettingList[counter] != LockSetting.UnSupport)
                {
                    // The lock is only written where the device reported support for it; otherwise
                    // the unsupported marker is sent.
                    folderProp.propertyLock = (oaLock)folderPropertyInfo.folderPropertyLockSettingList[counter];
                }
                else
                {
                    folderProp.propertyLock = oaLock.OA_LOCK_UNSUPPORTED;
                }

                if (counter >= folderPropertyInfo.folderNameList.Length)
                {
                    outRangeFlag = true;
                }
                else
                {
                    // Names are trimmed first, so a name made only of spaces counts as empty and
                    // is rejected; the 16 limit counts characters here.
                    string name = folderPropertyInfo.folderNameList[counter].Trim();
                    // For example, "  Work  " is trimmed to "Work" and accepted; a name of 17
                    // characters is rejected and the folder name is left unset.
                    if (name == "" || name.Length > 16)
                    {
                        outRangeFlag = true;
                    }
                    else
                    {
                        folderProp.name = name;
                    }
                }

                if (counter >= folderPropertyInfo.assignedWorkTypeList.Length)
                {
                    outRangeFlag = true;
                }
                else
                {
                    // The stored work type is the internal value plus one, e.g. internal 0 is
                    // written as 1; the getter maps back through the oaWorkTypes switch, so both
                    // ends must keep this offset in step.
                    folderProp.assignedWorktype = (byte)(folderPropertyInfo.assignedWorkTypeList[counter] + 1);
                }

                if (counter >= folderPropertyInfo.deleteLockFlgList.Length)
                {
                    outRangeFlag = true;
                }
                else if (folderPropertyInfo.deleteLockFlgList[counter] == LockSetting.Unlock)
                {
                    folderProp.autoLock = 0;
                }
                else
                {
                    // Unlock is written as 0 and Lock as -1, matching the getter, which treats any
                    // non-zero autoLock as Lock.
                    folderProp.autoLock = -1;
                }

                // This mask is used for the level checks below and, when the folder has no
                // encryption format, as the level that is written.
                oaEncryptionLevels encryptionLevelsSupp = dvrCapabilities.Advanced_Security_FolderEncryption_Supported;

                // Encryption fields are only written when the device reported a format for this
                // folder; otherwise encryption is forced off, the password is cleared and the
                // level is set to the device's supported-level mask.
                if (curFolderPropertyInfo.encryptionFormatList[counter] != EncryptionFormat.UnSupport)
                {
                    //foldrProp.encryption flg
                    if (counter >= folderPropertyInfo.encryptionflgList.Length)
                    {
                        outRangeFlag = true;
                    }
                    else
                    {
                        //foldrProp.password
                        string password = "";
                        // A null password list leaves the password empty without setting the flag.
                        if (folderPropertyInfo.encryptionPasswardList != null)
                        {
                            if (counter >= folderPropertyInfo.encryptionPasswardList.Length)
                            {
                                outRangeFlag = true;
                            }
                            else
                            {
                                string pw = folderPropertyInfo.encryptionPasswardList[counter];
                                // The password limit is 16 bytes in the system default encoding,
                                // not 16 characters, so multibyte characters reach the limit
                                // sooner.
                                if (System.Text.Encoding.Default.GetBytes(pw).Length > 16)
                                {
                                    outRangeFlag = true;
                                }
                                else
                                {
                                    password = pw;
                                }
                            }
                        }

                        // When the caller asks for encryption off, encryption is written as 0
                        // together with the checked password, which may be empty.
                        if (folderPropertyInfo.encryptionflgList[counter] == OnOffSetting.On)
                        {  // encrypt on
                            // The folder's current encryption state is read from the write
                            // interface, so values already set but not yet committed are included.
                            OA_FOLDERPROPERTY curProp = dvrSettingsForSet.get_Advanced_FolderPropertyList_FolderProperty(folderType);
                            // Turning encryption on for a folder that is not encrypted yet needs a
                            // non-empty password; a folder that is already encrypted keeps its
                            // device password when none is given.
                            if (curProp.encryption == 0)
                            { // new Encrypt must need password
                                if (password != "")
                                {
                                    // set encrypt on
                                    folderProp.encryption = -1;
                                    folderProp.password = password;
                                }
                                else
                                { // error
                                    Logger.LogError(logger, "Cannot set encryption on without a pasword");
                                    outRangeFlag = true;
                                }
                            }
                            else
                            { // old Encrypt does not need password
                              // set encrypt on
                                folderProp.encryption = -1;
                                if (password == "")
                                {// pass if keepCurrent is requested
                                    // An empty password on a folder that is already encrypted is
                                    // replaced with the password the device returns for it.
                                    password = curProp.password;
                                }
                                folderProp.password = password;
                            }
                        }
                        else
                        { 				            // encrypt off
                                                    // set encrypt off
                            folderProp.encryption = 0;
                            folderProp.password = password;
                        }
                    }

                    // The format list is checked on its own, after the flag and password, so one
                    // missing list does not skip the other fields.
                    if (counter >= folderPropertyInfo.encryptionFormatList.Length)
                    {
                        outRangeFlag = true;
                    }
                    else
                    {
                        oaEncryptionLevels newLevel;
                        // High selects the 256 level and Standard the 128 level; any other format
                        // leaves the level at its default value.
                        if (folderPropertyInfo.encryptionFormatList[counter] == EncryptionFormat.High)
                        {
                            newLevel = oaEncryptionLevels.OA_ENCRYPTION_LEVELS_256;
                            if ((encryptionLevelsSupp | newLevel) > 0)
                            {
                                folderProp.level = newLevel;
                            }
                            else
                            {
                                outRangeFlag = true;
                            }
                        }
                        else if (folderPropertyInfo.encryptionFormatList[counter] == EncryptionFormat.Standard)
                        {
                            newLevel = oaEncryptionLevels.OA_ENCRYPTION_LEVELS_128;
                            if ((encryptionLevelsSupp | newLevel) > 0)
                            {
                                folderProp.level = newLevel;
                            }
                            else
                            {
                                outRangeFlag = true;
                            }
                        }
                    }
                }
                else
                {
                    folderProp.encryption = 0;
                    folderProp.level = encryptionLevelsSupp;
                    folderProp.password = "";
                }

                // As with the lock, the voice recognition value is written only where the device
                // reported support for it; otherwise the unsupported marker is sent.
                if (counter >= folderPropertyInfo.voiceRecognitionPropertyList.Length)
                {
                    outRangeFlag = true;
                }
                else if (curFolderPropertyInfo.voiceRecognitionPropertyList[counter] != VoiceRecognitionSetting.UnSupport)
                {
                    folderProp.voiceRecognition = (oaFolderVoiceRecognition)folderPropertyInfo.voiceRecognitionPropertyList[counter];
                }
                else
                {
                    folderProp.voiceRecognition = oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_UNSUPPORTED;
                }

                try
                {
                    // The whole folder is written in one call; if it throws, the flag is set and
                    // the loop goes on to the next folder.
                    dvrSettingsForSet.set_Advanced_FolderPropertyList_FolderProperty(folderType, folderProp);
                }
                catch (Exception ex)
                {
                    outRangeFlag = true;
                    Logger.LogError(logger, ex);
                }
            }

            if (outRangeFlag)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Button IDs come from index order: 0 is CustomA, 1 CustomB, 2 CustomC; a device count
        /// above three stops the ID list at three.
        /// </summary>
        public ResultCode GetFunctionButtonSetting(out FunctionButtonSetting functionButton)
        {
            var logger = MethodBase.GetCurrentMethod();

            // The out value stays null when the read interface is missing.
            functionButton = null;

            if (dvrSettingsForGet == null)
            {
                Logger.LogError(logger, "this.dvrSettingsForGet == null");
                return ResultCode.NullSettingsInterface;
            }

            functionButton = new FunctionButtonSetting();

            //SliderType
            byte slideType = Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_FunctionButton_SliderType);
            // The raw slider byte is turned into the library's slider type by
            // FunctionButtonSetting.ToSliderType.
            functionButton.slideButtonTypeSetting = FunctionButtonSetting.ToSliderType(slideType);
            functionButton.slideButtonTypeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_FunctionButton_SliderType_Lock);

            //number of button
            functionButton.numOfFunctionButton = dvrCapabilities.Advanced_FunctionButton_ButtonCount;

            functionButton.functionButtonListLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_FunctionButton_Function_Lock);

            functionButton.recButtonModeSetting = (RecButtonMode)Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_FunctionButton_RecButtonMode);
            functionButton.recButtonModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Advanced_FunctionButton_RecButtonMode_Lock);



            bool isError = false;
            List<ButtonID> idList = new List<ButtonID>();
            // For example, a count of 2 gives CustomA and CustomB, while a count of 4 gives
            // CustomA to CustomC and logs the invalid count.
            for (ushort i = 0; i < functionButton.numOfFunctionButton; ++i)
            {
                ButtonID buttonId = ButtonID.UnSupport;
                switch (i)
                {
                    case 0:
                        buttonId = ButtonID.CustomA;
                        break;

                    case 1:
                        buttonId = ButtonID.CustomB;
                        break;

                    case 2:
                        buttonId = ButtonID.CustomC;
                        break;

                    default:
                        break;
                }

                // The break means no ID is added for any index above 2.
                if (buttonId == ButtonID.UnSupport)
                {
                    Logger.LogError(logger, "Invalid button count, functionButton.numOfFunctionButton=[{0}]", functionButton.numOfFunctionButton.ToString());
                    break;
                }

                idList.Add(buttonId);
            }

            functionButton.buttonIDList = idList.ToArray();



            // Each of the five modes is read in its own try block, so a failure in one mode leaves
            // the other modes' lists filled.
            List<FunctionID> functionAtNewModeList = new List<FunctionID>();
            try
            {
                // Each mode reads one function per reported button; if the count is above three,
                // idList[i] throws and that mode's list is cut short, giving
                // WrongSupportedFeature.
                for (int i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID functionId = GetFunctionID(idList[i], oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW);
                    functionAtNewModeList.Add(functionId);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isError = true;
            }
            // The list keeps the functions read before a failure, so it can be shorter than
            // numOfFunctionButton.
            functionButton.functionAtNewModeList = functionAtNewModeList.ToArray();


            List<FunctionID> functionAtStopModeList = new List<FunctionID>();
            try
            {
                for (int i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID functionId = GetFunctionID(idList[i], oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP);
                    functionAtStopModeList.Add(functionId);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isError = true;
            }
            functionButton.functionAtStopModeList = functionAtStopModeList.ToArray();


            List<FunctionID> functionAtListModeList = new List<FunctionID>();
            try
            {
                for (int i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID functionId = GetFunctionID(idList[i], oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST);
                    functionAtListModeList.Add(functionId);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isError = true;
            }
            functionButton.functionAtListModeList = functionAtListModeList.ToArray();


            List<FunctionID> functionAtRecModeList = new List<FunctionID>();
            try
            {
                for (int i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID functionId = GetFunctionID(idList[i], oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC);
                    functionAtRecModeList.Add(functionId);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isError = true;
            }
            functionButton.functionAtRecModeList = functionAtRecModeList.ToArray();


            List<FunctionID> functionAtPlayModeList = new List<FunctionID>();
            try
            {
                for (int i = 0; i < functionButton.numOfFunctionButton; i++)
                {
                    FunctionID functionId = GetFunctionID(idList[i], oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY);
                    functionAtPlayModeList.Add(functionId);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isError = true;
            }
            functionButton.functionAtPlayModeList = functionAtPlayModeList.ToArray();


            if (isError)
            {
                return ResultCode.WrongSupportedFeature;
            }

            return ResultCode.ResultOK;
        }

        /// <summary>
        /// Reads the raw function byte of one button in one mode and converts it with ToFunctionID.
        /// The catch rethrows unchanged, so any exception reaches the per-mode try block of the
        /// caller.
        /// </summary>
        private FunctionID GetFunctionID(ButtonID button, oaFunctionButtonMode mode)
        {
            try
            {
                // ButtonID is cast straight to oaButtonID, so the two enums must share numeric
                // values.
                oaButtonID oaButton = (oaButtonID)button;
                byte functionId = Device.CatchAudioSdkReturnCode(() => dvrSettingsForGet.get_Advanced_FunctionButton_Function(mode, oaButton));
                return FunctionButtonSetting.ToFunctionID(functionId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the slider, rec button and button function settings and commits them unless the
        /// update is temporary. A null argument is logged and gives NullDeviceObject before any
        /// interface is touched.
        /// </summary>
        public ResultCode SetFunctionButtonSetting(FunctionButtonSetting functionButton, UpdateOption option)
        {
            var logger = MethodBase.GetCurrentMethod();

            if (functionButton == null)
            {
                Logger.LogError(logger, "functionButton == null");
                return ResultCode.NullDeviceObject;
            }

            if (dvrSettingsForSet == null)
            {
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.NullSettingsInterface;
                }
            }

            // As with the other setters, values are written before the temporary-update check, and
            // ParameterOutOfRange is reported only after a successful commit.
            bool setData = SetFunctionButtonSettingData(dvrSettingsForSet, functionButton);

            if (option == UpdateOption.UpdateByTemporary)
            {
                return ResultCode.ResultOK;
            }

            try
            {
                UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                return ResultCode.DataSetError;
            }

            if (!setData)
            {
                // The log records only that a value was rejected; the details are logged by the
                // Data helper.
                Logger.LogError(logger, "setData == false");
                return ResultCode.ParameterOutOfRange;
            }

            return ResultCode.ResultOK;
        }
    }
}
