/*
 * A ListView that lets the user edit a cell by laying a ComboBox or Button over it. The control
 * comes from that column's header. A mouse press on the row that is already selected finds the
 * clicked subitem's column index and, for either header type, adds the header's control to this
 * list, places it over the cell, hooks its event and records the subitem and header. That pair of
 * fields is the shared state: it is set together on start and cleared together on end. Scroll
 * messages move the control to follow the cell, while a selection change, losing focus,
 * TerminateCustomDrawing or a finished edit hide it. A finished edit writes its text back to the
 * subitem and raises ItemValueChanged only when the text really changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// ListViewEx
    ///		'Details' 表示の場合限定でオーナードローを可能にした ListView
    ///		対応しているコントロールは ComboBox と Button
    /// </summary>
    public class ListViewEx : ListView
    {
        #region Constant (Win32定数)
        private const int WM_HSCROLL = 0x0114;      //Horizontal Scroll (アイテムが多くて、水平スクロールバーが表示された時の動作に対応)
        private const int WM_VSCROLL = 0x0115;      //Vertical Scroll (アイテムが多くて、垂直スクロールバーが表示された時の動作に対応)
        /// <summary>
        /// Compared with the low 16 bits of WParam in WndProc, and only for vertical scrolling,
        /// where it triggers a full repaint.
        /// </summary>
        private const uint SB_ENDSCROLL = 8;        //スクロールの終端に来た時の動作に対応
        #endregion
        #region Member Variable (メンバ変数)
        /// <summary>
        /// Kept in a field so the image list stays referenced while it serves as SmallImageList for
        /// the whole life of the control.
        /// </summary>
        private ImageList _imglstBlank = null;
        /// <summary>
        /// Non-null only while an overlay control is showing, and always set or cleared together
        /// with _objSelectedSubItem, so every handler tests both before acting.
        /// </summary>
        private ColumnHeader _clmSelectedHeader = null;                       //選択中の行のサブアイテムに対応したコルムヘッダ
        /// <summary>
        /// The cell being edited; its Bounds are read again on every scroll message, so the overlay
        /// follows the cell's current on-screen position.
        /// </summary>
        private ListViewItem.ListViewSubItem _objSelectedSubItem = null;      //選択中の行のサブアイテム
        #endregion
        #region Event (イベント)
        /// <summary>
        /// Invoked from the combo and button paths only when the subitem's text differs from what
        /// it held before the edit.
        /// </summary>
        private EventHandler _evtItemValueChanged = null;//ComboBox AND ListViewButton

        /// <summary>
        /// Explicit accessors store subscribers in the private delegate, so only this class can
        /// raise the event.
        /// </summary>
        public event EventHandler ItemValueChanged
        {
            add { this._evtItemValueChanged += value; }
            remove { this._evtItemValueChanged -= value; }
        }
        #endregion


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListViewEx()
        {
            //ベースクラスのデフォルトを書き換える
            this.FullRowSelect = true;      //行選択を規定値に
            // With single selection, SelectedItems[0] in the mouse handler is the only selected
            // row.
            this.MultiSelect = false;       //複数選択不可
            this.HideSelection = false;      //Focusが無くなっても、背景色が付いたまま

            //小さなイメージリストを作成 (カラム幅をサブアイテムを編集できるコントロールと同じ程度まで減らすために必要)
            this._imglstBlank = new ImageList();
            // The 1-pixel width keeps the unused image area at almost no width, and the 20-pixel
            // height sets how tall each row is drawn.
            this._imglstBlank.ImageSize = new Size(1, 20);
            this.SmallImageList = this._imglstBlank;    //これをしないと、アイテムの高さが大きくなる
            this._imglstBlank.ColorDepth = ColorDepth.Depth32Bit;      //これをしないと、アイテムの箇所によって、背景色が明暗する

            //イベント
            this.MouseDown += this.ListViewEx_MouseDown;
            // Each subscription here ends any open edit, so an editor never stays over a row that
            // is no longer selected or after focus moves away.
            this.SelectedIndexChanged += this.ListViewEx_SelectedIndexChanged;
            this.Leave += this.ListViewEx_Leave;
            // Cancels every drag of a column divider, so column widths and the cell bounds used
            // for placing editors stay fixed.
            this.ColumnWidthChanging += this.ListView_ColumnWidthChanging; //列幅固定
        }
        #endregion
        #region Single Class Variable

        /// <summary>
        /// Sequential layout makes the fields marshal in declared order, so the struct can be
        /// passed by reference to GetScrollBarInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLBARINFO
        {
            public int cbSize;
            public Rectangle rcScrollBar;
            public int dxyLineButton;
            public int xyThumbTop;
            public int xyThumbBottom;
            public int reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public int[] rgstate;
        }
        #endregion
        #region DLLImports
        [DllImport("user32.dll")]
        static extern int GetScrollBarInfo(IntPtr hWnd, uint idObject, ref SCROLLBARINFO stScrollBarInfo);
        #endregion

        #region Publicメソッド

        /// <summary>
        /// メンバ変数の「_clmSelectedHeader」と「_objSelectedSubItem」が両方セットされていればtrue
        /// </summary>
        public bool IsCustomDrawing()
        {
            // An edit counts as active only when both the header and the subitem are recorded.
            if (_clmSelectedHeader == null || _objSelectedSubItem == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 全てのオーナードロー中のコントロールを非表示にする
        /// </summary>
        public void TerminateCustomDrawing()
        {
            // Does nothing when no edit is active, so callers may call it at any time.
            this.DrawControlTerminate();
        }
        #endregion

        #region Privateメソッド

        #region OD

        /// <summary>
        /// オーナードロー中のコントロールを非表示にする
        /// </summary>
        private void DrawControlTerminate()
        {
            //オーナードロー情報がなければ、抜ける
            if (_clmSelectedHeader == null || _objSelectedSubItem == null)
                return;

            // The header's runtime type picks the matching hide routine, and that routine also
            // clears both state fields.
            if (_clmSelectedHeader is ListViewComboBoxColumnHeader)
            {
                this.DrawComboBoxTerminate((_clmSelectedHeader as ListViewComboBoxColumnHeader), _objSelectedSubItem);
            }
            else if (_clmSelectedHeader is ListViewButtonColumnHeader)
            {
                this.DrawButtonTerminate((_clmSelectedHeader as ListViewButtonColumnHeader), _objSelectedSubItem);
            }
        }
        #endregion

        #region コンボボックス
        /// <summary>
        /// オーナードローを開始する(ComboBox)
        /// </summary>
        /// <param name="clmHeader">コンボボックスを持ったカラムヘッダ</param>
        /// <param name="objSubItem">コンボボックスを表示したいサブアイテム</param>
        private void DrawComboBoxInitialize(ListViewComboBoxColumnHeader clmHeader, ListViewItem.ListViewSubItem objSubItem)
        {
            //コントロールを取得
            ComboBox cmb = clmHeader.ComboBox;

            //コントロールを追加
            this.Controls.Add(cmb);

            //表示するテキストの場所を決める
            int index = cmb.FindString(objSubItem.Text);
            // FindString returns -1 when no entry starts with the cell text; for example, a cell
            // reading a value not in the list shows the first entry instead.
            if (index == -1)
                index = 0;

            //表示
            cmb.SelectedIndex = index;

            //座標を決める
            int top = this.GetComboBoxTop(objSubItem.Bounds.Top, objSubItem.Bounds.Height, cmb.Height);
            // The left edge and width match the cell, and the top comes from GetComboBoxTop; for
            // example, row top 40, row height 20 and combo height 21 give 20/2 - 21/2 = 10 - 10 =
            // 0, so top = 40 with integer division.
            cmb.Location = new Point(objSubItem.Bounds.Left, top);
            cmb.Width = objSubItem.Bounds.Width;

            //サイズを決める  (手動で設定しないと、位置の設定が反映されない)
            cmb.Height = objSubItem.Bounds.Height;

            //イベント
            cmb.SelectedIndexChanged += this.ComboBox_SelectedIndexChanged;

            //表示
            cmb.Show();

            //変更対象だったサブアイテムとカラムを覚えておく
            _objSelectedSubItem = objSubItem;
            // The state is recorded only after SelectedIndex was set above. Any
            // SelectedIndexChanged raised by that assignment therefore finds the fields still null
            // and is ignored by the handler's guard.
            _clmSelectedHeader = clmHeader;

            //コンボボックスにフォーカスを合わせる (ListView側からフォーカスが外れなくなるので、ListView側からのMouseDownイベントが発生しなくなる)
            cmb.Focus();
        }


        /// <summary>
        /// オーナードローを終了する(ComboBox)
        /// </summary>
        /// <param name="clmHeader">コンボボックスを持ったカラムヘッダ</param>
        /// <param name="objSubItem">コンボボックスを表示したいサブアイテム</param>
        private void DrawComboBoxTerminate(ListViewComboBoxColumnHeader clmHeader, ListViewItem.ListViewSubItem objSubItem)
        {
            //ListView側にフォーカスを返す
            this.Focus();

            //コンボボックスを非表示
            clmHeader.ComboBox.Hide();

            //選択中のサブアイテムを解除
            _objSelectedSubItem = null;

            //選択中のカラムを解除
            _clmSelectedHeader = null;
        }
        #endregion

        #region ボタン
        /// <summary>
        /// オーナードローを開始する(Button)
        /// </summary>
        /// <param name="clmHeader">ボタンを持ったカラムヘッダ</param>
        /// <param name="objSubItem">ボタンを表示したいサブアイテム</param>
        private void DrawButtonInitialize(ListViewButtonColumnHeader clmHeader, ListViewItem.ListViewSubItem objSubItem)
        {
            //コントロールを取得
            Button btn = clmHeader.Button;

            //コントロールを追加
            this.Controls.Add(btn);

            //座標を決める
            btn.Location = new Point(objSubItem.Bounds.Right - btn.Width, objSubItem.Bounds.Top);

            //サイズを決める  (高さを手動で設定しないと、位置の設定が反映されない)
            btn.Height = objSubItem.Bounds.Height;

            //イベント
            btn.Click += this.Button_Click;

            //表示
            btn.Show();

            //変更対象だったサブアイテムとカラムを覚えておく
            _objSelectedSubItem = objSubItem;
            // Recording the button's header here is what lets Button_Click accept a later click; a
            // click with a different header recorded is ignored.
            _clmSelectedHeader = clmHeader;
        }


        /// <summary>
        /// オーナードローを終了する(Button)
        /// </summary>
        /// <param name="clmHeader">ボタンを持ったカラムヘッダ</param>
        /// <param name="objSubItem">ボタンを表示したいサブアイテム</param>
        private void DrawButtonTerminate(ListViewButtonColumnHeader clmHeader, ListViewItem.ListViewSubItem objSubItem)
        {
            //ListView側にフォーカスを返す
            this.Focus();

            //ボタンを非表示
            clmHeader.Button.Hide();

            //選択中のサブアイテムを解除
            _objSelectedSubItem = null;

            //選択中のカラムを解除
            _clmSelectedHeader = null;
        }
        #endregion

        #region コンボボックスの座標設定で使用
        /// <summary>
        /// コンボボックスを表示したい行の上枠端と、行の高さと、コンボボックスの高さから、導きだされるコンボボックスのTop座標を取得する。
        /// </summary>
        /// <param name="iRowTopPosition">行の上枠端のTop座標</param>
        /// <param name="iRowHeight">行の高さ</param>
        /// <param name="iComboBoxHeight">コンボボックスの高さ</param>
        /// <returns></returns>
        private int GetComboBoxTop(Int32 iRowTopPosition, int iRowHeight, int iComboBoxHeight)
        {
            //行の半分の高さ - コンボボックスの半分の高さ
            int iSubTop = iRowHeight / 2 - iComboBoxHeight / 2;

            //行の上枠端からのTop座標
            return iSubTop + iRowTopPosition;
        }
        #endregion
        #endregion

        #region Publicイベントメソッド

        /// <summary>
        /// イベントメソッド：WndProc
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            //横スクロールバー(WM_HSCROLL)、縦スクロールバー(WM_VSCROLL)の動作に合せて、オーナードローをする
            switch (m.Msg)
            {
                // Horizontal and vertical scrolling fall through to the same code, which moves the
                // active overlay.
                case WM_HSCROLL:
                case WM_VSCROLL:

                    // The scroll request code is in the low word of WParam; the mask drops the
                    // thumb position held in the high word.
                    uint uiScrollCode = (uint)(m.WParam.ToInt32() & 0xFFFF);

                    //縦スクロールが終了したら、再描画する
                    if (m.Msg == WM_VSCROLL && uiScrollCode == SB_ENDSCROLL)
                    {
                        // A repaint at the end of a vertical scroll redraws the rows in their new
                        // positions.
                        this.Invalidate();
                    }

                    //ボタン、コンボボックスが選択状態で無ければ、抜ける
                    if (_clmSelectedHeader == null || _objSelectedSubItem == null)
                        break;

                    //コンボボックス
                    if (_clmSelectedHeader is ListViewComboBoxColumnHeader)
                    {
                        // The same centring formula as at placement is used, recomputed from the
                        // cell's current Bounds so the combo tracks the scrolled row.
                        ComboBox cmb = (_clmSelectedHeader as ListViewComboBoxColumnHeader).ComboBox;
                        int top = this.GetComboBoxTop(_objSelectedSubItem.Bounds.Top, _objSelectedSubItem.Bounds.Height, cmb.Height);
                        cmb.Location = new Point(_objSelectedSubItem.Bounds.Left, top);
                    }

                    //ボタン
                    if (_clmSelectedHeader is ListViewButtonColumnHeader)
                    {
                        Button btn = (_clmSelectedHeader as ListViewButtonColumnHeader).Button;
                        // The button stays right-aligned in the cell: its left edge is the cell's
                        // right edge minus the button width.
                        btn.Location = new Point(_objSelectedSubItem.Bounds.Right - btn.Width, _objSelectedSubItem.Bounds.Top);
                    }

                    break;
            }
            // Every message, scroll or not, still goes to the base ListView so normal scrolling
            // and painting happen.
            base.WndProc(ref m);
        }
        #endregion

        #region Publicイベント
        /// <summary>
        /// イベント：ListViewEx_Leave
        ///		他のコントロールにフォーカスが移った時にコンボボックスが消えるようにする
        /// </summary>
        public void ListViewEx_Leave(object sender, EventArgs e)
        {
            // Focus leaving the list closes any open editor so it does not float over the list
            // unattended.
            this.DrawControlTerminate();        //オーナードローコントロールを非表示にする
        }

        /// <summary>
        /// イベント：ListViewEx_MouseDown
        ///		ListViewの項目が選択されていて、Subitemの内容がComboBoxだった場合にオーナードローを開始するように。
        /// </summary>
        public void ListViewEx_MouseDown(object sender, MouseEventArgs e)
        {
            //アイテムが一つも選択されていない場合、抜ける
            if (SelectedItems.Count == 0)
                return;

            //MouseがDownした場所に有る項目を取得する
            ListViewItem objItem = this.GetItemAt(e.X, e.Y);

            //マウスダウンした場所にアイテムがない場合、抜ける (SelectedItemsで調べても一緒ですけど)
            if (objItem == null)
                return;

            //Subitemが無い場合、抜ける
            if (objItem.SubItems.Count == 1)
                return;

            //選択されている項目がマウスダウンされた項目と異なる場合、抜ける
            if (SelectedItems[0] != objItem)
                return;

            //選択されている項目がマウスダウンされた項目と一緒だったら、オーナードローをする

            //オーナードローを終了する
            this.DrawControlTerminate();

            //押下されたサブアイテムを取得する
            ListViewItem.ListViewSubItem objSubItem = this.HitTest(e.X, e.Y).SubItem;

            //押下された列がどこだかわからないので、サブアイテムから、列を探す
            bool search = false;
            // Index stays 0 unless a match is found; the search flag, not the index, decides
            // whether to continue.
            int index = 0;
            // The loop starts at 1, so the first column, holding the item text, never gets an
            // editor.
            for (int i = 1; i < objItem.SubItems.Count; i++)
            {
                // Reference comparison finds the column of the very subitem object that HitTest
                // returned.
                if (objItem.SubItems[i] == objSubItem)
                {
                    search = true;
                    index = i;
                    break;
                }
            }

            //見つからなかった場合、抜ける
            if (search == false)
                return;

            //Columnの種類で、コンボボックス、ボタンどちらかを有効にする
            if (Columns[index] is ListViewComboBoxColumnHeader)
            {
                // The column index found above selects the header, and its type chooses the combo
                // or button editor; other columns get none.
                this.DrawComboBoxInitialize((Columns[index] as ListViewComboBoxColumnHeader), objSubItem);
            }
            else if (Columns[index] is ListViewButtonColumnHeader)
            {
                this.DrawButtonInitialize((Columns[index] as ListViewButtonColumnHeader), objSubItem);
            }
        }

        /// <summary>
        /// イベント：ListViewEx_SelectedIndexChanged
        ///		選択される行が変わったタイミングで、描画対象としているコントロールを非表示にする
        /// </summary>
        private void ListViewEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing rows ends any edit, so a hidden editor's state never points at a subitem of
            // the old row.
            this.DrawControlTerminate();        //オーナードローコントロールを非表示にする
        }

        /// <summary>
        /// イベント：ComboBox_SelectedIndexChanged
        ///		コンボボックスの値を、サブアイテムとして、表示する
        ///		ドロップダウンリストを展開して、同じ項目を選択した時にも、オーナードローを終了する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while no edit is active, such as the index set during placement, are
            // ignored.
            if (_objSelectedSubItem != null && _clmSelectedHeader != null)
            {
                // The sender is the combo that raised the event, which is the active column's
                // ComboBox.
                ComboBox obj = (ComboBox)sender;
                // 0 means the chosen entry equals the current cell text, as when the user reopens
                // the list and picks the same entry; the editor still closes, but no change event
                // is raised.
                int iSucceeded = (_objSelectedSubItem.Text == obj.Text) ? 0 : 1;
                _objSelectedSubItem.Text = obj.Text;        //サブアイテムの値をコンボボックスの値に変更

                //アイテムの値が変更されたことを外部に知らせる
                if (iSucceeded > 0 && _evtItemValueChanged != null)
                {
                    // A fresh EventArgs is passed, so listeners learn only that a value changed
                    // and must read the list to find which.
                    this._evtItemValueChanged(this, new EventArgs());
                }
                //オーナードローを終了する
                this.DrawComboBoxTerminate((_clmSelectedHeader as ListViewComboBoxColumnHeader), _objSelectedSubItem);
            }
        }

        /// <summary>
        /// イベント：Button_Click
        ///		Buttonを押下したら、アイテムが表示していた時点でのテキストをオーナーに通知する。
        ///		その時点でのテキストは表示しているSubItemで取得と、オーナー持ちの変数との2つの方法があるが、
        ///		内部で使用しているメンバ変数の「_objSelectedSubItem」を使用する方法で統一する
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            //クリックされた時点でオーナードローを呼び出している列の種類がボタンの列で無い場合、抜ける
            if (!(_clmSelectedHeader is ListViewButtonColumnHeader))
                return;

            //列ヘッダをボタンのものにキャスト
            ListViewButtonColumnHeader objHeader = (_clmSelectedHeader as ListViewButtonColumnHeader);
            //押下時の情報を格納するクラスを作る
            ListViewButtonEventArgs objButtonEventArgs = new ListViewButtonEventArgs();

            //クラスに、押下時のアイテムのテキストを渡す (Deleteボタンを押下された時点の値を、Deleteボタンの処理内容として、使用できるように)
            objButtonEventArgs.SubItemText = _objSelectedSubItem.Text;

            //ハンドラにオーナーから登録されているイベントを呼んで、処理をしてもらう
            objHeader.OnItemButtonClick(sender, objButtonEventArgs);
            // Compared before the subitem is overwritten: the header's click handler may have
            // replaced SubItemText, so a cell reading "A" set to "B" gives 1 and raises the change
            // event.
            int iSucceeded = (_objSelectedSubItem.Text == objButtonEventArgs.SubItemText) ? 0 : 1;
            //押下時の情報のオブジェクトにセットされたテキストを、ボタンで変更されたオブジェクトが表示する値として、内部のサブアイテムに表示する
            _objSelectedSubItem.Text = objButtonEventArgs.SubItemText;      //サブアイテムの値を変更するタイミングをオーナーの好きにさせる
                                                                            //アイテムの値が変更されたことを外部に知らせる
            if (iSucceeded > 0 && _evtItemValueChanged != null)
            {
                // Raised before the button is hidden, so listeners still see the edited row
                // selected.
                this._evtItemValueChanged(this, new EventArgs());
            }

            //オーナードローを終了する
            this.DrawButtonTerminate(objHeader, _objSelectedSubItem);
        }

        /// <summary>
        /// イベント：ListView_ColumnWidthChanging
        /// カラムヘッダーのドラッグで列幅が変わることを止める
        /// </summary>
        private void ListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            //  デフォルトの幅に戻す
            e.Cancel = true;
            // Cancelling and giving the column's current width as the new width keeps it at its
            // present size.
            e.NewWidth = this.Columns[e.ColumnIndex].Width;
        }
        #endregion
    }
}
