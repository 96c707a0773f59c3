namespace DSS.PlayerLib
{
    /// <summary>
    /// 謄送りに必要な位置移送用のセッティングを行うクラス
    /// </summary>
    internal class CueCommand : FFCommand
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// <para>プロパティ初期化を早送りと同様に初期化した後、再生機能に使用できるようにフラグを変更</para>
        /// </summary>
        internal CueCommand()
        {
            //早送りの初期化情報を構成
            this.positionChangeSettings = new PositionChangeSetting[5];

            // These are the values FFCommand writes, each level in an entry of its own: 2, 4, 8,
            // 16 and 32 s per second, stepping up every 3 s. The only difference is playing = true,
            // which makes BlockProc change the playback speed instead of jumping while stopped.
            this.positionChangeSettings[0].ElapsedTime = 0;
            this.positionChangeSettings[0].MovementPerSec = 2000;
            this.positionChangeSettings[1].ElapsedTime = 3000;
            this.positionChangeSettings[1].MovementPerSec = 4000;
            this.positionChangeSettings[2].ElapsedTime = 6000;
            this.positionChangeSettings[2].MovementPerSec = 8000;
            this.positionChangeSettings[3].ElapsedTime = 9000;
            this.positionChangeSettings[3].MovementPerSec = 16000;
            this.positionChangeSettings[4].ElapsedTime = 12000;
            this.positionChangeSettings[4].MovementPerSec = 32000;

            //再生中かどうかのフラグをtrue
            this.playing = true;
        }
    }
}
