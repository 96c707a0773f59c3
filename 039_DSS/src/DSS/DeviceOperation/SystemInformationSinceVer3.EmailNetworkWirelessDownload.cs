/*
 * Reads and writes three groups of device settings through the IOADvrSettings3 interface: the
 * e-mail address books, the wireless network list and the wireless download options. Getters read
 * from dvrSettingsForGet, pass each scalar read through Device.CatchAudioSdkReturnCode, and cast
 * it into this library's enums. Setters follow one sequence. They create dvrSettingsForSet on
 * first use, then call a private Data method that stages the values. Unless the option is
 * NotUpdateToDevice, they then call UpdateDvrSettings. Each Data method first calls the matching
 * getter so that items reported as UnSupport are skipped, and it wraps most writes in their own
 * try so that one failure does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace DSS.DeviceOperation
{
    public partial class SystemInformationSinceVer3:IDisposable
    {
        #region - E-mail

        /// <summary>
        /// Writes the e-mail lock and each author's active profile and address book into the
        /// settings object. It returns false if the current settings cannot be read or if either of
        /// its two steps throws. Each step has its own try, so a failed lock write still lets the
        /// address books be written.
        /// </summary>
        private bool SetBasicEmailSettingData(interop.SoltaRel.IOADvrSettings3 settings, BasicEmail basicEmail)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();

            BasicEmail currentBasicEmail;
            // The current settings are read only to learn whether the lock is supported; a lock
            // reported as UnSupport is left untouched.
            ResultCode rc = this.GetBasicEmailSetting(out currentBasicEmail);
            if (rc != ResultCode.ResultCode_OK)
            {
                Logger.LogError(mb, "Error GetBasicEmailSetting()=[{0}]", rc.ToString());
                return false;
            }

            // Either catch below sets this flag, both steps still run, and the flag becomes the
            // false return at the end.
            bool anyFailed = false;
            try
            {
                if (currentBasicEmail.basicMailLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_Mail_Lock = (interop.SoltaRel.oaLock)basicEmail.basicMailLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            try
            {
                // One try wraps the whole loop. An exception for one author key, including a
                // failed profile-number conversion, skips that author's remaining addresses and
                // every later author.
                foreach (KeyValuePair<UInt16, AuthorMailList> authorMail in basicEmail.authorMailList)
                {
                    settings.set_Menu_Mail_ActiveMailProfileNo(authorMail.Key, Convert.ToUInt16(authorMail.Value.activeMailProfileNo));
                    // Every existing entry, up to the device's own count for this author, is
                    // blanked before the new list is written, so slots beyond the new list's
                    // length do not keep old addresses. Example: a device count of 5 and two new
                    // addresses blank slots 0 to 4, then fill 0 and 1, leaving 2 to 4 empty.
                    int count = settings.get_Menu_Mail_AddressBookEntryCount(authorMail.Key);
                    for (UInt16 i = 0; i < count; ++i)
                    {
                        settings.set_Menu_Mail_MailAddress(authorMail.Key, i, "");
                    }
                    // New addresses are written from slot 0 in list order, so list position k
                    // lands in slot k.
                    for (UInt16 i = 0; i < authorMail.Value.MailAddress.Count; i++)
                    {
                        settings.set_Menu_Mail_MailAddress(authorMail.Key, i, authorMail.Value.MailAddress[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            if (anyFailed)
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Get advanced network list settings
        /// </summary>
        /// <param name="advancedNetworkList">out:NetworkList information</param>
        /// <returns>Return Code</returns>
        public ResultCode GetAdvancedNetworkList(out AdvancedNetworkList advancedNetworkList)
        {
            // The out value is null on the InvalidDevice path; on OtherError it may hold a partly
            // filled object, because it is not reset in the catch.
            advancedNetworkList = null;

            MethodBase mb = MethodInfo.GetCurrentMethod();
            // Reads use dvrSettingsForGet only, and this method never creates it, unlike the
            // setters, which create dvrSettingsForSet on demand.
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(mb, "dvrSettingsForGet == null");
                return ResultCode.ResultCode_InvalidDevice;
            }
            try
            {
                advancedNetworkList = new AdvancedNetworkList();
                // Each cast assumes the library enums share numeric values with the device values.
                // Lock values are narrowed to byte before the cast to LockSetting.
                advancedNetworkList.wifiSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_NetworkList_EnableWiFi; });
                advancedNetworkList.wifiLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate() { return (byte)dvrSettingsForGet.Advanced_NetworkList_EnableWiFi_Lock; });
                advancedNetworkList.sendDictationsSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_NetworkList_SendPrompt; });
                advancedNetworkList.sendDictationsLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate() { return (byte)dvrSettingsForGet.Advanced_NetworkList_SendPrompt_Lock; });
                advancedNetworkList.networkListLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate() { return (byte)dvrSettingsForGet.Advanced_NetworkList_Lock; });

                // Each device slot becomes one entry whose indexFromDevice records the slot.
                // SetAdvancedNetworkListData later uses that index to write the entry back to the
                // same place.
                for (ushort i = 0; i < dvrSettingsForGet.Advanced_NetworkList_EntryCount; ++i)
                {
                    AbstractNetworkList networkInfo = null;
                    // The slot's security type picks the entry's shape: IEEE 802.1X slots become
                    // NetworkListEnterprise, and every other type becomes NetworkListBasic holding
                    // just a key.
                    if (dvrSettingsForGet.get_Advanced_NetworkList_SecurityType(i) != interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X)
                    {
                        try
                        {
                            interop.SoltaRel.OA_NETWORK_SECURITY_BASIC basicInfo = dvrSettingsForGet.get_Advanced_NetworkList_SecurityBasic(i);
                            networkInfo = new NetworkListBasic();
                            networkInfo.indexFromDevice = i;
                            ((NetworkListBasic)networkInfo).securityKey = basicInfo.securityKey;
                            // The entry is added only after its security data was read; if that
                            // read throws, the slot is logged and left out of the list.
                            advancedNetworkList.networkListSetting.Add(networkInfo);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(mb, ex);
                        }
                    }
                    else
                    {
                        // The enterprise object is created before its data read. If that read
                        // throws, the name and type below are still set on it, but it is never
                        // added to the list.
                        networkInfo = new NetworkListEnterprise();
                        networkInfo.indexFromDevice = i;
                        try
                        {
                            // All enterprise fields are copied here. Which of them a given EAP
                            // method uses is decided only on write, in MakeSDKEnterpriseData.
                            interop.SoltaRel.OA_NETWORK_SECURITY_ENTERPRISE enterpriseInfo = dvrSettingsForGet.get_Advanced_NetworkList_SecurityEnterprise(i);
                            ((NetworkListEnterprise)networkInfo).anonymousId = enterpriseInfo.anonymousId;
                            ((NetworkListEnterprise)networkInfo).caCertificateFilename = enterpriseInfo.caCertificate.certificateFileName;
                            ((NetworkListEnterprise)networkInfo).caCertificateName = enterpriseInfo.caCertificate.certificateName;
                            ((NetworkListEnterprise)networkInfo).userCertificateFilename = enterpriseInfo.userCertificate.certificateFileName;
                            ((NetworkListEnterprise)networkInfo).userCertificateName = enterpriseInfo.userCertificate.certificateName;
                            ((NetworkListEnterprise)networkInfo).userCertificatePassword = enterpriseInfo.userCertificate.certificatePassword;
                            ((NetworkListEnterprise)networkInfo).eapMethod = (EAPMethod)enterpriseInfo.epaMethod;
                            ((NetworkListEnterprise)networkInfo).id = enterpriseInfo.id;
                            ((NetworkListEnterprise)networkInfo).password = enterpriseInfo.password;
                            ((NetworkListEnterprise)networkInfo).phase2Auth = (Phase2Auth)enterpriseInfo.phase2Auth;
                            advancedNetworkList.networkListSetting.Add(networkInfo);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(mb, ex);
                        }
                    }
                    // Name and security type are read in separate tries after the entry is built,
                    // so a failure here leaves the entry in the list with that one field unset.
                    try
                    {
                        networkInfo.networkName = dvrSettingsForGet.get_Advanced_NetworkList_NetworkName(i);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(mb, ex);
                    }
                    try
                    {
                        networkInfo.securityType = (NetworkSecurityType)dvrSettingsForGet.get_Advanced_NetworkList_SecurityType(i);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(mb, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exceptions outside the per-slot tries reach here, such as a failed read of
                // the entry count or of the list switches.
                Logger.LogError(mb, ex);
                return ResultCode.ResultCode_OtherError;
            }
            return ResultCode.ResultCode_OK;
        }

        /// <summary>
        /// Set advanced network list settings
        /// </summary>
        /// <param name="advancedNetworkList">NetworkList information</param>
        /// <param name="option">Update option</param>
        /// <returns>Return Code</returns>
        public ResultCode SetAdvancedNetworkList(AdvancedNetworkList advancedNetworkList, UpdateOption option)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();

            // A null list is rejected before any settings object is created or touched.
            if (advancedNetworkList == null)
            {
                Logger.LogError(mb, "advancedNetworkList == null");
                return ResultCode.ResultCode_InvalidParam;
            }

            // dvrSettingsForSet is created from ioaDvr on first use and kept in the field. Later
            // Set calls, including those made with NotUpdateToDevice, keep changing the same
            // object until UpdateDvrSettings sends it.
            if (this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(this.ioaDvr);
                if (this.dvrSettingsForSet == null)
                {
                    Logger.LogError(mb, "this.dvrSettingsForSet == null");
                    return ResultCode.ResultCode_InvalidDevice;
                }
            }
            // The data step runs before the option check, so its writes are staged in
            // dvrSettingsForSet even when the device is not updated now.
            bool setData = this.SetAdvancedNetworkListData(this.dvrSettingsForSet, advancedNetworkList);
            // With NotUpdateToDevice the result is OK whatever setData is; the staged values wait
            // for a later update.
            if (option == UpdateOption.NotUpdateToDevice)
            {
                return ResultCode.ResultCode_OK;
            }

            try
            {
                // The update runs even when some writes failed, so whatever was staged is sent. An
                // update exception returns DeviceNetworkError and takes precedence over a SetFail
                // from the data step.
                UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                return ResultCode.ResultCode_DeviceNetworkError;
            }

            if (!setData)
            {
                Logger.LogError(mb, "setData == false");
                return ResultCode.ResultCode_SetFail;
            }
            return ResultCode.ResultCode_OK;
        }

        /// <summary>
        /// Modify AdvancedNetworkList of the dvrSettingsForSet.
        /// Before Modify AdvancedNetworkList, the dvrSettingsForSet are prepared.
        /// </summary>
        /// <param name="settings">IOADvrSettings3 object</param>
        /// <param name="advancedNetworkList">set to device data</param>
        /// <returns>True: success, False: error</returns>
        private bool SetAdvancedNetworkListData(interop.SoltaRel.IOADvrSettings3 settings, AdvancedNetworkList advancedNetworkList)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();

            AdvancedNetworkList currentAdvancedNetworkList;
            // The getter reads the device through dvrSettingsForGet, not through the settings
            // argument. Its values serve only to tell which items are UnSupport and must not be
            // written.
            ResultCode rc = GetAdvancedNetworkList(out currentAdvancedNetworkList);
            if (rc != ResultCode.ResultCode_OK)
            {
                Logger.LogError(mb, "Error SetAdvancedNetworkListData()=[{0}]", rc.ToString());
                return false;
            }

            // The four switch and lock items each have their own try, so all of them are
            // attempted. If any failed, the method returns before the network list is touched.
            bool anyFailed = false;
            try
            {
                if (currentAdvancedNetworkList.wifiSetting != OnOffSetting.UnSupport)
                {
                    // The On/Off value becomes a bool: only On writes true, so any other value,
                    // Off included, writes false.
                    settings.Advanced_NetworkList_EnableWiFi = (advancedNetworkList.wifiSetting == OnOffSetting.On ? true : false);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                if (currentAdvancedNetworkList.wifiLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_NetworkList_EnableWiFi_Lock = (interop.SoltaRel.oaLock)advancedNetworkList.wifiLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                if (currentAdvancedNetworkList.sendDictationsSetting != OnOffSetting.UnSupport)
                {
                    settings.Advanced_NetworkList_SendPrompt = (advancedNetworkList.sendDictationsSetting == OnOffSetting.On ? true : false);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                if (currentAdvancedNetworkList.sendDictationsLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_NetworkList_SendPrompt_Lock = (interop.SoltaRel.oaLock)advancedNetworkList.sendDictationsLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            if (anyFailed)
            {
                return false;
            }

            try
            {
                // networkIndex runs parallel to networkListSetting. Position k holds the device
                // slot that entry k was read from, or UInt16.MaxValue for an entry not yet on the
                // device.
                List<UInt16> networkIndex = new List<ushort>();

                for (ushort i = 0; i < advancedNetworkList.networkListSetting.Count; i++)
                {
                    networkIndex.Add(advancedNetworkList.networkListSetting[i].indexFromDevice);
                }
                // Device slots that no entry claims are emptied first by writing a basic security
                // of type NONE. Example: with 3 slots and entries from slots [2, MaxValue], slots
                // 0 and 1 are reset.
                for (ushort i = 0; i < settings.Advanced_NetworkList_EntryCount; i++)
                {
                    if (!networkIndex.Contains(i))
                    {
                        interop.SoltaRel.OA_NETWORK_SECURITY_BASIC networkSecurity = new interop.SoltaRel.OA_NETWORK_SECURITY_BASIC();
                        networkSecurity.securityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_NONE;
                        settings.set_Advanced_NetworkList_SecurityBasic(i, networkSecurity);
                    }
                }

                // networkListIndex collects every slot written in this pass. SetNetworkToSDK
                // appends to it, and the free-slot search for new entries reads it.
                List<UInt16> networkListIndex = new List<ushort>();
                ushort entryIndex = 0;
                // Existing entries are rewritten at the slot they were read from, so their
                // position on the device does not move. In the example, the first entry goes back
                // to slot 2 and networkListIndex becomes [2].
                for (entryIndex = 0; entryIndex < advancedNetworkList.networkListSetting.Count; entryIndex++)
                {
                    UInt16 index = networkIndex[entryIndex];
                    if (index != UInt16.MaxValue)
                    {
                        SetNetworkToSDK(settings, advancedNetworkList.networkListSetting[entryIndex], networkListIndex, index);
                    }
                }
                // The names of unclaimed slots are cleared next. In the example, slots 1 and 0
                // lose their names.
                if (settings.Advanced_NetworkList_EntryCount != 0)
                {
                    ushort slotCount = settings.Advanced_NetworkList_EntryCount;
                    // The loop runs from the last slot down to 0 and ends by ushort wrap-around:
                    // after slot 0, --slot gives 65535, which is not below slotCount. With 3 slots
                    // it visits 2, 1 and 0.
                    for (ushort slot = (ushort)(slotCount - 1); slot < slotCount; --slot)
                    {
                        if (!networkIndex.Contains(slot))
                        {
                            settings.set_Advanced_NetworkList_NetworkName(slot, String.Empty);
                        }
                    }
                }
                // New entries, those marked with MaxValue, are written last, each at the lowest
                // slot not already written in this pass.
                ushort freeIndex = 0;
                for (entryIndex = 0; entryIndex < advancedNetworkList.networkListSetting.Count; entryIndex++)
                {
                    if (networkIndex[entryIndex] == UInt16.MaxValue)
                    {
                        // freeIndex only moves forward, so each new entry lands at or above the
                        // previous one. In the example, the MaxValue entry takes slot 0, since
                        // only slot 2 was written.
                        while (networkListIndex.Contains(freeIndex))
                        {
                            freeIndex++;
                        }
                        SetNetworkToSDK(settings, advancedNetworkList.networkListSetting[entryIndex], networkListIndex, freeIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the list section ends the method with false. Slots written
                // before the exception stay changed in settings, and the list lock below is not
                // written.
                Logger.LogError(mb, ex);
                return false;
            }

            try
            {
                // The list lock is written only after the entries. A failure here is recorded, and
                // the false return follows.
                if (currentAdvancedNetworkList.networkListLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_NetworkList_Lock = (interop.SoltaRel.oaLock)advancedNetworkList.networkListLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            if (anyFailed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one entry into one slot: the name, then either basic or enterprise security,
        /// chosen from the entry's type. The slot is recorded in leaveNetworkIndex before any
        /// write, so it counts as taken even if a later write throws.
        /// </summary>
        private static void SetNetworkToSDK(interop.SoltaRel.IOADvrSettings3 settings, AbstractNetworkList networkInfo, List<ushort> leaveNetworkIndex, UInt16 networkListIndex)
        {
            leaveNetworkIndex.Add(networkListIndex);
            settings.set_Advanced_NetworkList_NetworkName(networkListIndex, networkInfo.networkName);

            interop.SoltaRel.oaNetworkSecurityType plasticVersionSecurityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_NONE;
            // Only IEEE802_1X, WEP and WPA2_PSK map to their device values; every other type is
            // written as NONE.
            switch (networkInfo.securityType)
            {
                case NetworkSecurityType.IEEE802_1X:
                    plasticVersionSecurityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X;
                    break;
                case NetworkSecurityType.WEP:
                    plasticVersionSecurityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_WEP;
                    break;
                case NetworkSecurityType.WPA2_PSK:
                    plasticVersionSecurityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_WPA2_PSK;
                    break;
                default:
                    plasticVersionSecurityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_NONE;
                    break;
            }
            if (plasticVersionSecurityType != interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X)
            {
                interop.SoltaRel.OA_NETWORK_SECURITY_BASIC basicInfo = new interop.SoltaRel.OA_NETWORK_SECURITY_BASIC();
                // Here the entry must be a NetworkListBasic. An enterprise object whose
                // securityType is not IEEE802_1X makes this cast throw, which ends the caller's
                // list write.
                basicInfo.securityKey = ((NetworkListBasic)networkInfo).securityKey;
                basicInfo.securityType = plasticVersionSecurityType;
                settings.set_Advanced_NetworkList_SecurityBasic(networkListIndex, basicInfo);
            }
            else
            {
                // Here the entry must be a NetworkListEnterprise, or the cast throws.
                interop.SoltaRel.OA_NETWORK_SECURITY_ENTERPRISE enterpriseInfo = MakeSDKEnterpriseData((NetworkListEnterprise)networkInfo);
                settings.set_Advanced_NetworkList_SecurityEnterprise(networkListIndex, enterpriseInfo);
            }
        }

        /// <summary>
        /// Returns true only for an IEEE802_1X entry already on the device (indexFromDevice is not
        /// MaxValue) that does not use EAP_PWD and whose CA or user certificate has a name but an
        /// empty file name. The comparisons are with String.Empty, so a null name counts as set and
        /// a null file name does not count as missing.
        /// </summary>
        private static bool IsModifyEnterprise(AbstractNetworkList networkInfo)
        {
            if (networkInfo.securityType != NetworkSecurityType.IEEE802_1X)
            {
                return false;
            }
            if (networkInfo.indexFromDevice == UInt16.MaxValue)
            {
                return false;
            }
            // The cast relies on IEEE802_1X entries being NetworkListEnterprise objects, as
            // GetAdvancedNetworkList builds them.
            NetworkListEnterprise networkEnterprise = (NetworkListEnterprise)networkInfo;
            if (networkEnterprise.eapMethod == EAPMethod.EAP_PWD)
            {
                return false;
            }
            // Example: a non-empty CA certificate name with an empty CA file name gives true; when
            // both the name and the file name are filled, the result is false.
            if ((networkEnterprise.caCertificateName != String.Empty && networkEnterprise.caCertificateFilename == String.Empty)
                || (networkEnterprise.userCertificateName != String.Empty && networkEnterprise.userCertificateFilename == String.Empty))
            {
                return true;
            }
            return false;
        }

        private static interop.SoltaRel.OA_NETWORK_SECURITY_ENTERPRISE MakeSDKEnterpriseData(NetworkListEnterprise enterprise)
        {
            // Both certificate structs are created up front, so they are set even for methods that
            // fill neither.
            interop.SoltaRel.OA_NETWORK_SECURITY_ENTERPRISE enterpriseInfo = new interop.SoltaRel.OA_NETWORK_SECURITY_ENTERPRISE();
            enterpriseInfo.caCertificate = new interop.SoltaRel.OA_NETWORK_CA_CERTIFICATE();
            enterpriseInfo.userCertificate = new interop.SoltaRel.OA_NETWORK_USER_CERTIFICATE();
            enterpriseInfo.securityType = interop.SoltaRel.oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X;
            enterpriseInfo.epaMethod = (interop.SoltaRel.oaNetworkSecurityEAPMethod)enterprise.eapMethod;

            // Only the fields the EAP method uses are copied; the rest keep the new struct's
            // defaults. PEAP and TTLS copy the same set. TLS adds the user certificate and leaves
            // out the password and anonymous id. PWD copies only id and password. Any other method
            // gets just the type and method.
            switch (enterprise.eapMethod)
            {
                case EAPMethod.EAP_PEAP:
                    enterpriseInfo.phase2Auth = (interop.SoltaRel.oaNetworkSecurityPhase2Auth)enterprise.phase2Auth;
                    enterpriseInfo.caCertificate.certificateFileName = enterprise.caCertificateFilename;
                    enterpriseInfo.caCertificate.certificateName = enterprise.caCertificateName;
                    enterpriseInfo.id = enterprise.id;
                    enterpriseInfo.anonymousId = enterprise.anonymousId;
                    enterpriseInfo.password = enterprise.password;
                    break;
                case EAPMethod.EAP_TLS:
                    enterpriseInfo.caCertificate.certificateFileName = enterprise.caCertificateFilename;
                    enterpriseInfo.caCertificate.certificateName = enterprise.caCertificateName;
                    enterpriseInfo.userCertificate.certificateFileName = enterprise.userCertificateFilename;
                    enterpriseInfo.userCertificate.certificateName = enterprise.userCertificateName;
                    enterpriseInfo.userCertificate.certificatePassword = enterprise.userCertificatePassword;
                    enterpriseInfo.id = enterprise.id;
                    break;
                case EAPMethod.EAP_TTLS:
                    enterpriseInfo.phase2Auth = (interop.SoltaRel.oaNetworkSecurityPhase2Auth)enterprise.phase2Auth;
                    enterpriseInfo.caCertificate.certificateFileName = enterprise.caCertificateFilename;
                    enterpriseInfo.caCertificate.certificateName = enterprise.caCertificateName;
                    enterpriseInfo.id = enterprise.id;
                    enterpriseInfo.anonymousId = enterprise.anonymousId;
                    enterpriseInfo.password = enterprise.password;
                    break;
                case EAPMethod.EAP_PWD:
                    enterpriseInfo.id = enterprise.id;
                    enterpriseInfo.password = enterprise.password;
                    break;
            }
            return enterpriseInfo;
        }

        /// <summary>
        /// Get advanced wirleless download settings
        /// </summary>
        /// <param name="advancedDownload">out:Wireless Download information</param>
        /// <returns>Return Code</returns>
        public ResultCode GetAdvancedWirelessDownload(out AdvancedWirelessDownload advancedDownload)
        {
            // The out value is null on the InvalidDevice path and may be partly filled on
            // OtherError.
            advancedDownload = null;

            MethodBase mb = MethodInfo.GetCurrentMethod();
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(mb, "dvrSettingsForGet == null");
                return ResultCode.ResultCode_InvalidDevice;
            }
            try
            {
                advancedDownload = new AdvancedWirelessDownload();
                advancedDownload.wirelessDownloadSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_Download_EnableWirelessDownload; });
                advancedDownload.wirelessDownloadLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(delegate() { return (byte)dvrSettingsForGet.Advanced_Download_EnableWirelessDownload_Lock; });

                try
                {
                    // Host and port are read in their own try, so a failure leaves both unset
                    // without failing the call.
                    interop.SoltaRel.OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE download = dvrSettingsForGet.Advanced_Download_WirelessCommunicationService;
                    advancedDownload.hostName = download.hostName;
                    advancedDownload.port = download.port;
                }
                catch (Exception ex)
                {
                    Logger.LogError(mb, ex);
                }

                // Folders A to G are read in turn. Each value is cast to the device folder type
                // and back, so the two enums must share numeric values. A folder whose read throws
                // is logged and left out of downloadPath.
                List<DeviceVoiceFolderNo> displayFolderItems = new List<DeviceVoiceFolderNo>();
                displayFolderItems.Add(DeviceVoiceFolderNo.FolderA); displayFolderItems.Add(DeviceVoiceFolderNo.FolderB); displayFolderItems.Add(DeviceVoiceFolderNo.FolderC);
                displayFolderItems.Add(DeviceVoiceFolderNo.FolderD); displayFolderItems.Add(DeviceVoiceFolderNo.FolderE); displayFolderItems.Add(DeviceVoiceFolderNo.FolderF);
                displayFolderItems.Add(DeviceVoiceFolderNo.FolderG);
                foreach (DeviceVoiceFolderNo folderItem in displayFolderItems)
                {
                    interop.SoltaRel.oaDeviceFolder device = (interop.SoltaRel.oaDeviceFolder)folderItem;
                    try
                    {
                        advancedDownload.downloadPath.Add((DeviceVoiceFolderNo)device, dvrSettingsForGet.get_Advanced_Download_DownloadPath(device));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(mb, ex);
                    }
                }

                advancedDownload.clockSynchronizatiionSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_Download_ClockSynchronization; });
                advancedDownload.deleteCondition = (DownloadDeleteCondition)Device.CatchAudioSdkReturnCode(delegate() { return (ushort)dvrSettingsForGet.Advanced_Download_Delete_Condition; });
                // The purge-day count is stored as read, without any enum cast.
                advancedDownload.deletePurgeDays = Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_Download_Delete_PurgeDays; });

                advancedDownload.renameDownload = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_Download_Rename; });

                advancedDownload.wavConversion = (OnOffSetting)Device.CatchAudioSdkReturnCode(delegate() { return dvrSettingsForGet.Advanced_Download_WAVConversion; });
                advancedDownload.wavConversionSoundQuality = (WAVConversionSoundQuality)Device.CatchAudioSdkReturnCode(delegate() { return (ushort)dvrSettingsForGet.Advanced_Download_WAVConversionSoundQuality; });

                try
                {
                    // The rename element is read as one struct; if that read throws, every ren_
                    // field stays unset and the call still succeeds.
                    interop.SoltaRel.OA_DOWNLOAD_RENAME_ELEMENT renameElement = dvrSettingsForGet.Advanced_Download_RenameElement;
                    advancedDownload.ren_authorId = renameElement.ren_authorId;
                    advancedDownload.ren_completedDate = renameElement.ren_completedDate;
                    advancedDownload.ren_createdDate = renameElement.ren_createdDate;
                    advancedDownload.ren_downloadedDate = renameElement.ren_downloadedDate;
                    advancedDownload.ren_fileName = renameElement.ren_fileName;
                    advancedDownload.ren_jobNumber = renameElement.ren_jobNumber;
                    advancedDownload.ren_optionItem1 = renameElement.ren_optionItem1;
                    advancedDownload.ren_optionItem2 = renameElement.ren_optionItem2;
                    advancedDownload.ren_optionItem3 = renameElement.ren_optionItem3;
                    advancedDownload.ren_optionItem4 = renameElement.ren_optionItem4;
                    advancedDownload.ren_optionItem5 = renameElement.ren_optionItem5;
                    advancedDownload.ren_optionItem6 = renameElement.ren_optionItem6;
                    advancedDownload.ren_optionItem7 = renameElement.ren_optionItem7;
                    advancedDownload.ren_optionItem8 = renameElement.ren_optionItem8;
                    advancedDownload.ren_optionItem9 = renameElement.ren_optionItem9;
                    advancedDownload.ren_optionItem10 = renameElement.ren_optionItem10;
                    advancedDownload.ren_priority = renameElement.ren_priority;
                    advancedDownload.ren_priorityLevel = renameElement.ren_priorityLevel;
                    advancedDownload.ren_workTypeId = renameElement.ren_workTypeId;
                }
                catch (Exception ex)
                {
                    Logger.LogError(mb, ex);
                }

                // The separator is read last, outside the rename-element try.
                advancedDownload.renameSeparator = (RenameSeparator)Device.CatchAudioSdkReturnCode(delegate() { return (ushort)dvrSettingsForGet.Advanced_Download_RenameSeparator; });
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                return ResultCode.ResultCode_OtherError;
            }
            return ResultCode.ResultCode_OK;
        }

        /// <summary>
        /// Set advanced download/rename settings
        /// </summary>
        /// <param name="advancedDownload">Download settings information</param>
        /// <param name="option">Update option</param>
        /// <returns>Return Code</returns>
        public ResultCode SetAdvancedWirelessDownload(AdvancedWirelessDownload advancedDownload, UpdateOption option)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();

            if (advancedDownload == null)
            {
                Logger.LogError(mb, "advancedDownload == null");
                return ResultCode.ResultCode_InvalidParam;
            }

            // This is the same lazy creation as in SetAdvancedNetworkList, sharing the
            // dvrSettingsForSet field, so staged network and download changes go out together in
            // one update.
            if (this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(this.ioaDvr);
                if (this.dvrSettingsForSet == null)
                {
                    Logger.LogError(mb, "this.dvrSettingsForSet == null");
                    return ResultCode.ResultCode_InvalidDevice;
                }
            }
            bool setData = this.SetAdvancedWirelessDownloadData(this.dvrSettingsForSet, advancedDownload);
            // With NotUpdateToDevice the result is OK whatever setData is.
            if (option == UpdateOption.NotUpdateToDevice)
            {
                return ResultCode.ResultCode_OK;
            }

            try
            {
                // Update failure returns DeviceNetworkError and takes precedence over a SetFail
                // from the data step.
                UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                return ResultCode.ResultCode_DeviceNetworkError;
            }

            if (!setData)
            {
                Logger.LogError(mb, "setData == false");
                return ResultCode.ResultCode_SetFail;
            }
            return ResultCode.ResultCode_OK;
        }

        /// <summary>
        /// Modify AdvancedDownload of the dvrSettingsForSet.
        /// Before Modify AdvancedDownload, the dvrSettingsForSet are prepared.
        /// </summary>
        /// <param name="settings">IOADvrSettings3 object</param>
        /// <param name="advancedDownload">set to device data</param>
        /// <returns>True: success, False: error</returns>
        private bool SetAdvancedWirelessDownloadData(interop.SoltaRel.IOADvrSettings3 settings, AdvancedWirelessDownload advancedDownload)
        {
            MethodBase mb = MethodInfo.GetCurrentMethod();

            AdvancedWirelessDownload currentAdvancedDownload;
            // The getter reads the device through dvrSettingsForGet only to learn which items are
            // UnSupport.
            ResultCode rc = GetAdvancedWirelessDownload(out currentAdvancedDownload);
            if (rc != ResultCode.ResultCode_OK)
            {
                Logger.LogError(mb, "Error SetAdvancedDownload()=[{0}]", rc.ToString());
                return false;
            }

            // Every item below is attempted even after a failure; the flag only decides the final
            // return.
            bool anyFailed = false;
            try
            {
                if (currentAdvancedDownload.wirelessDownloadSetting != OnOffSetting.UnSupport)
                {
                    settings.Advanced_Download_EnableWirelessDownload = (advancedDownload.wirelessDownloadSetting == OnOffSetting.On ? true : false);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                if (currentAdvancedDownload.wirelessDownloadLockSetting != LockSetting.UnSupport)
                {
                    settings.Advanced_Download_EnableWirelessDownload_Lock = (interop.SoltaRel.oaLock)advancedDownload.wirelessDownloadLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                // Host and port are written without a support check, always together in a new
                // struct.
                interop.SoltaRel.OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE download = new interop.SoltaRel.OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE();
                download.hostName = advancedDownload.hostName;
                download.port = advancedDownload.port;
                settings.Advanced_Download_WirelessCommunicationService = download;
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            List<DeviceVoiceFolderNo> folderNoItems = new List<DeviceVoiceFolderNo>();
            folderNoItems.Add(DeviceVoiceFolderNo.FolderA); folderNoItems.Add(DeviceVoiceFolderNo.FolderB); folderNoItems.Add(DeviceVoiceFolderNo.FolderC);
            folderNoItems.Add(DeviceVoiceFolderNo.FolderD); folderNoItems.Add(DeviceVoiceFolderNo.FolderE); folderNoItems.Add(DeviceVoiceFolderNo.FolderF);
            folderNoItems.Add(DeviceVoiceFolderNo.FolderG);
            // Every folder from A to G is written from downloadPath. A folder whose lookup or
            // write throws is logged and counts as a failure, and the remaining folders are still
            // written.
            foreach (DeviceVoiceFolderNo folderItemNo in folderNoItems)
            {
                interop.SoltaRel.oaDeviceFolder device = (interop.SoltaRel.oaDeviceFolder)folderItemNo;
                try
                {
                    settings.set_Advanced_Download_DownloadPath(device, advancedDownload.downloadPath[(DeviceVoiceFolderNo)device]);
                }
                catch (Exception ex)
                {
                    Logger.LogError(mb, ex);
                    anyFailed = true;
                }
            }

            try
            {
                if (currentAdvancedDownload.clockSynchronizatiionSetting != OnOffSetting.UnSupport)
                {
                    settings.Advanced_Download_ClockSynchronization = (advancedDownload.clockSynchronizatiionSetting == OnOffSetting.On ? true : false);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                if (currentAdvancedDownload.deleteCondition != DownloadDeleteCondition.UnSupport)
                {
                    // The condition is cast straight to the device enum, so the two enums must
                    // share numeric values.
                    settings.Advanced_Download_Delete_Condition = (interop.SoltaRel.oaDownloadDeleteCondition)advancedDownload.deleteCondition;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                // Purge days are written without a support check.
                settings.Advanced_Download_Delete_PurgeDays = advancedDownload.deletePurgeDays;
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            try
            {
                if (currentAdvancedDownload.renameDownload != OnOffSetting.UnSupport)
                {
                    settings.Advanced_Download_Rename = (advancedDownload.renameDownload == OnOffSetting.On ? true : false);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            try
            {
                if (currentAdvancedDownload.wavConversion != OnOffSetting.UnSupport)
                {
                    settings.Advanced_Download_WAVConversion = (advancedDownload.wavConversion == OnOffSetting.On ? true : false);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }
            try
            {
                if (currentAdvancedDownload.wavConversionSoundQuality != WAVConversionSoundQuality.UnSupport)
                {
                    settings.Advanced_Download_WAVConversionSoundQuality = (interop.SoltaRel.oaWAVConversionSoundQuality)advancedDownload.wavConversionSoundQuality;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            try
            {
                // The rename element is rebuilt from all ren_ fields and written as one struct,
                // with no support check.
                interop.SoltaRel.OA_DOWNLOAD_RENAME_ELEMENT renameElement = new interop.SoltaRel.OA_DOWNLOAD_RENAME_ELEMENT();
                renameElement.ren_authorId = advancedDownload.ren_authorId;
                renameElement.ren_completedDate = advancedDownload.ren_completedDate;
                renameElement.ren_createdDate = advancedDownload.ren_createdDate;
                renameElement.ren_downloadedDate = advancedDownload.ren_downloadedDate;
                renameElement.ren_fileName = advancedDownload.ren_fileName;
                renameElement.ren_jobNumber = advancedDownload.ren_jobNumber;
                renameElement.ren_optionItem1 = advancedDownload.ren_optionItem1;
                renameElement.ren_optionItem2 = advancedDownload.ren_optionItem2;
                renameElement.ren_optionItem3 = advancedDownload.ren_optionItem3;
                renameElement.ren_optionItem4 = advancedDownload.ren_optionItem4;
                renameElement.ren_optionItem5 = advancedDownload.ren_optionItem5;
                renameElement.ren_optionItem6 = advancedDownload.ren_optionItem6;
                renameElement.ren_optionItem7 = advancedDownload.ren_optionItem7;
                renameElement.ren_optionItem8 = advancedDownload.ren_optionItem8;
                renameElement.ren_optionItem9 = advancedDownload.ren_optionItem9;
                renameElement.ren_optionItem10 = advancedDownload.ren_optionItem10;
                renameElement.ren_priority = advancedDownload.ren_priority;
                renameElement.ren_priorityLevel = advancedDownload.ren_priorityLevel;
                renameElement.ren_workTypeId = advancedDownload.ren_workTypeId;
                settings.Advanced_Download_RenameElement = renameElement;
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            try
            {
                if (currentAdvancedDownload.renameSeparator != RenameSeparator.UnSupport)
                {
                    settings.Advanced_Download_RenameSeparator = (interop.SoltaRel.oaRenameSeparator)advancedDownload.renameSeparator;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(mb, ex);
                anyFailed = true;
            }

            // Unlike the network list, failures here never stop later items; they only make the
            // result false.
            if (anyFailed)
            {
                return false;
            }

            return true;
        }
    }
}
