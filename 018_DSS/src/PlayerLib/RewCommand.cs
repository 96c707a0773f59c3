namespace DSS.PlayerLib
{
    /// <summary>
    /// 早送りの逆の値が設定された巻き戻し用の位置移送セッティングを行うクラス
    /// </summary>
    internal class RewCommand : FFCommand
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// <para>プロパティ初期化を早送りの逆として初期化</para>
        /// </summary>
        internal RewCommand()
        {
            //早送り位置変更設定情報の変更量をマイナスの更新量に変更
            this.positionChangeSettings = new PositionChangeSetting[4];
            // These mirror the fast-forward ramp with negative movements. Index 2 is overwritten
            // here too, so its effective values are 9000 ms and -16000.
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

            //再生中かどうかのフラグをfalse
            this.playing = false;
        }
    }
}
