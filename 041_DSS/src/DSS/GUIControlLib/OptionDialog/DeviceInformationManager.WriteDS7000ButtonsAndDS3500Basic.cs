/*
 * Copies the option settings held by the dialog to two places: a connected device's system
 * settings, and the XML configuration that describes a device. The DS9000, DS9100, DS9500 and
 * DS3500 device writers push each in-memory setting object through the device's system3Info
 * setters with UpdateForcibly. Before that, they apply classic-mode adjustments when the dictation
 * setting is Classic, and they log failures instead of throwing. The XML path starts at
 * WriteDS3500DataToXML, which looks up the device's element table, sends each element to a section
 * writer chosen by its runtime type, and stores the results and the shared author and worktype
 * lists back into the DeviceConfig. The section writers below map enum values to numeric XML codes
 * and record lock state by putting the target device name in a User field, or by clearing the User
 * and Group fields.
 */
using System;
using System.Collections;
using System.Management;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;
using static DSS.DeviceOperation.FootPedalSetting;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Management device infomation
    /// </summary>
    public partial class DeviceInformationManager
    {
        #region Write Setting Info

        /// <summary>
        /// Maps the DS7000 DSS mode, recording mode and download permission into an admin dictation
        /// XML element, reading from the ds7000DictationInfo field rather than from a parameter. An
        /// enum value not listed in a chain leaves that XML field as it was. A Lock value writes
        /// only the User field and leaves the Group field untouched; any other lock value clears
        /// both.
        /// </summary>
        private void WriteDS7000DictationSettingToXMLData(string targetDeviceName, ref CfgDvElmtAdmDictation xmlDeviceData)
        {
            // Recording Settings
            // DSS Pro Mode
            if (ds7000DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // Classic is written as 0 and DssPro as 1; any other mode keeps the current
                // uiDSSMode.
                xmlDeviceData.uiDSSMode = 0;
            }
            else if (ds7000DictationInfo.dssModeSetting == DSSMode.DssPro)
            {
                xmlDeviceData.uiDSSMode = 1;
            }
            if (ds7000DictationInfo.dssModeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strDSSModeUser = targetDeviceName;
            }
            else
            {
                // Both owner fields are emptied, so no user or group is recorded for this setting
                // in the XML.
                xmlDeviceData.strDSSModeGroup = "";
                xmlDeviceData.strDSSModeUser = "";
            }

            // Recording Mode
            if (ds7000DictationInfo.recordingModeSetting == RecFunction.Dictation)
            {
                // The codes do not follow enum order: Dictation is 1, Transcription is 2 and Both
                // is 0.
                xmlDeviceData.uiRecordingMode = 1;
            }
            else if (ds7000DictationInfo.recordingModeSetting == RecFunction.Transcription)
            {
                xmlDeviceData.uiRecordingMode = 2;
            }
            else if (ds7000DictationInfo.recordingModeSetting == RecFunction.Both)
            {
                xmlDeviceData.uiRecordingMode = 0;
            }
            if (ds7000DictationInfo.recordingModeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strRecordingModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strRecordingModeGroup = "";
                xmlDeviceData.strRecordingModeUser = "";
            }

            // Download File
            if (ds7000DictationInfo.downloadFileSetting == DownloadSetting.Forbidden)
            {
                // Forbidden maps to 0 and Permission to 1; other values keep the current
                // uiDownloadFile.
                xmlDeviceData.uiDownloadFile = 0;
            }
            else if (ds7000DictationInfo.downloadFileSetting == DownloadSetting.Permission)
            {
                xmlDeviceData.uiDownloadFile = 1;
            }
            if (ds7000DictationInfo.downloadFileLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strDownloadFileUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDownloadFileGroup = "";
                xmlDeviceData.strDownloadFileUser = "";
            }
        }

        /// <summary>
        /// Fills the slider type and the three custom function buttons of an admin button XML
        /// element from the given function button setting. Each mode list (New, Play, Rec, Stop) is
        /// indexed by button entry. Only the entries that GetCustomButtonEntryNo reports for custom
        /// buttons 1 to 3 are copied, and all other entries are ignored. Function IDs are turned
        /// into XML codes by GetXMLFuncBtnDataFromFunctionID and then cast to uint.
        /// </summary>
        private void WriteDS7000FunctionButtonSettingToXMLData(string targetDeviceName, FunctionButtonSetting functionButtonInfo, ref CfgDvElmtAdmButton xmlDeviceData)
        {
            // Function Buttons
            // Slider
            if (functionButtonInfo.slideButtonTypeSetting == SliderType.FF_REW)
            {
                // FF_REW is 0, VOL is 1 and BASS is 2; other slider types leave uiSlideButton
                // unchanged.
                xmlDeviceData.uiSlideButton = 0;
            }
            else if (functionButtonInfo.slideButtonTypeSetting == SliderType.VOL)
            {
                xmlDeviceData.uiSlideButton = 1;
            }
            else if (functionButtonInfo.slideButtonTypeSetting == SliderType.BASS)
            {
                xmlDeviceData.uiSlideButton = 2;
            }
            // The slider lock is kept in the ButtonCustomize owner fields, separate from the
            // FunctionButton owner fields written at the end.
            if (functionButtonInfo.slideButtonTypeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strButtonCustomizeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strButtonCustomizeGroup = "";
                xmlDeviceData.strButtonCustomizeUser = "";
            }
            // Function Button
            int customButton1EntryNo = -1;
            int customButton2EntryNo = -1;
            int customButton3EntryNo = -1;
            // GetCustomButtonEntryNo overwrites all three out values. An entry number that matches
            // no index of a mode list, such as a negative one or one past its end, leaves that
            // button's field for that mode unchanged.
            GetCustomButtonEntryNo(functionButtonInfo, out customButton1EntryNo, out customButton2EntryNo, out customButton3EntryNo);
            // Working copies of F1 to F3 are edited by the loops and assigned back afterwards,
            // which keeps the element correct whether CfgDvFunctionButton is a class or a struct.
            CfgDvFunctionButton customButton1Info = xmlDeviceData.clsFncBtnF1;
            CfgDvFunctionButton customButton2Info = xmlDeviceData.clsFncBtnF2;
            CfgDvFunctionButton customButton3Info = xmlDeviceData.clsFncBtnF3;

            // New Mode
            // ButtonNo0 is function button, No1 is playback, No2 is voice command
            for (int outIdx = 0; outIdx < functionButtonInfo.functionAtNewModeList.Length; outIdx++)
            {
                // If two custom buttons report the same entry number, only the first matching
                // branch runs, so the later button gets nothing from that index. Example: entry
                // numbers 0, 2 and 5 with a four-item New list fill F1 from index 0 and F2 from
                // index 2, while F3 keeps its uiNew because index 5 is never reached.
                if (outIdx == customButton1EntryNo)
                {
                    customButton1Info.uiNew = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtNewModeList[outIdx]);
                }
                else if (outIdx == customButton2EntryNo)
                {
                    customButton2Info.uiNew = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtNewModeList[outIdx]);
                }
                else if (outIdx == customButton3EntryNo)
                {
                    customButton3Info.uiNew = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtNewModeList[outIdx]);
                }
            }
            // Playback Mode
            // ButtonNo0 is function button, No1 is playback, No2 is voice command
            for (int outIdx = 0; outIdx < functionButtonInfo.functionAtPlayModeList.Length; outIdx++)
            {
                // Same index matching as the New loop, filling the playback column uiPlay.
                if (outIdx == customButton1EntryNo)
                {
                    customButton1Info.uiPlay = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtPlayModeList[outIdx]);
                }
                else if (outIdx == customButton2EntryNo)
                {
                    customButton2Info.uiPlay = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtPlayModeList[outIdx]);
                }
                else if (outIdx == customButton3EntryNo)
                {
                    customButton3Info.uiPlay = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtPlayModeList[outIdx]);
                }
            }
            // REC Mode
            // ButtonNo0 is function button, No1 is playback, No2 is voice command
            for (int outIdx = 0; outIdx < functionButtonInfo.functionAtRecModeList.Length; outIdx++)
            {
                // Same index matching, filling the recording column uiRec.
                if (outIdx == customButton1EntryNo)
                {
                    customButton1Info.uiRec = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtRecModeList[outIdx]);
                }
                else if (outIdx == customButton2EntryNo)
                {
                    customButton2Info.uiRec = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtRecModeList[outIdx]);
                }
                else if (outIdx == customButton3EntryNo)
                {
                    customButton3Info.uiRec = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtRecModeList[outIdx]);
                }
            }
            // Stop Mode
            // ButtonNo0 is function button, No1 is playback, No2 is voice command
            for (int outIdx = 0; outIdx < functionButtonInfo.functionAtStopModeList.Length; outIdx++)
            {
                // Same index matching, filling the stop column uiStop.
                if (outIdx == customButton1EntryNo)
                {
                    customButton1Info.uiStop = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtStopModeList[outIdx]);
                }
                else if (outIdx == customButton2EntryNo)
                {
                    customButton2Info.uiStop = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtStopModeList[outIdx]);
                }
                else if (outIdx == customButton3EntryNo)
                {
                    customButton3Info.uiStop = (uint)GetXMLFuncBtnDataFromFunctionID(functionButtonInfo.functionAtStopModeList[outIdx]);
                }
            }

            // Assigns the edited button objects back to the element; for a value type this is the
            // only way the loop edits reach xmlDeviceData.
            xmlDeviceData.clsFncBtnF1 = customButton1Info;
            xmlDeviceData.clsFncBtnF2 = customButton2Info;
            xmlDeviceData.clsFncBtnF3 = customButton3Info;

            // This lock covers the whole function button list, independent of the slider lock
            // above.
            if (functionButtonInfo.functionButtonListLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strFunctionButtonUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strFunctionButtonGroup = "";
                xmlDeviceData.strFunctionButtonUser = "";
            }
        }
        
        /// <summary>
        /// Pushes every DS9000 setting held by the dialog to the connected device through
        /// system3Info, each with UpdateForcibly. Any exception from any setter is caught and
        /// logged, so the caller gets no failure signal. Setters that ran before the failing one
        /// are not rolled back by this method.
        /// </summary>
        public void WriteDS9000DataToBIN(Device device)
        {
            try
            {
                // Set the worktype settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds9000WorkytpeWndInfo.worktypeDataInfo, UpdateOption.UpdateForcibly);

                // In Classic mode, SetDssModeClassicData adjusts the recording, folder and
                // function button objects by reference, and they are written at once. The same
                // three objects are written again below with the other settings, so both writes
                // carry the adjusted values.
                if (ds9000DictationInfo.dssModeSetting == DSSMode.Classic)
                {
                    // Recording mode is display only if user select Classic mode
                    SetDssModeClassicData(ref ds9000BasicRecordingInfo, ref ds9000FolderInfo.folderProperty, ref ds9000FunctionButtonInfo, _deviceNameDS9000);
                    // These three writes use the objects just changed by SetDssModeClassicData.
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds9000BasicRecordingInfo, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds9000FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds9000FunctionButtonInfo, UpdateOption.UpdateForcibly);
                }

                // Set the control panel customize settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds9000DictationInfo, UpdateOption.UpdateForcibly);
                // After the dictation setting, the basic, advanced and security settings follow in
                // the same order used for every model in this class.
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds9000BasicGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds9000BasicPlaybackInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds9000BasicRecordingInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds9000BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds9000AdvancedGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds9000AdvancedDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds9000SecurityInfo, UpdateOption.UpdateForcibly);
                // Set the author profile settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds9000AuthorProfileInfo, UpdateOption.UpdateForcibly, true);
                // Set the folder settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds9000FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                // Set the function button settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds9000FunctionButtonInfo, UpdateOption.UpdateForcibly);
                // Set the foot pedal settings on the device
                FootPedalSetting footPedalSetting = FootPedalSettingToDevice(ds9000HansFreeWndInfo);
                // The hands-free window data is turned into the device's FootPedalSetting form by
                // FootPedalSettingToDevice before it is written.
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSetting, UpdateOption.UpdateForcibly);
            }
            catch (Exception ex)
            {
                // Logged only; the exception is not rethrown, and later setters in the try block
                // are skipped.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write bin failed", ex);
            }
        }

        /// <summary>
        /// Same sequence as WriteDS9000DataToBIN, but it reads the ds9100 fields and passes
        /// _deviceNameDS9100 to the classic-mode adjustment. Exceptions are logged and swallowed.
        /// </summary>
        public void WriteDS9100DataToBIN(Device device)
        {
            try
            {
                // Set the worktype settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds9100WorkytpeWndInfo.worktypeDataInfo, UpdateOption.UpdateForcibly);

                // Classic mode adjusts and writes the ds9100 recording, folder and button objects
                // before the general writes below.
                if (ds9100DictationInfo.dssModeSetting == DSSMode.Classic)
                {
                    // Recording mode is display only if user select Classic mode
                    SetDssModeClassicData(ref ds9100BasicRecordingInfo, ref ds9100FolderInfo.folderProperty, ref ds9100FunctionButtonInfo, _deviceNameDS9100);
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds9100BasicRecordingInfo, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds9100FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds9100FunctionButtonInfo, UpdateOption.UpdateForcibly);
                }

                // Set the control panel customize settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds9100DictationInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds9100BasicGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds9100BasicPlaybackInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds9100BasicRecordingInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds9100BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds9100AdvancedGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds9100AdvancedDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds9100SecurityInfo, UpdateOption.UpdateForcibly);
                // Set the author profile settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds9100AuthorProfileInfo, UpdateOption.UpdateForcibly, true);
                // Set the folder settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds9100FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                // Set the function button settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds9100FunctionButtonInfo, UpdateOption.UpdateForcibly);
                // Set the foot pedal settings on the device
                FootPedalSetting footPedalSetting = FootPedalSettingToDevice(ds9100HansFreeWndInfo);
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSetting, UpdateOption.UpdateForcibly);
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write bin failed", ex);
            }
        }

        /// <summary>
        /// Same sequence as the DS9000 and DS9100 writers, followed by the wireless download,
        /// network list and mail settings, which only this model's writer sends. Network list
        /// entries are edited in place before they are sent, so the dialog's
        /// ds9500AdvancedNetworkListInfo keeps the blanked fields afterwards.
        /// </summary>
        public void WriteDS9500DataToBIN(Device device)
        {
            try
            {
                // Set the worktype settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds9500WorkytpeWndInfo.worktypeDataInfo, UpdateOption.UpdateForcibly);

                // Classic mode adjusts and writes the ds9500 recording, folder and button objects
                // first, as in the other models.
                if (ds9500DictationInfo.dssModeSetting == DSSMode.Classic)
                {
                    // Recording mode is display only if user select Classic mode
                    SetDssModeClassicData(ref ds9500BasicRecordingInfo, ref ds9500FolderInfo.folderProperty, ref ds9500FunctionButtonInfo, _deviceNameDS9500);
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds9500BasicRecordingInfo, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds9500FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds9500FunctionButtonInfo, UpdateOption.UpdateForcibly);
                }

                // Set the control panel customize settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds9500DictationInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds9500BasicGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds9500BasicPlaybackInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds9500BasicRecordingInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds9500BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds9500AdvancedGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds9500AdvancedDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds9500SecurityInfo, UpdateOption.UpdateForcibly);
                // Set the author profile settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds9500AuthorProfileInfo, UpdateOption.UpdateForcibly, true);
                // Set the folder settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds9500FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                // Set the function button settings on the device
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds9500FunctionButtonInfo, UpdateOption.UpdateForcibly);
                // Set the foot pedal settings on the device
                FootPedalSetting footPedalSetting = FootPedalSettingToDevice(ds9500HansFreeWndInfo);
                // The wireless, network and mail writes below run only if every earlier call
                // succeeded, because one try block covers the whole method.
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSetting, UpdateOption.UpdateForcibly);

                // Wireless Download
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedWirelessDownload(ds9500AdvancedWirelessDownloadWndInfo, UpdateOption.UpdateForcibly);

                // クライアント証明書を選択した場合、ユーザ名、パスワードは無効化
                foreach (var networkList in ds9500AdvancedNetworkListInfo.networkListSetting)
                {
                    // Only Enterprise entries carry EAP credentials; entries of any other security
                    // type pass through unchanged.
                    if (networkList.securityType != NetworkSecurityType.Enterprise)
                    {
                        continue;
                    }
                    // An entry marked Enterprise that is not a NetworkListEnterprise is skipped.
                    // Because the as operator needs a reference type here, the edits below change
                    // the list item itself.
                    var WPAEnterprise = networkList as NetworkListEnterprise;
                    if (WPAEnterprise == null)
                    {
                        continue;
                    }
                    // Each listed EAP method keeps the credential fields it uses and blanks the
                    // rest, so values entered for another method are not sent to the device. EAP
                    // methods not listed here are left as they are.
                    switch (WPAEnterprise.eapMethod)
                    {
                        // TTLS with PAP or CHAP keeps the anonymous identity and password. The CA
                        // file name is cleared only when no CA certificate name is set.
                        case EAPMethod.TTLS_PAP:
                        case EAPMethod.TTLS_CHAP:
                        {
                            if (string.IsNullOrEmpty(WPAEnterprise.caCertificateName))
                            {
                                WPAEnterprise.caCertificateFilename = string.Empty;
                            }
                            // TTLS does not use a client certificate, so the name, file and
                            // password of the user certificate are all cleared.
                            WPAEnterprise.userCertificateName = string.Empty;
                            WPAEnterprise.userCertificateFilename = string.Empty;
                            WPAEnterprise.userCertificatePassword = string.Empty;

                            break;
                        }
                        // TLS keeps all certificate fields and clears the anonymous identity and
                        // password.
                        case EAPMethod.TLS:
                        {
                            WPAEnterprise.anonymousId = string.Empty;
                            WPAEnterprise.password = string.Empty;

                            break;
                        }
                        // PEAP-MSCHAPv2 keeps the password and clears the anonymous identity and
                        // every CA and user certificate field.
                        case EAPMethod.PEAP_MSCHAPv2:
                        {
                            WPAEnterprise.anonymousId = string.Empty;
                            WPAEnterprise.caCertificateName = string.Empty;
                            WPAEnterprise.caCertificateFilename = string.Empty;
                            WPAEnterprise.userCertificateName = string.Empty;
                            WPAEnterprise.userCertificateFilename = string.Empty;
                            WPAEnterprise.userCertificatePassword = string.Empty;

                            break;
                        }
                    }
                }
                // Sent after the loop, so the device receives the list with the blanked
                // credentials.
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedNetworkList(ds9500AdvancedNetworkListInfo, UpdateOption.UpdateForcibly);

                // Mail
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedMail(ds9500AdvancedMailWndInfo, UpdateOption.UpdateForcibly);
                // Mail is written as two settings: the advanced mail window data and the basic
                // email window data.
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicEmailSetting(ds9500BasicMailWndInfo, UpdateOption.UpdateForcibly);
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write bin failed", ex);
            }
        }
        /// <summary>
        /// Write DS-3500 Data To Bin.
        /// </summary>
        /// <param name="device">Connected device instance</param>
        public void WriteDS3500DataToBIN(Device device)
        {
            // Same sequence as the DS9000 writer, without wireless, network or mail settings;
            // exceptions are logged and swallowed.
            try
            {
                // Worktype Settings
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds3500WorkytpeWndInfo.worktypeDataInfo, UpdateOption.UpdateForcibly);

                // Classicモードにしている場合、録音モードなどのDSS Pro Mode専用機能は変更させない
                if (ds3500DictationInfo.dssModeSetting == DSSMode.Classic)
                {
                    // Recording mode is display only if user select Classic mode
                    SetDssModeClassicData(ref ds3500BasicRecordingInfo, ref ds3500FolderInfo.folderProperty, ref ds3500FunctionButtonInfo, _deviceNameDS3500);
                    // These three writes carry the values adjusted by SetDssModeClassicData, and
                    // they are repeated below with the other settings.
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds3500BasicRecordingInfo, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds3500FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds3500FunctionButtonInfo, UpdateOption.UpdateForcibly);
                }

                // General Settings
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds3500DictationInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds3500BasicGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds3500BasicPlaybackInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds3500BasicRecordingInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds3500BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds3500AdvancedGeneralInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds3500AdvancedDisplayInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds3500SecurityInfo, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds3500AuthorProfileInfo, UpdateOption.UpdateForcibly, true);
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds3500FolderInfo.folderProperty, UpdateOption.UpdateForcibly);
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds3500FunctionButtonInfo, UpdateOption.UpdateForcibly);
                // Like the other models, the hands-free window data is converted before it is
                // written, and this is the last write for DS3500.
                FootPedalSetting footPedalSetting = FootPedalSettingToDevice(ds3500HansFreeWndInfo);
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSetting, UpdateOption.UpdateForcibly);
            }
            catch (Exception ex)
            {
                // Logged only; the caller is not told that the write failed.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write bin failed", ex);
            }
        }
        /// <summary>
        /// Write DS-3500 Data To Xml.
        /// </summary>
        /// <param name="deviceConfig">Client device configuration information</param>
        public void WriteDS3500DataToXML(ref DeviceConfig deviceConfig)
        {
            // 書込みを実施するデバイス名を取得する
            var targetDeviceName = Glossary.GetString(2262);

            // XMLから選択されたデバイス情報を取得する
            var xmlData = deviceConfig.GetCfgDvDevice(targetDeviceName);
            // No element table exists for this device name, so nothing is changed, including the
            // shared author and worktype lists.
            if (xmlData == null)
            {
                return;
            }

            // グローバルデータはコピーしないといけない....(´・ω・｀)
            var authorListSetting = deviceConfig.CfgWfAuthor;
            // The author and worktype lists belong to the whole configuration, not to one device.
            // They are copied into locals, passed by reference to the list writers, and assigned
            // back at the end, so a list the writers replace still reaches deviceConfig.
            var worktypeSetting = deviceConfig.CfgWfWorktype;

            // This refers to the same table as xmlData.hstElementList, so updates go into it while
            // the loop walks a separate copy.
            var hstElementList = xmlData.hstElementList;
            // Enumerating a new Hashtable copy avoids the InvalidOperationException that a
            // Hashtable enumerator throws when its own table is assigned to inside the loop.
            // Entries whose value matches none of the types below are left as they are.
            foreach (DictionaryEntry item in new Hashtable(xmlData.hstElementList))
            {
                // The key is filled in only by the branch that handles the element.
                string key = "";
                // Classic Menu 
                if (item.Value is CfgDvElmtCmnGeneral)
                {
                    var element = (CfgDvElmtCmnGeneral)item.Value;
                    key = item.Key.ToString();
                    // The common general element holds both the basic general and the playback
                    // settings, so the two writers run on the same element one after the other.
                    WriteDS3500BasicGeneralSettingToXMLData(targetDeviceName, ref element);
                    WriteDS3500BasicPlaybackSettingToXMLData(targetDeviceName, ref element);
                    // Storing the element back under its key keeps the table correct when an
                    // element type is a struct that the writer changed through ref.
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtCmnDisplayForDS7000)
                {
                    // The DS7000 display element type is the one that receives the DS3500 display
                    // settings here.
                    var element = (CfgDvElmtCmnDisplayForDS7000)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500BasicDisplaySettingToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtCmnRecording)
                {
                    var element = (CfgDvElmtCmnRecording)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500BasicRecordingSettingToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                // Override Menu
                else if (item.Value is CfgDvElmtAdmGeneral)
                {
                    var element = (CfgDvElmtAdmGeneral)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500AdvancedGeneralSettingToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmDisplay)
                {
                    var element = (CfgDvElmtAdmDisplay)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500AdvancedDisplaySettingToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmSecurity)
                {
                    var element = (CfgDvElmtAdmSecurity)item.Value;
                    key = item.Key.ToString();
                    // Security goes through the DS5500 writer, which takes the security info as an
                    // argument; ds3500SecurityInfo is passed here.
                    WriteDS5500SecuritySettingToXMLData(targetDeviceName, ds3500SecurityInfo, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmAuthorList)
                {
                    var element = (CfgDvElmtAdmAuthorList)item.Value;
                    key = item.Key.ToString();
                    // The author list writer also gets the shared author list by reference, so it
                    // can update both the device element and the configuration-wide list.
                    WriteDS3500AuthorProfileListToXMLData(targetDeviceName, ref element, ref authorListSetting);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmWorktypeList)
                {
                    var element = (CfgDvElmtAdmWorktypeList)item.Value;
                    key = item.Key.ToString();
                    // The worktype writer likewise gets the shared worktype list by reference
                    // along with the device element.
                    WriteDS3500WorktypeListToXMLData(targetDeviceName, ref element, ref worktypeSetting);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmFolder)
                {
                    var element = (CfgDvElmtAdmFolder)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500FolderPropertListToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmDictation)
                {
                    var element = (CfgDvElmtAdmDictation)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500DictationSettingToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmButton)
                {
                    var element = (CfgDvElmtAdmButton)item.Value;
                    key = item.Key.ToString();
                    WriteDS3500FunctionButtonSettingToXMLData(targetDeviceName, ref element);
                    hstElementList[key] = element;
                }
                else if (item.Value is CfgDvElmtAdmHandsFree)
                {
                    var element = (CfgDvElmtAdmHandsFree)item.Value;
                    key = item.Key.ToString();
                    // The hands-free writer takes its source data as an argument; the DS3500
                    // hands-free window data is passed here.
                    WriteHandsFreeSettingToXMLData(targetDeviceName, ds3500HansFreeWndInfo, ref element);
                    hstElementList[key] = element;
                }
            }
            // Stores the updated table on the device data, which is then assigned to CfgDvDevice
            // together with the two shared lists.
            xmlData.hstElementList = hstElementList;
            deviceConfig.CfgDvDevice = xmlData;
            deviceConfig.CfgWfAuthor = authorListSetting;
            deviceConfig.CfgWfWorktype = worktypeSetting;
        }

        /// <summary>
        /// Writes the DS3500 beep, sleep mode, USB class and active card slot into the common
        /// general element. It also writes the removable media enable flag and its lock, which come
        /// from ds3500AdvancedGeneralInfo rather than the basic info. A value that no mapping
        /// covers leaves its XML field unchanged.
        /// </summary>
        private void WriteDS3500BasicGeneralSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnGeneral xmlDeviceData)
        {
            // Operation Sounds
            if (ds3500BasicGeneralInfo.beepEnableSetting == OnOffSetting.On)
            {
                // On writes 1; every other value, not only Off, writes 0.
                xmlDeviceData.uiBeepSound = 1;
            }
            else
            {
                xmlDeviceData.uiBeepSound = 0;
            }
            if (ds3500BasicGeneralInfo.beepLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strBeepSoundUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strBeepSoundGroup = "";
                xmlDeviceData.strBeepSoundUser = "";
            }

            // Sleep Mode
            switch (ds3500BasicGeneralInfo.sleepModeSetting)
            {
                // Sleep codes are Standard 0, AutoSleep 1, ExpressSleep 2, DisLIGHT 4 and BL_OFF
                // 5. Code 3 is never produced here, and any other mode falls to default and keeps
                // the current uiSleepMode.
                case SleepMode.Standard:
                    xmlDeviceData.uiSleepMode = 0;
                    break;
                case SleepMode.AutoSleep:
                    xmlDeviceData.uiSleepMode = 1;
                    break;
                case SleepMode.ExpressSleep:
                    xmlDeviceData.uiSleepMode = 2;
                    break;
                case SleepMode.DisLIGHT:
                    xmlDeviceData.uiSleepMode = 4;
                    break;
                case SleepMode.BL_OFF:
                    xmlDeviceData.uiSleepMode = 5;
                    break;
                default:
                    break;
            }
            if (ds3500BasicGeneralInfo.sleepModeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strSleepModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSleepModeGroup = "";
                xmlDeviceData.strSleepModeUser = "";
            }
            // USBモード
            if (ds3500BasicGeneralInfo.usbModeSetting == SetModeKind.MassStorage)
            {
                // MassStorage writes 0 and ResetOnly writes 3; other USB modes keep the current
                // uiUSBClass.
                xmlDeviceData.uiUSBClass = 0;
            }
            else if (ds3500BasicGeneralInfo.usbModeSetting == SetModeKind.ResetOnly)
            {
                xmlDeviceData.uiUSBClass = 3;
            }
            if (ds3500BasicGeneralInfo.usbModeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strUSBClassUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strUSBClassGroup = "";
                xmlDeviceData.strUSBClassUser = "";
            }

            // カードスロット選択
            if (ds3500BasicGeneralInfo.activeMediaSetting == MediaSetting.Memory)
            {
                // Memory writes 0 and SD writes 1; other media values keep the current
                // uiCardSerect.
                xmlDeviceData.uiCardSerect = 0;
            }
            else if (ds3500BasicGeneralInfo.activeMediaSetting == MediaSetting.SD)
            {
                xmlDeviceData.uiCardSerect = 1;
            }
            if (ds3500BasicGeneralInfo.activeMediaLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strCardSelectUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strCardSelectGroup = "";
                xmlDeviceData.strCardSelectUser = "";
            }

            // カードスロット使用可否設定
            if (ds3500AdvancedGeneralInfo.enableRemovableMedia == EnableSetting.Enable)
            {
                // "Enable(使用可能)　"
                xmlDeviceData.uiDisableSDCardSlot = 1;
            }
            else
            {
                // "Disable(使用不可) "
                xmlDeviceData.uiDisableSDCardSlot = 0;
            }
            // uiDisableSDCardSlot was set to 1 for Enable and to 0 for any other value. Its lock
            // also comes from the advanced general info.
            if (ds3500AdvancedGeneralInfo.enableRemovableMediaLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strDisableSDCardSlotUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDisableSDCardSlotGroup = "";
                xmlDeviceData.strDisableSDCardSlotUser = "";
            }
        }

        /// <summary>
        /// Writes the DS3500 cue/review sound flag and speed into the same general element as the
        /// basic general settings. The speed is the enum's numeric value cast to uint, so the XML
        /// code changes if the enum's member values change. One lock, cueReviewSoundLockSetting,
        /// controls the owner fields of both the sound and the speed.
        /// </summary>
        private void WriteDS3500BasicPlaybackSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnGeneral xmlDeviceData)
        {
            // Cue/Review時音声出力設定
            // "On(通知/効果音出力)　　　　"
            if (ds3500BasicPlaybackInfo.cueReviewSoundSetting == OnOffSetting.On)
            {
                // On writes 1; any other value writes 0.
                xmlDeviceData.uiCueReviewSound = 1;
            }
            // "Off(通知/効果音無出力)　　　"
            else
            {
                xmlDeviceData.uiCueReviewSound = 0;
            }
            // Cue/Review時速度設定
            // x0.5倍速　0.5倍速　標準速　x1.25倍速　x1.5倍速　Slow 1.5倍速　c2倍速
            xmlDeviceData.uiCueReviewSpeed = (uint)ds3500BasicPlaybackInfo.cueReviewSpeedSetting;

            // user editable
            if (ds3500BasicPlaybackInfo.cueReviewSoundLockSetting == LockSetting.Lock)
            {
                // Locking the sound also locks the speed under the same device name; the speed has
                // no lock of its own here.
                xmlDeviceData.strCueReviewSoundUser = targetDeviceName;
                xmlDeviceData.strCueReviewSpeedUser = targetDeviceName;
            }
            else
            {
                // Unlocked clears all four owner fields, for the sound and the speed alike.
                xmlDeviceData.strCueReviewSoundGroup = "";
                xmlDeviceData.strCueReviewSoundUser = "";
                xmlDeviceData.strCueReviewSpeedGroup = "";
                xmlDeviceData.strCueReviewSpeedUser = "";
            }
        }
        #endregion
    }
}
