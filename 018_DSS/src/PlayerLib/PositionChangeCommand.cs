/*
 * Drives fast-forward, rewind and cue from a timer. Start runs BlockProc once and enables a 100 ms
 * Windows Forms timer; each tick adds 100 ms to the block and total elapsed times and runs
 * BlockProc again; End stops the timer and clears the state. At the start of each one-second
 * block, BlockProc picks the settings entry whose threshold has been reached and derives the
 * block's movement, speed and per-tick offset from it. Every BlockProc call raises ChangePosition
 * for the subscriber to apply, so a handler must be attached before Start. Subclasses only supply
 * the table and the playing flag.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.PlayerLib
{
    /// <summary>
    /// 再生位置を変更する処理を実装するクラス
    /// </summary>
    internal class PositionChangeCommand
    {
        #region 定数定義
        // 再生位置の移送処理は、WMPにフォーカスのある状態で500msの倍数の長さのintervalでキーフレームの長さ(500ms)単位で
        // 移送する→移送先に最も近いキーフレームに移送する。そのため、移送を実装する場合は送り幅として500の倍数固定で
        // 実装しないと、移送先位置がずれるという問題が発生する。
        private const int MovementUnit = 500;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 再生位置移送の間隔の監視用タイマ
        /// <para>監視のinterval設定で再生位置から一定間隔で再生位置移送の指示を行う</para>
        /// <para>再生位置移送に必要な情報は設定で行う</para>
        /// </summary>
        private System.Windows.Forms.Timer timerMove;
        /// <summary>
        /// コンポーネン
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        #region イベントデリゲート
        /// <summary>
        /// 再生位置を変更するイベントハンドラ
        /// <para>イベント内で実装した内容で再生位置を計算</para>
        /// <para>計算結果は、再生位置移送のイベント引数で値を渡す</para>
        /// </summary>
        internal event PositionChangeEventHandler ChangePosition;

        #endregion
        #region プロパティ
        /// <summary>
        /// 再生位置の移送設定情報(初期化後に設定)
        /// </summary>
        protected PositionChangeSetting[] positionChangeSettings;
        /// <summary>
        /// 総経過時間(変更時に0に設定されるもの)
        /// </summary>
        protected int totalElapsedTime;
        /// <summary>
        /// 再生中に実行される速度の変更であることを認識するためのフラグ
        /// </summary>
        protected bool playing;
        /// <summary>
        /// 再生位置移送継続に必要な状態情報(処理中に設定して参照する情報のため、参照する必要はない)
        /// </summary>
        protected PositionChangeStatus status;
        #endregion


        #region 定数定義
        /// <summary>
        /// 再生位置移送の変更処理を行う間隔で、「1000」で固定(1秒間隔)
        /// </summary>
        protected const int BlockInterval = 1000;
        #endregion

        #region 生成・消滅

        /// <summary>
        /// デフォルトのコンストラクタ
        /// <para>（通常は、このCtorを使用せずにパラメータ付Ctorを利用）</para>
        /// </summary>
        internal PositionChangeCommand()
        {
            // Creates the container and the 100 ms timer whose Tick handler drives BlockProc;
            // Start, End and the finalizer all use timerMove.
            InitializeComponent();
            //総経過時間を初期化
            this.totalElapsedTime = 0;
            //再生中の内容であることかを解析するフラグをオフ
            this.playing = false;
            //移送処理に必要な設定情報を０件に初期化
            this.positionChangeSettings = new PositionChangeSetting[0];
            //現在の設定などが格納されているクラス状態を初期化
            this.status = new PositionChangeStatus();
        }

        /// <summary>
        /// パラメータからプロパティ値初期化コンストラクタ
        /// </summary>
        /// <param name="windingSpeed">再生位置移送の移動単位定義</param>
        /// <param name="reverse">巻き戻し動作であることを示すフラグ(巻き戻しの場合はtrue)</param>
        /// <param name="play">再生中であることを示すフラグ(再生中の場合はtrue)</param>
        internal PositionChangeCommand(WindingSpeed windingSpeed, bool reverse, bool play)
        {        
                //メソッド引数/情報ログ
                PlayerLog.Info(MethodInfo.GetCurrentMethod(),
                PlayerLog.Args(windingSpeed.Level1Rate,
                                windingSpeed.Level1second,
                                    windingSpeed.Level2Rate,
                                    windingSpeed.Level2second,
                                    windingSpeed.Level3Rate,
                                    windingSpeed.Level3second,
                                    windingSpeed.Level4Rate,
                                    windingSpeed.Level4second,
                                    reverse, play));


            InitializeComponent();
            //総経過時間を初期化
            this.totalElapsedTime = 0;
            this.status = new PositionChangeStatus();
            //再生位置移送中が再生中であるかどうかを認識するフラグを設定
            this.playing = play;


            //移送処理に必要な設定情報を引数情報をもとに生成してからセット
            this.positionChangeSettings = new PositionChangeSetting[4];
            // One factor gives both scale and sign: a rate times 1000 is milliseconds moved per
            // second, negative for rewind, so rate 3 gives 3000, or -3000 when reverse is true.
            double reverse2 = (reverse) ? -1000 : PositionChangeCommand.BlockInterval;
        
            // Entry 0 applies from the start, and entries 1 to 3 take over after Level1 to Level3
            // seconds. The int cast is applied to the seconds before multiplying by 1000, so 2.5 s
            // becomes a 2000 ms threshold.
            this.positionChangeSettings[0].ElapsedTime = 0;
            // Integer division truncates towards zero, cutting each movement down to a multiple of
            // MovementUnit: 2.7 forward gives 2700 / 500 = 5, so 2500, and reversed gives -2500. A
            // rate below 0.5 gives 0, which Initialize would reject and which BlockProc's
            // selection skips for entries 1 to 3.
            this.positionChangeSettings[0].MovementPerSec = (int)(windingSpeed.Level1Rate * reverse2) / MovementUnit * MovementUnit;
            this.positionChangeSettings[1].ElapsedTime = (int)windingSpeed.Level1second * PositionChangeCommand.BlockInterval;
            this.positionChangeSettings[1].MovementPerSec = (int)(windingSpeed.Level2Rate * reverse2) / MovementUnit * MovementUnit;
            this.positionChangeSettings[2].ElapsedTime = (int)windingSpeed.Level2second * PositionChangeCommand.BlockInterval;
            this.positionChangeSettings[2].MovementPerSec = (int)(windingSpeed.Level3Rate * reverse2) / MovementUnit * MovementUnit;
            this.positionChangeSettings[3].ElapsedTime = (int)windingSpeed.Level3second * PositionChangeCommand.BlockInterval;
            this.positionChangeSettings[3].MovementPerSec = (int)(windingSpeed.Level4Rate * reverse2) / MovementUnit * MovementUnit;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~PositionChangeCommand()
        {
            //終了状態
            this.End();
            //コンポーネントが生成されていた場合は破棄
            if (null != this.components)
            {
                //生成済みの場合はdispose
                this.components.Dispose();
                //生成済みの場合はdisposeしてnullに設定
                this.components = null;
            }
        }
        #endregion
        #region パブリック メソッド
        /// <summary>
        /// 再生位置移送処理を初期化する
        /// </summary>
        /// <param name="playing">再生中であるかどうかを認識するフラグ(再生中はtrue)</param>
        /// <param name="settings">再生位置移送処理の１件(１ブロック)の情報定義</param>
        /// <returns></returns>
        internal virtual ResultCode Initialize(bool playing, PositionChangeSetting[] settings)
        {
            // The whole array is validated before anything is stored, so a rejected call keeps the
            // previous flag and table. On success the caller's array itself is kept rather than a
            // copy, so later edits to it affect running blocks.
            if ((null == settings) || (0 == settings.Length))
            {
                //移送設定情報がない、引数異常の場合は異常終了
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), ((int)ResultCode.InvalidArgument).ToString());
                return ResultCode.InvalidArgument;
            }
            for (int i = 0; i < settings.Length; i++)
            {
                // Each movement must be nonzero and divisible by 500: 500 and -1500 pass, 750
                // fails. This is the same grid the parameter constructor rounds to.
                if ((0 == settings[i].MovementPerSec) || (0 != (settings[i].MovementPerSec % MovementUnit)))
                {
                    //移送設定情報の秒間の移送量が0もしくは移送量が不正の場合の場合は異常終了
                    PlayerLog.Error(MethodInfo.GetCurrentMethod(), ((int)ResultCode.InvalidArgument).ToString());
                    return ResultCode.InvalidArgument;
                }
            }
            //再生中を認識する状態情報を設定
            this.playing = playing;
            //移送処理の設定情報を設定情報にセット
            this.positionChangeSettings = settings;
            //正常終了
            return ResultCode.Success;
        }

        /// <summary>
        /// 再生位置移送を開始させる
        /// </summary>
        /// <returns>成功:Success,失敗:ErrorCode</returns>
        internal virtual ResultCode Start()
        {
            //移送設定情報が正しく設定されているかどうか、再生位置移送処理が設定されているかどうかを確認
            if ((null == this.ChangePosition) || (null == this.positionChangeSettings) || (0 == this.positionChangeSettings.Length))
            {
                // BlockProc raises ChangePosition without a null check and indexes the table, so
                // Start returns Fail instead of enabling the timer when either is missing.
                PlayerLog.Error(MethodInfo.GetCurrentMethod(), ((int)ResultCode.Fail).ToString());
                return ResultCode.Fail;
            }

            //秒単位での処理
            this.BlockProc();
            //再生位置移送の監視タイマを設定し開始
            this.timerMove.Enabled = true;
            //正常終了
            return ResultCode.Success;

        }

        /// <summary>
        /// 再生位置移送処理の状態情報を初期化する
        /// </summary>
        /// <returns>成功:Success,失敗:ErrorCode</returns>
        internal virtual ResultCode Reset()
        {
            //総経過時間をリセット
            this.totalElapsedTime = 0;
            //１ブロック単位の処理での経過時間(１秒程度)をリセット
            this.status.ElapsedTimeInBlock = 0;
            //正常終了
            return ResultCode.Success;
        }

        /// <summary>
        /// 再生位置移送を停止させる
        /// </summary>
        /// <returns>成功:Success,失敗:ErrorCode</returns>
        internal virtual ResultCode End()
        {
            //再生位置移送で使用するタイマの監視を停止
            this.timerMove.Enabled = false;
            //再生位置移送処理の総経過時間をリセット
            this.totalElapsedTime = 0;
            //再生位置移送処理の状態情報全てをリセット
            this.status = new PositionChangeStatus();
            //正常終了
            return ResultCode.Success;
        }
        #endregion




        #region プライベート　メソッド
        /// <summary>
        /// 再生位置移送の１ブロック(１秒)の位置変更処理を開始させる
        /// </summary>
        /// <returns>成功:Success,失敗:ErrorCode</returns>
        internal virtual ResultCode BlockProc()
        {
            //１ブロック前の実施位置状態を基準データとして一度記憶
            PositionChangeStatus prev = this.status;
            //現在の状態情報と経過時間をもとに位置変更のための解析計算を実施し
            //１ブロック(1秒)単位で再生位置変更に必要な情報を予め作成しておく

            //総経過時間が0、もしくは１ブロック間隔以上
            if ((0 == this.totalElapsedTime) || (this.status.ElapsedTimeInBlock >= PositionChangeCommand.BlockInterval))
            {
                //設定情報件数は２件以上
                int index = this.positionChangeSettings.Length - 1;
                // Scans from the last entry down and stops at the first one with a nonzero
                // movement whose threshold totalElapsedTime has reached. Entry 0 is never tested
                // and serves as the fallback. With thresholds 0, 3000, 6000 and 9000 and a total
                // of 6500 ms, index 3 fails and index 2 is chosen.
                for (; index > 0; index--)
                {
                    //有効な設定情報かつ
                    //設定情報の秒数よりも総経過時間の秒数が変更済みの場合はその設定情報で用いる
                    if ((this.positionChangeSettings[index].MovementPerSec != 0) && (this.totalElapsedTime >= this.positionChangeSettings[index].ElapsedTime))
                    {
                        break;
                    }
                }
                // A block always starts at relative position 0 and ends one second's movement
                // later. For playing commands the speed is |move| / 1000 below 2000 (1500 gives
                // 1.5), and is capped at 2.0 from 2000 up.
                this.status.SettingIndex = index;
                //1ブロックでの経過時間は0で開始
                this.status.ElapsedTimeInBlock = 0;
                //位置移動の開始時は位置変更は必要ないため開始位置は0
                this.status.BlockStartPosition = 0;
                //位置移動後の位置情報を設定
                this.status.BlockEndPosition = this.positionChangeSettings[index].MovementPerSec;
                //位置移動のオフセットは0
                this.status.OffsetPosition = 0;
                //再生速度は0
                this.status.PlaySpeed = 0d;

                //位置移動に必要な移動量を記憶(以降は位置move量)
                int move = this.positionChangeSettings[index].MovementPerSec;
                //再生中と再生中で時に共通しているかどうかを認識するフラグで処理が分割
                if (this.playing)
                {
                    //再生中の場合は再生速度を変更
                    if (Math.Abs(move) < 2000)
                    {
                        //２秒間の移動量が2000未満の場合は等倍から２倍速まで通常再生速度で移動
                        this.status.PlaySpeed = Math.Abs(move) / 1000d;
                    }
                    else
                    {
                        //２秒間の移動量が2000以上の場合は２倍速で再生を指定
                        this.status.PlaySpeed = 2d;
                    }
                }
                // Movement above 2000, any backward movement, or any stopped command gets a
                // per-tick offset: the block span scaled by the 100 ms interval. A move of 4000
                // gives 4000 × 100 / 1000 = 400, so ten ticks cover 4000. A stopped command passes
                // this offset as PlayRelativePosition on its ticks. A fast playing command passes
                // it as OffsetForDisplay with EnableDisplayPosition set.
                if ((move > 2000) || (move < 0) || (!this.playing))
                {
                    //2秒間の移動量が2000以上は早送りもしくは巻き戻しのため、再生位置にオフセット位置を設定
                    //が、再生中でもない場合は初期化で0しか渡せないため既存の変更後の位置をそのまま現在のオフセット位置に退避
                    this.status.OffsetPosition =  (this.status.BlockEndPosition - this.status.BlockStartPosition) * this.timerMove.Interval / PositionChangeCommand.BlockInterval;
                }
            }

            //位置変更のイベント引数インスタンス
            PositionChangeEventArgs args = new PositionChangeEventArgs();
            //再生中かどうか
            if (this.playing)
            {
                //再生速度を2000未満になるような移動量(位置変更量)を指定した場合は等倍から２倍速で再生
                if ((this.positionChangeSettings[this.status.SettingIndex].MovementPerSec > 2000) ||
                    (this.positionChangeSettings[this.status.SettingIndex].MovementPerSec < 0))
                {
                    //早送りもしくは巻き戻し時の位置移送は2秒分の移動量を最初に一回だけ実施
                    if (0 == this.status.ElapsedTimeInBlock)
                    {
                        //前回ブロック実行時のオフセット位置を表示位置に指定
                        args.OffsetForDisplay = prev.OffsetPosition;
                    }
                    else
                    {
                        //最後の処理で１秒足されているため現在のオフセット位置をそのまま指定
                        args.OffsetForDisplay = this.status.OffsetPosition;
                    }
                    //オフセット位置に設定する値を指定できるようにするフラグ有効化
                    args.EnableDisplayPosition = true;
                }
                // ElapsedTimeInBlock is 0 only on the call that opened the block, because ticks
                // add 100, so a playing command sends SpeedRate and SetPlay once per second. A
                // relative position is added only for backward movement, since BlockStartPosition
                // is 0 and exceeds BlockEndPosition only when the movement is negative.
                if (0 == this.status.ElapsedTimeInBlock)
                {
                    //1ブロック後の経過時間が0秒の場合は以下を実施

                    if (this.status.BlockStartPosition > this.status.BlockEndPosition)
                    {
                        //位置移動処理前から位置移動後の方の位置が小さくなっている場合
                        //位置移動後の値を設定
                        args.PlayRelativePosition = this.status.BlockEndPosition;
                    }

                    //再生速度も設定(速度計算は１秒ごとの移動量をseconds配列に対して分単位の倍率を計算して再生速度に変更)
                    args.SpeedRate = this.status.PlaySpeed;
                    //位置変更算出処理で算出した値を再生位置に反映するためのフラグ(OnPlay/OnCurrentChanged両方を実行しないといけないため双方を実施)
                    args.SetPlay = true;
                }
            }
            else
            {
                //停止中に実施する場合は以下を実施

                //初回の処理時(ブロック内の経過時間が0ミリ秒)の時は移動量の処理が終了しているため
                //1ブロック前にの値として記憶している値を引数値として指定
                if (0 == this.status.ElapsedTimeInBlock)
                {
                    //１ブロック前のオフセット位置を変更後の位置として指定
                    args.PlayRelativePosition = prev.OffsetPosition;
                }
                else
                {
                    //最後の処理で１秒足されているため現在状態情報のオフセット位置を変更後の位置として指定
                    args.PlayRelativePosition = this.status.OffsetPosition;
                }
                //VBT上での位置移送処理を行うための実施フラグを設定
                args.SetPlay = true;
            }

            //再生位置を変更するイベントを実施
            this.ChangePosition(this, args);

            //正常終了
            return ResultCode.Success;
        }

        /// <summary>
        /// 再生位置移送処理の１秒のブロック処理の監視タイマイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void timerMove_Tick(object sender, System.EventArgs e)
        {
            //ブロック内の経過時間＋タイマの監視間隔(ミリ秒)
            this.status.ElapsedTimeInBlock += this.timerMove.Interval;
            //総経過時間＋タイマの監視間隔(ミリ秒)
            this.totalElapsedTime += this.timerMove.Interval;
            // The cap keeps the counter bounded during a long hold. It stays at or above every
            // threshold up to 100 s, so the last reachable entry keeps being chosen, and a
            // threshold above 100 000 ms is never reached.
            if (this.totalElapsedTime > 100000)
            {
                //総経過時間が100,000ミリ秒(100秒)を超える場合は丸めて100,000ミリ秒にする
                this.totalElapsedTime = 100000;
            }
            //再生位置移動ブロック処理(状態情報の変更や位置変更を反映する処理)
            this.BlockProc();
        }
        #endregion
        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerMove = new System.Windows.Forms.Timer(this.components);
            // 
            // timerMove
            // 
            this.timerMove.Interval = 100;
            this.timerMove.Tick += new System.EventHandler(this.timerMove_Tick);

        }
    }
}
