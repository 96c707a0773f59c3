/*
 * Keeps per-model copies of DS3400 and DS5000 device settings and takes in each settings category
 * through setters that ignore null, store the result of Clone(), and then reconcile it with
 * related categories already held. Two cross-category rules are enforced from whichever side is
 * set last. In Classic DSS mode the recording format is pinned to LP, folder encryption flags are
 * turned off, and some function-button IDs are cleared. When the display's lower area is locked,
 * the DisplayLowerArea button function is cleared. Dispatchers keyed by a model string route
 * author, worktype and folder data to per-model setters. Shared helpers turn dotted version
 * strings into integers, convert foot-pedal settings from device and XML forms into window data,
 * and load a DS5500's full settings from the device, then replace two values with model presets.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using DSS.DeviceOperation;
using static DSS.DeviceOperation.Device;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    #region OptionDialog
    #region DeviceInformationManager
    public partial class DeviceInformationManager
    {

        #region Setdata
        #region DS3400
        /// <summary>
        /// After storing the clone, the recording format is forced to LP if the DS3400 dictation
        /// settings already held are in Classic DSS mode. Because the mode is read from
        /// ds3400DictationInfo, that field must be populated before this call. If the dictation
        /// settings change later, SetDS3400DictationSetting applies the same LP rule, so the final
        /// format does not depend on which setter runs last.
        /// </summary>
        public void SetDS3400BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            // A null argument returns at once and leaves the previously stored settings in place;
            // each DS3400 and DS5000 setter here starts with this check.
            if (basicRecordInfo == null) return;

            // RecordingModeTypeを更新
            this.ds3400BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();

            // Classic DSSの場合はRecordingFormatをLPに固定してから取り込む
            if (this.ds3400DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // RecordingFormatSettingをLPに
                this.ds3400BasicRecordingInfo.recordingFormatSetting = RecMode.LPmode;
            }
        }

        /// <summary>
        /// Plain replacement; no other category is consulted or adjusted when display window data
        /// arrives.
        /// </summary>
        public void SetDS3400BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            if (basicDisplayWndInfo == null) return;

            this.ds3400BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        public void SetDS3400AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (advancedGeneralInfo == null) return;

            this.ds3400AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        /// <summary>
        /// After storing the clone, a LOCKED lower display area causes every DisplayLowerArea entry
        /// in the four mode lists (new, play, rec, stop) of the held function-button settings to be
        /// replaced with Function_NONE. This needs ds3400FunctionButtonInfo to be populated first.
        /// SetDS3400FunctionButtonSetting performs the same scrub, so the rule holds whichever of
        /// the two is set last.
        /// </summary>
        public void SetDS3400AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (advancedDisplayInfo == null) return;

            this.ds3400AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();

            if (ds3400AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCKED)
            {
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtNewModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtPlayModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtRecModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtStopModeList);
            }
        }
        public void SetDS3400SecuritySetting(SecuritySetting securityInfo)
        {
            if (securityInfo == null) return;

            this.ds3400SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }
        public void SetDS3400AuthorProfileList(AuthorProfileList authorInfo)
        {
            if (authorInfo == null) return;

            this.ds3400AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }
        /// <summary>
        /// Worktype data is stored as is; nothing else in these setters depends on it.
        /// </summary>
        public void SetDS3400WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            if (worktypeWndInfo == null) return;

            // Worktypeを更新
            this.ds3400WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }


        /// <summary>
        /// In Classic DSS mode every entry of the clone's encryption flag list is set to OFF, for
        /// example [ON, OFF, ON] becomes [OFF, OFF, OFF]; a null list is left null. The mode comes
        /// from the dictation settings held at call time, and SetDS3400DictationSetting repeats the
        /// same loop in case the mode becomes Classic after the folders were set.
        /// </summary>
        public void SetDS3400FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            if (folderInfo == null) return;

            this.ds3400FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();

            // Classic DSS の場合、暗号化は全ていいえに
            if (this.ds3400DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // 暗号化機能はない
                if (null != ds3400FolderInfo.folderProperty.encryptionflgList)
                {
                    for (int i = 0; i < ds3400FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds3400FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// The dictation settings decide Classic DSS mode, so switching to Classic here re-applies
        /// every Classic rule to data already held: LP recording format, all folder encryption
        /// flags OFF, and function-button cleanup on all four mode lists. It dereferences
        /// ds3400BasicRecordingInfo, ds3400FolderInfo.folderProperty and ds3400FunctionButtonInfo,
        /// so those must be populated first. Leaving Classic mode does not restore any value that
        /// was changed earlier.
        /// </summary>
        public void SetDS3400DictationSetting(DictationSetting dictationInfo)
        {
            if (dictationInfo == null) return;

            this.ds3400DictationInfo = (DictationSetting)dictationInfo.Clone();

            // Classic DSS の場合
            if (this.ds3400DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // RecordingFormatをLPに固定
                this.ds3400BasicRecordingInfo.recordingFormatSetting = RecMode.LPmode;

                // 暗号化機能はない
                if (null != ds3400FolderInfo.folderProperty.encryptionflgList)
                {
                    for (int i = 0; i < ds3400FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds3400FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.OFF;
                    }
                }

                // Readaloudキーをリセット
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtNewModeList, "");
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtPlayModeList, "");
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtRecModeList, "");
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtStopModeList, "");
            }
        }

        /// <summary>
        /// Two adjustments run on the fresh clone: first the Classic DSS cleanup, if the held
        /// dictation mode is Classic, and then the DisplayLowerArea scrub, if the held advanced
        /// display settings lock the lower area. They replace different IDs with Function_NONE, so
        /// their order does not change the outcome. ds3400DictationInfo and
        /// ds3400AdvancedDisplayInfo must already be set.
        /// </summary>
        public void SetDS3400FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            if (funcButtonInfo == null) return;
            
            this.ds3400FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();

            // Classic DSSの場合
            if (this.ds3400DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // Readaloudキーをリセット
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtNewModeList, "");
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtPlayModeList, "");
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtRecModeList, "");
                ChangeFuncButtonForClassicDSS(ds3400FunctionButtonInfo.functionAtStopModeList, "");
            }

            if (ds3400AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCKED)
            {
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtNewModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtPlayModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtRecModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds3400FunctionButtonInfo.functionAtStopModeList);
            }
        }
        #endregion
        #region DS5000
        /// <summary>
        /// Plain replacement with no cross-category adjustment.
        /// </summary>
        public void SetDS5000BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            if (basicGeneralInfo == null) return;

            this.ds5000BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        public void SetDS5000BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            if (basicPlaybackInfo == null) return;

            this.ds5000BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }

        /// <summary>
        /// Same LP rule as the DS3400 version, driven by ds5000DictationInfo, which must be
        /// populated first.
        /// </summary>
        public void SetDS5000BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            if (basicRecordInfo == null) return;

            // RecordingModeTypeを更新
            this.ds5000BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();

            // Classic DSSの場合はRecordingFormatをLPに固定してから取り込む
            if (this.ds5000DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // RecordingFormatSettingをLPに
                this.ds5000BasicRecordingInfo.recordingFormatSetting = RecMode.LPmode;
            }
        }

        public void SetDS5000BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            if (basicDisplayWndInfo == null) return;

            this.ds5000BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        public void SetDS5000AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (advancedGeneralInfo == null) return;

            this.ds5000AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        /// <summary>
        /// DS5000 counterpart of the lower-area lock scrub; it edits the lists inside
        /// ds5000FunctionButtonInfo in place, so that field must already be set.
        /// </summary>
        public void SetDS5000AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (advancedDisplayInfo == null) return;

            this.ds5000AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();

            if (ds5000AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCKED)
            {
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtNewModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtPlayModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtRecModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        /// <summary>
        /// Walks the array and replaces every Function_DisplayLowerArea entry with Function_NONE in
        /// place, keeping the length and all other entries; for example [A, DisplayLowerArea, B]
        /// becomes [A, NONE, B]. A null array is skipped. Because it mutates the array it is given,
        /// the callers pass the lists held in the stored clone.
        /// </summary>
        private void ChangeFuncButtonForLockDisplayLowerArea(FunctionID[] functionList)
        {
            if (null != functionList)
            {
                for (int i = 0; i < functionList.Length; ++i)
                {
                    if (functionList[i] == FunctionID.Function_DisplayLowerArea)
                    {
                        functionList[i] = FunctionID.Function_NONE;
                    }
                }
            }
        }

        public void SetDS5000SecuritySetting(SecuritySetting securityInfo)
        {
            if (securityInfo == null) return;

            this.ds5000SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }
        public void SetDS5000AuthorProfileList(AuthorProfileList authorInfo)
        {
            if (authorInfo == null) return;

            this.ds5000AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }
        /// <summary>
        /// Worktype data is stored into ds5000WorkytpeWndInfo with no further adjustment.
        /// </summary>
        public void SetDS5000WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            if (worktypeWndInfo == null) return;

            // Worktypeを更新
            this.ds5000WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }


        /// <summary>
        /// Same Classic DSS encryption rule as the DS3400 folder setter, read from
        /// ds5000DictationInfo; SetDS5000DictationSetting repeats the loop when the mode later
        /// becomes Classic.
        /// </summary>
        public void SetDS5000FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            if (folderInfo == null) return;

            this.ds5000FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();

            // Classic DSS の場合、暗号化は全ていいえに
            if (this.ds5000DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // 暗号化機能はない
                if (null != ds5000FolderInfo.folderProperty.encryptionflgList)
                {
                    for (int i = 0; i < ds5000FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds5000FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Switching DS5000 dictation to Classic re-applies LP format, encryption OFF and button
        /// cleanup to the held DS5000 data. ds5000BasicRecordingInfo,
        /// ds5000FolderInfo.folderProperty and ds5000FunctionButtonInfo must already be populated.
        /// </summary>
        public void SetDS5000DictationSetting(DictationSetting dictationInfo)
        {
            if (dictationInfo == null) return;

            this.ds5000DictationInfo = (DictationSetting)dictationInfo.Clone();

            // Classic DSS の場合
            if (this.ds5000DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // RecordingFormatをLPに固定
                this.ds5000BasicRecordingInfo.recordingFormatSetting = RecMode.LPmode;

                // 暗号化機能はない
                if (null != ds5000FolderInfo.folderProperty.encryptionflgList)
                {
                    for (int i = 0; i < ds5000FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds5000FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.OFF;
                    }
                }

                // Readaloudキーをリセット
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtNewModeList, "");
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtPlayModeList, "");
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtRecModeList, "");
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtStopModeList, "");
            }
        }

        /// <summary>
        /// Clears function IDs in place for Classic DSS mode, and which IDs are cleared depends on
        /// deviceName. If it equals the DS3500, DS9000, DS9100 or DS9500 name constant, only
        /// Function_ReadAloud entries become Function_NONE. Otherwise both Function_Copy and
        /// Function_ReadAloud entries do, for example [Copy, X, ReadAloud] becomes [NONE, X, NONE].
        /// A null list is skipped.
        /// </summary>
        private static void ChangeFuncButtonForClassicDSS(FunctionID[] functionList, string deviceName = "")
        {
            if (null != functionList)
            {
                if(deviceName == _deviceNameDS3500 || deviceName == _deviceNameDS9000 || deviceName == _deviceNameDS9100 || deviceName == _deviceNameDS9500)
                {
                    for (int i = 0; i < functionList.Length; ++i)
                    {
                       
                        if (functionList[i] == FunctionID.Function_ReadAloud)
                        {
                            functionList[i] = FunctionID.Function_NONE;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < functionList.Length; ++i)
                    {
                        // readaloudキーならばFunction無しに
                        if (functionList[i] == FunctionID.Function_Copy || functionList[i] == FunctionID.Function_ReadAloud)
                        {
                            functionList[i] = FunctionID.Function_NONE;
                        }
                    }
                }    
            }
        }
        private static void ChangeFuncButtonForClassicDSS_DS9000(FunctionID[] functionList)
        {
            if (null != functionList)
            {
                for (int i = 0; i < functionList.Length; ++i)
                {
                    // readaloudキーならばFunction無しに
                    if (functionList[i] == FunctionID.Function_ReadAloud)
                    {
                        functionList[i] = FunctionID.Function_NONE;
                    }
                }
            }
        }

        /// <summary>
        /// DS5000 counterpart: Classic DSS cleanup first, then the lower-area lock scrub, using the
        /// held ds5000DictationInfo and ds5000AdvancedDisplayInfo, which must be set beforehand.
        /// </summary>
        public void SetDS5000FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            if (null == funcButtonInfo) return;

            this.ds5000FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();

            // Classic DSSの場合
            if (this.ds5000DictationInfo.dssModeSetting == DSSMode.Classic)
            {
                // Readaloudキーをリセット
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtNewModeList, "");
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtPlayModeList, "");
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtRecModeList, "");
                ChangeFuncButtonForClassicDSS(ds5000FunctionButtonInfo.functionAtStopModeList, "");
            }

            if (ds5000AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCKED)
            {
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtNewModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtPlayModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtRecModeList);
                this.ChangeFuncButtonForLockDisplayLowerArea(ds5000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        #region HandsFree
        /// <summary>
        /// Hands-free data has no Classic DSS or lock adjustment; the clone simply replaces
        /// ds5000HansFreeWndInfo.
        /// </summary>
        public void SetDS5000HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            if (handsFreeInfo == null) return;

            this.ds5000HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }
        #endregion HandsFree

        #endregion
        #region SetAll
        // 著者登録データ
        public void SetAuthorProfileList(string model, AuthorProfileList authorProfileInfo)
        {
            // Comparisons run top to bottom and the first model-name constant that matches selects
            // the setter; a model that matches none changes nothing. The DS3400 and DS5000 targets
            // ignore a null list.
            if (model == _deviceNameDS7000)
                this.SetDS7000AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS9000)
                this.SetDS9000AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS9100)
                this.SetDS9100AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS9500)
                this.SetDS9500AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS5500)
                this.SetDS5500AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS5000)
                this.SetDS5000AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS3500)
                this.SetDS3500AuthorProfileList(authorProfileInfo);
            else if(model == _deviceNameDS3400)
                this.SetDS3400AuthorProfileList(authorProfileInfo);        
        }
        // Worktypeデータ
        public void SetWorktypeList(string model, WorktypeListWndData worktypeWndInfo)
        {
            // Same first-match dispatch as SetAuthorProfileList, with DS5500 checked second here;
            // an unmatched model is ignored.
            if (model == _deviceNameDS7000)
                this.SetDS7000WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS5500)
                this.SetDS5500WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS9000)
                this.SetDS9000WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS9100)
                this.SetDS9100WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS9500)
                this.SetDS9500WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS5000)
                this.SetDS5000WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS3500)
                this.SetDS3500WorktypeList(worktypeWndInfo);
            else if (model == _deviceNameDS3400)
                this.SetDS3400WorktypeList(worktypeWndInfo);
        }
        // FolderPropertyデータ
        public void SetFolderPropertList(string model, FolderPropertyListWithWorktypeID folderPropInfo)
        {
            // Folder dispatch by model; for DS3400 and DS5000 the selected setter also clears
            // encryption flags when the held dictation mode is Classic DSS.
            if (model == _deviceNameDS7000)
                this.SetDS7000FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS9000)
                this.SetDS9000FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS9100)
                this.SetDS9100FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS9500)
                this.SetDS9500FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS5500)
                this.SetDS5500FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS5000)
                this.SetDS5000FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS3500)
                this.SetDS3500FolderPropertList(folderPropInfo);
            else if (model == _deviceNameDS3400)
                this.SetDS3400FolderPropertList(folderPropInfo);
        }
        #endregion
        #endregion
    #region Common
    private int GetVersion(string version)
    {
        int ret = 0;
        List<int> splitVer = GetVersionInfo(version);

        // バージョン文字列分解してint配列に格納
        while(splitVer.Count < 4) splitVer.Add(0);

        // int配列に格納したバージョンからバージョン算出
        for (int i = 0; i < splitVer.Count; i++)
        {
            // The inner loop multiplies by 10 (count − 1 − i) times, so with four parts i = 0 gets
            // 1000 and i = 3 keeps 1.
            int count = 1;

            for (int j = 1; j < splitVer.Count - i; j++)
            {
                count *= 10;
            }

            ret += splitVer[i] * count;
        }

        return ret;
    }
    
    /// <summary>
    /// Splits at each '.' and parses every piece with int.Parse, so a non-numeric or out-of-range
    /// piece throws, and a null string throws at IndexOf. Empty pieces between dots become 0, and a
    /// trailing empty piece after a final dot is dropped. Examples: "1..3" gives [1, 0, 3]; ".5"
    /// gives [0, 5]; "1.2." gives [1, 2]; "" gives an empty list.
    /// </summary>
    private List<int> GetVersionInfo(string version)
    {
        List<int> int_split_versions = new List<int>();

        int start = 0;
        // 文字列チェック用
        int dot = 0;
        
        // 文字列終了までチェック
        while (dot != -1)
        {
            // ドットあるかチェック
            dot = version.IndexOf('.', start);

            // ドット位置が見つからないため
            if(dot == -1) 
            {
                break;
            }

            // ドット位置とstart位置が同じ→間が空っぽ
            if(dot == start)
            {
                // 0入れといて
                int_split_versions.Add(0);
            }
            else
            {
                // ピリオドで区切った文字列をint型で
                string split_version = version.Substring(start, dot - start);
                int_split_versions.Add(int.Parse(split_version));
            }

            // 次の文字列先頭+1
            start = dot + 1;
        }

        // 最終バージョンは文字列長を超えているので、個別にコピー
        if (start < version.Length)
        {
            // The loop only handles pieces followed by a dot, so the text after the last dot is
            // parsed here; when start equals the length, nothing remains and nothing is added.
            string split_version = version.Substring(start);
            int_split_versions.Add(int.Parse(split_version));
        }

        return int_split_versions;
    }

        /// <summary>
        /// Builds new window data from a device foot-pedal setting. Dict maps to Dictation and
        /// Trans to Transcription, and any other operation type leaves the new object's default.
        /// Pedal assignments go through footPedalInfo.SetDeviceSetting, and the model is always
        /// RS31, which ReadDS5500BINData later replaces with a preset. footPedalSetting must not be
        /// null.
        /// </summary>
        void FootPedalSettingToManager(FootPedalSetting footPedalSetting, out HandsFreeWndData handsFreeWndData)
        {
            handsFreeWndData = new HandsFreeWndData();

            if (footPedalSetting.operationType == FootSwitchOperationType.Dict)
            {
                handsFreeWndData.handsFreeOperation = HandsFreeWndData.HandsFreeOperationType.Dictation;
            }
            else if (footPedalSetting.operationType == FootSwitchOperationType.Trans)
            {
                handsFreeWndData.handsFreeOperation = HandsFreeWndData.HandsFreeOperationType.Transcription;
            }

            handsFreeWndData.footPedalInfo.SetDeviceSetting(footPedalSetting);
            handsFreeWndData.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS31;
        }

        /// <summary>
        /// Fills an existing window-data object from XML hands-free data. blnReadComp becomes false
        /// on any unrecognized operation, push mode or pedal model, but reading continues, so
        /// recognized fields are still written and unrecognized ones keep their earlier values in
        /// handsFreeData. Pedal functions are read only for models FS1 to FS4.
        /// </summary>
        void ReadHandsFreeSettingFromXMLData(OptionManagement.CfgDvElmtAdmHandsFree xmlDeviceData, ref HandsFreeWndData handsFreeData, out bool blnReadComp)
        {
            blnReadComp = true;
            bool enableSetting = true;

            // Operation Type（ディクテーションorトランスクリプション）
            if (xmlDeviceData.uiHandsFreeSetOperation == (uint)OptionManagement.DeviceHandsFreeOperation.DEVICE_HANDSFREE_OPERATION_DICTATION)
            {
                handsFreeData.handsFreeOperation = HandsFreeWndData.HandsFreeOperationType.Dictation;
            }
            else if (xmlDeviceData.uiHandsFreeSetOperation == (uint)OptionManagement.DeviceHandsFreeOperation.DEVICE_HANDSFREE_OPERATION_TRANSCRIPTION)
            {
                handsFreeData.handsFreeOperation = HandsFreeWndData.HandsFreeOperationType.Transcription;
            }
            else
            {
                // 非対応が設定可能であれば読み込み失敗
                blnReadComp = false;
            }

            // Push Type（Continuos/Single）
            if (xmlDeviceData.uiHandsFreeSetPushMode == (uint)FunctionID.Function_PushSwitchContinues)
            {
                handsFreeData.footPedalInfo.FootPedalModeSetting = FunctionID.Function_PushSwitchContinues;
            }
            else if (xmlDeviceData.uiHandsFreeSetPushMode == (uint)FunctionID.Function_PushSwitchSingle)
            {
                handsFreeData.footPedalInfo.FootPedalModeSetting = FunctionID.Function_PushSwitchSingle;
            }
            else
            {
                // 非対応が設定可能であれば読み込み失敗
                blnReadComp = false;
            }

            // フットペダルの機種
            if (xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS1 || 
                xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS2 ||
                xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS3 || 
                xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS4)
            {
                // フットペダルの各ペダルの設定
                FunctionID devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetREWPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtREW = devicePedalData;

                // Each pedal value, not only REW, is cast to the DeviceHandsFreeREWPedal enum, so
                // all seven pedals go through one mapping. A value that
                // GetFunctionIDFromXMLFootSwitchData marks unusable through enableSetting leaves
                // that pedal's current function unchanged.
                devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetLISTENPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtListen = devicePedalData;

                devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetFFPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtFF = devicePedalData;

                devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetRIGHTPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtRight = devicePedalData;

                devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetCENTERPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtCenter = devicePedalData;

                devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetLEFTPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtLeft = devicePedalData;

                devicePedalData = GetFunctionIDFromXMLFootSwitchData((OptionManagement.DeviceHandsFreeREWPedal)xmlDeviceData.uiHandsFreeSetTOPPedal, out enableSetting);
                if (enableSetting == true)
                    handsFreeData.footPedalInfo.FunctionAtTOP = devicePedalData;
            }
            else
            {
                // 非対応が設定可能であれば読み込み失敗
                blnReadComp = false;
            }

            // フットペダルの機種
            if (xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS1)
            {
                // XML models FS1, FS2, FS3 and FS4 map to RS27, RS28, RS31 and RS32 in that order.
                // An unknown model reaches the else branch here as well as in the check above,
                // which only sets blnReadComp false again.
                handsFreeData.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS27;
            }
            else if (xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS2)
            {
                handsFreeData.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS28;
            }
            else if (xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS3)
            {
                handsFreeData.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS31;
            }
            else if (xmlDeviceData.uiHandsFreeSetModel == (uint)OptionManagement.DeviceHandsFreeModel.DEVICE_HANDSFREE_MODEL_FS4)
            {
                handsFreeData.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS32;
            }
            else
            {
                // 非対応が設定可能であれば読み込み失敗
                blnReadComp = false;
            }

            // XMLで「しない」として処理したので、ボリューム番号指定などは考えなくてよい
            // ボリューム情報は読み込まない
            // フットペダルロック情報
            if (string.IsNullOrEmpty(xmlDeviceData.strHandsFreeSettingGroup) == false || string.IsNullOrEmpty(xmlDeviceData.strHandsFreeSettingUser) == false)
            {
                // どちらかにかかっていればロック
                handsFreeData.footPedalInfo.FootPedalModeLockSetting = LockSetting.LOCKED;
            }
            else
            {
                // ロックかかっていなければアンロックにしておく
                handsFreeData.footPedalInfo.FootPedalModeLockSetting = LockSetting.UNLOCKED;
            }
        }

        /// <summary>
        /// Reads every settings category of a DS5500 from the device's system3Info straight into
        /// the ds5500 fields through out parameters. Each read is wrapped in
        /// CommonMethods.CatchError and combined with &amp;=, which does not short-circuit, so
        /// every read is attempted even after one fails, and the method returns true only if all of
        /// them report success.
        /// </summary>
        public bool ReadDS5500BINData(DSS.DeviceOperation.Device device)
        {
            bool blnRet = true;
            // WorkType読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out this.ds5500WorkytpeWndInfo.worktypeDataInfo));
            // ディクテーション設定読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out this.ds5500DictationInfo));
            // BASIC(GENERAL)読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out this.ds5500BasicGeneralInfo));
            // BASIC(PLAYBACK)読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out this.ds5500BasicPlaybackInfo));
            // BASIC(RECORDING)読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out this.ds5500BasicRecordingInfo));
            // BASIC(DISPLAY)読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out this.ds5500BasicDisplayWndInfo.basicDisplayInfo));
            // ADVANCED(GENERAL)読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out this.ds5500AdvancedGeneralInfo));
            // ADVANCED(DISPLAY)読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out this.ds5500AdvancedDisplayInfo));
            // SECURITY読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out this.ds5500SecurityInfo));
            // AUTHORPROFILE読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out this.ds5500AuthorProfileInfo));
            // FOLDER PROPERTY読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out this.ds5500FolderInfo.folderProperty));
            // FUNCTION BUTTON読み込み
            blnRet &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out this.ds5500FunctionButtonInfo));
            // HANDS FREE SETTING読み込み
            blnRet &= CommonMethods.CatchError(() => 
            {
                // The foot-pedal setting is converted only when the device returns SUCCESS;
                // otherwise ds5500HansFreeWndInfo keeps its previous value. The ResultCode is
                // handed back to CatchError either way.
                FootPedalSetting tempFootPedalInfo = null;
                ResultCode retCode = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out tempFootPedalInfo);
                if (retCode == ResultCode.SUCCESS)
                    FootPedalSettingToManager(tempFootPedalInfo, out this.ds5500HansFreeWndInfo);
                return retCode;
            });
            
            // 日時同期するかのフラグは別画面（DateTimeWindow）BINから持ってくる
            BasicDisplayWndData tempBasicDisplayWndInfo = new BasicDisplayWndData();
            // Only usePCTimeSetting is taken from the preset display data, and the rest of the
            // display data read from the device is kept. This step and the next must follow the
            // device reads, because they overwrite fields those reads set.
            GetInitBasicDisplayWndData(_deviceNameDS5500, ref tempBasicDisplayWndInfo, false);
            this.ds5500BasicDisplayWndInfo.usePCTimeSetting = tempBasicDisplayWndInfo.usePCTimeSetting;
            // モデルによって値がちがうBASIC-HandsFreeSetting・BASIC-FootPedal・BASIC-DisplayはBINから取らずプリセットした値にする
            HandsFreeWndData tempHandsFreeSettingInfo = new HandsFreeWndData();
            // The RS31 model set by FootPedalSettingToManager is replaced with the DS5500 preset
            // model. This runs even when the foot-pedal read did not succeed.
            GetInitHandsFreeSetting(_deviceNameDS5500, ref tempHandsFreeSettingInfo, false);
            this.ds5500HansFreeWndInfo.footPedalModelSetting = tempHandsFreeSettingInfo.footPedalModelSetting;

            // The preset overrides do not affect the returned flag; it reflects only the device
            // reads.
            return blnRet;
        }

        #endregion
    }

    

    #endregion DeviceInformationManager
    #endregion
}
