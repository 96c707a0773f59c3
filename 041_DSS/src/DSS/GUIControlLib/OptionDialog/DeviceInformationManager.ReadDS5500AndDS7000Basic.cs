/*
 * Reads device settings from an ODM configuration element list into this manager's per-model
 * setting fields, and reads DS7000 settings straight from a connected device. Both XML readers
 * make two passes over the element list. The first pass reads only the dictation element, because
 * later readers consume the dictation mode. The second pass sends each element type to its own
 * reader. Each reader returns a success flag, and these are AND-ed into one result, so any
 * out-of-range value makes the whole read return false while the remaining elements are still
 * read. Lock settings are Enabled whenever a group or user name is present.
 */
using System.Collections;
using DSS.DeviceOperation;
using OptionManagement;
using LedColor = DSS.DeviceOperation.LedColor;
using static DSS.GUIControlLib.OptionDialog.DeviceInformationManager;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    public partial class DeviceInformationManager
    {
        #region [  Read XML ]

        #region DS-5500
        /// <summary>
        /// Fills the ds5500* fields from the parsed ODM data and returns false if any element
        /// reader reports a value it could not map. The dictation pass must run first: the
        /// recording, folder and function-button readers take ds5500DictationInfo as input.
        /// intODMFileVersion and isDCP are used only by the folder reader.
        /// </summary>
        public bool ReadDS5500XMLData(string version, bool isDCP, CfgDvDevice xmlDeviceData, CfgWfAuthor xmlAuthorData, CfgWfWorktype xmlWorktypeData)
        {
            // ODMファイルバージョンを切り分ける変数(GetVersion()で整数型になって返る)
            int intODMFileVersion = GetVersion(version);

            // Both flags start true, so an element list with no recognised entries returns true
            // and leaves the fields unchanged. bolreadResult holds the latest reader's result, and
            // bolReadComp keeps the running AND of all results.
            bool bolReadComp = true, bolreadResult = true;


            // ** ディクテーションセッション **
            foreach (DictionaryEntry entry in xmlDeviceData.hstElementList)
            {
                // The match uses the exact runtime type, so a subclass of CfgDvElmtAdmDictation
                // would not be read here. If the list holds several dictation elements, each one
                // is read in turn and the last one wins.
                if (entry.Value.GetType() == typeof(CfgDvElmtAdmDictation))
                {
                    // モードのみを解析
                    bolreadResult = ReadDS5000DictationSettingFromXMLData((CfgDvElmtAdmDictation)entry.Value, ref ds5500DictationInfo);
                    // A failed dictation read does not stop parsing. The second pass still runs
                    // with whatever ds5500DictationInfo holds at this point.
                    bolReadComp &= bolreadResult;
                }
            }

            //">> モードが取れたところで解析"
            foreach (DictionaryEntry entry in xmlDeviceData.hstElementList)
            {
                // This branch ends in continue instead of being part of the else-if chain, so it
                // behaves the same as the other branches: at most one reader runs per element.
                if (entry.Value.GetType() == typeof(CfgDvElmtCmnGeneral))
                {
                    // One general element feeds two readers. This one also receives
                    // ds5500AdvancedGeneralInfo, so general-element data can land in the advanced
                    // settings as well.
                    bolreadResult = ReadDS5000BasicGeneralSettingFromXMLData((CfgDvElmtCmnGeneral)entry.Value, ref ds5500BasicGeneralInfo, ref ds5500AdvancedGeneralInfo);
                    bolReadComp &= bolreadResult;

                    // Playback settings come from the same CfgDvElmtCmnGeneral element as the
                    // general settings, so both results are merged for this element.
                    bolreadResult = ReadDS5000BasicPlaybackSettingFromXMLData((CfgDvElmtCmnGeneral)entry.Value, ref ds5500BasicPlaybackInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                if (entry.Value.GetType() == typeof(CfgDvElmtCmnRecording))
                {
                    // The recording reader gets ds5500DictationInfo by value as input. This is why
                    // the dictation pass has to finish before this loop starts.
                    bolreadResult = ReadDS5000BasicRecordingSettingFromXMLData((CfgDvElmtCmnRecording)entry.Value, ds5500DictationInfo, ref ds5500BasicRecordingInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtCmnDisplay))
                {
                    // CfgDvElmtCmnDisplay is the display element type read for this model. The
                    // DS7000 reader below matches CfgDvElmtCmnDisplayForDS7000 instead.
                    bolreadResult = ReadDS5000BasicDisplaySettingFromXMLData((CfgDvElmtCmnDisplay)entry.Value, ref ds5500BasicDisplayWndInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmGeneral))
                {
                    // The advanced general reader is shared with the DS7000 path, so any change to
                    // it affects both models.
                    bolreadResult = ReadDS7000AdvancedGeneralSettingFromXMLData((CfgDvElmtAdmGeneral)entry.Value, ref ds5500AdvancedGeneralInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmDisplay))
                {
                    // This calls the model-specific wrapper defined below, which adds the LED
                    // colour fields on top of the shared display reader.
                    bolreadResult = ReadDS5500AdvancedDisplaySettingFromXMLData((CfgDvElmtAdmDisplay)entry.Value, ref ds5500AdvancedDisplayInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmSecurity))
                {
                    //初期化
                    GetInitSecuritySetting(_deviceNameDS5500, ref ds5500SecurityInfo, false);

                    // ds5500SecurityInfo was just reset to its initial values. Any field whose ODM
                    // value is out of range is left unchanged by the reader, so it keeps that
                    // initial value and not one from an earlier read.
                    bolreadResult = ReadDS5500SecuritySettingFromXMLData((CfgDvElmtAdmSecurity)entry.Value, ref ds5500SecurityInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmAuthorList))
                {
                    // xmlAuthorData is passed along with the element, so the author list is
                    // resolved against the separate author configuration.
                    bolreadResult = ReadDS5000AuthorProfileListFromXMLData((CfgDvElmtAdmAuthorList)entry.Value, xmlAuthorData, ref ds5500AuthorProfileInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmWorktypeList))
                {
                    // This uses the DS7000 worktype reader, writing into ds5500WorkytpeWndInfo.
                    bolreadResult = ReadDS7000WorktypeListFromXMLData((CfgDvElmtAdmWorktypeList)entry.Value, xmlWorktypeData, ref ds5500WorkytpeWndInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value is CfgDvElmtAdmFolder)
                {
                    /*** フォルダ設定をデバイスデータに書き込む ***/
                    bolreadResult = ReadDS5000FolderPropertListFromXMLData((CfgDvElmtAdmFolder)entry.Value, xmlWorktypeData,
                        ds5500DictationInfo.dssModeSetting, intODMFileVersion, isDCP, ref ds5500FolderInfo.folderProperty);
                    // The folder element is matched with is, not an exact type test, so subclasses
                    // of CfgDvElmtAdmFolder are accepted too. The reader also gets the dictation
                    // mode read in the first pass.
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmButton))
                {
                    // The function-button reader gets ds5500DictationInfo after the ref target, so
                    // button mapping can depend on the dictation mode.
                    bolreadResult = ReadDS7000FunctionButtonSettingFromXMLData((CfgDvElmtAdmButton)entry.Value, ref ds5500FunctionButtonInfo, ds5500DictationInfo);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmHandsFree))
                {
                    // This reader reports success through an out parameter instead of a return
                    // value. It is merged into bolReadComp after the pedal model adjustment below.
                    ReadHandsFreeSettingFromXMLData((CfgDvElmtAdmHandsFree)entry.Value, ref ds5500HansFreeWndInfo, out bolreadResult);
                    // After reading, an RS32 pedal model is stored as RS31. Any other model value
                    // is kept as read.
                    if (ds5500HansFreeWndInfo.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS32)
                    {
                        ds5500HansFreeWndInfo.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS31;
                    }
                    bolReadComp &= bolreadResult;
                    continue;
                }
            }

            // True only if every reader called on this pass, in both loops, reported success.
            return bolReadComp;
        }

        /// <summary>
        /// ReadDS5500AdvancedDisplaySettingFromXMLData DS-5500の表示設定(LED色を含む)を読み込む
        /// </summary>
        /// <param name="xmlDeviceData">表示設定ODM設定値</param>
        /// <param name="advancedDisplayInfo">gui情報(表示設定)</param>
        /// <returns></returns>
        private bool ReadDS5500AdvancedDisplaySettingFromXMLData(CfgDvElmtAdmDisplay xmlDeviceData, ref AdvancedDisplaySetting advancedDisplayInfo)
        {
            // The shared reader fills the common display fields first. The LED results below can
            // only turn its success flag false, never back to true.
            bool bolReadComp = ReadDS5000AdvancedDisplaySettingFromXMLData(xmlDeviceData, ref advancedDisplayInfo);

            //--LED設定
            LedColor color = LedColor.LightRed;
            // color is overwritten by the out parameter. When the ODM value is outside 0–5, the
            // helper returns false and LedColorOverwriteRec keeps its previous value.
            if (GetDeviceOperationLedColor(xmlDeviceData.LedColorOverwriteRec, out color))
            {
                advancedDisplayInfo.LedColorOverwriteRec = color;
            }
            else
            {
                bolReadComp = false;
            }
            // Each LED colour is checked on its own. One invalid colour fails the read but does
            // not stop the other two from being applied.
            if (GetDeviceOperationLedColor(xmlDeviceData.LedColorInsertRec, out color))
            {
                advancedDisplayInfo.LedColorInsertRec = color;
            }
            else
            {
                bolReadComp = false;
            }
            // The same check applies to the playback LED colour. For example, an ODM value of 4
            // stores Blue, and 9 leaves the field alone and marks the read failed.
            if (GetDeviceOperationLedColor(xmlDeviceData.LedColorPlay, out color))
            {
                advancedDisplayInfo.LedColorPlay = color;
            }
            else
            {
                bolReadComp = false;
            }
            // There is a single lock flag for all LED colours. It is Enabled when either
            // LedColorGroup or LedColorUser is non-empty, and Disabled only when both are null or
            // empty.
            if (!(string.IsNullOrEmpty(xmlDeviceData.LedColorGroup) && string.IsNullOrEmpty(xmlDeviceData.LedColorUser)))
            {
                advancedDisplayInfo.LedColorLockSetting = LockSetting.Enabled;
            }
            else
            {
                advancedDisplayInfo.LedColorLockSetting = LockSetting.Disabled;
            }

            return bolReadComp;
        }

        /// <summary>
        /// Maps an ODM LED colour index to the device-operation colour. Returns false for any value
        /// above 5, and in that case the out value is SetError.
        /// </summary>
        private bool GetDeviceOperationLedColor(uint xmlDataValue, out LedColor deviceOperationValue)
        {
            // SetError is assigned first because an out parameter must be set on every path,
            // including the default case that returns false.
            deviceOperationValue = LedColor.SetError;
            switch (xmlDataValue)
            {
                // The mapping for the values 0 through 5 is fixed here, and callers depend on it.
                // For example, 0 gives LightRed and 5 gives Magenta.
                case 0:
                    deviceOperationValue = LedColor.LightRed;
                    break;
                case 1:
                    deviceOperationValue = LedColor.Green;
                    break;
                case 2:
                    deviceOperationValue = LedColor.BrightRed;  // ODM値が3でRS-31Cとstyle値が逆転しているため
                    break;
                case 3:
                    deviceOperationValue = LedColor.YellowOrange; // ODM値が2でRS-31Cとstyle値が逆転しているため
                    break;
                case 4:
                    deviceOperationValue = LedColor.Blue;
                    break;
                case 5:
                    deviceOperationValue = LedColor.Magenta;
                    break;
                default:
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Maps security ODM values into securityInfo. The DS7000 XML reader uses this method too.
        /// Every field that has an invalid code is left unchanged and makes the method return
        /// false, but the remaining fields are still read.
        /// </summary>
        private bool ReadDS5500SecuritySettingFromXMLData(CfgDvElmtAdmSecurity xmlDeviceData, ref SecuritySetting securityInfo)
        {
            // Starts true. Each block below can only clear it, so the result is the AND of all the
            // field checks.
            bool bolReadComp = true;

            // ** -- PINコード認証 -- **
            // -- 設定 --
            if (xmlDeviceData.uiAuthenticationPINcode == 0)
            {
                // Only 0 and 1 are accepted for the PIN setting. Any other value leaves
                // supportPINAuthentication unchanged.
                securityInfo.supportPINAuthentication = OnOffSetting.Off;
            }
            else if (xmlDeviceData.uiAuthenticationPINcode == 1)
            {
                securityInfo.supportPINAuthentication = OnOffSetting.On;
            }
            else
            {
                bolReadComp = false;
            }
            // -- 認証時期 --
            if (xmlDeviceData.uiAuthenticationTiming == 0)
            {
                // 0 means authenticate at power-on and 1 means at dictation start. Other values
                // fail the read.
                securityInfo.pinAuthenticationTiming = Timing.PowerOn;
            }
            else if (xmlDeviceData.uiAuthenticationTiming == 1)
            {
                securityInfo.pinAuthenticationTiming = Timing.DictationStart;
            }
            else
            {
                bolReadComp = false;
            }
            // -- 認証回数 --
            securityInfo.pinAuthenticationCount = (byte)xmlDeviceData.uiMistakeCount;
            // -- UNLOCK ボタンによるロック解除 --
            if (xmlDeviceData.uiUINUnlock == 0)
            {
                // The UIN unlock flag also accepts only 0 or 1.
                securityInfo.enableUINUnlock = OnOffSetting.Off;
            }
            else if (xmlDeviceData.uiUINUnlock == 1)
            {
                securityInfo.enableUINUnlock = OnOffSetting.On;
            }
            else
            {
                bolReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strAuthenticationGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strAuthenticationUser))))
            {
                // Authentication lock is Enabled if either the group or the user name is
                // non-empty.
                securityInfo.authenticationLockSetting = LockSetting.Enabled;
            }
            else
            {
                securityInfo.authenticationLockSetting = LockSetting.Disabled;
            }

            // ** -- 情報漏えい防止制御 -- **
            // -- 読み取り専用モードの有効化 --
            if (xmlDeviceData.uiDlpReadOnlyMode == 0)
            {
                // Read-only mode uses the same 0/1 coding as the other on/off fields.
                securityInfo.enableReadOnlyMode = OnOffSetting.Off;
            }
            else if (xmlDeviceData.uiDlpReadOnlyMode == 1)
            {
                securityInfo.enableReadOnlyMode = OnOffSetting.On;
            }
            else
            {
                bolReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strDataLossPreventionGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strDataLossPreventionUser))))
            {
                // The data-loss-prevention lock follows the same group-or-user rule as the other
                // lock settings.
                securityInfo.dataLossPreventionLockSetting = LockSetting.Enabled;
            }
            else
            {
                securityInfo.dataLossPreventionLockSetting = LockSetting.Disabled;
            }

            // The mistake count cast above is never validated and never affects this result.
            // Values above 255 keep only their low 8 bits, for example 300 becomes 44.
            return bolReadComp;
        }
        #endregion

        #region DS-7000
        /// <summary>
        /// Fills the ds7000* fields by querying the connected device through its system3Info
        /// getters. Returns false if any getter reports failure.
        /// </summary>
        public bool ReadDS7000BINData(Device device)
        {
            // Starts true, so the single &= below gives exactly the AND of all the getter results.
            bool bolReadComp = true;

            // The getter results are joined with the non-short-circuit &, so every getter runs
            // even after an earlier one fails. Each field is attempted independently.
            bolReadComp &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds7000WorkytpeWndInfo.worktypeDataInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds7000DictationInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds7000BasicGeneralInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds7000BasicPlaybackInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds7000BasicRecordingInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds7000BasicDisplayWndInfo.basicDisplayInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds7000AdvancedGeneralInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds7000AdvancedDisplayInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds7000SecurityInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds7000AuthorProfileInfo))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds7000FolderInfo.folderProperty))
                            & CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds7000FunctionButtonInfo))
                            & CommonMethods.CatchError(() =>
                            {
                                // The foot pedal setting is fetched into a local first, because it
                                // has to be converted into the manager's hands-free window data.
                                FootPedalSetting footPedalSetting = null;
                                ResultCode resultCode = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out footPedalSetting);
                                if (resultCode == ResultCode.SUCCESS)
                                {
                                    // The conversion runs only on SUCCESS. On any other result,
                                    // ds7000HansFreeWndInfo keeps its earlier contents, and the
                                    // result code is still returned so that it counts against
                                    // bolReadComp.
                                    FootPedalSettingToManager(footPedalSetting, out ds7000HansFreeWndInfo);
                                }
                                return resultCode;
                            });

            // A default display setting is built only to copy one field from it. usePCTimeSetting
            // is not taken from the device; it always comes from the initial setting for DS7000.
            BasicDisplayWndData BasicDisplayWndInfo = new BasicDisplayWndData();
            GetInitBasicDisplayWndData(_deviceNameDS7000, ref BasicDisplayWndInfo, false);
            // This runs after the device read, so it overrides anything the display getter put
            // into usePCTimeSetting.
            ds7000BasicDisplayWndInfo.usePCTimeSetting = BasicDisplayWndInfo.usePCTimeSetting;

            // Likewise, the pedal model is reset to the DS7000 initial value after the device
            // read, replacing whatever FootPedalSettingToManager set.
            HandsFreeWndData handsFreeSettingData= new HandsFreeWndData();
            GetInitHandsFreeSetting(_deviceNameDS7000, ref handsFreeSettingData, false);
            ds7000HansFreeWndInfo.footPedalModelSetting = handsFreeSettingData.footPedalModelSetting;

            // The two default overrides above do not affect this result. It reflects only the
            // device getters.
            return bolReadComp;
        }


        /// <summary>
        /// Same two-pass structure as the DS5500 reader. Most DS7000 readers write directly into
        /// the ds7000* fields and report success through an out parameter, while the shared readers
        /// take ref targets and return a flag.
        /// </summary>
        public bool ReadDS7000XMLData(string version, bool isDCP, CfgDvDevice xmlDeviceData, CfgWfAuthor xmlAuthorData, CfgWfWorktype xmlWorktypeData)
        {
            // An empty element list leaves both flags true, and the method returns true without
            // changing any field.
            bool bolReadComp = true, bolreadResult = true;


            // ODMファイルバージョンを切り分ける変数(GetVersion()で整数型になって返る)
            int intODMFileVersion = GetVersion(version);

            // ディクテーションモードより先に解析しておく必要があるため別途解析する
            foreach (DictionaryEntry entry in xmlDeviceData.hstElementList)
            {
                // Only the dictation element is handled in this pass. The recording reader later
                // checks ds7000DictationInfo.dssModeSetting, so this pass has to finish before the
                // second loop.
                if (entry.Value.GetType() == typeof(CfgDvElmtAdmDictation))
                {
                    // The result goes through bolreadResult. A failure here is recorded, but the
                    // second pass still runs.
                    ReadDS7000DictationSettingFromXMLData((CfgDvElmtAdmDictation)entry.Value, out bolreadResult);
                    bolReadComp &= bolreadResult;
                }
            }

            // ">> モードが取れたところで解析"
            foreach (DictionaryEntry entry in xmlDeviceData.hstElementList)
            {
                if (entry.Value.GetType() == typeof(CfgDvElmtCmnGeneral))
                {
                    // As in the DS5500 path, one general element feeds both the general and the
                    // playback readers, and both results are merged.
                    ReadDS7000BasicGeneralSettingFromXMLData((CfgDvElmtCmnGeneral)entry.Value, out bolreadResult);
                    bolReadComp &= bolreadResult;

                    ReadDS7000BasicPlaybackSettingFromXMLData((CfgDvElmtCmnGeneral)entry.Value, out bolreadResult);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtCmnRecording))
                {
                    // This reader branches on ds7000DictationInfo, which is why dictation is
                    // parsed in a separate earlier loop.
                    ReadDS7000BasicRecordingSettingFromXMLData((CfgDvElmtCmnRecording)entry.Value, out bolreadResult);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtCmnDisplayForDS7000))
                {
                    // The DS7000 display element has its own type, CfgDvElmtCmnDisplayForDS7000. A
                    // plain CfgDvElmtCmnDisplay entry matches no branch here and is skipped.
                    ReadDS7000BasicDisplaySettingFromXMLData((CfgDvElmtCmnDisplayForDS7000)entry.Value, out bolreadResult);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmGeneral))
                {
                    // This shared reader returns its flag directly, so it is AND-ed in without
                    // going through bolreadResult.
                    bolReadComp &= ReadDS7000AdvancedGeneralSettingFromXMLData((CfgDvElmtAdmGeneral)entry.Value, ref ds7000AdvancedGeneralInfo);
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmDisplay))
                {
                    // The model-specific advanced display reader reports through an out flag.
                    ReadDS7000AdvancedDisplaySettingFromXMLData((CfgDvElmtAdmDisplay)entry.Value, out bolreadResult);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmSecurity))
                {
                    //初期化
                    GetInitSecuritySetting(_deviceNameDS7000, ref ds7000SecurityInfo, false);

                    // Security is reset to its DS7000 initial values, then read with the DS5500
                    // security mapper into ds7000SecurityInfo.
                    bolReadComp &= ReadDS5500SecuritySettingFromXMLData((CfgDvElmtAdmSecurity)entry.Value, ref ds7000SecurityInfo);
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmAuthorList))
                {
                    // The author list is resolved against xmlAuthorData, and the result comes back
                    // through the out flag.
                    ReadDS7000AuthorProfileListFromXMLData((CfgDvElmtAdmAuthorList)entry.Value, xmlAuthorData, out bolreadResult);
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmWorktypeList))
                {
                    // The shared worktype reader fills ds7000WorkytpeWndInfo and returns its flag.
                    bolReadComp &= ReadDS7000WorktypeListFromXMLData((CfgDvElmtAdmWorktypeList)entry.Value, xmlWorktypeData, ref ds7000WorkytpeWndInfo);
                    continue;
                }
                else if (entry.Value is CfgDvElmtAdmFolder)
                {
                    // フォルダ設定をデバイスデータに書き込む
                    ReadDS7000FolderPropertListFromXMLData((CfgDvElmtAdmFolder)entry.Value, xmlWorktypeData, intODMFileVersion, isDCP, out bolreadResult);
                    // Unlike the DS5500 call, this folder reader gets no dictation mode argument,
                    // only the file version and isDCP.
                    bolReadComp &= bolreadResult;
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmButton))
                {
                    // The button reader receives ds7000DictationInfo as read in the first pass.
                    bolReadComp &= ReadDS7000FunctionButtonSettingFromXMLData((CfgDvElmtAdmButton)entry.Value, ref ds7000FunctionButtonInfo, ds7000DictationInfo);
                    continue;
                }
                else if (entry.Value.GetType() == typeof(CfgDvElmtAdmHandsFree))
                {
                    // Hands-free reading is shared with the DS5500 path, and so is the
                    // RS32-to-RS31 adjustment that follows.
                    ReadHandsFreeSettingFromXMLData((CfgDvElmtAdmHandsFree)entry.Value, ref ds7000HansFreeWndInfo, out bolreadResult);
                    if (ds7000HansFreeWndInfo.footPedalModelSetting == HandsFreeWndData.FootPedalModelSetting.RS32)
                    {
                        ds7000HansFreeWndInfo.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS31;
                    }
                    bolReadComp &= bolreadResult;
                    continue;
                }
            }

            // False if any dictation or second-pass reader failed. Elements whose type matches no
            // branch do not affect the result.
            return bolReadComp;
        }

        /// <summary>
        /// Fills ds7000BasicGeneralInfo and two removable-media fields of ds7000AdvancedGeneralInfo
        /// from one general element. An invalid code leaves that field unchanged and clears
        /// blnReadComp, and the remaining fields are still read.
        /// </summary>
        private void ReadDS7000BasicGeneralSettingFromXMLData(CfgDvElmtCmnGeneral xmlDeviceData, out bool blnReadComp)
        {
            // The out flag is set to true first, and each failing field below clears it.
            blnReadComp = true;

            // -- ビープ音 --
            if (xmlDeviceData.uiBeepSound == 0)
            {
                ds7000BasicGeneralInfo.beepEnableSetting = OnOffSetting.Off;
            }
            else if (xmlDeviceData.uiBeepSound == 1)
            {
                ds7000BasicGeneralInfo.beepEnableSetting = OnOffSetting.On;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strBeepSoundGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strBeepSoundUser))))
            {
                ds7000BasicGeneralInfo.beepLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicGeneralInfo.beepLockSetting = LockSetting.Disabled;
            }

            // -- スリープモード --
            if (xmlDeviceData.uiSleepMode == 0)
            {
                // Sleep mode accepts the codes 0, 1, 2, 4 and 5. Code 3 and anything above 5 are
                // rejected. For example, 4 gives Twelve_Hours and 5 turns sleep off.
                ds7000BasicGeneralInfo.sleepModeSetting = SleepMode.One_Hour;
            }
            else if (xmlDeviceData.uiSleepMode == 1)
            {
                ds7000BasicGeneralInfo.sleepModeSetting = SleepMode.Three_Hours;
            }
            else if (xmlDeviceData.uiSleepMode == 2)
            {
                ds7000BasicGeneralInfo.sleepModeSetting = SleepMode.Six_Hours;
            }
            else if (xmlDeviceData.uiSleepMode == 4)
            {
                ds7000BasicGeneralInfo.sleepModeSetting = SleepMode.Twelve_Hours;
            }
            else if (xmlDeviceData.uiSleepMode == 5)
            {
                ds7000BasicGeneralInfo.sleepModeSetting = SleepMode.Off;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strSleepModeGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strSleepModeUser))))
            {
                ds7000BasicGeneralInfo.sleepModeLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicGeneralInfo.sleepModeLockSetting = LockSetting.Disabled;
            }

            // -- USBクラス --
            if (xmlDeviceData.uiUSBClass == 0)
            {
                // Only USB class codes 0 and 3 are accepted. 0 maps to recorder mode and 3 to
                // storage mode, and any other value, including 1 and 2, fails the read.
                ds7000BasicGeneralInfo.usbModeSetting = SetModeKind.Recorder_Mode;
            }
            else if (xmlDeviceData.uiUSBClass == 3)
            {
                ds7000BasicGeneralInfo.usbModeSetting = SetModeKind.Storage_Mode;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strUSBClassGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strUSBClassUser))))
            {
                ds7000BasicGeneralInfo.usbModeLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicGeneralInfo.usbModeLockSetting = LockSetting.Disabled;
            }

            // -- カードセレクト --
            if (xmlDeviceData.uiCardSerect == 0)
            {
                // 0 selects built-in flash and 1 selects the SD card. Other codes leave
                // activeMediaSetting unchanged.
                ds7000BasicGeneralInfo.activeMediaSetting = MediaSetting.Built_In_Flash;
            }
            else if (xmlDeviceData.uiCardSerect == 1)
            {
                ds7000BasicGeneralInfo.activeMediaSetting = MediaSetting.SD_Card;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strCardSelectGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strCardSelectUser))))
            {
                ds7000BasicGeneralInfo.activeMediaLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicGeneralInfo.activeMediaLockSetting = LockSetting.Disabled;
            }

            // -- リムーバブルメディアの有効化 --
            if (xmlDeviceData.uiDisableSDCardSlot == 1)
            {
                // uiDisableSDCardSlot is mapped as 1 to Enabled and 0 to Disabled for
                // enableRemovableMedia.
                ds7000AdvancedGeneralInfo.enableRemovableMedia = EnableSetting.Enabled;
            }
            else if (xmlDeviceData.uiDisableSDCardSlot == 0)
            {
                ds7000AdvancedGeneralInfo.enableRemovableMedia = EnableSetting.Disabled;
            }
            else
            {
                blnReadComp = false;
            }
            // The removable-media lock uses its own group and user names, following the same
            // either-non-empty rule.
            if (!(string.IsNullOrEmpty(xmlDeviceData.strDisableSDCardSlotGroup) && string.IsNullOrEmpty(xmlDeviceData.strDisableSDCardSlotUser)))
            {
                ds7000AdvancedGeneralInfo.enableRemovableMediaLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000AdvancedGeneralInfo.enableRemovableMediaLockSetting = LockSetting.Disabled;
            }
        }

        /// <summary>
        /// Reads the cue/review sound, its speed and its lock from the general element into
        /// ds7000BasicPlaybackInfo. Only the sound setting has a lock field.
        /// </summary>
        private void ReadDS7000BasicPlaybackSettingFromXMLData(CfgDvElmtCmnGeneral xmlDeviceData, out bool blnReadComp)
        {
            blnReadComp = true;

            // -- QR音 --
            if (xmlDeviceData.uiCueReviewSound == 1)
            {
                ds7000BasicPlaybackInfo.cueReviewSoundSetting = OnOffSetting.On;
            }
            else if (xmlDeviceData.uiCueReviewSound == 0)
            {
                ds7000BasicPlaybackInfo.cueReviewSoundSetting = OnOffSetting.Off;
            }
            else
            {
                blnReadComp = false;
            }
            // -- QR速度 --
            if (xmlDeviceData.uiCueReviewSpeed >= 1 && xmlDeviceData.uiCueReviewSpeed <= 5)
            {
                // Speed is accepted only from 1 to 5 inclusive, so the byte cast cannot truncate.
                // A value of 0 or 6 leaves the setting unchanged and fails the read.
                ds7000BasicPlaybackInfo.cueReviewSpeedSetting = (byte)xmlDeviceData.uiCueReviewSpeed;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strCueReviewSoundGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strCueReviewSoundUser))))
            {
                // This one lock, taken from the cue/review sound group and user, covers the
                // playback block.
                ds7000BasicPlaybackInfo.cueReviewSoundLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicPlaybackInfo.cueReviewSoundLockSetting = LockSetting.Disabled;
            }
        }

        /// <summary>
        /// Fills ds7000BasicRecordingInfo. The result for format code 6 depends on the dictation
        /// mode already stored in ds7000DictationInfo.
        /// </summary>
        private void ReadDS7000BasicRecordingSettingFromXMLData(CfgDvElmtCmnRecording xmlDeviceData, out bool blnReadComp)
        {
            blnReadComp = true;

            // -- 録音形式 --
            if (xmlDeviceData.uiRecordingFormat == 6)
            {
                // -- ディクテーションモードがDSSの場合は、DSSからDSS Proに変換 --
                if (ds7000DictationInfo.dssModeSetting == DSSMode.DSS)
                {
                    // With code 6, DSS mode gives DssPro and any other mode gives DS2. Code 0
                    // always gives DssPro, whatever the mode.
                    ds7000BasicRecordingInfo.recordingFormatSetting = RecMode.DssPro;
                }
                else
                {
                    ds7000BasicRecordingInfo.recordingFormatSetting = RecMode.DS2;
                }
            }
            else if (xmlDeviceData.uiRecordingFormat == 0)
            {
                ds7000BasicRecordingInfo.recordingFormatSetting = RecMode.DssPro;
            }
            else if (xmlDeviceData.uiRecordingFormat == 48)
            {
                // Code 48 is the only other accepted format. Anything else leaves the format
                // unchanged and fails the read.
                ds7000BasicRecordingInfo.recordingFormatSetting = RecMode.MetaPro;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strRecordingFormatGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strRecordingFormatUser))))
            {
                ds7000BasicRecordingInfo.recordingFormatLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicRecordingInfo.recordingFormatLockSetting = LockSetting.Disabled;
            }

            // -- マイク感度 --
            if (xmlDeviceData.uiMicrophoneSensitivity == 0)
            {
                // Microphone sensitivity accepts only 0 for Normal and 1 for High.
                ds7000BasicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.Normal;
            }
            else if (xmlDeviceData.uiMicrophoneSensitivity == 1)
            {
                ds7000BasicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.High;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strMicrophoneSensitivityGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strMicrophoneSensitivityUser))))
            {
                ds7000BasicRecordingInfo.microphoneSensitivityLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicRecordingInfo.microphoneSensitivityLockSetting = LockSetting.Disabled;
            }

            // --- VCVA ---
            if (xmlDeviceData.uiVCVAMode == 0)
            {
                // VCVA uses the same 0/1 on/off coding. Its lock follows below, using the same
                // group-or-user rule as every other lock setting here.
                ds7000BasicRecordingInfo.vcvaModeSetting = OnOffSetting.Off;
            }
            else if (xmlDeviceData.uiVCVAMode == 1)
            {
                ds7000BasicRecordingInfo.vcvaModeSetting = OnOffSetting.On;
            }
            else
            {
                blnReadComp = false;
            }
            // -- ロック設定 --
            if (!((string.IsNullOrEmpty(xmlDeviceData.strVCVAModeGroup)) && (string.IsNullOrEmpty(xmlDeviceData.strVCVAModeUser))))
            {
                ds7000BasicRecordingInfo.vcvaModeLockSetting = LockSetting.Enabled;
            }
            else
            {
                ds7000BasicRecordingInfo.vcvaModeLockSetting = LockSetting.Disabled;
            }
        }
        #endregion
        #endregion
    }
}
