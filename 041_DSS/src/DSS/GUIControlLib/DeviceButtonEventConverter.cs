/*
 * Converts raw button presses from connected devices into application events, substituting a
 * configured command wherever one is assigned to the pressed button. A single instance tracks
 * device connect and disconnect notifications. For each model name and device type pair it keeps
 * one DeviceInfo and one command object built from the option configuration, stored in one of
 * three tables keyed by model name. When options change, all three tables are rebuilt from the
 * tracked list. ConvertDeviceButtonEvent first checks that the pressing device is tracked, then
 * branches by device type to a DVR, DirectRec or foot-switch lookup, falling back to the original
 * message when no mapping applies.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// デバイス（ボタン）イベントを転換するクラス
    /// </summary>
    public class DeviceButtonEventConverter : IDisposable
    {
        /// <summary>
        /// Sole instance, created lazily by GetInstance; the constructor is private, so GetInstance
        /// is the only way to obtain the converter.
        /// </summary>
        private static DeviceButtonEventConverter converterInstance = null;

        /// <summary>
        /// Filled by AddDvrCommandInfo and read in the DVR branch of ConvertDeviceButtonEvent only
        /// when the pressed button is one of the three function buttons.
        /// </summary>
        private Hashtable dvrCommandTable;                     // key：デバイス名、value：DvrButtonCommand
        /// <summary>
        /// Values stored here are DirectrecButtonCommand objects: AddDirectrecCommandInfo builds
        /// them and ConvertDeviceButtonEvent casts them back to that type.
        /// </summary>
        private Hashtable directrecCommandTable;               // key：デバイス名、value：DvrButtonCommand
        /// <summary>
        /// Keyed by the device's reported model name even when AddFootSwitchCommandInfo looked the
        /// configuration up under a remapped name, so ConvertDeviceButtonEvent and RemoveDevice
        /// find entries with that reported name.
        /// </summary>
        private Hashtable footswitchCommandTable;              // key：デバイス名、value：FootSwitchPedalCommand

        /// <summary>
        /// Connected supported devices, at most one per model name and device type pair, because
        /// AddDevice skips pairs already present via IsSameInfo. An entry is added only after its
        /// command table entry was built. The list filters which devices ConvertDeviceButtonEvent
        /// converts, and OptionManagerUpdated rebuilds the tables from it.
        /// </summary>
        List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();

        #region "モデル名"
        /// <summary>
        /// Configuration names used by AddFootSwitchCommandInfo: the three-button hands-free detail
        /// type always maps to cModelName_RS27, and the two hyphenless model names map to
        /// cModelName_RS31 and cModelName_RS32.
        /// </summary>
        const string cModelName_RS27 = "RS-27";
        const string cModelName_RS31 = "RS-31";
        const string cModelName_RS32 = "RS-32";
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DeviceButtonEventConverter()
        {
            // Tables start empty and fill only through AddDevice, so only devices announced
            // through DeviceConnectionNotify after this subscription ever get entries.
            dvrCommandTable = new Hashtable();
            directrecCommandTable = new Hashtable();
            footswitchCommandTable = new Hashtable();

            // If GetInstance returns null, no connection notifications arrive and deviceInfoList
            // stays empty, so every conversion returns the press unchanged.
            DeviceController controller = DeviceController.GetInstance();
            if (controller != null)
            {
                controller.DeviceConnectionNotify += DeviceController_DeviceConnectNotify;
            }

            // Subscribes to the static option-change event so the command tables are rebuilt
            // whenever options are updated; Dispose removes both this and the connection
            // subscription.
            UtilDataManager.OptionDataUpdated += new EventHandler(OptionManagerUpdated);
        }

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static DeviceButtonEventConverter GetInstance()
        {
            if (converterInstance == null)
            {
                // The first call constructs the instance and registers its event handlers; later
                // calls return the same object.
                converterInstance = new DeviceButtonEventConverter();
            }

            return converterInstance;
        }
        /// <summary>
        /// ボタンコマンドに変換する
        /// </summary>
        /// <param name="objDevice">発生デバイス</param>
        /// <param name="args">ボタンイベント引数</param>
        /// <param name="windowType">発生画面種別</param>
        /// <returns>変換イベント</returns>
        public ConvertedButtonEvent ConvertDeviceButtonEvent(Device objDevice, ButtonEventArgs args, EventOperationWindow windowType)
        {
            // Fallback result carrying only the original message; returned when the device is
            // null, its info cannot be read, or its model is not tracked.
            ConvertedButtonEvent dontConverted = new ConvertedButtonEvent(args.ButtonMessage);

            if (objDevice == null)
            {
                return dontConverted;
            }

            // Device生成のタイミングによっては、sender経由のdeviceにGetxxxメソッドが応答しないので、Senderは使わず検出デバイスから直接取得する

            DeviceInfo device = GetDeviceInfo(objDevice, true);
            // GetDeviceInfo returns null when the device's critical section cannot be entered or
            // the device reports an empty model name; either case leaves the press unconverted.
            if (device == null)
            {
                return dontConverted;
            }

            // サポート対象デバイスでなければ、即抜ける
            bool isSupportDevice = false;
            // Matching is by model name and device type only, so a second unit of an already
            // tracked model is also converted, using the command objects built for the first unit.
            foreach (DeviceInfo devInfo in deviceInfoList)
            {
                if (devInfo.IsSameInfo(device))
                {
                    isSupportDevice = true;
                    break;
                }
            }
            if (!isSupportDevice)
            {
                return dontConverted;
            }

            ButtonNotifyButtonKind buttonMessage = args.ButtonMessage;
            // Starts as the none command and stays so unless a branch below finds an assignment;
            // in that case convertType also stays DeviceButton.
            FootSwitchPedalCommand.Command command = new FootSwitchPedalCommand.Command();
            command.ID = FootSwitchPedalCommand.NoneCommandID;
            command.Parameter = FootSwitchPedalCommand.NoneCommandParam;             // 0以下はなし

            EventConvertType convertType = EventConvertType.DeviceButton;

            // デバイスタイプによって、イベントを変換する

            if (device.DeviceType == DeviceTypeKind.MinozaDVR)
            {
                // All three conditions must hold: a command table entry for this model, one of the
                // three function buttons, and a defined window. Any other DVR press keeps the
                // original message and the none command.
                if (this.dvrCommandTable.ContainsKey(device.DeviceName) &&
                    (buttonMessage == ButtonNotifyButtonKind.ButtonFuncA ||
                     buttonMessage == ButtonNotifyButtonKind.ButtonFuncB ||
                     buttonMessage == ButtonNotifyButtonKind.ButtonFuncC) &&
                    windowType != EventOperationWindow.Undefined)
                {
                    // DVRでF1,F2,F3なら、ファンクションボタンに変換する

                    DvrButtonCommand.FunctionButton btn = DvrButtonCommand.FunctionButton.Unknown;

                    // Maps ButtonFuncA, ButtonFuncB and ButtonFuncC to F1, F2 and F3; the outer
                    // condition rules out every other message, so Unknown is never passed on.
                    switch (buttonMessage)
                    {
                        case ButtonNotifyButtonKind.ButtonFuncA:
                            btn = DvrButtonCommand.FunctionButton.F1;
                            break;
                        case ButtonNotifyButtonKind.ButtonFuncB:
                            btn = DvrButtonCommand.FunctionButton.F2;
                            break;
                        case ButtonNotifyButtonKind.ButtonFuncC:
                            btn = DvrButtonCommand.FunctionButton.F3;
                            break;
                    }

                    DvrButtonCommand dvrCommand = (DvrButtonCommand)dvrCommandTable[device.DeviceName];
                    // The command depends on both the window and the button: ButtonFuncB pressed
                    // in a given window becomes F2 and fetches that window's F2 assignment.
                    command.ID = dvrCommand.GetDvrCommand(windowType, btn);

                    // Only a real command replaces the message with EV_BUTTON_DVR_COMMAND and
                    // marks the result ButtonCommand; a none result keeps the function-button
                    // message.
                    if (command.ID != FootSwitchPedalCommand.NoneCommandID)
                    {
                        buttonMessage = ButtonNotifyButtonKind.EV_BUTTON_DVR_COMMAND;
                        convertType = EventConvertType.ButtonCommand;
                    }
                }
            }
            else if (device.DeviceType == DeviceTypeKind.MinozaDirectrec)
            {
                // On a Hashtable, Contains checks keys exactly as ContainsKey does.
                if (this.directrecCommandTable.Contains(device.DeviceName))
                {
                    // DirectRecの場合は、ボタンが押された際にFunctionにより変換する

                    // デバイスから変換キーを取得（メッセージ→DirectRecボタンID）
                    ButtonID drButtonID = ConvertMessageToButtonID(buttonMessage);

                    // 修飾キーもリクエストコードに加算する
                    uint modKeyRequestCode = (uint)drButtonID;

                    // Modifier flags are OR'd into the button ID, so the same button can carry
                    // separate assignments per modifier combination. For example, Play with Shift
                    // and Ctrl held looks up (uint)ButtonID.Play | DIRECTREC_REQUEST_SHIFT |
                    // DIRECTREC_REQUEST_CTL. No other modifier key is checked, so Alt has no
                    // effect.
                    Keys modKeys = args.ModifierKeysInfo;
                    if ((modKeys & Keys.Shift) == Keys.Shift)
                    {
                        // Shiftが押された場合
                        modKeyRequestCode |= (uint)ButtonID.DIRECTREC_REQUEST_SHIFT;        // Shift修飾キー
                    }
                    if ((modKeys & Keys.Control) == Keys.Control)
                    {
                        // Ctrlが押された場合
                        modKeyRequestCode |= (uint)ButtonID.DIRECTREC_REQUEST_CTL;        // Ctrl修飾キー
                    }

                    DirectrecButtonCommand drCommand = (DirectrecButtonCommand)directrecCommandTable[device.DeviceName];
                    // A message with no DirectRec mapping arrives here as ButtonID.UnSupport,
                    // combined with any modifier bits.
                    command.ID = drCommand.GetDrCommand(modKeyRequestCode);

                    // When a command is found, the press becomes EV_BUTTON_DVR_COMMAND; otherwise
                    // the device itself is asked which function is currently assigned to the
                    // button.
                    if (command.ID != FootSwitchPedalCommand.NoneCommandID)
                    {
                        // ボタン割当てに該当したので、コマンド変換結果を返す
                        buttonMessage = ButtonNotifyButtonKind.EV_BUTTON_DVR_COMMAND;
                        convertType = EventConvertType.ButtonCommand;
                    }
                    else
                    {
                        // Without the HID device or its DirectRec interface the current function
                        // cannot be read, so the original press is returned unconverted.
                        if ((objDevice.hidDev == null) || (objDevice.hidDev.directrecDev == null))
                        {
                            // デバイスが取れなかった
                            return dontConverted;
                        }

                        DeviceOperation.ResultCode result = DeviceOperation.ResultCode.ERROR_UNDEFINED;
                        DirectrecFunctionID function = DirectrecFunctionID.Disable;

                        // The query runs only if the device critical section can be entered;
                        // otherwise result stays ERROR_UNDEFINED. The unmodified drButtonID is
                        // queried, so modifier keys do not affect this fallback.
                        using (AutoCriticalSection acs = new AutoCriticalSection(objDevice.hidDev))
                        {
                            if (acs.IsEnable())
                            {
                                result = objDevice.hidDev.directrecDev.GetCurrentFunction(drButtonID, out function);
                            }
                        }

                        // Any non-success result leaves buttonMessage as received; on success the
                        // message is replaced, even when the function maps to UNKNOWN_BUTTON.
                        if (result == DeviceOperation.ResultCode.SUCCESS)
                        {
                            // DirectRecの現在のファンクション→メッセージに変換する（ボタンID→メッセージ）
                            buttonMessage = ConvertFunctionToMessge(function);
                        }
                    }
                }
            }
            else if (device.DeviceType == DeviceTypeKind.MinozaFootSwitch)
            {
                // A name with no entry built by AddFootSwitchCommandInfo yields null, and the
                // press is then returned unconverted.
                FootSwitchPedalCommand pedalCommand = (FootSwitchPedalCommand)footswitchCommandTable[device.DeviceName];
                if (pedalCommand == null)
                {
                    return dontConverted;
                }
                // The pedal command object maps the message to a command ID and parameter. A none
                // ID leaves convertType as DeviceButton, and buttonMessage is returned unchanged
                // throughout this branch.
                command = pedalCommand.GetCommand(buttonMessage);
                if (command.ID != FootSwitchPedalCommand.NoneCommandID)
                {
                    convertType = EventConvertType.PedalCommand;
                }

                // RS27ハンズフリーのみ「録音開始/停止」が任意機能になっているため
                // EV_BUTTON_2ND_PEDAL_RELEASEの場合は「最前面」をキャンセルする
                if (command.ID == FootSwitchPedalCommand.ForceFrontmostCommandID &&
                    device.DeviceDetailType == MinozaDeviceDetailType.HcThreeButtons)
                {
                    // Runs after convertType was set, so only the ID changes: for the three-button
                    // hands-free detail type, a ForceFrontmostCommandID result becomes
                    // DummyRecordOrPauseCommandID.
                    command.ID = FootSwitchPedalCommand.DummyRecordOrPauseCommandID;
                }
            }

            // Built from the possibly replaced message, the command's ID and parameter, and the
            // conversion kind, which tells receivers how the event was mapped.
            return new ConvertedButtonEvent(buttonMessage, command, convertType);
        }

        /// <summary>
        /// ボタンメッセージをDirectRecのボタンIDに変換する
        /// </summary>
        /// <param name="message">ボタンメッセージ</param>
        /// <returns>DirectRecボタンID</returns>
        private ButtonID ConvertMessageToButtonID(ButtonNotifyButtonKind message)
        {
            // Messages not listed, including ButtonFuncD and EV_BUTTON_LOCK_1, fall through to
            // UnSupport, which is still sent on to the command lookup and the device query.
            ButtonID btnID = ButtonID.UnSupport;

            switch (message)
            {
                case ButtonNotifyButtonKind.EV_BUTTON_1ST_PEDAL_PRESSED:                    // 1stペダル
                    btnID = ButtonID.DIRECTREC_BUTTON_1ST_PEDAL;
                    break;
                case ButtonNotifyButtonKind.ButtonIndex:                               // 文書送りボタン1押下
                    btnID = ButtonID.Index;
                    break;
                case ButtonNotifyButtonKind.ButtonRew:                                // 早戻しボタン1押下
                    btnID = ButtonID.Rew;
                    break;
                case ButtonNotifyButtonKind.ButtonRev:                                // 逆戻しボタン1押下
                    btnID = ButtonID.Rev;
                    break;
                case ButtonNotifyButtonKind.ButtonVolumeDown:                               // ボリューム-ボタン1押下
                    btnID = ButtonID.VolumeDown;
                    break;
                case ButtonNotifyButtonKind.ButtonVolumeUp:                                 // ボリューム+ボタン1押下
                    btnID = ButtonID.VolumeUp;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_MARK_1:                               // 録音マークボタン
                    btnID = ButtonID.DIRECTREC_BUTTON_MARK;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_BUSY_1:                               // BUSYボタン1（REC LAMP）
                    btnID = ButtonID.DIRECTREC_BUTTON_BUSY;
                    break;
                case ButtonNotifyButtonKind.ButtonErase:                              // 消去指示ボタン1押下
                    btnID = ButtonID.Erase;
                    break;
                case ButtonNotifyButtonKind.ButtonFuncA:                           // F1キー
                    btnID = ButtonID.CustomA;
                    break;
                case ButtonNotifyButtonKind.ButtonFuncB:                           // F2キー
                    btnID = ButtonID.CustomB;
                    break;
                case ButtonNotifyButtonKind.ButtonFuncC:                           // F3キー
                    btnID = ButtonID.CustomC;
                    break;
                case ButtonNotifyButtonKind.ButtonFF:                                 // 早送りボタン1押下
                    btnID = ButtonID.FF;
                    break;
                case ButtonNotifyButtonKind.ButtonPlay:                               // 再生ボタン押下
                    btnID = ButtonID.Play;
                    break;
                case ButtonNotifyButtonKind.ButtonStop:                               // 停止ボタン押下
                    btnID = ButtonID.Stop;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_FWD_1:                                // 早送りボタン1押下
                    btnID = ButtonID.DIRECTREC_BUTTON_FWD;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_Rr_1:                                 // 巻き戻しボタン1押下
                    btnID = ButtonID.DIRECTREC_BUTTON_RR;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_P1_PRESSED:                           // P1キー
                    btnID = ButtonID.DIRECTREC_BUTTON_P1;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_P2_PRESSED:                           // P2キー
                    btnID = ButtonID.DIRECTREC_BUTTON_P2;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_P3_PRESSED:                           // P3キー
                    btnID = ButtonID.DIRECTREC_BUTTON_P3;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_POWER_1:                              // 電源ボタン押下
                    btnID = ButtonID.DIRECTREC_BUTTON_POWER;
                    break;
                case ButtonNotifyButtonKind.EV_BUTTON_ECM_1:                                // ECMボタン押下
                    btnID = ButtonID.DIRECTREC_BUTTON_ECM;
                    break;
            }

            return btnID;
        }

        /// <summary>
        /// DirectRecの現在のファンクション→イベントに変換する
        /// </summary>
        /// <param name="function">DirectRecの現在のファンクション</param>
        /// <returns>DirectRecファンクションによって変換されたボタンメッセージ</returns>
        private ButtonNotifyButtonKind ConvertFunctionToMessge(DirectrecFunctionID function)
        {
            // Maps in the opposite direction to ConvertMessageToButtonID but does not mirror it:
            // DIRECTREC_FUNC_ID_INDX_F becomes EV_BUTTON_1ST_PEDAL_PRESSED, and Func_D becomes
            // ButtonFuncD, which has no entry in the other mapping.
            ButtonNotifyButtonKind btnKind = ButtonNotifyButtonKind.UNKNOWN_BUTTON;

            switch (function)
            {
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_ECM:           // ECM
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_ECM_1;                   // ECMボタン1押下
                    break;
                case DirectrecFunctionID.Func_D:            // F4
                    btnKind = ButtonNotifyButtonKind.ButtonFuncD;              // F4キー
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_PWRS:          // PWRS
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_POWER_1;                 // 電源ボタン1押下
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_MARK:          // MARK
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_MARK_1;                  // MARKボタン1押下
                    break;
                case DirectrecFunctionID.Index:          // INDX
                    btnKind = ButtonNotifyButtonKind.ButtonIndex;                  // INDXボタン1押下
                    break;
                case DirectrecFunctionID.Rev:           // RW
                    btnKind = ButtonNotifyButtonKind.ButtonRev;                   // RWボタン1押下
                    break;
                case DirectrecFunctionID.VolumeDown:      // Vol-
                    btnKind = ButtonNotifyButtonKind.ButtonVolumeDown;                  // ボリューム-ボタン1押下
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_INDX_F:        // 文書送り
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_1ST_PEDAL_PRESSED;       // 文書送り
                    break;
                case DirectrecFunctionID.VolumeUp:        // Vol+
                    btnKind = ButtonNotifyButtonKind.ButtonVolumeUp;                    // ボリューム+ボタン1押下
                    break;
                case DirectrecFunctionID.Rew:            // RR
                    btnKind = ButtonNotifyButtonKind.ButtonRew;                   // 早戻しボタン1押下
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_BUSY:          // BUSY
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_BUSY_1;                  // BUSYボタン1押下
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_ERASE:         // ERASE
                    btnKind = ButtonNotifyButtonKind.ButtonErase;                 // ERASEボタン1押下
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_LOCK:          // LOCK
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_LOCK_1;                  // LOCKボタン1押下
                    break;
                case DirectrecFunctionID.FF:            // FF
                    btnKind = ButtonNotifyButtonKind.ButtonFF;                    // 早送りボタン1押下
                    break;
                case DirectrecFunctionID.Play:          // PLAY
                    btnKind = ButtonNotifyButtonKind.ButtonPlay;                  // PLAYボタン1押下
                    break;
                case DirectrecFunctionID.Stop:          // STP
                    btnKind = ButtonNotifyButtonKind.ButtonStop;                  // STOPボタン1押下
                    break;
                // A disabled button yields EV_BUTTON_Q1_PRESSED rather than UNKNOWN_BUTTON, so
                // receivers get a distinct message for it.
                case DirectrecFunctionID.Disable:        // 無効
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_Q1_PRESSED;              // 無効
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_EXIT:          // EXIT
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_EXIT_1;                  // EXITボタン1押下
                    break;
                case DirectrecFunctionID.DIRECTREC_FUNC_DPLY_CHANGE:      // 機能 DISPLAY切替
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_ECM_1REVERSE;
                    break;
                // These functions all become EV_BUTTON_DVR_COMMAND, but the command ID stays the
                // none command, because this fallback path is reached only after GetDrCommand
                // returned none.
                case DirectrecFunctionID.Rec:           // REC
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_TRANS:         // トランス
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_PLAYSTOP:      // PLAY/STOP
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_RECSTOP:
                case DirectrecFunctionID.InsertRec:
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_OVERWRITE:
                case DirectrecFunctionID.New:
                case DirectrecFunctionID.DIRECTREC_FUNC_ID_SEND:
                case DirectrecFunctionID.Priority:
                    btnKind = ButtonNotifyButtonKind.EV_BUTTON_DVR_COMMAND;             // コマンド
                    break;
                // Any unlisted function returns UNKNOWN_BUTTON, which ConvertDeviceButtonEvent
                // still passes on as the message.
                default:
                    break;
            }

            return btnKind;
        }

        /// <summary>
        /// 対象デバイス情報を取得する
        /// </summary>
        /// <param name="objDevice">対象デバイス</param>
        /// <param name="deviceCheck">デバイスチェックを行うかどうか</param>
        /// <returns>対象デバイス情報</returns>
        private DeviceInfo GetDeviceInfo(Device objDevice, Boolean deviceCheck)
        {
            // Returns null in three cases: a null device, a failed critical-section entry when
            // deviceCheck is true, or an empty model name. The three device properties are read
            // together inside the section.
            if (objDevice == null)
            {
                return null;
            }

            string modelName = String.Empty;
            DeviceTypeKind deviceType = DeviceTypeKind.NONE;
            MinozaDeviceDetailType deviceDetailType = MinozaDeviceDetailType.Unknown;

            using (AutoCriticalSection acs = new AutoCriticalSection(objDevice))
            {
                if (deviceCheck)
                {
                    // With deviceCheck false, the properties are read even if IsEnable reports
                    // false; RemoveDevice relies on this for the disconnecting device and for
                    // every device the controller lists.
                    if (!acs.IsEnable())
                    {
                        return null;
                    }
                }

                objDevice.GetModelName(out modelName);
                objDevice.GetType(out deviceType);
                deviceDetailType = objDevice.DeviceDetailType;
            }

            // The critical section has already been released here, so an empty name returns null
            // without holding the device.
            if (String.IsNullOrEmpty(modelName))
            {
                return null;
            }
            // One model's ID-suffixed name is rewritten to its hyphenated form, so both spellings
            // give the same DeviceName for IsSameInfo and for the configuration lookup.
            if (modelName == "DS5000ID")
            {
                modelName = "DS-5000";
            }

            return new DeviceInfo(modelName, deviceType, deviceDetailType);
        }

        /// <summary>
        /// オプションマネージャーの更新イベント受信
        /// </summary>
        /// <param name="sender">イベント送信部</param>
        /// <param name="e">イベント引数</param>
        private void OptionManagerUpdated(object sender, EventArgs e)
        {
            // With nothing tracked there is nothing to rebuild, and the tables are left untouched.
            if (deviceInfoList.Count == 0)
            {
                return;
            }

            // All tables are emptied and rebuilt from deviceInfoList so each command object picks
            // up the new options. A device whose rebuild fails stays in deviceInfoList with no
            // table entry, and its presses then keep their original message.
            this.dvrCommandTable.Clear();
            this.directrecCommandTable.Clear();
            this.footswitchCommandTable.Clear();

            // Indexes the same list AddDevice appends to; the Add methods' results are ignored
            // here, so failures are visible only in the log.
            for (int i = 0; i < this.deviceInfoList.Count; i++)
            {
                DeviceInfo info = this.deviceInfoList[i];
                if (info.DeviceType == DeviceTypeKind.MinozaDVR)
                {
                    this.AddDvrCommandInfo(info);
                }
                else if (info.DeviceType == DeviceTypeKind.MinozaDirectrec)
                {
                    this.AddDirectrecCommandInfo(info);
                }
                else if (info.DeviceType == DeviceTypeKind.MinozaFootSwitch)
                {
                    this.AddFootSwitchCommandInfo(info);
                }
            }
        }

        /// <summary>
        /// DVRボタンコマンド情報を追加する
        /// </summary>
        /// <param name="devInfo">デバイス情報</param>
        /// <returns>追加の結果</returns>
        private bool AddDvrCommandInfo(DeviceInfo devInfo)
        {
            // Rejects null, non-DVR or nameless input before touching configuration; every failure
            // returns false, so AddDevice does not record the device.
            if (devInfo == null)
            {
                return false;
            }
            if (devInfo.DeviceType != DeviceTypeKind.MinozaDVR)
            {
                return false;
            }
            if (String.IsNullOrEmpty(devInfo.DeviceName))
            {
                return false;
            }

            try
            {
                // DVRデバイス情報の取得
                OptionManagement.CfgDvDevice dvrDevice = UtilDataManager.GetInstance().GetCfgDevice(devInfo.DeviceName);
                // The configuration is looked up by the device's model name; a null result is
                // logged and aborts the add.
                if (dvrDevice == null)
                {
                    Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddDvrCommandInfo", "CfgDvDeviceの取得に失敗");
                    return false;
                }

                // DVRデバイスオプション情報の取得
                OptionManagement.CfgDvElmtButtonFunction buttonFunction = null;
                // Only an element whose runtime type is exactly CfgDvElmtButtonFunction qualifies,
                // because GetType equality excludes derived types. Only the first such element in
                // the Hashtable's enumeration is used.
                foreach (DictionaryEntry item in dvrDevice.hstElementList)
                {
                    if (item.Value.GetType() == typeof(OptionManagement.CfgDvElmtButtonFunction))
                    {
                        buttonFunction = (OptionManagement.CfgDvElmtButtonFunction)item.Value;
                        break;
                    }
                }
                if (buttonFunction == null)
                {
                    Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddDvrCommandInfo", "CfgDvElmtButtonFunctionの取得に失敗");
                    return false;
                }

                DvrButtonCommand dvrCommand = new DvrButtonCommand();
                dvrCommand.SetConfigData(buttonFunction);

                // Hashtable.Add throws if the name is already a key; the catch turns that, and any
                // exception from the configuration calls, into a false return without logging.
                this.dvrCommandTable.Add(devInfo.DeviceName, dvrCommand);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DirectRecボタンコマンド情報を追加する
        /// </summary>
        /// <param name="devInfo">デバイス情報</param>
        /// <returns>追加の結果</returns>
        private bool AddDirectrecCommandInfo(DeviceInfo devInfo)
        {
            // Follows the same steps as AddDvrCommandInfo, except that it requires a
            // CfgDvElmtDRDirectrec element, whose button list seeds a DirectrecButtonCommand.
            if (devInfo == null)
            {
                return false;
            }
            if (devInfo.DeviceType != DeviceTypeKind.MinozaDirectrec)
            {
                return false;
            }
            if (String.IsNullOrEmpty(devInfo.DeviceName))
            {
                return false;
            }

            try
            {
                // DirectRecデバイス情報の取得
                OptionManagement.CfgDvDevice directrecDevice = UtilDataManager.GetInstance().GetCfgDevice(devInfo.DeviceName);
                if (directrecDevice == null)
                {
                    Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddDirectrecCommandInfo", "CfgDvDeviceの取得に失敗");
                    return false;
                }

                // DirectRecデバイスオプション情報の取得
                OptionManagement.CfgDvElmtDRDirectrec directrecButtonDefine = null;
                foreach (DictionaryEntry item in directrecDevice.hstElementList)
                {
                    if (item.Value.GetType() == typeof(OptionManagement.CfgDvElmtDRDirectrec))
                    {
                        directrecButtonDefine = (OptionManagement.CfgDvElmtDRDirectrec)item.Value;
                        break;
                    }
                }
                if (directrecButtonDefine == null)
                {
                    Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddDirectrecCommandInfo", "CfgDvElmtDRDirectrecの取得に失敗");
                    return false;
                }

                DirectrecButtonCommand directrecCommand = new DirectrecButtonCommand();
                directrecCommand.SetButtonArrayList(directrecButtonDefine.arrButtonList);

                // Stored under the model name that ConvertDeviceButtonEvent later looks up.
                this.directrecCommandTable.Add(devInfo.DeviceName, directrecCommand);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// フットスイッチボタンコマンド情報を追加する
        /// </summary>
        /// <param name="devInfo">デバイス情報</param>
        /// <returns>追加の結果</returns>
        private bool AddFootSwitchCommandInfo(DeviceInfo devInfo)
        {
            // Chooses one of four pedal command classes. A device configuration entry yields a
            // transcription command, three- or four-pedal depending on the element type found.
            // With no entry it falls back to hands-free recording settings: four-pedal for
            // FsFourPedal, three-pedal otherwise.
            if (devInfo == null)
            {
                return false;
            }
            if (devInfo.DeviceType != DeviceTypeKind.MinozaFootSwitch)
            {
                return false;
            }
            if (String.IsNullOrEmpty(devInfo.DeviceName))
            {
                return false;
            }

            try
            {
                string devName = devInfo.DeviceName;
                // The detail-type check comes first, so a three-button hands-free device uses
                // cModelName_RS27 for the lookup whatever name it reports; the other two rewrites
                // add a hyphen to exact hyphenless names only.
                if (devInfo.DeviceDetailType == MinozaDeviceDetailType.HcThreeButtons)
                {
                    devName = cModelName_RS27;
                }
                else if (devName == "RS31")
                {
                    devName = cModelName_RS31;
                }
                else if (devName == "RS32")
                {
                    devName = cModelName_RS32;
                }

                // 指定デバイス情報の取得
                OptionManagement.CfgDvDevice dvrDevice = UtilDataManager.GetInstance().GetCfgDevice(devName);
                FootSwitchPedalCommand footswitchCommand = null;

                // When a configuration entry exists, a matching pedal element is required: an
                // entry with neither element type is logged and returns false, without falling
                // back to the hands-free settings.
                if (dvrDevice != null)
                {
                    // デバイスオプション情報の取得
                    OptionManagement.CfgDvElement buttonFunction = null;
                    foreach (DictionaryEntry item in dvrDevice.hstElementList)
                    {
                        // Exact type checks decide the command class: CfgDvElmtPedalCustom gives
                        // Transcribe3PedalsFootSwitchCommand, and CfgDvElmtPedalCustomForRS31
                        // gives Transcribe4PedalsFootSwitchCommand. The first match in enumeration
                        // order wins.
                        if (item.Value.GetType() == typeof(OptionManagement.CfgDvElmtPedalCustom))
                        {
                            buttonFunction = (OptionManagement.CfgDvElmtPedalCustom)item.Value;
                            footswitchCommand = new Transcribe3PedalsFootSwitchCommand();
                            footswitchCommand.SetCommand(buttonFunction);
                            break;
                        }
                        else if (item.Value.GetType() == typeof(OptionManagement.CfgDvElmtPedalCustomForRS31))
                        {
                            buttonFunction = (OptionManagement.CfgDvElmtPedalCustomForRS31)item.Value;
                            footswitchCommand = new Transcribe4PedalsFootSwitchCommand();
                            footswitchCommand.SetCommand(buttonFunction);
                            break;
                        }
                    }

                    if ((buttonFunction == null) || (footswitchCommand == null))
                    {
                        Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddFootSwitchCommandInfo", "CfgDvElmtPedalCustomの取得に失敗");
                        return false;
                    }
                }
                else if (devInfo.DeviceDetailType == MinozaDeviceDetailType.FsFourPedal)
                {
                    // Shared hands-free four-pedal settings, not per-device ones, are used when
                    // the device has no configuration entry.
                    OptionManagement.CfgWfFootPedalRS31 wfFootPedal = UtilDataManager.GetInstance().GetCfgWfFootPedalRS31();
                    if (wfFootPedal == null)
                    {
                        Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddFootSwitchCommandInfo", "CfgWfFootPedalRS31の取得に失敗");
                        return false;
                    }
                    footswitchCommand = new HandsFreeRecording4PedalFootSwitchCommand();
                    footswitchCommand.SetCommand(wfFootPedal);
                }
                else
                {
                    // Every other detail type, including the three-button hands-free one, takes
                    // the three-pedal hands-free settings.
                    OptionManagement.CfgWfFootPedal3Pedal wfFootPedal = UtilDataManager.GetInstance().GetCfgWfFootPedal3Pedal();
                    if (wfFootPedal == null)
                    {
                        Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddFootSwitchCommandInfo", "CfgWfFootPedal3Pedalの取得に失敗");
                        return false;
                    }
                    footswitchCommand = new HandsFreeRecording3PedalFootSwitchCommand();
                    footswitchCommand.SetCommand(wfFootPedal);
                }

                // Keyed by the reported DeviceName rather than the remapped devName, matching the
                // key that ConvertDeviceButtonEvent and RemoveDevice use.
                this.footswitchCommandTable.Add(devInfo.DeviceName, footswitchCommand);

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// デバイス接続通知受信
        /// </summary>
        /// <param name="sender">イベント送信部</param>
        /// <param name="e">デバイス接続イベント</param>
        private void DeviceController_DeviceConnectNotify(object sender, DeviceController.DeviceConnectEventArgs e)
        {
            // Only the add and disconnect events are handled; any other connectEvent value is
            // ignored.
            if (e.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection)
            {
                AddDevice(e.targetDevice);
            }
            else if (e.connectEvent == DeviceController.DeviceConnectEvent.EvendDisConnection)
            {
                RemoveDevice(e.targetDevice);
            }
        }

        /// <summary>
        /// デバイスを追加する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void AddDevice(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }

            // Requires the device's critical section to be enterable; if the info cannot be read,
            // the failure is logged and the device is not tracked.
            DeviceInfo info = GetDeviceInfo(targetDevice, true);
            if (info == null)
            {
                Log.Output(Log.LogType.Error, "DeviceButtonEventConverter", "AddDevice", "デバイス情報の取得に失敗");
                return;
            }
            // Devices of any other type are ignored without logging.
            if (info.IsSupportType == false)
            {
                return;
            }

            // A model already tracked is not added again, so one command object serves every
            // connected unit of that model.
            foreach (DeviceInfo devInfo in deviceInfoList)
            {
                if (devInfo.IsSameInfo(info))
                {
                    // 既に追加されているデバイスの同モデルがあったので、追加しない
                    return;
                }
            }

            bool addResult = false;

            if (info.DeviceType == DeviceTypeKind.MinozaDVR)
            {
                addResult = this.AddDvrCommandInfo(info);
            }
            else if (info.DeviceType == DeviceTypeKind.MinozaDirectrec)
            {
                addResult = this.AddDirectrecCommandInfo(info);
            }
            else if (info.DeviceType == DeviceTypeKind.MinozaFootSwitch)
            {
                addResult = this.AddFootSwitchCommandInfo(info);
            }

            // The device is tracked only if its command object was built; a failed build leaves it
            // untracked, so its presses are never converted. DeviceInfo does not override Equals,
            // so Contains compares references.
            if (addResult)
            {
                if (!deviceInfoList.Contains(info))
                {
                    deviceInfoList.Add(info);
                }
            }
        }

        /// <summary>
        /// デバイスを削除する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        private void RemoveDevice(Device targetDevice)
        {
            // Uses deviceCheck false so a disconnecting device's properties are still read.
            DeviceInfo info = GetDeviceInfo(targetDevice, false);
            if (info == null)
            {
                return;
            }
            if (info.IsSupportType == false)
            {
                return;
            }

            // 切断通知されたデバイスを対象デバイスリストから削除する
            bool isTargetExist = false;
            foreach (DeviceInfo devInfo in deviceInfoList)
            {
                if (devInfo.IsSameInfo(info))
                {
                    isTargetExist = true;
                    // The tracked entry replaces info so the later List.Remove finds that exact
                    // object, since DeviceInfo keeps reference equality.
                    info = devInfo;
                    break;
                }
            }
            if (!isTargetExist)
            {
                return;
            }

            //同じ機種デバイスが見つからなかったら、削除する
            Device[] deviceList = null;

            DeviceController controller = DeviceController.GetInstance();
            // Removal is skipped while any device the controller still lists has the same model
            // name and type, so disconnecting one of two identical units keeps the shared command
            // object.
            controller.GetDeviceList(out deviceList);

            foreach (Device dev in deviceList)
            {
                DeviceInfo wkInfo = GetDeviceInfo(dev, false);
                if (wkInfo != null && wkInfo.IsSameInfo(info))
                {
                    //まだ登録されているデバイスがあるので、何もしない
                    return;
                }
            }

            //登録されていない場合は削除する
            if (info.DeviceType == DeviceTypeKind.MinozaDVR)
            {
                // Hashtable.Remove does nothing when the key is absent, as after a failed rebuild
                // in OptionManagerUpdated.
                dvrCommandTable.Remove(info.DeviceName);
            }
            else if (info.DeviceType == DeviceTypeKind.MinozaDirectrec)
            {
                directrecCommandTable.Remove(info.DeviceName);
            }
            else if (info.DeviceType == DeviceTypeKind.MinozaFootSwitch)
            {
                footswitchCommandTable.Remove(info.DeviceName);
            }
            deviceInfoList.Remove(info);

            return;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // イベントハンドラの登録解除
            UtilDataManager.OptionDataUpdated -= new EventHandler(OptionManagerUpdated);
            // Delegates compare by target and method, so the new delegate instances created here
            // remove the handlers added in the constructor.
            DeviceController controller = DeviceController.GetInstance();
            if (controller != null)
            {
                controller.DeviceConnectionNotify -= new DeviceController.DelegateDeviceConnectionNotify(DeviceController_DeviceConnectNotify);
            }
        }

        /// <summary>
        /// 対象デバイス情報のクラス
        /// </summary>
        private class DeviceInfo
        {
            /// <summary>
            /// Set only by the constructor and exposed through read-only properties, so a
            /// DeviceInfo never changes after creation.
            /// </summary>
            private DeviceTypeKind deviceType;
            private MinozaDeviceDetailType deviceDetailType;
            private string deviceName = string.Empty;

            /// <summary>
            /// モデル名
            /// </summary>
            public string DeviceName
            {
                get { return this.deviceName; }
            }

            /// <summary>
            /// デバイスタイプ種別
            /// </summary>
            public DeviceTypeKind DeviceType
            {
                get { return this.deviceType; }
            }

            /// <summary>
            /// デバイスタイプ詳細種別
            /// </summary>
            public MinozaDeviceDetailType DeviceDetailType
            {
                get { return this.deviceDetailType; }
            }

            /// <summary>
            /// サポート対象のデバイスタイプであるか
            /// </summary>
            public bool IsSupportType
            {
                get
                {
                    // Exactly the three types that ConvertDeviceButtonEvent and the Add methods
                    // handle; AddDevice and RemoveDevice skip every other type.
                    if (this.deviceType == DeviceTypeKind.MinozaDVR ||
                        this.deviceType == DeviceTypeKind.MinozaDirectrec ||
                        this.deviceType == DeviceTypeKind.MinozaFootSwitch)
                    {
                        return true;
                    }

                    return false;
                }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="modelName">モデル名</param>
            /// <param name="devType">デバイスタイプ種別</param>
            /// <param name="deviceDetailType">デバイスタイプ詳細種別</param>
            public DeviceInfo(string modelName, DeviceTypeKind devType, MinozaDeviceDetailType deviceDetailType)
            {
                this.deviceName = modelName;
                this.deviceType = devType;
                this.deviceDetailType = deviceDetailType;
            }

            /// <summary>
            /// 同じデバイス情報かどうかを取得する
            /// </summary>
            /// <param name="targetInfo">比較対象と情報</param>
            /// <returns>判定結果</returns>
            public bool IsSameInfo(DeviceInfo targetInfo)
            {
                // Ignores deviceDetailType, so units with the same name and type but different
                // detail types count as one device, and the first one tracked decides which
                // foot-switch command class is built.
                if (this.DeviceName == targetInfo.DeviceName &&
                    this.DeviceType == targetInfo.DeviceType)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
