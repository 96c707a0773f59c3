using System.Collections;
using DSS.Com;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 移動先決定イベントデータクラス
    /// </summary>
    internal class DictationMoveEventArgs
    {
        /// <summary>
        /// 移動可能かを示すフラグ、移動先と移動元のパス、移動する受信箱
        /// </summary>
        private ArrayList _arrFolderPathInfos = new ArrayList();

        /// <summary>
        /// 移動するかを表すフラグ、移動先と移動元のパス、移動する受信箱
        /// </summary>
        public ArrayList FolderPathInfos
        {
            // The list is untyped and is meant to hold FolderPathInfo structs, boxed. Unboxing an
            // entry gives a copy, so changing its fields does not change the stored entry.
            get
            {
                return this._arrFolderPathInfos;
            }
            // The setter replaces the whole list and accepts null. A new instance starts with an
            // empty list.
            set
            {
                this._arrFolderPathInfos = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DictationMoveEventArgs()
        {
        }

        /// <summary>
        /// 移動チェックを行うための、必要な情報を保持する構造体
        /// </summary>
        public struct FolderPathInfo
        {
            /// <summary>
            /// 移動可能かを示すフラグ
            /// </summary>
            public bool canMove;

            /// <summary>
            /// 移動する受信箱
            /// </summary>
            public DictationTrayFolder folder;

            /// <summary>
            /// 移動元のパス
            /// </summary>
            public string strSourceFolderPath;

            /// <summary>
            /// 移動先のパス
            /// </summary>
            public string strDestinationFolderPath;
        }
    }
}
