/*
 * Implements the player's stop, pause, fast-forward, rewind, partial-erase, undo/redo,
 * verbal-comment, position-move and index-mark commands as one part of the Player class. Each
 * public command first asks a matching IsExecute check and returns InvalidOperation if the current
 * state forbids it, then drives objCurrentPlayControl and updates the shared playerState,
 * previousState, erasePosition and verbalCommentPosition fields. Edits are mirrored into
 * mainHistory, or into icHistory when IsInstructionCommentPlay() is true, so undo and redo stay in
 * step with the audio. Listeners are told about changes through the CallUpdate methods, and the
 * header is rewritten after edits. Some commands must be called in pairs: StartPartialErase before
 * EndPartialErase, and StartVerbalComment before EndVerbalComment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.DssFormat;
using DSS.WCSCommunicator;

namespace DSS.PlayerLib
{
    /// <summary>
    /// プレイヤのクラスです。
    /// </summary>
    public sealed partial class Player : IDisposable
    {
        #region パブリック メソッド

        #region 操作系
        /// <summary>
        /// ファイルの再生、録音を停止します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 既にファイルが停止中の場合も、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// コマンドの実行に失敗した場合は、DSSResult.CommandErrorを返します。
        /// その他、システムで想定外のエラーが発生した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode Stop()
        {
            // The state gate comes first, so an invalid request returns InvalidOperation before
            // anything is logged as an attempt or touched on the device.
            if (!IsExecuteStop())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            // These states have nothing playing or recording, so Stop reports success without
            // sending a command to the device.
            if (playerState == PlayerState.FileClose || playerState == PlayerState.Loading ||
                playerState == PlayerState.Encrypted || playerState == PlayerState.Stop)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), ((ResultCode)0).ToString());
                return (ResultCode)0;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // Starts as InternalError so that an exception thrown before any result is assigned
            // still returns an error.
            ResultCode code = DSSResult.InternalError;
            try
            {
                // Cancels any active fast-forward or rewind before the device stop, so a seek in
                // progress does not continue after the stop.
                SetSeekCommnad(false, PlayerState.Stop);
                if (objCurrentPlayControl.Stop() >= 0)
                {
                    code = 0;
                    // playerState still holds the state from before the stop here, and it picks
                    // the follow-up work. It is only set to Stop further down.
                    if (playerState == PlayerState.Play)
                    {
                        // Auto back-space applies only when stopping from playback. Example:
                        // oldPosition 5000 and autoBackSpace 2000 give a new position of 3000.
                        if (autoBackSpace > 0)
                        {
                            uint oldPosition = 0;
                            uint duration = 0;
                            uint position = 0;
                            objCurrentPlayControl.GetDuration(out duration);
                            objCurrentPlayControl.GetPosition(out oldPosition);
                            position = (uint)Math.Max(0, oldPosition - autoBackSpace);
                            // Caps the stepped-back position at the file length, so the device is
                            // never sent a position past the end.
                            if (position > duration)
                            {
                                position = duration;
                            }
                            objCurrentPlayControl.SetPosition(position);
                            // Reports the position read back from the device rather than the
                            // computed value.
                            CallUpdatePosition(this.Position);
                        }
                    }
                    else if (playerState == PlayerState.Rec)
                    {
                        uint currPosition = 0;
                        uint currDuration = 0;
                        objCurrentPlayControl.GetDuration(out currDuration);
                        objCurrentPlayControl.GetPosition(out currPosition);
                        // The duration listener is called only if recording changed the length
                        // compared with the length captured as BeforeDuration.
                        if (currDuration != (uint)recordingInfo.BeforeDuration)
                        {
                            CallUpdateDuration(currDuration);
                        }
                        CallUpdatePosition(currPosition);

                        // Closes any open verbal comment while playerState is still Rec. The
                        // calledFromStop flag makes EndVerbalComment choose the StopRec LED
                        // condition.
                        recEndTime = DateTime.Now;
                        EndVerbalComment(false, true);
                        recordingInfo.CurrentDuration = (int)currDuration;
                        recordingInfo.CurrentPosition = (int)currPosition;

                        // Listeners hear about index marks or verbal comments only when the
                        // recording session changed them.
                        if (recordingInfo.IsChangedIndexMark())
                        {
                            CallUpdateIndexMark();
                        }
                        if (recordingInfo.IsChangedVerbalComment())
                        {
                            CallUpdateVerbalComment();
                        }
                        // The marks gathered during recording are copied into the main history
                        // only when not in instruction-comment play.
                        if (!IsInstructionCommentPlay())
                        {
                            mainHistory.IndexMark.ItemArray = recordingInfo.CurrentIndexMarks.ItemArray;
                            mainHistory.VerbalComment.ItemArray = recordingInfo.CurrentVerbalComments.ItemArray;
                            mainHistory.IsEdited = true;
                        }

                        // After a recording stop, the result of the direct save replaces the 0 set
                        // above, so a save failure is returned to the caller.
                        code = SaveForEditDirect();
                    }
                    // int.MinValue is the "no verbal comment in progress" value that
                    // StartVerbalComment and EndVerbalComment test with < 0 and >= 0.
                    verbalCommentPosition = int.MinValue;
                    verbalCommentOnlyRecording = false;
                    playerState = PlayerState.Stop;
                    // The play timer is turned off here so that no further position ticks arrive
                    // once stopped.
                    timerPlay.Enabled = false;
                    PlayStateChangedProcess();
                    CallUpdateLevel(true);
                    CallUpdateState();
                    // The header is written for every successful stop, whether from playback or
                    // recording.
                    WriteHeaderInfo();
                }
                else
                {
                    code = DSSResult.CommandError;
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                // An exception after success was recorded becomes InternalError, while an earlier
                // CommandError is kept as it is.
                if (code == 0)
                {
                    code = DSSResult.InternalError;
                }
            }
            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }

        /// <summary>
        /// ファイルの再生を一時停止します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// コマンドの実行に失敗した場合は、DSSResult.CommandErrorを返します。
        /// その他、システムで想定外のエラーが発生した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode Pause()
        {
            if (!IsExecutePause())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            ResultCode code = DSSResult.InternalError;
            try
            {
                // Cancels any seek first, as Stop does. Unlike Stop, Pause never applies auto
                // back-space and does not finish a recording.
                SetSeekCommnad(false, PlayerState.Stop);

                // Only a non-negative device result counts as success. Any negative value maps to
                // CommandError.
                if (objCurrentPlayControl.Pause() >= 0)
                {
                    playerState = PlayerState.Pause;
                    timerPlay.Enabled = false;
                    PlayStateChangedProcess();
                    CallUpdateLevel(true);
                    CallUpdateState();
                    code = 0;
                }
                else
                {
                    code = DSSResult.CommandError;
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (code == 0)
                {
                    code = DSSResult.InternalError;
                }
            }
            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }

        /// <summary>
        /// ファイル末尾に向かって早送りを行います。
        /// </summary>
        /// <param name="enable">
        /// 早送りを開始する場合は true
        /// 早送り実行前の状態に戻す場合は false
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// </returns>
        public ResultCode FastForward(bool enable)
        {
            // Auto lets the current state choose between cue (while playing or seeking) and plain
            // fast-forward (otherwise).
            return FastForward(enable, FastForwardAction.Auto);
        }

        /// <summary>
        /// ファイル末尾に向かって早送りを行います。
        /// </summary>
        /// <param name="enable">
        /// 早送りを開始する場合は true
        /// 早送り実行前の状態に戻す場合は false
        /// </param>
        /// <param name="action">
        /// 実行する処理を指定します。
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// </returns>
        public ResultCode FastForward(bool enable, FastForwardAction action)
        {
            if (!IsExecuteFastForward(action))
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(enable, action));

            // A disabled request defaults to Stop as its target state, unless the switch below
            // restores an earlier state.
            PlayerState state = PlayerState.Stop;
            if (enable)
            {
                // Auto while playing or already seeking gives CUE, and Cue always gives CUE.
                // Example: Auto from Stop gives FF, and Auto from Play gives CUE.
                if ((action == FastForwardAction.Auto) &&
                    (playerState == PlayerState.Play || playerState == PlayerState.CUE || playerState == PlayerState.REV))
                {
                    state = PlayerState.CUE;
                }
                else if (action == FastForwardAction.Cue)
                {
                    state = PlayerState.CUE;
                }
                else
                {
                    state = PlayerState.FF;
                }
            }

            // previousState remembers where to return when the seek is released. Play and Pause
            // both return to Play, and other non-seek states return to Stop.
            switch (playerState)
            {
                case PlayerState.Play:
                case PlayerState.Pause:
                    previousState = PlayerState.Play;
                    break;

                case PlayerState.REW:
                case PlayerState.REV:
                case PlayerState.FF:
                case PlayerState.CUE:
                    // While already seeking, previousState is left unchanged, so switching from
                    // REW to FF still returns to the state from before the first seek. Example:
                    // Play, then FF(true) goes to CUE with previousState Play, and FF(false) goes
                    // back to Play.
                    if (!enable)
                    {
                        state = previousState;
                    }
                    break;

                default:
                    previousState = PlayerState.Stop;
                    break;
            }

            // SetSeekCommnad carries out the change and produces the result. Disabling from a
            // non-seek state sends Stop as the target.
            return SetSeekCommnad(enable, state);
        }

        /// <summary>
        /// ファイル冒頭に向かって早戻しを行います。
        /// </summary>
        /// <param name="enable">
        /// 早戻しを開始する場合は true
        /// 早戻し実行前の状態に戻す場合は false
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// </returns>
        public ResultCode Rewind(bool enable)
        {
            // Same as FastForward but toward the start of the file: Auto gives REV while playing
            // or seeking and REW otherwise.
            return Rewind(enable, RewindAction.Auto);
        }

        /// <summary>
        /// ファイル冒頭に向かって早戻しを行います。
        /// </summary>
        /// <param name="enable">
        /// 早戻しを開始する場合は true
        /// 早戻し実行前の状態に戻す場合は false
        /// </param>
        /// <param name="action">
        /// 実行する処理を指定します。
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// </returns>
        public ResultCode Rewind(bool enable, RewindAction action)
        {
            if (!IsExecuteRewind(action))
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(enable, action));

            // Mirrors FastForward: Review always gives REV, Auto gives REV only from Play, CUE or
            // REV, and any other case gives REW.
            PlayerState state = PlayerState.Stop;
            if (enable)
            {
                if ((action == RewindAction.Auto) &&
                    (playerState == PlayerState.Play || playerState == PlayerState.CUE || playerState == PlayerState.REV))
                {
                    state = PlayerState.REV;
                }
                else if (action == RewindAction.Review)
                {
                    state = PlayerState.REV;
                }
                else
                {
                    state = PlayerState.REW;
                }
            }

            // Records previousState with the same rules as FastForward, so a rewind started during
            // FF returns to the state from before the FF.
            switch (playerState)
            {
                case PlayerState.Play:
                case PlayerState.Pause:
                    previousState = PlayerState.Play;
                    break;

                case PlayerState.REW:
                case PlayerState.REV:
                case PlayerState.FF:
                case PlayerState.CUE:
                    if (!enable)
                    {
                        state = previousState;
                    }
                    break;

                default:
                    previousState = PlayerState.Stop;
                    break;
            }

            // The new state and the return result both come from SetSeekCommnad.
            return SetSeekCommnad(enable, state);
        }
        #endregion 操作系

        #region 編集操作系
        /// <summary>
        /// 部分消去を開始する位置を指定します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// </returns>
        public ResultCode StartPartialErase()
        {
            if (!IsExecuteStartPartialErase())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            // Only records the start point. The end point is whatever position is current when
            // EndPartialErase is called.
            erasePosition = Position;
            return 0;
        }

        /// <summary>
        /// 部分消去を終了します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 部分消去に失敗した場合、その他、システムで想定外のエラーが発生した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode EndPartialErase()
        {
            // Finishes the erase without cancelling, so the range between the two positions is
            // removed.
            return EndPartialErase(false);
        }

        /// <summary>
        /// 部分消去を終了します。
        /// </summary>
        /// <param name="cancel">
        /// キャンセルする場合は、true
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 部分消去に失敗した場合、その他、システムで想定外のエラーが発生した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode EndPartialErase(bool cancel)
        {
            if (!IsExecuteEndPartialErase())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(cancel));

            ResultCode code = DSSResult.InternalError;
            try
            {
                // Assumes the current control is also an IRecControl. If the cast fails, the catch
                // block turns it into InternalError.
                IRecControl control = (IRecControl)objCurrentPlayControl;
                if (!cancel)
                {
                    // Stops first so that the position read next is fixed. The return value of
                    // Stop is not checked.
                    Stop();
                    int position = Position;
                    // Orders the two ends so the user may mark backwards. Example: erasePosition
                    // 8000 and position 3000 erase from 3000 to 8000.
                    int eraseStart = Math.Min(erasePosition, position);
                    int eraseEnd = Math.Max(erasePosition, position);

                    control.SetSelection((uint)eraseStart, (uint)eraseEnd);
                    if (control.PartialErase() >= 0)
                    {
                        // After the erase, the play position moves to the start of the removed
                        // range, and the shortened length is reported.
                        objCurrentPlayControl.SetPosition((uint)eraseStart);
                        CallUpdateDuration(Duration);
                        CallUpdatePosition(eraseStart);

                        if (!IsInstructionCommentPlay())
                        {
                            // Clones taken before the edit let the code below notify listeners
                            // only if the marks or comments actually changed.
                            IndexMarkList imBackup = mainHistory.IndexMark.Clone();
                            VerbalCommentList vcBackup = mainHistory.VerbalComment.Clone();
                            // The position from before the erase is stored and the history
                            // snapshot is taken before marks are removed, so Undo can restore
                            // both.
                            mainHistory.PlayInfo.Position = position;
                            mainHistory.Backup();
                            // Index marks and verbal comments inside the erased range are removed
                            // from the main history, matching the audio that was cut.
                            mainHistory.IndexMark.RemoveRange(eraseStart, eraseEnd, true);
                            mainHistory.VerbalComment.RemoveRange(eraseStart, eraseEnd, true);
                            mainHistory.IsEdited = true;
                            if (mainHistory.IndexMark.Compare(imBackup) != ResultCode.OK)
                            {
                                CallUpdateIndexMark();
                            }
                            if (mainHistory.VerbalComment.Compare(vcBackup) != ResultCode.OK)
                            {
                                CallUpdateVerbalComment();
                            }
                            WriteHeaderInfo();
                        }
                        else
                        {
                            // In instruction-comment play, only a position snapshot is taken in
                            // icHistory. Marks and comments are not changed.
                            icHistory.PlayInfo.Position = position;
                            icHistory.Backup();
                        }

                        code = DSSResult.OK;

                        // The change is saved at once only in EditDirect open mode, and the save
                        // result replaces OK.
                        if (openMode == OpenMode.EditDirect)
                        {
                            code = SaveForEditDirect();
                        }
                    }
                    else
                    {
                        code = DSSResult.InternalError;
                    }
                }
                else
                {
                    code = 0;
                }
                // Resets the selection to uint.MaxValue at both ends after both a completed and a
                // cancelled erase. An exception skips this line.
                control.SetSelection(uint.MaxValue, uint.MaxValue);
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (code == 0)
                {
                    code = DSSResult.InternalError;
                }
            }
            // Always clears the start marker, even on failure or cancel, so a new erase needs a
            // new StartPartialErase.
            erasePosition = int.MinValue;
            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }

        /// <summary>
        /// 編集操作を、直前に行った状態に戻します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// コマンドの実行に失敗した場合は、DSSResult.CommandErrorを返します。
        /// その他、システムで想定外のエラーが発生した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode Undo()
        {
            if (!IsExecuteUndo())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            ResultCode code = DSSResult.InternalError;
            try
            {
                // The position is captured before the device undo, because the undo may change the
                // length and move the position.
                int oldPosition = this.Position;
                if (((IRecControl)objCurrentPlayControl).Undo() >= 0)
                {
                    int duration = this.Duration;
                    // Clamps to the length after the undo. Example: position 9000 and a new
                    // duration of 6000 give 6000.
                    int position = Math.Min(this.Position, duration);
                    objCurrentPlayControl.SetPosition((uint)position);
                    CallUpdateDuration(duration);
                    CallUpdatePosition(position);

                    if (!IsInstructionCommentPlay())
                    {
                        IndexMarkList imBackup = mainHistory.IndexMark.Clone();
                        VerbalCommentList vcBackup = mainHistory.VerbalComment.Clone();
                        // The position from before the undo goes into PlayInfo before the history
                        // step, so a later Redo can come back to it.
                        mainHistory.PlayInfo.Position = oldPosition;
                        mainHistory.Undo();
                        mainHistory.IsEdited = true;
                        if (mainHistory.IndexMark.Compare(imBackup) != ResultCode.OK)
                        {
                            CallUpdateIndexMark();
                        }
                        if (mainHistory.VerbalComment.Compare(vcBackup) != ResultCode.OK)
                        {
                            CallUpdateVerbalComment();
                        }
                        WriteHeaderInfo();
                        // The final position is the one the history snapshot restored, clamped
                        // again to the new length.
                        position = Math.Min(mainHistory.PlayInfo.Position, duration);
                    }
                    else
                    {
                        icHistory.PlayInfo.Position = oldPosition;
                        icHistory.Undo();
                        position = Math.Min(icHistory.PlayInfo.Position, duration);
                    }

                    objCurrentPlayControl.SetPosition((uint)position);
                    CallUpdatePosition(position);
                    // Unlike EndPartialErase, undo calls SaveForEditDirect without checking
                    // openMode, and its result becomes the return code.
                    code = SaveForEditDirect();
                }
                else
                {
                    code = DSSResult.CommandError;
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (code == 0)
                {
                    code = DSSResult.InternalError;
                }
            }
            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }

        /// <summary>
        /// Undoで戻した状態を、Undoする前の状態に戻します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// コマンドの実行に失敗した場合は、DSSResult.CommandErrorを返します。
        /// その他、システムで想定外のエラーが発生した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode Redo()
        {
            if (!IsExecuteRedo())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            ResultCode code = DSSResult.InternalError;
            try
            {
                // Redo follows the same order as Undo: device step first, then a clamp to the new
                // length, then the history step.
                if (((IRecControl)objCurrentPlayControl).Redo() >= 0)
                {
                    int duration = this.Duration;
                    int position = Math.Min(this.Position, duration);
                    this.objCurrentPlayControl.SetPosition((uint)position);
                    CallUpdateDuration(duration);
                    CallUpdatePosition(position);

                    if (!IsInstructionCommentPlay())
                    {
                        IndexMarkList imBackup = mainHistory.IndexMark.Clone();
                        VerbalCommentList vcBackup = mainHistory.VerbalComment.Clone();
                        // No position is stored before Redo. The position comes from the restored
                        // snapshot in PlayInfo.
                        mainHistory.Redo();
                        mainHistory.IsEdited = true;
                        if (mainHistory.IndexMark.Compare(imBackup) != ResultCode.OK)
                        {
                            CallUpdateIndexMark();
                        }
                        if (mainHistory.VerbalComment.Compare(vcBackup) != ResultCode.OK)
                        {
                            CallUpdateVerbalComment();
                        }
                        WriteHeaderInfo();
                        position = Math.Min(mainHistory.PlayInfo.Position, duration);
                    }
                    else
                    {
                        icHistory.Redo();
                        position = Math.Min(icHistory.PlayInfo.Position, duration);
                    }

                    objCurrentPlayControl.SetPosition((uint)position);
                    CallUpdatePosition(position);

                    // As with Undo, the result of SaveForEditDirect becomes the result of the
                    // whole call.
                    code = SaveForEditDirect();
                }
                else
                {
                    code = DSSResult.CommandError;
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (code == 0)
                {
                    code = DSSResult.InternalError;
                }
            }
            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }

        /// <summary>
        /// 音声コメントの録音を開始します。
        /// </summary>
        /// <returns>
        /// 録音中に音声コメントの録音を開始した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// それ以外の場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode StartVerbalComment()
        {
            if (!IsExecuteStartVerbalComment())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // InternalError stays the result unless the Rec branch starts a comment. The branch
            // that starts a fresh recording therefore also returns InternalError, as the summary
            // above states.
            ResultCode code = DSSResult.InternalError;
            if (playerState == PlayerState.Rec)
            {
                // A comment already in progress (position >= 0) is not restarted and the call
                // returns InternalError.
                if (verbalCommentPosition < 0)
                {
                    verbalCommentPosition = Position;
                    code = DSSResult.OK;
                    ChangeLEDCondition(DrLedConditionType.VerbComment);
                }
            }
            else
            {
                // When not recording, it stops, marks the start, and begins a recording made only
                // of the comment. The result of Rec is not used.
                Stop();
                verbalCommentPosition = Position;
                // The flag tells EndVerbalComment to end the whole recording with Stop instead of
                // adding a comment range.
                verbalCommentOnlyRecording = true; //音声コメントだけの録音
                Rec(); //録音開始
            }

            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }

        /// <summary>
        /// 音声コメントの録音を終了します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 音声コメントの追加に失敗した場合は、そのエラーコードを返します。
        /// 音声コメントの録音を開始していない場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode EndVerbalComment()
        {
            // Not a cancel and not called from Stop, so the LED condition is chosen from
            // insertRecording.
            return EndVerbalComment(false, false);
        }

        /// <summary>
        /// 音声コメントの録音を終了します。
        /// </summary>
        /// <param name="cancel">
        /// キャンセルする場合は、 true
        /// </param>
        /// <param name="calledFromStop">
        /// 停止処理から呼び出された場合は、 true
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 音声コメントの追加に失敗した場合は、そのエラーコードを返します。
        /// 音声コメントの録音を開始していない場合、キャンセルした場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode EndVerbalComment(bool cancel, bool calledFromStop)
        {
            if (!IsExecuteEndVerbalComment())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(cancel));

            ResultCode code = DSSResult.InternalError;
            // With no comment in progress, the sentinel is below zero and the call returns
            // InternalError without changing anything.
            if (verbalCommentPosition >= 0)
            {
                if (!cancel)
                {
                    // A comment-only recording is ended by stopping, and the result of Stop is
                    // returned. The flag is cleared first, before Stop runs.
                    if (verbalCommentOnlyRecording)
                    {
                        verbalCommentOnlyRecording = false;
                        code = Stop();
                    }
                    else
                    {
                        int position = Position;
                        // Orders the ends so a comment started after the current position still
                        // forms a valid range. Example: start 4000 and position 2500 give 2500 to
                        // 4000.
                        int start = Math.Min(verbalCommentPosition, position);
                        int end = Math.Max(verbalCommentPosition, position);

                        // The recording's current length and position are updated before the
                        // comment is added, so the range is checked against the latest values.
                        recordingInfo.CurrentDuration = this.Duration;
                        recordingInfo.CurrentPosition = position;
                        // A zero-length comment (start equal to end) is not added but still counts
                        // as success.
                        if (start < end)
                        {
                            code = recordingInfo.AddVerbalComment(new DssVerbalComment(start, end));
                            if (code == DSSResult.OK)
                            {
                                CallUpdateVerbalComment();
                            }
                        }
                        else
                        {
                            code = DSSResult.OK;
                        }
                        DrLedConditionType condition = DrLedConditionType.Off;
                        // Chooses the LED condition for after the comment: StopRec when called
                        // from Stop, RecInsert for insert recording, and RecOver otherwise.
                        if (calledFromStop)
                        {
                            condition = DrLedConditionType.StopRec;
                        }
                        else if (insertRecording)
                        {
                            condition = DrLedConditionType.RecInsert;
                        }
                        else
                        {
                            condition = DrLedConditionType.RecOver;
                        }
                        ChangeLEDCondition(condition);
                    }
                }

                // The sentinel and the flag are reset on completion and on cancel. On cancel the
                // result stays InternalError.
                verbalCommentPosition = int.MinValue;
                verbalCommentOnlyRecording = false;
            }

            PlayerLog.FailedError(code, MethodBase.GetCurrentMethod(), code.ToString());
            return code;
        }
        #endregion 編集操作系

        #region 移動系
        /// <summary>
        /// ファイル冒頭に移動します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動に失敗した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode MoveTopPosition()
        {
            if (!IsExecuteMovePosition())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // Success is decided by reading Position back after setting it. If the setter did not
            // apply the value, the result stays InternalError.
            ResultCode ret = DSSResult.InternalError;
            int position = 0;
            this.Position = position;
            if (this.Position == position)
            {
                ret = DSSResult.OK;
                CallUpdatePosition(position);
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 停止してファイル末尾に移動します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動に失敗した場合は、DSSResult.InternalErrorを返します。
        /// </returns>
        public ResultCode MoveEndPosition()
        {
            if (!IsExecuteMovePosition())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            ResultCode ret = DSSResult.InternalError;
            // Stops before moving, so the length read next is not changing during recording.
            Stop();
            int position = this.Duration;

            this.Position = position;
            if (this.Position == position)
            {
                ret = DSSResult.OK;
                CallUpdatePosition(position);
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 次のインデックスマーク位置に移動します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動先のインデックスマーク位置が存在しない場合は、検索時のエラーコードを返します。
        /// </returns>
        public ResultCode MoveNextIndexMark()
        {
            if (!IsExecuteMoveIndexMark())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            int position = 0;
            // The search decides where to go and its error code is returned as is when no mark is
            // found. loopMovePosition is passed through to the search.
            ResultCode ret = GetNextIndexMark(out position, loopMovePosition);
            if (ret == 0)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());
                this.Position = position;
                // The read-back check only decides whether listeners are notified. A mismatch
                // still returns the search result.
                if (this.Position == position)
                {
                    CallUpdatePosition(position);
                    ret = DSSResult.OK;
                }
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 前のインデックスマーク位置に移動します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動先のインデックスマーク位置が存在しない場合は、検索時のエラーコードを返します。
        /// </returns>
        public ResultCode MovePreviousIndexMark()
        {
            if (!IsExecuteMoveIndexMark())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            int position = 0;
            // Same flow as MoveNextIndexMark, using the search for the mark behind the current
            // position.
            ResultCode ret = GetPreviousIndexMark(out position, loopMovePosition);
            if (ret == 0)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());
                this.Position = position;
                if (this.Position == position)
                {
                    CallUpdatePosition(position);
                    ret = DSSResult.OK;
                }
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 次の音声コメント開始位置に移動します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動先の音声コメント開始位置が存在しない場合は、検索時のエラーコードを返します。
        /// </returns>
        public ResultCode MoveNextVerbalComment()
        {
            if (!IsExecuteMoveVerbalComment())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            int position = 0;
            // Same flow as the index-mark moves, but the search is over verbal comment start
            // positions.
            ResultCode ret = GetNextVerbalComment(out position, loopMovePosition);
            if (ret == 0)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());
                this.Position = position;
                if (this.Position == position)
                {
                    CallUpdatePosition(position);
                    ret = DSSResult.OK;
                }
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 前の音声コメント開始位置に移動します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動先の音声コメント開始位置が存在しない場合は、検索時のエラーコードを返します。
        /// </returns>
        public ResultCode MovePreviousVerbalComment()
        {
            if (!IsExecuteMoveVerbalComment())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            int position = 0;
            // Searches backward for a verbal comment start. The read-back check again only
            // controls the position notification.
            ResultCode ret = GetPreviousVerbalComment(out position, loopMovePosition);
            if (ret == 0)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());
                this.Position = position;
                if (this.Position == position)
                {
                    CallUpdatePosition(position);
                    ret = DSSResult.OK;
                }
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 次のインデックスマーク位置、音声コメント開始位置のうち、近い方に移動します。
        /// </summary>
        /// <param name="indexMark">
        /// 移動する位置候補にインデックスマーク位置を含める場合は、true
        /// </param>
        /// <param name="verbalComment">
        /// 移動する位置候補に音声コメント開始位置を含める場合は、true
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// indexMark、verbalCommentにfalseを両方指定した場合は、DSSResult.ArgumentOutOfRangeを返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動可能な位置が無い場合は、DSSResult.PositionNotFoundを返します。
        /// </returns>
        public ResultCode MoveNextPoint(bool indexMark, bool verbalComment)
        {
            // Asking for neither kind is a caller error. It is checked before the state, so it
            // wins over InvalidOperation.
            if ((indexMark == false) && (verbalComment == false))
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), DSSResult.ArgumentOutOfRange.ToString());
                return DSSResult.ArgumentOutOfRange;
            }
            bool execIndexMark = IsExecuteMoveIndexMark();
            bool execVerbalComment = IsExecuteMoveVerbalComment();
            if (!execIndexMark && !execVerbalComment)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            // A kind that is not allowed in the current state is dropped. The call fails with
            // InvalidOperation only if no requested kind remains.
            if (!execIndexMark)
            {
                indexMark = false;
            }
            if (!execVerbalComment)
            {
                verbalComment = false;
            }
            if (!indexMark && !verbalComment)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            ResultCode ret = DSSResult.OK;
            int position = 0;
            int indexMarkPosition = 0;
            // This local variable has the same name as the verbalCommentPosition field and hides
            // it here, so the field is not changed.
            int verbalCommentPosition = 0;
            // A kind whose search fails is removed from the choice, so one missing kind does not
            // block a move to the other.
            if (indexMark && GetNextIndexMark(out indexMarkPosition, loopMovePosition) != DSSResult.OK)
            {
                indexMark = false;
            }
            if (verbalComment && GetNextVerbalComment(out verbalCommentPosition, loopMovePosition) != DSSResult.OK)
            {
                verbalComment = false;
            }
            if (indexMark && verbalComment)
            {
                // Takes the nearer target ahead. Example: an index mark at 5000 and a comment at
                // 3000 give 3000.
                position = Math.Min(indexMarkPosition, verbalCommentPosition);
            }
            else if (indexMark)
            {
                position = indexMarkPosition;
            }
            else if (verbalComment)
            {
                position = verbalCommentPosition;
            }
            else
            {
                // PositionNotFound is returned only when no kind produced a target.
                ret = DSSResult.PositionNotFound;
            }

            if (ret == DSSResult.OK)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());
                this.Position = position;
                // A failed read-back leaves ret as OK and only skips the notification.
                if (this.Position == position)
                {
                    CallUpdatePosition(position);
                    ret = DSSResult.OK;
                }
            }

            PlayerLog.FailedWarn(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 前のインデックスマーク位置、音声コメント開始位置のうち、近い方に移動します。
        /// </summary>
        /// <param name="indexMark">
        /// 移動する位置候補にインデックスマーク位置を含める場合は、true
        /// </param>
        /// <param name="verbalComment">
        /// 移動する位置候補に音声コメント開始位置を含める場合は、true
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// indexMark、verbalCommentにfalseを両方指定した場合は、DSSResult.ArgumentOutOfRangeを返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 移動可能な位置が無い場合は、DSSResult.PositionNotFoundを返します。
        /// </returns>
        public ResultCode MovePreviousPoint(bool indexMark, bool verbalComment)
        {
            if ((indexMark == false) && (verbalComment == false))
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), DSSResult.ArgumentOutOfRange.ToString());
                return DSSResult.ArgumentOutOfRange;
            }
            bool execIndexMark = IsExecuteMoveIndexMark();
            bool execVerbalComment = IsExecuteMoveVerbalComment();
            if (!execIndexMark && !execVerbalComment)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            if (!execIndexMark)
            {
                indexMark = false;
            }
            if (!execVerbalComment)
            {
                verbalComment = false;
            }
            if (!indexMark && !verbalComment)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }

            ResultCode ret = DSSResult.OK;
            int position = 0;
            int indexMarkPosition = 0;
            // This local variable also hides the verbalCommentPosition field, so the
            // comment-recording state is not affected.
            int verbalCommentPosition = 0;
            if (indexMark && GetPreviousIndexMark(out indexMarkPosition, loopMovePosition) != DSSResult.OK)
            {
                indexMark = false;
            }
            if (verbalComment && GetPreviousVerbalComment(out verbalCommentPosition, loopMovePosition) != DSSResult.OK)
            {
                verbalComment = false;
            }
            if (indexMark && verbalComment)
            {
                // Moving backward, the nearer target is the larger position. Example: a mark at
                // 5000 and a comment at 3000 give 5000.
                position = Math.Max(indexMarkPosition, verbalCommentPosition);
            }
            else if (indexMark)
            {
                position = indexMarkPosition;
            }
            else if (verbalComment)
            {
                position = verbalCommentPosition;
            }
            else
            {
                ret = DSSResult.PositionNotFound;
            }

            if (ret == DSSResult.OK)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());
                this.Position = position;
                if (this.Position == position)
                {
                    CallUpdatePosition(position);
                    ret = DSSResult.OK;
                }
            }

            PlayerLog.FailedWarn(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        #endregion 移動系

        #region インデックスマーク系
        /// <summary>
        /// 現在の再生位置にインデックスマークを加えます。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// 音声コメントの位置の場合は、DSSResult.InternalErrorを返します。
        /// インデックスマークの付加に失敗した場合は、そのエラーコードを返します。
        /// </returns>
        public ResultCode AddIndexMark()
        {
            // Uses the current position. Position is read once here, so the range check below
            // tests that same value.
            return AddIndexMark(Position);
        }

        /// <summary>
        /// 指定した位置にインデックスマークを加えます。
        /// </summary>
        /// <param name="position">
        /// インデックスマークを設定する位置
        /// </param>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// positionに指定した値が、ファイル長を越える位置を設定した場合は、DSSResult.ArgumentOutOfRangeを返します。
        /// 音声コメントの位置の場合は、DSSResult.InternalErrorを返します。
        /// インデックスマークの付加に失敗した場合は、そのエラーコードを返します。
        /// </returns>
        public ResultCode AddIndexMark(int position)
        {
            if (!IsExecuteAddIndexMark())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            int duration = Duration;
            // Only positions past the end are rejected. Example: position 7000 with duration 6000
            // gives ArgumentOutOfRange.
            if (position > duration)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), DSSResult.ArgumentOutOfRange.ToString());
                return DSSResult.ArgumentOutOfRange;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());

            ResultCode ret = DSSResult.InternalError;
            // While recording, the mark goes into recordingInfo with the current length, and Stop
            // later copies it into the main history.
            if (playerState == PlayerState.Rec)
            {
                recordingInfo.CurrentDuration = duration;
                ret = recordingInfo.AddIndexMark(position);
            }
            else if (mainHistory.VerbalComment.Find(position) == -1)
            {
                ret = mainHistory.IndexMark.Add(position);
                if (ret == DSSResult.OK)
                {
                    // Only the non-recording path marks the history edited and rewrites the
                    // header. The recording path leaves that to Stop.
                    mainHistory.IsEdited = true;
                    WriteHeaderInfo();
                }
            }

            if (ret == DSSResult.OK)
            {
                CallUpdateIndexMark();

                // A failed LED change is only logged as a warning and does not change the returned
                // result.
                ResultCode ret2 = ChangeLEDConditionAtAddIndexMark();
                if (ret2 != DSSResult.OK)
                {
                    PlayerLog.FailedWarn(ret2, MethodBase.GetCurrentMethod(), ret2.ToString());
                }
            }

            PlayerLog.FailedWarn(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 現在の再生位置にあるインデックスマークを削除します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// インデックスマークの削除に失敗した場合は、そのエラーコードを返します。
        /// </returns>
        public ResultCode RemoveIndexMark()
        {
            return RemoveIndexMark(Position);
        }

        /// <summary>
        /// 指定した位置のインデックスマークを削除します。
        /// </summary>
        /// <returns>
        /// 成功した場合は、0を返します。
        /// 実行できない状態の場合は、DSSResult.InvalidOperationを返します。
        /// positionに指定した値が、ファイル長を越える位置を設定した場合は、DSSResult.ArgumentOutOfRangeを返します。
        /// インデックスマークの削除に失敗した場合は、そのエラーコードを返します。
        /// </returns>
        public ResultCode RemoveIndexMark(int position)
        {
            if (!IsExecuteRemoveIndexMark())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), DSSResult.InvalidOperation.ToString());
                return DSSResult.InvalidOperation;
            }
            if (position > this.Duration)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), DSSResult.ArgumentOutOfRange.ToString());
                return DSSResult.ArgumentOutOfRange;
            }
            PlayerLog.Info(MethodBase.GetCurrentMethod(), position.ToString());

            // Removal always works on the main history's marks, whatever the current state, and
            // the header is rewritten only if removal succeeded.
            ResultCode ret = mainHistory.IndexMark.Remove(position);
            if (ret == DSSResult.OK)
            {
                mainHistory.IsEdited = true;
                WriteHeaderInfo();
                CallUpdateIndexMark();
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }
        #endregion インデックスマーク系
        #endregion パブリック メソッド
    }
}
