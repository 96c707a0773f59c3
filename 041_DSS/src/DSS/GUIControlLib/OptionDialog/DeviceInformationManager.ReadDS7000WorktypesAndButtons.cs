/*
 * Converts device settings into the window-data fields held by DeviceInformationManager, either
 * from parsed OptionManagement XML objects or from a Device object's system3Info getters. Each
 * private ReadDS7000 method maps numeric codes onto enum settings and derives Lock or NonLock from
 * whether a group or user string is set. It reports out-of-range codes through a bool result or
 * out flag but still reads the remaining fields. The folder reader consults
 * ds7000DictationInfo.dssModeSetting, so the dictation reader must run before it for the
 * encryption flag to reflect the current mode. The two BIN readers call a fixed series of getters,
 * AND every outcome into one result, and then replace two fields with values from the
 * initial-setting helpers.
 */
using DSS.DeviceOperation;


namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    /// <summary>
    /// 各デバイスの装置情報の状態を保持するクラス
    /// </summary>
    public partial class DeviceInformationManager
    {
        /// <summary>
        ///  DS-7000用装置管理情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">装置管理XMLデータ</param>
        /// <param name="xmlWorktypeData">仕事の種類XMLデータ</param>
        ///  <param name="workytpeWndInfo">出力先仕事の種類情報</param>
        private bool ReadDS7000WorktypeListFromXMLData(OptionManagement.CfgDvElmtAdmWorktypeList xmlDeviceData, OptionManagement.CfgWfWorktype xmlWorktypeData, ref WorktypeListWndData workytpeWndInfo)
        {
            /* 出力用情報生成 */
            bool isSucceccRead = true;

            // A count comes only from a non-null worktype object with a non-null ID list. Anything
            // else gives zero entries and a false result, but the lock and prompt settings below
            // are still read from xmlDeviceData.
            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                // The count is cast to ushort and becomes the length of all four arrays allocated
                // next.
                workytpeWndInfo.worktypeDataInfo.workTypeListEntry = (ushort)xmlWorktypeData.arrWorktypeIDList.Count;    // リスト数
            }
            else
            {
                // With zero entries the arrays below become empty arrays, not null.
                workytpeWndInfo.worktypeDataInfo.workTypeListEntry = 0;
                isSucceccRead = false;
            }

            // All four arrays share workTypeListEntry as their length, so index i in each refers
            // to the same worktype.
            workytpeWndInfo.worktypeDataInfo.workTypeNameList = new string[workytpeWndInfo.worktypeDataInfo.workTypeListEntry];    // 仕事の種類リスト
            workytpeWndInfo.worktypeDataInfo.barcodeOptionList = new BarcodeOption[workytpeWndInfo.worktypeDataInfo.workTypeListEntry];    // バーコードオプション
            workytpeWndInfo.worktypeDataInfo.optionItemDataList = new OptionItemData[workytpeWndInfo.worktypeDataInfo.workTypeListEntry];    // オプションアイテム
            workytpeWndInfo.worktypeDescriptionList = new string[workytpeWndInfo.worktypeDataInfo.workTypeListEntry];    // 仕事の種類リストの#説明文

            // 現在アクティブな仕事の種類リストを読み込み
            workytpeWndInfo.worktypeDataInfo.activeWorkTypeList = 0xffff;    //検索用の初期値

            // If no ID matches the primary worktype, or the list is missing, activeWorkTypeList
            // keeps the 0xffff search value, which stays distinct from index 0.
            if (xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
            {
                // The XML worktype at position i fills slot i of every parallel array, keeping
                // name, barcode option, description and option items aligned.
                for (int i = 0; i < xmlWorktypeData.arrWorktypeIDList.Count; i++)
                {
                    // Every element of arrWorktypeIDList is cast to CfgWfWorktypeID, so the list
                    // is expected to hold only that type.
                    OptionManagement.CfgWfWorktypeID wType = (OptionManagement.CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[i];
                    workytpeWndInfo.worktypeDataInfo.workTypeNameList[i] = wType.strId;

                    // string.CompareTo compares with the current culture, and a result of 0 marks
                    // this ID as the primary worktype. There is no break, so when two IDs match
                    // the later index wins: matches at 1 and 3 leave activeWorkTypeList at 3.
                    if (0 == xmlDeviceData.strWorktypeListPrimaryWorktype.CompareTo(wType.strId))
                    {
                        workytpeWndInfo.worktypeDataInfo.activeWorkTypeList = (ushort)i;
                    }

                    // uiBarcode 1 maps to InputLabel and 2 to ReadOnly. Any other value, such as
                    // 0, falls back to InputLabel and clears the success flag, but the loop goes
                    // on to the next worktype.
                    if (1 == wType.uiBarcode)
                    {
                        workytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] = BarcodeOption.InputLabel;
                    }
                    else if (2 == wType.uiBarcode)
                    {
                        workytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] = BarcodeOption.ReadOnly;
                    }
                    else
                    {
                        workytpeWndInfo.worktypeDataInfo.barcodeOptionList[i] = BarcodeOption.InputLabel; // エラー時は初期値が入るようにしておく
                        isSucceccRead = false;
                    }

                    // The description is copied as given and is not validated, so it never affects
                    // the result.
                    workytpeWndInfo.worktypeDescriptionList[i] = wType.strDescription;

                    // A new OptionItemData is created for every worktype before its option items
                    // are written by index j.
                    workytpeWndInfo.worktypeDataInfo.optionItemDataList[i] = new OptionItemData();
                    OptionItemData data = workytpeWndInfo.worktypeDataInfo.optionItemDataList[i];
                    // Option item j of the XML goes to slot j of each list in data. The loop bound
                    // comes from the XML list, not from the lengths of those lists.
                    for (int j = 0; j < wType.arrOptionItemList.Count; j++)
                    {
                        OptionManagement.CfgWfOptionItem optItem = (OptionManagement.CfgWfOptionItem)wType.arrOptionItemList[j];
                        data.labelList[j] = optItem.strLabel;
                        data.defaultList[j] = optItem.strDefault;

                        // uiEnable 0 is Off and 1 is On. Any other code leaves inputList[j]
                        // unassigned here and only clears the success flag.
                        if (0 == optItem.uiEnable)
                        {
                            data.inputList[j] = OnOffSetting.Off;
                        }
                        else if (1 == optItem.uiEnable)
                        {
                            data.inputList[j] = OnOffSetting.On;
                        }
                        else
                        {
                            isSucceccRead = false;  // ReadDeviceXMLDataを呼ぶモノがどう処理するかはUI層に委ねる
                        }

                        // uiInitDisplay selects the default input button: 1 keyboard, 2 barcode, 3
                        // file name. Any other code, including 0, falls back to KeyBoard and fails
                        // the read.
                        if (1 == optItem.uiInitDisplay)
                        {
                            data.inputButtonDefaultList[j] = InputButtonDefault.KeyBoard;
                        }
                        else if (2 == optItem.uiInitDisplay)
                        {
                            data.inputButtonDefaultList[j] = InputButtonDefault.Barcode;
                        }
                        else if (3 == optItem.uiInitDisplay)
                        {
                            data.inputButtonDefaultList[j] = InputButtonDefault.FileName;
                        }
                        else
                        {
                            data.inputButtonDefaultList[j] = InputButtonDefault.KeyBoard;    // エラー時は初期値が入るようにしておく
                            isSucceccRead = false;
                        }

                        // The scan start and end positions are narrowed to byte. In an unchecked
                        // context only the low 8 bits remain, so 260 would become 4.
                        data.barcordStartDigitsList[j] = (byte)optItem.uiScanStart;
                        data.barcordStopDigitsList[j] = (byte)optItem.uiScanEnd;
                    }
                }
            }

            // 変更可能
            if (!string.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupGroup) || !string.IsNullOrEmpty(xmlDeviceData.strWorktypeListSetupUser))
            {
                // A non-empty setup group or setup user string locks the worktype list; it is
                // NonLock only when both are null or empty. This does not depend on the worktype
                // XML, so it is set even when that XML is missing.
                workytpeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.Lock;
            }
            else
            {
                workytpeWndInfo.worktypeDataInfo.workTypeLockSetting = LockSetting.NonLock;
            }

            // 表示設定
            if (0 == xmlDeviceData.uiWorktypeListDisplay)
            {
                // uiWorktypeListDisplay 0 turns the prompt Off and 1 turns it On. For any other
                // code promptSetting is left unchanged.
                workytpeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.Off;
            }
            else if (1 == xmlDeviceData.uiWorktypeListDisplay)
            {
                workytpeWndInfo.worktypeDataInfo.promptSetting = OnOffSetting.On;
            }
            else
            {
                isSucceccRead = true;    // ここだけエラーとしない
            }

            // 変更可能
            if (!string.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayGroup) || !string.IsNullOrEmpty(xmlDeviceData.strWorktypeListDisplayUser))
            {
                // The prompt lock follows the same rule as the list lock, using the display group
                // and display user strings instead.
                workytpeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.Lock;
            }
            else
            {
                workytpeWndInfo.worktypeDataInfo.promptLockSetting = LockSetting.NonLock;
            }

            // A false result means at least one check above found missing worktype data or an
            // out-of-range code.
            return isSucceccRead;
        }

        /// <summary>
        ///  DS-7000用フォルダプロパティ情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">装置管理XMLデータ</param>
        /// <param name="xmlWorktypeData">仕事の種類XMLデータ</param>
        /// <param name="blnReadComp">読み込み完了フラグ</param>
        private void ReadDS7000FolderPropertListFromXMLData(OptionManagement.CfgDvElmtAdmFolder xmlDeviceData, OptionManagement.CfgWfWorktype xmlWorktypeData, int version, bool isDCP, out bool blnReadComp)
        {

            /* 出力用情報生成 */
            blnReadComp = true;
            // xmlDeviceData and its arrFolderList must be non-null here. The count, cast to
            // ushort, becomes numOfEntry and the length of every array below. The results go into
            // the ds7000FolderInfo field, so each call replaces the previous folder arrays.
            ds7000FolderInfo.folderProperty.numOfEntry = (ushort)xmlDeviceData.arrFolderList.Count;    // リスト数

            // 初期化
            ds7000FolderInfo.folderProperty.folderNameList = new string[ds7000FolderInfo.folderProperty.numOfEntry];    // フォルダプロパティリスト
            ds7000FolderInfo.folderProperty.folderPropertyList = new EnableSetting[ds7000FolderInfo.folderProperty.numOfEntry];    // フォルダプロパティリスト
            ds7000FolderInfo.folderProperty.assignedWorkTypeList = new int[ds7000FolderInfo.folderProperty.numOfEntry];    // 割り当てられた仕事の種類リスト
            ds7000FolderInfo.folderProperty.deleteLockFlgList = new LockSetting[ds7000FolderInfo.folderProperty.numOfEntry];    // セキュリティ自動削除（終了時の設定）
            ds7000FolderInfo.folderProperty.encryptionflgList = new OnOffSetting[ds7000FolderInfo.folderProperty.numOfEntry];    // 機密保護の警告表示
            ds7000FolderInfo.folderProperty.encryptionFormatList = new EncryptionFormat[ds7000FolderInfo.folderProperty.numOfEntry];    // 機密暗号化ファイル変換形式
            ds7000FolderInfo.folderProperty.encryptionPasswardList = new string[ds7000FolderInfo.folderProperty.numOfEntry];    // 機密暗号化変換キーワード
            ds7000FolderInfo.folderProperty.folderPropertyLockSettingList = new LockSetting[ds7000FolderInfo.folderProperty.numOfEntry];
            ds7000FolderInfo.folderProperty.voiceRecognitionPropertyList = new VoiceRecognitionSetting[ds7000FolderInfo.folderProperty.numOfEntry];
            // Folder i fills index i of every array. An invalid code in one folder clears
            // blnReadComp but does not stop the remaining folders from being read.
            for (int i = 0; i < xmlDeviceData.arrFolderList.Count; i++)
            {
                OptionManagement.CfgDvFolder folder = (OptionManagement.CfgDvFolder)xmlDeviceData.arrFolderList[i];

                ds7000FolderInfo.folderProperty.folderNameList[i] = folder.strFolderName;
                // A null or empty folder name is still stored and only marks the read incomplete.
                if (string.IsNullOrEmpty(folder.strFolderName))
                    blnReadComp = false;

                // uiEnable 0 disables and 1 enables the folder property. Other codes leave the
                // slot at the array's default value and fail the read.
                if (0 == folder.uiEnable)
                {
                    ds7000FolderInfo.folderProperty.folderPropertyList[i] = EnableSetting.FolderPropertyDisable;
                }
                else if (1 == folder.uiEnable)
                {
                    ds7000FolderInfo.folderProperty.folderPropertyList[i] = EnableSetting.FolderPropertyEnable;
                }
                else
                {
                    blnReadComp = false;
                }

                // -1 means no worktype is assigned. It remains when the folder names no worktype,
                // the worktype XML is missing, or no ID matches.
                ds7000FolderInfo.folderProperty.assignedWorkTypeList[i] = -1;    // 検索用の初期化

                if (folder.strWorkTypeName != null && xmlWorktypeData != null && xmlWorktypeData.arrWorktypeIDList != null)
                {
                    // This is a linear search of the worktype IDs with culture-sensitive
                    // CompareTo. There is no break, so the last matching index is kept: IDs
                    // matching at 0 and 2 give 2. The index follows the order of
                    // arrWorktypeIDList, the same order ReadDS7000WorktypeListFromXMLData uses for
                    // workTypeNameList.
                    for (int j = 0; j < xmlWorktypeData.arrWorktypeIDList.Count; j++)
                    {
                        OptionManagement.CfgWfWorktypeID wType = (OptionManagement.CfgWfWorktypeID)xmlWorktypeData.arrWorktypeIDList[j];
                        if (0 == folder.strWorkTypeName.CompareTo(wType.strId))
                        {
                            ds7000FolderInfo.folderProperty.assignedWorkTypeList[i] = j;
                        }
                    }
                }

                // uiAutoLock 0 gives NonLockDelWhenAutoDeletFlg and 1 gives
                // LockDelWhenAutoDeletFlg. Any other code leaves the default and fails the read.
                if (0 == folder.uiAutoLock)
                {
                    ds7000FolderInfo.folderProperty.deleteLockFlgList[i] = LockSetting.NonLockDelWhenAutoDeletFlg;
                }
                else if (1 == folder.uiAutoLock)
                {
                    ds7000FolderInfo.folderProperty.deleteLockFlgList[i] = LockSetting.LockDelWhenAutoDeletFlg;
                }
                else
                {
                    blnReadComp = false;
                }

                // dssModeSetting is written by ReadDS7000DictationSettingFromXMLData, so that
                // method must run first. In DSSOriginal mode the flag is forced Off whatever
                // uiEncryption holds, and encryptionFormatList[i] is not written.
                if (DSSMode.DSSOriginal == ds7000DictationInfo.dssModeSetting)
                {
                    ds7000FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.Off;    // ODMSモードでは設定できないのでありえない値になるが、エラーチェックしないことにする
                }
                else if (0 == folder.uiEncryption)
                {
                    ds7000FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.Off;
                }
                else
                {
                    // Any nonzero uiEncryption turns the flag On. 1 selects EncryptAll and 2
                    // EncryptFrontSnapBack; a code such as 3 keeps the flag On, leaves the format
                    // at its default and fails the read.
                    ds7000FolderInfo.folderProperty.encryptionflgList[i] = OnOffSetting.On;
                    if (1 == folder.uiEncryption)
                    {
                        ds7000FolderInfo.folderProperty.encryptionFormatList[i] = EncryptionFormat.EncryptAll;
                    }
                    else if (2 == folder.uiEncryption)
                    {
                        ds7000FolderInfo.folderProperty.encryptionFormatList[i] = EncryptionFormat.EncryptFrontSnapBack;
                    }
                    else
                    {
                        blnReadComp = false;
                    }
                }

                // The password is decrypted when isDCP is set and version is at least 1020, or for
                // any version of at least 1030. For example, 1025 decrypts only when isDCP is
                // true, 1030 decrypts either way, and 1010 never does.
                if ((isDCP && version >= 1020) || version >= 1030)
                {
                    if (!string.IsNullOrEmpty(folder.strPassword))
                    {
                        //  暗号化・復号化処理
                        OptionManagement.Cryptogram cry = new OptionManagement.Cryptogram();
                        string strDecrypt = string.Empty;
                        // A failed decryption stores an empty password instead of whatever
                        // ExecDecrypt returned, and it does not change blnReadComp.
                        if (cry.ExecDecrypt(folder.strPassword, out strDecrypt) == false)
                        {
                            strDecrypt = string.Empty;
                        }
                        ds7000FolderInfo.folderProperty.encryptionPasswardList[i] = strDecrypt;
                    }
                    else
                    {
                        // On the decrypting path, a null or empty stored password becomes an empty
                        // string.
                        ds7000FolderInfo.folderProperty.encryptionPasswardList[i] = string.Empty;
                    }
                }
                else
                {
                    // For lower versions strPassword is stored unchanged, so null stays null here,
                    // unlike on the decrypting path.
                    ds7000FolderInfo.folderProperty.encryptionPasswardList[i] = folder.strPassword;
                }
                // A non-empty group or user string locks this folder's property; both empty gives
                // NonLock.
                if (!string.IsNullOrEmpty(folder.strGroup) || !string.IsNullOrEmpty(folder.strUser))
                {
                    ds7000FolderInfo.folderProperty.folderPropertyLockSettingList[i] = LockSetting.Lock;
                }
                else
                {
                    ds7000FolderInfo.folderProperty.folderPropertyLockSettingList[i] = LockSetting.NonLock;
                }
                // VoiceRecognition 0 is Off and 1 is On. Any other code leaves the default and
                // fails the read.
                if (0 == folder.VoiceRecognition)
                {
                    ds7000FolderInfo.folderProperty.voiceRecognitionPropertyList[i] = VoiceRecognitionSetting.Off;
                }
                else if (1 == folder.VoiceRecognition)
                {
                    ds7000FolderInfo.folderProperty.voiceRecognitionPropertyList[i] = VoiceRecognitionSetting.On;
                }
                else
                {
                    blnReadComp = false;
                }
            }
        }

        /// <summary>
        ///  DS-7000用音声入力設定情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">装置管理XMLデータ</param>
        /// <param name="blnReadComp">読み込み完了フラグ</param>
        private void ReadDS7000DictationSettingFromXMLData(OptionManagement.CfgDvElmtAdmDictation xmlDeviceData, out bool blnReadComp)
        {
            /* 出力用情報生成 */
            blnReadComp = true;
            // The results go into the ds7000DictationInfo field. blnReadComp starts true and only
            // out-of-range codes clear it; each such code leaves its setting at its previous
            // value. uiDSSMode 0 is DSSOriginal and 1 is RecordingOnly.
            if (0 == xmlDeviceData.uiDSSMode)
            {
                ds7000DictationInfo.dssModeSetting = DSSMode.DSSOriginal;
            }
            else if (1 == xmlDeviceData.uiDSSMode)
            {
                ds7000DictationInfo.dssModeSetting = DSSMode.RecordingOnly;
            }
            else
            {
                blnReadComp = false;
            }

            // Each setting has a matching lock: a non-empty group or user string gives Lock, and
            // both empty gives NonLock.
            if (!string.IsNullOrEmpty(xmlDeviceData.strDSSModeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strDSSModeUser))
            {
                ds7000DictationInfo.dssModeLockSetting = LockSetting.Lock;
            }
            else
            {
                ds7000DictationInfo.dssModeLockSetting = LockSetting.NonLock;
            }

            // Recording mode codes are 0 Microcassette, 1 End and 2 Stack. They are tested in the
            // order 1, 2, 0, which does not change the mapping.
            if (1 == xmlDeviceData.uiRecordingMode)
            {
                ds7000DictationInfo.recordingModeSetting = RecFunction.EndMode;
            }
            else if (2 == xmlDeviceData.uiRecordingMode)
            {
                ds7000DictationInfo.recordingModeSetting = RecFunction.StackMode;
            }
            else if (0 == xmlDeviceData.uiRecordingMode)
            {
                ds7000DictationInfo.recordingModeSetting = RecFunction.MicrocassetteMode;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strRecordingModeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strRecordingModeUser))
            {
                ds7000DictationInfo.recordingModeLockSetting = LockSetting.Lock;
            }
            else
            {
                ds7000DictationInfo.recordingModeLockSetting = LockSetting.NonLock;
            }

            // uiDownloadFile 0 is ImmediateDownload and 1 is AtEndDownload. Other codes leave
            // downloadFileSetting unchanged.
            if (0 == xmlDeviceData.uiDownloadFile)
            {
                ds7000DictationInfo.downloadFileSetting = DownloadSetting.ImmediateDownload;
            }
            else if (1 == xmlDeviceData.uiDownloadFile)
            {
                ds7000DictationInfo.downloadFileSetting = DownloadSetting.AtEndDownload;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strDownloadFileGroup) || !string.IsNullOrEmpty(xmlDeviceData.strDownloadFileUser))
            {
                ds7000DictationInfo.downloadFileLockSetting = LockSetting.Lock;
            }
            else
            {
                ds7000DictationInfo.downloadFileLockSetting = LockSetting.NonLock;
            }
        }

        /// <summary>
        ///  ファンクションボタン情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">装置管理XMLデータ</param>
        /// <param name="functionButtonInfo">出力先ファンクションボタン情報</param>
        /// <returns>読み込みに成功したらtrue</returns>
        private bool ReadDS7000FunctionButtonSettingFromXMLData(OptionManagement.CfgDvElmtAdmButton xmlDeviceData, ref FunctionButtonSetting functionButtonInfo, DictationSetting dictationInfo)
        {

            /* 出力用情報生成 */
            bool isSucceccRead = true;
            // isSucceccChildRead receives each GetFunctionIDFromXMLFuncBtnData outcome, which is
            // then folded into isSucceccRead with &=. One failed conversion among the twelve makes
            // the method return false.
            bool isSucceccChildRead = true;
            // Slide button code 0 is SelectHoldBack, 1 is SelectBackFF and 2 is SelectCurValueFF.
            // Other codes leave slideButtonTypeSetting unchanged.
            if (0 == xmlDeviceData.uiSlideButton)
            {
                functionButtonInfo.slideButtonTypeSetting = SliderType.SelectHoldBack;
            }
            else if (1 == xmlDeviceData.uiSlideButton)
            {
                functionButtonInfo.slideButtonTypeSetting = SliderType.SelectBackFF;
            }
            else if (2 == xmlDeviceData.uiSlideButton)
            {
                functionButtonInfo.slideButtonTypeSetting = SliderType.SelectCurValueFF;
            }
            else
            {
                isSucceccRead = false;
            }

            // The slide-switch lock uses the button-customize group and user strings, separate
            // from the function button list lock set at the end.
            if (!string.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strButtonCustomizeUser))
                functionButtonInfo.slideButtonTypeLockSetting = LockSetting.Lock;
            else
                functionButtonInfo.slideButtonTypeLockSetting = LockSetting.NonLock;

            // The count is fixed at 3, not read from XML. It sizes all five arrays and the loop,
            // matching the three XML elements clsFncBtnF1 to clsFncBtnF3.
            functionButtonInfo.numOfFunctionButton = 3;    // ファンクションボタン数１、２、３

            functionButtonInfo.buttonIDList = new ButtonID[functionButtonInfo.numOfFunctionButton];    // ボタンIDリスト設定
            functionButtonInfo.functionAtNewModeList = new FunctionID[functionButtonInfo.numOfFunctionButton];    // 新規モード時機能
            functionButtonInfo.functionAtPlayModeList = new FunctionID[functionButtonInfo.numOfFunctionButton];    // 再生モード時機能
            functionButtonInfo.functionAtRecModeList = new FunctionID[functionButtonInfo.numOfFunctionButton];    // 録音モード時機能
            functionButtonInfo.functionAtStopModeList = new FunctionID[functionButtonInfo.numOfFunctionButton];    // 停止モード時機能

            // Slot i takes button ID number i+1 and its four mode functions from clsFncBtnF(i+1).
            // dictationInfo is passed to every conversion, so each conversion can consult the
            // caller's dictation settings.
            for (int i = 0; i < functionButtonInfo.numOfFunctionButton; i++)
            {
                switch (i)
                {
                    case 0:
                        functionButtonInfo.buttonIDList[i] = ButtonID.FunctionButtonNo1;    // ファンクションボタンNo１
                        // Each mode value is cast to DeviceFunctionButton before conversion. All
                        // four modes are converted even after a failure, because the flags are
                        // combined only after each call.
                        functionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiNew, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiPlay, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiRec, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF1.uiStop, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        break;
                    case 1:
                        functionButtonInfo.buttonIDList[i] = ButtonID.FunctionButtonNo2;    // ファンクションボタンNo２
                        functionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiNew, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiPlay, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiRec, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF2.uiStop, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        break;
                    case 2:
                        functionButtonInfo.buttonIDList[i] = ButtonID.FunctionButtonNo3;    // ファンクションボタンNo３
                        functionButtonInfo.functionAtNewModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiNew, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtPlayModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiPlay, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtRecModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiRec, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        functionButtonInfo.functionAtStopModeList[i] = GetFunctionIDFromXMLFuncBtnData((OptionManagement.DeviceFunctionButton)xmlDeviceData.clsFncBtnF3.uiStop, dictationInfo, out isSucceccChildRead);
                        isSucceccRead &= isSucceccChildRead;
                        break;
                    default:
                        break;
                }
            }

            // DevButton.strFunctionButton.User ⇒ functionButtonInfo.functionButtonListLockSetting
            if (!string.IsNullOrEmpty(xmlDeviceData.strFunctionButtonGroup) || !string.IsNullOrEmpty(xmlDeviceData.strFunctionButtonUser))
            {
                // The function button list lock uses the function button group and user strings.
                functionButtonInfo.functionButtonListLockSetting = LockSetting.Lock;
            }
            else
            {
                functionButtonInfo.functionButtonListLockSetting = LockSetting.NonLock;
            }
            // The result is true only if the slide code was in range and all twelve function
            // conversions succeeded.
            return isSucceccRead;
        }

        /// <summary>
        ///  基本情報をBINファイルから取得 for DS-9000
        /// </summary>
        /// <param name="device">読取対象の真実の器(失礼)</param>
        /// <returns>成功／失敗</returns>
        public bool ReadDS9000BINData(Device device)
        {
            #region 装置情報をGUIが理解できるデータ型に変換

            // result starts true and each step ANDs its outcome in with &=, which always evaluates
            // the right side. Every getter therefore runs even after an earlier one failed, and
            // the method returns true only if CatchError returns true for all thirteen calls.
            var result = true;

            // Each getter writes its out parameter directly into a ds9000 field of this manager,
            // such as worktypeDataInfo inside ds9000WorkytpeWndInfo, replacing its earlier
            // contents.
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds9000WorkytpeWndInfo.worktypeDataInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds9000DictationInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds9000BasicGeneralInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds9000BasicPlaybackInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds9000BasicRecordingInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds9000BasicDisplayWndInfo.basicDisplayInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds9000AdvancedGeneralInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds9000AdvancedDisplayInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds9000SecurityInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds9000AuthorProfileInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds9000FolderInfo.folderProperty));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds9000FunctionButtonInfo));
            result &= CommonMethods.CatchError(() =>
            {
                // The foot pedal data is read into a local and converted into
                // ds9000HansFreeWndInfo only on SUCCESS. The lambda returns the ResultCode so
                // CatchError still judges the outcome; on failure the hands-free data keeps its
                // earlier contents.
                FootPedalSetting FootPedalSetting;
                ResultCode result1 = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out FootPedalSetting);
                if (result1 == ResultCode.SUCCESS)
                    FootPedalSettingToManager(FootPedalSetting, out ds9000HansFreeWndInfo);
                return result1;
            });

            // usePCTimeSetting does not come from the device. It is copied from a freshly built
            // BasicDisplayWndData that GetInitBasicDisplayWndData fills for _deviceNameDS9000,
            // after the device's basicDisplayInfo was read above.
            DeviceInformationManager.BasicDisplayWndData defaultBasicDisplayInfo = new DeviceInformationManager.BasicDisplayWndData();
            GetInitBasicDisplayWndData(_deviceNameDS9000, ref defaultBasicDisplayInfo, false);
            ds9000BasicDisplayWndInfo.usePCTimeSetting = defaultBasicDisplayInfo.usePCTimeSetting;

            // footPedalModelSetting likewise comes from the initial hands-free data. This step
            // must follow the foot pedal conversion, or FootPedalSettingToManager would replace
            // it. It is set even when reading the pedal failed.
            DeviceInformationManager.HandsFreeWndData initData = new DeviceInformationManager.HandsFreeWndData();
            GetInitHandsFreeSetting(_deviceNameDS9000, ref initData, false);
            ds9000HansFreeWndInfo.footPedalModelSetting = initData.footPedalModelSetting;

            // The two fields copied from the defaults do not affect the returned result.
            return result;
            #endregion
        }

        /// <summary>
        ///  基本情報をBINファイルから取得 for DS-9100
        /// </summary>
        /// <param name="device">読取対象の真実の器(失礼)</param>
        /// <returns>成功／失敗</returns>
        public bool ReadDS9100BINData(Device device)
        {
            #region 装置情報をGUIが理解できるデータ型に変換

            // This is the same sequence as ReadDS9000BINData, but it writes the ds9100 fields and
            // uses _deviceNameDS9100 for the defaults. Every step still runs after a failure, and
            // the result is true only if all thirteen CatchError calls return true.
            var result = true;

            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds9100WorkytpeWndInfo.worktypeDataInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds9100DictationInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds9100BasicGeneralInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds9100BasicPlaybackInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds9100BasicRecordingInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds9100BasicDisplayWndInfo.basicDisplayInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds9100AdvancedGeneralInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds9100AdvancedDisplayInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds9100SecurityInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds9100AuthorProfileInfo));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds9100FolderInfo.folderProperty));
            result &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds9100FunctionButtonInfo));
            result &= CommonMethods.CatchError(() =>
            {
                // The pedal data is converted into ds9100HansFreeWndInfo only on SUCCESS, and the
                // ResultCode is returned for CatchError to judge.
                FootPedalSetting FootPedalSetting;
                ResultCode result1 = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out FootPedalSetting);
                if (result1 == ResultCode.SUCCESS)
                    FootPedalSettingToManager(FootPedalSetting, out ds9100HansFreeWndInfo);
                return result1;
            });

            // usePCTimeSetting is taken from the initial display data, not from the device's
            // basicDisplayInfo read above.
            DeviceInformationManager.BasicDisplayWndData defaultBasicDisplayInfo = new DeviceInformationManager.BasicDisplayWndData();
            GetInitBasicDisplayWndData(_deviceNameDS9100, ref defaultBasicDisplayInfo, false);
            ds9100BasicDisplayWndInfo.usePCTimeSetting = defaultBasicDisplayInfo.usePCTimeSetting;

            // This runs after the pedal conversion so that the default footPedalModelSetting is
            // kept; it is set even if the pedal read failed.
            DeviceInformationManager.HandsFreeWndData initData = new DeviceInformationManager.HandsFreeWndData();
            GetInitHandsFreeSetting(_deviceNameDS9100, ref initData, false);
            ds9100HansFreeWndInfo.footPedalModelSetting = initData.footPedalModelSetting;

            // The default-copied fields do not affect the returned result.
            return result;
            #endregion
        }
    }
}
