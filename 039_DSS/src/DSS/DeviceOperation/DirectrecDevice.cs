/*
 * Wraps one recorder-microphone device from the audio SDK. Settings are read through a read-side
 * settings object, edits are staged in a write-side object created on demand, and a transfer
 * pushes those edits to the hardware and then refreshes the read side. A button-to-function table
 * is built at construction from the customizable-button list and the read-side settings, rebuilt
 * when another application changes it, and handed out only as copies. Set methods take an
 * UpdateOption: KeepData leaves edits staged so several calls can be batched before
 * TransferAllPages, while UpdateRmDevice transfers and releases the write object at once. Author
 * ID changes are verified by reading them back and are then announced to one registered handler on
 * the thread that owns an internal Control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    public partial class DirectrecDevice : IDisposable
    {
        #region Variable and Const
        /// <summary>
        /// 開放済みフラグ
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// IOAReciDevice
        /// </summary>
        private IOARmDevice2 ioaRecMic = null;
        /// <summary>
        /// レコーダー機能のCapability情報
        /// </summary>
        private IOARmCapabilities2 rmCapabilities = null;
        /// <summary>
        /// レコーダー機能の設定情報（Get）
        /// </summary>
        private IOARmSettings2 rmSettingsForGet = null;
        /// <summary>
        /// レコーダー機能の設定情報（Set）
        /// </summary>
        private IOARmSettings2 rmSettingsForSet = null;
        /// <summary>
        /// Device.DelegateAuthorIDChangeNotify
        /// </summary>
        private Device.DelegateAuthorIDChangeNotify keepAuthorIDChangeNotify = null;
        /// <summary>
        /// イベント発火時に使用するControl
        /// </summary>
        private Control invokeControl = null;
        /// <summary>
        /// 保持している情報を解放するスレッド
        /// </summary>
        private Thread releaseThread = null;
        /// <summary>
        /// 親のDevice
        /// </summary>
        private DSS.DeviceOperation.Device parentDeviceClass = null;
        /// <summary>
        /// ソフトの機能の有無
        /// </summary>
        private SupportDirectrecFunction drSupportInfo = SupportDirectrecFunction.None;
        /// <summary>
        /// Capacity of the buffer handed to the SDK for the customizable-button list; the list is
        /// read up to this many entries or until the -1 terminator, whichever comes first.
        /// </summary>
        private const uint MaxNumOfButtonIDs = 32;
        /// <summary>
        /// Button count that, together with Rec being absent from the SDK list, selects the model
        /// whose transport buttons are appended by hand in InitButtonFunctionInfo.
        /// </summary>
        private const int cDR2000ButtonCount = 6;
        /// <summary>
        /// Button-to-function table filled by InitButtonFunctionInfo. It is null until a build
        /// succeeds and is set to null at the start of every rebuild; outside callers receive
        /// copies made by CloneCustomButtonID.
        /// </summary>
        private CustomButtonID[] buttonCustomInfo = null;
        /// <summary>ボリュームコントロールの設定をkeepしているかどうか</summary>
        private bool enablesVolumeControlKeep = false;
        #endregion

        #region 操作記述ソフトの著作者ID変更通知時に呼び出される関数を登録／削除する関数

        /// <summary>
        /// 操作記述ソフトの著作者ID変更通知時に呼び出されるイベントハンドラ
        /// </summary>
        private event Device.DelegateAuthorIDChangeNotify AuthorIDChangeNotify = null;

        /// <summary>
        /// 操作記述ソフトの著作者ID変更通知時に呼び出される関数を登録する関数
        /// </summary>
        /// <param name="function">著作者ID変更通知時に呼び出される関数</param>
        internal void SubscribeAuthorIDChangeNotify(Device.DelegateAuthorIDChangeNotify function)
        {
            // Only the first handler is kept; later calls are ignored until
            // UnsubscribeAuthorIDChangeNotify clears it. Because this is the only place that adds
            // to the private event, the event holds at most one handler.
            if (keepAuthorIDChangeNotify == null)
            {
                keepAuthorIDChangeNotify = function;
                this.AuthorIDChangeNotify += keepAuthorIDChangeNotify;
            }
        }

        /// <summary>
        /// 操作記述ソフトの著作者ID変更通知時に呼び出される関数を削除する関数
        /// </summary>
        private void UnsubscribeAuthorIDChangeNotify()
        {
            // Removes the exact delegate stored at subscription, which empties the event so a new
            // subscription is accepted again; Dispose(true) calls this.
            if (keepAuthorIDChangeNotify != null)
            {
                this.AuthorIDChangeNotify -= keepAuthorIDChangeNotify;
                keepAuthorIDChangeNotify = null;
            }
        }
        #endregion

        #region parentDevice Property

        /// <summary>
        /// 親のDevice
        /// </summary>
        internal DSS.DeviceOperation.Device parentDevice
        {
            set
            {
                // Write-only; ReleaseProcess reads the stored parent to queue its
                // RemoveChildReleaseThread when this object is disposed.
                parentDeviceClass = value;
            }
        }

        #endregion

        #region SupportFunction

        /// <summary>
        /// ソフトの機能の有無
        /// </summary>
        internal SupportDirectrecFunction SupportFunction
        {
            get
            {
                // Flag set tested with bitwise AND by the Is...Supported methods,
                // GetDirectrecConfigurationInfo and the volume-control methods; a flag missing
                // here makes those paths skip or refuse the feature.
                return drSupportInfo;
            }
            set
            {
                drSupportInfo = value;
            }
        }
        #endregion

        #region Constructor／Desructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal DirectrecDevice(IOARmDevice2 ioaRecMic, IOARmCapabilities2 rmCapabilities, IOARmSettings2 rmSettings)
        {
            // CreateControl forces the handle to exist, so BeginInvoke in SetAuthorID can marshal
            // the notification onto the constructing thread; without a handle BeginInvoke throws,
            // and that thread needs a message loop for the queued call to run.
            invokeControl = new Control();
            invokeControl.CreateControl();
            this.ioaRecMic = ioaRecMic;
            this.rmCapabilities = rmCapabilities;
            // The settings passed in become the read side; the write side stays null until a Set
            // method or one of the volume-control methods creates it.
            this.rmSettingsForGet = rmSettings;
            // The return code is ignored. On failure buttonCustomInfo stays null, and
            // GetDirectrecConfigurationInfo tries the build again later.
            this.InitButtonFunctionInfo();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DirectrecDevice()
        {
            // The finalizer path passes false, so only the disposed flag is set; handler removal
            // and release work happen only through Dispose().
            Dispose(false);
        }

        /// <summary>
        /// 開放
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="isDisposing">管理リソース及び非管理リソースを開放する場合はtrue</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // This guard makes repeated Dispose calls harmless, because the cleanup runs once.
            if (!disposed)
            {
                if (isDisposing)
                {
                    //操作記述ソフトの著作者ID変更通知時に呼び出される関数を削除する関数
                    UnsubscribeAuthorIDChangeNotify();

                    // 保持している情報を解放する
                    this.ReleaseProcess();
                }
                disposed = true;
            }
        }
        #endregion

        #region メソッド群

        #region Inner

        #region  init

        /// <summary>
        /// ボタンの割り当て情報を初期化する関数
        /// </summary>
        private ResultCode InitButtonFunctionInfo()
        {
            // Builds the table in three steps: fetch the customizable buttons, patch in transport
            // buttons for the six-button model, then read each button's function from the
            // read-side settings. A per-button failure is logged and the loop carries on, but the
            // table is then not stored and DirrecSDKError is returned.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            // Cleared first, so a failed build leaves the table null; this is why
            // NotifyButtonCustomChanged saves and restores the previous array.
            this.buttonCustomInfo = null;
            ButtonID[] allButton = null;
            // 操作可能なボタン一覧を取得
            if (this.GetCustomizableButtons(out allButton) != ResultCode.DS_OK)
            {
                Logger.LogError(currentMethod, "GetCustomizableButtonsに失敗");
                return ResultCode.NotImplemented;
            }

            // DR-2000はソフトからRec,Stop,Play,Revボタンを上書き出来る様に機能追加した。
            // SDKから取得できるボタンにはそれらが含まれないのでここで対応付けを追加する。
            if (allButton.Length == cDR2000ButtonCount && Array.IndexOf(allButton, ButtonID.Rec) < 0)
            {
                // Example: an SDK list of six buttons without Rec becomes ten entries, the
                // original six followed by Rec, Stop, Play and Rev in that order. A six-button
                // list that already contains Rec is left unchanged.
                allButton = new List<ButtonID>(allButton) { ButtonID.Rec, ButtonID.Stop, ButtonID.Play, ButtonID.Rev }.ToArray();
            }

            // ボタンに割り当てられている機能を取得
            bool hadError = false;
            List<CustomButtonID> list = new List<CustomButtonID>();
            for (int i = 0; i < allButton.Length; i++)
            {
                DirectrecFunctionID functionID = this.GetDefaultFunctionID(allButton[i]);
                // ボタンに割り当てられている機能を取得
                if (this.GetCustomButtonID(allButton[i], out functionID) != ResultCode.DS_OK)
                {
                    hadError = true;
                    Logger.LogError(currentMethod, "GetCustomButtonIDに失敗({0})", allButton[i].ToString());
                }

                // Each button still gets an entry when its lookup failed, but the whole list is
                // discarded below once hadError is set.
                CustomButtonID custom = new CustomButtonID();
                custom.buttonID = allButton[i];
                custom.functionID = functionID;
                list.Add(custom);
            }
            if (hadError)
            {
                return ResultCode.DirrecSDKError;
            }
            // Stored only when every button was read successfully, so the table is either complete
            // or absent, never partial.
            this.buttonCustomInfo = list.ToArray();
            return ResultCode.DS_OK;
        }

        /// <summary>
        /// Button情報が格納されているインデックスを求める関数
        /// </summary>
        /// <param name="buttonID">調べるボタン</param>
        /// <returns>Button情報の格納されているインデックス</returns>
        private int GetIndexOfButtonFunctionInfo(ButtonID buttonID)
        {
            // Scans the whole table without stopping early, so if a button appears twice the last
            // matching index wins; -1 means the table is missing or holds no such button.
            int ret = -1;
            if (buttonCustomInfo != null)
            {
                for (int i = 0; i < buttonCustomInfo.Length; i++)
                {
                    if (buttonCustomInfo[i].buttonID == buttonID)
                    {
                        ret = i;
                    }
                }
            }
            return ret;
        }
        #endregion

        #region  Get&Create

        /// <summary>
        /// IC Recorderの機能に関する設定情報を取得する関数
        /// </summary>
        /// <param name="recordingSetting">設定情報</param>
        /// <returns>処理結果を通知するコード</returns>
        public ResultCode GetRecordingSetting(out RecordingSetting recordingSetting)
        {
            // Assembles a RecordingSetting from the capabilities and the read-side settings. The
            // casts between SDK and local enums keep numeric values, so both enums must use the
            // same numbering. An exception returns NotImplemented with recordingSetting possibly
            // partly filled.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            recordingSetting = null;
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }

            try
            {
                if (rmSettingsForGet == null)
                {
                    Logger.LogError(currentMethod, "settings == null");
                    return ResultCode.InvalidInstance;
                }
                recordingSetting = new RecordingSetting();
                recordingSetting.supportedMicSettingProfileType = (MicSettingProfileType)rmCapabilities.Basic_MicSetting_ProfileType_Supported;
                // The profile list and active profile are read only when the capability reports a
                // supported profile type; otherwise those members are left unset.
                if (recordingSetting.supportedMicSettingProfileType != MicSettingProfileType.UnSupport)
                {
                    recordingSetting.micSettingProfileList = GetMicSettingProfileList(recordingSetting.supportedMicSettingProfileType, rmSettingsForGet);
                    recordingSetting.activeMicSettingProfileType = (MicSettingProfileType)rmSettingsForGet.Basic_MicSetting_ActiveProfile;
                }
                // Motion control and stand detection go through Device.CatchAudioSdkReturnCode
                // with UnSupport as its second argument. SetRecordingSettingData later uses
                // UnSupport to skip writing these two settings.
                recordingSetting.micMotionControl = (MicMotionControl)Device.CatchAudioSdkReturnCode(
                    () => (uint)rmSettingsForGet.Basic_General_MicMotionControl,
                    (uint)MicMotionControl.UnSupport);
                recordingSetting.micStandDetection = (MicStandDetection)Device.CatchAudioSdkReturnCode(
                    () => (uint)rmSettingsForGet.Basic_General_MicStandDetection,
                    (uint)MicStandDetection.UnSupport);
                return ResultCode.DS_OK;
            }
            catch (Exception)
            {
                return ResultCode.NotImplemented;
            }
        }

        private static Dictionary<MicSettingProfileType, MicSettingProfile> GetMicSettingProfileList(MicSettingProfileType supportedProfileType, IOARmSettings2 settings)
        {
            // Walks the four known profile types in a fixed order and reads a profile for each
            // type whose flag is set in the supported mask. Example: a mask of SpeechRecognition
            // plus UserSetting yields a dictionary with exactly those two keys. Each type is cast
            // to the SDK enum, so their values must match.
            Dictionary<MicSettingProfileType, MicSettingProfile> ret = new Dictionary<MicSettingProfileType, MicSettingProfile>();
            foreach (var eachType in new MicSettingProfileType[] {
                    MicSettingProfileType.SpeechRecognition,
                    MicSettingProfileType.NoiseEnvironmentForSpeechRecognition,
                    MicSettingProfileType.NoiseEnvironmentForDictation,
                    MicSettingProfileType.UserSetting })
            {
                if (supportedProfileType.HasFlag(eachType))
                {
                    MicSettingProfile settingProfile = new MicSettingProfile(
                        settings.get_Basic_MicSetting_Profile((oaMicSettingProfileType)eachType));
                    ret.Add(eachType, settingProfile);
                }
            }
            return ret;
        }

        /// <summary>
        /// ボタンに割り当てられている機能を取得する関数
        /// </summary>
        /// <param name="buttonID">調べるボタン</param>
        /// <param name="functionID">割り当てられている機能</param>
        /// <returns>処理結果を通知するコード</returns>
        public ResultCode GetCurrentFunction(ButtonID buttonID, out DirectrecFunctionID functionID)
        {
            // functionID starts as the button's default, so callers get a usable value even when
            // the result is not DS_OK. The result is InvalidInstance when the table is missing or
            // empty, and DirectrecFunctionIDNotFound when the button is absent. Example: Stop not
            // in the table returns DirectrecFunctionIDNotFound with functionID Stop.
            functionID = this.GetDefaultFunctionID(buttonID);
            if (this.buttonCustomInfo == null || this.buttonCustomInfo.Length == 0)
            {
                return ResultCode.InvalidInstance;
            }
            bool ret = false;
            for (int i = 0; i < this.buttonCustomInfo.Length; i++)
            {
                if (buttonID == buttonCustomInfo[i].buttonID)
                {
                    functionID = buttonCustomInfo[i].functionID;
                    ret = true;
                    break;
                }
            }
            if (!ret)
            {
                return ResultCode.DirectrecFunctionIDNotFound;
            }
            return ResultCode.DS_OK;
        }

        /// <summary>
        /// 指定されたボタンにデフォルトで割り当てられる機能を返す関数
        /// </summary>
        /// <param name="buttonID">調べるボタン</param>
        /// <returns>デフォルトで割り当てられる機能</returns>
        private DirectrecFunctionID GetDefaultFunctionID(ButtonID buttonID)
        {
            // Buttons not named in the switch fall back to Disable, and all eight custom buttons
            // default to Application.
            DirectrecFunctionID functionID = DirectrecFunctionID.Disable;
            switch (buttonID)
            {
                case ButtonID.Stop:  functionID = DirectrecFunctionID.Stop;
                    break;
                case ButtonID.Play:  functionID = DirectrecFunctionID.Play;
                    break;
                case ButtonID.Rew:   functionID = DirectrecFunctionID.Rew;
                    break;
                case ButtonID.FF:    functionID = DirectrecFunctionID.FF;
                    break;
                case ButtonID.Rec:   functionID = DirectrecFunctionID.Rec;
                    break;
                case ButtonID.New:   functionID = DirectrecFunctionID.New;
                    break;
                case ButtonID.Rev:   functionID = DirectrecFunctionID.Rev;
                    break;
                case ButtonID.VolumeDown: functionID = DirectrecFunctionID.VolumeDown;
                    break;
                case ButtonID.VolumeUp: functionID = DirectrecFunctionID.VolumeUp;
                    break;
                case ButtonID.MouseL: functionID = DirectrecFunctionID.MouseL;
                    break;
                case ButtonID.MouseR: functionID = DirectrecFunctionID.MouseR;
                    break;
                case ButtonID.MouseC: functionID = DirectrecFunctionID.MouseL;
                    break;
                case ButtonID.Insert: functionID = DirectrecFunctionID.InsertRec;
                    break;
                case ButtonID.Index: functionID = DirectrecFunctionID.Index;
                    break;
                case ButtonID.CustomA: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomB: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomC: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomD: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomE: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomF: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomG: functionID = DirectrecFunctionID.Application;
                    break;
                case ButtonID.CustomH: functionID = DirectrecFunctionID.Application;
                    break;
            }
            return functionID;
        }
        
        /// <summary>
        /// 他アプリによってボタンカスタマイズが変更された場合の処理を行う
        /// </summary>
        internal void NotifyButtonCustomChanged()
        {
            Logger.LogInfo(MethodBase.GetCurrentMethod(), "他アプリからボタンカスタマイズが変更された");
            // The current table is saved because InitButtonFunctionInfo nulls it first; if the
            // rebuild fails, the previous assignments are put back rather than leaving no table at
            // all.
            CustomButtonID[] buttonCustomInfo_Keep = this.buttonCustomInfo;

            if (this.InitButtonFunctionInfo() != ResultCode.DS_OK)
            {
                this.buttonCustomInfo = buttonCustomInfo_Keep;
            }
        }
        #endregion

        #region Set&Update

        /// <summary>
        /// 著作者IDを取得する関数
        /// </summary>
        /// <param name="authorID">著作者ID付加情報</param>
        /// <returns>処理結果を通知するコード</returns>
        internal ResultCode GetAuthorID(out string authorID)
        {
            try
            {
                // Reads UserID through Device.CatchAudioSdkReturnCode with string.Empty as the
                // second argument. Trailing whitespace is then trimmed, so a space-padded device
                // value comes back without its padding. An exception yields an empty ID and
                // InvalidInstance.
                authorID = Device.CatchAudioSdkReturnCode(() => ioaRecMic.UserID, string.Empty);
                authorID = authorID.TrimEnd(null);
                return ResultCode.DS_OK;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodInfo.GetCurrentMethod(), ex);
                authorID = string.Empty;
                return ResultCode.InvalidInstance;
            }
        }

        /// <summary>
        /// 著作者IDを設定する関数
        /// </summary>
        /// <param name="authorID">著作者ID付加情報</param>
        /// <returns></returns>
        internal ResultCode SetAuthorID(string authorID)
        {
            // The steps run in this order: validate with Device.CheckAuthorID, write UserID, read
            // it back, compare with trailing whitespace trimmed on both sides, then notify the
            // single subscriber. A read-back mismatch returns NotImplemented and raises no event.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // Check
            if (!Device.CheckAuthorID(authorID))
            {
                Logger.LogError(currentMethod, "checkID == false");
                return ResultCode.AuthorIDCheckError;
            }
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            // A null UserID on read stops the method before any write is attempted.
            if (this.ioaRecMic.UserID == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic.UserID == null");
                return ResultCode.InvalidInstance;
            }
            // 設定
            try
            {
                this.ioaRecMic.UserID = authorID;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodInfo.GetCurrentMethod(), ex);
                return ResultCode.NotImplemented;
            }

            // 設定した著作者IDを再取得
            string getAuthorID = this.ioaRecMic.UserID;
            if (getAuthorID != null)
            {
                // Example: writing an ID and reading back the same ID followed by spaces passes
                // the comparison below, because both sides are trimmed first; a null read-back
                // never matches and returns NotImplemented.
                getAuthorID = getAuthorID.TrimEnd(null);
            }

            // 設定した著作者IDとGetした著作者IDの比較
            if (getAuthorID != authorID.TrimEnd(null))
            {
                return ResultCode.NotImplemented;
            }

            // DevideControllerにイベントの発火を通知
            if (this.AuthorIDChangeNotify != null && this.invokeControl != null)
            {
                // The event argument carries the value read back from the device, not the caller's
                // string.
                AuthorIDChangeEventArgs eventArg = new AuthorIDChangeEventArgs(getAuthorID);
                try
                {
                    // BeginInvoke runs the handler on the thread that created invokeControl.
                    // WaitOne blocks here for up to two seconds, and the method continues and
                    // returns DS_OK either way. If this method is called on that same thread, the
                    // queued delegate cannot run until the method returns, so the wait lasts the
                    // full two seconds. Handler exceptions are logged inside the delegate.
                    this.invokeControl.BeginInvoke(new MethodInvoker(
                        delegate()
                        {
                            try
                            {
                                AuthorIDChangeNotify(this, eventArg);
                            }
                            catch (Exception te)
                            {
                                Logger.LogError(MethodInfo.GetCurrentMethod(), te);
                            }
                        }
                        )).AsyncWaitHandle.WaitOne(2000, false);
                }
                catch (Exception ex)
                {
                    Logger.LogError(MethodInfo.GetCurrentMethod(), ex);
                }
            }
            return ResultCode.DS_OK;
        }

        /// <summary>
        /// DirectrecConfigurationInfoを取得する
        /// </summary>
        /// <param name="directrecConf">OARmSettingからデータを抜粋した情報を格納する構造体</param>
        /// <returns>処理結果を通知するコード</returns>
        public ResultCode GetDirectrecConfigurationInfo(out DirectrecConfigurationInfo directrecConf)
        {
            // Copies general settings from the read side into a new DirectrecConfigurationInfo;
            // track-ball values are filled only when SupportFunction has TrackBallSetting. The
            // author ID result code is ignored, so userID may be empty. An exception returns
            // NotImplemented with directrecConf possibly partly filled.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            directrecConf = null;
            if (ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }

            try
            {
                if (rmSettingsForGet == null)
                {
                    Logger.LogError(currentMethod, "settings == null");
                    return ResultCode.InvalidInstance;
                }

                bool isInitFunctionError = false;

                // Get
                directrecConf = new DirectrecConfigurationInfo();
                string authorId;
                GetAuthorID(out authorId);
                directrecConf.userID = authorId;
                directrecConf.beepSound = DirectrecConfigurationInfo.ToDeviceOperation(rmSettingsForGet.Basic_General_BeepSound);
                directrecConf.buttonClick = rmSettingsForGet.Basic_General_ButtonClickSuppression;
                if ((this.SupportFunction & SupportDirectrecFunction.TrackBallSetting) == SupportDirectrecFunction.TrackBallSetting)
                {
                    directrecConf.trackBall = rmSettingsForGet.Basic_General_EnableTrackBall;
                    directrecConf.sensitivity
                        = DirectrecConfigurationInfo.ToDeviceOperation(rmSettingsForGet.Basic_General_TrackBallSensitivity);
                    uint clickLockSensitivity;
                    // When GetClickLockSetting reports click lock as unsupported, 0 is stored
                    // instead of the value it read; any other result stores the value as read.
                    if (this.GetClickLockSetting(out clickLockSensitivity, rmSettingsForGet) == ResultCode.DirrecNotSupportClickLock)
                    {
                        directrecConf.ClickLockSensitivity = 0;
                    }
                    else
                    {
                        directrecConf.ClickLockSensitivity = clickLockSensitivity;
                    }
                }

                // The button table is built here on demand when construction or a later rebuild
                // left it missing or empty.
                if (this.buttonCustomInfo == null || this.buttonCustomInfo.Length == 0)
                {
                    if (this.InitButtonFunctionInfo() != ResultCode.DS_OK)
                    {
                        isInitFunctionError = true;
                    }
                }
                // A copy is handed out so the caller cannot change the stored table. With a null
                // table the list is empty, and the filled directrecConf is still returned
                // alongside DirrecSDKError.
                directrecConf.functionList = CloneCustomButtonID(buttonCustomInfo);

                if (isInitFunctionError)
                {
                    return ResultCode.DirrecSDKError;
                }
                return ResultCode.DS_OK;
            }
            catch (Exception)
            {
                return ResultCode.NotImplemented;
            }
        }

        private static CustomButtonID[] CloneCustomButtonID(CustomButtonID[] sources)
        {
            // Copies field by field into new CustomButtonID objects; a null source gives an empty
            // array rather than null.
            List<CustomButtonID> ret = new List<CustomButtonID>();
            if (sources == null)
            {
                return ret.ToArray();
            }
            foreach (CustomButtonID source in sources)
            {
                CustomButtonID clone = new CustomButtonID();
                clone.buttonID = source.buttonID;
                clone.functionID = source.functionID;
                ret.Add(clone);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// ICレコーダーのの機能に関する設定が可能か判定する関数
        /// </summary>
        /// <returns></returns>
        public bool IsRecordingSettingSupported()
        {
            // Decided from the SupportFunction flags alone, so the device is not queried;
            // IsTrackBallSupported below works the same way.
            if ((SupportFunction & SupportDirectrecFunction.RecordingSetting) == SupportDirectrecFunction.RecordingSetting)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指タッチ機能（トラックボールの感度調整、クリック操作）の設定が可能か判定する関数
        /// </summary>
        /// <returns></returns>
        public bool IsTrackBallSupported()
        {
            if ((SupportFunction & SupportDirectrecFunction.TrackBallSetting) == SupportDirectrecFunction.TrackBallSetting)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ブレス操作の可否を取得
        /// </summary>
        /// <returns></returns>
        public bool IsClickLockSettingSupported()
        {
            // Once both objects exist, only the not-supported result makes this false. A read that
            // throws is logged inside GetClickLockSetting, returns DS_OK and so still counts as
            // supported.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return false;
            }
            if (rmSettingsForGet == null)
            {
                Logger.LogError(currentMethod, "settings == null");
                return false;
            }
            uint sensitivity;
            if (this.GetClickLockSetting(out sensitivity, rmSettingsForGet) == ResultCode.DirrecNotSupportClickLock)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// クリック操作の感度調整を取得
        /// </summary>
        /// <param name="clickLockSensitivity">取得したオブジェクトを返すための参照渡し</param>
        /// <param name="settings">オブジェクト取得元</param>
        /// <returns>処理結果を通知するコード</returns>
        private ResultCode GetClickLockSetting(out uint clickLockSensitivity, IOARmSettings settings)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // 0 is what the caller receives when settings is null or the read throws.
            clickLockSensitivity = 0;

            if (settings == null)
            {
                Logger.LogError(currentMethod, "settings == null");
                return ResultCode.InvalidInstance;
            }
            try
            {
                // The value read doubles as a support test: the constant checked next means click
                // lock is not supported, and in that case the out value still holds that constant.
                // An exception is logged and DS_OK is returned.
                clickLockSensitivity = Device.CatchAudioSdkReturnCode(() => settings.Basic_General_ClickLock);
                if (clickLockSensitivity == 64250u)
                {
                    return ResultCode.DirrecNotSupportClickLock;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
            }
            return ResultCode.DS_OK;
        }
        #endregion
        #endregion

        #region Public

        #region  Initialize

        /// <summary>
        /// 最新の設定情報を反映する
        /// </summary>
        private void UpdateRmSettings()
        {
            try
            {
                // Transfer pushes the staged write-side values to the device, then the read side
                // is passed by ref to Device.ResetIOARmSettings so later Get calls see the
                // transferred state. A null write side is only logged and the method returns
                // without throwing; exceptions from Transfer propagate to the caller.
                if (rmSettingsForSet == null)
                {
                    Logger.LogError(MethodInfo.GetCurrentMethod(), "this.rmSettingsForSet == null");
                    return;
                }
                rmSettingsForSet.Transfer();
                Device.ResetIOARmSettings(ioaRecMic, ref rmSettingsForGet);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 本体内部のデータを読む
        /// </summary>
        /// <returns>処理結果を通知するコード</returns>
        public ResultCode LoadRmSettings()
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            try
            {
                if (ioaRecMic == null)
                {
                    Logger.LogError(currentMethod, "this.ioaRecMic == null");
                    return ResultCode.InvalidInstance;
                }
                if (rmSettingsForGet == null)
                {
                    Logger.LogError(currentMethod, "this.rmSettingsForGet == null");
                    return ResultCode.InvalidInstance;
                }
                // Refreshes only the read side from the device; staged edits in the write side and
                // the button table are left as they are.
                Device.ResetIOARmSettings(ioaRecMic, ref rmSettingsForGet);
            }
            catch (Exception e)
            {
                Logger.LogError(currentMethod, e);
                return ResultCode.InvalidInstance;
            }
            return ResultCode.DS_OK;
        }

        /// <summary>
        /// 本体内部にデータを転送する
        /// </summary>
        /// <returns></returns>
        public ResultCode TransferAllPages()
        {
            // Completes a batch of KeepData Set calls. The staged object is transferred and then
            // released in finally, whether the transfer succeeded, failed or there was nothing
            // staged, so the next Set call starts with a fresh write object.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            try
            {
                if (this.rmSettingsForSet == null)
                {
                    Logger.LogError(currentMethod, "this.rmSettingsForSet == null");
                    return ResultCode.InvalidInstance;
                }

                try
                {
                    UpdateRmSettings();
                }
                catch (Exception e)
                {
                    Logger.LogError(currentMethod, e);
                    return ResultCode.DirrecTransferAllPagesError;
                }
            }
            finally
            {
                Device.ReleaseIOARmSettings(ref rmSettingsForSet);
            }
            return ResultCode.DS_OK;
        }

        #endregion

        #region  Set&Update

        /// <summary>
        /// 設定情報を反映する関数
        /// </summary>
        /// <param name="directrecConf">OARmSettingを構成する為のデータ構造体</param>
        /// <param name="option">更新オプション</param>
        /// <returns>処理結果を通知するコード</returns>
        public ResultCode SetDirectrecConfigurationInfo(DirectrecConfigurationInfo directrecConf, UpdateOption option = UpdateOption.UpdateRmDevice)
        {
            // Creates the write side on demand and fills it through
            // SetDirectrecConfigurationInfoData. With KeepData that result is returned and the
            // object stays staged; otherwise the object is transferred. The release in finally
            // happens only for UpdateRmDevice, so any other option leaves the object for a later
            // call.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // Check
            if (directrecConf == null)
            {
                Logger.LogError(currentMethod, "directrecConf == null");
                return ResultCode.ValueError;
            }
            if (ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            // An object already staged by an earlier KeepData call is reused, so successive Set
            // calls collect into one transfer.
            if (rmSettingsForSet == null)
            {
                rmSettingsForSet = DSS.DeviceOperation.Device.GetIOARmSettings(ioaRecMic);
                if (rmSettingsForSet == null)
                {
                    Logger.LogError(currentMethod, "this.rmSettingsForSet == null");
                    return ResultCode.InvalidInstance;
                }
            }

            // Set
            ResultCode ret;
            
            try
            {
                ret = SetDirectrecConfigurationInfoData(rmSettingsForSet, directrecConf);

                if (option == UpdateOption.KeepData)
                {
                    return ret;
                }

                try
                {
                    UpdateRmSettings();
                }
                catch (Exception ex)
                {
                    Logger.LogError(currentMethod, ex);
                    // A transfer failure replaces only a success code, so an error from filling
                    // the data takes precedence.
                    if (ret == ResultCode.DS_OK)
                    {
                        ret = ResultCode.DirrecTransferAllPagesError;
                    }
                }
            }
            finally
            {
                if (option == UpdateOption.UpdateRmDevice)
                {
                    Device.ReleaseIOARmSettings(ref rmSettingsForSet);
                }
            }
            return ret;
        }

        /// <summary>
        /// ICレコーダーの機能に関する設定情報を更新する関数のバックス
        /// </summary>
        /// <param name="recordingSetting">更新するデータ</param>
        /// <param name="option">更新するレコーダーモデル</param>
        /// <returns>処理結果を通知するコード</returns>
        public ResultCode SetRecordingSetting(RecordingSetting recordingSetting, UpdateOption option)
        {
            // Follows the same staging pattern as SetDirectrecConfigurationInfo. With KeepData it
            // returns DS_OK before setData is examined, and a transfer failure returns
            // DirrecTransferAllPagesError ahead of the NotAllValueSet check.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // Check
            if (recordingSetting == null)
            {
                Logger.LogError(currentMethod, "recMic2Setting == null");
                return ResultCode.ValueError;
            }
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            if (rmSettingsForSet == null)
            {
                rmSettingsForSet = DSS.DeviceOperation.Device.GetIOARmSettings(this.ioaRecMic);
                if (rmSettingsForSet == null)
                {
                    Logger.LogError(currentMethod, "this.rmSettingsForSet == null");
                    return ResultCode.InvalidInstance;
                }
            }

            // Set
            bool setData;
            try
            {
                setData = SetRecordingSettingData(rmSettingsForSet, recordingSetting);
                if (option == UpdateOption.KeepData)
                {
                    return ResultCode.DS_OK;
                }
                
                // 更新
                try
                {
                    UpdateRmSettings();
                }
                catch (Exception e)
                {
                    Logger.LogError(currentMethod, e);
                    return ResultCode.DirrecTransferAllPagesError;
                }
            }
            finally
            {
                if (option == UpdateOption.UpdateRmDevice)
                {
                    Device.ReleaseIOARmSettings(ref rmSettingsForSet);
                }
            }

            if (!setData)
            {
                Logger.LogError(currentMethod, "setData == false");
                return ResultCode.NotAllValueSet;
            }
            return ResultCode.DS_OK;
        }

        /// <summary>
        /// 機能登録状況以外の設定情報を更新する関数
        /// </summary>
        /// <param name="settings">データ書き込み先</param>
        /// <param name="recordingSetting">更新するデータ</param>
        /// <returns>処理結果を通知するコード</returns>
        private bool SetRecordingSettingData(IOARmSettings2 settings, RecordingSetting recordingSetting)
        {
            // Support is judged from the current read-side values through GetRecordingSetting, not
            // from the write object. Each of the three writes sits in its own try, so one SDK
            // failure does not stop the others; any failure makes the result false.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            RecordingSetting curretnSetting;
            ResultCode notGetSettingError = this.GetRecordingSetting(out curretnSetting);
            if (notGetSettingError != ResultCode.DS_OK)
            {
                Logger.LogError(currentMethod, "Error GetRecMic2Setting()=[{0}]", notGetSettingError.ToString());
                return false;
            }
            bool isError = false;
            try
            {
                // Example: with SpeechRecognition plus UserSetting supported, a requested
                // UserSetting is written, while a requested NoiseEnvironmentForDictation is
                // skipped silently and is not counted as an error.
                if (recordingSetting.activeMicSettingProfileType != MicSettingProfileType.UnSupport
                    && curretnSetting.supportedMicSettingProfileType.HasFlag(recordingSetting.activeMicSettingProfileType))
                {
                    settings.Basic_MicSetting_ActiveProfile = (oaMicSettingProfileType)recordingSetting.activeMicSettingProfileType;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
                isError = true;
            }
            try
            {
                // Written only when both the device's current value and the requested value are
                // something other than UnSupport; the same rule applies to stand detection below.
                if (curretnSetting.micMotionControl != MicMotionControl.UnSupport && recordingSetting.micMotionControl != MicMotionControl.UnSupport)
                {
                    settings.Basic_General_MicMotionControl = (oaMicMotionControl)recordingSetting.micMotionControl;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
                isError = true;
            }
            try
            {
                if (curretnSetting.micStandDetection != MicStandDetection.UnSupport && recordingSetting.micStandDetection != MicStandDetection.UnSupport)
                {
                    settings.Basic_General_MicStandDetection = (oaMicStandDetection)recordingSetting.micStandDetection;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
                isError = true;
            }

            if (isError)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 機能を割り当て可能なボタンの一覧を取得する関数
        /// </summary>
        /// <param name="buttonArray">ボタンの一覧</param>
        /// <returns>処理結果を通知するコード</returns>
        private ResultCode GetCustomizableButtons(out ButtonID[] buttonArray)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            buttonArray = null;
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            if (this.rmCapabilities == null)
            {
                Logger.LogError(currentMethod, "this.rmCapabilities == null");
                return ResultCode.InvalidInstance;
            }
            try
            {
                List<ButtonID> list = new List<ButtonID>();
                oaButtonID[] sdkButtons = new oaButtonID[MaxNumOfButtonIDs];
                // Passing element 0 by ref lets the SDK fill the preallocated array in place, and
                // the first argument tells it the capacity.
                rmCapabilities.Basic_CustomButton_CustomizableButtons_List(MaxNumOfButtonIDs, ref sdkButtons[0]);
                // Example: six buttons followed by -1 give a six-element array; if no -1 appears,
                // all 32 entries are taken.
                for (int i = 0; i < MaxNumOfButtonIDs; i++)
                {
                    // 終端
                    if (sdkButtons[i] == (oaButtonID)(-1))
                    {
                        break;
                    }
                    list.Add((ButtonID)sdkButtons[i]);
                }
                buttonArray = list.ToArray();
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
                return ResultCode.NotImplemented;
            }
            return ResultCode.DS_OK;
        }

        /// <summary>
        /// ボタンに割り当てられている機能を取得する関数
        /// </summary>
        /// <param name="button">ボタン</param>
        /// <param name="function">機能</param>
        /// <returns>処理結果を通知するコード</returns>
        private ResultCode GetCustomButtonID(ButtonID button, out DirectrecFunctionID function)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            function = DirectrecFunctionID.Disable;
            if (button == ButtonID.UnSupport)
            {
                Logger.LogError(currentMethod, "button == ButtonID.UnSupport");
                return ResultCode.AuthorIDCheckError;
            }
            if (rmSettingsForGet == null)
            {
                Logger.LogError(currentMethod, "settings == null");
                return ResultCode.ValueError;
            }
            try
            {
                // The read-side settings are indexed by the SDK button ID, and the SDK function is
                // converted by DirectrecConfigurationInfo.ToDeviceOperation.
                oaFunctionID sdkFunction = rmSettingsForGet[(oaButtonID)button];
                function = DirectrecConfigurationInfo.ToDeviceOperation(sdkFunction);
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
                return ResultCode.NotImplemented;
            }

            // 個別のアプリケーション機能はApplicationとして扱う
            if (DirectrecFunctionID.Func_A <= function && function <= DirectrecFunctionID.Func_H)
            {
                // The range test depends on Func_A through Func_H being contiguous in
                // DirectrecFunctionID; for example, an assigned Func_C is reported as Application.
                function = DirectrecFunctionID.Application;
            }
            return ResultCode.DS_OK;
        }

        #endregion

        #region  Other

        /// <summary>
        /// ボリュームコントロールを無効にする（Overridus以外で使用してはいけない）
        /// </summary>
        /// <returns>処理結果を通知するコード</returns>
        internal ResultCode DisableVolumeControl()
        {
            // Turns volume control off on the device and records that it had been on, so
            // ResetVolumeControl can restore it. If it is already off, nothing is recorded or
            // transferred, and a later ResetVolumeControl does nothing.
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // Check
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            if ((this.SupportFunction & SupportDirectrecFunction.VolumeControl) != SupportDirectrecFunction.VolumeControl)
            {
                return ResultCode.DirrecNotSupportClickLock;
            }

            try
            {                
                // An object staged by an earlier KeepData call is reused here and then transferred
                // and released, so those pending edits go to the device together with this change.
                if (this.rmSettingsForSet == null)
                {
                    this.rmSettingsForSet = DSS.DeviceOperation.Device.GetIOARmSettings(this.ioaRecMic);
                    if (this.rmSettingsForSet == null)
                    {
                        Logger.LogError(currentMethod, "this.rmSettingsForSet == null");
                        return ResultCode.InvalidInstance;
                    }
                }
                

                try
                {
                    bool enablesVolumeControl_read = rmSettingsForSet.Basic_General_EnableVolumeControl;
                    if (!enablesVolumeControl_read)
                    {
                        return ResultCode.DS_OK;
                    }
                    this.enablesVolumeControlKeep = enablesVolumeControl_read;

                    // OFFに変更
                    rmSettingsForSet.Basic_General_EnableVolumeControl = false;
                    // If the transfer throws, the keep flag is already true; the outer catch logs
                    // the exception and DS_OK is still returned.
                    this.UpdateRmSettings();
                }
                finally
                {
                    // The release also runs on the early return for an already-off setting,
                    // because that return is inside this try.
                    Device.ReleaseIOARmSettings(ref rmSettingsForSet);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
            }
            return ResultCode.DS_OK;
        }

        internal ResultCode ResetVolumeControl()
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // Check
            if (this.ioaRecMic == null)
            {
                Logger.LogError(currentMethod, "this.ioaRecMic == null");
                return ResultCode.InvalidInstance;
            }
            if ((this.SupportFunction & SupportDirectrecFunction.VolumeControl) != SupportDirectrecFunction.VolumeControl)
            {
                return ResultCode.DirrecNotSupportClickLock;
            }
            // There is nothing to restore unless DisableVolumeControl switched the setting off
            // earlier.
            if (this.enablesVolumeControlKeep == false)
            {
                return ResultCode.DS_OK;
            }

            try
            {
                if (this.rmSettingsForSet == null)
                {
                    this.rmSettingsForSet = DSS.DeviceOperation.Device.GetIOARmSettings(this.ioaRecMic);
                    if (this.rmSettingsForSet == null)
                    {
                        Logger.LogError(currentMethod, "this.rmSettingsForSet == null");
                        return ResultCode.InvalidInstance;
                    }
                }
                try
                {
                    rmSettingsForSet.Basic_General_EnableVolumeControl = this.enablesVolumeControlKeep;
                    this.UpdateRmSettings();
                    // Cleared only after a successful transfer; if UpdateRmSettings throws, the
                    // flag stays true so a later call tries again.
                    this.enablesVolumeControlKeep = false;
                }
                finally
                {
                    Device.ReleaseIOARmSettings(ref rmSettingsForSet);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(currentMethod, ex);
            }
            return ResultCode.DS_OK;
        }
        #endregion

        /// <summary>
        /// 保持している情報を解放する関数
        /// </summary>
        private void ReleaseProcess()
        {
            // Hands releaseThread to the parent's RemoveChildReleaseThread on a thread-pool
            // thread, so Dispose does not wait for that work, and removes it from the current
            // DeviceController when one exists.
            if (this.parentDeviceClass != null)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(parentDeviceClass.RemoveChildReleaseThread), releaseThread);
            }
            DeviceController controllerInstance = DeviceController.GetNowInstance();
            if (controllerInstance != null)
            {
                controllerInstance.RemoveReleaseThread(releaseThread);
            }
        }
        #endregion
        #endregion
    }
}
