/*
 * Holds the settings for several dictation device models. Each setter returns on a null argument
 * and otherwise stores the argument's Clone result in a per-model field, and two dispatchers
 * choose that field from a device name. For DS-5500, DS-7000, DS-9000 and DS-9100 the setters also
 * enforce rules across fields. While the stored dictation setting is in Classic DSS mode, the
 * recording format moves to DSS, folder encryption flags go OFF and the function button lists are
 * adjusted. A locked lower display area adjusts the button lists again. These rules read fields
 * filled by other setters, which must already hold objects.
 */
using System;
using System.Text;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using RSS = DSS.GUIResourceLib.ResourcesGUICtrlLib;
using System.Security.Cryptography;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        // ==================================
        // setter for DR-2100
        // ==================================
        private void SetDR2100ConfigInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            // A null argument leaves dr2100ConfigurationInfo as it was rather than clearing it.
            // Every single-field setter in this class follows the same pattern, so passing null
            // can never reset a stored setting.
            if (drConfigInfo == null)
            {
                return;
            }
            // Stores the result of Clone, cast back to DirectrecConfigurationInfo, instead of the
            // argument reference. The cast throws InvalidCastException if Clone returns any other
            // type.
            dr2100ConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        // ==================================
        // setter for DR-2200
        // ==================================
        private void SetDR2200ConfigInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // Same null guard and Clone-and-cast step as the DR-2100 setter, targeting
            // dr2200ConfigurationInfo.
            dr2200ConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }
        // ==================================
        // setter for DR-2300
        // ==================================
        private void SetDR2300ConfigInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // Same pattern for dr2300ConfigurationInfo; it is reached through
            // SetDRCommonConfigurationInfo when the name matches the DR-2300 glossary entry.
            dr2300ConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }
 

        // ==================================
        // setter for RM-4000P
        // ==================================
        private void SetRM4000PConfigurationInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // The RM models take the same DirectrecConfigurationInfo type as the DR models, which
            // lets one dispatcher route both families by name alone.
            RM4000PConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        // ==================================
        // setter for RM-4015P
        // ==================================
        private void SetRM4015PConfigurationInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // RM-4015P configuration. Its recording setting is kept separately in
            // RM4015PRecordingSetting through SetRMIIRecordingSetting.
            RM4015PConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        // ==================================
        // setter for RM-4010P
        // ==================================
        private void SetRM4010PConfigurationInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // RM-4010P configuration, stored with the same null guard and Clone cast.
            RM4010PConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        // ==================================
        // setter for RM-4100S
        // ==================================
        private void SetRM4100SConfigurationInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // RM-4100S configuration, stored with the same null guard and Clone cast.
            RM4100SConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        // ==================================
        // setter for RM-4110S
        // ==================================
        private void SetRM4110SConfigurationInfo(DSS.DeviceOperation.DirectrecConfigurationInfo drConfigInfo)
        {
            if (drConfigInfo == null)
            {
                return;
            }
            // RM-4110S configuration, the last of the per-model configuration setters that the
            // dispatcher below can reach.
            RM4110SConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
        }

        // ==================================
        // setter for common device
        // ==================================
        public void SetDRCommonConfigurationInfo(string deviceName, DirectrecConfigurationInfo drConfigInfo)
        {
            // Compares deviceName with display names returned by the resource glossary, so routing
            // depends on the strings the loaded resources return. The first equal name wins, and a
            // name matching none of the nine branches falls through with no error and no change.
            // The null check on drConfigInfo is not done here but by each per-model setter.
            if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_DR1200))
            {
                SetDR1200ConfigInfo(drConfigInfo);
            } 
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_DR2100))
            {
                SetDR2100ConfigInfo(drConfigInfo);
            } 
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_DR2200))
            {
                SetDR2200ConfigInfo(drConfigInfo);
            }
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_DR2300))
            {
                SetDR2300ConfigInfo(drConfigInfo);
            }
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_RM4000P))
            {
                // The branches differ only in the glossary ID compared and the setter called.
                // Adding a model means both a glossary ID here and a matching setter above.
                SetRM4000PConfigurationInfo(drConfigInfo);
            }
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_RM4010P))
            {
                SetRM4010PConfigurationInfo(drConfigInfo);
            }
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_RM4015P))
            {
                SetRM4015PConfigurationInfo(drConfigInfo);
            }
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_RM4100S))
            {
                SetRM4100SConfigurationInfo(drConfigInfo);
            }
            else if (deviceName == RSS.Glossary.GetString(RSS.GLOS.ID_DEVICE_NAME_RM4110S))
            {
                SetRM4110SConfigurationInfo(drConfigInfo);
            }
        }
     
        // ==================================
        // setter for RM-Ⅱ device
        // ==================================
        public void SetRMIIRecordingSetting(string deviceName, RecordingSetting recordingInfo)
        {
            // The null setting is rejected before any name is compared. deviceName itself must not
            // be null, because Equals is called on it and would throw NullReferenceException.
            if (recordingInfo == null)
            {
                return;
            }
            // Matches against the _deviceName fields with string Equals, which compares ordinally,
            // rather than against glossary lookups as SetDRCommonConfigurationInfo does. A name
            // matching none of the five RM models leaves every recording field unchanged.
            if (deviceName.Equals(_deviceNameRM4000P))
            {
                // Only the recording setting is stored here. The RM configuration itself is routed
                // through SetDRCommonConfigurationInfo.
                RM4000PRecordingSetting = (RecordingSetting)recordingInfo.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4015P))
            {
                RM4015PRecordingSetting = (RecordingSetting)recordingInfo.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4010P))
            {
                RM4010PRecordingSetting = (RecordingSetting)recordingInfo.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4100S))
            {
                RM4100SRecordingSetting = (RecordingSetting)recordingInfo.Clone();
            }
            else if (deviceName.Equals(_deviceNameRM4110S))
            {
                RM4110SRecordingSetting = (RecordingSetting)recordingInfo.Clone();
            }
        }
     
        // ==================================
        // setter for DS-5500
        // ==================================
        public void SetDS5500BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            if (basicGeneralInfo == null)
            {
                return;
            }
            // No cross-field rule applies to the general setting; the clone is stored as is.
            ds5500BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        public void SetDS5500BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            if (basicPlaybackInfo == null)
            {
                return;
            }
            // Playback settings are stored as is, with no dependence on the dictation mode.
            ds5500BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }

        public void SetDS5500BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            if (basicRecordInfo == null)
            {
                return;
            }
            
            // The clone is stored before the mode check, so the adjustment below edits the stored
            // object, not the caller's argument.
            ds5500BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();
            // ds5500DictationInfo must already hold an object, since its dssModeSetting is read
            // here. The stored field, not a parameter, decides the mode, so the result depends on
            // which dictation setting was set last.
            if ((DeviceOperation.DSSMode)ds5500DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                // Unlike the DS-7000, DS-9000 and DS-9100 recording setters, this branch sets DSS
                // for any format in Classic mode. Pcm44kHz16bitMono and every other format both
                // become DSS. SetDssModeClassicData, by contrast, changes only Pcm44kHz16bitMono.
                ds5500BasicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS; ;
            }
        }
        
        public void SetDS5500BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            if (basicDisplayWndInfo == null)
            {
                return;
            }
            // Display window data is stored as is.
            ds5500BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        public void SetDS5500AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (advancedGeneralInfo == null)
            {
                return;
            }
            // Advanced general settings are stored as is.
            ds5500AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        public void SetDS5500AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (advancedDisplayInfo == null)
            {
                return;
            }
            // The lock check below reads the stored clone, so a display setting whose
            // lowerAreaLockSetting is LOCK triggers the button adjustment immediately.
            ds5500AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();
            // When the setting is LOCK, all four mode lists of ds5500FunctionButtonInfo (new,
            // play, rec, stop) go to ChangeFuncButtonForLockDisplayLowerArea, so that field must
            // already hold an object. A value other than LOCK leaves the lists untouched and does
            // not undo an earlier lock adjustment.
            if (ds5500AdvancedDisplayInfo.lowerAreaLockSetting == (LockSetting)DeviceOperation.LockSetting.LOCK)
            {
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS5500SecuritySetting(SecuritySetting securityInfo)
        {
            if (securityInfo == null)
            {
                return;
            }
            // Security settings are stored as is, with no cross-field rule.
            ds5500SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }


        public void SetDS5500AuthorProfileList(AuthorProfileList authorInfo)
        {
            if (authorInfo == null)
            {
                return;
            }
            // Author profiles are stored as is.
            ds5500AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }

        public void SetDS5500WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            if (worktypeWndInfo == null)
            {
                return;
            }
            // Worktype window data is stored as is.
            ds5500WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }

        public void SetDS5500FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            if (folderInfo == null)
            {
                return;
            }
            ds5500FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();
            // In Classic DSS mode every folder encryption flag is forced OFF after storing.
            // SetDssModeClassicData does the same when the dictation setting switches to Classic,
            // so the flags end up OFF whichever of the two setters runs last.
            if ((DeviceOperation.DSSMode)ds5500DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                // A null flag list is skipped, and an empty one loops zero times. Example: flags
                // ON, OFF, ON become OFF, OFF, OFF.
                if (ds5500FolderInfo.folderProperty.encryptionflgList != null)
                {
                    for (int i = 0; i < ds5500FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds5500FolderInfo.folderProperty.encryptionflgList[i] = (OnOffSetting)DeviceOperation.OnOffSetting.OFF;
                    }
                }
            }
        }

        public void SetDS5500DictationSetting(DictationSetting dictationInfo)
        {
            if (dictationInfo == null)
            {
                return;
            }
            // Stored before the check because the mode test reads the field, not the argument.
            ds5500DictationInfo = (DictationSetting)dictationInfo.Clone();
            // Switching to Classic DSS retrofits the recording, folder and function button
            // settings already stored, so ds5500BasicRecordingInfo, ds5500FolderInfo and
            // ds5500FunctionButtonInfo must hold objects here. Switching to any other mode changes
            // nothing, so values already altered for Classic stay altered.
            if ((DeviceOperation.DSSMode)ds5500DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                // Passing the fields by ref lets the static helper act on this instance's own
                // fields. deviceName is left at its default here.
                SetDssModeClassicData(ref ds5500BasicRecordingInfo, ref ds5500FolderInfo.folderProperty, ref ds5500FunctionButtonInfo);
            }
        }
        /// <summary>
        /// Being static, it touches no instance field and acts only on the objects passed in. It
        /// assumes Classic mode without checking it. Only Pcm44kHz16bitMono is turned into DSS; any
        /// other format is kept. For DS-5500, a format stored before the switch to Classic changes
        /// only if it is Pcm44kHz16bitMono, while one stored after the switch becomes DSS
        /// regardless.
        /// </summary>
        public static void SetDssModeClassicData(ref BasicRecordingSetting basicRecordingInfo, ref FolderPropertyList folderProperty, ref FunctionButtonSetting functionButtonInfo, string deviceName = "")
        {
            if ((DeviceOperation.RecMode)basicRecordingInfo.recordingFormatSetting == DeviceOperation.RecMode.Pcm44kHz16bitMono)
            {
                basicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS;
            }
            // A null encryption list is skipped rather than replaced. Each existing entry is set
            // OFF, so a list of three ON flags becomes three OFF flags.
            if (folderProperty.encryptionflgList != null)
            {
                for (int i = 0; i < folderProperty.encryptionflgList.Length; i++)
                {
                    folderProperty.encryptionflgList[i] = (OnOffSetting)DeviceOperation.OnOffSetting.OFF;
                }
            }
            // deviceName is forwarded unchanged to ChangeFuncButtonForClassicDSS for each of the
            // four mode lists.
            ChangeFuncButtonForClassicDSS(functionButtonInfo.functionAtNewModeList, deviceName);
            ChangeFuncButtonForClassicDSS(functionButtonInfo.functionAtPlayModeList, deviceName);
            ChangeFuncButtonForClassicDSS(functionButtonInfo.functionAtRecModeList, deviceName);
            ChangeFuncButtonForClassicDSS(functionButtonInfo.functionAtStopModeList, deviceName);
        }
        public void SetDS5500FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            if (funcButtonInfo == null)
            {
                return;
            }
            ds5500FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();
            // The Classic adjustment runs before the lock adjustment, so the lock pass sees lists
            // already changed for Classic mode. Both checks read stored fields,
            // ds5500DictationInfo and ds5500AdvancedDisplayInfo, which must already hold objects.
            if ((DeviceOperation.DSSMode)ds5500DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                ChangeFuncButtonForClassicDSS(ds5500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS(ds5500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS(ds5500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS(ds5500FunctionButtonInfo.functionAtStopModeList);
            }
            // Reapplies the lower-area lock adjustment to the new button lists, because replacing
            // the function button setting discards any adjustment made when the display setting
            // was stored.
            if (ds5500AdvancedDisplayInfo.lowerAreaLockSetting == (LockSetting)DeviceOperation.LockSetting.LOCK)
            {
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds5500FunctionButtonInfo.functionAtStopModeList);
            }
        }
        public void SetDS5500HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            if (handsFreeInfo == null)
            {
                return;
            }
            // Hands-free data is stored as is.
            ds5500HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }

        // ==================================
        // setter for DS-7000
        // ==================================
        public void SetDS7000BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            if (basicGeneralInfo == null)
            {
                return;
            }
            // The DS-7000 setters mirror the DS-5500 ones but use the ds7000 fields throughout.
            ds7000BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        public void SetDS7000BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            if (basicPlaybackInfo == null)
            {
                return;
            }
            // Playback settings are stored as is.
            ds7000BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }

        public void SetDS7000BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            if (basicRecordInfo == null)
            {
                return;
            }
            // Stored first, so the format change below lands on the stored clone.
            ds7000BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();
            // Both conditions must hold: Classic mode and a Pcm44kHz16bitMono format. Classic with
            // any other format, or another mode with Pcm44kHz16bitMono, leaves the format
            // unchanged. ds7000DictationInfo must already hold an object.
            if ((DeviceOperation.DSSMode)ds7000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss
                && (DeviceOperation.RecMode)ds7000BasicRecordingInfo.recordingFormatSetting == DeviceOperation.RecMode.Pcm44kHz16bitMono)
            {
                ds7000BasicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS; ;
            }
        }
        
        public void SetDS7000BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            if (basicDisplayWndInfo == null)
            {
                return;
            }
            // Display window data is stored as is.
            ds7000BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        public void SetDS7000AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (advancedGeneralInfo == null)
            {
                return;
            }
            // Advanced general settings are stored as is.
            ds7000AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        public void SetDS7000AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (advancedDisplayInfo == null)
            {
                return;
            }
            ds7000AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();
            // When the lower area is LOCK, the four ds7000 button lists are passed to
            // ChangeFuncButtonForLockDisplayLowerArea, so ds7000FunctionButtonInfo must already
            // hold an object.
            if (ds7000AdvancedDisplayInfo.lowerAreaLockSetting == (LockSetting)DeviceOperation.LockSetting.LOCK)
            {
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS7000SecuritySetting(SecuritySetting securityInfo)
        {
            if (securityInfo == null)
            {
                return;
            }
            // Security settings are stored as is.
            ds7000SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }
        
        public void SetDS7000AuthorProfileList(AuthorProfileList authorInfo)
        {
            if (authorInfo == null)
            {
                return;
            }
            // Author profiles are stored as is.
            ds7000AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }
        
        public void SetDS7000WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            if (worktypeWndInfo == null)
            {
                return;
            }
            // Worktype window data is stored as is.
            ds7000WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }

        public void SetDS7000FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            if (folderInfo == null)
            {
                return;
            }
            ds7000FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();
            // Same Classic rule as the DS-5500 folder setter: all encryption flags go OFF, and a
            // null list is skipped.
            if ((DeviceOperation.DSSMode)ds7000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                if (ds7000FolderInfo.folderProperty.encryptionflgList != null)
                {
                    for (int i = 0; i < ds7000FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds7000FolderInfo.folderProperty.encryptionflgList[i] = (OnOffSetting)DeviceOperation.OnOffSetting.OFF;
                    }
                }
            }
        }

        public void SetDS7000DictationSetting(DictationSetting dictationInfo)
        {
            if (dictationInfo == null)
            {
                return;
            }
            ds7000DictationInfo = (DictationSetting)dictationInfo.Clone();
            // Does inline the same three steps as SetDssModeClassicData, without a device name:
            // Pcm44kHz16bitMono becomes DSS, folder encryption flags go OFF, and the four button
            // lists pass through ChangeFuncButtonForClassicDSS. ds7000BasicRecordingInfo,
            // ds7000FolderInfo and ds7000FunctionButtonInfo must already hold objects.
            if ((DeviceOperation.DSSMode)ds7000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                if ((DeviceOperation.RecMode)ds7000BasicRecordingInfo.recordingFormatSetting == DeviceOperation.RecMode.Pcm44kHz16bitMono)
                {
                    ds7000BasicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS;
                }
                if (ds7000FolderInfo.folderProperty.encryptionflgList != null)
                {
                    for(int i=0;i<ds7000FolderInfo.folderProperty.encryptionflgList.Length;i++)
                    {
                        ds7000FolderInfo.folderProperty.encryptionflgList[i] = (OnOffSetting)DeviceOperation.OnOffSetting.OFF;
                    }
                }
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS7000FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            if (funcButtonInfo == null)
            {
                return;
            }
            ds7000FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();
            // Classic adjustment first, then lock adjustment, in the same order as the DS-5500
            // setter. ds7000DictationInfo and ds7000AdvancedDisplayInfo must already hold objects.
            if ((DeviceOperation.DSSMode)ds7000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS(ds7000FunctionButtonInfo.functionAtStopModeList);
            }
            if (ds7000AdvancedDisplayInfo.lowerAreaLockSetting == (LockSetting)DeviceOperation.LockSetting.LOCK)
            {
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds7000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS7000HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            if (handsFreeInfo == null)
            {
                return;
            }
            // Hands-free data is stored as is.
            ds7000HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }

        // ==================================
        // setter for DS-9000
        // ==================================
        public void SetDS9000BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            if (basicGeneralInfo == null)
            {
                return;
            }
            // The DS-9000 setters mirror the DS-7000 ones, except that the Classic button rule
            // goes through ChangeFuncButtonForClassicDSS_DS9000.
            ds9000BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        public void SetDS9000BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            if (basicPlaybackInfo == null)
            {
                return;
            }
            // Playback settings are stored as is.
            ds9000BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }

        public void SetDS9000BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            if (basicRecordInfo == null)
            {
                return;
            }
            ds9000BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();
            // Example: with Classic mode stored and a new format of Pcm44kHz16bitMono, the stored
            // format becomes DSS. With any other mode, Pcm44kHz16bitMono is kept.
            if ((DeviceOperation.DSSMode)ds9000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss && 
                (DeviceOperation.RecMode)ds9000BasicRecordingInfo.recordingFormatSetting == DeviceOperation.RecMode.Pcm44kHz16bitMono)
            {
                ds9000BasicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS; 
            }
        }

        public void SetDS9000BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            if (basicDisplayWndInfo == null)
            {
                return;
            }
            // Display window data is stored as is.
            ds9000BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        public void SetDS9000AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (advancedGeneralInfo == null)
            {
                return;
            }
            // Advanced general settings are stored as is.
            ds9000AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        public void SetDS9000AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            if (advancedDisplayInfo == null)
            {
                return;
            }
            ds9000AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();
            // The lock adjustment uses the shared ChangeFuncButtonForLockDisplayLowerArea, not a
            // DS-9000 variant, so only the Classic rule differs per model.
            if (ds9000AdvancedDisplayInfo.lowerAreaLockSetting == (LockSetting)DeviceOperation.LockSetting.LOCK)
            {
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS9000SecuritySetting(SecuritySetting securityInfo)
        {
            if (securityInfo == null)
            {
                return;
            }
            // Security settings are stored as is.
            ds9000SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }

        public void SetDS9000AuthorProfileList(AuthorProfileList authorInfo)
        {
            if (authorInfo == null)
            {
                return;
            }
            // Author profiles are stored as is.
            ds9000AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }

        public void SetDS9000WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            if (worktypeWndInfo == null)
            {
                return;
            }
            // Worktype window data is stored as is.
            ds9000WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }

        public void SetDS9000FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            if (folderInfo == null)
            {
                return;
            }
            ds9000FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();
            // ds9000DictationInfo must already hold an object. In Classic mode each encryption
            // flag of the stored clone is set OFF.
            if ((DeviceOperation.DSSMode)ds9000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                if (ds9000FolderInfo.folderProperty.encryptionflgList != null)
                {
                    for (int i = 0; i < ds9000FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds9000FolderInfo.folderProperty.encryptionflgList[i] = (OnOffSetting)DeviceOperation.OnOffSetting.OFF;
                    }
                }
            }
        }

        public void SetDS9000DictationSetting(DictationSetting dictationInfo)
        {
            if (dictationInfo == null)
            {
                return;
            }
            ds9000DictationInfo = (DictationSetting)dictationInfo.Clone();
            // Same inline Classic steps as the DS-7000 dictation setter, reading the ds9000
            // fields, which must already hold objects.
            if ((DeviceOperation.DSSMode)ds9000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                if ((DeviceOperation.RecMode)ds9000BasicRecordingInfo.recordingFormatSetting == DeviceOperation.RecMode.Pcm44kHz16bitMono)
                {
                    ds9000BasicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS;
                }
                if (ds9000FolderInfo.folderProperty.encryptionflgList != null)
                {
                    for (int i = 0; i < ds9000FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        ds9000FolderInfo.folderProperty.encryptionflgList[i] = (OnOffSetting)DeviceOperation.OnOffSetting.OFF;
                    }
                }
                // The DS-9000 button lists go through ChangeFuncButtonForClassicDSS_DS9000 rather
                // than ChangeFuncButtonForClassicDSS, both here and in
                // SetDS9000FunctionButtonSetting.
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS9000FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            if (funcButtonInfo == null)
            {
                return;
            }
            ds9000FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();
            // Uses the DS-9000 Classic variant first, then the shared lock adjustment on the same
            // lists.
            if ((DeviceOperation.DSSMode)ds9000DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss)
            {
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(ds9000FunctionButtonInfo.functionAtStopModeList);
            }
            if (ds9000AdvancedDisplayInfo.lowerAreaLockSetting == (LockSetting)DeviceOperation.LockSetting.LOCK)
            {
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(ds9000FunctionButtonInfo.functionAtStopModeList);
            }
        }

        public void SetDS9000HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            if (handsFreeInfo == null)
            {
                return;
            }
            // Hands-free data is stored as is.
            ds9000HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }
        // ==================================
        // setter for DS-9100
        // ==================================
        public void SetDS9100BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            if (basicGeneralInfo == null)
            {
                return;
            }
            // The DS-9100 setters follow the DS-9000 pattern with ds9100 fields.
            ds9100BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        public void SetDS9100BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            if (basicPlaybackInfo == null)
            {
                return;
            }
            // Playback settings are stored as is.
            ds9100BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }

        public void SetDS9100BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            if (basicRecordInfo == null)
            {
                return;
            }
            ds9100BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();
            // Same two-condition rule as DS-7000 and DS-9000: only Pcm44kHz16bitMono in Classic
            // mode becomes DSS. ds9100DictationInfo must already hold an object.
            if ((DeviceOperation.DSSMode)ds9100DictationInfo.dssModeSetting == DeviceOperation.DSSMode.ClassicDss && 
                (DeviceOperation.RecMode)ds9100BasicRecordingInfo.recordingFormatSetting == DeviceOperation.RecMode.Pcm44kHz16bitMono)
            {
                ds9100BasicRecordingInfo.recordingFormatSetting = (RecMode)DeviceOperation.RecMode.DSS; ;
            }
        }

        public void SetDS9100BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            if (basicDisplayWndInfo == null)
            {
                return;
            }
            // Display window data is stored as is.
            ds9100BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        public void SetDS9100AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            if (advancedGeneralInfo == null)
            {
                return;
            }
            // Advanced general settings are stored as is, with no cross-field rule.
            ds9100AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }
    }
}
