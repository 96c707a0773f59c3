/*
 * Copies the option dialog's settings for one device model into that model's entry in the
 * configuration object, so they can be saved as XML. The public method looks up the device entry
 * by name and walks a copy of its element table. It hands each element, chosen by its runtime
 * type, to a private writer that fills the element's fields from the matching settings field of
 * this class. Most writers follow one pattern: each value is mapped onto a numeric field, then its
 * lock flag either puts the device name into the matching User field or empties both the User and
 * Group fields. The author list writer also rebuilds the shared author data, which is stored back
 * into the configuration with the worktype data and the updated device entry.
 */
using System.Collections;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        #region Public Methods

        /// <summary>
        /// Returns at once, changing nothing, when the configuration has no entry for the device
        /// name. Otherwise every element whose type is tested below is overwritten from this
        /// class's settings fields, and elements of any other type are left as they are. Those
        /// settings fields are read as they stand, so they must already hold the dialog's values
        /// before this is called.
        /// </summary>
        public void WriteDS5000DataToXML(ref OptionManagement.DeviceConfig deviceConfig)
        {
            // The name is both the lookup key for the device entry and the string that every
            // writer below puts into a User field when its lock is set.
            string targetDeviceName = Glossary.GetString(1343);    // DS-5000
            OptionManagement.CfgDvDevice xmlDeviceData = deviceConfig.GetCfgDvDevice(targetDeviceName);
            // Null means the configuration has no entry under this name, so there is nothing to
            // fill and deviceConfig stays exactly as passed in.
            if (xmlDeviceData == null)
            {
                return;
            }

            // Held as locals because the author and worktype writers take them by ref and may
            // change or replace them; both are assigned back at the end even when no list element
            // was found.
            OptionManagement.CfgWfAuthor xmlAuthorData = deviceConfig.CfgWfAuthor;
            OptionManagement.CfgWfWorktype xmlWorktypeData = deviceConfig.CfgWfWorktype;

            // This is the device's own Hashtable. The loop enumerates a copy of it, because any
            // write to this table, even under a key that already exists, would invalidate an
            // enumerator over it and throw.
            Hashtable cfgDvDeviceHashtable = xmlDeviceData.hstElementList;

            // Each branch tests the element's runtime type, the first match wins and only that
            // branch's writer runs. Hashtable order is not insertion order, so no writer here can
            // count on another element having been written first.
            foreach (DictionaryEntry de in new Hashtable(xmlDeviceData.hstElementList))
            {
                string strKey = "";
                if (de.Value is OptionManagement.CfgDvElmtCmnGeneral)
                {
                    OptionManagement.CfgDvElmtCmnGeneral hshCfgDvDeviceData = (OptionManagement.CfgDvElmtCmnGeneral)de.Value;
                    {
                        // Two writers fill this one element in turn. The element ends up holding
                        // fields from three dialog sources: basic general, advanced general (the
                        // SD card slot switch only) and basic playback.
                        strKey = de.Key.ToString();
                        // 基本設定画面
                        WriteDS5000BasicGeneralSettingToXMLData(targetDeviceName, this.ds5000BasicGeneralInfo, this.ds5000AdvancedGeneralInfo, ref hshCfgDvDeviceData);
                        // 基本設定画面
                        WriteDS5000BasicPlaybackSettingToXMLData(targetDeviceName, this.ds5000BasicPlaybackInfo, ref hshCfgDvDeviceData);
                        // Storing the variable back under the same key makes the table hold
                        // whatever the ref calls left in it, whether they changed the element in
                        // place or replaced it. The key already exists, so the table's count does
                        // not change.
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtCmnDisplay)
                {
                    OptionManagement.CfgDvElmtCmnDisplay hshCfgDvDeviceData = (OptionManagement.CfgDvElmtCmnDisplay)de.Value;
                    {
                        // The display element is filled from the basic display window data, not
                        // from the advanced display settings used for the admin display element
                        // further down.
                        strKey = de.Key.ToString();
                        // 基本設定画面
                        WriteDS5000BasicDisplaySettingToXMLData(targetDeviceName, this.ds5000BasicDisplayWndInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtCmnRecording)
                {
                    OptionManagement.CfgDvElmtCmnRecording hshCfgDvDeviceData = (OptionManagement.CfgDvElmtCmnRecording)de.Value;
                    {
                        // The recording writer replaces only format, sensitivity and VCVA values
                        // and their locks; other recording fields keep their previous contents.
                        strKey = de.Key.ToString();
                        // 基本設定画面
                        WriteDS5000BasicRecordingSettingToXMLData(targetDeviceName, this.ds5000BasicRecordingInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmGeneral)
                {
                    OptionManagement.CfgDvElmtAdmGeneral hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmGeneral)de.Value;
                    {
                        // This writer gets no settings argument; it reads
                        // this.ds5000AdvancedGeneralInfo itself, the same field that was passed to
                        // the basic general writer above.
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000AdvancedGeneralSettingToXMLData(targetDeviceName, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmDisplay)
                {
                    OptionManagement.CfgDvElmtAdmDisplay hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmDisplay)de.Value;
                    {
                        // The admin display writer receives its own settings field, separate from
                        // the basic display window data used for the common display element.
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000AdvancedDisplaySettingToXMLData(targetDeviceName, this.ds5000AdvancedDisplayInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmSecurity)
                {
                    OptionManagement.CfgDvElmtAdmSecurity hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmSecurity)de.Value;
                    {
                        // All security values, and their single lock, come from
                        // ds5000SecurityInfo.
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000SecuritySettingToXMLData(targetDeviceName, this.ds5000SecurityInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmAuthorList)
                {
                    OptionManagement.CfgDvElmtAdmAuthorList hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmAuthorList)de.Value;
                    {
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000AuthorProfileListToXMLData(targetDeviceName, this.ds5000AuthorProfileInfo, ref hshCfgDvDeviceData, ref xmlAuthorData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmWorktypeList)
                {
                    OptionManagement.CfgDvElmtAdmWorktypeList hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmWorktypeList)de.Value;
                    {
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000WorktypeListToXMLData(targetDeviceName, ref hshCfgDvDeviceData, ref xmlWorktypeData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmFolder)
                {
                    OptionManagement.CfgDvElmtAdmFolder hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmFolder)de.Value;
                    {
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000FolderPropertListToXMLData(targetDeviceName, this.ds5000FolderInfo.folderProperty, this.ds5000WorkytpeWndInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmDictation)
                {
                    OptionManagement.CfgDvElmtAdmDictation hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmDictation)de.Value;
                    {
                        strKey = de.Key.ToString();
                        // [Advanced settings]
                        WriteDS5000DictationSettingToXMLData(targetDeviceName, this.ds5000DictationInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmButton)
                {
                    OptionManagement.CfgDvElmtAdmButton hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmButton)de.Value;
                    {
                        strKey = de.Key.ToString();
                        // Like the advanced general writer, this call passes no settings argument,
                        // only the device name and the element.
                        WriteDS5000FunctionButtonSettingToXMLData(targetDeviceName, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
                else if (de.Value is OptionManagement.CfgDvElmtAdmHandsFree)
                {
                    OptionManagement.CfgDvElmtAdmHandsFree hshCfgDvDeviceData = (OptionManagement.CfgDvElmtAdmHandsFree)de.Value;
                    {
                        strKey = de.Key.ToString();
                        // The hands-free writer's name carries no model prefix; it receives the
                        // device name and the ds5000HansFreeWndInfo field.
                        WriteHandsFreeSettingToXMLData(targetDeviceName, ds5000HansFreeWndInfo, ref hshCfgDvDeviceData);
                        cfgDvDeviceHashtable[strKey] = hshCfgDvDeviceData;
                    }
                }
            }
            // The table is the one written in the loop, so this and the assignment to CfgDvDevice
            // keep the configuration in step with what was written in the loop.
            xmlDeviceData.hstElementList = cfgDvDeviceHashtable;
            deviceConfig.CfgDvDevice = xmlDeviceData;
            // Assigned whether or not an author list element existed, so an untouched author
            // object is simply written back as it was.
            deviceConfig.CfgWfAuthor = xmlAuthorData;
            deviceConfig.CfgWfWorktype = xmlWorktypeData;
        }

        #endregion

        #region:------ 基本設定値設定処理 ------  

        /// <summary>
        /// Fills the common general element from two sources. The basic general settings supply
        /// beep, sleep mode, USB mode and active media, and the advanced general settings supply
        /// the SD card slot switch. After each value comes its lock: LOCK writes the device name
        /// into the User field and leaves the Group field as it was, while any other lock value
        /// sets both to empty strings.
        /// </summary>
        private void WriteDS5000BasicGeneralSettingToXMLData(string targetDeviceName, BasicGeneralSetting basicGeneralInfo, AdvancedGeneralSetting advancedGeneralInfo, ref OptionManagement.CfgDvElmtCmnGeneral xmlDeviceData)
        {
            // ビープ音
            if (basicGeneralInfo.beepEnableSetting == OnOffSetting.ON)
            {
                // The enum is stored as its underlying number; any value other than ON, not only
                // OFF, is written as OFF.
                xmlDeviceData.uiBeepSound = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiBeepSound = (uint)OnOffSetting.OFF;
            }
            // ビープロック
            if (basicGeneralInfo.beepLockSetting == LockSetting.LOCK)
            {
                // Only the User field is written on lock; the Group field keeps whatever the
                // element held before.
                xmlDeviceData.strBeepSoundUser = targetDeviceName;
            }
            else
            {
                // Unlocking empties the Group and User pair together. The same pair pattern
                // repeats for every lock in this and the following writers.
                xmlDeviceData.strBeepSoundGroup = "";
                xmlDeviceData.strBeepSoundUser = "";
            }

            // スリープモード
            switch (basicGeneralInfo.sleepModeSetting)
            {
                // Each listed sleep mode is stored as its own enum number. A value with no case
                // falls to default and keeps the element's previous sleep mode.
                case SleepMode.OFF:
                    xmlDeviceData.uiSleepMode = (uint)SleepMode.OFF;
                    break;
                case SleepMode.SHORT:
                    xmlDeviceData.uiSleepMode = (uint)SleepMode.SHORT;
                    break;
                case SleepMode.MEDIUM:
                    xmlDeviceData.uiSleepMode = (uint)SleepMode.MEDIUM;
                    break;
                case SleepMode.NEVER:
                    xmlDeviceData.uiSleepMode = (uint)SleepMode.NEVER;
                    break;
                case SleepMode.LONG:
                    xmlDeviceData.uiSleepMode = (uint)SleepMode.LONG;
                    break;
                default:
                    break;
            }
            // スリープモードロック
            if (basicGeneralInfo.sleepModeLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strSleepModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSleepModeGroup = "";
                xmlDeviceData.strSleepModeUser = "";
            }

            // USB接続
            if (basicGeneralInfo.usbModeSetting == SetModeKind.CLASS_MODE)
            {
                // Only the two listed modes are mapped, to 0 and 3. Any other mode leaves
                // uiUSBClass at its previous value.
                xmlDeviceData.uiUSBClass = 0; // CLASSモード
            }
            else if (basicGeneralInfo.usbModeSetting == SetModeKind.MASS_STORAGE_DEVICE_MODE)
            {
                xmlDeviceData.uiUSBClass = 3; // MASS STORAGEモード
            }
            // USB接続ロック
            if (basicGeneralInfo.usbModeLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strUSBClassUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strUSBClassGroup = "";
                xmlDeviceData.strUSBClassUser = "";
            }

            // アクティブメディア
            if (basicGeneralInfo.activeMediaSetting == MediaSetting.MEMORY)
            {
                // MEMORY maps to 0 and SD_CARD to 1; another media value keeps the old
                // uiCardSerect.
                xmlDeviceData.uiCardSerect = 0;
            }
            else if (basicGeneralInfo.activeMediaSetting == MediaSetting.SD_CARD)
            {
                xmlDeviceData.uiCardSerect = 1;
            }
            // アクティブメディアロック
            if (basicGeneralInfo.activeMediaLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strCardSelectUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strCardSelectGroup = "";
                xmlDeviceData.strCardSelectUser = "";
            }

            // SDカードスロット使用禁止
            if (advancedGeneralInfo.enableRemovableMedia == EnableSetting.DISABLE)
            {
                // The sense is inverted: the setting says enable or disable, the field holds 1
                // when the slot is disabled. ENABLE, and any value other than DISABLE, gives 0.
                xmlDeviceData.uiDisableSDCardSlot = 1;
            }
            else
            {
                xmlDeviceData.uiDisableSDCardSlot = 0;
            }
            // SDカードスロット使用禁止ロック
            if (advancedGeneralInfo.enableRemovableMediaLockSetting == LockSetting.LOCK)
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
        /// Writes the cue/review values into the same general element the general writer has just
        /// filled, so it must touch only cue/review fields or it would overwrite that work. The
        /// speed is copied with a plain cast, so whatever number the setting holds is stored, and
        /// one lock flag governs both sound and speed.
        /// </summary>
        private void WriteDS5000BasicPlaybackSettingToXMLData(string targetDeviceName, BasicPlaybackSetting basicPlaybackInfo, ref OptionManagement.CfgDvElmtCmnGeneral xmlDeviceData)
        {
            // キューレビュー音声
            if (basicPlaybackInfo.cueReviewSoundSetting == OnOffSetting.ON)
            {
                xmlDeviceData.uiCueReviewSound = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiCueReviewSound = (uint)OnOffSetting.OFF;
            }

            // キューレビュー速度
            xmlDeviceData.uiCueReviewSpeed = (uint)basicPlaybackInfo.cueReviewSpeedSetting;

            // キューレビュー設定ロック
            if (basicPlaybackInfo.cueReviewSoundLockSetting == LockSetting.LOCK)
            {
                // The sound lock sets the User field of both sound and speed, and unlocking clears
                // all four fields; the speed has no lock flag of its own.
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
        /// Format and sensitivity are stored as fixed device codes, not as the enum numbers. A
        /// value outside the tested ones leaves the old code in place.
        /// </summary>
        private void WriteDS5000BasicRecordingSettingToXMLData(string targetDeviceName, BasicRecordingSetting basicRecordingInfo, ref OptionManagement.CfgDvElmtCmnRecording xmlDeviceData)
        {
            // 録音フォーマット
            if (basicRecordingInfo.recordingFormatSetting == RecMode.Std_LP)
            {
                // Std_LP is written as 6 and SP as 0; no other format code is produced here.
                xmlDeviceData.uiRecordingFormat = 6;
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.SP)
            {
                xmlDeviceData.uiRecordingFormat = 0;
            }
            // 録音フォーマットロック
            if (basicRecordingInfo.recordingFormatLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strRecordingFormatUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strRecordingFormatGroup = "";
                xmlDeviceData.strRecordingFormatUser = "";
            }

            // 感度
            if (basicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.HIGH)
            {
                // Sensitivity codes are 0 for HIGH, 1 for MIDDLE and 3 for LOW, so this method
                // never writes 2. A sensitivity not tested keeps the previous code.
                xmlDeviceData.uiMicrophoneSensitivity = 0;
            }
            else if (basicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.MIDDLE)
            {
                xmlDeviceData.uiMicrophoneSensitivity = 1;
            }
            else if (basicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.LOW)
            {
                xmlDeviceData.uiMicrophoneSensitivity = 3;
            }
            // 感度ロック
            if (basicRecordingInfo.microphoneSensitivityLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strMicrophoneSensitivityUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strMicrophoneSensitivityGroup = "";
                xmlDeviceData.strMicrophoneSensitivityUser = "";
            }

            // VCVA
            if (basicRecordingInfo.vcvaModeSetting == OnOffSetting.ON)
            {
                // VCVA follows the on/off pattern: ON is stored as ON, everything else as OFF.
                xmlDeviceData.uiVCVAMode = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiVCVAMode = (uint)OnOffSetting.OFF;
            }
            // VCVAロック
            if (basicRecordingInfo.vcvaModeLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strVCVAModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strVCVAModeGroup = "";
                xmlDeviceData.strVCVAModeUser = "";
            }
        }

        /// <summary>
        /// Most values are read from basicDisplayInfo, but the use-PC-time flag comes from the
        /// window data itself. Contrast is copied with a plain cast and no range check.
        /// </summary>
        private void WriteDS5000BasicDisplaySettingToXMLData(string targetDeviceName, BasicDisplayWndData basicDisplayWndInfo, ref OptionManagement.CfgDvElmtCmnDisplay xmlDeviceData)
        {
            BasicDisplaySetting tmpData = basicDisplayWndInfo.basicDisplayInfo;

            // バックライト
            if (tmpData.backlightSetting == OnOffSetting.ON)
            {
                // Backlight, and the LED mode below, store ON as ON and every other value as OFF.
                xmlDeviceData.uiBacklight = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiBacklight = (uint)OnOffSetting.OFF;
            }
            // バックライトロック
            if (tmpData.backlightLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strBacklightUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strBacklightGroup = "";
                xmlDeviceData.strBacklightUser = "";
            }

            // LEDモード
            if (tmpData.ledModeSetting == OnOffSetting.ON)
            {
                xmlDeviceData.uiLEDMode = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiLEDMode = (uint)OnOffSetting.OFF;
            }
            // LEDモードロック
            if (tmpData.ledModeLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strLEDModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLEDModeGroup = "";
                xmlDeviceData.strLEDModeUser = "";
            }

            // コントラスト
            xmlDeviceData.uiContrast = (uint)tmpData.contrastSetting;
            // コントラストロック
            if (tmpData.contrastLockSetting == LockSetting.LOCK)
            {
                // Contrast has its own lock, independent of the backlight and LED locks.
                xmlDeviceData.strContrastUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strContrastGroup = "";
                xmlDeviceData.strContrastUser = "";
            }

            // 現在時刻設定[日付書式]
            if (tmpData.dateFormatSetting == DateFormat.YMD)
            {
                // Only YMD, DMY and MDY are written, each as its enum number; any other date
                // format keeps uiFormat's old value.
                xmlDeviceData.uiFormat = (uint)DateFormat.YMD;
            }
            else if (tmpData.dateFormatSetting == DateFormat.DMY)
            {
                xmlDeviceData.uiFormat = (uint)DateFormat.DMY;
            }
            else if (tmpData.dateFormatSetting == DateFormat.MDY)
            {
                xmlDeviceData.uiFormat = (uint)DateFormat.MDY;
            }
            // 現在時刻設定[PCの時刻にあわせる]
            if (basicDisplayWndInfo.usePCTimeSetting == true)
            {
                // The bool becomes 1 or 0. It has no lock of its own; the date format lock below
                // covers only the date format pair.
                xmlDeviceData.uiUsePCSetting = 1;
            }
            else
            {
                xmlDeviceData.uiUsePCSetting = 0;
            }

            // 作成日書式ロック
            if (tmpData.dateFormatLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strDateFormatUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDateFormatGroup = "";
                xmlDeviceData.strDateFormatUser = "";
            }

            // 作成時刻書式
            if (tmpData.timeFormatSetting == TimeFormat.Setting_12Hour)
            {
                // Only the 12-hour and 24-hour settings are mapped; another value leaves
                // uiClockFormat unchanged.
                xmlDeviceData.uiClockFormat = (uint)TimeFormat.Setting_12Hour;
            }
            else if (tmpData.timeFormatSetting == TimeFormat.Setting_24Hour)
            {
                xmlDeviceData.uiClockFormat = (uint)TimeFormat.Setting_24Hour;
            }

            // 作成時刻書式ロック
            if (tmpData.timeFormatLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strClockFormatUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strClockFormatGroup = "";
                xmlDeviceData.strClockFormatUser = "";
            }

            // 言語
            switch (tmpData.language)
            {
                // The first seven languages are stored as their enum numbers and the last five as
                // the fixed codes 7 through 11, whatever their enum numbers are. For example
                // LANGUAGE_PORTUGUESE is written as 11. A language with no case keeps the previous
                // code.
                case LanguageSetting.LANGUAGE_ENGLISH:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_ENGLISH;
                    break;
                case LanguageSetting.LANGUAGE_FRENCH:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_FRENCH;
                    break;
                case LanguageSetting.LANGUAGE_GERMAN:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_GERMAN;
                    break;
                case LanguageSetting.LANGUAGE_ITALIAN:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_ITALIAN;
                    break;
                case LanguageSetting.LANGUAGE_JAPANESE:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_JAPANESE;
                    break;
                case LanguageSetting.LANGUAGE_SWEDISH:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_SWEDISH;
                    break;
                case LanguageSetting.LANGUAGE_FINNISH:
                    xmlDeviceData.uiLanguage = (uint)LanguageSetting.LANGUAGE_FINNISH;
                    break;
                case LanguageSetting.LANGUAGE_NEDERLANDS:
                    xmlDeviceData.uiLanguage = (uint)7;
                    break;
                case LanguageSetting.LANGUAGE_NORWEGIAN:
                    xmlDeviceData.uiLanguage = (uint)8;
                    break;
                case LanguageSetting.LANGUAGE_PEONINSUPERIRALIBERICA:
                    xmlDeviceData.uiLanguage = (uint)9;
                    break;
                case LanguageSetting.LANGUAGE_BELGUEMNEDERLANDS:
                    xmlDeviceData.uiLanguage = (uint)10;
                    break;
                case LanguageSetting.LANGUAGE_PORTUGUESE:
                    xmlDeviceData.uiLanguage = (uint)11;
                    break;

            }
            // 言語ロック
            if (tmpData.languageLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strLanguageUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLanguageGroup = "";
                xmlDeviceData.strLanguageUser = "";
            }
        }

        #endregion

        #region:------ 拡張設定値設定処理 ------  

        /// <summary>
        /// Writes three permission flags under one shared lock, the splash message and its custom
        /// text, the slide switch guide, and four alarm flags decoded from one bit mask under one
        /// lock. Every value is read from the ds5000AdvancedGeneralInfo field rather than from a
        /// parameter.
        /// </summary>
        private void WriteDS5000AdvancedGeneralSettingToXMLData(string targetDeviceName, ref OptionManagement.CfgDvElmtAdmGeneral xmlDeviceData)
        {
            // ファイル削除容認
            if (ds5000AdvancedGeneralInfo.fileDeletePermissionSetting == EditFlag.RECOV)
            {
                // RECOV is kept as RECOV, and every other value, not only PROTECT, is stored as
                // PROTECT; the same holds for the two flags below.
                xmlDeviceData.uiPermissionFileDelete = (uint)EditFlag.RECOV;
            }
            else
            {
                xmlDeviceData.uiPermissionFileDelete = (uint)EditFlag.PROTECT;
            }

            // メニュー設定の変更
            if (ds5000AdvancedGeneralInfo.menuSetPermissionSetting == EditFlag.RECOV)
            {
                xmlDeviceData.uiPermissionMenuSetting = (uint)EditFlag.RECOV;
            }
            else
            {
                xmlDeviceData.uiPermissionMenuSetting = (uint)EditFlag.PROTECT;
            }

            // REWボタン変更
            if (ds5000AdvancedGeneralInfo.rewSetPermissionSetting == EditFlag.RECOV)
            {
                xmlDeviceData.uiPermissionRewButton = (uint)EditFlag.RECOV;
            }
            else
            {
                xmlDeviceData.uiPermissionRewButton = (uint)EditFlag.PROTECT;
            }

            // 容認ロック
            if (ds5000AdvancedGeneralInfo.permissionLockSetting == LockSetting.LOCK)
            {
                // One lock covers all three permission flags at once.
                xmlDeviceData.strPermissionUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strPermissionGroup = "";
                xmlDeviceData.strPermissionUser = "";
            }

            // スプラッシュメッセージ
            if (ds5000AdvancedGeneralInfo.splashMessageSetting == SplashMessage.NONE)
            {
                // Only NONE and YESSIR are mapped; another choice keeps the previous value. The
                // custom text that follows is copied every time, whatever the choice.
                xmlDeviceData.uiSplashMessageValue = (uint)SplashMessage.NONE;
            }
            else if (ds5000AdvancedGeneralInfo.splashMessageSetting == SplashMessage.YESSIR)
            {
                xmlDeviceData.uiSplashMessageValue = (uint)SplashMessage.YESSIR;
            }

            // カスタム起動メッセージ
            xmlDeviceData.strSplashMessageCustom = ds5000AdvancedGeneralInfo.splashMessageStr;

            // スプラッシュメッセージロック
            if (ds5000AdvancedGeneralInfo.splashMessageLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strSplashMessageUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSplashMessageGroup = "";
                xmlDeviceData.strSplashMessageUser = "";
            }

            // スライドスイッチガイド案内
            if (ds5000AdvancedGeneralInfo.slideSwitchGuideSetting == OnOffSetting.ON)
            {
                // The guide switch stores ON as ON and anything else as OFF.
                xmlDeviceData.uiSlideSwitchGuide = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiSlideSwitchGuide = (uint)OnOffSetting.OFF;
            }
            // スライドスイッチガイド案内ロック
            if (ds5000AdvancedGeneralInfo.slideSwitchGuideLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strSlideSwitchGuideUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSlideSwitchGuideGroup = "";
                xmlDeviceData.strSlideSwitchGuideUser = "";
            }

            // 音声認識エラー
            if ((ds5000AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.ALERM_1) != 0)
            {
                // beepEventTypeSetting is a bit mask: each alarm field is ON when its bit is set
                // and OFF otherwise, independent of the other bits. For example a mask with only
                // the ALERM_1 and ALERM_5 bits gives uiAlarmError and uiAlarmImportant ON, and
                // uiAlarmGeneral and uiAlarmPreend OFF.
                xmlDeviceData.uiAlarmError = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiAlarmError = (uint)OnOffSetting.OFF;
            }

            // 音声認識完了間近
            if ((ds5000AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.ALERM_3) != 0)
            {
                // The flags are not in field order: ALERM_3 drives uiAlarmGeneral here, and
                // ALERM_2 drives uiAlarmPreend below.
                xmlDeviceData.uiAlarmGeneral = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiAlarmGeneral = (uint)OnOffSetting.OFF;
            }

            // 通信失敗してます・デバイスが見つかりません
            if ((ds5000AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.ALERM_5) != 0)
            {
                xmlDeviceData.uiAlarmImportant = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiAlarmImportant = (uint)OnOffSetting.OFF;
            }

            // 音声認識完成
            if ((ds5000AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.ALERM_2) != 0)
            {
                xmlDeviceData.uiAlarmPreend = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiAlarmPreend = (uint)OnOffSetting.OFF;
            }

            // ビープイベントロック
            if (ds5000AdvancedGeneralInfo.beepEventTypeLockSetting == LockSetting.LOCK)
            {
                // This single lock covers all four alarm fields.
                xmlDeviceData.strAlarmUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAlarmGroup = "";
                xmlDeviceData.strAlarmUser = "";
            }
            
        }

        /// <summary>
        /// The upper area accepts LONG, SIMPLE and DISABLE, and the lower area accepts those plus
        /// CHANGE and END_CHANGE. Each is stored as its enum number, and a value outside a field's
        /// accepted set leaves that field as it was.
        /// </summary>
        private void WriteDS5000AdvancedDisplaySettingToXMLData(string targetDeviceName, AdvancedDisplaySetting advancedDisplayInfo, ref OptionManagement.CfgDvElmtAdmDisplay xmlDeviceData)
        {
            // 上部操作表示欄
            if (advancedDisplayInfo.upperAreaSetting == DisplayAreaSetting.LONG)
            {
                xmlDeviceData.uiUpperArea = (uint)DisplayAreaSetting.LONG;
            }
            else if (advancedDisplayInfo.upperAreaSetting == DisplayAreaSetting.SIMPLE)
            {
                xmlDeviceData.uiUpperArea = (uint)DisplayAreaSetting.SIMPLE;
            }
            else if (advancedDisplayInfo.upperAreaSetting == DisplayAreaSetting.DISABLE)
            {
                xmlDeviceData.uiUpperArea = (uint)DisplayAreaSetting.DISABLE;
            }
            // 上部操作表示欄ロック
            if (advancedDisplayInfo.upperAreaLockSetting == LockSetting.LOCK)
            {
                // Upper and lower areas have separate locks, each with its own User and Group
                // pair.
                xmlDeviceData.strUpperAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strUpperAreaGroup = "";
                xmlDeviceData.strUpperAreaUser = "";
            }

            // 下部操作表示欄
            if (advancedDisplayInfo.lowerAreaSetting == DisplayAreaSetting.LONG)
            {
                xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.LONG;
            }
            else if (advancedDisplayInfo.lowerAreaSetting == DisplayAreaSetting.SIMPLE)
            {
                xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.SIMPLE;
            }
            else if (advancedDisplayInfo.lowerAreaSetting == DisplayAreaSetting.DISABLE)
            {
                xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.DISABLE;
            }
            else if (advancedDisplayInfo.lowerAreaSetting == DisplayAreaSetting.CHANGE)
            {
                xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.CHANGE;
            }
            else if (advancedDisplayInfo.lowerAreaSetting == DisplayAreaSetting.END_CHANGE)
            {
                xmlDeviceData.uiLowerArea = (uint)DisplayAreaSetting.END_CHANGE;
            }

            // 下部操作表示欄ロック
            if (advancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strLowerAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLowerAreaGroup = "";
                xmlDeviceData.strLowerAreaUser = "";
            }
        }

        /// <summary>
        /// Writes the PIN switch, the timing, the mistake count and the UIN unlock switch, all
        /// under one lock. The count is copied with a plain cast and no range check, so its range
        /// must be kept by whatever filled securityInfo.
        /// </summary>
        private void WriteDS5000SecuritySettingToXMLData(string targetDeviceName, SecuritySetting securityInfo, ref OptionManagement.CfgDvElmtAdmSecurity xmlDeviceData)
        {
            // PIN 認証サポート
            if (securityInfo.supportPINAuthentication == OnOffSetting.ON)
            {
                xmlDeviceData.uiAuthenticationPINcode = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiAuthenticationPINcode = (uint)OnOffSetting.OFF;
            }
            // 認証タイミング
            if (securityInfo.pinAuthenticationTiming == Timing.POWER_UP)
            {
                // Only POWER_UP and IN_OUT_FOLDER are mapped; another timing keeps the previous
                // value.
                xmlDeviceData.uiAuthenticationTiming = (uint)Timing.POWER_UP;
            }
            else if (securityInfo.pinAuthenticationTiming == Timing.IN_OUT_FOLDER)
            {
                xmlDeviceData.uiAuthenticationTiming = (uint)Timing.IN_OUT_FOLDER;
            }
            // 間違い回数（0～20）
            xmlDeviceData.uiMistakeCount = (uint)securityInfo.pinAuthenticationCount;
            // UIN解除の有効化
            if (securityInfo.enableUINUnlock == OnOffSetting.ON)
            {
                // UIN unlock stores ON as ON and any other value as OFF.
                xmlDeviceData.uiUINUnlock = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiUINUnlock = (uint)OnOffSetting.OFF;
            }
            // セキュリティロック
            if (securityInfo.authenticationLockSetting == LockSetting.LOCK)
            {
                // This lock's User field is the only lock written for the whole security group.
                xmlDeviceData.strAuthenticationUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthenticationGroup = "";
                xmlDeviceData.strAuthenticationUser = "";
            }
            
        }

        /// <summary>
        /// Rebuilds the author ID list from the settings' parallel arrays and writes it into the
        /// shared author data, replacing any list it held. The element itself receives only the
        /// primary author and the setup and prompt settings with their locks.
        /// </summary>
        private void WriteDS5000AuthorProfileListToXMLData(string targetDeviceName, AuthorProfileList authorProfileInfo, ref OptionManagement.CfgDvElmtAdmAuthorList xmlDeviceData, ref OptionManagement.CfgWfAuthor xmlAuthorData)
        {
            // A new list, so entries from the earlier configuration are dropped, not merged.
            ArrayList authorIDList = new ArrayList();
            // The loop stops at the smaller of the declared count and the ID array's length, so an
            // overstated count cannot read past the array. For example a count of 3 with two IDs
            // yields two entries.
            for (int i = 0; i < authorProfileInfo.numOfAuthorProfileList && i < authorProfileInfo.authorIDList.Length; i++)
            {
                OptionManagement.CfgWfAuthorID authorID = new OptionManagement.CfgWfAuthorID();

                authorID.strId = authorProfileInfo.authorIDList[i];

                // The priority array may be shorter than the ID array, and a missing priority
                // defaults to 7. With IDs {A, B} and priorities {2}, A gets priority 2 and B gets
                // 7.
                if (i < authorProfileInfo.priorityLevelList.Length)
                {
                    authorID.uiPriority = (uint)authorProfileInfo.priorityLevelList[i];
                }
                else
                {
                    authorID.uiPriority = 7;
                }

                // Every rebuilt entry gets 1 in uiTransferToDevice.
                authorID.uiTransferToDevice = 1;

                // The primary author is set only when the active index falls inside the loop's
                // range. If it is negative or past the last entry written,
                // strAuthorListPrimaryAuthor keeps its previous value.
                if (i == authorProfileInfo.activeAuthorProfileList)
                {
                    xmlDeviceData.strAuthorListPrimaryAuthor = authorProfileInfo.authorIDList[i];
                }

                authorIDList.Add(authorID);
            }

            // Assigned even when the loop ran zero times, which leaves the author data with an
            // empty list.
            xmlAuthorData.arrAuthorIDList = authorIDList;

            // 利用者設定ロック
            if (authorProfileInfo.authorProfileLockSetting == LockSetting.LOCK)
            {
                // The setup lock and the prompt lock below are independent, each with its own User
                // and Group pair.
                xmlDeviceData.strAuthorListSetupUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthorListSetupGroup = "";
                xmlDeviceData.strAuthorListSetupUser = "";
            }

            // 認証時利用者選択
            if (authorProfileInfo.promptSetting == OnOffSetting.ON)
            {
                // The prompt stores ON as ON and any other value as OFF.
                xmlDeviceData.uiAuthorListDisplay = (uint)OnOffSetting.ON;
            }
            else
            {
                xmlDeviceData.uiAuthorListDisplay = (uint)OnOffSetting.OFF;
            }
            // 認証時利用者選択ロック
            if (authorProfileInfo.promptLockSetting == LockSetting.LOCK)
            {
                xmlDeviceData.strAuthorListDisplayUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthorListDisplayGroup = "";
                xmlDeviceData.strAuthorListDisplayUser = "";
            }
        }

        #endregion
    }
}
