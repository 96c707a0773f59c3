
/*
 * Holds the option dialog's settings for several models, one field per model and page, each
 * replaced by a setter that returns at once on null and otherwise stores what Clone or DeepClone
 * returns. For the DS-9100, DS-9500 and DS-3500, some setters also apply rules across pages. In
 * DSS_MODE_DICTATION, a WAV recording format becomes RECMODE_GP, folder encryption flags are
 * forced off and the button lists go through ChangeFuncButtonForClassicDSS_DS9000. An enabled
 * lower-area lock sends the lists through ChangeFuncButtonForLockDisplayLowerArea. Each rule runs
 * in both related setters, so it applies whichever arrives first. SetDeviceBasicData routes a
 * model name to a DS-2400 to DS-2800 setter.
 */
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// DS-9100/DS-9500の機器情報を管理するクラス
    /// </summary>
    public partial class DeviceInformationManager
    {
        /// <summary>
        /// DS-9100の表示・詳細設定を設定する
        /// </summary>
        /// <param name="advancedDisplayInfo">DS-9100詳細設定[表示]情報</param>
        public void SetDS9100AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            // A null argument returns before anything is stored, so the previously held DS-9100
            // display setting and the stored button lists stay exactly as they were.
            if (advancedDisplayInfo == null)
            {
                return;
            }

            // The lock check below reads this newly stored Clone result, not the argument, so the
            // field must be assigned before the check.
            ds9100AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();

            #region ＤＳ９１００

            // With LOCK_SETTING_ENABLE, the four DS-9100 button lists already held in
            // ds9100FunctionButtonInfo (new, play, rec, stop) are rewritten in place.
            // ds9100FunctionButtonInfo must already hold an object, or this dereference throws. If
            // the buttons arrive later, SetDS9100FunctionButtonSetting performs the same check
            // against this stored field.
            if (ds9100AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK_SETTING_ENABLE)
            {
                //表示部分ロック制御が設定された場合、モード毎のセッティングでファンクションボタンを操作禁止の設定にする
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtStopModeList);

            }

            #endregion ＤＳ９１００
        }

        /// <summary>
        /// DS-9100のセキュリティー情報を設定する。
        /// </summary>
        /// <param name="securityInfo">DS-9100のセキュリティー情報</param>
        public void SetDS9100SecuritySetting(SecuritySetting securityInfo)
        {
            // Null input is ignored and the stored DS-9100 security setting is kept.
            if (securityInfo == null)
            {
                return;
            }

            // Replaces the whole stored security object with the Clone result; no other field
            // depends on it in this class.
            ds9100SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }

        /// <summary>
        /// DS-9100のユーザーファイル情報を設定する。
        /// </summary>
        /// <param name="authorInfo">DS-9100のユーザーファイル情報</param>
        public void SetDS9100AuthorProfileList(AuthorProfileList authorInfo)
        {
            // Null input is ignored and the stored DS-9100 author profile list is kept.
            if (authorInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored author profile list; no cross-page rule
            // involves it.
            ds9100AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }

        /// <summary>
        /// DS-9100の文書種類情報を設定する。
        /// </summary>
        /// <param name="worktypeWndInfo">DS-9100の文書種類情報</param>
        public void SetDS9100WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            // Null input is ignored and the stored DS-9100 worktype data is kept.
            if (worktypeWndInfo == null)
            {
                return;
            }

            // Worktype data is held in the field spelled ds9100WorkytpeWndInfo, and readers must
            // use that exact name.
            ds9100WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }

        /// <summary>
        /// DS-9100の連携先の音声フォルダ情報を設定する。
        /// </summary>
        /// <param name="folderInfo">DS-9100の連携先の音声フォルダ情報</param>
        public void SetDS9100FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            // Null input is ignored, leaving both the stored folder list and its encryption flags
            // unchanged.
            if (folderInfo == null)
            {
                return;
            }

            // The flags loop below edits this stored clone, so the argument the caller passed in
            // is not the object being modified.
            this.ds9100FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();

            // This reads ds9100DictationInfo, so that field must already hold an object. When the
            // dictation setting is already stored, the flags are forced off here. When it arrives
            // later, SetDS9100DictationSetting forces them off on this stored list. A null flag
            // array skips the loop, and an empty array leaves nothing to change. Example: flags
            // {ON, OFF, ON} under DSS_MODE_DICTATION become {OFF, OFF, OFF}.
            if (this.ds9100DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION
                && this.ds9100FolderInfo.folderProperty.encryptionflgList != null)
            {
                // 連携先の音声フォルダの暗号化機能の有無をオフ固定にする。
                for (int i = 0; i < this.ds9100FolderInfo.folderProperty.encryptionflgList.Length; i++)
                {
                    this.ds9100FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.ON_OFF_OFF;
                }
            }
        }

        /// <summary>
        /// DS-9100の音声取込モードの設定を設定する。
        /// </summary>
        /// <param name="dictationInfo">DS9100の音声取込モードの設定</param>
        public void SetDS9100DictationSetting(DictationSetting dictationInfo)
        {
            // Null input is ignored, and none of the dependent recording, folder or button fields
            // is touched.
            if (dictationInfo == null)
            {
                return;
            }

            // Stored before the checks so that the folder and button setters, which test this
            // field, see the new mode on any later call.
            this.ds9100DictationInfo = (DictationSetting)dictationInfo.Clone();

            // 音声取込モードが「OFF」の場合
            if (this.ds9100DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // ds9100BasicRecordingInfo must already hold an object here. Only RECMODE_WAV is
                // replaced, and any other format stays as received. Example: in
                // DSS_MODE_DICTATION, a stored RECMODE_WAV becomes RECMODE_GP.
                if (this.ds9100BasicRecordingInfo.recordingFormatSetting == RecMode.RECMODE_WAV)
                {
                    // 機器から受信した録音形式がWAVの場合は汎用RECに変更する。
                    this.ds9100BasicRecordingInfo.recordingFormatSetting = RecMode.RECMODE_GP;
                }

                // This needs ds9100FolderInfo and its folderProperty to be non-null. It applies
                // the same reset as SetDS9100FolderPropertList, for folders stored before this
                // dictation setting arrived.
                if (this.ds9100FolderInfo.folderProperty.encryptionflgList != null)
                {
                    // 機器から受信した連携先の音声フォルダの暗号化機能の有無を無効にする。
                    for (int i = 0; i < this.ds9100FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        this.ds9100FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.ON_OFF_OFF;
                    }
                }

                // ＤＳＳデータ形式専用モードの場合、受信したファンクションに擬似ファンクションを設定する。
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtNewModeList);
                // The four lists are converted in place on the currently stored
                // ds9100FunctionButtonInfo. Button data set after this call is converted by
                // SetDS9100FunctionButtonSetting instead.
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtStopModeList);
            }
        }

        /// <summary>
        /// DS-9100のファンクションボタンの情報を設定する。
        /// </summary>
        /// <param name="funcButtonInfo">DS9100のファンクションボタンの情報</param>
        public void SetDS9100FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            // Null input is ignored, and the stored button lists keep any conversions already
            // applied to them.
            if (funcButtonInfo == null)
            {
                return;
            }

            // Both conversion blocks below act on this stored clone, so they must run after the
            // assignment.
            this.ds9100FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();

            // The classic-DSS conversion runs before the lock conversion, so when both apply, the
            // lock pass works on lists that are already converted. Swapping the two blocks changes
            // the input each conversion sees.
            if (this.ds9100DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // ＤＳＳデータ形式専用モードの場合、受信したファンクションに擬似ファンクションを設定する。
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9100FunctionButtonInfo.functionAtStopModeList);
            }

            #region ＤＳ９１００

            // This needs ds9100AdvancedDisplayInfo to be non-null. It applies to newly received
            // buttons the same lock pass that SetDS9100AdvancedDisplaySetting applies to buttons
            // already stored.
            if (this.ds9100AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK_SETTING_ENABLE)
            {
                //表示部分ロック制御が設定された場合、モード毎のセッティングでファンクションボタンを操作禁止の設定にする
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9100FunctionButtonInfo.functionAtStopModeList);

            }

            #endregion ＤＳ９１００
        }

        /// <summary>
        /// DS-9100のハンズフリー機能情報を設定する。
        /// </summary>
        /// <param name="handsFreeInfo">DS-9100のハンズフリー機能情報</param>
        public void SetDS9100HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            // Null input is ignored and the stored DS-9100 hands-free data is kept.
            if (handsFreeInfo == null)
            {
                return;
            }

            // Hands-free data is held in the field spelled ds9100HansFreeWndInfo, and readers must
            // use that exact name.
            ds9100HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }

        /// <summary>
        /// DS-9500の基本／全般設定を設定する
        /// </summary>
        /// <param name="basicGeneralInfo">DS-9500基本設定[全般]情報</param>
        public void SetDS9500BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-9500 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-9500 general setting; no other field is
            // changed.
            ds9500BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-9500の基本／再生設定を設定する
        /// </summary>
        /// <param name="basicPlaybackInfo">DS-9500基本設定[再生]情報</param>
        public void SetDS9500BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            // Null input is ignored and the stored DS-9500 playback setting is kept.
            if (basicPlaybackInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored playback setting; no cross-page rule involves
            // it.
            ds9500BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }

        /// <summary>
        /// DS-9500の基本／録音設定を設定する
        /// </summary>
        /// <param name="basicRecordInfo">DS-9500基本設定[録音]情報</param>
        public void SetDS9500BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            // Null input is ignored, so a WAV format already converted to RECMODE_GP stays
            // converted.
            if (basicRecordInfo == null)
            {
                return;
            }

            // The format check below edits this stored clone, not the caller's argument.
            ds9500BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();

            // 音声取込モードが「OFF」の場合
            if (this.ds9500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // This runs only when ds9500DictationInfo, which must already hold an object, is
                // DSS_MODE_DICTATION. Example: a received RECMODE_WAV is stored as RECMODE_GP,
                // while under any other mode WAV is kept. SetDS9500DictationSetting applies the
                // same change when the mode arrives later.
                if (this.ds9500BasicRecordingInfo.recordingFormatSetting == RecMode.RECMODE_WAV)
                {
                    // 機器から受信した録音形式がWAVの場合は汎用RECに変更する。
                    this.ds9500BasicRecordingInfo.recordingFormatSetting = RecMode.RECMODE_GP;
                }
            }
        }

        /// <summary>
        /// DS-9500の基本／表示設定を設定する
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-9500基本設定[表示]情報</param>
        public void SetDS9500BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-9500 basic display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored basic display data. The lower-area lock is read
            // from the advanced display setting, not from this field.
            ds9500BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-9500の詳細／全般設定を設定する
        /// </summary>
        /// <param name="advancedGeneralInfo">DS-9500詳細設定[全般]情報</param>
        public void SetDS9500AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            // Null input is ignored and the stored DS-9500 advanced general setting is kept.
            if (advancedGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored advanced general setting; no other field is
            // changed.
            ds9500AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-9500の詳細／表示設定を設定する
        /// </summary>
        /// <param name="advancedDisplayInfo">DS-9500詳細設定[表示]情報</param>
        public void SetDS9500AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            // Null input is ignored, so the stored lock flag and any button lists already locked
            // stay as they are.
            if (advancedDisplayInfo == null)
            {
                return;
            }

            // The lock check below reads this new stored clone.
            ds9500AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();

            #region ＤＳ９５００


            // The DS-9500 has a fifth list, functionAtListModeList, so its lock pass covers five
            // lists, against four for the DS-9100 and DS-3500. A list added to the model must be
            // added here and in SetDS9500FunctionButtonSetting. ds9500FunctionButtonInfo must
            // already hold an object.
            if (ds9500AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK_SETTING_ENABLE)
            {
                //表示部分ロック制御が設定された場合、モード毎のセッティングでファンクションボタンを操作禁止の設定にする
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtStopModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtListModeList);

            }

            #endregion ＤＳ９５００
        }

        /// <summary>
        /// DS-9500の基本／セキュリティー設定を設定する
        /// </summary>
        /// <param name="securityInfo">DS-9500のセキュリティー情報</param>
        public void SetDS9500SecuritySetting(SecuritySetting securityInfo)
        {
            // Null input is ignored and the stored DS-9500 security setting is kept.
            if (securityInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored security setting; no other field is changed.
            ds9500SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }

        /// <summary>
        /// DS-9500のユーザーファイル情報を設定する。
        /// </summary>
        /// <param name="authorInfo">DS-9500のユーザーファイル情報</param>
        public void SetDS9500AuthorProfileList(AuthorProfileList authorInfo)
        {
            // Null input is ignored and the stored DS-9500 author profile list is kept.
            if (authorInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored author profile list; no cross-page rule
            // involves it.
            ds9500AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }

        /// <summary>
        /// DS-9500の文書種類情報を設定する。
        /// </summary>
        /// <param name="worktypeWndInfo">DS-9500の文書種類情報</param>
        public void SetDS9500WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            // Null input is ignored and the stored DS-9500 worktype data is kept.
            if (worktypeWndInfo == null)
            {
                return;
            }

            // Worktype data is held in the field spelled ds9500WorkytpeWndInfo.
            ds9500WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }

        /// <summary>
        /// DS-9500の連携先の音声フォルダ情報を設定する。
        /// </summary>
        /// <param name="folderInfo">DS-9500の連携先の音声フォルダ情報</param>
        public void SetDS9500FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            // Null input is ignored, leaving the stored folders and their flags unchanged.
            if (folderInfo == null)
            {
                return;
            }

            // The flags loop below edits this stored clone.
            this.ds9500FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();

            // This needs ds9500DictationInfo to be non-null. Under DSS_MODE_DICTATION every entry
            // of a non-null flag array becomes ON_OFF_OFF, and a null array skips the loop.
            // SetDS9500DictationSetting covers the case where the mode arrives after the folders.
            if (this.ds9500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION
                && this.ds9500FolderInfo.folderProperty.encryptionflgList != null)
            {
                // 連携先の音声フォルダの暗号化機能の有無をオフ固定にする。
                for (int i = 0; i < this.ds9500FolderInfo.folderProperty.encryptionflgList.Length; i++)
                {
                    this.ds9500FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.ON_OFF_OFF;
                }
            }
        }

        /// <summary>
        /// DS-9500の音声取込モードの設定を設定する。
        /// </summary>
        /// <param name="dictationInfo">DS9500の音声取込モードの設定</param>
        public void SetDS9500DictationSetting(DictationSetting dictationInfo)
        {
            // Null input is ignored, and none of the dependent recording, folder or button fields
            // is touched.
            if (dictationInfo == null)
            {
                return;
            }

            // Stored first so that the recording, folder and button setters, which test this
            // field, see the new mode on later calls.
            this.ds9500DictationInfo = (DictationSetting)dictationInfo.Clone();

            // 音声取込モードが「OFF」の場合
            if (this.ds9500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // ds9500BasicRecordingInfo must already hold an object. Only RECMODE_WAV is
                // changed, to RECMODE_GP, and other formats are left as received.
                if (this.ds9500BasicRecordingInfo.recordingFormatSetting == RecMode.RECMODE_WAV)
                {
                    // 機器から受信した録音形式がWAVの場合は汎用RECに変更する。
                    this.ds9500BasicRecordingInfo.recordingFormatSetting = RecMode.RECMODE_GP;
                }

                // This needs ds9500FolderInfo and its folderProperty to be non-null. It resets
                // flags on folders stored before this mode arrived.
                if (this.ds9500FolderInfo.folderProperty.encryptionflgList != null)
                {
                    // 機器から受信した連携先の音声フォルダの暗号化機能の有無を無効にする。
                    for (int i = 0; i < this.ds9500FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        this.ds9500FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.ON_OFF_OFF;
                    }
                }

                // ＤＳＳデータ形式専用モードの場合、受信したファンクションに擬似ファンクションを設定する。
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtStopModeList);
                // The list-mode list is converted as well. The DS-9100 and DS-3500 paths stop at
                // the stop-mode list.
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtListModeList);

            }
        }

        /// <summary>
        /// DS-9500のファンクションボタンの情報を設定する。
        /// </summary>
        /// <param name="funcButtonInfo">DS9500のファンクションボタンの情報</param>
        public void SetDS9500FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            // Null input is ignored, and the stored lists keep any conversions already applied to
            // them.
            if (funcButtonInfo == null)
            {
                return;
            }

            // Both conversion blocks below rewrite lists inside this stored clone.
            this.ds9500FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();

            // The classic-DSS conversion covers all five DS-9500 lists and runs before the lock
            // pass, so the lock pass sees converted lists.
            if (this.ds9500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // ＤＳＳデータ形式専用モードの場合、受信したファンクションに擬似ファンクションを設定する。
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtStopModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds9500FunctionButtonInfo.functionAtListModeList);
            }

            #region ＤＳ９５００

            // This needs ds9500AdvancedDisplayInfo to be non-null. It is the same five-list lock
            // pass as in SetDS9500AdvancedDisplaySetting, applied here to buttons received after
            // the display setting.
            if (this.ds9500AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK_SETTING_ENABLE)
            {
                //表示部分ロック制御が設定された場合、モード毎のセッティングでファンクションボタンを操作禁止の設定にする
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtStopModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds9500FunctionButtonInfo.functionAtListModeList);

            }

            #endregion ＤＳ９５００
        }

        /// <summary>
        /// DS-9500のハンズフリー機能情報を設定する。
        /// </summary>
        /// <param name="handsFreeInfo">DS-9500のハンズフリー機能情報</param>
        public void SetDS9500HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            // Null input is ignored and the stored DS-9500 hands-free data is kept.
            if (handsFreeInfo == null)
            {
                return;
            }

            // Hands-free data is held in the field spelled ds9500HansFreeWndInfo.
            ds9500HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }

        /// <summary>
        /// DS-9500の詳細／無線DL設定を設定する
        /// </summary>
        /// <param name="advancedWirelessDownloadWndInfo">DS-9500詳細設定[無線DL]情報</param>
        public void SetDS9500AdvancedWirelessDownloadWndData(AdvancedWirelessDownload advancedWirelessDownloadWndInfo)
        {
            // Null input is ignored and the stored wireless download data is kept.
            if (advancedWirelessDownloadWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored wireless download data; no other field is
            // changed.
            ds9500AdvancedWirelessDownloadWndInfo = (AdvancedWirelessDownload)advancedWirelessDownloadWndInfo.Clone();
        }

        /// <summary>
        /// DS-9500の詳細／ネットワーク設定を設定する
        /// </summary>
        /// <param name="advancedNetworkList">DS-9500詳細設定[ネットワーク]情報</param>
        public void SetDS9500AdvancedNetworkList(AdvancedNetworkList advancedNetworkList)
        {
            // Null input is ignored and the stored network list is kept.
            if (advancedNetworkList == null)
            {
                return;
            }

            // This setter calls DeepClone where most setters here call Clone, as do the two mail
            // setters below, and the result needs no cast.
            ds9500AdvancedNetworkListInfo = advancedNetworkList.DeepClone();
        }

        /// <summary>
        /// DS-9500の詳細／Ｅメールを設定する
        /// </summary>
        /// <param name="advancedMailWndInfo">DS-9500詳細設定[Ｅメール]情報</param>
        public void SetDS9500AdvancedMailWndData(AdvancedMail advancedMailWndInfo)
        {
            // Null input is ignored and the stored advanced mail data is kept.
            if (advancedMailWndInfo == null)
            {
                return;
            }

            // Stores the DeepClone result; no other field depends on the mail data.
            ds9500AdvancedMailWndInfo = advancedMailWndInfo.DeepClone();
        }

        /// <summary>
        /// DS-9500の基本／Ｅメールを設定する
        /// </summary>
        /// <param name="basicMailWndInfo">DS-9500基本設定[Ｅメール]情報</param>
        public void SetDS9500BasicMailWndData(BasicEmail basicMailWndInfo)
        {
            // Null input is ignored and the stored basic mail data is kept.
            if (basicMailWndInfo == null)
            {
                return;
            }

            // Stores the DeepClone result of the basic mail data.
            ds9500BasicMailWndInfo = basicMailWndInfo.DeepClone();
        }


        #region ＤＳ３５００／ＤＳ３６００


            #region ＤＳ－３５００ 初期設定画面

        /// <summary>
        /// DS-3500の基本／全般情報を設定する。
        /// </summary>
        /// <param name="basicGeneralInfo">DS-3500の基本／全般情報</param>
        public void SetDS3500BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-3500 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-3500 general setting.
            ds3500BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-3500の基本／再生情報を設定する。
        /// </summary>
        /// <param name="basicPlaybackInfo">DS-3500の基本／再生情報</param>
        public void SetDS3500BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            // Null input is ignored and the stored DS-3500 playback setting is kept.
            if (basicPlaybackInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored playback setting; no cross-page rule involves
            // it.
            ds3500BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }


        /// <summary>
        /// DS-3500の基本／録音情報を設定する。
        /// </summary>
        /// <param name="basicRecordInfo">DS-3500の基本／録音情報</param>
        public void SetDS3500BasicRecordingSetting(BasicRecordingSetting basicRecordInfo)
        {
            // Null input is ignored, so an earlier WAV-to-RECMODE_GP change stays in place.
            if (basicRecordInfo == null)
            {
                return;
            }

            // The format check below edits this stored clone.
            ds3500BasicRecordingInfo = (BasicRecordingSetting)basicRecordInfo.Clone();

            // 音声取込モードが「OFF」の場合
            if (this.ds3500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // This needs ds3500DictationInfo to be non-null. Under DSS_MODE_DICTATION a
                // received RECMODE_WAV is stored as RECMODE_GP, and under any other mode it stays
                // WAV.
                if (this.ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.RECMODE_WAV)
                {
                    // 機器から受信した録音形式がWAVの場合は汎用RECに変更する。
                    this.ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.RECMODE_GP;
                }
            }
        }
        /// <summary>
        /// DS-3500の基本／表示部分情報を設定する。
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-3500の基本／表示部分情報</param>
        public void SetDS3500BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-3500 basic display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored basic display data. The lock flag lives in the
            // advanced display setting.
            ds3500BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-3500の詳細／全般情報を設定する。
        /// </summary>
        /// <param name="advancedGeneralInfo">DS-3500の詳細／全般情報</param>
        public void SetDS3500AdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneralInfo)
        {
            // Null input is ignored and the stored DS-3500 advanced general setting is kept.
            if (advancedGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored advanced general setting.
            ds3500AdvancedGeneralInfo = (AdvancedGeneralSetting)advancedGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-3500の詳細／表示情報を設定する。
        /// </summary>
        /// <param name="advancedDisplayInfo">DS-3500の詳細／表示情報</param>
        public void SetDS3500AdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplayInfo)
        {
            // Null input is ignored, leaving the stored lock flag and the button lists unchanged.
            if (advancedDisplayInfo == null)
            {
                return;
            }

            // The lock check below reads this new stored clone.
            ds3500AdvancedDisplayInfo = (AdvancedDisplaySetting)advancedDisplayInfo.Clone();

            // This needs ds3500FunctionButtonInfo to be non-null. Like the DS-9100, only the new,
            // play, rec and stop lists are locked.
            if (ds3500AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK_SETTING_ENABLE)
            {
                //表示部分ロック制御が設定された場合、モード毎のセッティングでファンクションボタンを操作禁止の設定にする
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtStopModeList);

            }
        }

        /// <summary>
        /// DS-3500のセキュリティー情報を設定する。
        /// </summary>
        /// <param name="securityInfo">DS-3500のセキュリティー情報</param>
        public void SetDS3500SecuritySetting(SecuritySetting securityInfo)
        {
            // Null input is ignored and the stored DS-3500 security setting is kept.
            if (securityInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored security setting.
            ds3500SecurityInfo = (SecuritySetting)securityInfo.Clone();
        }

        /// <summary>
        /// DS-3500のユーザーファイル情報を設定する。
        /// </summary>
        /// <param name="authorInfo">DS-3500のユーザーファイル情報</param>
        public void SetDS3500AuthorProfileList(AuthorProfileList authorInfo)
        {
            // Null input is ignored and the stored DS-3500 author profile list is kept.
            if (authorInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored author profile list.
            ds3500AuthorProfileInfo = (AuthorProfileList)authorInfo.Clone();
        }

        /// <summary>
        /// DS-3500の文書種類情報を設定する。
        /// </summary>
        /// <param name="worktypeWndInfo">DS-3500の文書種類情報</param>
        public void SetDS3500WorktypeList(WorktypeListWndData worktypeWndInfo)
        {
            // Null input is ignored and the stored DS-3500 worktype data is kept.
            if (worktypeWndInfo == null)
            {
                return;
            }

            // Worktype data is held in the field spelled ds3500WorkytpeWndInfo.
            ds3500WorkytpeWndInfo = (WorktypeListWndData)worktypeWndInfo.Clone();
        }

        /// <summary>
        /// DS-3500の連携先の音声フォルダ情報を設定する。
        /// </summary>
        /// <param name="folderInfo">DS-3500の連携先の音声フォルダ情報</param>
        public void SetDS3500FolderPropertList(FolderPropertyListWithWorktypeID folderInfo)
        {
            // Null input is ignored, leaving the stored folders and their flags unchanged.
            if (folderInfo == null)
            {
                return;
            }

            // The flags loop below edits this stored clone.
            this.ds3500FolderInfo = (FolderPropertyListWithWorktypeID)folderInfo.Clone();

            // This needs ds3500DictationInfo to be non-null. Under DSS_MODE_DICTATION every flag
            // becomes ON_OFF_OFF, and a null array skips the loop. SetDS3500DictationSetting
            // covers the case where the mode arrives after the folders.
            if (this.ds3500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION
                && this.ds3500FolderInfo.folderProperty.encryptionflgList != null)
            {
                // 連携先の音声フォルダの暗号化機能の有無をオフ固定にする。
                for (int i = 0; i < this.ds3500FolderInfo.folderProperty.encryptionflgList.Length; i++)
                {
                    this.ds3500FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.ON_OFF_OFF;
                }
            }
        }

        /// <summary>
        /// DS-3500の音声取込モードの設定情報を設定する。
        /// </summary>
        /// <param name="dictationInfo">DS-3500音声取込モードの設定情報</param>
        public void SetDS3500DictationSetting(DictationSetting dictationInfo)
        {
            // Null input is ignored, and no dependent field is touched.
            if (dictationInfo == null)
            {
                return;
            }

            // Stored first so that the recording, folder and button setters see the new mode on
            // later calls.
            this.ds3500DictationInfo = (DictationSetting)dictationInfo.Clone();

            // 音声取込モードが「OFF」の場合
            if (this.ds3500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // ds3500BasicRecordingInfo must already hold an object. Only WAV is changed, to
                // RECMODE_GP.
                if (this.ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.RECMODE_WAV)
                {
                    // 機器から受信した録音形式がWAVの場合は汎用RECに変更する。
                    this.ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.RECMODE_GP;
                }

                // This needs ds3500FolderInfo and its folderProperty to be non-null. It resets
                // flags on folders that were stored earlier.
                if (this.ds3500FolderInfo.folderProperty.encryptionflgList != null)
                {
                    // 機器から受信した連携先の音声フォルダの暗号化機能の有無を無効にする。
                    for (int i = 0; i < this.ds3500FolderInfo.folderProperty.encryptionflgList.Length; i++)
                    {
                        this.ds3500FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.ON_OFF_OFF;
                    }
                }

                // ＤＳＳデータ形式専用モードの場合、受信したファンクションに擬似ファンクションを設定する。
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtNewModeList);
                // The four DS-3500 lists are converted in place, and there is no list-mode list
                // for this model.
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtStopModeList);
            }
        }

        /// <summary>
        /// DS-3500のファンクションボタンの情報を設定する。
        /// </summary>
        /// <param name="funcButtonInfo">DS-3500のファンクションボタンの情報</param>
        public void SetDS3500FunctionButtonSetting(FunctionButtonSetting funcButtonInfo)
        {
            // Null input is ignored. That includes the REC button mode, which is otherwise copied
            // at the end of this setter.
            if (funcButtonInfo == null)
            {
                return;
            }

            // The conversion blocks below rewrite lists inside this stored clone.
            this.ds3500FunctionButtonInfo = (FunctionButtonSetting)funcButtonInfo.Clone();

            // The classic-DSS conversion runs before the lock pass, so the lock pass sees
            // converted lists.
            if (this.ds3500DictationInfo.dssModeSetting == DSSMode.DSS_MODE_DICTATION)
            {
                // ＤＳＳデータ形式専用モードの場合、受信したファンクションに擬似ファンクションを設定する。
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtNewModeList);
                // Only four lists are converted for the DS-3500.
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForClassicDSS_DS9000(this.ds3500FunctionButtonInfo.functionAtStopModeList);
            }

            // This needs ds3500AdvancedDisplayInfo to be non-null. After this block the last step
            // takes recButtonModeSetting directly from the argument, so the stored value is the
            // caller's own rather than the clone's.
            if (this.ds3500AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LOCK_SETTING_ENABLE)
            {
                //表示部分ロック制御が設定された場合、モード毎のセッティングでファンクションボタンを操作禁止の設定にする
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtNewModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtPlayModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtRecModeList);
                ChangeFuncButtonForLockDisplayLowerArea(this.ds3500FunctionButtonInfo.functionAtStopModeList);

            }

            // DS3500はRECボタンモードの設定をREClite登録有無から取得するため
            ds3500FunctionButtonInfo.recButtonModeSetting = funcButtonInfo.recButtonModeSetting;
        }

        /// <summary>
        /// DS-3500のハンズフリー情報を設定する。
        /// </summary>
        /// <param name="handsFreeInfo">DS-3500のハンズフリー情報</param>
        public void SetDS3500HandsFreeSetting(HandsFreeWndData handsFreeInfo)
        {
            // Null input is ignored and the stored DS-3500 hands-free data is kept.
            if (handsFreeInfo == null)
            {
                return;
            }

            // Hands-free data is held in the field spelled ds3500HansFreeWndInfo.
            ds3500HansFreeWndInfo = (HandsFreeWndData)handsFreeInfo.Clone();
        }


        #region ＤＳ－３５００ 基本情報取得

        #region Basic Data

        /// <summary>
        /// 指定された機種の機器基本情報を設定する。
        /// </summary>
        /// <param name="deviceName">機種名</param>
        /// <param name="basicInfo">機器情報</param>
        public void SetDeviceBasicData(string deviceName, DeviceBasicData basicInfo)
        {
            // Only these five device names are matched. Any other name leaves every stored value
            // unchanged.
            if (deviceName == this._deviceNameDS2400)
            {
                // basicInfo is passed on without a null check, and each target setter ignores
                // null, so a null with a matching name changes nothing. String == compares
                // ordinally and is case-sensitive, so a name differing only in case matches no
                // branch.
                SetDS2400DeviceBasicData(basicInfo);
            }
            else if (deviceName == this._deviceNameDS2500)
            {
                SetDS2500DeviceBasicData(basicInfo);
            }
            else if (deviceName == this._deviceNameDS2600)
            {
                SetDS2600DeviceBasicData(basicInfo);
            }
            else if (deviceName == this._deviceNameDS2700)
            {
                SetDS2700DeviceBasicData(basicInfo);
            }
            else if (deviceName == this._deviceNameDS2800)
            {
                // Branches are tested in order and the first match wins, so if two name fields
                // held the same string, only the earlier model would receive the data.
                SetDS2800DeviceBasicData(basicInfo);
            }
        }

        #endregion

        #region DS-2400

        /// <summary>
        /// DS-2400基本設定の機器情報を設定する
        /// </summary>
        /// <param name="basicInfo">DS-2400基本設定の機器情報</param>
        public void SetDS2400DeviceBasicData(DeviceBasicData basicInfo)
        {
            // Null input is ignored and the stored DS-2400 basic data is kept.
            if (basicInfo == null)
            {
                return;
            }

            // SetDeviceBasicData reaches this setter when the name equals _deviceNameDS2400, and
            // the Clone result replaces the stored data.
            ds2400BasicInfo = (DeviceBasicData)basicInfo.Clone();
        }

        /// <summary>
        /// DS-2400の基本／全般設定を設定する
        /// </summary>
        /// <param name="basicGeneralInfo">DS-2400基本設定[全般]情報</param>
        public void SetDS2400BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-2400 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2400 general setting.
            ds2400BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-2400の基本／表示部分設定を設定する
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-2400基本設定[表示]情報</param>
        public void SetDS2400BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-2400 display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2400 display data.
            ds2400BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-2400の基本／録音設定を設定する
        /// </summary>
        /// <param name="basicRecordingSetting">DS-2400基本設定[録音]情報</param>
        public void SetDS2400BasicRecordingSetting(BasicRecordingSetting basicRecordingSetting)
        {
            // Null input is ignored and the stored DS-2400 recording setting is kept. Unlike the
            // DS-9500 and DS-3500, no WAV conversion is applied for this model.
            if (basicRecordingSetting == null)
            {
                return;
            }

            // Stored in ds2400BasicRecordingSetting, whose name ends in Setting rather than Info,
            // unlike the other models' recording fields.
            ds2400BasicRecordingSetting = (BasicRecordingSetting)basicRecordingSetting.Clone();
        }

        #endregion

        #region DS-2500

        /// <summary>
        /// DS-2500基本設定の機器情報を設定する
        /// </summary>
        /// <param name="basicInfo">DS-2500基本設定の機器情報</param>
        public void SetDS2500DeviceBasicData(DeviceBasicData basicInfo)
        {
            // Null input is ignored and the stored DS-2500 basic data is kept.
            if (basicInfo == null)
            {
                return;
            }

            // Reached from SetDeviceBasicData when the name equals _deviceNameDS2500.
            ds2500BasicInfo = (DeviceBasicData)basicInfo.Clone();
        }

        /// <summary>
        /// DS-2500の基本／全般設定を設定する
        /// </summary>
        /// <param name="basicGeneralInfo">DS-2500基本設定[全般]情報</param>
        public void SetDS2500BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-2500 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2500 general setting.
            ds2500BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-2500の基本／表示部分設定を設定する
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-2500基本設定[表示]情報</param>
        public void SetDS2500BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-2500 display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2500 display data.
            ds2500BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-2500の基本／録音設定を設定する
        /// </summary>
        /// <param name="basicRecordingSetting">DS-2500基本設定[録音]情報</param>
        public void SetDS2500BasicRecordingSetting(BasicRecordingSetting basicRecordingSetting)
        {
            // Null input is ignored, and no format conversion is applied for this model.
            if (basicRecordingSetting == null)
            {
                return;
            }

            // Stored in ds2500BasicRecordingSetting.
            ds2500BasicRecordingSetting = (BasicRecordingSetting)basicRecordingSetting.Clone();
        }

        #endregion

        #region DS-2600

        /// <summary>
        /// DS-2600基本設定の機器情報を設定する
        /// </summary>
        /// <param name="basicInfo">DS-2600基本設定の機器情報</param>
        public void SetDS2600DeviceBasicData(DeviceBasicData basicInfo)
        {
            // Null input is ignored and the stored DS-2600 basic data is kept.
            if (basicInfo == null)
            {
                return;
            }

            // Reached from SetDeviceBasicData when the name equals _deviceNameDS2600.
            ds2600BasicInfo = (DeviceBasicData)basicInfo.Clone();
        }

        /// <summary>
        /// DS-2600の基本／全般設定を設定する
        /// </summary>
        /// <param name="basicGeneralInfo">DS-2600基本設定[全般]情報</param>
        public void SetDS2600BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-2600 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2600 general setting.
            ds2600BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-2600の基本／表示部分設定を設定する
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-2600基本設定[表示]情報</param>
        public void SetDS2600BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-2600 display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2600 display data.
            ds2600BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-2600の基本／録音設定を設定する
        /// </summary>
        /// <param name="basicRecordingSetting">DS-2600基本設定[録音]情報</param>
        public void SetDS2600BasicRecordingSetting(BasicRecordingSetting basicRecordingSetting)
        {
            // Null input is ignored, and no format conversion is applied for this model.
            if (basicRecordingSetting == null)
            {
                return;
            }

            // Stored in ds2600BasicRecordingSetting.
            ds2600BasicRecordingSetting = (BasicRecordingSetting)basicRecordingSetting.Clone();
        }

        #endregion

        #region DS-2700

        /// <summary>
        /// DS-2700基本設定の機器情報を設定する
        /// </summary>
        /// <param name="basicInfo">DS-2700基本設定の機器情報</param>
        public void SetDS2700DeviceBasicData(DeviceBasicData basicInfo)
        {
            // Null input is ignored and the stored DS-2700 basic data is kept.
            if (basicInfo == null)
            {
                return;
            }

            // Reached from SetDeviceBasicData when the name equals _deviceNameDS2700.
            ds2700BasicInfo = (DeviceBasicData)basicInfo.Clone();
        }

        /// <summary>
        /// DS-2700の基本／全般設定を設定する
        /// </summary>
        /// <param name="basicGeneralInfo">DS-2700基本設定[全般]情報</param>
        public void SetDS2700BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-2700 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2700 general setting.
            ds2700BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-2700の基本／表示部分設定を設定する
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-2700基本設定[表示]情報</param>
        public void SetDS2700BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-2700 display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2700 display data.
            ds2700BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-2700の基本／録音設定を設定する
        /// </summary>
        /// <param name="basicRecordingSetting">DS-2700基本設定[録音]情報</param>
        public void SetDS2700BasicRecordingSetting(BasicRecordingSetting basicRecordingSetting)
        {
            // Null input is ignored, and no format conversion is applied for this model.
            if (basicRecordingSetting == null)
            {
                return;
            }

            // Stored in ds2700BasicRecordingSetting.
            ds2700BasicRecordingSetting = (BasicRecordingSetting)basicRecordingSetting.Clone();
        }

        #endregion

        #region DS-2800

        /// <summary>
        /// DS-2800基本設定の機器情報を設定する
        /// </summary>
        /// <param name="basicInfo">DS-2800基本設定の機器情報</param>
        public void SetDS2800DeviceBasicData(DeviceBasicData basicInfo)
        {
            // Null input is ignored and the stored DS-2800 basic data is kept.
            if (basicInfo == null)
            {
                return;
            }

            // Reached from SetDeviceBasicData when the name equals _deviceNameDS2800, the last
            // name that method tests.
            ds2800BasicInfo = (DeviceBasicData)basicInfo.Clone();
        }

        /// <summary>
        /// DS-2800の基本／全般設定を設定する
        /// </summary>
        /// <param name="basicGeneralInfo">DS-2800基本設定[全般]情報</param>
        public void SetDS2800BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-2800 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2800 general setting.
            ds2800BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-2800の基本／表示部分設定を設定する
        /// </summary>
        /// <param name="basicDisplayWndInfo">DS-2800基本設定[表示]情報</param>
        public void SetDS2800BasicDisplayWndData(BasicDisplayWndData basicDisplayWndInfo)
        {
            // Null input is ignored and the stored DS-2800 display data is kept.
            if (basicDisplayWndInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-2800 display data.
            ds2800BasicDisplayWndInfo = (BasicDisplayWndData)basicDisplayWndInfo.Clone();
        }

        /// <summary>
        /// DS-2800の基本／録音設定を設定する
        /// </summary>
        /// <param name="basicRecordingSetting">DS-2800基本設定[録音]情報</param>
        public void SetDS2800BasicRecordingSetting(BasicRecordingSetting basicRecordingSetting)
        {
            // Null input is ignored, and no format conversion is applied for this model.
            if (basicRecordingSetting == null)
            {
                return;
            }

            // Stored in ds2800BasicRecordingSetting.
            ds2800BasicRecordingSetting = (BasicRecordingSetting)basicRecordingSetting.Clone();
        }


        #endregion

        #endregion

        #endregion ＤＳ－３５００ 初期設定画面

        #region ＤＳ－３４００ 基本情報取得
        /// <summary>
        /// DS-3400の基本／全般情報を設定する。
        /// </summary>
        /// <param name="basicGeneralInfo">DS-3400の基本／全般情報</param>
        public void SetDS3400BasicGeneralSetting(BasicGeneralSetting basicGeneralInfo)
        {
            // Null input is ignored and the stored DS-3400 general setting is kept.
            if (basicGeneralInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-3400 general setting; no other field is
            // changed.
            ds3400BasicGeneralInfo = (BasicGeneralSetting)basicGeneralInfo.Clone();
        }

        /// <summary>
        /// DS-3400の基本／再生情報を設定する。
        /// </summary>
        /// <param name="basicPlaybackInfo">DS-3400の基本／再生情報</param>
        public void SetDS3400BasicPlaybackSetting(BasicPlaybackSetting basicPlaybackInfo)
        {
            // Null input is ignored and the stored DS-3400 playback setting is kept.
            if (basicPlaybackInfo == null)
            {
                return;
            }

            // The Clone result replaces the stored DS-3400 playback setting; no cross-page rule
            // involves it.
            ds3400BasicPlaybackInfo = (BasicPlaybackSetting)basicPlaybackInfo.Clone();
        }
        #endregion
        #endregion
    }
}
