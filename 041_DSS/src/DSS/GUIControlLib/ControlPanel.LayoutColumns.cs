namespace DSS.GUIControlLib
{
    using System.Windows.Forms;

    /// <summary> 送り出し画面＆音声再生画面で使用するButtonPanelUserControl
    /// </summary>
    public partial class ControlPanel : UserControl , ButtonInterface
    {
        /// <summary> 左側スペース </summary>
        static readonly int COL_SPACE01                     =  0;
        /// <summary> 優先モード </summary>
        static readonly int COL_PRIORITY                    =  1;
        /// <summary> コメントボタン </summary>
        static readonly int COL_INSTCOMMENT                 =  2;
        /// <summary> マイクボタン </summary>
        static readonly int COL_MIC                         =  3;
        /// <summary> 挿入ボタン </summary>
        static readonly int COL_INSERT                      =  4;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE02                     =  5;
        /// <summary> 左パーテーション </summary>
        static readonly int COL_PARTITION01                 =  6;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE03                     =  7;
        /// <summary> 録音ボタン </summary>
        static readonly int COL_RECORDING                   =  8;
        /// <summary> 音声ボタン </summary>
        static readonly int COL_VERBAL                      =  9;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE04                     = 10;
        /// <summary> 左パーテーション </summary>
        static readonly int COL_PARTITION02                 = 11;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE05                     = 12;
        /// <summary> 先頭ボタン </summary>
        static readonly int COL_BEGINNING                   = 13;
        /// <summary> 次項ボタン </summary>
        static readonly int COL_NEXT                        = 14;
        /// <summary> 巻戻しボタン </summary>
        static readonly int COL_REW                         = 15;
        /// <summary> 再生ボタン </summary>
        static readonly int COL_PLAY                        = 16;
        /// <summary> 早送りボタン </summary>
        static readonly int COL_FF                          = 17;
        /// <summary> 前項ボタン </summary>
        static readonly int COL_PREVIOUS                    = 18;
        /// <summary> 最前ボタン </summary>
        static readonly int COL_End                         = 19;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE06                     = 20;
        /// <summary> 左パーテーション </summary>
        static readonly int COL_PARTITION03                 = 21;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE07                     = 22;
        /// <summary> ユーザ設定ボタン </summary>
        static readonly int COL_USERCUSTOMIZE               = 23;
        /// <summary> バーボタン </summary>
        static readonly int COL_BAR                         = 24;
        /// <summary> 情報ボタン </summary>
        static readonly int COL_INFORMATION                 = 25;
        /// <summary> 他ボタン入り </summary>
        static readonly int COL_SETTIG                      = 26;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE08                     = 27;
        /// <summary> 左パーテーション </summary>
        static readonly int COL_PARTITION04                 = 28;
        /// <summary> 左スペース </summary>
        static readonly int COL_SPACE09                     = 29;
        /// <summary> 音量ボタン </summary>
        static readonly int COL_VOLUME                      = 30;
        /// <summary> 右スペース </summary>
        static readonly int COL_SPACE10                     = 31;
        /// <summary> ボリュームメータ </summary>
        static readonly int COL_VOLUMEMETER                 = 32;
        /// <summary> 右スペース </summary>
        static readonly int COL_SPACE11                     = 33;
        /// <summary> 速度ボタン </summary>
        static readonly int COL_SPEED                       = 34;
        /// <summary> 右スペース </summary>
        static readonly int COL_SPACE12                     = 35;
        /// <summary> 消音ボタン </summary>
        static readonly int COL_NOISE                       = 36;
        /// <summary> 右スペース </summary>
        static readonly int COL_SPACE13                     = 37;
        /// <summary> BGMボタン </summary>
        static readonly int COL_TONE                        = 38;
        /// <summary> 右スペース </summary>
        static readonly int COL_SPACE14                     = 39;
        /// <summary> 終了ボタン </summary>
        static readonly int COL_FINISH                      = 40;
        /// <summary> 右スペース </summary>
        static readonly int COL_SPACE15                     = 41;

        /// <summary> ボタン管理用構造体 </summary>
        private struct structButtonStatus
        {
            /// <summary>
            /// The button this entry tracks; it is fixed at construction because the struct exposes
            /// no setter for it.
            /// </summary>
            private ImageButton  imageButton;
            /// <summary>
            /// Visibility flag kept alongside the button so the panel can record whether its column
            /// should be shown, separate from the control's own Visible property.
            /// </summary>
            private bool         show;

            /// <summary>
            /// Every tracked button starts out visible; callers hide it afterwards through Show.
            /// </summary>
            public structButtonStatus( ImageButton button )
            {
                imageButton = button;
                show = true;
            }


            /// <summary> コントロールパネルボタン </summary>
            public ImageButton PanelButton
            {
                // Read-only access, so an entry keeps its button for its whole lifetime.
                get
                {
                    return imageButton;
                }
            }

            /// <summary> 表示 or 非表示設定 </summary>
            public bool Show
            {
                // Because this is a struct, setting Show on a copy (for example, one read out of a
                // collection or a method's return value) changes only that copy. To keep the
                // change, write the modified value back.
                set
                {
                    show = value;
                }
                // Returns only the recorded flag; it does not query the button's actual
                // visibility, so the two can differ if the button is shown or hidden directly.
                get
                {
                    return show;
                }
            }
        }

        /// <summary> キー入力状態を処理するデリゲート定義
        /// </summary>
        /// <param name="msg">Windows メッセージ</param>
        /// <param name="keyData">キー データ</param>
        /// <returns>処理した場合はtrue、処理しない場合はfalseを戻します。</returns>
        public delegate bool ProcessCmdKeyToDivertDelegate( ref Message msg, Keys keyData );
    }
}
