/*
 * Sets up fast-forward as a fixed four-entry table of elapsed-time thresholds in ms and positive
 * per-second movements, all multiples of 500. It clears playing, so BlockProc in
 * PositionChangeCommand moves the position itself on each tick instead of changing the playback
 * speed. The base constructor runs first, creating the timer and an empty table that is replaced
 * here.
 */
namespace DSS.PlayerLib
{
    /// <summary>
    /// 早送りを行う位置移送用のセッティングを行うクラス
    /// </summary>
    internal class FFCommand : PositionChangeCommand
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// <para>プロパティ初期化を早送りで初期化する</para>
        /// </summary>
        internal FFCommand()
        {
            //早送りの初期化情報を構成
            this.positionChangeSettings = new PositionChangeSetting[4];

            this.positionChangeSettings[0].ElapsedTime = 0;
            this.positionChangeSettings[0].MovementPerSec = 2000;
            this.positionChangeSettings[1].ElapsedTime = 3000;
            this.positionChangeSettings[1].MovementPerSec = 4000;
            this.positionChangeSettings[2].ElapsedTime = 6000;
            this.positionChangeSettings[2].MovementPerSec = 8000;
            this.positionChangeSettings[2].ElapsedTime = 9000;
            this.positionChangeSettings[2].MovementPerSec = 16000;
            this.positionChangeSettings[3].ElapsedTime = 12000;
            this.positionChangeSettings[3].MovementPerSec = 32000;

            //再生中かどうかのフラグをfalse
            this.playing = false;
        }
    }
}
