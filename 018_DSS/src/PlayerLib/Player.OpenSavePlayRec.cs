/*
 * Opens, creates, saves and closes dictation files for a Player, and starts playback and recording
 * on them. PrepareDictation records a file and its header without building any play control. The
 * NewDictation overloads all end in NewDictationWithPath, which builds a record control that also
 * serves as the main play control. The SaveDictation overloads end in SaveDictation(folder,
 * password), and every close goes through CloseDictation(delayClose, callEvent), which resets all
 * per-file state. Play and Rec first finish a pending open (Loading) through OpenProcess, WaitOpen
 * and OpenEndProcess before they act. All of these share playerState, openMode, mainFile,
 * commentFile and the control fields, and the static playerList is read only under playerListLock.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;

using Color = System.Drawing.Color;

using Timer = System.Windows.Forms.Timer;
using DSS.DictationLib;
using DSS.FolderLib;
using OptionManagement;
using DSS.DeviceOperation;

namespace DSS.PlayerLib
{
    /// <summary>
    /// プレイヤークラス
    /// </summary>
    public sealed partial class Player : IDisposable
    {
		/// <summary>
		/// ディクテーションを再生準備状態で開く
		/// </summary>
		/// <param name="source">対象ディクテーション</param>
		/// <param name="password">暗号化されている場合のパスワード</param>
		/// <returns>処理結果</returns>
		public ResultCode PrepareDictation(DictationReference source, string password)
		{
			// A disposed player returns NotAllocated before any state is read or changed.
			if (disposed)
			{
				ResultCode tmp = ResultCode.NotAllocated;
				PlayerLog.Error(MethodBase.GetCurrentMethod(), tmp.ToString());
				return ResultCode.NotAllocated;
			}

			if(source == null)
			{
				ResultCode tmp = ResultCode.InvalidArguments;
				PlayerLog.Error(MethodBase.GetCurrentMethod(), tmp.ToString());
				return ResultCode.InvalidArguments;
			}

			// The password is logged only as "****" or null, so the log shows whether one was
			// given without holding its value.
			PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(source.FilePath, password != null ? "****" : null, OpenMode.Prepare));

			// Preparing the same path again while already in Prepare mode does nothing and returns
			// Success, so no close happens and no update events are raised.
			if (objOpenDictation != null && objOpenDictation.FilePath == source.FilePath && openMode == OpenMode.Prepare)
			{
				return ResultCode.Success;
			}

			// 再生リスト内の状態を確認
			try
			{
				// playerList is static and shared by every Player instance, so it is walked under
				// playerListLock.
				lock (playerListLock)
				{
					for (int i = 0; i < playerList.Count; i++)
					{
						// This instance itself is skipped, so only another player that is playing
						// or loading in Play mode can stop this one from preparing.
						if (!playerList[i].Equals(this))
						{
							Player playItem = (Player)playerList[i];

							// オープンモード判定
							if(playItem.OpenMode == OpenMode.Play)
							{
								// ステータス判定
								if(playItem.State == PlayerState.Play || playItem.State == PlayerState.Loading)
								{
									// 他のプレイヤーが再生中または読み込み中のため準備しない
									return ResultCode.Success;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// An exception during the scan is logged and swallowed, and preparation then goes
				// on as if no other player were busy.
				PlayerLog.Error(MethodBase.GetCurrentMethod(), "PlayerListCheck", e);
			}

			PlayerFilePath tMain = new PlayerFilePath(source.FilePath);
            // The instruction comment path is derived from the source. A null CurrentPath means
            // the dictation has no comment, and commentFile then stays null, which later code
            // checks before touching it.
            PlayerFilePath tComment = new PlayerFilePath(FileUtil.GetInstructionCommentPath(source));
            if (tComment.CurrentPath == null)
            {
                tComment = null;
            }

            ResultCode result = ResultCode.Success;

            try
            {
                // callEvent is false so the close raises no notifications of its own, because this
                // method raises the full set itself at the end. The previous file is delay-closed
                // only if it was open in Play mode.
                CloseDictation(openMode == OpenMode.Play, false);
                playerState = PlayerState.Stop;
                if (source.IsEncrypted)
                {
                    // Encrypted state makes Play and InstCommentWaitOpen refuse with
                    // NotAllowedEncrypedFile until Decrypt supplies a password.
                    playerState = PlayerState.Encrypted;
                    tMain.OriginalPassword = password;
                    if (tComment != null) tComment.OriginalPassword = password;
                    // Current is set equal to Original for the main file and the comment, so a
                    // later SaveDictation keeps this password unless it is given a different one.
                    tMain.CurrentPassword = tMain.OriginalPassword;
                    if (tComment != null) tComment.CurrentPassword = tComment.OriginalPassword;
                }

                // A new DictationReference built from source is kept, and only then do mainFile,
                // commentFile and openMode switch to the new file.
                objOpenDictation = new DictationReference(source);
                mainFile = tMain;
                commentFile = tComment;
                openMode = OpenMode.Prepare;
                // 2012/12/24 Prepare時は再生デバイスが無いため、一時変数にプロパティの値を保持する
                tempPotision = 0;
                // tempDuration is what CallUpdateDuration reports below, because Prepare mode has
                // no control to ask for a duration.
                tempDuration = source.RecordingTime;

                        // A failing GetHeaderInfo becomes the method's result, but the remaining
                        // fields are still set and the notifications still fire.
                        result = GetHeaderInfo(source);

                // No playback object exists in Prepare mode. Decrypt switches Prepare to Play
                // before it calls OpenProcess, which is where controls get built.
                objMainPlayControl = null;
                objCurrentPlayControl = null;
                objInstructionPlayControl = null;
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                // A specific error code already in result is kept; only a Success result is turned
                // into UnknownError.
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }

            try
            {
                // The notifications run whether or not preparing succeeded, with the end-of-open
                // event last, and a failure inside them is logged without changing result.
                CallUpdateState();
                CallUpdateDuration(tempDuration);
                CallUpdatePosition(0);
                CallUpdateIndexMark();
                CallUpdateVerbalComment();
                CallOpenProcessEnded();
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), "CallUpdate", e);
            }


            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());
            return result;
        }

        //==============================================================================
        // Functions

        /// <summary>
        /// 指示コメントのオープン完了を待つ
        /// </summary>
        /// <returns></returns>
        public ResultCode InstCommentWaitOpen()
        {
            // The checks run in a fixed order: an encrypted file, then the IsExecutePlay
            // restriction, then a missing instruction-comment control.
            if (playerState == PlayerState.Encrypted)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.NotAllowedEncrypedFile.ToString());
                return ResultCode.NotAllowedEncrypedFile;
            }
            if (!IsExecutePlay())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.ExecutionRestriction.ToString());
                return ResultCode.ExecutionRestriction;
            }
            if (objInstructionPlayControl == null)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.InternalError.ToString());
                return ResultCode.InternalError;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            ResultCode result = ResultCode.Success;
            try
            {
                // Loading中
                if (playerState == PlayerState.Loading)
                {
                    // The wait only happens while Loading. In any other state the method returns
                    // Success at once without calling WaitOpen.
                    result = ApError.ToResultCode(objInstructionPlayControl.WaitOpen(3000));
                    if (result == ResultCode.Success)
                    {
                        // OpenEndProcess finishes the open once the instruction-comment control
                        // reports it is ready.
                        result = OpenEndProcess();
                    }
                    else
                    {
                        const string tmp = "WaitOpen";
                        // Throwing sends control to the catch, which keeps the non-success
                        // WaitOpen code because it only replaces a Success result.
                        throw new Exception(tmp);
                    }
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }
            return result;
        }

        // ファイル操作系Methods ############################################################
        #region Function No.4-1-1  NewDictation
		/// <summary>
		/// 録音トレイ配下に新規作成ファイル名を自動生成して、新規作成を行う
		/// </summary>
		/// <returns></returns>
		public ResultCode NewDictation()
		{
			if (disposed)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.NotAllocated.ToString());
				return ResultCode.NotAllocated;
			}

			// With no recording tray the method returns UnknownError. Otherwise a null name makes
			// the two-argument overload generate one.
			FolderReference recordingTray = GetRecordingTray();
			if (recordingTray != null)
			{
				return NewDictation(recordingTray, null);
            }
			else
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.UnknownError.ToString());
				return ResultCode.UnknownError;
			}
		}

		/// <summary>
		/// 録音トレイ配下に指定した名称で新規作成する
		/// </summary>
		/// <param name="fileName">新規ファイル名</param>
		/// <returns></returns>
		public ResultCode NewDictation(string fileName)
		{
			if (disposed)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.NotAllocated.ToString());
				return ResultCode.NotAllocated;
			}

			// Same as the parameterless overload, but the caller's file name is passed on.
			FolderReference recordingTray = GetRecordingTray();
            if (recordingTray != null)
			{
				return NewDictation(recordingTray, fileName);
			}
			else
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.UnknownError.ToString());
				return ResultCode.UnknownError;
			}
		}

		/// <summary>
		/// 指定tray配下に指定した名称で新規作成する
		/// </summary>
		/// <param name="folder">作成するディレクトリ</param>
		/// <param name="fileName">新規ファイル名</param>
		/// <returns></returns>
		public ResultCode NewDictation(FolderReference folder, string fileName)
		{
			if (disposed)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.NotAllocated.ToString());
				return ResultCode.NotAllocated;
			}

			// A null folder is rejected here. A null or empty fileName is allowed and means the
			// name is generated.
			if(folder == null)
			{
				PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.InvalidArguments.ToString());
				return ResultCode.InvalidArguments;
			}

            // ファイル名の自動生成
            FileType targetFileType = (FileType)AudioFormatTable.IdToFormat(newRecordingAudioFormat).FileType;
            // newUtilName stays null if an exception is thrown below. NewDictationWithPath then
            // generates a name in the recording tray, not in folder.
            string newUtilName = null;
            try
            {
                //fileNameとして指定された場合fileNameを取得
                if (fileName != null && fileName.Length > 0)
                {
                    // Path.GetFileName drops any directory part of the given name, so "sub\a.ext"
                    // is created as "a.ext" directly under folder. The extension is replaced later
                    // in NewDictationWithPath.
                    newUtilName = Path.Combine(folder.TargetPath.PathIs, Path.GetFileName(fileName));
                }
                else
                {

                    //自動生成の場合
                    string newRecordFileName = NewRecordFileName + FileUtil.GetExtension(targetFileType);
                    // The first candidate is the bare base name with the extension of the
                    // new-recording format.
                    newUtilName = Path.Combine(folder.TargetPath.PathIs, newRecordFileName);
                    int cnt = 1;
                    while (File.Exists(newUtilName))
                    {
                        // On a clash a two-digit counter is appended: base.ext, then base01.ext,
                        // base02.ext and so on. From 100 the counter has three digits. The loop
                        // stops at the first name not on disk.
                        newRecordFileName = NewRecordFileName + cnt.ToString("d2") + FileUtil.GetExtension(targetFileType);
                        newUtilName = Path.Combine(folder.TargetPath.PathIs, newRecordFileName);
                        cnt++;
                    }
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
            }

            // Every NewDictation overload ends here, so the restriction check, the close of the
            // current file and control creation happen in one place.
            return NewDictationWithPath(newUtilName);
        }

        /// <summary>
        /// 指定文書のパスで作成する（拡張子は新規録音の録音形式に合わせる）
        /// </summary>
        /// <param name="dictation">基準になる音声ファイル</param>
        /// <returns></returns>
        public ResultCode NewDictation(DictationReference dictation)
        {
            if (disposed)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.NotAllocated.ToString());
                return ResultCode.NotAllocated;
            }

            if (dictation == null)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.InvalidArguments.ToString());
                return ResultCode.InvalidArguments;
            }

            // The dictation's full path is used as is. NewDictationWithPath swaps its extension,
            // so with another recording format the new file sits beside the original under a
            // different extension.
            return NewDictationWithPath(dictation.FilePath);
        }

        /// <summary>
        /// 全ファイル操作系Methodの起点となる Methodで、ファイルパスを指定して新規録音を準備する
        /// </summary>
        /// <param name="path">指定ファイルパス</param>
        /// <returns></returns>
        public ResultCode NewDictationWithPath(string path)
        {
            if (disposed)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.NotAllocated.ToString());
                return ResultCode.NotAllocated;
            }

            // IsExecuteNewDictation can refuse before anything is closed, so the currently open
            // file stays untouched.
            if (!IsExecuteNewDictation())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.ExecutionRestriction.ToString());
                return ResultCode.ExecutionRestriction;
            }


            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(path));
            // result starts as UnknownError, so a null from NewRecControl returns that code even
            // though the current file was already closed.
            ResultCode result = ResultCode.UnknownError;
            try
            {
                // delayClose is false, so the previous control is released now, and update events
                // fire if a file was open.
                CloseDictation(false);

                FileType targetFileType;
                AUDIOFORMAT af = AudioFormatTable.IdToFormat(newRecordingAudioFormat);
                // A format without a positive FileType cannot be recorded and gives
                // UnsupportExtension.
                if (af.FileType > 0)
                {
                    targetFileType = (FileType)af.FileType;
                    string ext = FileUtil.GetExtension(targetFileType);
                    string fileName = null;
                    IRecControl recControl;
                    // ファイル名の自動生成
                    if (path != null && path.Length > 0)
                    {
                        // For a given path only the extension is changed and the directory kept.
                        // There is no existence check here, so no counter is added.
                        fileName = FileUtil.ChangeExtension(path, ext);
                    }
                    else
                    {
                        var tray = GetRecordingTray();
                        string dir = string.Empty;
                        // Without a recording tray, dir stays empty and the generated name is
                        // relative.
                        if (tray != null)
                        {
                            dir = tray.TargetPath.PathIs;
                        }
                        fileName = Path.Combine(dir, NewRecordFileName + ext);
                        int cnt = 1;
                        while (File.Exists(fileName))
                        {
                            // Same numbering scheme as NewDictation(folder, fileName): base.ext,
                            // base01.ext, base02.ext and so on.
                            fileName = Path.Combine(dir, NewRecordFileName + cnt.ToString("d2") + ext);
                            cnt++;
                        }
                    }

                    recControl = NewRecControl(af, fileName);
                    if (recControl != null)
                    {
                        // The player's current speaker, volume, mute, microphone, speed, tone,
                        // noise-cancel and channel settings are copied onto the new control before
                        // it becomes the active one.
                        recControl.SetSpeakerDevice(speakerName);
                        recControl.SetVolume(speakerVolume);
                        recControl.SetMute(speakerMute);
                        recControl.SetMicrophoneDevice(microphoneName);
                        recControl.SetSpeedControlValue(speedControlValue);
                        recControl.SetToneControlValue(toneControlValue, 100);
                        recControl.SetNoiseCancelValue((int)noiseCancelerValue);
                        recControl.SetChannelSeparatorValue((int)channelSeparaterValue);
                        // The record control also serves as the main and current play control, so
                        // Play, Stop and Rec all act on it. No instruction comment exists for a
                        // new file.
                        objMainPlayControl = (IPlayControl)recControl;
                        objCurrentPlayControl = objMainPlayControl;
                        objInstructionPlayControl = null;

                        // mainFile gets only a path and no password, so a new recording starts
                        // unencrypted.
                        mainFile = new PlayerFilePath();
                        mainFile.CurrentPath = fileName;
                        commentFile = null;

                        // Edit mode is what makes CloseDictation turn the microphone LED off
                        // later.
                        openMode = OpenMode.Edit;
                        playerState = PlayerState.Stop;

                        // audioFormat and fileType are taken from the new-recording format, so
                        // later saves use that format.
                        audioFormat = newRecordingAudioFormat;
                        fileType = (FileType)af.FileType;

                        NewHeaderInfo();

                        SetMicrophoneSense();
                        // The microphone LED goes to Normal here and CloseDictation sets it Off.
                        SetMicrophoneLEDCtrlMode(microphoneName, LEDControlMode.Normal);

                        ChangeLEDConditionAtNewRecording();
                        CallUpdateState();
                        CallUpdateDuration(0);
                        CallUpdatePosition(0);

                        result = ResultCode.Success;
                    }

                }
                else
                {
                    result = ResultCode.UnsupportExtension;
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }

            // This call runs whether creation succeeded or not.
            IsEnableMicrophoneSensitive();

            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());
            return result;
        }
        #endregion
        #region Function No.4-1-4  SaveDictation
        /// <summary>
        /// 現在開いているファイルをCloseせずに保存する
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SaveDictation(bool finished)
        {
            // Forwards with no folder, so the file is saved where it is, with its current
            // password.
            return SaveDictation((FolderReference)null);
        }
        /// <summary>
        /// 現在開いているファイルをCloseせずに保存する
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SaveDictation(FolderReference folder, bool finished)
        {
            return SaveDictation(folder);
        }

        /// <summary>
        /// 現在開いているファイルをCloseせずに保存する
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCode SaveDictation()
        {
            return SaveDictation((FolderReference)null);
        }
        /// <summary>
        /// 現在開いているファイルを指定フォルダ直下に現在のパスワードで保存する
        /// </summary>
        /// <param name="folder">指定フォルダ</param>
        /// <returns>処理結果</returns>
        public ResultCode SaveDictation(FolderReference folder)
        {
            // The current password of the open file is reused. Without an open file null is
            // passed, and IsExecuteSaveDictation then decides.
            return SaveDictation(folder, mainFile != null ? mainFile.CurrentPassword : null);
        }
        /// <summary>
        /// 現在開いているファイルを指定フォルダ直下にパスワードを指定して保存する
        /// </summary>
        /// <param name="folder">指定フォルダ</param>
        /// <param name="password">暗号化されている場合は設定するパスワード</param>
        /// <returns>処理結果</returns>
        public ResultCode SaveDictation(FolderReference folder, string password)
        {
            if (!IsExecuteSaveDictation())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.ExecutionRestriction.ToString());
                return ResultCode.ExecutionRestriction;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(folder != null ? folder.TargetPath.PathIs : null, password != null ? "****" : null));
            ResultCode result = ResultCode.UnknownError;
            try
            {
                if (folder != null)
                {
                    // Setting CurrentDirectory before Save moves the save target. The comment file
                    // is moved along so the pair stays in the same folder.
                    mainFile.CurrentDirectory = folder.TargetPath.PathIs;
                    if (commentFile != null)
                    {
                        commentFile.CurrentDirectory = folder.TargetPath.PathIs;
                    }
                }

                // The password given here, null included, replaces CurrentPassword before Save
                // runs.
                mainFile.CurrentPassword = password;

                result = Save();
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }
            
            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());
            return result;
        }
        #endregion
        #region Function No.4-1-3  CloseDictation

        /// <summary>
        /// 開いているファイルを閉じる
        /// </summary>
        /// <returns></returns>
        public ResultCode CloseDictation()
        {
            // A file open in Play mode is closed with delay; any other mode is closed at once.
            return CloseDictation(openMode == OpenMode.Play);
        }

        /// <summary>
        /// 開いているファイルを閉じる（遅延クローズが可能）
        /// </summary>
        /// <param name="delayClose">クローズをオブジェクト破棄まで遅延させる時には true</param>
        /// <returns></returns>
        public ResultCode CloseDictation(bool delayClose)
        {
            return CloseDictation(delayClose, true);
        }

        /// <summary>
        /// 開いているファイルを閉じる（遅延クローズが可能/ダイアログの上から操作しても通知が届かないように設定できる）
        /// </summary>
        /// <param name="delayClose">クローズをオブジェクト破棄まで遅延させる時には true</param>
        /// <param name="callEvent">操作通知イベントを送信する時は true</param>
        /// <returns></returns>
        internal ResultCode CloseDictation(bool delayClose, bool callEvent)
        {
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(delayClose, callEvent));

            // Whether anything was open is captured before the reset, so close events are only
            // raised if a file was really open.
            bool closed = playerState != PlayerState.NotOpen;

            // Stop
            timerOpen.Enabled = false;
            // The open timer is disabled and playback stopped before the controls are released, so
            // neither runs against a released control.
            Stop();

            // 録音モードの場合はマイクのLEDを消灯
            if(openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
            {
                SetMicrophoneLEDCtrlMode(microphoneName, LEDControlMode.Off);
            }

            DeleteRecoveryInfo(); // ファイルを閉じる時は回復情報の削除

            // The controls are released before their references are cleared. With delayClose the
            // close is put off until the object is disposed.
            ReleaseControl(delayClose);
            objCurrentPlayControl = null;
            objMainPlayControl = null;
            objInstructionPlayControl = null;
            objProcessRecControl = null;
            objOpenDictation = null;
            mainFile = null;
            commentFile = null;
            openMode = OpenMode.NotOpen;
            playerState = PlayerState.NotOpen;
            // int.MinValue marks that no erase or verbal-comment position is set.
            // StopSpecifiedPosition also resets the verbal-comment position to it.
            erasePosition = int.MinValue;
            verbalCommentPosition = int.MinValue;
            verbalCommentOnlyRecording = false;
            audioFormat = 0;
            fileType = FileType.Unknown;
            // A default DateTime has year 1, which Rec tests with Year < 100 to record the start
            // time only on the first recording after an open.
            recStartTime = new DateTime();
            recEndTime = new DateTime();

            // Both undo histories are cleared, so a newly opened file starts with no history from
            // the previous one.
            mainHistory.Clear();
            icHistory.Clear();

            tempDuration = 0;
            tempPotision = 0;

            if (callEvent)
            {
                if (closed)
                {
                    CallUpdateState();
                    CallUpdateDuration(0);
                    CallUpdatePosition(0);
                    CallUpdateIndexMark();
                    CallUpdateVerbalComment();
                }
            }

            // The method reports Success in every case, including when nothing was open.
            return ResultCode.Success;
        }
        /// <summary>
        /// 全インスタンスで開いているファイルを閉じる
        /// </summary>
        /// <returns></returns>
        public static ResultCode CloseDictationWithAllPlayer()
        {
            return CloseDictationWithAllPlayer(null);
        }
        /// <summary>
        /// 全インスタンスで開いている指定パス配下のファイルを閉じる
        /// </summary>
        /// <returns></returns>
        public static ResultCode CloseDictationWithAllPlayer(string path)
        {
            ResultCode result = ResultCode.Success;

            // The matching players are copied under the lock, so the lock is not held while the
            // close is marshalled to each player's thread.
            var copy = new System.Collections.Generic.List<Player>();
            lock (playerListLock)
            {
                foreach (Player item in playerList)
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        // The match is a case-insensitive string prefix. "C:\Dict" matches
                        // "c:\dict\a.wav" and also "C:\Dictation\b.wav".
                        if (!string.IsNullOrEmpty(item.FilePath) && item.FilePath.ToLower().IndexOf(path.ToLower()) == 0)
                        {
                            copy.Add(item);
                        }
                    }
                    else
                    {
                        copy.Add(item);
                    }
                }
            }

            foreach (Player item in copy)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), "Invoke");
                ResultCode rec = ResultCode.UnknownError;
                try
                {
                    // A player without a created window handle is not closed. Its rec stays
                    // UnknownError, which makes the overall result UnknownError.
                    if (item.invokeControl != null && item.invokeControl.IsHandleCreated)
                    {
                        // Invoke runs CloseDictation(false) on the thread that owns invokeControl,
                        // waits for it, and returns its ResultCode.
                        rec = (ResultCode)item.invokeControl.Invoke(
                            new CloseDictationFunc(item.CloseDictation), false);
                    }
                }
                catch (Exception e)
                {
                    PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                }

                // One failed player makes the whole call return UnknownError, but the loop still
                // goes on and closes the remaining players.
                if (rec != ResultCode.Success)
                {
                    // 閉じられなかった場合は失敗を返す
                    result = ResultCode.UnknownError;
                }
            }
            return result;
        }
        #endregion
        #region Function No.4-1-6  Decrypt
        /// <summary>
        /// 暗号ファイルを復号化する
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public ResultCode Decrypt(string password)
        {
            // The password is applied only after IsExecuteDecrypt allows it, so a refused call
            // leaves the stored passwords unchanged.
            if (!IsExecuteDecrypt())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), "ErrorExecutionRestriction");
                return ResultCode.ExecutionRestriction;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(password != null ? "****" : null));
            // The same password is set as Original and Current on the main file and on any
            // instruction comment.
            mainFile.OriginalPassword = password;
            mainFile.CurrentPassword = password;
            if (commentFile != null)
            {
                commentFile.OriginalPassword = password;
                commentFile.CurrentPassword = password;
            }
            // Loading is set before the open starts, so Play and Rec wait for it to finish.
            playerState = PlayerState.Loading;

                // A Prepare-mode dictation has no controls. Switching it to Play lets OpenProcess
                // build them once the password is known.
                if (openMode == OpenMode.Prepare)
                    openMode = OpenMode.Play; // ディクテーションオープンモード変更（パスワード入力の為）

                ResultCode result = OpenProcess(true);

            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), string.Empty);
            return result;
        }
        #endregion
        #region Function No.4-3-3  Cancel
        /// <summary>
        /// Cancel only works on a process rec control while loading in Edit or EditDirect mode. In
        /// any other state it returns ExecutionRestriction, and an exception is logged with that
        /// code kept.
        /// </summary>
        public ResultCode Cancel()
        {
            ResultCode result = ResultCode.ExecutionRestriction;
            try
            {
                if (openMode == OpenMode.Edit || openMode == OpenMode.EditDirect)
                {
                    if (playerState == PlayerState.Loading && objProcessRecControl != null)
                    {
                        objProcessRecControl.Cancel();
                        result = ResultCode.Success;
                    }
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
            }
            return result;
        }
        #endregion

        // 再生制御系Methods #################################################################
        #region Function No.7-2-1  Play
        /// <summary>
        /// 再生する（Pause中であれば再開する）
        /// Pause中に終端に達している場合は停止する
        /// </summary>
        /// <returns></returns>
        public ResultCode Play()
        {
            // The default waits for a pending open to finish before playing.
            return Play(true);
        }
        /// <summary>
        /// 再生する（Pause中であれば再開する）
        /// Pause中に終端に達している場合は停止する
        /// </summary>
        /// <param name="isWaitOpen">Open時に待つ場合は true</param>
        /// <returns></returns>
        public ResultCode Play(bool isWaitOpen)
        {
            if (playerState == PlayerState.Encrypted)
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.NotAllowedEncrypedFile.ToString());
                return ResultCode.NotAllowedEncrypedFile;
            }
            if (!IsExecutePlay())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.ExecutionRestriction.ToString());
                return ResultCode.ExecutionRestriction;
            }


            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            ResultCode result = ResultCode.UnknownError;

            try
            {
                // With isWaitOpen false a player that is still loading returns Success without
                // starting playback.
                if (playerState == PlayerState.Loading)
                {
                    if (isWaitOpen)
                    {
                        // An enabled open timer means the open was not started yet. Disabling it
                        // and calling OpenProcess directly starts the open now, and the wait below
                        // then overwrites its result.
                        if (timerOpen.Enabled)
                        {
                            timerOpen.Enabled = false;
                            result = OpenProcess(false);
                        }
                        // WaitOpen's result decides whether playback can go on, and a failure
                        // leaves through the throw below.
                        result = ApError.ToResultCode(objCurrentPlayControl.WaitOpen(3000));
                        if (result == ResultCode.Success)
                        {
                            result = OpenEndProcess();
                        }
                        else
                        {
                            const string tmp = "WaitOpen";
                            throw new Exception(tmp);
                        }
                    }
                    else
                    {
                        return ResultCode.Success;
                    }
                }

				// 再生中はシークを抑止する
				SetSeekCommnad(false, PlayerState.Play);

				// If playback is paused with Position equal to Duration, the player is stopped at
				// that position instead of played. For example, Duration 5000 paused at 5000 stops
				// at 5000.
				if (playerState == PlayerState.Pause)
                {
                    int pos2 = Position;
                    if (pos2 == Duration)
                    {
                        // Pause中に終端に達している場合は停止位置に移動する
                        return StopSpecifiedPosition((uint)pos2);
                    }
                }

                // 再生
                int returnValue = objCurrentPlayControl.Play();

                // 文書専有排他エラー
                if(returnValue == -1610608126)
                {
                    // 再生開始時に文書専有排他エラーが発生した場合リロードする
                    DictationReference tmp = objOpenDictation;
                    // The open dictation, the error flag and the position are kept before the
                    // reload, because the close below clears this state.
                    mutexEDictation = tmp;

                    // 文書専有排他エラー通知を設定する
                    bMutexError = true;
                    // 位置情報を保存
                    nPositionAtMutexE = Position;
                    // The password and open mode must be read before CloseDictation, because it
                    // nulls mainFile and resets openMode.
                    var password = this.mainFile.CurrentPassword;
                    var openmode = this.OpenMode;

                    CloseDictation();
                    // The same dictation is reopened with the password and mode it had.
                    OpenDictation(tmp, password, openmode, true);

                    // If the reopen is still loading, Success is returned without playing, and the
                    // flags set above stay set.
                    if (this.playerState == PlayerState.Loading)
                    {
                        return ResultCode.Success;
                    }

                    // オープン状態を確認して実行
                    returnValue = objCurrentPlayControl.Play();
                    
                }

                // エラーが発生していない場合
                if (returnValue >= 0)
				{
					// Only a non-negative return counts as started. The state turns to Play and
					// timerPlay starts watching the position.
					playerState = PlayerState.Play;
					timerPlay.Enabled = true;
					PlayStateChangedProcess();
					CallUpdateState();
					result = ResultCode.Success;
                }
                else
				{
					// Playに失敗したとき、ステータスがPlay状態のままになり、Stopできない障害を回避
					IPlayState iPlayStatus;
					// After a failed Play the control is asked for its real state. A null state or
					// state 0 moves the player to Stop, so it does not stay in Play.
					objCurrentPlayControl.GetState(out iPlayStatus);
					// 停止状態
					if (iPlayStatus == null || (int)iPlayStatus.GetState() == 0)
					{
						playerState = PlayerState.Stop;

						timerPlay.Enabled = false;
						PlayStateChangedProcess();
						CallUpdateState();
					}
					if (iPlayStatus != null)
					{
						// The state object from GetState is released through AudioProcWrapper once
						// it has been read.
						AudioProcWrapper.Release(iPlayStatus);
					}

					// The negative code from the control is turned into a ResultCode for the
					// caller.
					result = ApError.ToResultCode(returnValue);
				}
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }
            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());
            return result;
        }
        #endregion
        #region Function No.7-4-4  Rec
        /// <summary>
        /// Rec first finishes any pending open, as Play does, and then stops playback so recording
        /// starts from a stopped control.
        /// </summary>
        public ResultCode Rec()
        {
            if (!IsExecuteRec())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.ExecutionRestriction.ToString());
                return ResultCode.ExecutionRestriction;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            ResultCode result = ResultCode.UnknownError;
            try
            {
                // ファイルオープン待ち
                if (playerState == PlayerState.Loading)
                {
                    // An enabled open timer means the open was never started, so OpenProcess runs
                    // here before the wait.
                    if (timerOpen.Enabled)
                    {
                        timerOpen.Enabled = false;

                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "OpenProcess");
                        result = OpenProcess(false);
                    }

                    result = ApError.ToResultCode(objCurrentPlayControl.WaitOpen(3000));
                    if (result == ResultCode.Success)
                    {
                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "OpenEndProcess");
                        result = OpenEndProcess();
                    }
                    else
                    {
                        const string tmp = "WaitOpen";
                        throw new Exception(tmp);
                    }
                }

                PlayerLog.Debug(MethodBase.GetCurrentMethod(), "Stop");
                // Recording always starts from a stopped control.
                Stop();
                // オブジェクトの取得
                var ctrl = (IRecControl)objCurrentPlayControl;
                // The current control is cast to IRecControl. A null control skips recording, and
                // a control that is not an IRecControl throws into the catch.
                if (ctrl != null)
                {
                    // With no microphone chosen, a device of the company type is tried first, then
                    // any device. If both fail, SpecifiedDeviceNotFound is returned and no
                    // recording starts.
                    if (microphoneName == null)
                    {
                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "USBマイクを取得");
                        result = ChangeMicrophoneDevice(DeviceType.Company, false);
                        if (result != ResultCode.Success)
                        {
                            PlayerLog.Debug(MethodBase.GetCurrentMethod(), "PCマイクを取得");
                            result = ChangeMicrophoneDevice(DeviceType.All, false);
                        }
                        if (result != ResultCode.Success)
                        {
                            PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.SpecifiedDeviceNotFound.ToString());
                            return ResultCode.SpecifiedDeviceNotFound;
                        }
                        else
                        {
                            PlayerLog.Debug(MethodBase.GetCurrentMethod(), "CallUpdateDevice");
                            CallUpdateDevice();
                        }
                    }

                    // 録音中情報を初期化
                    PlayerLog.Debug(MethodBase.GetCurrentMethod(), "録音中情報を初期化");
                    // recordingInfo captures the start position, the previous duration and the
                    // insert mode before recording. Index marks and verbal comments are cloned
                    // only for the main file, not for an instruction comment.
                    recordingInfo.Clear();
                    recordingInfo.InsertRecording = insertRecording;
                    recordingInfo.StartPosition = Position;
                    recordingInfo.BeforeDuration = Duration;
                    if(!IsInstructionCommentPlay())
                    {
                        recordingInfo.BeforeIndexMarks = mainHistory.IndexMark.Clone();
                        recordingInfo.BeforeVerbalComments = mainHistory.VerbalComment.Clone();
                    }

                    // VCVA設定
                    PlayerLog.Debug(MethodBase.GetCurrentMethod(), "VCVA設定");
                    // 0 is passed when VCVA is off, so enabled levels are shifted up by one:
                    // vcvaLevel 0 becomes 1.
                    ctrl.SetVCVALevel(enableVcva ? (int)vcvaLevel + 1 : 0);

                    PlayerLog.Debug(MethodBase.GetCurrentMethod(), "録音開始");
                    // Rec is only called if SetInsertRecording returned a non-negative code, and
                    // the first negative code becomes the result.
                    int returnValue = ctrl.SetInsertRecording(insertRecording);
                    if (returnValue >= 0) returnValue = ctrl.Rec();
                    if (returnValue >= 0)
                    {
                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "録音中ステータス");
                        playerState = PlayerState.Rec;

                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "ヘッダ情報をバックアップ");
                        if (!IsInstructionCommentPlay())
                        {
                            // The history's position is set to where recording started before
                            // Backup. Which history gets the backup depends on whether the
                            // instruction comment is the one playing.
                            mainHistory.PlayInfo.Position = recordingInfo.StartPosition;
                            mainHistory.Backup();
                        }
                        else
                        {
                            icHistory.PlayInfo.Position = recordingInfo.StartPosition;
                            icHistory.Backup();
                        }


                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "録音開始日時を記録");
                        // recStartTime has a year below 100 only after CloseDictation reset it, so
                        // only the first recording after an open stamps the time.
                        if (recStartTime.Year < 100) recStartTime = DateTime.Now;

                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "録音位置監視");
                        // timerPlay also watches the position while recording.
                        timerPlay.Enabled = true;

                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "再生状態変更後処理（LED点灯設定更新）");
                        PlayStateChangedProcess();

                        CallUpdateState();

                        PlayerLog.Debug(MethodBase.GetCurrentMethod(), "Rec() Success");
                        result = ResultCode.Success;
                    }
                    else
                    {
                        // A negative control code is turned into a ResultCode, and playerState
                        // stays as Stop left it.
                        result = ApError.ToResultCode(returnValue);
                    }
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }
            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());
            return result;
        }
        #endregion
        #region Function No.7-5-1  StopSpecifiedPosition
        /// <summary>
        /// Play calls this when a paused file already sits at its end. It stops the control and
        /// then seeks to pos.
        /// </summary>
        private ResultCode StopSpecifiedPosition(uint pos)
        {
            if (!IsExecuteStop())
            {
                PlayerLog.Warn(MethodBase.GetCurrentMethod(), ResultCode.ExecutionRestriction.ToString());
                return ResultCode.ExecutionRestriction;
            }

            // When nothing is playing or paused there is nothing to stop, so Success is returned
            // without touching the control.
            if (playerState == PlayerState.NotOpen || playerState == PlayerState.Loading ||
                playerState == PlayerState.Encrypted || playerState == PlayerState.Stop)
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), ResultCode.Success.ToString());
                return ResultCode.Success;
            }
            else
            {
                PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());
            }

            ResultCode result = ResultCode.UnknownError;
            try
            {
                // 停止中はシークを抑止する
                SetSeekCommnad(false, PlayerState.Stop);

                // 停止して指定位置に移動
                if (objCurrentPlayControl.Stop() >= 0)
                {
                    // The position is set only after Stop succeeds, so a failed stop leaves the
                    // position unchanged and gives ChangeStateError.
                    objCurrentPlayControl.SetPosition(pos);
                    result = ResultCode.Success;
                    // Stopping ends any verbal-comment recording state, with the position reset to
                    // the same int.MinValue marker that CloseDictation uses.
                    verbalCommentPosition = int.MinValue;
                    verbalCommentOnlyRecording = false;
                    playerState = PlayerState.Stop;

                    timerPlay.Enabled = false;
                    PlayStateChangedProcess();

                    // The level display is updated and the state change is announced after the
                    // position is set.
                    CallUpdateLevel(true);
                    CallUpdateState();

                        // Header information is written after each successful stop.
                        WriteHeaderInfo();
                }
				else
				{
                    result = ResultCode.ChangeStateError;
                }
            }
            catch (Exception e)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                if (result == ResultCode.Success)
                {
                    result = ResultCode.UnknownError;
                }
            }
            PlayerLog.FailedError(result, MethodBase.GetCurrentMethod(), result.ToString());
            return result;
        }
        #endregion
    }
}
