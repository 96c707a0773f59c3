using System;
using System.Threading;
using System.Timers;

namespace UAService
{
    /// <summary>
    /// Each tick checks one slice of the table, so the whole table is covered every 10 ticks,
    /// or every as many ticks as there are slices when the table holds more than 10 slices.
    /// </summary>
    class DiagnosisTimer : System.Timers.Timer
    {
        private AccountTable _clsAccountTable;      // アカウント情報保持テーブル
        private AccountQueue _clsAccountQueue;      // アカウント登録要求キュー
        private int _intProcessCounter;             // 処理回数カウンタ
        private int _intProcessCounterMax = 10;     // 最大同時処理回数
        private long _intProcessCycle = 12000;      // 診断頻度(msec)
        private int _intProcessUnit = 200;          // 診断件数
        
        public DiagnosisTimer(AccountTable  clsAccTable, AccountQueue clsAccQueue)
        {
            // 処理を組み込む
            this.Elapsed += new ElapsedEventHandler(TimerMain);

            // 処理周期を設定
            this.Interval = _intProcessCycle;

            // アカウント情報保持テーブルのインターフェース保持
            _clsAccountTable = clsAccTable;

            // アカウント登録要求キューのインターフェース保持
            _clsAccountQueue = clsAccQueue;
        }

        /// <summary>
        /// インターバルを個別に設定したタイマによる自身のメソッド
        /// アカウントの診断処理を行う
        /// </summary>
        /// <param name="sender">状態オブジェクト</param>
        /// <param name="e">状態オブジェクト</param>
        private void TimerMain(object sender, ElapsedEventArgs e)
        {
            int intStartPos;                    // 開始位置
            int intEndPos;                      // 終了位置
            AccountInfoStruct clsMonitor;       // アカウント情報

            // 開始位置と終了位置を算出
            intStartPos = _intProcessCounter * _intProcessUnit;
            // Inclusive end; e.g. counter 3 with unit 200 covers indexes 600 to 799.
            intEndPos = intStartPos + _intProcessUnit - 1;
            // 開始位置がテーブルの範囲内か確認
            if ((_clsAccountTable.Count - 1) < intStartPos)
            {
                // 配列外であればループを実行しない
                intStartPos = int.MaxValue;
            }
            // The slice is cut short when the table ends early; past its end, the start becomes
            // int.MaxValue so the loop is skipped.
            if (_clsAccountTable.Count - 1 < intEndPos)
            {
                // 終了位置までいかなければ最終行を終了位置とする
                intEndPos = _clsAccountTable.Count - 1;
            }

            // 該当の件数分処理
            for (int intCounter = intStartPos; intCounter <= intEndPos; intCounter++)
            {
                // アカウント情報を取得
                clsMonitor = _clsAccountTable[intCounter];

                // ライセンスステータスが"01"か"00"の場合、診断対象
                if (clsMonitor.Status == "01" || clsMonitor.Status == "00")
                {
                    try
                    {
                        // スレッド用のインスタンス生成
                        // 個別に診断しているスレッド用
                        DiagnosisPerson clsPersonInstance = new DiagnosisPerson(_clsAccountTable[intCounter], _clsAccountQueue);

                        // スレッドを生成
                        Thread clsThread = new Thread(new ThreadStart(clsPersonInstance.ThreadMain));
                        // One new thread per account checked, so up to 200 threads can start per
                        // tick.
                        clsThread.Name = "DiagnosisTimer - clsPersonInstance.ThreadMain";

                        // スレッドを開始する
                        clsThread.Start();
                    }
                    catch (OutOfMemoryException)
                    {
                        // メモリ不足ならスレッドを無視しループを終了する
                        break;
                    }
                }
            }
            // 処理回数カウンタを更新 - 最大を超えたら先頭から始める
            _intProcessCounter = ++_intProcessCounter % Math.Max(_intProcessCounterMax, (_clsAccountTable.Count + _intProcessUnit - 1) / _intProcessUnit);
        }
    }
}
