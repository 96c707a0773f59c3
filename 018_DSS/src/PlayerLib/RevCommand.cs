namespace DSS.PlayerLib
{
    /// <summary>
    /// 早送りの逆の値が設定された謄送り用の位置移送セッティングを行うクラス
    /// </summary>
    internal class RevCommand : FFCommand
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// <para>プロパティ初期化を早送りの逆として初期化</para>
        /// </summary>
        internal RevCommand()
        {
            //早送り位置変更設定情報の変更量をマイナスの更新量に変更
            this.positionChangeSettings = new PositionChangeSetting[4];
            // This is the rewind ramp with playing = true. Any negative movement takes the offset
            // path in BlockProc, and the playback speed is capped at 2.
            this.positionChangeSettings[0].ElapsedTime = 0;
            this.positionChangeSettings[0].MovementPerSec = -2000;
            this.positionChangeSettings[1].ElapsedTime = 3000;
            this.positionChangeSettings[1].MovementPerSec = -4000;
            this.positionChangeSettings[2].ElapsedTime = 6000;
            this.positionChangeSettings[2].MovementPerSec = -8000;
            this.positionChangeSettings[2].ElapsedTime = 9000;
            this.positionChangeSettings[2].MovementPerSec = -16000;
            this.positionChangeSettings[3].ElapsedTime = 12000;
            this.positionChangeSettings[3].MovementPerSec = -32000;

            //再生中かどうかのフラグをtrue
            this.playing = true;
        }
    }
}
