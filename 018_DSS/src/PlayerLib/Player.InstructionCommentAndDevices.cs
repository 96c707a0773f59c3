/*
 * Manages switching playback between a dictation's main audio and its instruction comment, and
 * selects the speaker and microphone devices used by the current play control.
 * ChangeInstructionCommentPlay creates the comment control on first use and copies every speaker,
 * sound and microphone setting onto whichever control becomes current. DeleteInstructionComment
 * releases that control and can re-enter ChangeInstructionCommentPlay. Device lookups come from
 * AudioProcWrapper enumerators, filtered by DeviceController.IsMinozaAudio into Company and Other
 * lists. The Change*Device methods cycle through those lists and apply the choice through
 * SetSpeakerDevice or SetMicrophoneDevice. Two WinForms timers drive position, level and
 * seek-speed updates and a delayed open.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using System.Collections.Specialized;

namespace DSS.PlayerLib
{
    /// <summary>
    /// プレーヤーコア処理を提供する
    /// </summary>
    public sealed partial class Player : IDisposable
    {
        /// <summary>
        /// Shared by every Player instance in the process; SetSpeakerDevice walks it to push a new
        /// speaker choice to the other players, always under playerListLock.
        /// </summary>
        private static ArrayList playerList = new ArrayList();
        /// <summary>
        /// Guards every read of playerList in SetSpeakerDevice, so the loop over other players does
        /// not run against a list that is being changed elsewhere.
        /// </summary>
        private static object playerListLock = new object();

        /// <summary>
        /// ディクテーションファイルの再生を、指示コメントのあり/なしを切り替えて再生する
        /// </summary>
        /// <param name="commentPlay">true:指示コメントありで再生、false:指示コメントなしで再生</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode ChangeInstructionCommentPlay(bool commentPlay)
        {
            // The precondition check comes before any logging or state change, so a refused call
            // leaves the current control, files and positions untouched.
            if (!this.IsExecuteChangeInstructionCommentPlay())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(commentPlay));
            // Starts as Failed so that any exception thrown before the end of the try block yields
            // a failure code, unless a more specific code was assigned first.
            ResultCode res = ResultCode.Failed;

            try
            {
                // Playback on the outgoing control is stopped before objCurrentPlayControl is
                // reassigned, so the old control is not left running unnoticed.
                this.Stop();

                // The method toggles: when the comment control is current, the main control
                // becomes current; otherwise the comment control, created if needed, becomes
                // current.
                if (!this.IsInstructionCommentPlay())
                {
                    // The comment control is created lazily, once per opened file, and reused on
                    // later toggles until DeleteInstructionComment releases it.
                    if (this.objInstructionPlayControl == null)
                    {
                        AUDIOFORMAT objAudioFormat;
                        // The new comment recording takes the main file's audio format, so both
                        // controls share one format.
                        this.objMainPlayControl.GetAudioFormat(out objAudioFormat);

                        PlayerFilePath file = new PlayerFilePath();
                        // The comment path is derived from the main file's current path, so the
                        // comment file is tied to the open dictation.
                        file.CurrentPath = FileUtil.GetNewInstructionCommentPath(this.mainFile.CurrentPath);

                        // A record control is created here, not a play-only one, so the comment
                        // can be recorded into as well as played; it is then used through its
                        // IPlayControl view.
                        IRecControl control = this.NewRecControl(objAudioFormat, file.CurrentPath);
                        if (control != null)
                        {
                            this.objInstructionPlayControl = control as IPlayControl;
                            this.commentFile = file;
                            // The password is copied only when the main file has one, so an
                            // unprotected main file leaves the comment file's password at its
                            // default.
                            if (this.mainFile.CurrentPassword != null)
                            {
                                this.commentFile.CurrentPassword = this.mainFile.CurrentPassword;
                            }
                        }
                        else
                        {
                            // InvalidOperation is set before the throw, and the catch keeps any
                            // non-Success code, so the caller gets InvalidOperation instead of the
                            // generic Failed.
                            res = ResultCode.InvalidOperation;
                            throw new Exception();
                        }
                    }

                    this.objCurrentPlayControl = this.objInstructionPlayControl;
                }
                else
                {
                    this.objCurrentPlayControl = this.objMainPlayControl;
                }

                // Every stored speaker, volume, mute, speed, tone, noise-cancel and channel
                // setting is applied again, because the newly current control may never have
                // received them.
                this.objCurrentPlayControl.SetSpeakerDevice(this.speakerName);
                this.objCurrentPlayControl.SetVolume(this.speakerVolume);
                this.objCurrentPlayControl.SetMute(this.speakerMute);
                this.objCurrentPlayControl.SetSpeedControlValue(this.speedControlValue);
                // The tone value is always passed together with the fixed second argument 100.
                this.objCurrentPlayControl.SetToneControlValue(this.toneControlValue, 100);
                this.objCurrentPlayControl.SetNoiseCancelValue((int)this.noiseCancelerValue);
                this.objCurrentPlayControl.SetChannelSeparatorValue((int)this.channelSeparaterValue);
                // Only in the two edit modes is the current control used as an IRecControl, so
                // that the stored microphone follows the switch.
                if (this.openMode == OpenMode.Edit || this.openMode == OpenMode.EditDirect)
                {
                    ((IRecControl)this.objCurrentPlayControl).SetMicrophoneDevice(this.microphoneName);
                }

                // int.MinValue marks "no pending position"; timerPlay_Tick only forces a
                // verbal-comment update when verbalCommentPosition is 0 or greater.
                this.erasePosition = int.MinValue;
                this.verbalCommentPosition = int.MinValue;

                // Duration, position, index marks and verbal comments are pushed out again because
                // each belongs to the control that has just become current.
                CallUpdateDuration(this.Duration);
                CallUpdatePosition(this.Position);

                CallUpdateIndexMark();
                CallUpdateVerbalComment();

                res = ResultCode.Success;
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                // Only a Success code is overwritten, so an earlier InvalidOperation survives the
                // exception path.
                if (res == ResultCode.Success)
                {
                    res = ResultCode.Failed;
                }
            }

            // Logs only when res is a failure code.
            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 現在のプレーヤーが指示コメントのありで再生されているかどうかを判定する
        /// </summary>
        /// <returns>true:指示コメントありで再生、false:指示コメントありで再生していない</returns>
        public bool IsInstructionCommentPlay()
        {
            bool isInstCommentPlay = false;

            try
            {
                // True only when a comment control exists and is the same object as the current
                // control; any exception is logged and the result stays false.
                if (this.objInstructionPlayControl != null && this.objInstructionPlayControl.Equals(this.objCurrentPlayControl))
                {
                    isInstCommentPlay = true;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            return isInstCommentPlay;
        }

        /// <summary>
        /// 開いているディクテーションファイルに指示コメントが録音されているかどうかを判定する
        /// </summary>
        /// <returns>true:指示コメントあり、false:指示コメントなし</returns>
        public bool HasInstructionComment()
        {
            bool hasComment = false;

            try
            {
                // No comment control means no comment; a control whose duration reads 0 also
                // counts as no comment.
                if (this.objInstructionPlayControl != null)
                {
                    uint unDuration = 0;
                    this.objInstructionPlayControl.GetDuration(out unDuration);

                    if (unDuration > 0)
                    {
                        hasComment = true;
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            return hasComment;
        }

        /// <summary>
        /// 開いているファイルを削除し、関連付けられている指示コメントを削除が可能かどうかを判定する
        /// </summary>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode DeleteInstructionComment()
        {
            // Gated like ChangeInstructionCommentPlay; a refusal returns InvalidProcedure without
            // releasing anything.
            if (!this.IsExecuteDeleteInstructionComment())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            ResultCode res = ResultCode.Failed;

            try
            {
                // The playback state is captured before the current control is switched, because
                // IsInstructionCommentPlay returns false once the main control is current.
                bool isInstCommentPlay = this.IsInstructionCommentPlay();

                if (this.IsInstructionCommentPlay())
                {
                    // The main control becomes current before the comment control is released, so
                    // objCurrentPlayControl is switched away before that release.
                    this.objCurrentPlayControl = this.objMainPlayControl;
                }

                if (this.objInstructionPlayControl != null)
                {
                    // The comment control is released and the field cleared, so a later
                    // ChangeInstructionCommentPlay creates a fresh one.
                    AudioProcWrapper.Release(this.objInstructionPlayControl);
                    this.objInstructionPlayControl = null;
                }

                //変換できない指示コメント再生中のヘッダ操作が"ヘッダ操作取り消し"で削除される事象の暫定対応
                icHistory.Clear();

                // The comment file on disk and its association with the dictation are removed only
                // in EditDirect mode; other modes only release the control.
                if (this.openMode == OpenMode.EditDirect)
                {
                    if (this.commentFile.CurrentPath != null)
                    {
                        this.DeleteFile(this.commentFile.CurrentPath);
                    }
                    this.commentFile = null;

                    if (FileOperation.Instance != null)
                    {
                        // The dictation's association with its instruction comment is removed only
                        // when a FileOperation instance is available.
                        FileOperation.Instance.RemoveAssociateInstructionComment(this.objOpenDictation);
                    }
                }

                // When the comment was playing, the current control is now main and the comment
                // control is null, so ChangeInstructionCommentPlay creates a new empty comment
                // control and switches to it; its result, including a refusal, becomes the return
                // value.
                if (isInstCommentPlay)
                {
                    res = this.ChangeInstructionCommentPlay(isInstCommentPlay);
                }
                else
                {
                    res = ResultCode.Success;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            return res;
        }

        /// <summary>
        /// 取得されているスピーカデバイスの総数を取得する
        /// </summary>
        /// <returns>スピーカデバイス総数</returns>
        public int GetAllSpeakerDeviceCount()
        {
            // Returns the unfiltered device total cached by the last GetSpeakerDevices call,
            // whatever type that call filtered on.
            return this.speakerDeviceCount;
        }

        /// <summary>
        /// 使用可能なスピーカデバイス名を指定した分類で取得する
        /// </summary>
        /// <param name="type">取得するデバイスの分類</param>
        /// <param name="devices">デバイス名を受け取るための配列</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode GetSpeakerDevices(out string[] devices, DeviceType type)
        {
            // devices is set to an empty array first, so callers get an empty array rather than
            // null on every failure path, including exceptions.
            devices = new string[0];
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(type));

            // DeviceNotExist remains the result when the enumerator works but no device matches
            // the requested type.
            ResultCode res = ResultCode.DeviceNotExist;

            try
            {
                IEnumSpeakerDevice devEnum = AudioProcWrapper.GetEnumSpeakerDevice();
                if (devEnum != null)
                {
                    StringCollection collection = new StringCollection();
                    int count = devEnum.GetCount();
                    for (int i = 0; i < count; i++)
                    {
                        string name;
                        devEnum.GetDeviceName(i, out name);

                        bool isOM = DeviceController.IsMinozaAudio(name);
                        // All keeps every name, Company keeps names that IsMinozaAudio accepts and
                        // Other keeps the rest; for example, enumerated names [X, Y, Z] where only
                        // Y is accepted give [Y] for Company and [X, Z] for Other.
                        if (type == DeviceType.All || (type == DeviceType.Company && isOM != false) || (type == DeviceType.Other && isOM == false))
                        {
                            collection.Add(name);
                        }
                    }

                    if (collection.Count > 0)
                    {
                        devices = new string[collection.Count];
                        collection.CopyTo(devices, 0);
                        res = ResultCode.Success;
                    }

                    // Stores the enumerator's full count, not the filtered count, so three devices
                    // with one Company match record 3 here.
                    this.speakerDeviceCount = count;

                    // The enumerator COM object is released here on success; if an exception
                    // occurs first, the catch block does not release it.
                    Marshal.ReleaseComObject(devEnum);
                }
                else
                {
                    res = ResultCode.InvalidOperation;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 再生に使用するスピーカデバイスを設定する
        /// </summary>
        /// <param name="deviceName">設定するデバイス名</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode SetSpeakerDevice(string deviceName)
        {
            // A null name is rejected before the precondition check and is reported as
            // PointerError.
            if (deviceName == null)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ((int)ResultCode.PointerError).ToString());
                return ResultCode.PointerError;
            }

            if (!this.IsExecuteSetSpeakerDevice())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(deviceName));

            ResultCode res = ResultCode.DeviceNotExist;

            try
            {
                string[] speakerDevices = new string[0];

                //指定デバイスが有効なデバイスか確認
                res = this.GetSpeakerDevices(out speakerDevices, DeviceType.All);
                // The name must match an enumerated device exactly; when enumeration itself fails,
                // its error code is kept and speakerDevices stays empty.
                if (res == ResultCode.Success && Array.IndexOf(speakerDevices, deviceName) < 0)
                {
                    res = ResultCode.DeviceNotExist;
                }
                // The name must match an enumerated device exactly; an unknown name returns
                // DeviceNotExist, or the error from GetSpeakerDevices, and nothing is
                // changed.
                if (Array.IndexOf(speakerDevices, deviceName) >= 0)
                {
                    // With no file open, or only prepared, there is no control to apply the device
                    // to, so the name is only stored; ChangeInstructionCommentPlay applies
                    // speakerName to the control that becomes current.
                    if (this.openMode == OpenMode.None || this.openMode == OpenMode.Prepare)
                    {
                        this.speakerName = deviceName;
                        res = ResultCode.Success;
                    }
                    else
                    {
                        // A negative return from the control counts as failure, and the stored
                        // name is then left unchanged.
                        if (this.objCurrentPlayControl.SetSpeakerDevice(deviceName) >= 0)
                        {
                            this.speakerName = deviceName;
                            res = ResultCode.Success;
                        }
                        else
                        {
                            res = ResultCode.InvalidOperation;
                        }
                    }

                    if (res == ResultCode.Success)
                    {
                        // The shared SpeakerSetting is updated only after a successful selection.
                        SpeakerSetting.SpeakerName = deviceName;
                        PlayerLog.Info(MethodBase.GetCurrentMethod(), "Selected Speaker : {0}", deviceName);
                    }

                    // Synchronisation only happens when both this player and each target player
                    // have SpeakerSynchronize set; this instance is skipped by the Equals check.
                    if (res == ResultCode.Success && SpeakerSynchronize)
                    {
                        lock (Player.playerListLock)
                        {
                            for (int i = 0; i < Player.playerList.Count; i++)
                            {
                                if (!Player.playerList[i].Equals(this))
                                {
                                    Player objPlayer = (Player)Player.playerList[i];
                                    if (objPlayer.SpeakerSynchronize == true)
                                    {
                                        // Other players are updated through SyncSpeakerDevice, not
                                        // SetSpeakerDevice, while playerListLock is held.
                                        objPlayer.SyncSpeakerDevice(deviceName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 現在使用しているスピーカデバイスを他のスピーカデバイスに変更する
        /// </summary>
        /// <param name="type">変更後のデバイスの分類</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode ChangeSpeakerDevice(DeviceType type)
        {
            if (!this.IsExecuteSetSpeakerDevice())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(type));

            // devS is the Company list followed by the Other list; idxS is the current device's
            // position in that combined list.
            string[] devA = new string[0];
            string[] devB = new string[0];
            string[] devS = new string[0];
            string devN = null;
            DeviceType devFrom = DeviceType.All;
            int idxA = -1;
            int idxB = -1;
            int idxS = -1;
            ResultCode res = ResultCode.Failed;

            try
            {
                // The results are ignored because a failed lookup leaves an empty array, which the
                // length checks below treat as "no devices".
                this.GetSpeakerDevices(out devA, DeviceType.Company);
                this.GetSpeakerDevices(out devB, DeviceType.Other);
                if (devA.Length + devB.Length > 0)
                {
                    devS = new string[devA.Length + devB.Length];
                    devA.CopyTo(devS, 0);
                    devB.CopyTo(devS, devA.Length);
                }

                // The Company list is searched first; idxB is only searched when the current name
                // is not a Company device, so otherwise it stays -1.
                if ((idxA = Array.IndexOf(devA, this.speakerName)) >= 0)
                {
                    devFrom = DeviceType.Company;
                    idxS = idxA;
                }
                else if ((idxB = Array.IndexOf(devB, this.speakerName)) >= 0)
                {
                    devFrom = DeviceType.Other;
                    idxS = idxB + devA.Length;
                }

                // When the current speaker is in neither list, only Company or Other picks that
                // list's first entry; All picks nothing and the result stays Failed.
                if (devFrom == DeviceType.All)
                {
                    if (type == DeviceType.Other && devB.Length != 0)
                    {
                        devN = devB[0];
                    }
                    else if (type == DeviceType.Company && devA.Length != 0)
                    {
                        devN = devA[0];
                    }
                }
                else if (type == DeviceType.All && devS.Length != 0)
                {
                    // Cycles to the next device and wraps to the start; for example, with
                    // devA=[A1, A2], devB=[B1] and current A2, All gives B1 (idxS 1→2) and Company
                    // wraps to A1 (idxA 1→2, not less than 2).
                    if (++idxS < devS.Length)
                        devN = devS[idxS];
                    else
                        devN = devS[0];
                }
                else if (type == DeviceType.Company && devA.Length != 0)
                {
                    // If the current device is an Other device, idxA holds -1 from the failed
                    // search, so ++idxA selects devA[0].
                    if (++idxA < devA.Length)
                        devN = devA[idxA];
                    else
                        devN = devA[0];
                }
                else if (type == DeviceType.Other && devB.Length != 0)
                {
                    // From a Company device, idxB is still -1, so ++idxB gives 0 and the first
                    // Other device is chosen.
                    if (++idxB < devB.Length)
                        devN = devB[idxB];
                    else
                        devN = devB[0];
                }

                // The choice goes through SetSpeakerDevice, so validation, setting persistence and
                // synchronisation all apply; no candidate leaves res at Failed.
                if (devN != null)
                {
                    res = this.SetSpeakerDevice(devN);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 取得されているマイクデバイスの総数を取得する
        /// </summary>
        /// <returns>マイクデバイス総数</returns>
        public int GetAllMicrophoneDeviceCount()
        {
            // Returns the unfiltered total cached by the last GetMicrophoneDevices call.
            return this.microphoneDeviceCount;
        }

        /// <summary>
        /// 選択可能なマイクデバイス名を指定した分類で取得する
        /// </summary>
        /// <param name="type">取得するデバイスの分類</param>
        /// <param name="devices">デバイス名を受け取るための配列</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode GetMicrophoneDevices(out string[] devices, DeviceType type)
        {
            // Same filtering and failure rules as GetSpeakerDevices, applied to the microphone
            // enumerator.
            devices = new string[0];
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(type));

            ResultCode res = ResultCode.DeviceNotExist;

            try
            {
                IEnumMicrophoneDevice devEnum = AudioProcWrapper.GetEnumMicrophoneDevice();
                if (devEnum != null)
                {
                    StringCollection collection = new StringCollection();
                    int count = devEnum.GetCount();
                    for (int i = 0; i < count; i++)
                    {
                        string name;
                        devEnum.GetDeviceName(i, out name);

                        bool isOM = DeviceController.IsMinozaAudio(name);
                        if (type == DeviceType.All || (type == DeviceType.Company && isOM != false) || (type == DeviceType.Other && isOM == false))
                        {
                            collection.Add(name);
                        }
                    }

                    if (collection.Count > 0)
                    {
                        devices = new string[collection.Count];
                        collection.CopyTo(devices, 0);
                        res = ResultCode.Success;
                    }

                    // Stores the enumerator's full count, regardless of the requested type.
                    this.microphoneDeviceCount = count;

                    Marshal.ReleaseComObject(devEnum);
                }
                else
                {
                    res = ResultCode.InvalidOperation;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 録音に使用するマイクデバイスを設定する
        /// </summary>
        /// <param name="deviceName">設定するデバイス名</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode SetMicrophoneDevice(string deviceName)
        {
            if (deviceName == null)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ((int)ResultCode.PointerError).ToString());
                return ResultCode.PointerError;
            }

            if (!this.IsExecuteSetMicrophoneDevice())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(deviceName));

            ResultCode res = ResultCode.DeviceNotExist;

            try
            {
                // The previous name is kept so that its sensitivity can be set and its LED mode
                // handed back after the switch.
                string oldMicName = this.microphoneName;
                string[] microDevices = new string[0];

                //指定デバイスが有効なデバイスか確認
                res = this.GetMicrophoneDevices(out microDevices, DeviceType.All);
                // An unknown name leaves the microphone unchanged and returns DeviceNotExist, or
                // the enumeration error.
                if (res == ResultCode.Success && Array.IndexOf(microDevices, deviceName) < 0)
                {
                    res = ResultCode.DeviceNotExist;
                }
                if (Array.IndexOf(microDevices, deviceName) >= 0)
                {
                    // Only the edit modes have a recording control to switch; in other modes the
                    // name is just stored.
                    if (this.openMode == OpenMode.Edit || this.openMode == OpenMode.EditDirect)
                    {
                        if (((IRecControl)this.objCurrentPlayControl).SetMicrophoneDevice(deviceName) >= 0)
                        {
                            this.SetMicrophoneSense(AudioRecSense.Around, oldMicName);    //指定されているデバイスのマイク感度を素早く切り替える為、先に処理を実行する

                            this.microphoneName = deviceName;

                            bool bEnable = false;
                            // When the new device does not support high sensitivity, a HighSense
                            // setting is lowered to Normal before the parameterless
                            // SetMicrophoneSense applies recSens to the new device.
                            if (this.IsEnableMicrophoneSensitive(out bEnable))
                            {
                                if (!bEnable && this.recSens == AudioRecSense.HighSense)
                                {
                                    this.recSens = AudioRecSense.Normal;
                                }
                            }

                            this.SetMicrophoneSense();
                            res = ResultCode.Success;
                        }

                        else
                        {
                            res = ResultCode.InvalidOperation;
                        }
                    }
                    else
                    {
                        this.microphoneName = deviceName;
                        res = ResultCode.Success;
                    }

                    // The LED modes are swapped only when the name actually changed: the old
                    // microphone goes back to DrLED and the new one to UtilityApp.
                    if (res == ResultCode.Success && this.microphoneName != oldMicName)
                    {
                        this.SetMicrophoneLEDCtrlMode(oldMicName, LEDControlMode.DrLED);
                        this.SetMicrophoneLEDCtrlMode(this.microphoneName, LEDControlMode.UtilityApp);
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 現在使用しているマイクデバイスを他のマイクデバイスに変更する
        /// </summary>
        /// <param name="type">変更後のデバイスの分類</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode ChangeMicrophoneDevice(DeviceType type, bool userSpecified)
        {
            if (!this.IsExecuteSetMicrophoneDevice())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(type));

            ResultCode res = ResultCode.Failed;

            try
            {
                // Same cycling as ChangeSpeakerDevice: devS is Company then Other, the search
                // fills idxA before idxB, and a missing current name only works with a specific
                // type.
                string[] devA = new string[0];
                string[] devB = new string[0];
                string[] devS = new string[0];
                string devN = null;
                DeviceType devFrom = DeviceType.All;
                int idxA = -1;
                int idxB = -1;
                int idxS = -1;

                this.GetMicrophoneDevices(out devA, DeviceType.Company);
                this.GetMicrophoneDevices(out devB, DeviceType.Other);
                if (devA.Length + devB.Length > 0)
                {
                    devS = new string[devA.Length + devB.Length];
                    devA.CopyTo(devS, 0);
                    devB.CopyTo(devS, devA.Length);
                }

                if ((idxA = Array.IndexOf(devA, this.microphoneName)) >= 0)
                {
                    devFrom = DeviceType.Company;
                    idxS = idxA;
                }
                else if ((idxB = Array.IndexOf(devB, this.microphoneName)) >= 0)
                {
                    devFrom = DeviceType.Other;
                    idxS = idxB + devA.Length;
                }

                if (devFrom == DeviceType.All)
                {
                    if (type == DeviceType.Other && devB.Length != 0)
                    {
                        devN = devB[0];
                    }
                    else if (type == DeviceType.Company && devA.Length != 0)
                    {
                        devN = devA[0];
                    }
                }
                else if (type == DeviceType.All && devS.Length != 0)
                {
                    if (++idxS < devS.Length)
                        devN = devS[idxS];
                    else
                        devN = devS[0];
                }
                else if (type == DeviceType.Company && devA.Length != 0)
                {
                    if (++idxA < devA.Length)
                        devN = devA[idxA];
                    else
                        devN = devA[0];
                }
                else if (type == DeviceType.Other && devB.Length != 0)
                {
                    if (++idxB < devB.Length)
                        devN = devB[idxB];
                    else
                        devN = devB[0];
                }

                if (devN != null)
                {
                    res = this.SetMicrophoneDevice(devN);
                }

                // The user's choice is persisted whatever SetMicrophoneDevice returned; with type
                // All, the saved type depends on which list the chosen devN came from.
                if (userSpecified)
                {
                    DeviceType usedDevType = type;
                    if (type == DeviceType.All && devN != null)
                    {
                        // A device found in the Other list is saved as Mic_PC; anything else,
                        // including the case where no candidate was found with type Company, is
                        // saved as Mic_Device.
                        if (Array.IndexOf(devB, devN) >= 0)
                        {
                            usedDevType = DeviceType.Other;
                        }
                        else
                        {
                            usedDevType = DeviceType.Company;
                        }
                    }

                    if (usedDevType == DeviceType.Other)
                    {
                        MicrophoneSetting.MicrophoneType = MicrophoneSetting.MicType.Mic_PC;
                        // A microphone name is only saved for PC microphones, and only when a
                        // candidate was found.
                        if (devN != null) MicrophoneSetting.MicrophoneName = devN;
                    }
                    else
                    {
                        MicrophoneSetting.MicrophoneType = MicrophoneSetting.MicType.Mic_Device;
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 録音デバイス選択ダイアログに表示する「標準ミック」を取得する
        /// (PCの録音デバイス設定で、規定のデバイスに割り当てられているデバイスを取得する)
        /// </summary>
        /// <param name="deviceName">取得したデバイス名</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode GetStandardMicrophoneDevice(out string deviceName)
        {
            // deviceName keeps its initial value when no standard-device object is returned.
            deviceName = string.Empty;
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // res starts as Success and no path changes it, so this method reports Success even
            // when nothing was found or an exception was logged.
            ResultCode res = ResultCode.Success;

            try
            {
                IStandardAudioDevice audioDevice = AudioProcWrapper.GetStandardAudioDevice();
                if (audioDevice != null)
                {
                    audioDevice.GetMicrophone(out deviceName);
                    // The device object is released right after reading the name, so a new object
                    // is fetched on each call.
                    AudioProcWrapper.Release(audioDevice);
                    audioDevice = null;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// マイクの録音レベルを設定する
        /// </summary>
        /// <param name="recSense">出力レベル</param>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode SetMicrophoneSense(DSS.DeviceOperation.AudioRecSense recSense)
        {
            // Applies the sensitivity to the currently selected microphone through the
            // two-argument overload.
            return this.SetMicrophoneSense(recSense, this.microphoneName);
        }

        /// <summary>
        /// 現在のディクテーションファイルの再生位置を保存する
        /// </summary>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode SavePlayPosition()
        {
            // Requires an open file; Prepare and every other non-None mode pass this check.
            if (this.openMode == OpenMode.None)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            ResultCode res = ResultCode.Failed;

            try
            {
                // Without an open dictation or a FileOperation instance, res stays Failed.
                if (this.objOpenDictation != null && FileOperation.Instance != null)
                {
                    CommandSpecification spec;
                    // The current Position is written through FileOperation; the returned
                    // CommandSpecification is not used.
                    res = FileOperation.Instance.ChangeDictationPlaybackPosition(
                        this.objOpenDictation, this.Position, out spec);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        /// <summary>
        /// 現在のディクテーションファイルの再生位置を復元する
        /// </summary>
        /// <returns>成功 = 0、失敗 = 0以下のエラーコード</returns>
        public ResultCode RestorePlayPosition()
        {
            if (this.openMode == OpenMode.None)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ((int)ResultCode.InvalidProcedure).ToString());
                return ResultCode.InvalidProcedure;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            ResultCode res = ResultCode.Failed;

            try
            {
                // The position is written and reported only when it differs from the saved value,
                // so a matching position raises no update event.
                if (this.objOpenDictation != null && this.Position != this.objOpenDictation.PlaybackPosition)
                {
                    this.Position = this.objOpenDictation.PlaybackPosition;
                    CallUpdatePosition(this.Position);
                }

                if (this.objOpenDictation != null)
                {
                    res = ResultCode.Success;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            // res is Success once the position is restored or already matches; otherwise the
            // caller gets Failed.
            PlayerLog.FailedError(res, MethodBase.GetCurrentMethod(), res.ToString());
            return res;
        }

        #region プライベートメソッド
        /// <summary>
        /// Runs every 50 ms (set in InitializeComponent) and reports position and level; recording
        /// and winding states also do their own extra work.
        /// </summary>
        private void timerPlay_Tick(object sender, EventArgs args)
        {
            try
            {
                if (this.objCurrentPlayControl != null)
                {
                    uint curPos = 0;
                    int duration = this.Duration;

                    if (this.playerState == PlayerState.Rec)
                    {
                        // During recording, the duration event is raised only when the duration
                        // changes, and recordingInfo keeps the last reported value for comparison.
                        if (duration != this.recordingInfo.CurrentDuration)
                        {
                            this.recordingInfo.CurrentDuration = duration;
                            CallUpdateDuration(duration);
                        }

                        this.objCurrentPlayControl.GetPosition(out curPos);
                        this.recordingInfo.CurrentPosition = (int)curPos;

                        // Recording stops once the duration reaches MaxRecordingTime; in that tick
                        // the index-mark and verbal-comment checks are skipped.
                        if (duration >= Player.MaxRecordingTime)
                        {
                            this.Stop();
                        }
                        else
                        {
                            if (this.recordingInfo.IsChangedIndexMark())
                            {
                                CallUpdateIndexMark();
                            }

                            // A pending verbal-comment position (0 or more) or a change flagged by
                            // recordingInfo triggers an update; int.MinValue means nothing is
                            // pending.
                            if (this.verbalCommentPosition >= 0 || this.recordingInfo.IsChangedVerbalComment())
                            {
                                CallUpdateVerbalComment();
                            }
                        }
                    }
                    else if (this.playerState == PlayerState.REW || this.playerState == PlayerState.FF || this.playerState == PlayerState.REV || this.playerState == PlayerState.CUE)
                    {
                        // Winding speed rises in steps with the time elapsed since seekStartTime:
                        // below Level1second it is Level1Rate, then Level2Rate, Level3Rate, and
                        // from Level3second on Level4Rate.
                        TimeSpan ts = DateTime.Now - this.seekStartTime;
                        double seek = this.WindingSpeed.Level1Rate;
                        if (ts.TotalSeconds >= this.WindingSpeed.Level3second)
                        {
                            seek = this.WindingSpeed.Level4Rate;
                        }
                        else if (ts.TotalSeconds >= this.WindingSpeed.Level2second)
                        {
                            seek = this.WindingSpeed.Level3Rate;
                        }
                        else if (ts.TotalSeconds >= this.WindingSpeed.Level1second)
                        {
                            seek = this.WindingSpeed.Level2Rate;
                        }

                        // The control is called only when the speed level changes, not on every
                        // tick.
                        if (seek != this.seekSpeed)
                        {
                            this.objCurrentPlayControl.SetSeekSpeed(seek);
                            this.seekSpeed = seek;
                        }

                        this.objCurrentPlayControl.GetPosition(out curPos);
                    }
                    else
                    {
                        this.objCurrentPlayControl.GetPosition(out curPos);
                    }

                    // The reported position is capped at the duration; for example, curPos 12050
                    // with duration 12000 is reported as 12000.
                    CallUpdatePosition(Math.Min((long)curPos, duration));
                    CallUpdateLevel(false);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// Acts as a one-shot: the timer disables itself before opening, so one Enable leads to one
        /// OpenProcess(false) attempt, 700 ms later.
        /// </summary>
        private void timerOpen_Tick(object sender, EventArgs e)
        {
            this.timerOpen.Enabled = false;
            // Only a failed open raises a state update here.
            if (this.OpenProcess(false) != ResultCode.Success)
            {
                CallUpdateState();
            }
        }

        /// <summary>
        /// Signature for a close call that takes the delayClose flag and returns a ResultCode.
        /// </summary>
        internal delegate ResultCode CloseDictationFunc(bool delayClose);

        /// <summary>
        /// The timers are added to components, so disposing that container disposes both;
        /// invokeControl is created on the constructing thread and given a handle immediately, so
        /// it can be used for marshalling work back to that thread.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                this.components = new Container();
                this.timerPlay = new System.Windows.Forms.Timer(this.components);
                this.timerPlay.Interval = 50;   //Windows Mediaでは100msだが、メータ位置更新と位置補正のため50msで更新することにした
                this.timerPlay.Tick += new EventHandler(this.timerPlay_Tick);

                this.timerOpen = new System.Windows.Forms.Timer(this.components);
                this.timerOpen.Interval = 700;
                this.timerOpen.Tick += new EventHandler(this.timerOpen_Tick);

                //再生終了フラグを更新する処理をメインスレッドで走らせたいのでメインスレッドで生成しているコントロールを参照できるようにしておく
                this.invokeControl = new Control();
                this.invokeControl.CreateControl();
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }
        #endregion
    }
}
