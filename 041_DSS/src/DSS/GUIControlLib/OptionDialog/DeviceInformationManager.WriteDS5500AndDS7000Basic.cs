/*
 * Copies the option-dialog settings held in this class's per-model fields (the ds5500… and ds7000…
 * sets) to one of two places: a connected device's system3Info, through a fixed sequence of setter
 * calls that all pass dataWriteAndUnitVolumeSwap, or the XML-bound DeviceConfig, by walking the
 * device's element table and filling each element according to its type. Each BIN writer sends the
 * work-type list first. In DSS dictation mode it then runs a pre-pass, where SetDssModeClassicData
 * rewrites the recording, folder and button fields and writes them, and then it writes the
 * remaining settings. Each XML writer hands every table element to a per-section helper that turns
 * enum settings into numeric codes and lock flags into user and group name fields. The DS-5500
 * helpers take their source data as parameters, while the DS-7000 basic helpers read the ds7000
 * fields directly, and several helpers, such as the security and worktype ones, are called for
 * both models.
 */
using System;
using System.Collections;
using System.Reflection;
using DSS;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Option画面でのUI操作、設定データ読込み、保存処理等を行う。
    /// </summary>
	public partial class DeviceInformationManager
	{
        /// <summary>
        /// DS-5500 の設定情報をデバイス(.BIN)に書込む。
        /// </summary>
        public void WriteDS5500DataToBIN(DSS.DeviceOperation.Device device)
        {
            // A failure in any setter skips every later write. The exception is logged and not
            // rethrown, so the caller cannot tell that the device may hold only part of the
            // settings, and nothing here undoes the writes already made.
            try
            {
                // The work-type list goes to the device before the DSS-mode branch and before
                // every other setting.
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds5500WorkytpeWndInfo.worktypeDataInfo
                                                                    , UpdateOption.dataWriteAndUnitVolumeSwap);

                // DictationがDSSモードの時はClassic用のデータを設定して先に書込む
                if (ds5500DictationInfo.dssModeSetting == DSSMode.dss)
                {
                    // SetDssModeClassicData receives the recording, folder-property and
                    // function-button fields by ref, so it rewrites this instance's own data. The
                    // three writes below, the repeated writes later in this method and any later
                    // XML save all see the rewritten values rather than what the dialog held
                    // before.
                    SetDssModeClassicData(ref ds5500BasicRecordingInfo, ref ds5500FolderInfo.folderProperty, ref ds5500FunctionButtonInfo, _deviceNameDS5500);
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds5500BasicRecordingInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds5500FolderInfo.folderProperty, UpdateOption.dataWriteAndUnitVolumeSwap);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds5500FunctionButtonInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                }

                // Dictation is written after the optional pre-pass, so in DSS mode the device
                // already has the classic-mode recording, folder and button data when it receives
                // the dictation setting.
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds5500DictationInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds5500BasicGeneralInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds5500BasicPlaybackInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                // Recording settings are written here in both modes. In DSS mode this repeats the
                // pre-pass write with the same, already rewritten data, as do the folder and
                // button writes further down.
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds5500BasicRecordingInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds5500BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds5500AdvancedGeneralInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds5500AdvancedDisplayInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds5500SecurityInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds5500AuthorProfileInfo, UpdateOption.dataWriteAndUnitVolumeSwap, true);
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds5500FolderInfo.folderProperty, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds5500FunctionButtonInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                // The hands-free window data is not sent as is: FootPedalSettingToDevice builds
                // the value that SetFootPedalSetting takes. Because the conversion runs inside the
                // try, a failure in it is logged like a write failure and also skips the pedal
                // write.
                var footPedalSettingInfo = FootPedalSettingToDevice(ds5500HansFreeWndInfo);
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSettingInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
            }
            catch (Exception exp)
            {
                // The method only logs and then returns normally; no error value reaches the
                // caller.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write bin failed", exp);
            }

        }

        /// <summary>
        /// DS-5500のオプションの設定情報をXMLファイルに保存する
        /// </summary>
        public void WriteDS5500DataToXML(ref DeviceConfig deviceConfig)
        {
            // The glossary string serves as the lookup key for this device's config entry and as
            // targetDeviceName for every helper. The helpers shown here write it into the user
            // field of any setting whose lock is enabled.
            string strDevName = GUIResourceLib.Glossary.GetString(2444);
            CfgDvDevice CfgDvDev = deviceConfig.GetCfgDvDevice(strDevName);
            // When the config has no entry for this device, nothing is written, and deviceConfig,
            // including its author and worktype tables, is left untouched.
            if (CfgDvDev == null)
            {
                return;
            }
            // The author and worktype tables are held in locals so that the author-list and
            // worktype helpers can update or replace them by ref. They are assigned back to
            // deviceConfig after the loop.
            CfgWfAuthor CfgWfAth = deviceConfig.CfgWfAuthor;
            CfgWfWorktype CfgWfWtp = deviceConfig.CfgWfWorktype;
            // This is the live table object, not a copy, so entries set through it go straight
            // into CfgDvDev.
            Hashtable hstElementList = CfgDvDev.hstElementList;
            
            // Setting Hashtable entries invalidates an enumeration over that same table and makes
            // it throw InvalidOperationException. The loop therefore walks a shallow copy and
            // writes into the live table.
            foreach (DictionaryEntry hstElement in new Hashtable(CfgDvDev.hstElementList))
            {
                // The else-if chain runs at most one branch per element, the first type that
                // matches. An element of none of these types is left as it is.
                string index = "";
                if (hstElement.Value is CfgDvElmtCmnGeneral)
                {
                    CfgDvElmtCmnGeneral CfgDvElmtCmnGen = (CfgDvElmtCmnGeneral)hstElement.Value;
                    // The common general element receives two sections in turn, general and then
                    // playback, through the same ref local before it is stored back. The general
                    // helper also gets the advanced general data.
                    index = hstElement.Key.ToString();
                    // DS5500 一般
                    WriteDS5000BasicGeneralSettingToXMLData(strDevName, ds5500BasicGeneralInfo, ds5500AdvancedGeneralInfo, ref CfgDvElmtCmnGen);
                    // DS5500 再生
                    WriteDS5000BasicPlaybackSettingToXMLData(strDevName, ds5500BasicPlaybackInfo, ref CfgDvElmtCmnGen);
                    // The element goes back under its key's string form, so the live table holds
                    // whatever the helpers left in the ref local, even if they replaced it.
                    hstElementList[index] = CfgDvElmtCmnGen;
                }
                else if (hstElement.Value is CfgDvElmtCmnDisplay)
                {
                    CfgDvElmtCmnDisplay CfgDvElmtCmnDisplay = (CfgDvElmtCmnDisplay)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 表示
                    WriteDS5000BasicDisplaySettingToXMLData(strDevName, ds5500BasicDisplayWndInfo, ref CfgDvElmtCmnDisplay);
                    hstElementList[index] = CfgDvElmtCmnDisplay;
                }
                else if (hstElement.Value is CfgDvElmtCmnRecording)
                {
                    // After a DSS-mode BIN write, the recording data saved here is the version
                    // already rewritten by SetDssModeClassicData.
                    CfgDvElmtCmnRecording CfgDvElmtCmnRec = (CfgDvElmtCmnRecording)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 録音
                    WriteDS5000BasicRecordingSettingToXMLData(strDevName, ds5500BasicRecordingInfo, ref CfgDvElmtCmnRec);
                    hstElementList[index] = CfgDvElmtCmnRec;
                }
                else if (hstElement.Value is CfgDvElmtAdmGeneral)
                {
                    // The admin general helper takes its source as a parameter, so the
                    // DS-7000-named helper serves this model when given the ds5500 data.
                    CfgDvElmtAdmGeneral CfgDvElmtAdmGen = (CfgDvElmtAdmGeneral)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 一般(Administrator)
                    WriteDS7000AdvancedGeneralSettingToXMLData(strDevName, ds5500AdvancedGeneralInfo, ref CfgDvElmtAdmGen);
                    hstElementList[index] = CfgDvElmtAdmGen;
                }
                else if (hstElement.Value is CfgDvElmtAdmDisplay)
                {
                    CfgDvElmtAdmDisplay CfgDvElmtAdmDisplay = (CfgDvElmtAdmDisplay)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 表示(Administrator)
                    WriteDS5500AdvancedDisplaySettingToXMLData(strDevName, ds5500AdvancedDisplayInfo, ref CfgDvElmtAdmDisplay);
                    hstElementList[index] = CfgDvElmtAdmDisplay;
                }
                else if (hstElement.Value is CfgDvElmtAdmSecurity)
                {
                    CfgDvElmtAdmSecurity CfgDvElmtAdmSecurity = (CfgDvElmtAdmSecurity)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 セキュリティ(Administrator)
                    WriteDS5500SecuritySettingToXMLData(strDevName, ds5500SecurityInfo, ref CfgDvElmtAdmSecurity);
                    hstElementList[index] = CfgDvElmtAdmSecurity;
                }
                else if (hstElement.Value is CfgDvElmtAdmAuthorList)
                {
                    // The author-list helper also receives CfgWfAth by ref, so saving this
                    // device's author list can change the shared author table that is stored back
                    // after the loop.
                    CfgDvElmtAdmAuthorList CfgDvElmtAdmAuth = (CfgDvElmtAdmAuthorList)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 入力者(Administrator)
                    WriteDS5000AuthorProfileListToXMLData(strDevName, ds5500AuthorProfileInfo, ref CfgDvElmtAdmAuth, ref CfgWfAth);
                    hstElementList[index] = CfgDvElmtAdmAuth;
                }
                else if (hstElement.Value is CfgDvElmtAdmWorktypeList)
                {
                    // Like the author list, the worktype helper also receives the shared worktype
                    // table by ref, so it can change the table that is assigned back to
                    // deviceConfig.
                    CfgDvElmtAdmWorktypeList CfgDvElmtAdmWorktyp = (CfgDvElmtAdmWorktypeList)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 業務(Administrator)
                    WriteDS7000WorktypeListToXMLData(strDevName, ds5500WorkytpeWndInfo, ref CfgDvElmtAdmWorktyp, ref CfgWfWtp);
                    hstElementList[index] = CfgDvElmtAdmWorktyp;
                }
                else if (hstElement.Value is CfgDvElmtAdmFolder)
                {
                    // The folder helper gets the worktype window data as well as the folder
                    // properties. After a DSS-mode BIN write, these folder properties are the
                    // rewritten ones.
                    CfgDvElmtAdmFolder CfgDvElmtAdmFld = (CfgDvElmtAdmFolder)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 フォルダ(Administrator)
                    WriteDS5000FolderPropertListToXMLData(strDevName, ds5500FolderInfo.folderProperty, ds5500WorkytpeWndInfo, ref CfgDvElmtAdmFld);
                    hstElementList[index] = CfgDvElmtAdmFld;
                }
                else if (hstElement.Value is CfgDvElmtAdmDictation)
                {
                    // The dictation element is saved from ds5500DictationInfo, the same object
                    // whose dssModeSetting selects the pre-pass in the BIN writer.
                    CfgDvElmtAdmDictation CfgDvElmtAdmDictation = (CfgDvElmtAdmDictation)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 Dictation(Administrator)
                    WriteDS5000DictationSettingToXMLData(strDevName, ds5500DictationInfo, ref CfgDvElmtAdmDictation);
                    hstElementList[index] = CfgDvElmtAdmDictation;
                }
                else if (hstElement.Value is CfgDvElmtAdmButton)
                {
                    CfgDvElmtAdmButton CfgDvElmtAdmButton = (CfgDvElmtAdmButton)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 Function Button(Administrator)
                    WriteDS7000FunctionButtonSettingToXMLData(strDevName, ds5500FunctionButtonInfo, ref CfgDvElmtAdmButton);
                    hstElementList[index] = CfgDvElmtAdmButton;
                }
                else if (hstElement.Value is CfgDvElmtAdmHandsFree)
                {
                    // The hands-free helper receives the raw window data, while the BIN writer
                    // converts that data first through FootPedalSettingToDevice.
                    CfgDvElmtAdmHandsFree CfgDvElmtAdmHandsFree = (CfgDvElmtAdmHandsFree)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS5500 Hands Free(Administrator)
                    WriteHandsFreeSettingToXMLData(strDevName, ds5500HansFreeWndInfo, ref CfgDvElmtAdmHandsFree);
                    hstElementList[index] = CfgDvElmtAdmHandsFree;
                }
            }

            // These assignments go through the ref parameter into the caller's DeviceConfig. They
            // store the edited element table and the author and worktype tables, which may have
            // been replaced by the helpers.
            CfgDvDev.hstElementList = hstElementList;
            deviceConfig.CfgDvDevice = CfgDvDev;
            deviceConfig.CfgWfAuthor = CfgWfAth;
            deviceConfig.CfgWfWorktype = CfgWfWtp;
        }

        /// <summary>
        /// DS5500の表示の設定情報をXMLファイルに保存する
        /// (Write DS5500 Advanced Display Setting Info into XML file)
        /// </summary>
        private void WriteDS5500AdvancedDisplaySettingToXMLData(string targetDeviceName, DSS.DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo, ref CfgDvElmtAdmDisplay xmlDeviceData)
        {
            // The shared helper fills the display fields first, and the three LED colours below
            // overwrite what it wrote, so this call has to stay ahead of them.
            WriteDS5000AdvancedDisplaySettingToXMLData(targetDeviceName, advancedDisplayInfo, ref xmlDeviceData);

            //Overwrite REC Ledカラー
            if (GetOptionManagementLedColor(advancedDisplayInfo.LedColorOverwriteRec, out OptionManagement.LedColor optionValueLed))
            {
                xmlDeviceData.LedColorOverwriteRec = (uint)(optionValueLed);
            }

            //Insert REC Ledカラー
            if (GetOptionManagementLedColor(advancedDisplayInfo.LedColorInsertRec, out optionValueLed))
            {
                xmlDeviceData.LedColorInsertRec = (uint)optionValueLed;
            }

            //Play Led Color
            if (GetOptionManagementLedColor(advancedDisplayInfo.LedColorPlay, out optionValueLed))
            {
                xmlDeviceData.LedColorPlay = (uint)optionValueLed;
            }

            //LEDカラーマルチユーザー
            if (advancedDisplayInfo.LedColorLockSetting == LockSetting.Enable)
            {
                // With the lock enabled, only the user field is set to the device name and the
                // group field keeps its value. With it disabled, both fields are cleared to empty
                // strings.
                xmlDeviceData.LedColorUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.LedColorGroup = "";
                xmlDeviceData.LedColorUser = "";
            }
        }
        /// <summary>
        /// converter for LED color setting
        /// (変換　LED　カラー設定)
        /// </summary>
        /// <param name="deviceOperationValue">Data in expectation DeviceOperation.LedColor dll</param>
        /// <param name="optionManagementValue">Data in "LedColor" of Option.LedColor</param>
        /// <returns>ture is success and false is fault</returns>
        private bool GetOptionManagementLedColor(DSS.DeviceOperation.LedColor deviceOperationValue, out OptionManagement.LedColor optionManagementValue)
        {
            // An out parameter must be assigned on every path, so it starts at Blink. Each case
            // maps a DeviceOperation colour to its OptionManagement counterpart, including Orenge
            // to Orange and Magenda to Megenta.
            optionManagementValue = OptionManagement.LedColor.Blink;
            bool retFlag = true;
            switch (deviceOperationValue)
            {
                case DSS.DeviceOperation.LedColor.Blink:
                    optionManagementValue = OptionManagement.LedColor.Blink;
                    break;
                case DSS.DeviceOperation.LedColor.Red:
                    optionManagementValue = OptionManagement.LedColor.Red;
                    break;
                case DSS.DeviceOperation.LedColor.Orenge:
                    optionManagementValue = OptionManagement.LedColor.Orange;
                    break;
                case DSS.DeviceOperation.LedColor.Green:
                    optionManagementValue = OptionManagement.LedColor.Green;
                    break;
                case DSS.DeviceOperation.LedColor.Blue:
                    optionManagementValue = OptionManagement.LedColor.Blue;
                    break;
                case DSS.DeviceOperation.LedColor.Magenda:
                    optionManagementValue = OptionManagement.LedColor.Megenta;
                    break;
                // Any value outside the six cases yields Blink together with false, so callers can
                // tell a real Blink from the fallback.
                default:
                    optionManagementValue = OptionManagement.LedColor.Blink;
                    retFlag = false; ;
                    break;
            }
            // For example, Green returns Green and true, while an undefined number cast to
            // DeviceOperation.LedColor returns Blink and false.
            return retFlag;
        }

        /// <summary>
        /// DS5500のセキュリティの設定情報をXMLファイルに保存する
        /// (Write DS5500 Security Setting Info into XML file)
        /// </summary>
        private void WriteDS5500SecuritySettingToXMLData(string targetDeviceName, DSS.DeviceOperation.SecuritySetting securityInfo, ref CfgDvElmtAdmSecurity xmlDeviceData)
        {
            // 認証
            if (securityInfo.supportPINAuthentication == OnOffSetting.Enable)
            {
                // PIN authentication Enable becomes 1, and any other value becomes 0.
                xmlDeviceData.uiAuthenticationPINcode = 1;
            }
            else
            {
                xmlDeviceData.uiAuthenticationPINcode = 0;
            }
            // Only the two named timings are mapped: AtPowerOnAndAfterUSB to 0 and AtPowerOnOnly
            // to 1. Any other Timing leaves uiAuthenticationTiming at the value the element
            // already held.
            if (securityInfo.pinAuthenticationTiming == Timing.AtPowerOnAndAfterUSB)
            {
                xmlDeviceData.uiAuthenticationTiming = 0;
            }
            else if (securityInfo.pinAuthenticationTiming == Timing.AtPowerOnOnly)
            {
                xmlDeviceData.uiAuthenticationTiming = 1;
            }
            // The allowed number of mistakes is copied as the count's value cast to uint.
            xmlDeviceData.uiMistakeCount = (uint)securityInfo.pinAuthenticationCount;
            // UIN unlock Enable becomes 1, and any other value becomes 0.
            if (securityInfo.enableUINUnlock == OnOffSetting.Enable)
            {
                xmlDeviceData.uiUINUnlock = 1;
            }
            else
            {
                xmlDeviceData.uiUINUnlock = 0;
            }
            // One lock covers the authentication settings above. Enabled records the device name
            // as the user and keeps the group; disabled clears both fields.
            if (securityInfo.authenticationLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strAuthenticationUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthenticationGroup = "";
                xmlDeviceData.strAuthenticationUser = "";
            }
            // 情報漏えい防止
            if (securityInfo.enableReadOnlyMode == OnOffSetting.Enable)
            {
                // Read-only mode Enable becomes 1, and any other value becomes 0. Its lock,
                // handled next, follows the same user and group rule.
                xmlDeviceData.uiDlpReadOnlyMode = 1;
            }
            else
            {
                xmlDeviceData.uiDlpReadOnlyMode = 0;
            }
            if (securityInfo.dataLossPreventionLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strDataLossPreventionUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDataLossPreventionGroup = String.Empty;
                xmlDeviceData.strDataLossPreventionUser = String.Empty;
            }
        }

        #region 一般情報(.BIN)転記

        /// <summary>
        /// DS-7000 の設定情報をデバイス(.BIN)に書込む。
        /// </summary>
        public void WriteDS7000DataToBIN(DSS.DeviceOperation.Device device)
        {
            // Uses the same order and failure handling as the DS-5500 writer but reads the ds7000
            // fields. In DSS mode the pre-pass rewrites the ds7000 recording, folder and button
            // fields themselves.
            try
            {
                device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds7000WorkytpeWndInfo.worktypeDataInfo
                                                                    , UpdateOption.dataWriteAndUnitVolumeSwap);

                // DictationがDSSモードの時はClassic用のデータを設定して先に書込む
                if (ds7000DictationInfo.dssModeSetting == DSSMode.dss)
                {
                    // As in the DS-5500 writer, the ref arguments make the rewrite persist in
                    // these fields for the writes below and for any later XML save.
                    SetDssModeClassicData(ref ds7000BasicRecordingInfo, ref ds7000FolderInfo.folderProperty, ref ds7000FunctionButtonInfo, _deviceNameDS7000);
                    device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds7000BasicRecordingInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds7000FolderInfo.folderProperty, UpdateOption.dataWriteAndUnitVolumeSwap);
                    device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds7000FunctionButtonInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                }

                // Dictation follows the optional pre-pass, and the remaining settings follow it.
                // Recording, folder and button data are written a second time further down.
                device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds7000DictationInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds7000BasicGeneralInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds7000BasicPlaybackInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds7000BasicRecordingInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds7000BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds7000AdvancedGeneralInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds7000AdvancedDisplayInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds7000SecurityInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds7000AuthorProfileInfo, UpdateOption.dataWriteAndUnitVolumeSwap, true);
                device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds7000FolderInfo.folderProperty, UpdateOption.dataWriteAndUnitVolumeSwap);
                device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds7000FunctionButtonInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
                // The hands-free window data is converted to the value the device setter takes,
                // inside the try, so a conversion failure is logged and skips the pedal write.
                var footPedalSettingInfo = FootPedalSettingToDevice(ds7000HansFreeWndInfo);
                device.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(footPedalSettingInfo, UpdateOption.dataWriteAndUnitVolumeSwap);
            }
            catch (Exception exp)
            {
                // The exception is only logged, so the caller continues as if the write had
                // finished.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Write bin failed", exp);
            }
        }

        #endregion
        #region 共通情報(XML)転記
        /// <summary>
        /// DS-7000のオプションの設定情報をXMLファイルに保存する
        /// (Option setting information about DS-7000 is saved in the XML file)
        /// </summary>
        /// <param name="deviceConfig">The device configuration.</param>
        public void WriteDS7000DataToXML(ref DeviceConfig deviceConfig)
        {
            // A different glossary entry supplies this model's name, which selects its config
            // entry and is written as the user of any locked setting.
            string strDevName = GUIResourceLib.Glossary.GetString(2261);
            CfgDvDevice CfgDvDev = deviceConfig.GetCfgDvDevice(strDevName);
            // With no config entry for this device, the method returns before touching
            // deviceConfig.
            if (CfgDvDev == null)
            {
                return;
            }
            CfgWfAuthor CfgWfAth = deviceConfig.CfgWfAuthor;
            CfgWfWorktype CfgWfWtp = deviceConfig.CfgWfWorktype;
            // This holds the table whose copy is being enumerated. Each updated element is stored
            // back under its own key.
            Hashtable hstElementList = CfgDvDev.hstElementList;
            foreach (DictionaryEntry hstElement in new Hashtable(CfgDvDev.hstElementList))
            {
                string index = "";
                // Unlike the DS-5500 path, these basic helpers take no source argument and read
                // the ds7000 fields directly. The general element again receives the general
                // section and then the playback section.
                if (hstElement.Value is CfgDvElmtCmnGeneral)
                {
                    CfgDvElmtCmnGeneral CfgDvElmtCmnGen = (CfgDvElmtCmnGeneral)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 一般
                    WriteDS7000BasicGeneralSettingToXMLData(strDevName, ref CfgDvElmtCmnGen);
                    // DS7000 再生
                    WriteDS7000BasicPlaybackSettingToXMLData(strDevName, ref CfgDvElmtCmnGen);
                    hstElementList[index] = CfgDvElmtCmnGen;
                }
                else if (hstElement.Value is CfgDvElmtCmnDisplayForDS7000)
                {
                    //DS7000 仕様-DS-7000 共通情報の表示 XMLファイル追記
                    CfgDvElmtCmnDisplayForDS7000 CfgDvElmtCmnDisplay = (CfgDvElmtCmnDisplayForDS7000)hstElement.Value;
                    // This model's common display elements have their own type. A plain
                    // CfgDvElmtCmnDisplay element is not handled by this branch.
                    index = hstElement.Key.ToString();
                    // DS7000 表示
                    WriteDS7000BasicDisplaySettingToXMLData(strDevName, ref CfgDvElmtCmnDisplay);
                    hstElementList[index] = CfgDvElmtCmnDisplay;
                }
                else if (hstElement.Value is CfgDvElmtCmnRecording)
                {
                    // After a DSS-mode BIN write, the recording fields saved here are the ones
                    // SetDssModeClassicData rewrote.
                    CfgDvElmtCmnRecording CfgDvElmtCmnRec = (CfgDvElmtCmnRecording)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 録音
                    WriteDS7000BasicRecordingSettingToXMLData(strDevName, ref CfgDvElmtCmnRec);
                    hstElementList[index] = CfgDvElmtCmnRec;
                }
                else if (hstElement.Value is CfgDvElmtAdmGeneral)
                {
                    CfgDvElmtAdmGeneral CfgDvElmtAdmGen = (CfgDvElmtAdmGeneral)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 一般(Administrator)
                    WriteDS7000AdvancedGeneralSettingToXMLData(strDevName, ds7000AdvancedGeneralInfo, ref CfgDvElmtAdmGen);
                    hstElementList[index] = CfgDvElmtAdmGen;
                }
                else if (hstElement.Value is CfgDvElmtAdmDisplay)
                {
                    CfgDvElmtAdmDisplay CfgDvElmtAdmDisplay = (CfgDvElmtAdmDisplay)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 表示(Administrator)
                    WriteDS7000AdvancedDisplaySettingToXMLData(strDevName, ref CfgDvElmtAdmDisplay);
                    hstElementList[index] = CfgDvElmtAdmDisplay;
                }
                else if (hstElement.Value is CfgDvElmtAdmSecurity)
                {
                    // The DS5500-named security helper takes its data as a parameter, so it is
                    // reused here with ds7000SecurityInfo.
                    CfgDvElmtAdmSecurity CfgDvElmtAdmSecurity = (CfgDvElmtAdmSecurity)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 セキュリティ(Administrator)
                    WriteDS5500SecuritySettingToXMLData(strDevName, ds7000SecurityInfo, ref CfgDvElmtAdmSecurity);
                    hstElementList[index] = CfgDvElmtAdmSecurity;
                }
                else if (hstElement.Value is CfgDvElmtAdmAuthorList)
                {
                    // The author helper may update or replace the shared author table through
                    // CfgWfAth, which is stored back after the loop.
                    CfgDvElmtAdmAuthorList CfgDvElmtAdmAuth = (CfgDvElmtAdmAuthorList)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 入力者(Administrator)
                    WriteDS7000AuthorProfileListToXMLData(strDevName, ref CfgDvElmtAdmAuth, ref CfgWfAth);
                    hstElementList[index] = CfgDvElmtAdmAuth;
                }
                else if (hstElement.Value is CfgDvElmtAdmWorktypeList)
                {
                    // The same worktype helper as in the DS-5500 path is called here with the
                    // ds7000 window data and the shared worktype table by ref.
                    CfgDvElmtAdmWorktypeList CfgDvElmtAdmWorktyp = (CfgDvElmtAdmWorktypeList)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 業務(Administrator)
                    WriteDS7000WorktypeListToXMLData(strDevName, ds7000WorkytpeWndInfo, ref CfgDvElmtAdmWorktyp, ref CfgWfWtp);
                    hstElementList[index] = CfgDvElmtAdmWorktyp;
                }
                else if (hstElement.Value is CfgDvElmtAdmFolder)
                {
                    CfgDvElmtAdmFolder CfgDvElmtAdmFld = (CfgDvElmtAdmFolder)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 フォルダ(Administrator)
                    WriteDS7000FolderPropertListToXMLData(strDevName, ref CfgDvElmtAdmFld);
                    hstElementList[index] = CfgDvElmtAdmFld;
                }
                else if (hstElement.Value is CfgDvElmtAdmDictation)
                {
                    CfgDvElmtAdmDictation CfgDvElmtAdmDictation = (CfgDvElmtAdmDictation)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 Dictation(Administrator)
                    WriteDS7000DictationSettingToXMLData(strDevName, ref CfgDvElmtAdmDictation);
                    hstElementList[index] = CfgDvElmtAdmDictation;
                }
                else if (hstElement.Value is CfgDvElmtAdmButton)
                {
                    CfgDvElmtAdmButton CfgDvElmtAdmButton = (CfgDvElmtAdmButton)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 Function Button(Administrator)
                    WriteDS7000FunctionButtonSettingToXMLData(strDevName, ds7000FunctionButtonInfo, ref CfgDvElmtAdmButton);
                    hstElementList[index] = CfgDvElmtAdmButton;
                }
                else if (hstElement.Value is CfgDvElmtAdmHandsFree)
                {
                    CfgDvElmtAdmHandsFree CfgDvElmtAdmHandsFree = (CfgDvElmtAdmHandsFree)hstElement.Value;
                    index = hstElement.Key.ToString();
                    // DS7000 Hands Free(Administrator)
                    WriteHandsFreeSettingToXMLData(strDevName, ds7000HansFreeWndInfo, ref CfgDvElmtAdmHandsFree);
                    hstElementList[index] = CfgDvElmtAdmHandsFree;
                }
            }

            // The results are written into the caller's DeviceConfig through the ref parameter,
            // together with the author and worktype tables the helpers may have changed.
            CfgDvDev.hstElementList = hstElementList;
            deviceConfig.CfgDvDevice = CfgDvDev;
            deviceConfig.CfgWfAuthor = CfgWfAth;
            deviceConfig.CfgWfWorktype = CfgWfWtp;
        }

        /// <summary>
        /// ＤＳ７０００の共通情報の一般の設定情報をＸＭＬファイルに保存する
        /// (Write Basic General Setting Info into XML file)
        /// </summary>
        private void WriteDS7000BasicGeneralSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnGeneral xmlDeviceData)
        {
            // ビープ音設定
            if (ds7000BasicGeneralInfo.beepEnableSetting == OnOffSetting.Enable)
            {
                // Each setting is written as a numeric code and then its lock. An enabled lock
                // records the device name as the user and leaves the group alone; a disabled lock
                // clears both. Beep Enable becomes 1, and any other value becomes 0.
                xmlDeviceData.uiBeepSound = 1;
            }
            else
            {
                xmlDeviceData.uiBeepSound = 0;
            }
            if (ds7000BasicGeneralInfo.beepLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strBeepSoundUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strBeepSoundGroup = "";
                xmlDeviceData.strBeepSoundUser = "";
            }

            // スリープモードの設定
            switch (ds7000BasicGeneralInfo.sleepModeSetting)
            {
                // Sleep codes are FiveMinute 0, TenMinute 1, TwentyMinute 2, HalfHour 4 and
                // OneHour 5. Any other SleepMode takes the default case and leaves uiSleepMode as
                // it was.
                case SleepMode.FiveMinute:
                    xmlDeviceData.uiSleepMode = 0;
                    break;
                case SleepMode.TenMinute:
                    xmlDeviceData.uiSleepMode = 1;
                    break;
                case SleepMode.TwentyMinute:
                    xmlDeviceData.uiSleepMode = 2;
                    break;
                case SleepMode.HalfHour:
                    xmlDeviceData.uiSleepMode = 4;
                    break;
                case SleepMode.OneHour:
                    xmlDeviceData.uiSleepMode = 5;
                    break;
                default:
                    break;
            }
            // The sleep lock follows the same rule: enabled sets only the user field to the device
            // name, and disabled clears the group and user fields.
            if (ds7000BasicGeneralInfo.sleepModeLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strSleepModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSleepModeGroup = "";
                xmlDeviceData.strSleepModeUser = "";
            }

            // USB Class
            if (ds7000BasicGeneralInfo.usbModeSetting == SetModeKind.Android)
            {
                // Android maps to 0 and MsMtpMode to 3. Any other mode leaves uiUSBClass
                // unchanged, while the USB lock below is written in every case.
                xmlDeviceData.uiUSBClass = 0;
            }
            else if(ds7000BasicGeneralInfo.usbModeSetting == SetModeKind.MsMtpMode)
            {
                xmlDeviceData.uiUSBClass = 3;
            }

            if (ds7000BasicGeneralInfo.usbModeLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strUSBClassUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strUSBClassGroup = "";
                xmlDeviceData.strUSBClassUser = "";
            }

            // 録音保存先媒体
            if (ds7000BasicGeneralInfo.activeMediaSetting == MediaSetting.MediaSetting_DSS)
            {
                // MediaSetting_DSS maps to 0 and MediaSetting_Other to 1. Any other media setting
                // leaves uiCardSerect at its previous value.
                xmlDeviceData.uiCardSerect = 0;
            }
            else if (ds7000BasicGeneralInfo.activeMediaSetting == MediaSetting.MediaSetting_Other)
            {
                xmlDeviceData.uiCardSerect = 1;
            }

            if (ds7000BasicGeneralInfo.activeMediaLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strCardSelectUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strCardSelectGroup = "";
                xmlDeviceData.strCardSelectUser = "";
            }

            // Removable Media
            if (ds7000AdvancedGeneralInfo.enableRemovableMedia == EnableSetting.Disable)
            {
                // The XML field holds the inverse. Disable becomes uiDisableSDCardSlot 1, and
                // Enable or any other value becomes 0. This value and its lock come from
                // ds7000AdvancedGeneralInfo even though they are stored in the common general
                // element.
                xmlDeviceData.uiDisableSDCardSlot = 1;
            }
            else
            {
                xmlDeviceData.uiDisableSDCardSlot = 0;
            }

            if (ds7000AdvancedGeneralInfo.enableRemovableMediaLockSetting == LockSetting.Enable)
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
        /// ＤＳ７０００の共通情報の再生の設定情報をＸＭＬファイルに保存する
        /// (Write Basic Playback Setting Info into XML file)
        /// </summary>
        private void WriteDS7000BasicPlaybackSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnGeneral xmlDeviceData)
        {
            // Cue/Review サウンド設定
            if (ds7000BasicPlaybackInfo.cueReviewSoundSetting == OnOffSetting.Enable)
            {
                // Cue/review sound Enable becomes 1, and any other value becomes 0.
                xmlDeviceData.uiCueReviewSound = 1;
            }
            else
            {
                xmlDeviceData.uiCueReviewSound = 0;
            }
            // Cue/Review スピード
            xmlDeviceData.uiCueReviewSpeed = (uint)ds7000BasicPlaybackInfo.cueReviewSpeedSetting;
            // The speed above is stored as the enum's underlying number. One lock,
            // cueReviewSoundLockSetting, governs the user and group fields of both sound and
            // speed, so locking the sound also locks the speed.
            if (ds7000BasicPlaybackInfo.cueReviewSoundLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strCueReviewSoundUser = targetDeviceName;
                xmlDeviceData.strCueReviewSpeedUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strCueReviewSoundGroup = "";
                xmlDeviceData.strCueReviewSoundUser = "";
                xmlDeviceData.strCueReviewSpeedGroup = "";
                xmlDeviceData.strCueReviewSpeedUser = "";
            }
        }

        /// <summary>
        /// ＤＳ７０００の共通情報の録音の設定情報をＸＭＬファイルに保存する
        /// (Write Basic Recording Setting Info into XML file)
        /// </summary>
        private void WriteDS7000BasicRecordingSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnRecording xmlDeviceData)
        {
            // 録音音質
            if (ds7000BasicRecordingInfo.recordingFormatSetting == RecMode.DVF6_64)
            {
                // Recording format codes are DVF6_64 6, DVF0_64 0 and WAV48k 48. Any other RecMode
                // leaves uiRecordingFormat unchanged, while the lock is still written.
                xmlDeviceData.uiRecordingFormat = 6;
            }
            else if (ds7000BasicRecordingInfo.recordingFormatSetting == RecMode.DVF0_64)
            {
                xmlDeviceData.uiRecordingFormat = 0;
            }
            else if (ds7000BasicRecordingInfo.recordingFormatSetting == RecMode.WAV48k)
            {
                xmlDeviceData.uiRecordingFormat = 48;
            }

            if (ds7000BasicRecordingInfo.recordingFormatLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strRecordingFormatUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strRecordingFormatGroup = "";
                xmlDeviceData.strRecordingFormatUser = "";
            }

            // マイク感度設定
            if (ds7000BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.NORMAL)
            {
                // Microphone sensitivity NORMAL maps to 0 and HIGH to 1. Other values leave the
                // field unchanged.
                xmlDeviceData.uiMicrophoneSensitivity = 0;
            }
            else if (ds7000BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.HIGH)
            {
                xmlDeviceData.uiMicrophoneSensitivity = 1;
            }
            if (ds7000BasicRecordingInfo.microphoneSensitivityLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strMicrophoneSensitivityUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strMicrophoneSensitivityGroup = "";
                xmlDeviceData.strMicrophoneSensitivityUser = "";
            }

            // ＶＣＶＡモード
            if (ds7000BasicRecordingInfo.vcvaModeSetting == OnOffSetting.Enable)
            {
                // VCVA Enable becomes 1, and any other value becomes 0. Its lock follows the same
                // user and group rule as the other settings.
                xmlDeviceData.uiVCVAMode = 1;
            }
            else
            {
                xmlDeviceData.uiVCVAMode = 0;
            }

            if (ds7000BasicRecordingInfo.vcvaModeLockSetting == LockSetting.Enable)
            {
                xmlDeviceData.strVCVAModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strVCVAModeGroup = "";
                xmlDeviceData.strVCVAModeUser = "";
            }
        }
        #endregion
    }
}
