/*
 * Connects the main window's playback commands to a PlayButtonEventOperation instance. It forwards
 * the new and edit dictation events to that player. It answers can-execute checks for stop,
 * fast-forward, rewind, index-mark and verbal-comment commands from the player state and the
 * focused dictation. OpenDictation and ReOpenDictation load the dictation and folder that callers
 * set through the Dictation and Folder properties, so those properties must be assigned first. It
 * also passes file-operation item changes for the playing dictation on to the player. In an intro
 * scan, each opened dictation is played, a 100 ms timer watches playback, and ChangeDictation
 * advances nowIndex until it equals introStartIndex.
 */
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using DSS.UtilityLib;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ValueChangedEventHandler = DSS.GUIControlLib.EventBase.ValueChangedEventHandler;

namespace DSS.GUIControlLib
{

    /// <summary>
    ///  ﾌﾟﾚｲﾘｽﾄ操作ｸﾗｽ
    /// </summary>
    public partial class PlayEventOperation : EventOperation
    {
        #region 変数

        private OptionManagement.UsrOtherSettings usrOtherData;                         // その他設定クラス

        // 頭出しスキャン再生関連
        private bool introScanFlag;                      // 頭出しスキャン フラグ
        /// <summary>
        /// The state-change handler uses this timer's Enabled flag to tell that a scan clip is
        /// currently being played.
        /// </summary>
        private Timer introTimer;                  // 頭だしスキャンタイマー
        /// <summary>
        /// ChangeDictation increments nowIndex and ends the scan when nowIndex equals
        /// introStartIndex.
        /// </summary>
        private int introStartIndex;               // 頭だしスキャン再生開始順序
        private int nowIndex;                      // 頭だしスキャン 現在の再生処理済み順序
        // フラグ、ソート
        private DictationReference dictation;						// 再生ﾃﾞｨｸﾃｰｼｮﾝ(選択中ﾃﾞｨｸﾃｰｼｮﾝ)
        private FolderReference folder;			// フォルダの情報


        /// <summary>
        /// These hold the ObjectID and Position of the dictation that was loaded when OpenDictation
        /// or ReOpenDictation switched the player to a different or null target.
        /// </summary>
        private int selectedDictationID;            // 選択されているBIDのディクテーションID
        private int selectedPosition;               // 選択されている再生位置

        private UpdateStateEventArgs updateStateArgs;

        // ファイル操作
        private FileOperation fileOperation = null;
        /// <summary>
        /// OpenDictation(DictationReference) returns without opening anything while this is null,
        /// and IntroScanEnd clears it.
        /// </summary>
        private FolderReference startFolder;  // 頭だしスキャンを開始したフォルダ

        // 頭出しスキャン再生用の Form
        private Form timerForm = new Form();

        #endregion 変数


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlayEventOperation()
        {

            #region User設定
            usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
            #endregion User設定

            // 頭出しスキャン再生用の Form
            timerForm = new Form();
            // 頭出しスキャン再生用の タイマー
            introTimer = new Timer();
            // A Windows Forms Timer raises Tick on the UI thread, here every 100 ms.
            introTimer.Interval = 100;
            introTimer.Tick += new EventHandler(introTimer_Tick);
            timerForm.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            timerForm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            timerForm.ClientSize = new System.Drawing.Size(292, 266);
            timerForm.Name = "Form1";
            timerForm.Text = "Form1";
            timerForm.ResumeLayout(false);
            timerForm.Hide();

            updateStateArgs = new UpdateStateEventArgs(PlayerState.Undef);

            // The player operation is created before its events are wired. The NewDictationEvent
            // and EditDictationEvent accessors and the ParentFormMain setter all forward to it.
            playButtonOperation = new PlayButtonEventOperation();
            // UpdateState通知ハンドラ
            playButtonOperation.UpdateStateWrapper += new EventHandler(playButtonOperation_UpdateStateWrapper);
            // SpeedValue通知ハンドラ
            playButtonOperation.SpeedValueChanged += new ValueChangedEventHandler(playButtonOperation_SpeedValueChanged);
            //再生ﾌﾟﾛｾｽ終了通知ハンドラ
            playButtonOperation.OpenProcessEndedWrapper += new EventHandler(playButtonOperation_OpenProcessEndedWrapper);
            // 再生制御
            playButtonOperation.ParentForm = this.ParentFormMain;
            // 頭出しスキャンフラグを落とす通知ハンドラ
            playButtonOperation.introScanStop += new IntroScanStopEvent(playButtonOperation_introScanStop);

            selectedDictationID = 0;
            selectedPosition = 0;

            // Without a FileOperation the constructor returns early. No ItemChanged subscription
            // is made and the constructor log line is not written.
            fileOperation = AppCoreModule.GetFileOperation();
            if (null == fileOperation)
            {
                return;
            }
            // This lets fileOperation_ItemChanged pass changes to the playing dictation on to the
            // player. Dispose removes the subscription.
            fileOperation.ItemChanged += new ItemStatusChangedEventHandler(fileOperation_ItemChanged);

            Log.Output(Log.LogType.Info, "PlayEventOperation", "PlayEventOperation", "コンストラクタがコールされた");
        }

        #endregion コンストラクタ


        #region イベント

        /// <summary>
        /// 新規ﾃﾞｨｸﾃｰｼｮﾝ作成通知時に発生するイベント
        /// </summary>
        public event EventHandler NewDictationEvent
        {
            // Handlers are stored on playButtonOperation's event, so that object raises them
            // directly.
            add { playButtonOperation.NewDictationEvent += value; }
            remove { playButtonOperation.NewDictationEvent -= value; }
        }
        /// <summary>
        /// ﾃﾞｨｸﾃｰｼｮﾝ編集通知時に発生するイベント
        /// </summary>
        public event EventHandler EditDictationEvent
        {
            add { playButtonOperation.EditDictationEvent += value; }
            remove { playButtonOperation.EditDictationEvent -= value; }
        }
        /// <summary>
        /// 頭出しスキャン開始通知時に発生するイベント
        /// </summary>
        public event IntroScanStopEvent introStop;
        /// <summary>
        /// 頭出しスキャン終了の通知時に発生するイベント
        /// </summary>
        public event resetCommandCheck resetCheck;
        #endregion

        #region resetCommandCheck
        /// <summary>
        /// resetCommandCheck通知するデリゲート
        /// </summary>
        public delegate void resetCommandCheck();
        #endregion resetCommandCheck

        # region プロパティ

        /// <summary>
        /// 再生を行うﾃﾞｨｸﾃｰｼｮﾝの情報
        /// </summary>
        public DictationReference Dictation
        {
            set { dictation = value; }
            get { return dictation; }

        }

        /// <summary>
        /// アクティブなフォルダを取得
        /// </summary>
        public DSS.FolderLib.FolderReference Folder
        {
            get { return folder; }

            set { folder = value; }
        }

        /// <summary>
        /// インデックスマークを削除する
        /// </summary>
        private void RemoveIndexMarks(ArrayList arrRemove)
        {
            if (arrRemove.Count > 0)
            {
                playButtonOperation.RemoveIndexMarks(arrRemove);
            }
        }
        /// <summary>
        /// 次の音声コメントに移動するﾒｿｯﾄﾞ
        /// </summary>
        public void NextVerbalComment()
        {

            // The same check that enables the command is run again. When the move is not allowed,
            // the method returns before raising introStop or touching the player.
            if (!NextVerbalCommentCheck())
            {
                return;
            }

            // Subscribers receive false here. DictationInstructionCommentMode passes true instead.
            if (introStop != null)
            {
                introStop(false);
            }

            playButtonOperation.NextVerbalComment();

        }

        /// <summary>
        /// 前の音声コメントに移動するﾒｿｯﾄﾞ
        /// </summary>
        public void PreviousVerbalComment()
        {
            if (!PreviousVerbalCommentCheck())
            {
                return;
            }

            if (introStop != null)
            {
                introStop(false);
            }

            playButtonOperation.PreviousVerbalComment();
        }

        /// <summary>
        /// 指示者コメント視聴モードのﾒｿｯﾄﾞ
        /// </summary>
        public void DictationInstructionCommentMode()
        {
            if (!DictationInstructionCheck())
            {
                return;
            }

            // This passes true, unlike the verbal-comment moves, which pass false.
            if (introStop != null)
            {
                introStop(true);
            }

            playButtonOperation.DictationInstructionCommentMode();

        }

        /// <summary>
        /// 処理対象となっているﾃﾞｨｸﾃｰｼｮﾝを返します
        /// </summary>
        public DictationReference FocusDictation
        {


            get
            {
                // the dictation opened in the player, else the one selected in the contents list
                if (playButtonOperation.PlayDictationData != null) return playButtonOperation.PlayDictationData;
                // With nothing loaded in the player and no content list, the result is null rather
                // than an exception.
                return (ContentList == null) ? null : ContentList.CurrentDictation;
            }
        }

        public override Form ParentFormMain
        {
            get
            {
                return base.ParentFormMain;
            }
            set
            {
                // Forwarding is skipped while playButtonOperation is still null. Otherwise the
                // player receives the form as both ParentFormMain and ParentForm.
                base.ParentFormMain = value;
                if (null != playButtonOperation)
                {
                    playButtonOperation.ParentFormMain = value;
                    playButtonOperation.ParentForm = value;
                }
            }
        }

        /// <summary>
        /// 処理対象となっているﾃﾞｨｸﾃｰｼｮﾝがあるかを
        /// チェックする
        /// </summary>
        public bool FocusDictationCheck
        {
            get
            {
                if (null == FocusDictation)
                {
                    return false;
                }

                return true;
            }
        }


        #endregion プロパティ

        #region メソッド

        #region 再生系
        /// <summary>
        /// 再生停止ﾁｪｯｸ
        /// </summary>
        public bool PlayStopCheck()
        {
            // The command is off when nothing is loaded (Undef) or when the position has reached
            // the duration, for example position 5000 of duration 5000. Otherwise the answer is
            // whether a focus dictation exists.
            if (playButtonOperation.State == PlayerState.Undef)
            {
                return false;
            }
            if (playButtonOperation.Position >= playButtonOperation.Duration)
            {
                return false;
            }

            return FocusDictationCheck;
        }

        /// <summary>
        /// 早送りﾁｪｯｸ
        /// </summary>
        public bool FastForwardCheck()
        {

            //Wait while Playback/Pause
            if ((PlayerState.Undef == playButtonOperation.State) || (PlayerState.Stopped == playButtonOperation.State))
            {
                // Undef and Stopped both disable fast-forward. Any other state, such as Playing or
                // Paused, falls through to the focus-dictation test.
                return false;
            }


            return FocusDictationCheck;


        }
        /// <summary>
        /// 巻き戻しﾁｪｯｸ
        /// </summary>
        public bool RewindCheck()
        {
            //Wait while Playback/Pause
            if ((PlayerState.Undef == playButtonOperation.State) || (PlayerState.Stopped == playButtonOperation.State))
            {
                // Uses the same state gate as FastForwardCheck.
                return false;
            }

            return FocusDictationCheck;
        }

        #endregion

        #region Index

        /// <summary>
        /// 次の位置へﾁｪｯｸ
        /// </summary>
        public bool NextIndexMarkCheck()
        {
            // The player's can-move answer is fetched before the state test. It only counts when
            // the state is neither Undef nor WaitForPlay.
            bool check = playButtonOperation.IsExecuteMoveNextIndexMark();

            if ((PlayerState.Undef == playButtonOperation.State) || (PlayerState.WaitForPlay == playButtonOperation.State))
            {
                return false;
            }

            // A usable state, a focus dictation and a reachable next index mark must all hold.
            return FocusDictationCheck && check;
        }

        /// <summary>
        /// 前の位置へﾁｪｯｸ
        /// </summary>
        public bool PreviousIndexMarkCheck()
        {
            bool check = playButtonOperation.IsExecuteMovePreviousIndexMark();

            if ((PlayerState.Undef == playButtonOperation.State) || (PlayerState.WaitForPlay == playButtonOperation.State))
            {
                return false;
            }

            return FocusDictationCheck && check;
        }
        /// <summary>
        /// 現在のインデックスｲﾝｾｯﾄﾁｪｯｸ
        /// </summary>
        public bool InsertIndexMarkCheck()
        {

            // データ漏えい制御状態
            if (DataLossPrevention.Enables)
            {
                // While DataLossPrevention.Enables is set, index marks cannot be inserted in any
                // player state.
                return false;
            }

            DictationReference dictation = this.FocusDictation;

            bool check = true;
            if (PlayerState.Undef == playButtonOperation.State ||
                PlayerState.Stopped == playButtonOperation.State)
            {
                check = false;
            }

            // Stopped also blocks insertion here, whereas the index and verbal-comment navigation
            // checks block only Undef and WaitForPlay.
            return FocusDictationCheck && check && playButtonOperation.IsExecuteAddIndexMark();
        }

        /// <summary>
        /// 現在のインデックスﾏｰｸ削除ﾁｪｯｸ
        /// </summary>
        public bool DeleteIndexMarkCheck()
        {

            // データ漏えい制御状態
            if (DataLossPrevention.Enables)
            {
                return false;
            }

            DictationReference dictation = this.FocusDictation;

            bool check = true;
            if (PlayerState.Undef == playButtonOperation.State ||
                PlayerState.Stopped == playButtonOperation.State)
            {
                check = false;
            }

            // Uses the same rules as InsertIndexMarkCheck, with the player's remove-mark answer in
            // place of the add-mark answer.
            return check && playButtonOperation.IsExecuteRemoveIndexMark() && FocusDictationCheck;
        }

        /// <summary>
        /// 次の指示者コメントへﾁｪｯｸ
        /// </summary>
        public bool NextVerbalCommentCheck()
        {
            bool check = playButtonOperation.IsExecuteMoveNextVerbalComment();

            if (PlayerState.Undef == playButtonOperation.State || PlayerState.WaitForPlay == playButtonOperation.State)
            {


                return false;
            }



            // A usable state, a focus dictation and the player's next-comment answer must all
            // hold.
            return FocusDictationCheck && check;
        }

        /// <summary>
        /// 前の指示者コメントへﾁｪｯｸ
        /// </summary>
        public bool PreviousVerbalCommentCheck()
        {
            bool check = playButtonOperation.IsExecuteMovePreviousVerbalComment();

            if (PlayerState.Undef == playButtonOperation.State || PlayerState.WaitForPlay == playButtonOperation.State)
            {
                return false;
            }

            return FocusDictationCheck && check;
        }

        /// <summary>
        /// すべての指示者コメント表示ﾁｪｯｸ
        /// </summary>
        public bool ViewAllIndexMarkCheck()
        {
            DictationReference dictation = this.FocusDictation;
            // With zero index marks, viewing them is disabled. IndexMarks must be non-null here,
            // or reading Length throws.
            if (0 == playButtonOperation.IndexMarks.Length)
            {
                return false;
            }

            return FocusDictationCheck;
        }

        /// <summary>
        /// 指示者コメント視聴ﾁｪｯｸ
        /// </summary>
        public bool DictationInstructionCheck()
        {
            // This check has no player-state gate. Only the player's answer and the presence of a
            // focus dictation decide.
            bool check = playButtonOperation.IsExecuteChangeInstructionCommentPlay();

            return FocusDictationCheck && check;
        }

        #endregion

        /// <summary>
        /// A new delegate instance still removes the earlier subscription, because delegate
        /// equality compares target and method. Any exception is swallowed, including one from a
        /// null fileOperation when the constructor returned early, so Dispose does not throw.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                fileOperation.ItemChanged -= new ItemStatusChangedEventHandler(fileOperation_ItemChanged);
                playButtonOperation.Dispose();
            }
            catch (Exception)
            {
            }
        }

        #region 予約用

        /// <summary>
        /// ﾃﾞｨｸﾃｰｼｮﾝを開く
        /// PlayStationの再生ｾｸｼｮﾝでのみ用いられる
        /// ﾒｲﾝ画面を親に持つ為、他の再生画面では使用できない
        /// </summary>
        public override void OpenDictation()
        {
            Log.Output(Log.LogType.Info, "PlayEventOperation", "OpenDictation", "メソッドがコールされた。");

            // フォルダの取得
            DSS.FolderLib.FolderReference tmpfolder = null;

            tmpfolder = folder;


            // Every early exit calls StopPlayButtonBlink before returning.
            if (null == tmpfolder)
            {
                PlayButtonEventOperation.StopPlayButtonBlink(); //Unity対策
                return;
            }


            // ディクテーションの取得
            DSS.DictationLib.DictationReference tmptdictation = null;
            bool isCloseDictation = false;

            tmptdictation = this.dictation;

            // エディタによる編集中ﾌｧｲﾙが再生対象かﾁｪｯｸする
            if (playButtonOperation.IsEditing(tmptdictation))
            {
                PlayButtonEventOperation.StopPlayButtonBlink(); //Unity対策
                // 編集中ﾌｧｲﾙの再生の場合は処理を抜ける
                return;
            }

            bool isSameDictation = false;
            // This decides whether the request targets the dictation already loaded. For example,
            // with ID 7 playing at position 3000, opening ID 9 or a null target stores 7 and 3000
            // in selectedDictationID and selectedPosition. Opening ID 7 sets isSameDictation
            // instead.
            if (null != playButtonOperation.PlayDictationData)
            {
                if (null == tmptdictation || tmptdictation.ObjectID != playButtonOperation.PlayDictationData.ObjectID)
                {
                    // 再生位置を記憶
                    selectedPosition = playButtonOperation.Position;
                    selectedDictationID = playButtonOperation.PlayDictationData.ObjectID;
                }
                else
                {
                    isSameDictation = true;
                }
            }

            if (isCloseDictation)
            {
                playButtonOperation.CloseDictation();
            }

            // If the player already holds the same dictation in any state other than Undef, the
            // method returns without reloading or reinitialising the player.
            if (isSameDictation && playButtonOperation.State != PlayerState.Undef)
            {
                PlayButtonEventOperation.StopPlayButtonBlink(); //Unity対策
                return;
            }

            // The player receives the folder and dictation read above and is then initialised.
            // passComment starts empty and is passed by ref, so Initialize can write to it.
            playButtonOperation.Folder = tmpfolder;
            playButtonOperation.PlayDictationData = tmptdictation;


            string passComment = "";
            playButtonOperation.Initialize(ref passComment, false);
        }

        /// <summary>
        /// ﾃﾞｨｸﾃｰｼｮﾝを開く
        /// PlayStationの再生ｾｸｼｮﾝでのみ用いられる
        /// ﾒｲﾝ画面を親に持つ為、他の再生画面では使用できない
        /// </summary>
        public override void ReOpenDictation()
        {
            Log.Output(Log.LogType.Info, "PlayEventOperation", "ReOpenDictation", "メソッドがコールされた。");

            // フォルダの取得
            DSS.FolderLib.FolderReference tmpfolder = null;

            tmpfolder = folder;
            if (null == tmpfolder)
            {
                PlayButtonEventOperation.StopPlayButtonBlink(); //Unity対策
                return;
            }


            // ディクテーションの取得
            DSS.DictationLib.DictationReference tmptdictation = null;

            tmptdictation = this.dictation;

            // エディタによる編集中ﾌｧｲﾙが再生対象かﾁｪｯｸする
            if (playButtonOperation.OpenMode == OpenMode.Editor || playButtonOperation.OpenMode == OpenMode.EditorDocument)
            {
                // Unlike OpenDictation, which asks whether the target dictation is being edited,
                // this test uses the player's OpenMode (Editor or EditorDocument).
                PlayButtonEventOperation.StopPlayButtonBlink(); //Unity対策
                // 編集中ﾌｧｲﾙの再生の場合は処理を抜ける
                return;
            }

            if (null != playButtonOperation.PlayDictationData)
            {
                if (null == tmptdictation || tmptdictation.ObjectID != playButtonOperation.PlayDictationData.ObjectID)
                {
                    // 再生位置を記憶
                    selectedPosition = playButtonOperation.Position;
                    selectedDictationID = playButtonOperation.PlayDictationData.ObjectID;
                }
            }

            // The current dictation is always closed before loading, even when the target has the
            // same ObjectID, so the same dictation is opened afresh. OpenDictation instead returns
            // early in that case.
            playButtonOperation.CloseDictation();

            playButtonOperation.Folder = tmpfolder;
            playButtonOperation.PlayDictationData = tmptdictation;


            string passComment = "";
            // On this path the blink is also stopped just before Initialize.
            PlayButtonEventOperation.StopPlayButtonBlink(); //Unity対策
            playButtonOperation.Initialize(ref passComment, false);
        }

        /// <summary>
        /// ディクテーションQuality判定
        /// </summary>
        public bool QualityCheck(DSS.DictationLib.DictationReference dictation)
        {
            // Null and DssQuality.Low both fail. Any other quality passes.
            if (null == dictation)
            {
                return false;
            }

            if (dictation.QualityDetail.Quality == DssQuality.Low)
            {
                return false;
            }

            return true;
        }

        #endregion 予約用

        #region 再生状態制御用


        /// <summary>
        /// ﾌﾟﾚｲﾎﾞﾀﾝの状態が更新されたときに発生するｲﾍﾞﾝﾄを捕捉する
        /// </summary>
        void playButtonOperation_SpeedValueChanged(object sender, ValueChangedEventArgs e)
        {

            // Status slot 1 shows the formatted speed only while Playing. In other states the
            // status bar is left unchanged here.
            if (playButtonOperation.State == PlayerState.Playing)
            {
                // 再生速度をセット
                String speed = string.Format(Glossary.GetString(1497), playButtonOperation.SpeedInitValue);
                if (null != StatusStripBar) StatusStripBar.SetText(1, speed);
            }


        }

        /// <summary>
        /// ﾌﾟﾚｲﾎﾞﾀﾝの状態が更新されたときに発生するｲﾍﾞﾝﾄを捕捉する
        /// </summary>
        public void playButtonOperation_UpdateStateWrapper(Object sender, EventArgs e)
        {

            // When a scan clip pauses or stops while the timer runs, the timer is stopped and, if
            // a scan is active, ChangeDictation moves to the next dictation.
            if ((PlayerState.Paused == playButtonOperation.State) || (PlayerState.Stopped == playButtonOperation.State))
            {
                // 頭出しスキャン中
                if (introTimer.Enabled)
                {
                    // 再生終了したら次のディクテーション
                    introTimer.Stop();
                    if (introScanFlag)
                    {
                        ChangeDictation();
                    }
                }
            }

            if (!introScanFlag)
            {
                if (playButtonOperation.State == PlayerState.Playing)
                {
                    // 再生速度をセット
                    String speed = string.Format(Glossary.GetString(1497), playButtonOperation.SpeedInitValue);
                }
                else
                {
                    // Outside a scan, any state other than Playing resets the status bar to its
                    // default text.
                    if (null != StatusStripBar) StatusStripBar.SetDefaultStatus();
                }

            }
            PlayStopCheck();
        }

        #endregion 再生状態制御用

        #region 頭だしスキャン用

        // 頭出しスキャンモード 開始要求受け付け
        /// <summary>
        /// 頭出しスキャンONイベント
        /// </summary>
        public void playButtonOperation_introScanStop(bool playStop)
        {
            // 頭出しスキャンOFF
            introStop(playStop);
        }

        // 次のディクテーションを再生する
        /// <summary>
        /// 頭出しスキャン対象を次のディクテーションへ
        /// </summary>
        public void ChangeDictation()
        {

            // For example, with introStartIndex 3 and nowIndex 2, the increment gives 3, which
            // clears the scan flag and resets the status bar. Any other result closes the current
            // dictation instead. StatusStripBar is not null-checked on this path.
            nowIndex++;

            if (nowIndex == introStartIndex)
            {
                // 終了
                introScanFlag = false;

                StatusStripBar.SetDefaultStatus();
            }
            else
            {
                playButtonOperation.CloseDictation();
            }

        }


        /// <summary>
        /// 指定時間再生
        /// </summary>
        private void introTimer_Tick(object sender, EventArgs e)
        {
            double dummy = 5000 * playButtonOperation.SpeedInitValue;
        }

        // 頭出しスキャン中再生時初期化ハンドラ
        // 指定時間連続再生され、自動的に次のディクテーションを再生する
        /// <summary>
        /// 頭出しスキャン中再生初期化ハンドラ
        /// </summary>
        void playButtonOperation_OpenProcessEndedWrapper(object sender, EventArgs e)
        {
            // This handler ignores an open that ends with StateIsDecrypt set while the player is
            // in the Opened state.
            if (playButtonOperation.StateIsDecrypt && playButtonOperation.State == PlayerState.Opened) return;

            // This runs only during a scan. A non-zero Duration starts playback, followed by
            // either the decrypt-failure path or the monitoring timer, and a zero Duration skips
            // straight to ChangeDictation.
            if (introScanFlag && playButtonOperation.Duration != 0)
            {
                playButtonOperation.Play();

                // DecryptStatus is read after Play(). When it is false, playback is stopped, the
                // scan advances, and the flag is set back to true before the next dictation is
                // handled.
                if (false == playButtonOperation.DecryptStatus)
                {
                    // 復号化できないときはスキャン対象が別のディクテーションに行くので、ここでStopして抜ける
                    playButtonOperation.Stop();
                    ChangeDictation();
                    playButtonOperation.DecryptStatus = true;
                    return;
                }

                // 再生と監視タイマー起動
                introTimer.Start();

                // ステータスを更新する
                StatusStripBar.SetText(1, Glossary.GetString(1071));
            }
            else if (introScanFlag && playButtonOperation.Duration == 0)
            {
                // 一瞬でファイルを修得してしまう様な環境では、
                // 頭出しスキャンがまったく動かない。
                // そのためこの記述を入れ込むことで、この問題の回避を試みた
                ChangeDictation();
            }
        }
        #endregion 頭だしスキャン用
        /// <summary>
        /// Opens a given dictation for the scan. DecryptStatus is reset to true first, nothing
        /// happens unless startFolder is set, and passComment stays null for an unencrypted
        /// dictation.
        /// </summary>
        public void OpenDictation(DictationReference dictation)
        {
            Log.Output(Log.LogType.Info, "PlayEventOperation", "OpenDictation", "メソッドがコールされた");
            playButtonOperation.DecryptStatus = true;
            String passComment = null;

            if (null == startFolder)
            {
                return;
            }

			// dictation must be non-null, because IsEncrypted is read without a check. For an
			// encrypted file, the default password is looked up into passComment.
			if (dictation.IsEncrypted)
			{
				FileOperation.Instance.GetDefaultDecryptPassword(dictation, out passComment);
			}

            playButtonOperation.PlayDictationData = dictation;
            playButtonOperation.OpenDictation(dictation, passComment);
        }

        #region プロパティー
        public bool IntroScanFlag
        {
            get { return introScanFlag; }
        }
        #endregion プロパティー

        /// <summary>
        /// 頭出しスキャン終了
        /// </summary>
        /// <param name="flgStop"></param>
        public void IntroScanEnd(bool flgStop)
        {
            // Clears the timer, the scan flag and startFolder, so
            // OpenDictation(DictationReference) returns at once until startFolder is set again.
            // Playback stops only when flgStop is true.
            introTimer.Stop();

            introScanFlag = false;
            startFolder = null;

            if (flgStop)
            {
                playButtonOperation.Stop();
            }
        }


        /// <summary>
        /// デバイスフォルダ内を開いているMP3を閉じます。
        /// 削除成功時に外部プレイヤーやMP3確認ウィンドウが参照しているデータを削除できなくなります。
        /// </summary>
        public void CloseMP3InDeviceFolder()
        {
            // The dictation is closed only when a current dictation exists, it is an MP3, and the
            // player's OpenMode is neither None nor Folder. Errors are logged rather than thrown.
            try
            {
                // nullチェック
                if (null == this.PlayButtonEventOperation.CurrentDictation)
                {
                    return;
                }

                // MP3であるか
                if (DssFileFormat.Mp3 != this.PlayButtonEventOperation.CurrentDictation.FileFormat)
                {
                    return;
                }

                // 停止中 or フォルダプレイヤー起動中
                if (OpenMode.None == this.PlayButtonEventOperation.OpenMode
                    || OpenMode.Folder == this.PlayButtonEventOperation.OpenMode)
                {
                    return;
                }

                // ディクテーションを閉じる
                this.PlayButtonEventOperation.CloseDictation();
            }
            catch (Exception ex)
            {
               Log.Output(Log.LogType.Error, "PlayEventOperation", "CloseMP3InDeviceFolder", "The error occured while closing MP3 player.", ex);
            }
            
        }

        #endregion メソッド

        /// <summary>
        /// Only the first entry of e.DictationList is compared, by ObjectID, with the playing
        /// dictation. For example, a list whose first item is ID 12 updates the player only while
        /// ID 12 is playing, even if a later entry matches.
        /// </summary>
        public void fileOperation_ItemChanged(object sender, ItemStatusChangedEventArgs e)
        {
            if (null == playButtonOperation.PlayDictationData)
            {
                return;
            }

            if (null == e.DictationList || 0 == e.DictationList.Count)
            {
                return;
            }

            if (playButtonOperation.PlayDictationData.ObjectID != e.DictationList[0].ObjectID)
            {
                return;
            }

            playButtonOperation.ItemChanged(e.DictationList[0]);
        }

    }
}
