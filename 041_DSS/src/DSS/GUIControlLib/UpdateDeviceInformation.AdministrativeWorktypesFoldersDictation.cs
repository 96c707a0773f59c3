/*
 * Builds device updates for three groups of administrator settings: the work type list, folder
 * properties and dictation settings. The values come from configuration elements held in a
 * CfgDvDevice and are merged into what the device currently reports. Each Create method picks its
 * element out of the device's element table and reads the device structure while holding an
 * AutoCriticalSection on storageDev. It applies the administrator values and returns the merged
 * structure only when its comparison method finds a difference, otherwise null. The matching
 * LockInfo method writes such a structure back with UPDATE_OPTION_LOCK.
 */
using System;
using OptionManagement;
using DSS.DeviceOperation;
using System.Windows.Forms;

namespace DSS.GUIControlLib {
    /// <summary>
    /// [Method internal visibility]
    /// デバイスのチーフ情報更新Class
    /// </summary>
    partial class UpdateDeviceInformation {
        /// <summary>
        /// ワークタイプリスト（セットアップ管理者情報）設定処理
        /// </summary>
        /// <param name="targetDevice">設定対象デバイス</param>
        /// <param name="optDevice">業務設定デバイスオブジェクト</param>
        /// <param name="optManager">業務設定管理オブジェクト</param>
        /// <returns>ワークタイプ情報構造</returns> 
        private WorkTypeList CreateUpdateAdministrativeWorktypeInfo(Device targetDevice, OptionManagement.CfgDvDevice optDevice, OptionManagement.OptionManager optManager) {
            //XMLデータ取得処理
            Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeWorktypeInfo", "GetXMLData");
            // Only an element whose runtime type is exactly CfgDvElmtAdmWorktypeList is taken, so
            // a derived type would not match. The first such entry met while enumerating the
            // hashtable wins.
            OptionManagement.CfgDvElmtAdmWorktypeList admWorktypeList = null;
            foreach (System.Collections.DictionaryEntry hstElements in optDevice.hstElementList) {
                if (hstElements.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmWorktypeList)) {
                    admWorktypeList = (OptionManagement.CfgDvElmtAdmWorktypeList)hstElements.Value;
                    break;
                }
            }
            // Without the administrator work type element there is nothing to apply, so the method
            // returns null, the same value it gives when the device already matches.
            if (admWorktypeList == null) {
                return null;
            }

            //業務設定 ワークタイプ取得
            OptionManagement.CfgWfWorktype worktype = null;
            ((OptionManagement.IOptionManager)optManager).GetCfgWfWorktype(out worktype);

            //デバイスデータ取得処理
            Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeWorktypeInfo", "GetDeviceData");
            // The device read and the in-place edits below happen inside the section on
            // storageDev. If the section cannot be entered, IsEnable is false and the method
            // returns null instead of reading the device.
            using (AutoCriticalSection lock2 = new AutoCriticalSection(targetDevice.storageDev)) {
                if (lock2.IsEnable() == false) {
                    return null;
                }

                WorkTypeList targetWorkTypeList = null;
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out targetWorkTypeList);
                // A null list from the device leaves no baseline to merge into, so no update is
                // produced.
                if (targetWorkTypeList == null) {
                    return null;
                }

                //更新用データ整形処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeWorktypeInfo", "CreateUpdateData");
                // The clone keeps the device values as they were read. From here on
                // targetWorkTypeList itself is edited into the desired state, and updateData
                // serves only as the baseline for IsUpdateWorkTypeList.
                WorkTypeList updateData = (WorkTypeList)targetWorkTypeList.Clone();

                // The lock value is rewritten only when the device reported one. A field left at
                // LOCK_SETTING_UNKNOWN stays unknown, so a device that does not report the setting
                // is not given one.
                bool isLockWorktypeList = IsLocked(admWorktypeList.strWorktypeListSetupGroup, admWorktypeList.strWorktypeListSetupUser);
                if (targetWorkTypeList.workTypeLockSetting != LockSetting.LOCK_SETTING_UNKNOWN) {
                    targetWorkTypeList.workTypeLockSetting = (isLockWorktypeList == true) ? LockSetting.LOCK : LockSetting.UNLOCK;
                }

                // The list contents are replaced only when the setup is locked or its transfer
                // value passes IsTransfer. Otherwise the device keeps its own entries, names and
                // active index, and only the lock field may have changed.
                if ((isLockWorktypeList == true) || (IsTransfer(admWorktypeList.uiWorktypeListSetupWorktypeTransferValue) == true)) {
                    // 0xFFFF is the active index that stays in place when no transferred entry
                    // matches the primary work type, and also in the empty case just below.
                    targetWorkTypeList.activeWorkTypeList = 0xFFFF;

                    // A missing or empty configuration list empties the device list. It gets zero
                    // entries and zero-length arrays rather than null, so the later length checks
                    // in the comparison stay valid.
                    if (worktype == null || worktype.arrWorktypeIDList == null || worktype.arrWorktypeIDList.Count == 0) {
                        targetWorkTypeList.workTypeListEntry = 0;
                        targetWorkTypeList.barcodeOptionList = new BarcodeOption[0];
                        targetWorkTypeList.workTypeNameList = new string[0];
                        targetWorkTypeList.optionItemDataList = new OptionItemData[0];
                    }
                    else {   
                        //カウント処理
                        int cnt = 0;
                        // The first pass only counts the entries flagged for transfer and finds
                        // the primary's position among them. Example: IDs A (transfer 1), B
                        // (transfer 0) and C (transfer 1) with primary C give cnt 2 and
                        // activeWorkTypeList 1, because B is skipped and takes no slot. If several
                        // transferred IDs match the primary, the last one wins.
                        for (int i = 0; i < worktype.arrWorktypeIDList.Count; i++) {
                            OptionManagement.CfgWfWorktypeID worktypeid = (OptionManagement.CfgWfWorktypeID)worktype.arrWorktypeIDList[i];

                            if (worktypeid.uiTransferToDevice != 0) {
                                //環境名の初期値設定チェック
                                if (worktypeid.strId.CompareTo(admWorktypeList.strWorktypeListPrimaryWorktype) == 0) {
                                    // cnt is read before it is incremented, so it is the
                                    // zero-based position the entry will take in the dense arrays.
                                    targetWorkTypeList.activeWorkTypeList = (ushort)cnt;
                                }
                                cnt = cnt + 1;
                            }
                        }

                        // The arrays are sized to the transferred count so that the second pass
                        // can fill them by a dense index. Each OptionItemData is created here
                        // because a new array starts with null elements.
                        targetWorkTypeList.workTypeListEntry = (ushort)cnt;
                        targetWorkTypeList.barcodeOptionList = new BarcodeOption[(int)targetWorkTypeList.workTypeListEntry];
                        targetWorkTypeList.workTypeNameList = new string[(int)targetWorkTypeList.workTypeListEntry];
                        targetWorkTypeList.optionItemDataList = new OptionItemData[(int)targetWorkTypeList.workTypeListEntry];
                        for (int i = 0; i < cnt; i++) {
                            targetWorkTypeList.optionItemDataList[i] = new OptionItemData();
                        }

                        // index walks every configured ID, while indexListCnt advances only for
                        // transferred ones. This keeps names, barcode options and sub-lists
                        // aligned with the positions counted in the first pass, including the
                        // active index.
                        int index = 0;
                        int indexListCnt = 0;
                        for (; index < worktype.arrWorktypeIDList.Count; index++) {
                            OptionManagement.CfgWfWorktypeID worktypeid = (OptionManagement.CfgWfWorktypeID)worktype.arrWorktypeIDList[index];

                            if (worktypeid.uiTransferToDevice != 0) {
                                //環境名
                                targetWorkTypeList.workTypeNameList[indexListCnt] = worktypeid.strId;

                                // Barcode value 1 maps to BACODE and 2 to NONE. Any other value
                                // leaves the slot at the enum default of the new array.
                                if (worktypeid.uiBarcode == 1) {
                                    targetWorkTypeList.barcodeOptionList[indexListCnt] = BarcodeOption.BACODE;
                                }
                                else if (worktypeid.uiBarcode == 2) {
                                    targetWorkTypeList.barcodeOptionList[indexListCnt] = BarcodeOption.NONE;
                                }

                                //各環境情報 サブリスト
                                for (int j = 0; j < worktypeid.arrOptionItemList.Count; j++) {
                                    OptionManagement.CfgWfOptionItem optionItem = (OptionManagement.CfgWfOptionItem)worktypeid.arrOptionItemList[j];

                                    // Scan start and end are narrowed to byte by a cast.
                                    targetWorkTypeList.optionItemDataList[indexListCnt].barcordStartDigitsList[j] = (byte)optionItem.uiScanStart;
                                    targetWorkTypeList.optionItemDataList[indexListCnt].barcordStopDigitsList[j] = (byte)optionItem.uiScanEnd;
                                    targetWorkTypeList.optionItemDataList[indexListCnt].defaultList[j] = optionItem.strDefault;

                                    // Initial display values 1, 2 and 3 map to ALWAYSSHOW,
                                    // VALUEONLYSHOW and UNDISPLAYED, and any other value leaves
                                    // the default.
                                    if (optionItem.uiInitDisplay == 1) {
                                        targetWorkTypeList.optionItemDataList[indexListCnt].inputButtonDefaultList[j] = InputButtonDefault.ALWAYSSHOW;
                                    }
                                    else if (optionItem.uiInitDisplay == 2) {
                                        targetWorkTypeList.optionItemDataList[indexListCnt].inputButtonDefaultList[j] = InputButtonDefault.VALUEONLYSHOW;
                                    }
                                    else if (optionItem.uiInitDisplay == 3) {
                                        targetWorkTypeList.optionItemDataList[indexListCnt].inputButtonDefaultList[j] = InputButtonDefault.UNDISPLAYED;
                                    }

                                    // Enable has two outcomes: exactly 1 gives ON and every other
                                    // value gives OFF.
                                    if (optionItem.uiEnable == 1) {
                                        targetWorkTypeList.optionItemDataList[indexListCnt].inputList[j] = OnOffSetting.ON;
                                    }
                                    else {
                                        targetWorkTypeList.optionItemDataList[indexListCnt].inputList[j] = OnOffSetting.OFF;
                                    }

                                    targetWorkTypeList.optionItemDataList[indexListCnt].labelList[j] = optionItem.strLabel;
                                }
                                indexListCnt = indexListCnt + 1;
                            }
                        }
                    }
                }

                // The prompt settings use their own group and user. The prompt lock follows the
                // same unknown rule as the work type lock. The on/off value changes only when the
                // device knows it and the display setup is locked or transferred, with 0 meaning
                // OFF and any other value ON.
                bool isLockWorktypeListDisplayUse = IsLocked(admWorktypeList.strWorktypeListDisplayGroup, admWorktypeList.strWorktypeListDisplayUser);
                if (targetWorkTypeList.promptLockSetting != LockSetting.LOCK_SETTING_UNKNOWN) {
                    targetWorkTypeList.promptLockSetting = (isLockWorktypeListDisplayUse == true) ? LockSetting.LOCK : LockSetting.UNLOCK;
                }
                if (targetWorkTypeList.promptSetting != OnOffSetting.ON_OFF_SETTING_UNKNOWN) {
                    if ((isLockWorktypeListDisplayUse == true) || (IsTransfer(admWorktypeList.uiWorktypeListDisplayTransferValue) == true)) {
                        targetWorkTypeList.promptSetting = (admWorktypeList.uiWorktypeListDisplay == 0) ? OnOffSetting.OFF : OnOffSetting.ON;
                    }
                }

                //デバイス情報比較処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeWorktypeInfo", "StartCompareData");
                // The edited device object itself is returned when any compared field differs from
                // the snapshot. Null means the device already holds these values.
                if (IsUpdateWorkTypeList(updateData, targetWorkTypeList) == true) {
                    return targetWorkTypeList;
                }

                return null;
            }
        }

        /// <summary>
        /// ワークタイプリスト（セットアップ管理者情報）比較処理
        /// </summary>
        /// <param name="compareData1">設定値</param>
        /// <param name="compareData2">端末値</param>
        /// <returns>変更有無</returns>
        private bool IsUpdateWorkTypeList(WorkTypeList compareData1, WorkTypeList compareData2) {
            // The method returns true at the first difference, checking the work type lock first.
            // Every check is symmetric, so swapping the two arguments does not change the result.
            if (compareData1.workTypeLockSetting != compareData2.workTypeLockSetting) {
                return true;
            }

            //Nullチェック
            WorkTypeList compData1 = (WorkTypeList)compareData1.Clone();
            WorkTypeList compData2 = (WorkTypeList)compareData2.Clone();
            if (compData1.workTypeNameList == null) {
                compData1.workTypeNameList = new string[0];
            }
            if (compData2.workTypeNameList == null) {
                compData2.workTypeNameList = new string[0];
            }
            if (compData1.barcodeOptionList == null) {
                compData1.barcodeOptionList = new BarcodeOption[0];
            }
            if (compData2.barcodeOptionList == null) {
                compData2.barcodeOptionList = new BarcodeOption[0];
            }
            if (compData1.optionItemDataList == null) {
                compData1.optionItemDataList = new OptionItemData[0];
            }
            if (compData2.optionItemDataList == null) {
                compData2.optionItemDataList = new OptionItemData[0];
            }

            //比較対象の一番目の環境デフォルト
            if (compData1.activeWorkTypeList != compData2.activeWorkTypeList) {
                return true;
            }

            //カウント
            if (compData1.workTypeListEntry != compData2.workTypeListEntry ||
                compData1.workTypeNameList.Length != compData2.workTypeNameList.Length ||
                compData1.barcodeOptionList.Length != compData2.barcodeOptionList.Length ||
                compData1.optionItemDataList.Length != compData2.optionItemDataList.Length) {
                return true;
            }

            //環境名
            for (int i = 0; i < compData1.workTypeNameList.Length; i++) {
                if (compData1.workTypeNameList[i] != compData2.workTypeNameList[i]) {
                    return true;
                }
            }

            //バーコードオプション
            for (int i = 0; i < compData1.barcodeOptionList.Length; i++) {
                if (compData1.barcodeOptionList[i] != compData2.barcodeOptionList[i]) {
                    return true;
                }
            }

            //サブリスト情報
            for (int i = 0; i < compData1.optionItemDataList.Length; i++) {
                // A sub-list entry that is null on only one side counts as a change, while two
                // nulls are equal.
                if (compData1.optionItemDataList[i] == null) {
                    if (compData2.optionItemDataList[i] != null) {
                        return true;
                    }
                }
                else {
                    if (compData2.optionItemDataList[i] == null) {
                        return true;
                    }

                    OptionItemData data1 = compData1.optionItemDataList[i];
                    OptionItemData data2 = compData2.optionItemDataList[i];

                    // Only the first 10 slots are examined, and a slot is compared only when at
                    // least one side has a non-empty label. Slots with empty labels on both sides
                    // are ignored even if their other values differ. Example: both labels empty
                    // but start digits 3 and 5 in the same slot gives no change.
                    for (int j = 0; j < 10; j++) {
                        if ((String.IsNullOrEmpty(data1.labelList[j]) == false) ||
                            (String.IsNullOrEmpty(data2.labelList[j]) == false) ) {
                            //入力内容
                            if (data1.labelList[j] != data2.labelList[j]) {
                                return true;
                            }

                            //読込み開始位置
                            if (data1.barcordStartDigitsList[j] != data2.barcordStartDigitsList[j]) {
                                return true;
                            }
                            //読込み終了位置
                            if (data1.barcordStopDigitsList[j] != data2.barcordStopDigitsList[j]) {
                                return true;
                            }

                            //初期データ
                            if (data1.defaultList[j] != data2.defaultList[j]) {
                                return true;
                            }
                            //データ表示
                            if (data1.inputButtonDefaultList[j] != data2.inputButtonDefaultList[j]) {
                                return true;
                            }
                            //データ入力
                            if (data1.inputList[j] != data2.inputList[j]) {
                                return true;
                            }
                        }
                    }
                }
            }

            //ロック設定
            if (compareData1.promptLockSetting != compareData2.promptLockSetting) {
                return true;
            }
            //選択画面表示
            if (compareData1.promptSetting != compareData2.promptSetting) {
                return true;
            }
            return false;
        }


        /// <summary>
        /// ワークタイプリスト（セットアップ管理者情報）ロック情報設定処理
        /// </summary>
        /// <param name="targetDevice">設定対象デバイス</param>
        /// <param name="worktypeListData">ワークタイプリスト情報</param>
        private void UpdateAdministrativeWorktypeLockInfo(Device targetDevice, WorkTypeList worktypeListData) {
            // Writes the given work type list to the device with UPDATE_OPTION_LOCK inside a
            // section on storageDev. Nothing is written when worktypeListData is null or the
            // section cannot be entered, and the caller gets no result either way.
            using (AutoCriticalSection lock2 = new AutoCriticalSection(targetDevice.storageDev)) {
                if (targetDevice == null || worktypeListData == null) {
                    return;
                }
                if (lock2.IsEnable() == false) {
                    return;
                }

                //データ反映処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "UpdateAdministrativeWorktypeLockInfo", "UpdateData");
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(worktypeListData, UpdateOption.UPDATE_OPTION_LOCK);
            }
        }

        /// <summary>
        /// フォルダプロパティリスト（セットアップ管理者情報）設定処理
        /// </summary>
        /// <param name="targetDevice">設定対象デバイス</param>
        /// <param name="optDevice">業務設定デバイスオブジェクト</param>
        /// <returns>フォルダプロパティリスト構造</returns>
        private FolderPropertyList CreateUpdateAdministrativeFolderInfo(Device targetDevice, OptionManagement.CfgDvDevice optDevice, WorkTypeList updateWorkTypeData) {
            //XMLデータ取得処理
            Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "GetXMLData");
            // Unlike the work type and dictation lookups, this one uses is, so an element of a
            // type derived from CfgDvElmtAdmFolder also matches.
            OptionManagement.CfgDvElmtAdmFolder admFolder = null;
            foreach (System.Collections.DictionaryEntry hstElements in optDevice.hstElementList) {
                if (hstElements.Value is OptionManagement.CfgDvElmtAdmFolder) {
                    admFolder = (OptionManagement.CfgDvElmtAdmFolder)hstElements.Value;
                    break;
                }
            }
            // A folder element with a null folder array is treated like a missing element.
            if (admFolder == null || admFolder.arrFolderList == null) {
                return null;
            }

            //デバイスデータ取得処理
            Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "GetDeviceData");
            using (AutoCriticalSection lock2 = new AutoCriticalSection(targetDevice.storageDev)) {
                if (lock2.IsEnable() == false) {
                    return null;
                }

                FolderPropertyList targetFolderPropertyList = null;
                ResultCode resultCode = ResultCode.RESULT_SUCCESS;
                // A failed folder read ends the method with null, since every slot of the result
                // is built on the device list. A failure here is an exception, a null list or a
                // code other than RESULT_SUCCESS.
                try {
                    resultCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out targetFolderPropertyList);
                }
                catch (Exception exception) {
                    Log.Output(DSS.Log.LogType.Error, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "GetFolderPropertyListERR", exception);
                    return null;
                }
                if (targetFolderPropertyList == null || resultCode != ResultCode.RESULT_SUCCESS) {
                    Log.Output(DSS.Log.LogType.Fatal, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "GetFolderPropertyListERR");
                    return null;
                }

                // The device work type list is optional at this point. An exception is only logged
                // and processing continues, and while the variable is null the device-side name
                // lookup below is skipped.
                WorkTypeList targetWorkTypeList = null;
                try {
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out targetWorkTypeList);
                }
                catch (System.Exception exception) {
                    Log.Output(DSS.Log.LogType.Error, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "GetWorkTypeListERR", exception);
                }

                //更新用データ整形処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "CreateUpdateData");
                // A new list is built rather than a clone; slots not covered by the admin loop
                // are copied from the device afterwards.
                FolderPropertyList updateData = new FolderPropertyList();
                // Every array is sized from the device's numOfEntry, so the result has exactly as
                // many slots as the device. Example: 5 device folders and 3 admin folders give 5
                // slots. Slots 0 to 2 come from the merge loop and slots 3 and 4 from the copy
                // loop after it.
                updateData.numOfEntry = targetFolderPropertyList.numOfEntry;
                updateData.folderPropertyLockSettingList = new LockSetting[(int)updateData.numOfEntry];
                updateData.folderPropertyList = new EnableSetting[(int)updateData.numOfEntry];
                updateData.folderNameList = new string[(int)updateData.numOfEntry];
                updateData.assignedWorkTypeList = new int[(int)updateData.numOfEntry];
                updateData.deleteLockFlgList = new LockSetting[(int)updateData.numOfEntry];
                updateData.encryptionflgList = new OnOffSetting[(int)updateData.numOfEntry];
                updateData.encryptionFormatList = new EncryptionFormat[(int)updateData.numOfEntry];
                updateData.encryptionPasswardList = new string[(int)updateData.numOfEntry];
                updateData.voiceRecognitionPropertyList = new VoiceRecognitionSetting[(int)updateData.numOfEntry];

                // Only folders present on both sides are processed; extra admin folders are
                // ignored and extra device folders keep their device values in the result.
                for (int i = 0; (i < admFolder.arrFolderList.Count) && (i < updateData.numOfEntry); i++) {
                    OptionManagement.CfgDvFolder folder = (OptionManagement.CfgDvFolder)admFolder.arrFolderList[i];

                    // The folder lock is always written from IsLocked, with no unknown check like
                    // the one used for work types and dictation. A locked folder takes every
                    // administrator value below. Otherwise each field comes from the admin data
                    // only if its own transfer value passes IsTransfer, and from the device if
                    // not.
                    bool isLockFolderProperty = IsLocked(folder.strGroup, folder.strUser);
                    updateData.folderPropertyLockSettingList[i] = (isLockFolderProperty == true) ? LockSetting.LOCK : LockSetting.UNLOCK;

                    if ((isLockFolderProperty == true) || (IsTransfer(folder.uiEnableTransferValue) == true)) {
                        // uiEnable 0 means INVALID and any other value VALID.
                        updateData.folderPropertyList[i] = (folder.uiEnable == 0) ? EnableSetting.INVALID : EnableSetting.VALID;
                    }
                    else {
                        updateData.folderPropertyList[i] = targetFolderPropertyList.folderPropertyList[i];
                    }

                    if ((isLockFolderProperty == true) || (IsTransfer(folder.uiFolderNameTransferValue) == true)) {
                        updateData.folderNameList[i] = folder.strFolderName;
                    }
                    else {
                        updateData.folderNameList[i] = targetFolderPropertyList.folderNameList[i];
                    }

                    if ((isLockFolderProperty == true) || (IsTransfer(folder.uiWorkTypeNameTransferValue) == true)) {
                        // -1 marks no work type; it stays when the name is empty or not found in
                        // the list that will be on the device.
                        updateData.assignedWorkTypeList[i] = -1;
                        if (!String.IsNullOrEmpty(folder.strWorkTypeName)) {

                            //デバイスの環境のリストを探す
                            if (targetWorkTypeList != null) {
                                for (int j = 0; j < targetWorkTypeList.workTypeListEntry; j++) {
                                    // Names match when CompareTo returns 0, and the first match
                                    // wins.
                                    if (targetWorkTypeList.workTypeNameList[j].CompareTo(folder.strWorkTypeName) == 0) {
                                        updateData.assignedWorkTypeList[i] = j;
                                        break;
                                    }
                                }
                            }
                            //更新するワークタイプのリストを探す
                            if (updateWorkTypeData != null) {
                                updateData.assignedWorkTypeList[i] = -1;
                                for (int j = 0; j < updateWorkTypeData.workTypeListEntry; j++) {
                                    if (updateWorkTypeData.workTypeNameList[j].CompareTo(folder.strWorkTypeName) == 0) {
                                        updateData.assignedWorkTypeList[i] = j;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                    else {
                        updateData.assignedWorkTypeList[i] = targetFolderPropertyList.assignedWorkTypeList[i];
                    }

                    // uiAutoLock 0 unlocks deletion and any other value locks it.
                    if ((isLockFolderProperty == true) || (IsTransfer(folder.uiAutoLockTransferValue) == true)) {
                        updateData.deleteLockFlgList[i] = (folder.uiAutoLock == 0) ? LockSetting.UNLOCK : LockSetting.LOCK;
                    }
                    else {
                        updateData.deleteLockFlgList[i] = targetFolderPropertyList.deleteLockFlgList[i];
                    }

                    // Encryption 0 sets the flag OFF and leaves the format slot at the new array's
                    // default. Values 1 and 2 set ON with ED_COMPATIBLE_MODE or DS2_MODE. Any
                    // other non-zero value sets ON but also leaves the format at the default
                    // rather than the device's format.
                    if ((isLockFolderProperty == true) || (IsTransfer(folder.uiEncryptionTransferValue) == true)) {
                        if (folder.uiEncryption == 0) {
                            updateData.encryptionflgList[i] = OnOffSetting.OFF;
                        }
                        else {
                            updateData.encryptionflgList[i] = OnOffSetting.ON;
                            if (folder.uiEncryption == 1) {
                                updateData.encryptionFormatList[i] = EncryptionFormat.ED_COMPATIBLE_MODE;
                            }
                            else if (folder.uiEncryption == 2) {
                                updateData.encryptionFormatList[i] = EncryptionFormat.DS2_MODE;
                            }
                        }
                    }
                    else {
                        updateData.encryptionflgList[i] = targetFolderPropertyList.encryptionflgList[i];
                        updateData.encryptionFormatList[i] = targetFolderPropertyList.encryptionFormatList[i];
                    }

                    // Without lock or transfer, the device password is kept when the device
                    // supplies one for this slot. If the device has no password list at all, the
                    // admin password is used only for a folder now marked ON with a non-empty
                    // password. In every other case the slot gets an empty string.
                    if ((isLockFolderProperty == true) || (IsTransfer(folder.uiPasswordTransferValue) == true)) {
                        updateData.encryptionPasswardList[i] = folder.strPassword;
                    }
                    else {
                        if (targetFolderPropertyList.encryptionPasswardList == null) {
                            if ((updateData.encryptionflgList[i] == OnOffSetting.ON) && (!String.IsNullOrEmpty(folder.strPassword))) {
                                updateData.encryptionPasswardList[i] = folder.strPassword;
                            }
                            else {
                                updateData.encryptionPasswardList[i] = "";
                            }
                        }
                        else {
                            if (targetFolderPropertyList.encryptionPasswardList.Length <= i) {
                                updateData.encryptionPasswardList[i] = "";
                            }
                            else {
                                updateData.encryptionPasswardList[i] = targetFolderPropertyList.encryptionPasswardList[i];
                            }
                        }
                    }

                    // VoiceRecognition 0 means OFF_RECOGNITION and any other value
                    // VOICE_RECOGNITION.
                    if ((isLockFolderProperty == true) || (IsTransfer(folder.VoiceRecognitionTransferValue) == true)) {
                        updateData.voiceRecognitionPropertyList[i] = (folder.VoiceRecognition == 0) ? VoiceRecognitionSetting.OFF_RECOGNITION : VoiceRecognitionSetting.VOICE_RECOGNITION;
                    }
                    else {
                        updateData.voiceRecognitionPropertyList[i] = targetFolderPropertyList.voiceRecognitionPropertyList[i];
                    }
                }
                // Device slots beyond the admin folder count keep every device value, with the
                // same null and length guard for passwords as the merge loop. When there are as
                // many admin folders as device slots or more, this loop does not run.
                for (int i = admFolder.arrFolderList.Count; i < updateData.numOfEntry; i++) {
                    updateData.folderPropertyLockSettingList[i] = targetFolderPropertyList.folderPropertyLockSettingList[i];
                    updateData.folderPropertyList[i] = targetFolderPropertyList.folderPropertyList[i];
                    updateData.folderNameList[i] = targetFolderPropertyList.folderNameList[i];
                    updateData.assignedWorkTypeList[i] = targetFolderPropertyList.assignedWorkTypeList[i];
                    updateData.deleteLockFlgList[i] = targetFolderPropertyList.deleteLockFlgList[i];
                    updateData.encryptionflgList[i] = targetFolderPropertyList.encryptionflgList[i];
                    updateData.encryptionFormatList[i] = targetFolderPropertyList.encryptionFormatList[i];
                    updateData.encryptionPasswardList[i] = ((targetFolderPropertyList.encryptionPasswardList != null) && (targetFolderPropertyList.encryptionPasswardList.Length > i)) ? targetFolderPropertyList.encryptionPasswardList[i] : "";
                    updateData.voiceRecognitionPropertyList[i] = targetFolderPropertyList.voiceRecognitionPropertyList[i];
                }

                //デバイス情報比較処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeFolderInfo", "StartCompareData");
                // Unlike the other two steps, the device list read here is left unedited. The
                // newly built updateData is what gets returned when a difference is found.
                if (IsUpdateFolderPropertyList(targetFolderPropertyList, updateData) == true) {
                    return updateData;
                }

                return null;
            }
        }

        /// <summary>
        /// フォルダプロパティリスト（セットアップ管理者情報）比較処理
        /// </summary>
        /// <param name="compareData1">設定値</param>
        /// <param name="compareData2">端末値</param>
        /// <returns>変更有無</returns>
        private bool IsUpdateFolderPropertyList(FolderPropertyList compareData1, FolderPropertyList compareData2) {
            // The method checks the entry count first, then each slot field by field, returning
            // true at the first difference. Encryption passwords are not among the compared
            // fields, so a difference in password alone gives false. Each array must hold at least
            // numOfEntry elements, which CreateUpdateAdministrativeFolderInfo ensures for the list
            // it builds.
            if (compareData1.numOfEntry != compareData2.numOfEntry) {
                return true;
            }

            for (int i = 0; i < compareData1.numOfEntry; i++) {
                if (compareData1.folderPropertyLockSettingList[i] != compareData2.folderPropertyLockSettingList[i]) {
                    return true;
                }
                if (compareData1.folderPropertyList[i] != compareData2.folderPropertyList[i]) {
                    return true;
                }
                if (compareData1.folderNameList[i] != compareData2.folderNameList[i]) {
                    return true;
                }
                if (compareData1.assignedWorkTypeList[i] != compareData2.assignedWorkTypeList[i]) {
                    return true;
                }
                if (compareData1.deleteLockFlgList[i] != compareData2.deleteLockFlgList[i]) {
                    return true;
                }
                if (compareData1.encryptionflgList[i] != compareData2.encryptionflgList[i]) {
                    return true;
                }
                if (compareData1.encryptionFormatList[i] != compareData2.encryptionFormatList[i]) {
                    return true;
                }
                if (compareData1.voiceRecognitionPropertyList[i] != compareData2.voiceRecognitionPropertyList[i]) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// フォルダプロパティリスト（セットアップ管理者情報）ロック情報設定処理
        /// </summary>
        /// <param name="targetDevice">設定対象デバイス</param>
        /// <param name="folderPropertyData">フォルダプロパティリスト情報</param>
        private void UpdateAdministrativeFolderLockInfo(Device targetDevice, FolderPropertyList folderPropertyData) {
            // Writes the folder list to the device with UPDATE_OPTION_LOCK under a section on
            // storageDev. Nothing is written when folderPropertyData is null or the section cannot
            // be entered.
            using (AutoCriticalSection lock2 = new AutoCriticalSection(targetDevice.storageDev)) {
                if (targetDevice == null || folderPropertyData == null) {
                    return;
                }
                if (lock2.IsEnable() == false) {
                    return;
                }

                //データ反映処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "UpdateAdministrativeFolderLockInfo", "UpdateData");
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(folderPropertyData, UpdateOption.UPDATE_OPTION_LOCK);
            }
        }

        /// <summary>
        /// 音声認識（セットアップ管理者情報）設定処理
        /// </summary>
        /// <param name="targetDevice">設定対象デバイス</param>
        /// <param name="optDevice">業務設定デバイスオブジェクト</param>
        /// <returns>音声認識設定構造</returns>
        private DictationSetting CreateUpdateAdministrativeDictationInfo(Device targetDevice, OptionManagement.CfgDvDevice optDevice) {
            //XMLデータ取得処理
            Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDictationInfo", "GetXMLData");
            // As with work types, only an element whose runtime type is exactly
            // CfgDvElmtAdmDictation matches, and the first one found is used.
            OptionManagement.CfgDvElmtAdmDictation admDictation = null;
            foreach (System.Collections.DictionaryEntry hstElements in optDevice.hstElementList) {
                if (hstElements.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmDictation)) {
                    admDictation = (OptionManagement.CfgDvElmtAdmDictation)hstElements.Value;
                    break;
                }
            }
            if (admDictation == null) {
                return null;
            }

            //デバイスデータ取得処理
            Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDictationInfo", "GetDeviceData");
            // The section on storageDev covers both the read and the in-place edits, and an
            // unusable section yields null.
            using (AutoCriticalSection lock2 = new AutoCriticalSection(targetDevice.storageDev)) {
                if (lock2.IsEnable() == false) {
                    return null;
                }

                DictationSetting targetDictation = null;
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out targetDictation);
                if (targetDictation == null) {
                    return null;
                }

                //更新用データ整形処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDictationInfo", "CreateUpdateData");
                // As in the work type step, the clone is the unchanged baseline for comparison.
                // targetDictation itself is edited and, if changed, returned.
                DictationSetting updateData = (DictationSetting)targetDictation.Clone();

                // Each of the three settings pairs a lock field and a value field. The lock
                // follows IsLocked unless the device reported it unknown. The value changes only
                // if the device knows it and the setting is locked or transferred. DSS mode 0 maps
                // to DS1 and 1 to DS2, and other values keep the device value.
                bool isLockDssMode = IsLocked(admDictation.strDSSModeGroup, admDictation.strDSSModeUser);
                if (targetDictation.dssModeLockSetting != LockSetting.LOCK_SETTING_UNKNOWN) {
                    targetDictation.dssModeLockSetting = (isLockDssMode == true) ? LockSetting.LOCK : LockSetting.UNLOCK;
                }
                if (targetDictation.dssModeSetting != DSSMode.DSS_MODESETTING_UNKNOWN) {
                    if ((isLockDssMode == true) || (IsTransfer(admDictation.uiDSSModeTransferValue) == true)) {
                        if (admDictation.uiDSSMode == 0) {
                            targetDictation.dssModeSetting = DSSMode.DSS_MODESETTING_DS1;
                        }
                        else if (admDictation.uiDSSMode == 1) {
                            targetDictation.dssModeSetting = DSSMode.DSS_MODESETTING_DS2;
                        }
                    }
                }
                bool isLockRecordingMode = IsLocked(admDictation.strRecordingModeGroup, admDictation.strRecordingModeUser);
                if (targetDictation.recordingModeLockSetting != LockSetting.LOCK_SETTING_UNKNOWN) {
                    targetDictation.recordingModeLockSetting = (isLockRecordingMode == true) ? LockSetting.LOCK : LockSetting.UNLOCK;
                }
                // Recording mode 1 gives overwrite, 2 insert and 0 off, and any other value keeps
                // the device value.
                if (targetDictation.recordingModeSetting != RecFunction.REC_FUNCTION_UNKNOWN) {
                    if ((isLockRecordingMode == true) || (IsTransfer(admDictation.uiRecordingModeTransferValue) == true)) {
                        if (admDictation.uiRecordingMode == 1) {
                            targetDictation.recordingModeSetting = RecFunction.REC_FUNCITON_OVERWRITE;
                        }
                        else if (admDictation.uiRecordingMode == 2) {
                            targetDictation.recordingModeSetting = RecFunction.REC_FUNCTION_INSERT;
                        }
                        else if (admDictation.uiRecordingMode == 0) {
                            targetDictation.recordingModeSetting = RecFunction.REC_FUNCTION_OFF;
                        }
                    }
                }
                // isDownloadFile holds the lock result for the download setting, not the setting
                // itself. Download value 0 maps to DOWNLOAD_FILE_OPERATION and 1 to
                // DOWNLOAD_FILE_NOTHING.
                bool isDownloadFile = IsLocked(admDictation.strDownloadFileGroup, admDictation.strDownloadFileUser);
                if (targetDictation.downloadFileLockSetting != LockSetting.LOCK_SETTING_UNKNOWN) {
                    targetDictation.downloadFileLockSetting = (isDownloadFile == true) ? LockSetting.LOCK : LockSetting.UNLOCK;
                }
                if (targetDictation.downloadFileSetting != DownloadSetting.DOWNLOAD_FILE_UNKNOWN) {
                    if ((isDownloadFile == true) || (IsTransfer(admDictation.uiDownloadFileTransferValue) == true)) {
                        if (admDictation.uiDownloadFile == 0) {
                            targetDictation.downloadFileSetting = DownloadSetting.DOWNLOAD_FILE_OPERATION;
                        }
                        else if (admDictation.uiDownloadFile == 1) {
                            targetDictation.downloadFileSetting = DownloadSetting.DOWNLOAD_FILE_NOTHING;
                        }
                    }
                }

                //デバイス情報比較処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeDictationInfo", "StartCompareData");
                // The edited device object is returned when any of the six compared fields
                // changed, otherwise null.
                if (IsUpdateDictationSetting(updateData, targetDictation) == true) {
                    return targetDictation;
                }

                return null;
            }
        }
        /// <summary>
        /// 音声認識（セットアップ管理者情報）比較処理
        /// </summary>
        /// <param name="compareData1">設定値</param>
        /// <param name="compareData2">端末値</param>
        /// <returns>変更有無</returns>
        private bool IsUpdateDictationSetting(DictationSetting compareData1, DictationSetting compareData2) {
            // The method compares the three lock and value pairs in order and returns true at the
            // first difference. Every check is symmetric, so argument order does not matter.
            if (compareData1.dssModeLockSetting != compareData2.dssModeLockSetting) {
                return true;
            }
            if (compareData1.dssModeSetting != compareData2.dssModeSetting) {
                return true;
            }
            if (compareData1.recordingModeLockSetting != compareData2.recordingModeLockSetting) {
                return true;
            }
            if (compareData1.recordingModeSetting != compareData2.recordingModeSetting) {
                return true;
            }
            if (compareData1.downloadFileLockSetting != compareData2.downloadFileLockSetting) {
                return true;
            }
            if (compareData1.downloadFileSetting != compareData2.downloadFileSetting) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 音声認識（セットアップ管理者情報）ロック情報設定処理
        /// </summary>
        /// <param name="targetDevice">設定対象デバイス</param>
        /// <param name="dictationData">音声認識情報</param>
        private void UpdateAdministrativeDictationLockInfo(Device targetDevice, DictationSetting dictationData) {
            // Writes the dictation setting to the device with UPDATE_OPTION_LOCK under a section
            // on storageDev. Nothing is written when dictationData is null or the section cannot
            // be entered.
            using (AutoCriticalSection lock2 = new AutoCriticalSection(targetDevice.storageDev)) {
                if (targetDevice == null || dictationData == null) {
                    return;
                }
                if (lock2.IsEnable() == false) {
                    return;
                }

                //データ反映処理
                Log.Output(DSS.Log.LogType.Info, CLASSNAME, "UpdateAdministrativeDictationLockInfo", "UpdateData");
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(dictationData, UpdateOption.UPDATE_OPTION_LOCK);
            }
        }
    }
}
