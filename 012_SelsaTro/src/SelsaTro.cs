/*
 * Wraps a DataGridView subclass in a UserControl, forwards most of its properties, methods and
 * events, and owner-draws the column headers from a list of per-column settings. Each AddColumn
 * call appends one ArrayList to aryColumnInfo next to one grid column, with fixed slots: 0 header
 * text or image, 1 filter state, 2 width, 3 column type, 4 header kind, 5 size flag, 6 reorder
 * flag, 7 filter-show flag. The handlers read those slots by column index. CellPainting draws
 * header text, images and filter icons and recomputes the header height; CellMouseDown hit-tests
 * the filter icon and sets a pressed flag, which OnColumnHeaderMouseClick turns into a
 * FilterButtonMouseClick event in place of the grid's own header click. Row selection is mirrored
 * in each row's Tag as a bool, kept in step by the SelectionChanged, MouseDown, MouseUp and
 * RowsAdded handlers and read back by the SelectedRows getter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace SelsaTro
{
    public partial class SelsaTro : UserControl
    {
        /// <summary>
        /// Width in pixels given to a column when an AddColumn overload takes no width argument.
        /// </summary>
        private const int cCOLUMNWIDTH = 100;

        /// <summary>
        /// Marker compared against a column's Tag in CellPainting; columns whose Tag equals this
        /// string keep their width when widths are rescaled after a font change.
        /// </summary>
        protected const string ColumnTagCheckBox = "This column is check box.";

        /// <summary>
        /// Width threshold in pixels. Header images and filter icons are drawn and hit-tested only
        /// when the stored width is at least this, and AdjustColumnWidth will not shrink a column
        /// that was at least this wide below it.
        /// </summary>
        private const int MinimusColumnWidthForAutoSizing = 26; //26px 21px

        /// <summary>
        /// Cleared while the SelectedRows getter re-selects rows, so dataGridView1_SelectionChanged
        /// returns at once instead of rebuilding Tags from a half-restored selection.
        /// </summary>
        private bool enableEvent = true;
        /// <summary>
        /// Turns on the filter icons: it adds the icon row to the header height, enables the icon
        /// hit test in CellMouseDown, and is required before SetColumnInfo will store a filter
        /// state.
        /// </summary>
        private bool blnFilterVisible = false;
        /// <summary>
        /// Set by CellMouseDown when a header press lands inside the filter icon and cleared when a
        /// header cell is released. While set, CellPainting uses the pushed bitmaps and
        /// OnColumnHeaderMouseClick raises FilterButtonMouseClick instead of letting the grid
        /// handle the header click.
        /// </summary>
        private bool blnFilterButtonClickF = false;
        /// <summary>
        /// Holds the grid's AllowUserToOrderColumns value as it was at the last cell press, so
        /// CellMouseUp can put it back after a press on a column that must not be reordered.
        /// </summary>
        private bool blnAllowUserToOrderColumns = false;
        /// <summary>
        /// One ArrayList of eight slots per column, appended by AddColumn together with one grid
        /// column; every handler indexes it with the grid's column index, so entry n describes grid
        /// column n.
        /// </summary>
        private ArrayList aryColumnInfo = new ArrayList();

        /// <summary>
        /// Row index of the last left press on a row that was already part of a multi-row
        /// selection; written by dataGridView1_MouseDown.
        /// </summary>
        private int downRowIndex = -1;

        /// <summary>
        /// True whenever a row's Tag may have changed since the SelectedRows getter last re-applied
        /// Tags; the getter does its re-selection pass only while this is set and clears it.
        /// </summary>
        private bool tagChange = true;
        /// <summary>
        /// When true, dataGridView1_RowsAdded gives row 0 a Tag of true and every other new row
        /// false; when false, every new row gets false.
        /// </summary>
        private bool isAutoSelectFirstRow = true;

        // iconの位置のマージン

        private const int HeaderHeightMargin = 5;


        /// <summary>
        /// The four filter icon bitmaps are taken from imageList1 in SelsaTro_Load and stay null
        /// until then. The True pair is drawn when slot 1 (filter state) is true and the False pair
        /// otherwise; Off is the normal look and On is the look while the icon is pressed.
        /// </summary>
        private Bitmap bmpConditionTrueOff;

        /// <summary>
        /// Pushed filter icon for a column whose filter state is true; loaded from imageList1 index
        /// 2.
        /// </summary>
        private Bitmap bmpConditionTrueOn;

        /// <summary>
        /// Normal filter icon for a column whose filter state is false; loaded from imageList1
        /// index 1.
        /// </summary>
        private Bitmap bmpConditionFalseOff;

        /// <summary>
        /// Pushed filter icon for a column whose filter state is false; loaded from imageList1
        /// index 3.
        /// </summary>
        private Bitmap bmpConditionFalseOn;


        /// <summary>
        /// Set by a left press on a row that already belongs to a multi-row selection and cleared
        /// by the next mouse up that reaches its end; while set, dataGridView1_SelectionChanged
        /// leaves Tags and numOfSelected untouched.
        /// </summary>
        private bool original = false;



        // filter buttonの大きさ

        private const int IconMargin = 5;
        // top,rightはitemに対して、8pix空ける

        // 高さ：32px 横幅16px

        private const int FilterIconLength = 16;

        // filter iconと、文字のマージン

        private const int TextAndFilterMargin = 2;

        //　positon
        //　Y: R- cell's top +5 
        // x:  SortIcon 20　ドロップダウンアイコン、10文字列-20　後

        private MouseButtons mbMouseButton = MouseButtons.None;

        /// <summary>
        /// Number of selected rows counted by the last full pass of dataGridView1_SelectionChanged;
        /// the SelectedRows getter re-selects tagged rows only when this is above 1.
        /// </summary>
        private int numOfSelected = 0;

        /// <summary>
        /// Font source for header measuring and drawing; CellPainting and SetHeaderText both use
        /// its Regular face.
        /// </summary>
        private FontSet fontSet;

        /// <summary>
        /// Extra pixels added to the floored font height for the header text band, and to the
        /// rounded-up text width in GetDropDownListWidth.
        /// </summary>
        private const int DropDownListMargin = 10;

        /// <summary>
        /// Header font height measured at the last header paint. It stays 0 until the first one,
        /// and 0 turns off the width rescaling in CellPainting.
        /// </summary>
        private float currentFontHeight = 0;

        /// <summary>
        /// Pixels kept free for the sort glyph when SetHeaderText decides whether header text fits;
        /// CheckDataGridSize also uses it as the height step per blank row.
        /// </summary>
        private const int SortIconLength = 20;

        /// <summary>
        /// Lower bound for the header height when no filter row is shown.
        /// </summary>
        private const int MinHeaderHeight = 22;

        /// <summary>
        /// Set only through the protected IsOnlyInformationView setter; when true, CellPainting
        /// rescales column widths after the header font height changes.
        /// </summary>
        private bool isOnlyInformationView = false;
        
        /// <summary>
        /// InitializeComponent has to run first because it creates dataGridView1 and the image
        /// list. Header visual styles are turned off so that the header border style and colours
        /// set here are not replaced by the system theme.
        /// </summary>
        public SelsaTro()
        {
            InitializeComponent();
            // Built from the control's Font at construction; a later change to Font does not reach
            // it unless a new FontSet is assigned through the FontSet property.
            fontSet = new FontSet(Font);
            this.dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Light blue-grey line colour for the grid lines; GridColor can replace it later.
            dataGridView1.GridColor = Color.FromArgb(184, 197, 229);
            dataGridView1.BorderStyle = BorderStyle.None;
        }


        /// ColumnCount取得
        [System.ComponentModel.Browsable(false)]
        public int ColumnCount
        {
            // Like most members below, this only passes the inner grid's value through, so callers
            // see the grid's state and not the UserControl's.
            get { return dataGridView1.ColumnCount; }
        }

        /// Columns取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewColumnCollection Columns
        {
            get { return dataGridView1.Columns; }
        }

        /// CurrentCell取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewCell CurrentCell
        {
            get { return dataGridView1.CurrentCell; }
            // The same cell again moves nothing, as on .NET (Mono's grid selects its row alone again: a
            // Ctrl-click, whose cell enter sets the current cell again, lost the selection).
            set { if (value != dataGridView1.CurrentCell) dataGridView1.CurrentCell = value; }
        }

        /// CurrentCellAddress取得
        [System.ComponentModel.Browsable(false)]
        public Point CurrentCellAddress
        {
            get { return dataGridView1.CurrentCellAddress; }
        }

        /// CurrentRow取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewRow CurrentRow
        {
            get { return dataGridView1.CurrentRow; }
        }


        /// NewRowIndex取得
        [System.ComponentModel.Browsable(false)]
        public int NewRowIndex
        {
            get { return dataGridView1.NewRowIndex; }
        }


        /// RowCount取得
        [System.ComponentModel.Browsable(false)]
        public int RowCount
        {
            get { return dataGridView1.RowCount; }
        }


        /// Rows取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewRowCollection Rows
        {
            get { return dataGridView1.Rows; }
        }


        /// SelectedCells取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return dataGridView1.SelectedCells; }
        }

        /// SelectedColumns取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewSelectedColumnCollection SelectedColumns
        {
            get { return dataGridView1.SelectedColumns; }
        }

        /// IsCurrentCellInEditMode取得
        [System.ComponentModel.Browsable(false)]
        public bool IsCurrentCellInEditMode
        {
            get { return dataGridView1.IsCurrentCellInEditMode; }
        }


        /// SelectedRows取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewSelectedRowCollection SelectedRows
        {
            // Before returning the grid's selection, re-selects every row whose Tag is true but
            // which the grid no longer marks as selected. Example: Tags true on rows 1 and 3 while
            // only row 3 is selected gives rows 1 and 3 selected. The pass only adds rows to the
            // selection and never removes them, and it runs only when tagChange is set and more
            // than one row was counted.
            get
            {
                // 選択を行数分実施
                if (tagChange && numOfSelected > 1)
                {
                    // Cleared first so that the next read skips this pass unless a handler or
                    // Select/Unselect marks the Tags changed again.
                    tagChange = false;
                    // Row.Selected assignments below raise the grid's SelectionChanged; with this
                    // false the internal handler returns before recounting.
                    enableEvent = false;
                    if (evntSelectionChanged != null)
                    {
                        // Removing works because this new wrapper and the one added in the
                        // SelectionChanged event accessor both wrap the Invoke method of the same
                        // stored delegate, so they compare equal; the outside subscriber then
                        // misses the selection changes made here.
                        dataGridView1.SelectionChanged -= new System.EventHandler(this.evntSelectionChanged.Invoke);
                    }
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        // The cast unboxes Tag as bool, so every row needs a bool Tag before this
                        // runs; dataGridView1_RowsAdded gives each new row one.
                        if ((bool)row.Tag && !row.Selected)
                        {
                            row.Selected = true;
                        }
                    }
                    if (evntSelectionChanged != null)
                    {
                        // Re-attaches the stored outside handler after the pass, so it again hears
                        // selection changes made by the user.
                        dataGridView1.SelectionChanged += new System.EventHandler(this.evntSelectionChanged.Invoke);
                    }
                    enableEvent = true;
                }
                // The grid's own collection, read after the re-selection above.
                return dataGridView1.SelectedRows;
            }
        }


        /// SortedColumn取得
        [System.ComponentModel.Browsable(false)]
        public DataGridViewColumn SortedColumn
        {
            get { return dataGridView1.SortedColumn; }
        }

        /// SortOrder取得
        [System.ComponentModel.Browsable(false)]
        public SortOrder SortOrder
        {
            get { return dataGridView1.SortOrder; }
        }


        /// SelectionMode
        [ReadOnly(true)]
        public DataGridViewSelectionMode SelectionMode
        {
            // Read-only; InitializeComponent fixes the grid to full-row selection, which the Tag
            // bookkeeping per row depends on.
            get { return dataGridView1.SelectionMode; }
        }


        /// GridColor
        public Color GridColor
        {
            get { return dataGridView1.GridColor; }
            set { dataGridView1.GridColor = value; }
        }


        /// DefaultCellStyle
        public DataGridViewCellStyle DefaultCellStyle
        {
            get { return dataGridView1.DefaultCellStyle; }
            set { dataGridView1.DefaultCellStyle = value; }
        }

        /// AutoSizeRowsMode
        public DataGridViewAutoSizeRowsMode AutoSizeRowsMode
        {
            get { return dataGridView1.AutoSizeRowsMode; }
            set { dataGridView1.AutoSizeRowsMode = value; }
        }

        public DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle
        {
            get { return dataGridView1.ColumnHeadersBorderStyle; }
            set { dataGridView1.ColumnHeadersBorderStyle = value; }
        }

        public DataGridViewCellBorderStyle CellBorderStyle
        {
            get { return dataGridView1.CellBorderStyle; }
            set { dataGridView1.CellBorderStyle = value; }
        }

        [ReadOnly(true)]
        public bool RowHeadersVisible
        {
            get { return dataGridView1.RowHeadersVisible; }
        }

        /// <summary>
        /// Reports whether the inner grid has focus, since the grid fills the control and takes the
        /// input.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public override bool Focused
        {
            get { return dataGridView1.Focused; }
        }

        /// FirstDisplayedScrollingRowIndex取得
        [Browsable(false), ReadOnly(true)]
        public int FirstDisplayedScrollingRowIndex
        {
            get { return dataGridView1.FirstDisplayedScrollingRowIndex; }
            // Setting a row that the grid cannot show makes the grid itself throw; no guard is
            // added here.
            set { dataGridView1.FirstDisplayedScrollingRowIndex = value; }
        }


        ///　ColumnHeadersHeight
        [Browsable(true), ReadOnly(true)]
        public int ColumnHeadersHeight
        {
            // Read-only from outside; the height is set by SetHeaderColumnHeight and recomputed
            // from the font on every header cell paint.
            get
            {
                // 設定した値を返す
                return dataGridView1.ColumnHeadersHeight;
            }
        }

        public bool ShowCellToolTips
        {
            get { return dataGridView1.ShowCellToolTips; }
            set { dataGridView1.ShowCellToolTips = value; }
        }



        /// IsAutoSelectFirstRow
        public bool IsAutoSelectFirstRow
        {
            // Read when rows are added, so a change affects only rows added afterwards.
            get { return isAutoSelectFirstRow; }
            set { isAutoSelectFirstRow = value; }
        }

        // FirstDisplayedCell取得
        public DataGridViewCell FirstDisplayedCell
        {
            get { return dataGridView1.FirstDisplayedCell; }
        }

        public FontSet FontSet
        {
            get { return fontSet; }
            // Replacing the FontSet changes the header font from the next paint on; the header
            // height and, when IsOnlyInformationView is on, the column widths follow from the new
            // font height.
            set { fontSet = value; }
        }

        public float CurrentFontHeight
        {
            get { return currentFontHeight; }
            // A nonzero value that differs from the next measured font height triggers the column
            // width rescaling in CellPainting when IsOnlyInformationView is on.
            set { currentFontHeight = value; }
        }

        protected bool IsOnlyInformationView
        {
            // Write-only and protected, so only derived controls can switch width rescaling on.
            set { isOnlyInformationView = value; }
        }


        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        public void AddColumn(string strHeaderText)
        {
            // Defaults passed on: width 100, filter state true, column type 0, and the size,
            // reorder and filter-show flags all true.
            this.AddColumn(strHeaderText, cCOLUMNWIDTH);
        }


        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="intColumnWidth">Column幅</param>
        public void AddColumn(string strHeaderText, int intColumnWidth)
        {
            // Same defaults as above apart from the given width.
            this.AddColumn(strHeaderText, intColumnWidth, true, 0, true, true, true);
        }


        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="blnFilterF">filterの可視</param>
        public void AddColumn(string strHeaderText, bool blnFilterF)
        {
            // Default width 100 with the given filter state; other defaults as above.
            this.AddColumn(strHeaderText, cCOLUMNWIDTH, blnFilterF, 0, true, true, true);
        }

        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="intColumnWidth">Column幅</param>
        /// <param name="blnFilterF">filterの可視</param>
        public void AddColumn(string strHeaderText, int intColumnWidth, int intColumnType, bool SizeF, bool UserToOrder, bool FilterShowF)
        {
            // Starts with the filter state false and passes the caller's type and flags through.
            this.AddColumn(strHeaderText, intColumnWidth, false, intColumnType, SizeF, UserToOrder, FilterShowF);
        }

        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="intColumnWidth">Column幅</param>
        /// <param name="blnFilterF">filterの可視</param>
        public void AddColumn(string strHeaderText, int intColumnWidth, bool blnFilterF, int intColumnType, bool SizeF, bool UserToOrder, bool FilterShowF)
        {
            // Builds a string of spaces six longer than the header text, e.g. "Name" gives ten
            // spaces; this blank string becomes the grid's own header text, because the visible
            // text is painted by CellPainting from slot 0.
            char[] space = new char[strHeaderText.Length + 6];
            for (int i = 0; i < space.Length; ++i)
            {
                space[i] = ' ';
            }
            // Slot order is fixed and read by index elsewhere: 0 text, 1 filter state, 2 width, 3
            // column type, 4 header kind, 5 size flag, 6 reorder flag, 7 filter-show flag.
            ArrayList a = new ArrayList();
            a.Add(strHeaderText);
            a.Add(blnFilterF);
            a.Add(intColumnWidth);
            a.Add(intColumnType);
            // Slot 4 tells CellPainting to draw slot 0 as a string rather than as an image.
            a.Add(ColumnHeaderType.Text);
            a.Add(SizeF);
            a.Add(UserToOrder);
            a.Add(FilterShowF);
            // Appended before the grid column is added so that the new list entry and the new
            // column share the same index.
            aryColumnInfo.Add(a);

            // The header text is used as the column name and the blank string as the grid's header
            // text.
            dataGridView1.Columns.Add(strHeaderText, new string(space));
            // Setting the width raises ColumnWidthChanged, whose handler copies the width back
            // into slot 2 of the entry just appended.
            dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = intColumnWidth;
            // A floor of 5 pixels for user resizing, far below the 26-pixel threshold, so narrow
            // columns lose their image and filter icon.
            dataGridView1.Columns[dataGridView1.Columns.Count - 1].MinimumWidth = 5;
            if (UserToOrder == false)
            {
                // A column that must not be reordered is frozen, which keeps it at the left while
                // the grid scrolls sideways; CellMouseDown also blocks reordering while its header
                // is pressed.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Frozen = true;
            }
        }


        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        public void AddColumn(Image Headerimage)
        {
            // Image header with the default width and defaults as in the text overloads.
            this.AddColumn(Headerimage, cCOLUMNWIDTH);
        }


        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="intColumnWidth">Column幅</param>
        public void AddColumn(Image Headerimage, int intColumnWidth)
        {
            // Image header with the given width; filter state true and type 0.
            this.AddColumn(Headerimage, intColumnWidth, true, 0, true, true, true);
        }


        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="blnFilterF">filterの可視</param>
        public void AddColumn(Image Headerimage, bool blnFilterF)
        {
            // Image header with default width and the given filter state.
            this.AddColumn(Headerimage, cCOLUMNWIDTH, blnFilterF, 0, true, true, true);
        }

        /// <summary>左描画するヘッダーを設定する</summary>
        /// <param name="strHeaderText">Column名</param>
        /// <param name="intColumnWidth">Column幅</param>
        /// <param name="blnFilterF">filterの可視</param>
        public void AddColumn(Image Headerimage, int intColumnWidth, int intColumnType, bool SizeF, bool UserToOrder, bool FilterShowF)
        {
            // Starts with the filter state false and passes the caller's type and flags through.
            this.AddColumn(Headerimage, intColumnWidth, false, intColumnType, SizeF, UserToOrder, FilterShowF);
        }
     

        /// <summary>
        /// Image counterpart of the full text overload. Unlike the text version it does not freeze
        /// the column when UserToOrder is false, though CellMouseDown still reads slot 6 to block
        /// reordering.
        /// </summary>
        public void AddColumn(Image Headerimage, int intColumnWidth, bool blnFilterF, int intColumnType, bool SizeF, bool UserToOrder, bool FilterShowF)
        {
            char[] space = new char[9]; //測定したところ9文字分      
            for (int i = 0; i < space.Length; ++i)
            {
                space[i] = ' ';
            }
            ArrayList a = new ArrayList();

            // A null image makes a text column with an empty header instead, and the column type
            // passed on is 1 whatever intColumnType was.
            if (Headerimage == null)
            {
                this.AddColumn("", intColumnWidth, blnFilterF, 1, SizeF, UserToOrder, FilterShowF);
                return;
            }

            // Slot 0 holds the Image itself; CellPainting casts it back to Image because slot 4
            // says Image.
            a.Add(Headerimage);
            a.Add(blnFilterF);
            a.Add(intColumnWidth);
            a.Add(intColumnType);
            a.Add(ColumnHeaderType.Image);
            a.Add(SizeF);
            a.Add(UserToOrder);
            a.Add(FilterShowF);
            aryColumnInfo.Add(a);

            // The column gets an empty name and nine spaces as header text; the image is drawn by
            // CellPainting.
            dataGridView1.Columns.Add("", new string(space));
            dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = intColumnWidth;
            dataGridView1.Columns[dataGridView1.Columns.Count - 1].MinimumWidth = 5;
        }
   

        /// <summary>
        /// ヘッダーテキストを置き換えます
        /// </summary>
        /// <param name="iColumnType">対象カラムの種類</param>
        /// <param name="strNewText">新しいヘッダーテキスト</param>
        /// <returns>指定したカラムが存在せず置き換えに失敗した場合false、それ以外ならtrue</returns>
        public bool ReplaceColumnHeaderText(int iColumnType, string strNewText)
        {
            // Replaces slot 0 of the first column entry whose type (slot 3) equals iColumnType and
            // stops there, so later columns of the same type keep their text. Nothing is repainted
            // here; the new text shows at the next header paint.
            bool blnResult = false;

            foreach (ArrayList a in aryColumnInfo)
            {
                if ((int)a[3] == iColumnType)
                {
                    a[0] = strNewText;
                    blnResult = true;
                    break;
                }
            }

            // False only when no entry has that type.
            return blnResult;
        }

        // HitTest
        public DataGridView.HitTestInfo HitTest(int x, int y)
        {
            // Coordinates are in the grid's client space, which equals this control's because the
            // grid is docked to fill it from (0, 0).
            return dataGridView1.HitTest(x, y);
        }


        // beginedit
        public bool BeginEdit(bool selectAll)
        {
            // Returns the grid's result, false when editing cannot start.
            return dataGridView1.BeginEdit(selectAll);
        }


        //GetColumnDisplayRectangle
        public Rectangle GetColumnDisplayRectangle(int columnIndex, bool cutOverflow)
        {
            // An index at or past ColumnCount returns an empty rectangle without asking the grid,
            // and any exception the grid throws, such as for a negative index, is swallowed with
            // the same empty result.
            Rectangle returnRectangle = new Rectangle();

            try
            {
                if (columnIndex < this.dataGridView1.ColumnCount)
                {
                    returnRectangle = this.dataGridView1.GetColumnDisplayRectangle(columnIndex, cutOverflow);
                }
            }
            catch (Exception)
            {
            }

            return returnRectangle;
        }


        public Rectangle GetCellDisplayRectangle(int columnIndex, int rowIndex, bool cutOverflow)
        {
            // No guard here: a bad index reaches the grid directly.
            return dataGridView1.GetCellDisplayRectangle(columnIndex, rowIndex, cutOverflow);
        }


        /// <summary>
        /// backgroundboxのサイズを確認
        /// </summary>
        ///<param name="selsaTro">対象oscDataGrid</param>
        ///<returns>修正したoscDataGrid</returns>
        public SelsaTro CheckDataGridSize(SelsaTro selsaTro)
        {
            // Fills the given grid with blank rows until it looks full. Fixed space is columns ×
            // 20 + 48, then another 20 is taken off, and one row is added per 20 pixels while more
            // than 20 remain. Example: 3 columns and height 200 give 108 fixed and 72 left; 72→52,
            // 52→32, 32→12 adds 3 rows. It works on the argument, not necessarily this instance.
            int fixedHeight = (selsaTro.ColumnCount * SortIconLength) + 48;
            int fixedRowNum = selsaTro.Size.Height - fixedHeight - SortIconLength;

            while (fixedRowNum > SortIconLength)
            {
                fixedRowNum -= SortIconLength;
                // Each added row fires RowsAdded on that grid, so it gets its bool Tag.
                selsaTro.Rows.Add();
            }

            return selsaTro;
        }

        public int GetColumnType(int intIndex)
        {
            // Returns slot 3 of the column's entry, or 0 when the index is at or past ColumnCount
            // or any lookup throws; 0 is also a real column type, so callers cannot tell the two
            // apart.
            int returnValue = 0;

            try
            {
                if (intIndex < this.dataGridView1.ColumnCount)
                {
                    returnValue = (int)((ArrayList)this.aryColumnInfo[intIndex])[3];
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Out-of-range indexes are ignored: past the end by the check, negative ones by the
        /// swallowed exception.
        /// </summary>
        public void SetColumnsReadOnly(int intIndex, bool blnReadOnly)
        {
            try
            {
                if (intIndex < this.dataGridView1.ColumnCount)
                {
                    this.dataGridView1.Columns[intIndex].ReadOnly = blnReadOnly;
                }
            }
            catch (Exception)
            {
            }
        }

        public void Sort(IComparer comparer)
        {
            // Sorts with the given comparer; the grid throws its own errors, for example for a
            // grid bound to a data source.
            this.dataGridView1.Sort(comparer);
        }

        public void Sort(DataGridViewColumn dataGridViewColumn, System.ComponentModel.ListSortDirection direction)
        {
            this.dataGridView1.Sort(dataGridViewColumn, direction);
        }

        /// <summary>
        /// Stores the filter state in slot 1 and repaints so the icon switches between the True and
        /// False bitmaps. When FilterVisible is false, or the index is out of range, the call does
        /// nothing and reports nothing.
        /// </summary>
        public void SetColumnInfo(int intColumnIndex, bool blnFilterF)
        {
            try
            {
                if (this.blnFilterVisible == true && intColumnIndex < this.dataGridView1.ColumnCount)
                {
                    ((ArrayList)this.aryColumnInfo[intColumnIndex])[1] = blnFilterF;
                    this.dataGridView1.Refresh();
                }
            }
            catch (Exception)
            {
            }
        }

        public void SelectAll()
        {
            // Passes through to the grid; Tags and the selected count follow through the
            // SelectionChanged handler.
            this.dataGridView1.SelectAll();
        }

        public void ClearSelection()
        {
            this.dataGridView1.ClearSelection();
        }

        public void EndEdit()
        {
            this.dataGridView1.EndEdit();
        }

        public void CancelEdit()
        {
            this.dataGridView1.CancelEdit();
        }

        /// <summary>
        /// Skips the change when the row or column is past the end; negative indexes are dropped by
        /// the swallowed exception.
        /// </summary>
        public void SetCellsReadOnly(int rowIndex, int columnIndex, bool blnReadOnly)
        {
            try
            {
                if (rowIndex < this.dataGridView1.RowCount && columnIndex < this.dataGridView1.Rows[rowIndex].Cells.Count)
                {
                    this.dataGridView1.Rows[rowIndex].Cells[columnIndex].ReadOnly = blnReadOnly;
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetDataGridViewAccessibleName(string name)
        {
            // Sets the accessibility name on the inner grid, the control that actually takes
            // focus.
            this.dataGridView1.AccessibleName = name;
        }


        /// 調整したカラム幅の取得
        public static int AdjustColumnWidth(double width, double ratio)
        {
            // Scales a width by ratio and rounds halves away from zero. Example: 100 × 1.2 = 120;
            // 25 × 0.5 = 12.5 gives 13. A width of at least 26 is kept at 26 or more: 30 × 0.5 =
            // 15 becomes 26, while 20 × 0.5 = 10 stays 10 because it started below 26.
            double w = width;
            w *= ratio;
            w = Math.Round(w, System.MidpointRounding.AwayFromZero);
            // sort iconが表示できなくなる場合は最低限幅を維持する
            if (width >= MinimusColumnWidthForAutoSizing && w < MinimusColumnWidthForAutoSizing)
            {
                w = MinimusColumnWidthForAutoSizing;
            }

            return (int)w;
        }

        /// <summary>
        /// Header height from the font height: floor(fontHeight) + 10 is the text band. With filter
        /// icons it adds 16 + 2; without them it is at least 22. Example: 12.4 gives 22, so 40 with
        /// filters and 22 without; 9.6 gives 19, so 37 with filters and 22 without.
        /// </summary>
        public static int DeriveHeaderColumnHeight(bool isFilder, float fontHeight)
        {
            int height;
            // Flooring keeps the height stable for fractional font heights, e.g. 12.0 and 12.9
            // both give 22.
            int textHeight = (int)Math.Floor(fontHeight) + DropDownListMargin;
            if (isFilder)
            {
                //3段
                height = textHeight + FilterIconLength + TextAndFilterMargin;
            }
            else
            {
                //1段
                height = Math.Max(textHeight, MinHeaderHeight);
            }
            return height;
        }


        // font情報から、パーツの大きさを変更する
        public void SetHeaderColumnHeight(bool isFilder, float fontHeight)
        {

            // CellPainting sets the height again from FilterVisible and the measured font on each
            // header cell paint, so a value set here lasts only until the next header paint.
            dataGridView1.ColumnHeadersHeight = DeriveHeaderColumnHeight(isFilder, fontHeight);
        }


        /// <summary>
        /// Shortens header text until it measures narrower than the column width minus 20 pixels
        /// for the sort glyph. The first test measures the text as is, and text that fits comes
        /// back unchanged. Each further pass drops one character and measures it with "..."
        /// appended, or three spaces when the header is blank or whitespace. It stops at one
        /// character even if that still does not fit.
        /// </summary>
        private string SetHeaderText(string strHeaderText, int intColumnWidth)
        {
            string returnText = strHeaderText;
            string backText = strHeaderText;
            // Reading Handle creates the window handle if it does not exist yet; the Graphics
            // object is released with Dispose at the end.
            Graphics g = Graphics.FromHwnd(this.Handle);
            Font font = fontSet.GetFont(FontStyle.Regular);
            //text.Width取得
            SizeF size = g.MeasureString(strHeaderText, font);

            // Example: a column of width 60 needs the text to measure under 40 pixels, so
            // "Description" loses characters one at a time and is remeasured as "Descripti...",
            // "Descript..." and so on.
            while ((int)size.Width >= intColumnWidth - SortIconLength)
            {
                int setLength = returnText.Length - 1;
                if (setLength < 1)
                {
                    setLength = 1;
                }
                returnText = returnText.Substring(0, setLength);

                if (String.IsNullOrWhiteSpace(strHeaderText))
                {
                    backText = returnText + "   ";
                }
                else
                {
                    backText = returnText + "...";
                }

                // One character is the lower limit, so the loop ends here even when the shortened
                // text still overflows.
                if (setLength == 1)
                {
                    break;
                }

                size = g.MeasureString(backText, font);
            }

            g.Dispose();
            // backText, not returnText, is returned, so any shortened result carries the ellipsis
            // or the padding.
            return backText;
        }


        private string GetHeaderName(int intIndex)
        {
            // Slot 0 through ToString: the text for text columns, and the Image object's own
            // ToString result for image columns.
            return ((ArrayList)this.aryColumnInfo[intIndex])[0].ToString();
        }

        /// <summary>
        /// Resets the row to its own colours. With colorOnly false it also clears Tag and Selected.
        /// Rows that are null or not RenteTecRow are ignored.
        /// </summary>
        private void Unselect(DataGridViewRow row, bool colorOnly)
        {
            if (row == null)
            {
                return;
            }

            // Only RenteTecRow rows carry their own ForeColor and BackColor to restore; other row
            // types are left alone.
            RenteTecRow itemRow = row as RenteTecRow;

            if (itemRow == null)
            {
                return;
            }

            // Unselected row
            if (itemRow.DefaultCellStyle.ForeColor != itemRow.ForeColor)
            {
                itemRow.DefaultCellStyle.ForeColor = itemRow.ForeColor;
            }

            if (itemRow.DefaultCellStyle.BackColor != itemRow.BackColor)
            {
                itemRow.DefaultCellStyle.BackColor = itemRow.BackColor;
            }

            if (colorOnly)
            {
                return;
            }

            // A false Tag keeps the SelectedRows getter from re-selecting this row, and tagChange
            // makes the getter take the change into account on its next read.
            itemRow.Tag = false;
            tagChange = true;

            if (itemRow.Selected)
            {
                // Clearing Selected raises the grid's SelectionChanged; callers detach
                // dataGridView1_SelectionChanged around this so the Tag just set is not rewritten.
                itemRow.Selected = false;
            }
        }


        /// <summary>
        /// Paints the row with the highlight colours. With colorOnly false it also sets Tag and
        /// Selected. Rows that are null or not RenteTecRow are ignored.
        /// </summary>
        private void Select(DataGridViewRow row, bool colorOnly)
        {
            if (row == null)
            {
                return;
            }

            // Non-RenteTecRow rows are ignored here as in Unselect.
            RenteTecRow itemRow = row as RenteTecRow;

            if (itemRow == null)
            {
                return;
            }

            // Selected row
            if (itemRow.DefaultCellStyle.BackColor != System.Drawing.SystemColors.MenuHighlight)
            {
                // Highlight colours are painted into the row's DefaultCellStyle, so they show even
                // when the grid's own selection has moved away from the row.
                itemRow.DefaultCellStyle.BackColor = System.Drawing.SystemColors.MenuHighlight;
            }

            if (itemRow.DefaultCellStyle.ForeColor != Color.White)
            {
                itemRow.DefaultCellStyle.ForeColor = Color.White;
            }

            if (colorOnly)
            {
                return;
            }

            // The true Tag lets the SelectedRows getter put the row back into the selection if the
            // grid drops it.
            itemRow.Tag = true;
            tagChange = true;

            if (!itemRow.Selected)
            {
                // Setting Selected raises SelectionChanged; callers detach the internal handler
                // around this call.
                itemRow.Selected = true;
            }
        }


        /// <summary>
        /// selectボタンのサイズ取得
        /// </summary>
        /// <param name="cellHeight">セルの高さ</param>
        public static int GetIconSize(int cellHeight)
        {
            //Cell.Height = 30
            // 30 - 5 = 25(offset)
            //Cell.Height = 24
            // 24 - 5 = 19(offset)
            //Cell.Height = 34
            // 34 - 5 = 29(offset)
            return cellHeight - HeaderHeightMargin;
        }


        /// <summary>
        /// Widens a drop-down to fit text plus a 10-pixel margin and never narrows it. Example:
        /// current 80, text 57.2 gives 58 + 10 = 68, so 80 stays; text 77.1 gives 88.
        /// </summary>
        public static int GetDropDownListWidth(int currentDropDownWidth, float textWidth)
        {

            int width = (int)Math.Ceiling(textWidth) + DropDownListMargin;

            return Math.Max(currentDropDownWidth, width);

        }

        /// <summary>
        /// Same as above with the icon length added. Example: current 80, text 57.2, icon 16 gives
        /// 58 + 16 + 10 = 84.
        /// </summary>
        public static int GetDropDownListWidth(int currentDropDownWidth, float textWidth, int iconLength)
        {
            int width = (int)Math.Ceiling(textWidth) + iconLength + DropDownListMargin;

            return Math.Max(currentDropDownWidth, width);

        }

        //ドロップボタンのイベントを設定する
        private void dataGridView1_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            ((System.Collections.ArrayList)aryColumnInfo[e.Column.Index])[2] = e.Column.Width;
        }

        //サイズを記憶する（セルが変更するたび、サイズに依存するパーツの大きさを修正する。）
        private void SelsaTro_Load(object sender, EventArgs e)
        {
            // Indexes follow the image key order in InitializeComponent: 0 on/normal, 1
            // off/normal, 2 on/pushed, 3 off/pushed.
            this.bmpConditionTrueOff = (Bitmap)imageList1.Images[0];
            this.bmpConditionFalseOff = (Bitmap)imageList1.Images[1];
            this.bmpConditionTrueOn = (Bitmap)imageList1.Images[2];
            this.bmpConditionFalseOn = (Bitmap)imageList1.Images[3];

        }


        /// <summary>
        /// Owner-draws header cells only (row index -1); body cells are painted by the grid. Per
        /// header cell it paints the background, draws text or image from the column's entry, sets
        /// the header height, draws the filter icon, rescales widths after a font change, and then
        /// paints the remaining parts on top.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                try
                {
                    // Setting ColumnHeadersHeight in the middle of painting causes layout work;
                    // suspending layout defers it until ResumeLayout in the finally block.
                    dataGridView1.SuspendLayout();
                    // Only the background parts are painted first so that the custom text, image
                    // and icon drawn below sit on top of them.
                    DataGridViewPaintParts paintState = e.PaintParts & (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                    // Paints with the grid's own painting for the background parts picked above.
                    e.Paint(e.ClipBounds, paintState);

                    // The same face is used by SetHeaderText for measuring, so the drawn text
                    // matches the width test.
                    Font font = fontSet.GetFont(System.Drawing.FontStyle.Regular);

                    // 対象フォントのワイズ
                    float currentFontHeight = font.GetHeight(e.Graphics);

                    //1: 文字列が出力される
                    if ((ColumnHeaderType)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[4] == ColumnHeaderType.Text)
                    {

                        
                        //widthに負けそうだったらtextを伸ばす＋...
                        string text = this.SetHeaderText(((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[0].ToString(), (int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2]);
                        // Text starts 5 pixels right of and 4 pixels below the header cell's
                        // top-left corner.
                        Brush brush = Brushes.Black;
                        // HeaderHeightMargin also serves as the left inset for the header text.
                        Point p = new Point(e.CellBounds.X + HeaderHeightMargin, e.CellBounds.Y + 4);
                        // Drawing uses the possibly shortened text from SetHeaderText, measured
                        // against the width stored in slot 2.
                        e.Graphics.DrawString(text, font, brush, p);
                    }
                    else
                    {
                        // An image is drawn only if slot 0 is not null and the stored width is at
                        // least 26; narrower columns show an empty header.
                        if (((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[0] != null && (int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2] >= MinimusColumnWidthForAutoSizing)
                        {
                            // フォントの文字高さ + 多めのマージンで サイズ計算

                            int iconSize = GetIconSize((int)Math.Floor(currentFontHeight) + 10);

                            // Centres the icon on the stored width. Example: font height 12.4
                            // gives icon size 22 − 5 = 17, so for width 100 the icon starts at
                            // cell X + 50 − 8 = X + 42, one pixel below the cell top.
                            int iconPoint_X = e.CellBounds.X + (((int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2]) / 2) - iconSize / 2;
                            int iconPoint_y = e.CellBounds.Y + 1;

                            e.Graphics.DrawImage((Image)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[0], iconPoint_X, iconPoint_y, iconSize, iconSize);

                        }

                    }

                    // bkheightではないので。。
                    dataGridView1.ColumnHeadersHeight = DeriveHeaderColumnHeight(blnFilterVisible, currentFontHeight);

                    //2: フィルタボタンは一定positonに固定する。
                    if (blnFilterVisible == true && (int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2] >= MinimusColumnWidthForAutoSizing && (bool)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[7] == true)
                    {
                        // Centres the 16-pixel filter icon horizontally and places its bottom 5
                        // pixels above the header's bottom. Example: width 100 and header height
                        // 40 give X + 42 and Y + 19, so it covers 19 to 35, the same box
                        // CellMouseDown tests.
                        int filterPosition_X = e.CellBounds.X + ((int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2] / 2) - FilterIconLength / 2;
                        int filterPosition_y = e.CellBounds.Y + dataGridView1.ColumnHeadersHeight - (FilterIconLength + 5);

                        // Slot 1 picks the True or False pair; the pressed flag is a single field
                        // for the whole control, so every header cell painted while it is set uses
                        // the pushed image.
                        if ((bool)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[1])
                        {

                            if (blnFilterButtonClickF == false)
                            {
                                e.Graphics.DrawImage(bmpConditionTrueOff, filterPosition_X, filterPosition_y);
                            }
                            else
                            {
                                e.Graphics.DrawImage(bmpConditionTrueOn, filterPosition_X, filterPosition_y);
                            }
                        }
                        else
                        {
                            if (blnFilterButtonClickF == false)
                            {
                                e.Graphics.DrawImage(bmpConditionFalseOff, filterPosition_X, filterPosition_y);
                            }
                            else
                            {
                                e.Graphics.DrawImage(bmpConditionFalseOn, filterPosition_X, filterPosition_y);
                            }
                        }
                    }

                    //フォントサイズが変更した場合を看破し、ヘッダーの大きさをマージン含めて修正する
                    if (isOnlyInformationView && this.currentFontHeight != 0 && this.currentFontHeight != currentFontHeight)
                    {
                        // Scales every column by the change in font height. Example: previous 12
                        // and new 15 give 1.25, so a width of 80 becomes 100. Since the new height
                        // is stored below, only the first header cell painted after a change does
                        // the rescaling.
                        double ratio = (double)currentFontHeight / this.currentFontHeight;

                        for (int idx = 0; idx < dataGridView1.Columns.Count; ++idx)
                        {
                            // Columns tagged with the check-box marker keep their width.
                            if (dataGridView1.Columns[idx].Tag as string != ColumnTagCheckBox)
                            {
                                // Each width change raises ColumnWidthChanged, which updates slot
                                // 2 of that column.
                                dataGridView1.Columns[idx].Width = AdjustColumnWidth(dataGridView1.Columns[idx].Width, ratio);
                            }
                        }
                    }

                    // Records the measured height so later header cells see no change and a font
                    // change is noticed on the next paint.
                    this.currentFontHeight = currentFontHeight;

                    // Paints the parts left out earlier, such as the border and the grid's own
                    // content; the grid's header text is the blank string set by AddColumn, so it
                    // adds no visible text.
                    DataGridViewPaintParts paintStateRemain = e.PaintParts & ~paintState;
                    e.Paint(e.ClipBounds, paintStateRemain);
                }
                finally
                {
                    // Runs even when drawing throws, so the grid's layout is never left suspended.
                    dataGridView1.ResumeLayout();
                }
                // Marks the cell handled so the grid does not paint it again over the custom
                // drawing.
                e.Handled = true;
            }
        }


        //フィルターボタンを押したときに呼出
        protected virtual bool OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            //フィルターリストを出力
            if (this.blnFilterButtonClickF == true)
            {
                // Constructed with placeholder values, then filled with the clicked column's
                // index, type and header name.
                FilterButtonEvent.FilterButtonMouseClickEventArgs ae = new global::SelsaTro.FilterButtonEvent.FilterButtonMouseClickEventArgs(0, 0, "");
                //value setting
                ae.ColumnIndex = e.ColumnIndex;
                // GetColumnType returns 0 when the index is out of range, the same as a real type
                // 0.
                ae.ColumnType = this.GetColumnType(e.ColumnIndex);
                // 引数で渡された情報でフィルタリスト作成
                ae.HeaderName = this.GetHeaderName(e.ColumnIndex);

                // Raises FilterButtonMouseClick with this control, not the grid, as sender.
                FilterButton_MouseClick(this, ae);

                // False makes CustomDataGridView skip base.OnColumnHeaderMouseClick, so the grid's
                // ColumnHeaderMouseClick event does not fire for a filter icon click.
                return false;
            }
            // True lets the grid process the header click as usual.
            return true;
        }


        /// <summary>
        /// On a header press, sets the pressed flag when the point lies inside the filter icon, and
        /// then switches column reordering on or off for the pressed column.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                if (blnFilterVisible == true)
                {
                    // Icon box in cell coordinates, open at both ends. Example: width 100 gives
                    // posX 42, so X must fall strictly between 42 and 58.
                    int posX = ((int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2] - FilterIconLength) / 2;
                    int posRange = posX + FilterIconLength;

                    // Uses the same width threshold and filter-show slot as CellPainting, so only
                    // a drawn icon can be hit.
                    if ((int)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[2] >= MinimusColumnWidthForAutoSizing && (bool)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[7] == true)
                    {
                        if (posX < e.X && e.X < posRange)
                        {
                            // The icon bottom sits 5 pixels above the header bottom. Example:
                            // header 40 gives posY 35, so Y must fall strictly between 19 and 35.
                            int posY = dataGridView1.ColumnHeadersHeight - 5;

                            if (posY - FilterIconLength < e.Y && e.Y < posY)
                            {
                                blnFilterButtonClickF = true;
                            }
                        }
                    }
                }
            }

            //列ヘッダのドラッグイベント
            if (e.RowIndex == -1 && (bool)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[6] == false)
            {
                // A press on the header of a column whose reorder flag is false saves the grid's
                // setting and turns reordering off, so that header cannot be dragged.
                this.blnAllowUserToOrderColumns = this.dataGridView1.AllowUserToOrderColumns;
                this.dataGridView1.AllowUserToOrderColumns = false;
            }
            else
            {
                // Every other press, on a reorderable header or on a body cell, saves the current
                // setting and turns reordering on.
                this.blnAllowUserToOrderColumns = this.dataGridView1.AllowUserToOrderColumns;
                this.dataGridView1.AllowUserToOrderColumns = true;
            }
        }

        private void dataGridView1_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            //フィルターボタンが押されなかったらfalseに戻す
            if (e.RowIndex == -1 && e.ColumnIndex != -1)
            {
                // Clears the pressed flag on any header release, so the pushed icon and the filter
                // click last for one press.
                blnFilterButtonClickF = false;

                //列ヘッダのドラッグイベント
                if ((bool)((System.Collections.ArrayList)aryColumnInfo[e.ColumnIndex])[6] == false)
                {
                    // Only for columns that must stay in place is the saved setting restored;
                    // other columns keep reordering on.
                    this.dataGridView1.AllowUserToOrderColumns = this.blnAllowUserToOrderColumns;
                }
            }
        }


        /// <summary>
        /// Virtual so a derived control can act on a filter click before or instead of raising
        /// FilterButtonMouseClick.
        /// </summary>
        protected virtual void FilterButton_MouseClick(object sender, FilterButtonEvent.FilterButtonMouseClickEventArgs e)
        {
            if (FilterButtonMouseClick != null)
            {

                // Nothing is raised when no handler is attached.
                FilterButtonMouseClick(sender, e);

            }
        }

        private void dataGridView1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Handles presses on body rows. A left press on a selected row restores its own colours.
        /// Without Ctrl or Shift, and with more than one row selected, a press on an unselected row
        /// drops the other selected rows, while a press on a selected row marks the press and
        /// repaints the other selected rows as selected.
        /// </summary>
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Goes through this control's HitTest, which uses the same client coordinates as the
            // grid.
            DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
            // Presses on headers or on empty space below the rows are left to the grid.
            if (hit.RowIndex == -1)
            {
                return;
            }
            DataGridViewRow clickedRow = this.dataGridView1.Rows[hit.RowIndex];

            if (clickedRow == null)
            {
                return;
            }

            //クリックイベント（選択中解除）
            if (clickedRow.Selected == true && e.Button == MouseButtons.Left)
            {
                // Only RenteTecRow rows carry their own colours to restore.
                RenteTecRow itemRow = clickedRow as RenteTecRow;

                if (itemRow != null)
                {

                    if (itemRow.DefaultCellStyle.ForeColor != itemRow.ForeColor)
                    {
                        itemRow.DefaultCellStyle.ForeColor = itemRow.ForeColor;
                    }

                    if (itemRow.DefaultCellStyle.BackColor != itemRow.BackColor)
                    {
                        itemRow.DefaultCellStyle.BackColor = itemRow.BackColor;
                    }
                }
            }

            // Editting mode
            if (dataGridView1.EditingControl != null)
            {
                // While a cell editor is open, the selection is left to the grid.
                return;
            }

            // Multiple select
            if ((ModifierKeys & Keys.Control) == Keys.Control || (ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // Ctrl and Shift presses are left to the grid's own multi-select.
                return;
            }

            // With one or no selected row there is no multi-selection to reshape.
            if (dataGridView1.SelectedRows.Count <= 1)
            {
                return;
            }

            if (!clickedRow.Selected)
            {
                // The internal handler is detached so each Unselect does not rebuild every Tag.
                dataGridView1.SelectionChanged -= this.dataGridView1_SelectionChanged;

                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    // The row holding the current cell is kept; every other selected row gets its
                    // colours reset, its Tag cleared and its selection removed.
                    if (dataGridView1.CurrentCell == null || dataGridView1.CurrentCell.RowIndex != row.Index)
                    {
                        this.Unselect(row, false);
                    }
                }

                dataGridView1.SelectionChanged += this.dataGridView1_SelectionChanged;
            }
            else
            {
                // Starts the period during which dataGridView1_SelectionChanged ignores the grid's
                // selection changes, until MouseUp clears it.
                this.original = true;
                downRowIndex = hit.RowIndex;

                dataGridView1.SelectionChanged -= this.dataGridView1_SelectionChanged;

                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    if (clickedRow != row)
                    {
                        // Repaints each other selected row with the highlight and sets its Tag, so
                        // the multi-selection survives the grid's handling of the press on the
                        // row.
                        this.Select(row, false);
                    }
                }
                // The handler is re-attached after the other rows are marked.
                dataGridView1.SelectionChanged += this.dataGridView1_SelectionChanged;
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancel stops the failing change and ThrowException makes the grid throw the error
            // after this handler instead of discarding it.
            e.Cancel = true;
            e.ThrowException = true;
        }

        /// <summary>
        /// Handles left and middle releases on body rows: without Ctrl or Shift it unselects every
        /// row except the one released on, then ends the press period begun by MouseDown.
        /// </summary>
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-button releases keep the selection, e.g. for a context menu on several
                // rows.
                return;
            }

            // Editting mode
            if (dataGridView1.EditingControl != null)
            {
                return;
            }

            // The early returns above and below skip the reset of the press flag, so a release
            // during editing or off the rows leaves it as MouseDown set it.
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            if (hit.RowIndex == -1)
            {
                return;
            }
            DataGridViewRow row = dataGridView1.Rows[hit.RowIndex];
            if (row == null)
            {
                return;
            }

            // Detached so the Unselect calls do not trigger a full Tag rebuild for each row.
            dataGridView1.SelectionChanged -= this.dataGridView1_SelectionChanged;

            if (!((Control.ModifierKeys & Keys.Control) == Keys.Control || (Control.ModifierKeys & Keys.Shift) == Keys.Shift))
            {

                // Walks every row, not just selected ones, so stale Tags and highlight colours are
                // cleared too; the released row's Tag is not changed here.
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    DataGridViewRow other = dataGridView1.Rows[i];
                    if (row != other)
                    {
                        this.Unselect(other, false);
                    }
                }
            }


            // Ends the period in which the SelectionChanged handler ignores selection changes.
            this.original = false;
            dataGridView1.SelectionChanged += this.dataGridView1_SelectionChanged;
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// The Tag is set before any read of SelectedRows, because that getter unboxes every row's
        /// Tag as a bool. Every row added in this call is set. When IsAutoSelectFirstRow is true, row
        /// 0 is flagged as selected.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Covers the e.RowCount rows starting at e.RowIndex. Example: three rows added to an
            // empty grid with auto-select on get Tags true, false, false; Selected itself is not
            // set.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                if (isAutoSelectFirstRow)
                {
                    //クラスのisSelectedで取得したいが、アクセスが不安定なのでやむなくTag
                    if (i == 0)
                    {
                        dataGridView1.Rows[i].Tag = true;
                    }
                    else
                    {
                        dataGridView1.Rows[i].Tag = false;
                    }
                }
                else
                {
                    dataGridView1.Rows[i].Tag = false;
                }
            }

            // New Tags exist, so the SelectedRows getter must re-check them on its next read.
            this.tagChange = true;

        }

        /// <summary>
        /// Rebuilds every row's Tag from Selected and recounts selected rows, unless the
        /// SelectedRows getter has switched events off or a press on a selected row is in progress.
        /// Example: five rows with rows 1 and 3 selected give Tags false, true, false, true, false
        /// and a count of 2.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            if (enableEvent == false)
            {
                return;
            }

            if (this.original == true)
            {
                // No actions
                return;
            }

            // Reset before counting so the count matches this pass alone.
            this.numOfSelected = 0;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Selected)
                {
                    row.Tag = true;
                    ++(this.numOfSelected);
                }
                else
                {
                    row.Tag = false;
                }
            }
            // Tags were rewritten, so the SelectedRows getter must reconsider them.
            tagChange = true;
        }

        /// <summary>
        /// Records the mouse button for clicks inside a body cell and None for header clicks.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.mbMouseButton = MouseButtons.None;
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                this.mbMouseButton = e.Button;
            }
        }

        /// <summary>
        /// Invalidates a strip of the grid after a scroll; the offset is old minus new, so
        /// scrolling right by 30 (0 to 30) passes −30, and scrolling back passes +30.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                FixGridPaintX((DataGridView)sender, e.OldValue - e.NewValue);
            }
            else if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                FixGridPaintY((DataGridView)sender, e.OldValue - e.NewValue);
            }
        }


        /// <summary>
        /// Screen position from the previous InvalidateDataGridView call; int.MinValue means no
        /// call yet, so the first call only records a position.
        /// </summary>
        private Point _oldFormScreen = new Point(int.MinValue, int.MinValue);

        /// <summary>
        /// Compares the control's screen position with the previous call and, for each axis that
        /// changed, invalidates a strip of the grid the size of the move. Example: a move of 15
        /// pixels to the right calls FixGridPaintX with +15.
        /// </summary>
        protected void InvalidateDataGridView()
        {
            // Location is in the parent's coordinates and is converted with this control's
            // PointToScreen; the same conversion is used on every call, so the differences between
            // calls stay consistent.
            Point currFormScreen = PointToScreen(Location);
            if (_oldFormScreen.X != int.MinValue
                && currFormScreen.X != _oldFormScreen.X)
            {
                FixGridPaintX(dataGridView1, currFormScreen.X - _oldFormScreen.X);
            }
            if (_oldFormScreen.Y != int.MinValue
                && currFormScreen.Y != _oldFormScreen.Y)
            {
                FixGridPaintY(dataGridView1, currFormScreen.Y - _oldFormScreen.Y);
            }
            // Stored after both checks so the next call measures the move from this position.
            _oldFormScreen = currFormScreen;
        }

        /// <summary>
        /// Invalidates a strip as wide as the move on the grid. A positive dx puts it at the left
        /// edge of the screen under the cursor, and a negative one ends it at that screen's right
        /// edge. The primary monitor width, starting at 0, is used when no screen holds the cursor.
        /// </summary>
        private void FixGridPaintX(DataGridView grid, int dx)
        {
            var rect = grid.Bounds;
            int screenX = 0;
            int sreenX_max = SystemInformation.PrimaryMonitorSize.Width;

            // The last screen that contains the cursor decides the edges.
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Cursor.Position))
                {
                    screenX = screen.Bounds.X;
                    sreenX_max = screen.Bounds.X + screen.Bounds.Width;
                }
            }

            if (dx > 0)
            {
                rect = new Rectangle(
                grid.PointToClient(new Point(screenX, 0)).X,
                rect.Y,
                dx,
                rect.Height);
            }
            else
            {
                // Makes the width positive; the strip then starts at the screen's right edge, and
                // the Offset below moves it left by its own width so it ends there.
                dx = -dx;
                rect = new Rectangle(
                grid.PointToClient(new Point(sreenX_max, 0)).X,
                rect.Y,
                dx,
                rect.Height);
                rect.Offset(-dx, 0);
            }
            // 前の場所とInvalidした領域の共用部分がrectになるので、定義したrect空判定でOk?
            rect.Intersect(grid.Bounds);
            if (!rect.IsEmpty)
            {                
                grid.Invalidate(rect);
            }
        }

        /// <summary>
        /// Vertical counterpart of FixGridPaintX, using the top and bottom of the screen under the
        /// cursor, with the primary monitor height as the fallback.
        /// </summary>
        private void FixGridPaintY(DataGridView grid, int dy)
        {
            var rect = grid.Bounds;
            int screenY = 0;
            int sreenY_max = SystemInformation.PrimaryMonitorSize.Height;

            foreach (var screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Cursor.Position))
                {
                    screenY = screen.Bounds.Y;
                    sreenY_max = screen.Bounds.Y + screen.Bounds.Height;
                }
            }


            // A positive dy gives a strip dy high starting at the screen top in grid coordinates.
            if (dy > 0)
            {
                rect = new Rectangle(
                rect.X,
                 grid.PointToClient(new Point(0, screenY)).Y,
                rect.Width,
                dy);
            }
            else
            {
                // Screen bottom in grid coordinates.
                int screenY_2 = grid.PointToClient(new Point(0, sreenY_max)).Y;

                // The height here comes from the grid height minus the screen bottom position, not
                // from the scroll amount. Example: grid height 300 and screen bottom at client Y
                // 250 give 50, so the rectangle starts at 250 and is then moved up to 200.
                dy = rect.Height - screenY_2;

                rect = new Rectangle(
                rect.X,
                 screenY_2,
                 rect.Width,
                dy);
                rect.Offset(0, -dy);
            }
            // 前の場所とInvalidした領域の共用部分がrectになるので、定義したrect空判定でOk?
            rect.Intersect(grid.Bounds);
            // Nothing is invalidated when the strip lies outside the grid.
            if (!rect.IsEmpty)
            {
                grid.Invalidate(rect);
            }
        }

        /// data
        private bool blnMultiSelect = false;

        /// <summary>
        /// 複数選択を可能とするかどうか 初期値:False（True:可、False:不可）
        /// </summary>
        /// <remarks>未対応</remarks>
        public bool MultiSelect
        {
            // Returns the stored value, which nothing else reads.
            get { return blnMultiSelect; }
            set
            {
                blnMultiSelect = value;
                // The grid's MultiSelect is set to true whatever value is passed; only the stored
                // value follows the argument.
                dataGridView1.MultiSelect = true;

            }
        }


        /// filter buttonをすべて非表示にする
        [System.ComponentModel.Category("")]
        [System.ComponentModel.DefaultValue("")]
        public bool FilterVisible
        {
            get { return blnFilterVisible; }
            set
            {
                // Nothing is repainted here; the header height and icons change at the next header
                // paint.
                blnFilterVisible = value;
            }
        }


        // 定義してコントロールを渡す

        /// <summary>
        /// コントロールがドロップ操作のターゲットになっているかどうかを指定する値を取得または設定します。（True:可、False:不可）
        /// </summary>
        [System.ComponentModel.Category("動作")]
        [System.ComponentModel.DefaultValue("")]
        public override bool AllowDrop
        {
            // Dropping is handled by the inner grid, which fills the control.
            get { return dataGridView1.AllowDrop; }
            set { dataGridView1.AllowDrop = value; }
        }



        /// <summary>
        /// DataGridViewRow が塗りつぶされた後に発生します。
        /// </summary>
        [System.ComponentModel.Description("System.Windows.Forms.DataGridViewRow が塗りつぶされた後に発生します。")]
        public event SelsaTro.DataGridViewRowPostPaintEventHandler RowPostPaint
        {
            // Each forwarded event wraps the caller's delegate in the grid's own delegate type
            // through Invoke. Removal works because a new wrapper around the same delegate
            // instance compares equal to the one added. Handlers receive the grid, not this
            // control, as sender.
            add
            {
                dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.RowPostPaint -= new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(value.Invoke);
            }
        }

        /// <summary>
        /// SelsaTro.SelectionChangedイベントを発生させます。
        /// </summary>
        [System.ComponentModel.Description("SelectionChanged イベントを発生させます。")]
        public void RaiseSelectionChangedEvent()
        {
            // This goes through the overriding OnSelectionChanged, so AllowSelectionChangedEvent
            // gates this call as it gates the selection changes the grid raises itself.
            dataGridView1.RaiseSelectionChangedEvent();
        }

        /// <summary>
        /// Holds only the most recently added outside SelectionChanged handler; the SelectedRows
        /// getter detaches and re-attaches only this one.
        /// </summary>
        private SelsaTro.EventHandler evntSelectionChanged;


        /// <summary>
        /// 現在の選択に変更があるときに発生します。
        /// </summary>
        [System.ComponentModel.Description("現在の選択が変更したときに発生します。")]
        public event SelsaTro.EventHandler SelectionChanged
        {
            add
            {
                // Every added handler stays attached to the grid, but only the last one is stored,
                // so earlier handlers still hear the selection changes the SelectedRows getter
                // makes.
                this.evntSelectionChanged = value;
                dataGridView1.SelectionChanged += new System.EventHandler(this.evntSelectionChanged.Invoke);
            }
            remove
            {
                // Detaches the wrapper and forgets the stored handler only when it is the one
                // being removed.
                dataGridView1.SelectionChanged -= new System.EventHandler(value.Invoke);
                if (this.evntSelectionChanged == value)
                {
                    this.evntSelectionChanged = null;
                }
            }
        }


        /// <summary>
        /// セルの編集が開始されたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("選択されたセルに対して編集モードが開始された時に発生します。")]
        public event SelsaTro.DataGridViewCellCancelEventHandler CellBeginEdit
        {
            add
            {
                // Raised by the grid before editing starts; setting Cancel in the handler stops
                // the edit.
                dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CellBeginEdit -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// セルの編集が終了したときに発生します。
        /// </summary>
        [System.ComponentModel.Description("現在選択されているセルに対して、編集モードが停止した時に発生します。")]
        public event SelsaTro.DataGridViewCellEventHandler CellEndEdit
        {
            add
            {
                // The internal dataGridView1_CellEndEdit was attached in InitializeComponent and
                // runs alongside these handlers.
                dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CellEndEdit -= new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// SelsaTro が並び替え操作で使用される 2 つのセルの値を比較しているときに発生します。
        /// </summary>
        [System.ComponentModel.Description("並び替え操作の実行のため、DataGridViewが二つのセルの値を比較する時に発生します。")]
        public event SelsaTro.DataGridViewSortCompareEventHandler SortCompare
        {
            add
            {
                // Handlers that set Handled and SortResult decide the order for the grid's column
                // sort.
                dataGridView1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.SortCompare -= new System.Windows.Forms.DataGridViewSortCompareEventHandler(value.Invoke);
            }
        }

        /// <summary>
        /// セルの任意の場所がクリックされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("セルのどこかがクリックする時に発生します。")]
        public event SelsaTro.DataGridViewCellEventHandler CellClick
        {
            add
            {
                // Raised for clicks on any part of a cell, headers included, with the grid as
                // sender.
                dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CellClick -= new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// セルのコンテンツ領域がクリックされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("セルのcontentsがクリックする時に発生します。")]
        public event SelsaTro.DataGridViewCellEventHandler CellContentClick
        {
            add
            {
                // Raised for clicks on a cell's content area only.
                dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// Filterボタンをクリックしたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("Filterボタンをクリックする時に発生します。")]
        public event FilterButtonEventHandler FilterButtonMouseClick;


        [System.ComponentModel.Description("DataGridView.CurrentCellが変更した時に発生します。")]
        public event SelsaTro.EventHandler CurrentCellChanged
        {
            add
            {
                // Raised by the grid whenever its current cell changes, including when the
                // CurrentCell setter assigns a new one.
                dataGridView1.CurrentCellChanged += new System.EventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CurrentCellChanged -= new System.EventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// コンポーネントがダブルクリックされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("コンポーネントがダブルクリックされた時に発生します。")]
        public event SelsaTro.EventHandler DoubleClick
        {
            add
            {
                // Attached to the grid, which fills the control, so double-clicks on it reach
                // these handlers.
                dataGridView1.DoubleClick += new System.EventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.DoubleClick -= new System.EventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// マウスポインタがコントロール上に置かれ、マウス ボタンが押されたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスポインタがコンポーネント上にあり、マウスボタンが押された時に発生します。")]
        public event SelsaTro.MouseEventHandler MouseDown
        {
            add
            {
                // dataGridView1_MouseDown was attached in InitializeComponent and is never
                // detached, so it runs before any handler added here and the selection is already
                // reshaped when they run.
                dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.MouseDown -= new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// マウスポインタがコントロール上を移動したときに発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスポインタがコンポーネントに移動したときに発生します。")]
        public event SelsaTro.MouseEventHandler MouseMove
        {
            add
            {
                // Coordinates are in the grid's client space.
                dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.MouseMove -= new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// マウスポインタがコントロールから離れたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスポインタがコンポーネントに移動したときに発生します。")]
        public event SelsaTro.EventHandler MouseLeave
        {
            add
            {
                // Raised when the pointer leaves the grid.
                dataGridView1.MouseLeave += new System.EventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.MouseLeave -= new System.EventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// コントロールがマウス ポインタでクリックされた時に発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスポインタでコントロールをクリックしたときに発生します。")]
        public event SelsaTro.MouseEventHandler MouseClick
        {
            add
            {
                // Raised by the grid for each click, with grid client coordinates.
                dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.MouseClick -= new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// マウスポインタがコントロール上に置かれて、マウスボタンが解放されたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスポインタがコンポーネント上にあり、マウスボタンが離れた時に発生します。")]
        public event SelsaTro.MouseEventHandler MouseUp
        {
            add
            {
                // dataGridView1_MouseUp was attached first and is never detached, so handlers
                // added here see the selection after it has unselected the other rows.
                dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.MouseUp -= new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// オブジェクトがコントロールの境界内にドラッグされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("オブジェクトがコントロールの境界線内に、ドラッグされたときに発生します。")]
        public event SelsaTro.DragEventHandler DragOver
        {
            add
            {
                // Reaches handlers only while AllowDrop is on, which InitializeComponent sets.
                dataGridView1.DragOver += new System.Windows.Forms.DragEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.DragOver -= new System.Windows.Forms.DragEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// オブジェクトがコントロールのクライアント領域内にドラッグされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("コントロールのクライアント領域内に、マウスポインタでアイテムをドラッグしたときに発生します。")]
        public event SelsaTro.DragEventHandler DragEnter
        {
            add
            {
                // Set Effect in the handler to accept the drag.
                dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.DragEnter -= new System.Windows.Forms.DragEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// ドラッグ アンド ドロップ操作が完了したときに発生します。
        /// </summary>
        [System.ComponentModel.Description("ドラッグ アンド ドロップ操作が完了したときに発生します。")]
        public event SelsaTro.DragEventHandler DragDrop
        {
            add
            {
                // Raised on the grid when a drop completes over it.
                dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.DragDrop -= new System.Windows.Forms.DragEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// オブジェクトがコントロールの境界外にドラッグされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("オブジェクトがコントロールの境界外にドラッグされたときに発生します。")]
        public event SelsaTro.EventHandler DragLeave
        {
            add
            {
                // Raised when a drag leaves the grid.
                dataGridView1.DragLeave += new System.EventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.DragLeave -= new System.EventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// ドロップ先コントロールに移動するときに発生します。このイベントを利用すると、ドラッグ アンド ドロップ操作のプロセスが提供され、操作を続行できるかどうかを確かめることができます。
        /// </summary>
        [System.ComponentModel.Description("マウスポインタでアイテムをドラッグしたときに発生します。システムはドラッグ アンド ドロップ操作を続行できるか確認します。")]
        public event SelsaTro.QueryContinueDragEventHandler QueryContinueDrag
        {
            add
            {
                // Raised on the grid when it is the drag source.
                dataGridView1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.QueryContinueDrag -= new System.Windows.Forms.QueryContinueDragEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// コントロールがドロップ先オブジェクトになって、ドロップするアイテムがマウスカーソルおよび挿入ポイントの位置を表すガイドを表示することができるときに発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスでアイテムをドラッグしたときに発生します。この動作に対して、コントロールがフィールドバックを返す事を、システムは要求します。")]
        public event SelsaTro.GiveFeedbackEventHandler GiveFeedback
        {
            add
            {
                // Raised on the grid when it is the drag source, to let the handler set the
                // cursor.
                dataGridView1.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.GiveFeedback -= new System.Windows.Forms.GiveFeedbackEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// 列の DataGridViewColumn.DisplayIndex プロパティの値が変更されたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("列のDataGridViewColumn.DisplayIndexプロパティが変更されたときに発生します。")]
        public event SelsaTro.DataGridViewColumnEventHandler ColumnDisplayIndexChanged
        {
            add
            {
                // Raised when a user drag or code changes a column's display position; the entries
                // in aryColumnInfo follow the column index, which a display move does not change.
                dataGridView1.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.ColumnDisplayIndexChanged -= new System.Windows.Forms.DataGridViewColumnEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// 列の DataGridViewColumn.Width プロパティの値が変更されたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("列のDataGridViewColumn.Widthプロパティが変更されたときに発生します。")]
        public event SelsaTro.DataGridViewColumnEventHandler ColumnWidthChanged
        {
            add
            {
                // The internal handler attached in InitializeComponent copies the new width into
                // slot 2 before handlers added here run.
                dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.ColumnWidthChanged -= new System.Windows.Forms.DataGridViewColumnEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// マウス ポインタでコントロールがダブルクリックされたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("マウスでコントロールをダブルクリックしたときに発生します。")]
        public event SelsaTro.MouseEventHandler MouseDoubleClick
        {
            add
            {
                // Raised with grid client coordinates and the button used.
                dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// SelsaTro が並び替え操作で使用される 2 つのセルの値を比較しているときに発生します。
        /// </summary>
        [System.ComponentModel.Description("並び替え操作の実行のため、DataGridViewが二つのセルの値を比較するときに発生します。")]
        public event SelsaTro.EventHandler Sorted
        {
            add
            {
                // Raised after the grid finishes a sort; row Tags move with their rows.
                dataGridView1.Sorted += new System.EventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.Sorted -= new System.EventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// 適切なツールヒントのテキストを表示するために ToolTip コントロールがセルのために必要となるたびに発生します。
        /// </summary>
        [System.ComponentModel.Description("セルのツールヒントが必要なときに発生します。")]
        public event SelsaTro.DataGridViewCellToolTipTextNeededEventHandler CellToolTipTextNeeded
        {
            add
            {
                // Only raised when ShowCellToolTips is on, which InitializeComponent turns off.
                dataGridView1.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CellToolTipTextNeeded -= new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// DataGridView が並び替え操作で使用される 2 つのセルの値を比較しているときに発生します。
        /// </summary>
        [System.ComponentModel.Description("並び替え操作の実行のため、DataGridViewが二つのセルの値を比較するときに発生します。")]
        public new event SelsaTro.KeyEventHandler KeyUp
        {
            add
            {
                // Hides the UserControl's own KeyUp; handlers get key releases from the grid.
                dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.KeyUp -= new System.Windows.Forms.KeyEventHandler(value.Invoke);
            }
        }


        [System.ComponentModel.Description("")]
        public new event System.Windows.Forms.KeyPressEventHandler KeyPress
        {
            add
            {
                // The handler type already matches the grid's event, so the delegate is attached
                // without a wrapper.
                dataGridView1.KeyPress += value;
            }
            remove
            {
                dataGridView1.KeyPress -= value;
            }
        }


        /// <summary>
        /// CellEnter イベントは、ユーザーが DataGridView のセルに移動したときに発生します。このイベントはセルに入力フォーカスが与えられたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("セルが、DataGridViewの現在のセルになるように、入力フォーカスを取得したときに発生します。")]
        public event SelsaTro.DataGridViewCellEventHandler CellEnter
        {
            add
            {
                // Raised when a cell becomes current, with grid coordinates in the event
                // arguments.
                dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
            remove
            {
                dataGridView1.CellEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(value.Invoke);
            }
        }


        /// <summary>
        /// 外部のデータ解析または検証操作が例外をスローしたとき、またはデータソースへのデータのコミットの試行が正しく行われなかったときに発生します。
        /// </summary>
        [System.ComponentModel.Description("外部のデータ解析または検証操作が例外をスローしたとき、またはデータソースへのデータのコミットの試行が正しく行われなかったときに発生します。")]
        protected override void Dispose(bool disposing)
        {
            // components holds imageList1, so disposing it releases the filter icon images; the
            // grid is released by base.Dispose along with the other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    
}
