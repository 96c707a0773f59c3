using DSS.Com;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 移動先の選択イベントのイベントデータクラス
    /// </summary>
    public class MoveEventArgs
    {
        /// <summary>
        /// 移動するかを表すフラグ
        /// </summary>
        private bool isMove;

        /// <summary>
        /// 移動するかを表すフラグのプロパティ
        /// </summary>
        public bool Move
        {
            // This is a plain flag with no side effects, and it stays false until a handler sets
            // it.
            get
            {
                return this.isMove;
            }
            set
            {
                this.isMove = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MoveEventArgs()
        {
        }
    }
}
