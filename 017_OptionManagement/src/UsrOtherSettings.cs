/*
 * Wraps the other_settings XML document in typed properties. Each property pairs with a private
 * XPath constant and reads or writes that node through the XmlData base helpers getValue,
 * getUintValue and setValue on the XmlDocument given to the constructor. Numbers are kept as
 * decimal text, enum settings pass through uint, and update-check times pass through a fixed text
 * pattern. The To, Cc, Bcc and FTP profile lists are stored as child elements under list nodes.
 * Their setters rebuild those children and then also rewrite a companion single value, so
 * assigning a list changes two places in the document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Other下Xmlのデータ構造クラス
    /// </summary>
    public class UsrOtherSettings : XmlData
    {
        #region 定数
        #region other設定XPath
        // グリッドリンク
        private const string strGridlinesXPath = "/other_settings/gridlines/@enabled";
        
        // フィルター
        private const string strFilterXPath = "/other_settings/filter/@enabled";
        
        // インラインエディット
        private const string strInlineEditXPath = "/other_settings/inline_edit/@enabled";
        
        // ノイズキャンセリング
        private const string strNoiseCancellationXPath = "/other_settings/noise_cancellation/@value";
        
        // 音量
        private const string strVolumeXPath = "/other_settings/volume/@value";
        
        // 速度
        private const string strSpeedXPath = "/other_settings/speed/@value";

        // 指示/コメントモード
        private const string strInstructionCommentModeXPath = "/other_settings/instruction_comment_mode/@enabled";
        
        // 送信メールプロフィール
        private const string strSentEmailProfileXPath = "/other_settings/sent_email_profile/@value";
        
        // 送受信
        private const string strSendReceiveXPath = "/other_settings/send_receive/@value";
        
        // ホットキー
        private const string strHotKeyXPath = "/other_settings/hot_key/@enabled";
        
        // アイコンサイズ
        private const string strIconSizeXPath = "/other_settings/icon_size/@value";
        
        // 録音ファイル変換登録
        private const string strConvertFormatXPath = "/other_settings/convert_format/@value";
    
        // 追加書式
        private const string strAdditionalFormatXPath = "/other_settings/additional_format/@value";
        
        #region 前回選択したフォルダ
        // インポートから
        private const string strLastDirectoriesImportFromXPath = "/other_settings/last_directories/import_from";
        
        // Import for
        private const string strLastDirectoriesImportForXPath = "/other_settings/last_directories/import_for";
        
        // エクスポート
        private const string strLastDirectoriesExportXPath = "/other_settings/last_directories/export";
        
        // 変換登録
        private const string strLastDirectoriesConvertXPath = "/other_settings/last_directories/convert";
        #endregion

        // 出力オーディオチャンネル
        private const string strAudioChannelXPath = "/other_settings/audio_channel/@value";
        
        // 清書タイプ
        private const string strTranscribeTypeXPath = "/other_settings/transcribe_type/@value";
        
        // エクスポート後に削除
        private const string strExportOriginalDeleteXPath = "/other_settings/export_original_delete/@value";
        #endregion
        #region 音声再生設定XPath
        // 再生中の音声の音程
        private const string strToneXPath = "/other_settings/tone/@value";

        // 再生中の音声の時間軸の変化
        private const string strTimeScaleXPath = "/other_settings/time_scale/@value";
        #endregion
        #region ダイアログ再生成XPath
        // 結合形式
        private const string strJoinFileFormatXPath = "/other_settings/join_file_format/@value";
        
        // 話者を選択する
        private const string strSelectSpeakerXPath = "/other_settings/select_speaker/@value";
        
        #region インポートダイアログ
        // インポートダイアログ - ファイルタイプ
        private const string strImportDialogFileTypeXPath = "/other_settings/import_dialog/file_type/@value";
        
        // インポートダイアログ - デフォルト設定
        private const string strImportDialogDefaultSettingXPath = "/other_settings/import_dialog/default_setting/@value";
        #endregion
        #region エクスポートダイアログ
        // エクスポートダイアログ - 削除削除オプション
        private const string strExportDialogDeleteOptionXPath = "/other_settings/export_dialog/delete_option/@value";
        
        // エクスポートダイアログ - デフォルト設定
        private const string strExportDialogDefaultSettingXPath = "/other_settings/export_dialog/default_setting/@value";
        
        // エクスポートダイアログ - デフォルトのエクスポートパス
        private const string strExportDialogDefaultPathXPath = "/other_settings/export_dialog/default_path/@value";
        #endregion
        #region 分割ダイアログ
        // 分割ダイアログ - 分割範囲表示設定
        private const string strSplitDialogDisplayRangeXPath = "/other_settings/split_dialog/display_range/@value";
        
        // 分割ダイアログ - ファイルタイプ
        private const string strSplitDialogFileTypeXPath = "/other_settings/split_dialog/file_type/@value";
        #endregion
        #region パスワード入力ダイアログ
        // パスワード入力ダイアログ - デフォルト設定
        private const string strInputPasswordDialogDefaultSettingXPath = "/other_settings/input_password_dialog/default_setting/@value";
        #endregion
        #region ステータス変更ダイアログ
        // ステータス変更ダイアログ - ステータス種別
        private const string strChangeStatusDialogStatusXPath = "/other_settings/change_status_dialog/status_type/@value";
        #endregion
        #region ツールバーカスタマイズダイアログ
        // ツールバーカスタマイズダイアログ - ツールバー種別
        private const string strToolbarCustomizeDialogToolbarTypeXPath = "/other_settings/toolbar_customize_dialog/toolbar_type/@value";
        #endregion
        #region 列のカスタマイズダイアログ
        // 列のカスタマイズ - フォルダータイプ
        private const string strColumnCustomizeDialogFolderTypeXPath = "/other_settings/column_customize_dialog/folder_type/@value";
        #endregion
        #region 再生成時に表示するダイアログの選択ー
        // マイクを選択する
        private const string strSelectMicrophoneXPath = "/other_settings/select_microphone/@value";
        #endregion
        #region 編集 ⇒ Job Dataで開くダイアログ
        // 編集 ⇒ Job Data - 音声の再生を開始する
        private const string strEditJobDataDialogAutoPlayXPath = "/other_settings/edit_job_data_dialog/auto_play/@value";
        
        // 編集 ⇒ Job Data - スキャンした結果を反映を行う
        private const string strEditJobDataDialogBarCodeScanXPath = "/other_settings/edit_job_data_dialog/bar_code_scan/@value";
        
        // 編集 ⇒ Job Data - Foot ControllerのSTART/STOPを行う
        private const string strEditJobDataDialogUseTransponderXPath = "/other_settings/edit_job_data_dialog/use_transponder/@value";
        #endregion
        #endregion
        #region アップデート
    
        // 前回チェック日 - DMのアップデートをチェックした日
        private const string strLastUpdateCheckDictationModuleXPath = "/other_settings/last_update_check/dictation_module/@value";

        // 前回チェック日 - デバイスファームのアップデートをチェックした日
        private const string strLastUpdateCheckDeviceFirmwareXPath = "/other_settings/last_update_check/device_firmware/@value";

        // 前回チェック日 - 清書モジュールのアップデートをチェックした日
        private const string strLastUpdateCheckTranscriptionModuleXPath = "/other_settings/last_update_check/transcription_module/@value";

        #endregion
        #region Recent used Job Dataの登録
        // Author
        private const string strEditJobDataAuthorXPath = "/other_settings/edit_job_data/author/@value";
        
        // Workｔype
        private const string strEditJobDataWorkTypeXPath = "/other_settings/edit_job_data/work_type/@value";
        #endregion
        #region Send via email
        // プロフィール
        private const string strSendViaEmailProfileXPath = "/other_settings/send_via_email/profile";
        
        // 宛先(To)
        private const string strSendViaEmailToXPath = "/other_settings/send_via_email/to";
        
        // 宛先(To)リスト
        private const string strSendViaEmailToListXPath = "/other_settings/send_via_email/tolist";
        
        // 宛先(Cc)
        private const string strSendViaEmailCcXPath = "/other_settings/send_via_email/cc";
        
        // 宛先(Cc)リスト
        private const string strSendViaEmailCcListXPath = "/other_settings/send_via_email/cclist";
        
        // 宛先(Bcc)
        private const string strSendViaEmailBccXPath = "/other_settings/send_via_email/bcc";
        
        // 宛先(Bcc)リスト
        private const string strSendViaEmailBccListXPath = "/other_settings/send_via_email/bcclist";
        
        // 件名
        private const string strSendViaEmailSubjectXPath = "/other_settings/send_via_email/subject";
        
        // 本文
        private const string strSendViaEmailBodyXPath = "/other_settings/send_via_email/body";
        #endregion

        #region 前回選択したSend via FTPのプロフィール
        // プロフィール
        private const string strSendViaFtpProfileXPath = "/other_settings/send_via_ftp/profile";

        // プロフィールリスト
        private const string strSendViaFtpPrpfileListXPath = "/other_settings/send_via_ftp/profilelist";
        #endregion

        // Microphone sensitivity
        private const string strMicrophoneSensitivityXPath = "/other_settings/microphone_sensitivity/@value";

        // Audio capture
        private const string strAudioCaptureFormatXPath = "/other_settings/audio_capture/@format";
        /// <summary>
        /// Format and folder are two attributes of one audio_capture element. emAudioCaptureFormat
        /// converts the format through AudioFormat, while uiAudioCaptureFolder keeps the folder as
        /// a plain uint.
        /// </summary>
        private const string strAudioCaptureFolderXPath = "/other_settings/audio_capture/@folder";

        // Video conference recording
        private const string strVideoConferenceRecordingFormatXPath = "/other_settings/video_conference_recording/@format";
        /// <summary>
        /// This folder attribute sits on the same video_conference_recording element as the format
        /// attribute above. It is read and written as a uint by uiVideoConferenceRecordingFolder.
        /// </summary>
        private const string strVideoConferenceRecordingFolderXPath = "/other_settings/video_conference_recording/@folder";

        #region 前回選択したフォルダおよびファイル
        /// <summary>
        /// The folder of the last selection is an attribute on last_select and is exposed as a uint
        /// by uiLastSelectFolder.
        /// </summary>
        private const string strLastSelectFolderXPath = "/other_settings/last_select/@folder";

        /// <summary>
        /// The file of the last selection is a second attribute on the same last_select element.
        /// Unlike the folder, it is kept as text.
        /// </summary>
        private const string strLastSelectFileXPath = "/other_settings/last_select/@file";
        #endregion

        // DS7000に機器登録済みかどうか
        private const string strCustomizedDS7000ConnectedXPath = "/other_settings/custom_ds7000_connected/@value";

        // DS7000の設定の終了状態
        private const string strStartUpOptionsAlreadyStartedXPath = "/other_settings/start_up_options/@already_started";
        /// <summary>
        /// This second attribute on start_up_options is read and written as a uint by
        /// uiAfterUpdrad. The XPath must match the attribute name in the document exactly as
        /// written here, or the value is not found.
        /// </summary>
        private const string strStartUpOptionsAfterUpgradXPath = "/other_settings/start_up_options/@after_upgrad";

        // WCSのダウンロードの動作方法設定
        private const string strWCSDownloadDoNotShowXPath = "/other_settings/wcs_download_confirmation/donot_show/@value";
        private const string strWCSDownloadLastSelectionXPath = "/other_settings/wcs_download_confirmation/last_selection/@value";

        #region XmlCookie
        /// <summary>
        /// SetMailAddressList removes the leading slash with Substring(1) to get the element name
        /// mailaddressinfo. The list getters append that same name to their list paths, so each
        /// entry the setter writes is the one read back.
        /// </summary>
        private const string strMailAddressInfoXPath = "/mailaddressinfo";       // メールアドレス（XmlCookie）
        /// <summary>
        /// The attribute XPaths below are relative to one mailaddressinfo entry node and are passed
        /// to SelectSingleNode in GetMailAddressList. Each one must name the same attribute that
        /// SetMailAddressList writes with the bare names further down.
        /// </summary>
        private const string strMailAddressInfoNameXPath = "@name";               // 名前
        private const string strMailAddressInfoEMailAddressXPath = "@emailaddress";  // メールアドレス
        private const string strMailAddressInfoEntryIDXPath = "@entryid";         // EntryId
        private const string strMailAddressInfoNotesIDXPath = "@notesid";         // NotesId
        private const string strMailAddressInfoNotesAddressBookXPath = "@notesaddressbook";  // Notesアドレス帳
        /// <summary>
        /// This attribute is read into strType and written back from strType. The text is copied as
        /// it is, with no check of its value.
        /// </summary>
        private const string strMailAddressInfoTypeXPath = "@type";         // メールの種類（Outlook/Notes）
        /// <summary>
        /// This follows the same pattern as the mail entries. Substring(1) turns it into the
        /// element name ftpinfo for SetFTPProfileList, and the FTP list getter looks for ftpinfo
        /// children under profilelist.
        /// </summary>
        private const string strFTPInfoXPath = "/ftpinfo";       // FTP・プロフィール情報（XmlCookie）
        private const string strFTPInfoNameXPath = "@name";                 // 名前
        /// <summary>
        /// This is the relative XPath of the server address attribute on one ftpinfo entry. It
        /// matches the bare name address that SetFTPProfileList writes.
        /// </summary>
        private const string strFTPInfoAddrsesXPath = "@address";   // サーバーアドレス
        private const string strFTPInfoProfileXPath = "@profile";                 // プロフィール
        private const string strName = "name";
        private const string strEMailAddress = "emailaddress";
        private const string strEntryId = "entryid";
        private const string strNotesId = "notesid";
        private const string strNotesAddressBook = "notesaddressbook";
        private const string strType = "type";
        private const string strProfileId = "profileid";
        private const string strAddress = "address";
        private const string strProfile = "profile";
        #endregion
        #endregion

        // 日付変換フォーマット
        private const string cstrCnvFormat = "yyyy'/'MM'/'dd' 'HH':'mm':'ss";

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">設定のXmlドキュメント</param>
        public UsrOtherSettings(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
        #endregion

        #region プロパティー
        /// <summary>
        /// グリッドリンク
        /// </summary>
        public uint uiGridlines
        {
            // Reads the enabled attribute as a number through the base getUintValue. The result
            // for a missing or non-numeric attribute is whatever that helper returns.
            get
            {
                return getUintValue(strGridlinesXPath);
            }
            // Stores the number as decimal text, so 1 becomes "1", and any uint survives the round
            // trip through the attribute unchanged.
            set
            {
                setValue(strGridlinesXPath, value.ToString());
            }
        }

        /// <summary>
        /// フィルター
        /// </summary>
        public uint uiFilter
        {
            get
            {
                return getUintValue(strFilterXPath);
            }
            set
            {
                setValue(strFilterXPath, value.ToString());
            }
        }

        /// <summary>
        /// インラインエディット
        /// </summary>
        public uint uiInlineEdit
        {
            get
            {
                // Like the other enabled flags, this is held as a full uint, not a bool. Values
                // other than 0 and 1 are kept and returned as they are.
                return getUintValue(strInlineEditXPath);
            }
            set
            {
                setValue(strInlineEditXPath, value.ToString());
            }
        }

        /// <summary>
        /// ノイズキャンセリング
        /// </summary>
        public uint uiNoiseCancellation
        {
            get
            {
                // The value attribute goes through the same uint conversion as the enabled
                // attributes. Only the attribute name in the XPath differs.
                return getUintValue(strNoiseCancellationXPath);
            }
            set
            {
                setValue(strNoiseCancellationXPath, value.ToString());
            }
        }

        /// <summary>
        /// 音量
        /// </summary>
        public uint uiVolume
        {
            get
            {
                return getUintValue(strVolumeXPath);
            }
            set
            {
                // No range is enforced here: any uint is written as its decimal text, and limits
                // on volume must be applied by the caller.
                setValue(strVolumeXPath, value.ToString());
            }
        }

        /// <summary>
        /// 速度
        /// </summary>
        public uint uiSpeed
        {
            get
            {
                return getUintValue(strSpeedXPath);
            }
            set
            {
                // Any uint is accepted and written as decimal text; this setter checks no bounds
                // on the speed value.
                setValue(strSpeedXPath, value.ToString());
            }
        }

        /// <summary>
        /// 指示/コメントモード
        /// </summary>
        public uint uiInstructionCommentMode
        {
            get
            {
                return getUintValue(strInstructionCommentModeXPath);
            }
            set
            {
                setValue(strInstructionCommentModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// 送信メールプロフィール
        /// </summary>
        public uint uiSentEmailProfile
        {
            get
            {
                // This profile setting is a number stored in the value attribute. It is separate
                // from the send_via_email profile element further down.
                return getUintValue(strSentEmailProfileXPath);
            }
            set
            {
                setValue(strSentEmailProfileXPath, value.ToString());
            }
        }

        /// <summary>
        /// 送受信
        /// </summary>
        public uint uiSendReceive
        {
            get
            {
                return getUintValue(strSendReceiveXPath);
            }
            set
            {
                setValue(strSendReceiveXPath, value.ToString());
            }
        }

        /// <summary>
        /// ホットキー
        /// </summary>
        public uint uiHotKey
        {
            get
            {
                return getUintValue(strHotKeyXPath);
            }
            set
            {
                setValue(strHotKeyXPath, value.ToString());
            }
        }

        /// <summary>
        /// アイコンサイズ
        /// </summary>
        public uint uiIconSize
        {
            get
            {
                // Returns whatever number getUintValue reads. Icon sizes are not mapped to any
                // enum here.
                return getUintValue(strIconSizeXPath);
            }
            set
            {
                setValue(strIconSizeXPath, value.ToString());
            }
        }

        /// <summary>
        /// 録音ファイル変換登録
        /// </summary>
        public string strConvertFormat 
        {
            get 
            {
                return String.Empty;
            }
            set 
            { 
            }
        }

        /// <summary>
        /// 録音ファイル変換登録
        /// </summary>
        public AudioFormat emConvertFormat
        {
            // Parses the stored text as a uint. Empty, negative, non-numeric or oversized text
            // makes TryParse fail, and the getter then returns AudioFormat.None.
            get
            {
                // 文字列型で保持されているので整数型(UInt)に変換して、さらにAudioFormat型へキャスト
                uint uiConvertFormat = 0;
                if (!UInt32.TryParse(this.getValue(strConvertFormatXPath), out uiConvertFormat))
                {
                    return AudioFormat.None;
                }
                // The parsed number is cast without checking that AudioFormat defines it, so
                // stored text 7 yields (AudioFormat)7 even if no member has that value.
                return (AudioFormat)uiConvertFormat;
            }
            // Writes the enum's numeric value as text, the reverse of the getter. Any member
            // round-trips, because the getter casts the same number back.
            set
            {
                // AudioFormat型で受けとり、文字列型(Int)にキャストして設定する
                uint uiConvertFormat = (uint)value;
                this.setValue(strConvertFormatXPath, uiConvertFormat.ToString());
            }
        }
        /// <summary>
        /// 追加書式
        /// </summary>
        public string strAdditionalFormat 
        {
            get 
            {
                // Additional format is kept as raw text with no conversion in either direction.
                return getValue(strAdditionalFormatXPath);
            }
            set 
            { 
                setValue(strAdditionalFormatXPath, value);
            }
        }
        #region 前回選択したフォルダ
        /// <summary>
        /// 前回選択したフォルダ
        /// </summary>
        public string strLastDirectoriesImportFrom 
        {
            get 
            {
                // This XPath has no @ part, so it targets the import_from element itself rather
                // than an attribute. getValue and setValue work on that element.
                return getValue(strLastDirectoriesImportFromXPath);
            }
            set 
            {
                setValue(strLastDirectoriesImportFromXPath, value);
            }
        }

        /// <summary>
        /// 前回選択したフォルダ
        /// </summary>
        public string strLastDirectoriesImportFor 
        {
            get 
            {
                // Like the other last_directories entries, this reads an element rather than an
                // attribute and returns the stored path text unchanged.
                return getValue(strLastDirectoriesImportForXPath);
            }
            set 
            {
                setValue(strLastDirectoriesImportForXPath, value);
            }
        }

        /// <summary>
        /// 前回選択したフォルダ
        /// </summary>
        public string strLastDirectoriesExport 
        {
            get 
            {
                return getValue(strLastDirectoriesExportXPath);
            }
            set 
            {
                // Writes the export folder path as given. No check is made that the folder exists.
                setValue(strLastDirectoriesExportXPath, value);
            }
        }

        /// <summary>
        /// 前回選択したフォルダ
        /// </summary>
        public string strLastDirectoriesConvert
        {
            get
            {
                return getValue(strLastDirectoriesConvertXPath);
            }
            set
            {
                // Stores the last folder used for conversion, again on an element rather than an
                // attribute.
                setValue(strLastDirectoriesConvertXPath, value);
            }
        }
        #endregion

        /// <summary>
        /// 出力オーディオチャンネル
        /// </summary>
        public uint uiAudioChannel
        {
            get
            {
                // Returns the channel setting as a plain uint. No mapping to channel counts is
                // done here.
                return getUintValue(strAudioChannelXPath);
            }
            set
            {
                setValue(strAudioChannelXPath, value.ToString());
            }
        }

        /// <summary>
        /// 清書タイプ
        /// </summary>
        public uint uiTranscribeType
        {
            get
            {
                // Returns the transcribe type as a uint code. It is not cast to any enum in this
                // class.
                return getUintValue(strTranscribeTypeXPath);
            }
            set
            {
                setValue(strTranscribeTypeXPath, value.ToString());
            }
        }

        /// <summary>
        /// エクスポート後に削除
        /// </summary>
        public uint uiExportOriginalDelete
        {
            get
            {
                return getUintValue(strExportOriginalDeleteXPath);
            }
            set
            {
                // Any uint is stored; this setter does not restrict the delete-after-export flag
                // to 0 or 1.
                setValue(strExportOriginalDeleteXPath, value.ToString());
            }
        }

        #region 音声再生設定
        /// <summary>
        /// 再生中の音声の音程
        /// </summary>
        public uint uiTone
        {
            get
            {
                // Pitch is read as an unsigned number, so negative pitch values cannot be
                // represented through this property.
                return getUintValue(strToneXPath);
            }
            set
            {
                setValue(strToneXPath, value.ToString());
            }
        }

        /// <summary>
        /// 再生中の音声の時間軸の変化
        /// </summary>
        public uint uiTimeScale
        {
            get
            {
                // Reads the time scale as a uint, like uiTone. Both come from value attributes
                // directly under other_settings.
                return getUintValue(strTimeScaleXPath);
            }
            set
            {
                setValue(strTimeScaleXPath, value.ToString());
            }
        }
        #endregion
        #region ダイアログ再生成
        /// <summary>
        /// 結合形式
        /// </summary>
        public uint uiJoinFileFormat
        {
            get
            {
                // Join format is kept as a uint code. Unlike emSplitDialogFileType, it is not
                // converted to AudioFormat.
                return getUintValue(strJoinFileFormatXPath);
            }
            set
            {
                setValue(strJoinFileFormatXPath, value.ToString());
            }
        }

        /// <summary>
        /// 話者を選択する
        /// </summary>
        public uint uiSelectSpeaker
        {
            get
            {
                // Stores the speaker-selection choice as a number under the value attribute.
                return getUintValue(strSelectSpeakerXPath);
            }
            set
            {
                setValue(strSelectSpeakerXPath, value.ToString());
            }
        }

        #region インポートダイアログ
        /// <summary>
        /// インポートダイアログ - ファイルタイプ
        /// </summary>
        public string strImportDialogFileType
        {
            get
            {
                // The import dialog file type stays as text. The split dialog's file type, by
                // contrast, is converted to AudioFormat.
                return getValue(strImportDialogFileTypeXPath);
            }
            set
            {
                setValue(strImportDialogFileTypeXPath, value);
            }
        }

        /// <summary>
        /// インポートダイアログ - デフォルト設定
        /// </summary>
        public uint uiImportDialogDefaultSetting
        {
            get
            {
                // Returns the import dialog's default choice as a uint read through getUintValue.
                return getUintValue(strImportDialogDefaultSettingXPath);
            }
            set
            {
                setValue(strImportDialogDefaultSettingXPath, value.ToString());
            }
        }
        #endregion

        #region エクスポートダイアログ
        /// <summary>
        /// エクスポートダイアログ - 削除削除オプション
        /// </summary>
        public uint uiExportDialogDeleteOption
        {
            get
            {
                // Reads the export dialog delete option. This is a separate node from
                // export_original_delete, so the two settings can differ.
                return getUintValue(strExportDialogDeleteOptionXPath);
            }
            set
            {
                setValue(strExportDialogDeleteOptionXPath, value.ToString());
            }
        }

        /// <summary>
        /// エクスポートダイアログ - デフォルト設定
        /// </summary>
        public uint uiExportDialogDefaultSetting
        {
            get
            {
                // Returns the export dialog default choice as stored. No enum conversion is done.
                return getUintValue(strExportDialogDefaultSettingXPath);
            }
            set
            {
                setValue(strExportDialogDefaultSettingXPath, value.ToString());
            }
        }

        /// <summary>
        /// エクスポートダイアログ - デフォルトのエクスポートパス
        /// </summary>
        public string strExportDialogDefaultPath
        {
            get
            {
                return getValue(strExportDialogDefaultPathXPath);
            }
            // ToString on a string returns the same text, so the path is stored exactly as given.
            set
            {
                setValue(strExportDialogDefaultPathXPath, value.ToString());
            }
        }
        #endregion

        #region 分割ダイアログ
        /// <summary>
        /// 分割ダイアログ - 分割範囲表示設定
        /// </summary>
        public uint uiSplitDialogDisplayRange
        {
            get
            {
                // Holds the split dialog's range display mode as a uint.
                return getUintValue(strSplitDialogDisplayRangeXPath);
            }
            set
            {
                setValue(strSplitDialogDisplayRangeXPath, value.ToString());
            }
        }

        /// <summary>
        /// 分割ダイアログ - ファイルタイプ
        /// </summary>
        public AudioFormat emSplitDialogFileType
        {
            // Uses the same parse-or-None rule as emConvertFormat. Text that is not a valid uint
            // gives AudioFormat.None.
            get
            {
                // 文字列型で保持されているので整数型(UInt)に変換して、さらにAudioFormat型へキャスト
                uint uiSplitDialogFileType = 0;
                if (!UInt32.TryParse(this.getValue(strSplitDialogFileTypeXPath), out uiSplitDialogFileType))
                {
                    return AudioFormat.None;
                }
                return (AudioFormat)uiSplitDialogFileType;
            }
            // Stores the enum as its numeric text, so reading it back through the getter gives the
            // same member.
            set
            {
                // AudioFormat型で受けとり、文字列型(Int)にキャストして設定する
                uint uiSplitDialogFileType = (uint)value;
                this.setValue(strSplitDialogFileTypeXPath, uiSplitDialogFileType.ToString());
            }
        }
        #endregion

        #region パスワード入力ダイアログ
        /// <summary>
        /// パスワード入力ダイアログ - デフォルト設定
        /// </summary>
        public uint uiInputPasswordDialogDefaultSetting
        {
            get
            {
                // Reads the password dialog default choice as a uint.
                return getUintValue(strInputPasswordDialogDefaultSettingXPath);
            }
            set
            {
                setValue(strInputPasswordDialogDefaultSettingXPath, value.ToString());
            }
        }
        #endregion

        #region ステータス変更ダイアログ
        /// <summary>
        /// ステータス変更ダイアログ - ステータス種別
        /// </summary>
        public uint uiChangeStatusDialogStatusType
        {
            get
            {
                // The property is named StatusType, but the XPath points at the status_type
                // element of change_status_dialog.
                return getUintValue(strChangeStatusDialogStatusXPath);
            }
            set
            {
                setValue(strChangeStatusDialogStatusXPath, value.ToString());
            }
        }
        #endregion

        #region ツールバーカスタマイズダイアログ
        /// <summary>
        /// ツールバーカスタマイズダイアログ - ツールバー種別
        /// </summary>
        public uint uiToolbarCustomizeDialogToolbarType
        {
            get
            {
                // Returns the toolbar type code last chosen in the customize dialog.
                return getUintValue(strToolbarCustomizeDialogToolbarTypeXPath);
            }
            set
            {
                setValue(strToolbarCustomizeDialogToolbarTypeXPath, value.ToString());
            }
        }
        #endregion

        #region 列のカスタマイズダイアログ
        /// <summary>
        /// 列のカスタマイズダイアログ - フォルダータイプ
        /// </summary>
        public FolderType emColumnCustomizeDialogFolderType
        {
            // Same pattern as the AudioFormat properties, with FolderType.None as the result for
            // text that does not parse as a uint.
            get
            {
                // 文字列型で保持されているので整数型(UInt)に変換して、さらにFolderType型へキャスト
                uint uiFolderType = 0;
                if (!UInt32.TryParse(this.getValue(strColumnCustomizeDialogFolderTypeXPath), out uiFolderType))
                {
                    return FolderType.None;
                }
                // As with AudioFormat, the number is cast without checking that FolderType defines
                // it.
                return (FolderType)uiFolderType;
            }
            set
            {
                // FolderType型で受けとり、文字列型(Int)にキャストして設定する
                uint uiFolderType = (uint)value;
                this.setValue(strColumnCustomizeDialogFolderTypeXPath, uiFolderType.ToString());
            }
        }
        #endregion

        #region 再生成時に表示するダイアログの選択
        /// <summary>
        /// マイクを選択する
        /// </summary>
        public uint uiSelectMicrophone
        {
            get
            {
                // Stores whether the microphone selection dialog is shown, as a uint code.
                return getUintValue(strSelectMicrophoneXPath);
            }
            set
            {
                setValue(strSelectMicrophoneXPath, value.ToString());
            }
        }
        #endregion

        #region 編集 ⇒ Job Dataで開くダイアログ
        /// <summary>
        /// 編集 ⇒ Job Data - 音声の再生を開始する
        /// </summary>
        public uint uiEditJobDataDialogAutoPlay
        {
            get
            {
                // The auto play choice for the Job Data dialog is stored as a uint.
                return getUintValue(strEditJobDataDialogAutoPlayXPath);
            }
            set
            {
                setValue(strEditJobDataDialogAutoPlayXPath, value.ToString());
            }
        }

        /// <summary>
        /// 編集 ⇒ Job Data - スキャンした結果を反映を行う
        /// </summary>
        public uint uiEditJobDataDialogBarCodeScan
        {
            get
            {
                // The bar code scan choice is stored the same way, under edit_job_data_dialog.
                return getUintValue(strEditJobDataDialogBarCodeScanXPath);
            }
            set
            {
                setValue(strEditJobDataDialogBarCodeScanXPath, value.ToString());
            }
        }

        /// <summary>
        /// 編集 ⇒ Job Data - Foot ControllerのSTART/STOPを行う
        /// </summary>
        public uint uiEditJobDataDialogUseTransponder
        {
            get
            {
                // The transponder choice is the third uint flag under the edit_job_data_dialog
                // element.
                return getUintValue(strEditJobDataDialogUseTransponderXPath);
            }
            set
            {
                setValue(strEditJobDataDialogUseTransponderXPath, value.ToString());
            }
        }
        #endregion
        #endregion
        #region アップデート
        /// <summary>
        /// 前回チェック日 - DMのアップデートをチェックした日
        /// </summary>
        public DateTime dtLastUpdateCheckDictationModule
        {
            // Parses the stored text through CnvStrToDt. A missing, empty or differently formatted
            // value gives DateTime.MinValue instead of throwing.
            get
            {
                return CnvStrToDt(this.getValue(strLastUpdateCheckDictationModuleXPath));
            }
            // Only whole seconds are written. The fraction of a second and the DateTimeKind are
            // not kept, so a value read back can differ in those parts.
            set
            {
                setValue(strLastUpdateCheckDictationModuleXPath, CnvDtToStr(value));
            }
        }

        /// <summary>
        /// 前回チェック日 - デバイスファームのアップデートをチェックした日
        /// </summary>
        public DateTime dtLastUpdateCheckDeviceFirmware
        {
            get
            {
                // Same conversion as the dictation module date. A value that cannot be parsed
                // reads back as DateTime.MinValue.
                return CnvStrToDt(this.getValue(strLastUpdateCheckDeviceFirmwareXPath));
            }
            set
            {
                setValue(strLastUpdateCheckDeviceFirmwareXPath, CnvDtToStr(value));
            }
        }

        /// <summary>
        /// 前回チェック日 - 清書モジュールのアップデートをチェックした日
        /// </summary>
        public DateTime dtLastUpdateCheckTranscriptionModule
        {
            get
            {
                return CnvStrToDt(this.getValue(strLastUpdateCheckTranscriptionModuleXPath));
            }
            set
            {
                // Writes the transcription module check time in the same fixed pattern, so
                // CnvStrToDt can read it back.
                setValue(strLastUpdateCheckTranscriptionModuleXPath, CnvDtToStr(value));
            }
        }
        #endregion
        #region Recent used Job Dataの登録
        /// <summary>
        /// Author
        /// </summary>
        public string strEditJobDataAuthor {
            get {
                // Reads the author as text from the value attribute of edit_job_data/author.
                return getValue(strEditJobDataAuthorXPath);
            }
            set { 
                setValue(strEditJobDataAuthorXPath, value.ToString()); 
            }
        }

        /// <summary>
        /// Work Type
        /// </summary>
        public string strEditJobDataWorkType {
            get {
                return getValue(strEditJobDataWorkTypeXPath);
            }
            set {
                // ToString on a string returns the same text, so the work type is stored
                // unchanged.
                setValue(strEditJobDataWorkTypeXPath, value.ToString()); 
            }
        }
        #endregion
        #region Send via email
        /// <summary>
        /// プロフィール
        /// </summary>
        public uint uiSendViaEmailProfile
        {
            get
            {
                // This XPath selects the profile element itself, not an attribute. Its text is
                // converted to uint by getUintValue.
                return getUintValue(strSendViaEmailProfileXPath);
            }
            set
            {
                setValue(strSendViaEmailProfileXPath, value.ToString());
            }
        }

        /// <summary>
        /// 宛先(To)
        /// </summary>
        public string strSendViaEmailTo 
        {
            get 
            {
                // Holds the joined display text that arrSendViaEmailToList's setter builds. It can
                // also be set directly, and then it no longer matches the tolist entries.
                return getValue(strSendViaEmailToXPath);
            }
            set 
            {
                setValue(strSendViaEmailToXPath, value.ToString());
            }
        }
        
        /// <summary>
        /// 宛先(To)
        /// </summary>
        public ArrayList arrSendViaEmailToList
        {
            // Builds a new ArrayList of CfgWfMailAddressInfo from the tolist children on every
            // call. Changes made to the returned list reach the document only when the list is
            // assigned back through the setter.
            get
            {
                ArrayList arrMailAddressList = null;
                // This literal is the tolist path plus the entry element name that
                // SetMailAddressList writes, so the getter reads exactly the entries the setter
                // created.
                string strMailAddressListXPath = "/other_settings/send_via_email/tolist/mailaddressinfo";
                GetMailAddressList(strMailAddressListXPath, out arrMailAddressList);
                return arrMailAddressList;
            }
            // Rewrites the tolist entries first, then builds the display string from the same list
            // and stores it in strSendViaEmailTo, so the two stay in step.
            set
            {
                SetMailAddressList(strSendViaEmailToListXPath, value);

                List<string> lstTemp = new List<string>();
                foreach (CfgWfMailAddressInfo addressInfo in value)
                {
                    // Each entry becomes Name(Address), and the entries are joined with
                    // semicolons. For example, entries N1/E1 and N2/E2 give N1(E1);N2(E2), while
                    // an empty list stores an empty string.
                    lstTemp.Add(String.Format("{0}({1})", addressInfo.strName, addressInfo.strEmailAddress));
                }
                strSendViaEmailTo = String.Join(";", lstTemp.ToArray());
            }
        }
        
        /// <summary>
        /// 宛先(Cc)
        /// </summary>
        public string strSendViaEmailCc
        {
            get
            {
                // Returns the stored Cc display text, which the Cc list setter rewrites whenever
                // the list is assigned.
                return getValue(strSendViaEmailCcXPath);
            }
            set
            {
                setValue(strSendViaEmailCcXPath, value.ToString());
            }
        }
        
        /// <summary>
        /// 宛先(Cc)
        /// </summary>
        public ArrayList arrSendViaEmailCcList
        {
            // Reads the Cc entries from the cclist children named mailaddressinfo. The result is a
            // new list built on each call.
            get
            {
                ArrayList arrMailAddressList;
                string strMailAddressListXPath = "/other_settings/send_via_email/cclist/mailaddressinfo";
                GetMailAddressList(strMailAddressListXPath, out arrMailAddressList);
                return arrMailAddressList;
            }
            set
            {
                // The Cc list node is rebuilt first, and then the Name(Address) text joined with
                // semicolons replaces strSendViaEmailCc.
                SetMailAddressList(strSendViaEmailCcListXPath, value);

                List<string> lstTemp = new List<string>();
                foreach (CfgWfMailAddressInfo addressInfo in value)
                {
                    lstTemp.Add(String.Format("{0}({1})", addressInfo.strName, addressInfo.strEmailAddress));
                }
                strSendViaEmailCc = String.Join(";", lstTemp.ToArray());
            }
        }
        
        /// <summary>
        /// 宛先(Bcc)
        /// </summary>
        public string strSendViaEmailBcc
        {
            get
            {
                // Returns the Bcc display text kept in step by the Bcc list setter.
                return getValue(strSendViaEmailBccXPath);
            }
            set
            {
                setValue(strSendViaEmailBccXPath, value.ToString());
            }
        }

        /// <summary>
        /// 宛先(Bcc)
        /// </summary>
        public ArrayList arrSendViaEmailBccList
        {
            get
            {
                // Reads the bcclist entries into a new ArrayList. An empty list comes back if
                // there are no entries.
                ArrayList arrMailAddressList;
                string strMailAddressListXPath = "/other_settings/send_via_email/bcclist/mailaddressinfo";
                GetMailAddressList(strMailAddressListXPath, out arrMailAddressList);
                return arrMailAddressList;
            }
            set
            {
                // Same two steps as the To and Cc lists: the bcclist entries are replaced, then
                // the joined display text is written to strSendViaEmailBcc.
                SetMailAddressList(strSendViaEmailBccListXPath, value);

                List<string> lstTemp = new List<string>();
                foreach (CfgWfMailAddressInfo addressInfo in value)
                {
                    // The formatting is identical to To and Cc. An entry with an empty name gives
                    // just (Address) in the joined text.
                    lstTemp.Add(String.Format("{0}({1})", addressInfo.strName, addressInfo.strEmailAddress));
                }
                strSendViaEmailBcc = String.Join(";", lstTemp.ToArray());
            }
        }
        
        /// <summary>
        /// 件名
        /// </summary>
        public string strSendViaEmailSubject
        {
            get
            {
                // The subject is stored as the text of the subject element, not as an attribute.
                return getValue(strSendViaEmailSubjectXPath);
            }
            set
            {
                setValue(strSendViaEmailSubjectXPath, value.ToString());
            }
        }
        
        /// <summary>
        /// 本文
        /// </summary>
        public string strSendViaEmailBody
        {
            get
            {
                // The body is also stored as element text under send_via_email.
                return getValue(strSendViaEmailBodyXPath);
            }
            set
            {
                setValue(strSendViaEmailBodyXPath, value.ToString());
            }
        }

        #endregion
        #region 前回選択したSend via FTPのプロフィール
        /// <summary>
        /// プロフィール
        /// </summary>
        public uint uiSendViaFtpProfile
        {
            get
            {
                // Returns the FTP profile number. The FTP list setter overwrites this value
                // whenever the profile list is assigned.
                return getUintValue(strSendViaFtpProfileXPath);
            }
            set
            {
                setValue(strSendViaFtpProfileXPath, value.ToString());
            }
        }
        /// <summary>
        /// プロフィール
        /// </summary>
        public ArrayList arrSendViaFtpProfileList
        {
            // Builds a new ArrayList of CfgWfFTPInfo from the ftpinfo children under profilelist
            // on each call.
            get
            {
                ArrayList arrFTPProfileList = null;
                string strFTPProfileListXPath = "/other_settings/send_via_ftp/profilelist/ftpinfo";
                GetFTPProfileList(strFTPProfileListXPath, out arrFTPProfileList);
                return arrFTPProfileList;
            }
            // Rewrites the profilelist entries, then copies the first entry's profile number into
            // uiSendViaFtpProfile, or 0 for an empty list. For example, entries with profiles 4
            // and 2 set it to 4.
            set
            {
                SetFTPProfileList(strSendViaFtpPrpfileListXPath, value);

                uint uiProfile = 0;
                if (value.Count != 0)
                {
                    // The cast expects every element to be a CfgWfFTPInfo. Any other element type
                    // throws InvalidCastException here and in the foreach of SetFTPProfileList.
                    uiProfile = ((CfgWfFTPInfo)(value[0])).uiProfile;
                }

                uiSendViaFtpProfile = uiProfile;
            }
        }
        #endregion

        /// <summary>
        /// Set microphone sensitivity
        /// </summary>
        public uint uiMicrophoneSensitivity
        {
            // Reads the microphone sensitivity as a uint from its value attribute.
            get { return getUintValue(strMicrophoneSensitivityXPath); }
            set { setValue(strMicrophoneSensitivityXPath, value.ToString()); }
        }

        #region Audio capture
        /// <summary>
        /// Audio capture(Format)
        /// </summary>
        public AudioFormat emAudioCaptureFormat
        {
            get
            {
                // 文字列型で保持されているので整数型(UInt)に変換して、さらにAudioFormat型へキャスト
                uint uiFormat = 0;
                // Uses the same parse-or-None rule as the other AudioFormat properties, applied to
                // the format attribute of audio_capture.
                if (!UInt32.TryParse(this.getValue(strAudioCaptureFormatXPath), out uiFormat))
                {
                    return AudioFormat.None;
                }
                return (AudioFormat)uiFormat;
            }
            set
            {
                // AudioFormat型で受けとり、文字列型(Int)にキャストして設定する
                uint uiFormat = (uint)value;
                // Writes the capture format as its numeric text on the same element that holds the
                // folder attribute.
                this.setValue(strAudioCaptureFormatXPath, uiFormat.ToString());
            }
        }

        /// <summary>
        /// Audio capture(Folder)
        /// </summary>
        public uint uiAudioCaptureFolder
        {
            // The folder is stored as a number, not as a path string.
            get { return getUintValue(strAudioCaptureFolderXPath); }
            set { setValue(strAudioCaptureFolderXPath, value.ToString()); }
        }
        #endregion

        #region 前回選択したフォルダおよびファイル
        /// <summary>
        /// 前回選択したフォルダ
        /// </summary>
        public uint uiLastSelectFolder
        {
            get
            {
                // The last selected folder is kept as a number, while the file below it is kept as
                // text.
                return getUintValue(strLastSelectFolderXPath);
            }
            set
            {
                setValue(strLastSelectFolderXPath, value.ToString());
            }
        }

        /// <summary>
        /// 前回選択したフォルダ内のファイル
        /// </summary>
        public string strLastSelectFile
        {
            get
            {
                // Returns the file name text from the file attribute of last_select.
                return getValue(strLastSelectFileXPath);
            }
            set
            {
                setValue(strLastSelectFileXPath, value.ToString());
            }
        }
        #endregion
        /// <summary>
        /// DS7000に機器登録済みかどうか
        /// </summary>
        public uint uiCustomizedDS7000Connected
        {
            get
            {
                // Stores whether the device is registered as a uint code under
                // custom_ds7000_connected.
                return getUintValue(strCustomizedDS7000ConnectedXPath);
            }
            set
            {
                setValue(strCustomizedDS7000ConnectedXPath, value.ToString());
            }
        }

        #region DS7000の設定の終了状態
        /// <summary>
        /// 設定が始まっているかの状態
        /// </summary>
        public uint uiAlreadyStarted
        {
            get
            {
                // Reads the already_started attribute as a uint from start_up_options.
                return getUintValue(strStartUpOptionsAlreadyStartedXPath);
            }
            set
            {
                setValue(strStartUpOptionsAlreadyStartedXPath, value.ToString());
            }
        }

        /// <summary>
        /// DMをアップグレードしたかの状態
        /// </summary>
        public uint uiAfterUpdrad
        {
            get
            {
                // Reads the after-upgrade attribute from the same start_up_options element as
                // uiAlreadyStarted.
                return getUintValue(strStartUpOptionsAfterUpgradXPath);
            }
            set
            {
                setValue(strStartUpOptionsAfterUpgradXPath, value.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Video conference recording (Folder)
        /// </summary>
        public uint uiVideoConferenceRecordingFolder
        {
            // Holds the video conference recording folder as a number, like the audio capture
            // folder.
            get { return getUintValue(strVideoConferenceRecordingFolderXPath); }
            set { setValue(strVideoConferenceRecordingFolderXPath, value.ToString()); }
        }

        /// <summary>
        /// Video conference recording (Format)
        /// </summary>
        public AudioFormat emVideoConferenceRecordingFormat
        {
            get
            {
                // 文字列型で保持されているので整数型(UInt)に変換して、さらにAudioFormat型へキャスト
                uint uiFormat = 0;
                // Text that is not a valid uint gives AudioFormat.None. A valid number is cast to
                // AudioFormat without range checks.
                if (!UInt32.TryParse(this.getValue(strVideoConferenceRecordingFormatXPath), out uiFormat))
                {
                    return AudioFormat.None;
                }
                return (AudioFormat)uiFormat;
            }
            set
            {
                // AudioFormat型で受けとり、文字列型(Int)にキャストして設定する
                uint uiFormat = (uint)value;
                this.setValue(strVideoConferenceRecordingFormatXPath, uiFormat.ToString());
            }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// String型からDateTime型に変換する。
        /// </summary>
        /// <param name="strSrc">変換元となるString型のデータ</param>
        /// <returns></returns>
        private DateTime CnvStrToDt(string strSrc)
        {
            // ParseExact needs the whole text to match cstrCnvFormat: a four-digit year, then
            // two-digit month, day, 24-hour hour, minute and second. The quoted separators must
            // appear exactly as written.
            try
            {
                return DateTime.ParseExact(strSrc, cstrCnvFormat, null);
            }
            catch (Exception)
            {
                // Any failure, including null or empty input that ParseExact rejects by throwing,
                // returns the zero-tick DateTime. That value equals DateTime.MinValue.
                return DateTime.FromBinary(0L);
            }
        }

        /// <summary>
        /// DateTime型からString型に変換する。
        /// </summary>
        /// <param name="dtSrc">変換元となるDateTime型のデータ</param>
        /// <returns></returns>
        private string CnvDtToStr(DateTime dtSrc)
        {
            try
            {
                // Formats with the same pattern that CnvStrToDt parses, so the two methods form a
                // round trip down to whole seconds.
                return dtSrc.ToString(cstrCnvFormat);
            }
            catch (Exception)
            {
                // An empty result here would later read back as DateTime.MinValue through
                // CnvStrToDt.
                return String.Empty;
            }
        }

        /// <summary>
        /// Always returns a new list. The list is empty when the path is null or empty; otherwise
        /// it holds one CfgWfMailAddressInfo per node from getXmlNodes. Each field is set only when
        /// its attribute exists, so a missing attribute leaves the default that
        /// CfgWfMailAddressInfo gives that field.
        /// </summary>
        internal void GetMailAddressList(string strMailAddressListXPath, out ArrayList arrMailAddressList)
        {
            arrMailAddressList = new ArrayList();
            if (String.IsNullOrEmpty(strMailAddressListXPath)) return;

            XmlNodeList nodeList = getXmlNodes(strMailAddressListXPath);
            foreach (XmlNode node in nodeList)
            {
                CfgWfMailAddressInfo MailAddressInfo = new CfgWfMailAddressInfo();

                XmlNode nameNode = node.SelectSingleNode(strMailAddressInfoNameXPath);
                if (nameNode != null)
                {
                    MailAddressInfo.strName = nameNode.InnerText;
                }
                XmlNode MailAddressNode = node.SelectSingleNode(strMailAddressInfoEMailAddressXPath);
                if (MailAddressNode != null)
                {
                    MailAddressInfo.strEmailAddress = MailAddressNode.InnerText;
                }
                XmlNode entryIDNode = node.SelectSingleNode(strMailAddressInfoEntryIDXPath);
                if (entryIDNode != null)
                {
                    MailAddressInfo.strEntryId = entryIDNode.InnerText;
                }
                XmlNode notesIDNode = node.SelectSingleNode(strMailAddressInfoNotesIDXPath);
                if (notesIDNode != null)
                {
                    MailAddressInfo.strNotesId = notesIDNode.InnerText;
                }
                XmlNode notesAddressBookNode = node.SelectSingleNode(strMailAddressInfoNotesAddressBookXPath);
                if (notesAddressBookNode != null)
                {
                    MailAddressInfo.strNotesAddressBook = notesAddressBookNode.InnerText;
                }
                XmlNode kindNode = node.SelectSingleNode(strMailAddressInfoTypeXPath);
                if (kindNode != null)
                {
                    MailAddressInfo.strType = kindNode.InnerText;
                }
                // The profile path is built from the bare name with an @ prefix, giving @profile,
                // the same attribute that SetMailAddressList writes.
                XmlNode profileIDNode = node.SelectSingleNode("@" + strProfile);
                if (profileIDNode != null)
                {
                    uint uiProfileID = 0;
                    // When the text is not a valid uint, TryParse sets uiProfileID to 0, so a bad
                    // value is stored as profile 0.
                    UInt32.TryParse(profileIDNode.InnerText, out uiProfileID);
                    MailAddressInfo.uiProfile = uiProfileID;
                }

                // An entry is added even when none of its attributes exist, so every node found
                // yields one list item.
                arrMailAddressList.Add(MailAddressInfo);
            }
        }

        /// <summary>
        /// Replaces the content of the list node at the given path with one mailaddressinfo element
        /// per entry. Nothing is written when the list is null or the list node is not found.
        /// </summary>
        internal void SetMailAddressList(string strMailAddressListXPath, ArrayList arrMailAddressList)
        {
            if (String.IsNullOrEmpty(strMailAddressInfoXPath)) return;
            if (arrMailAddressList == null) return;
            XmlNode mailaddresslist = this.getXmlNode(strMailAddressListXPath);
            // The RemoveAll that follows clears both the child elements and any attributes of the
            // list node, so old entries never remain alongside the new ones.
            if (mailaddresslist == null) return;

            // ノード一度削除
            mailaddresslist.RemoveAll();

            // Drops the leading slash of /mailaddressinfo to get the element name. That is the
            // same name the list getters append to their paths.
            string gname = strMailAddressInfoXPath.Substring(1);
            foreach (CfgWfMailAddressInfo MailAddressInfo in arrMailAddressList)
            {
                XmlElement ele = XML.CreateElement(gname);
                
                // Every field is written as an attribute whose name is the read-side XPath without
                // its @, so GetMailAddressList finds each one again.
                ele.SetAttribute(strName, MailAddressInfo.strName);
                ele.SetAttribute(strEMailAddress, MailAddressInfo.strEmailAddress);
                ele.SetAttribute(strEntryId, MailAddressInfo.strEntryId);
                ele.SetAttribute(strNotesId, MailAddressInfo.strNotesId);
                ele.SetAttribute(strNotesAddressBook, MailAddressInfo.strNotesAddressBook);
                ele.SetAttribute(strType, MailAddressInfo.strType);
                ele.SetAttribute(strProfile, "0");
                // The profile attribute ends up holding the entry's uiProfile as decimal text,
                // which GetMailAddressList parses back with TryParse.
                ele.SetAttribute(strProfile, MailAddressInfo.uiProfile.ToString());

                // Entries are appended in list order, and a later read returns them through the
                // nodes under this list element.
                mailaddresslist.AppendChild(ele);
            }
        }

        /// <summary>
        /// Always returns a new list, with one CfgWfFTPInfo per node found under the given path.
        /// Name, address and profile are each set only when their attribute exists.
        /// </summary>
        internal void GetFTPProfileList(string strFTPProfileListXPath, out ArrayList arrFTPProfileList)
        {
            arrFTPProfileList = new ArrayList();
            if (String.IsNullOrEmpty(strFTPInfoAddrsesXPath)) return;

            XmlNodeList nodeList = getXmlNodes(strFTPProfileListXPath);

            foreach (XmlNode node in nodeList)
            {
                CfgWfFTPInfo FTPInfo = new CfgWfFTPInfo();

                XmlNode nameNode = node.SelectSingleNode(strFTPInfoNameXPath);
                if (nameNode != null)
                {
                    FTPInfo.strName = nameNode.InnerText;
                }
                XmlNode serverAddress = node.SelectSingleNode(strFTPInfoAddrsesXPath);
                if (serverAddress != null)
                {
                    FTPInfo.strAddress = serverAddress.InnerText;
                }
                XmlNode profileIDNode = node.SelectSingleNode(strFTPInfoProfileXPath);
                if (profileIDNode != null)
                {
                    uint uiProfileID = 0;
                    // A profile value that is not a valid uint becomes 0, because TryParse writes
                    // 0 when it fails.
                    UInt32.TryParse(profileIDNode.InnerText, out uiProfileID);
                    FTPInfo.uiProfile = uiProfileID;
                }
                arrFTPProfileList.Add(FTPInfo);
            }
        }


        /// <summary>
        /// Returns early for a null or empty path, a null list, or a list node that is not found.
        /// Otherwise it passes the node by reference to the base removeChild helper, then appends
        /// one ftpinfo element per entry in list order.
        /// </summary>
        internal void SetFTPProfileList(string strFTPProfileListXPath, ArrayList arrFTPProfileList)
        {
            if (String.IsNullOrEmpty(strFTPProfileListXPath)) return;
            if (arrFTPProfileList == null) return;

            XmlNode ftpprofilelist = this.getXmlNode(strFTPProfileListXPath);
            if (ftpprofilelist == null) return;

            // ノード一度削除
            removeChild(ref ftpprofilelist);

            // Drops the leading slash of /ftpinfo to get the element name that the FTP list getter
            // looks for under profilelist.
            string gname = strFTPInfoXPath.Substring(1);
            foreach (CfgWfFTPInfo FTPInfo in arrFTPProfileList)
            {
                XmlElement ele = XML.CreateElement(gname);
                
                // Only name, address and profile are written, matching the three attributes
                // GetFTPProfileList reads. The profile is decimal text, so its TryParse succeeds
                // on read back.
                ele.SetAttribute(strName, FTPInfo.strName);
                ele.SetAttribute(strAddress, FTPInfo.strAddress);
                ele.SetAttribute(strProfile, FTPInfo.uiProfile.ToString());

                ftpprofilelist.AppendChild(ele);
            }
        }

        #endregion
    }
}
