/*
 * Shows the dictation files queued for adaptation in a grid with four fixed columns, whose width,
 * visibility, filter and order come from the user's saved list settings. A file dropped on the
 * list, or passed to AddItem, is copied with its VR work document and its .xml management file
 * into a new random subfolder of the configured waiting-list folder. That subfolder name then keys
 * the row in objIDs. UpdateItem builds or refreshes a row's cells, and it removes any row whose
 * AdaptationStatus reaches 2 together with its subfolder. Reflesh rebuilds every row through the
 * current filter and the online check. SetSRReferenceList and GetSRReferenceList convert rows to
 * and from SRReference objects.
 */
using DSS.DictationLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using OptionManagement;
using ModuleType = OptionManagement.ModuleType;
using FolderType = DSS.FileOperationLib.FolderType;
using SelsaTro;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Extends GeneralDataGridView, relying on its objIDs, filters, folder, flags (sizing,
    /// ordering, rowAdding, sorting) and clickTimer. The constructor wires every handler, so an
    /// instance is usable as soon as it is built.
    /// </summary>
    public class AdaptationWaitingList : GeneralDataGridView
    {
        /// <summary>
        /// Appended to a dictation's full path to name the management file copied with it. For a
        /// dictation at ...\memo1, the file ...\memo1.xml is copied.
        /// </summary>
        private const string ManagementFileExtention = ".xml";

        /// <summary>
        /// The numeric value of each member is also its index into ColumnKey and resourceID and its
        /// column's position in Columns, because the constructor adds the columns in this order.
        /// UpdateItem casts its loop counter to this enum.
        /// </summary>
        public enum ColumnTypeID
        {
            FileName,
            AdaptationStatus,
            Details,
            Author
        }

        /// <summary>
        /// 列のタイプID→列の種別 の辞書
        /// </summary>
        Dictionary<ColumnTypeID, ColumnType> columnIdToType = new Dictionary<ColumnTypeID, ColumnType>();

        /// <summary>
        /// ヘッダーのContextMenu
        /// </summary>
        private ContextMenuStrip headerContextMenu;

        /// <summary>
        /// ハイライトインデックス
        /// </summary>
        protected int highIndex;

        /// <summary>
        /// リスト欄クリック時のメニュー
        /// </summary>
        private ContextMenuStrip cellContextMenu;


        /// <summary>
        /// Set on every mouse press and cleared by the next left-button MouseMove, so at most one
        /// drag starts per press.
        /// </summary>
        private bool drag = false;															// マウスがドラッグしているかフラグ
        /// <summary>
        /// Holds the client point of the last mouse press. MouseMove hit-tests this point, not the
        /// current pointer, to choose the dragged row.
        /// </summary>
        private Point dragPoint = new Point();												// ドロップ判定の座標
        /// <summary>
        /// Maps each value of VRResultGridView.errorID to its position, so that the parallel
        /// detail, error and solution string tables can be indexed by an error ID.
        /// </summary>
        protected Hashtable errorIDs;														// エラーIDから要素番号変換

        /// <summary>
        /// [列の種別]→[列のインデックス]
        /// </summary>
        Hashtable columnKeys;

        /// <summary>
        /// ヘッダー要素
        /// </summary>
        static private string[] ColumnKey = new string[] { "file_name", "adaptation_status", "adaptation_detail", "author" };

        /// <summary>
        /// 表示順番選択肢
        /// </summary>
        static private int[] resourceID = new int[] { 1041, 3972, 3962, 1008 };	// Message ID for Text

        /// <summary>
        /// ContextMenu要素
        /// </summary>
        private static string[] contextMenuImages = {	"DM_TM_Icon_VR_TB_VR_AdaptAll_22",
														null,
														"DM_TM_Icon_VR_TB_VR_DoVocAdapt_22",
														"DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22",
														"DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22",
														null,
														"DM_TM_Icon_VR_TB_VR_ClearQueue_22" };

        /// <summary>
        /// ContextMenu要素有効範囲
        /// </summary>
        private static bool[] ContextMenuperiod = {	false, false, false, false, false, false, false };

        /// <summary>
        /// Called when the cell menu opens; its result becomes the Enabled state of the matching
        /// menu item.
        /// </summary>
        public delegate bool EnableCheck();

        /// <summary>
        /// Raised with a null sender and null args when a row is double-clicked.
        /// </summary>
        private System.EventHandler playStartEvent;
        public event System.EventHandler PlayStartEvent
        {
            add { playStartEvent += value; }
            remove { playStartEvent -= value; }
        }

        /// <summary>
        /// リスト上での右クリックコンテキストメニュー
        /// </summary>
        public ContextMenuStrip CellContextMenu
        {
            get { return cellContextMenu; }
        }
        /// <summary>
        /// ContextMenuのadapt allイベント
        /// </summary>
        private System.EventHandler adaptAll;
        /// <summary>
        /// The menu is rebuilt from these fields every time it opens, so a handler set later takes
        /// effect the next time the menu is shown.
        /// </summary>
        public System.EventHandler AdaptAllHandler
        {
            set { adaptAll = value; }
        }

        private System.EventHandler doVocAdapt;
        public System.EventHandler DoVocAdaptHandler
        {
            set { doVocAdapt = value; }
        }

        private System.EventHandler doAcoAdapt;
        public System.EventHandler DoAcoAdaptHandler
        {
            set { doAcoAdapt = value; }
        }
        /// <summary>
        /// ContextMenuのremove（remove）イベント
        /// </summary>
        private System.EventHandler remove;
        public System.EventHandler RemoveHandler
        {
            set { remove = value; }
        }
        /// <summary>
        /// ContextMenuのClear（remove）イベント
        /// </summary>
        private System.EventHandler clear;
        public System.EventHandler ClearHandler
        {
            set { clear = value; }
        }

        /// <summary>
        /// エラーチェック関数
        /// </summary>
        private EnableCheck adaptAllFilesCheck;

        /// <summary>
        /// A null check leaves the item enabled; only a non-null check can disable it.
        /// </summary>
        public EnableCheck AdaptAllFilesCheckHandler
        {
            set { adaptAllFilesCheck = value; }
        }

        private EnableCheck doVocAdapatCheck;

        public EnableCheck DoVocAdaptCheckHandler
        {
            set { doVocAdapatCheck = value; }
        }

        private EnableCheck doAcoAdapatCheck;

        public EnableCheck DoAcoAdaptCheckHandler
        {
            set { doAcoAdapatCheck = value; }
        }

        private EnableCheck removeFromQueueCheck;

        public EnableCheck RemoveFromQueueCheckHandler
        {
            set { removeFromQueueCheck = value; }
        }

        private EnableCheck clearQueueCheck;

        public EnableCheck ClearQueueCheckHandler
        {
            set { clearQueueCheck = value; }
        }

        /// <summary>
        /// Invoked through UpdateFolderGeneral, always with FolderType.AdaptationWaitingList, after
        /// rows are added, removed or rebuilt.
        /// </summary>
        private Action<FolderType> folderChangedAction;
        public Action<FolderType> FolderChangedAction
        {
            set { folderChangedAction = value; }
        }

        private static int ColumnKeyLength
        {
            get { return ColumnKey.Length; }
        }

        /// <summary>
        /// The order of steps matters. columnIdToType must be filled before the column loop reads
        /// it, and InitContextMenu must run before the loop because each header cell is given
        /// headerContextMenu.
        /// </summary>
        public AdaptationWaitingList()
        {
            InitColumnIdToType();
            // Uses the base class's ColumnKey, not this class's private array of the same name.
            filters = GetInitializedFilters(GeneralDataGridView.ColumnKey);
            this.AllowDrop = true;
            this.ShowCellToolTips = true;
            this.DoubleBuffered = true;
            this.IsOnlyInformationView = true;
            // Applies the main window's font size first, so that the header height set just below
            // is derived from the updated regular font.
            float fontSize = UtilDataManager.GetInstance().UserMainWindow.flFontSize;
            FontSet.UpdateSize(fontSize);
            InitContextMenu();																							// 右クリックメニュー初期化
            // Maps each of the four key strings to its index 0 to 3.
            columnKeys = new Hashtable();																					// Column Keysのハッシュを作る
            for (int columnIndex = 0; columnIndex < ColumnKeyLength; ++columnIndex)
            {
                columnKeys.Add(ColumnKey[columnIndex], columnIndex);
            }
            Hashtable table = UtilDataManager.GetInstance().GetListViewItems(FolderType.AdaptationWaitingList);		// ユーザー設定情報を取得
            double vrDataGridViewFontHeight = FontSet.GetFont(FontStyle.Regular).GetHeight();
            SetHeaderColumnHeight(false, (float)vrDataGridViewFontHeight);
            // Create All of the Columns
            List<int> orderIndexList = new List<int>();
            // When a column has no saved item, it stays visible and unreversed, uses the grid's
            // default width and adds no entry to orderIndexList.
            for (int columnIndex = 0; columnIndex < ColumnKeyLength; ++columnIndex)
            {
                UsrWcMainWindowListItem uII = GetMatchListItem(table, ColumnKey[columnIndex]);
                ColumnType columnType = columnIdToType[(ColumnTypeID)columnIndex];
                bool isVisible = true;
                bool isReverse = false;
                if (uII != null)
                {
                    // A saved uiFilter of exactly 1 marks the column as reversed. The raw value is
                    // also stored in the base filters slot indexed by the column's ColumnType.
                    if (uII.uiFilter == 1u)
                    {
                        isReverse = true;
                    }
                    else
                    {
                        isReverse = false;
                    }
                    filters[(int)columnType] = uII.uiFilter;
                    if (uII.uiEnabled == 1u)
                    {
                        isVisible = true;
                    }
                    else
                    {
                        isVisible = false;
                    }
                    // Only columns with saved settings add an order. If any column lacks one, the
                    // list is shorter than Columns and SetColumnsOrder leaves the default order.
                    orderIndexList.Add((int)uII.uiOrder);
                }
                string headerName;
                try
                {
                    // The flag is set only while the column is being added, and the finally block
                    // clears it even if Glossary or AddColumn throws.
                    this.sizing = true;
                    bool filterEneble = EnablesFilter(columnType);
                    headerName = Glossary.GetString(resourceID[columnIndex]);
                    // The saved width is used when settings were found; otherwise the grid's
                    // default column width applies.
                    int width = (uII != null) ? (int)uII.uiWidth : new DataGridViewColumn().Width;
                    base.AddColumn(headerName, width, isReverse, (int)columnType, true, true, filterEneble);
                    if (columnType == ColumnType.FileName)
                    {
                        // Records the grid index of the file-name column; with creation in enum
                        // order this is 0.
                        FileNameIndex = (base.Columns.Count - 1);
                    }
                }
                finally
                {
                    this.sizing = false;
                }
                // Each setting targets the column just added, which is always the last one in
                // Columns.
                base.Columns[base.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Automatic;
                base.Columns[base.Columns.Count - 1].ToolTipText = headerName;
                base.Columns[base.Columns.Count - 1].Visible = isVisible;
                base.Columns[base.Columns.Count - 1].HeaderCell.ContextMenuStrip = this.headerContextMenu;
            }
            // Display order is applied only after all four columns exist, because DisplayIndex
            // values refer to the whole column set.
            SetColumnsOrder(orderIndexList);
            this.highIndex = 0;
            base.ContextMenuStrip = this.cellContextMenu;																// ContextMenuを設定する。
            // objIDs maps a row's RandomFolder name to the row itself. It is the lookup behind
            // GetRow(string) and the duplicate check in UpdateItem.
            objIDs = new Hashtable();
            errorIDs = new Hashtable();
            initErrorIDTable();
            dragPoint = new Point();
            drag = false;
            this.SelectionChanged += GeneralDataGriddView_SelectionChanged;
            this.CellBeginEdit += new DataGridViewCellCancelEventHandler(DictationListView_CellBeginEdit);
            this.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            this.CurrentCellChanged += GeneralDataGriddView_CurrentCellChanged;
            this.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(GeneralDataGriddView_ColumnDisplayIndexChanged);
            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(GeneralDataGriddView_ColumnWidthChanged);
            // VisibleChanged gets two handlers: this class's online-state refresh and the base
            // handler subscribed two lines below.
            this.VisibleChanged += new System.EventHandler(AdaptationWaitingList_VisibleChanged);
            this.MouseDoubleClick += AdaptationWaitingList_MouseDoubleClick;
            this.VisibleChanged += new System.EventHandler(GeneralDataGridView_VisibleChanged);

            //右クリックメニュー初期化
            this.headerContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(headerContextMenu_ItemClicked);
            this.headerContextMenu.Opening += new CancelEventHandler(headerContextMenu_Opening);
            this.CellContextMenu.Opening += new CancelEventHandler(cellContextMenu_Opening);
            this.MouseDown += new MouseEventHandler(AdaptWaitingList_MouseDown);
            this.MouseMove += new MouseEventHandler(AdaptWaitingList_MouseMove);
            this.SortCompare += new DataGridViewSortCompareEventHandler(GeneralDataGridView_SortCompare);
            this.Sorted += GeneralDataGridView_Sorted;
            this.FilterButtonMouseClick += new FilterButtonEventHandler(GeneralDataGridView_FilterClick);
            filterPanel.CancelClick += new System.EventHandler(filterPanelCancelButton_Click);
            filterPanel.OkClick += new System.EventHandler(filterPanelOkButton_Click);
            this.DragDrop += new DragEventHandler(AdaptWaitingList_DragDrop);
            this.DragOver += new DragEventHandler(AdaptWaitingLis_DragOver);
        }

        /// <summary>
        /// Raises playStartEvent only when the double-click lands on a row; clicks on headers or
        /// empty space are ignored.
        /// </summary>
        private void AdaptationWaitingList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var row = GetRow(e.X, e.Y);
            if (row == null)
            {
                return;
            }

            if (playStartEvent != null)
            {
                playStartEvent(null, null);
            }
        }

        /// <summary>
        /// The constructor reads this map by casting a column index to ColumnTypeID, so all four
        /// entries must exist before the column loop. A second call would throw on the duplicate
        /// keys.
        /// </summary>
        private void InitColumnIdToType()
        {
            columnIdToType.Add(ColumnTypeID.FileName, ColumnType.FileName);
            columnIdToType.Add(ColumnTypeID.AdaptationStatus, ColumnType.AdaptationStatus);
            columnIdToType.Add(ColumnTypeID.Details, ColumnType.AdaptationDetail);
            columnIdToType.Add(ColumnTypeID.Author, ColumnType.Author);
        }


        /// <summary>
        /// 列の情報から、ユーザー設定情報を取得
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        protected override UsrWcMainWindowListItem GetUsrWcMainWindowListItem(DataGridViewColumn column)
        {
            Hashtable table = UtilDataManager.GetInstance().GetListViewItems(FolderType.AdaptationWaitingList);	// ユーザー設定情報を取得
            if (table == null)
            {
                return null;
            }
            UsrWcMainWindowListItem uII = GetMatchListItem(table, ColumnKey[column.Index]);
            return uII;
        }

        /// <summary>
        /// 作成
        /// </summary>
        /// <param name="orderIndexList"></param>
        private void SetColumnsOrder(List<int> orderIndexList)
        {
            if (orderIndexList.Count < Columns.Count)
            {
                return;
            }
            try
            {
                ordering = true;
                for (int ii = 0; ii < Columns.Count; ++ii)
                {
                    int index = 0;
                    foreach (DataGridViewColumn column in Columns)
                    {
                        var type = GetColumnType(column);
                        int order = orderIndexList[index++];
                        if (order == ii)
                        {
                            if (order >= Columns.Count)
                            {
                                column.DisplayIndex = (Columns.Count - 1);
                            }
                            else
                            {
                                column.DisplayIndex = order;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                ordering = false;
            }
        }
        
        /// <summary>
        /// Hashtable.Add throws on duplicate keys, so every error ID in VRResultGridView.errorID
        /// must be distinct.
        /// </summary>
        private void initErrorIDTable()
        {
            for (int errorIndex = 0; errorIndex < DSS.GUIControlLib.VRResultGridView.errorID.Length; ++errorIndex)
            {
                errorIDs.Add(DSS.GUIControlLib.VRResultGridView.errorID[errorIndex], errorIndex);
            }
        }
        /// <summary>
        /// The header menu is filled now. The cell menu is left empty because
        /// cellContextMenu_Opening rebuilds it each time it opens.
        /// </summary>
        private void InitContextMenu()
        {
            // Initialise the header context menu
            this.headerContextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.headerContextMenu.Name = "columnHeader";
            this.headerContextMenu.Size = new System.Drawing.Size(153, 26);
            SetContextMenu(this.headerContextMenu);
            this.cellContextMenu = new ContextMenuStrip();
            this.cellContextMenu.Name = "cellContextMenu";
            this.cellContextMenu.Size = new System.Drawing.Size(153, 26);
        }
        /// <summary>
        /// コンテキストメニューを作る
        /// </summary>
        /// <param name="context"></param>
        public void SetContextMenu(ContextMenuStrip context)
        {
            context.Items.Clear();																						// ContextMenuの要素をクリア

            try
            {
                for (int columnIndex = 0; columnIndex < ColumnKeyLength; ++columnIndex)
                {																					// ContextMenuの作成
                    string msg = Glossary.GetString(resourceID[columnIndex]);
                    context.Items.Add(msg);																				// 項目を追加
                    context.Items[context.Items.Count - 1].Tag = columnIndex;														// Tagに表示順序を記入
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// オブジェクトIDをテーブルから削除
        /// </summary>
        /// <param name="objID"></param>
        public void RemoveObjID(string objID)
        {
            try
            {
                objIDs.Remove(objID);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// オブジェクトIDから行を取得
        /// </summary>
        /// <param name="objID"></param>
        /// <returns></returns>
        public VRDataGridViewRow GetRow(string objID)
        {
            try
            {
                return objIDs[objID] as VRDataGridViewRow;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 表示列の押したボタンを切り替える＆列の表示切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void headerContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            var columnIndex = (int)item.Tag;
            if (columnIndex < 0 || columnIndex >= ColumnKeyLength)
            {
                return;
            }

            Hashtable table = UtilDataManager.GetInstance().GetListViewItems(FolderType.AdaptationWaitingList);
            if (table == null)
            {
                return;
            }
            UsrWcMainWindowListItem uII = GetMatchListItem(table, ColumnKey[columnIndex]);
            if (uII == null)
            {
                return;
            }
            item.Checked = !item.Checked;
            if (item.Checked)
            {
                Columns[columnIndex].Visible = true;
                uII.uiEnabled = 1;
            }
            else
            {
                Columns[columnIndex].Visible = false;
                uII.uiEnabled = 0;
            }
        }
        /// <summary>
        /// 表示列のリスト欄押した時の表示クリアと前処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void headerContextMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                int index = 0;
                for (int ii = 0; ii < ColumnKeyLength; ++ii)
                {
                    var item = this.headerContextMenu.Items[index++] as ToolStripMenuItem;
                    if (ii == 0)
                    {
                        item.Checked = true;
                        item.Enabled = false;
                    }
                    else
                    {
                        item.Enabled = true;
                        if (this.Columns[ii].Visible)
                        {
                            item.Checked = true;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
             }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "例外が発生した", ex);
            }
            e.Cancel = false;
        }
        /// <summary>
        /// 右クリックメニュー切替
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cellContextMenu_Opening(object sender, CancelEventArgs e)
        {

            string[] images = contextMenuImages;
            bool[] period = ContextMenuperiod;    //メニューの有効範囲
                                           //メニューの文字
            string[] list = { Glossary.GetString(3976) + "...",
                                        "",
                                        Glossary.GetString(3977),
                                        Glossary.GetString(3978),
                                        Glossary.GetString(3952),
                                        "",
                                        Glossary.GetString(3964) };

            // Captures the handler fields as they are at opening time, so a handler assigned while
            // the menu is shown is not used until the menu opens again.
            System.EventHandler[] events = { adaptAll,
                                      null,
                                      doVocAdapt,
                                      doAcoAdapt,
                                      remove,
                                      null,
                                      clear };	//処理イベント
                                               // List of check handlers for enabling menu items



            EnableCheck[] check = { adaptAllFilesCheck,
                                        null,
                                        doVocAdapatCheck,
                                        doAcoAdapatCheck,
                                        removeFromQueueCheck,
                                        null,
                                        clearQueueCheck };
            SetContextMenu(list, period, images, events, check);

            e.Cancel = false;
        }

        /// <summary>
        /// リスト上の右クリックメニューを作る
        /// </summary>
        /// <param name="list"></param>
        /// <param name="period"></param>
        /// <param name="images"></param>
        /// <param name="events"></param>
        /// <param name="check"></param>
        public void SetContextMenu(string[] list, bool[] period, string[] images, System.EventHandler[] events, EnableCheck[] check)
        {
            cellContextMenu.Items.Clear();
            if (list == null)
            {
                return;
            }
            int index = 0;
            try
            {
                foreach (string text in list)
                {
                    if (text == "")
                    {
                        cellContextMenu.Items.Add("-");
                    }
                    else
                    {
                        Image image = null;
                        if (images != null && images[index] != null)
                        {
                            image = Accessor.GetImage(images[index]);
                        }
                        System.EventHandler handler = null;
                        if (events != null)
                        {
                            handler = events[index];
                        }
                        cellContextMenu.Items.Add(text.ToString(), image, handler);
                        if (check[index] != null)
                        {
                            cellContextMenu.Items[cellContextMenu.Items.Count - 1].Enabled = check[index]();
                        }
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, "DSSDataGridView", "SetContextMenu(int[] list,...)", "例外が発生した", ex);
            }
        }

        /// <summary>
        /// Cancels every in-place edit, so no cell can be edited.
        /// </summary>
        private void DictationListView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 詳細リンクのクリックで結果詳細ダイアログを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 2 || e.RowIndex == -1)
            {
                return;
            }
            VRResultDetailDialog dialog = new VRResultDetailDialog();
            dialog.Title = Glossary.GetString(3979);
            dialog.FileName = Rows[e.RowIndex].Cells[0].Value.ToString();
            dialog.Status = Rows[e.RowIndex].Cells[1].Value.ToString();
            VRDataGridViewRow row = Rows[e.RowIndex] as VRDataGridViewRow;
            // A known error ID supplies detail text and a solution, the solution taken from the DM
            // or TM table according to the module type. Error ID 2 also appends the row's
            // ErrorDetail. An unknown non-zero ID falls back to entry 0 of the tables, and ID 0
            // leaves Details and Solution unset.
            if (errorIDs.Contains(row.ErrorID))
            {
                int errorIndex = (int)errorIDs[row.ErrorID];
                if (row.ErrorID != 2)
                {
                    dialog.Details = Glossary.GetString(VRResultGridView.errorStrID[errorIndex]);
                }
                else
                {
                    dialog.Details = Glossary.GetString(VRResultGridView.errorStrID[errorIndex]) + row.ErrorDetail;
                }
                if (UtilDataManager.GetInstance().ModuleType == ModuleType.DM)
                {
                    dialog.Solution = Glossary.GetString(VRResultGridView.solutionStrID_DM[errorIndex]);
                }
                else
                {
                    dialog.Solution = Glossary.GetString(VRResultGridView.solutionStrID_TM[errorIndex]);
                }
            }
            else if (row.ErrorID != 0)
            {
                dialog.Details = Glossary.GetString(VRResultGridView.errorStrID[0]);
                dialog.Solution = Glossary.GetString(VRResultGridView.solutionStrID_DM[0]);
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// A drag starts only while the left button is held after a press. It drags the row under
        /// the press point, not the row under the pointer. DoDragDrop runs the whole drag before
        /// returning, and the flag is then cleared so the same press cannot start a second drag.
        /// </summary>
        private void AdaptWaitingList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (drag == false)
            {
                return;
            }
            if (this.HitTest(dragPoint.X, dragPoint.Y).RowIndex > -1)
            {
                int index = this.HitTest(dragPoint.X, dragPoint.Y).RowIndex;
                this.DoDragDrop(Rows[index], DragDropEffects.Move);
            }
            else
            {
                drag = false;
                return;
            }
            drag = false;
        }

        /// <summary>
        /// Every button arms a drag. A right-click without Ctrl or Shift also moves the current
        /// cell to the clicked cell, so the cell menu acts on that row.
        /// </summary>
        private void AdaptWaitingList_MouseDown(object sender, MouseEventArgs e)
        {

            // マウスの右ボタンをクリックした場合はリストでの選択行があれば行移動は行わない
            dragPoint.X = e.X;
            dragPoint.Y = e.Y;
            drag = true;
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            //CtrlかSHIFTが押されていたらスルーする
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control
                || (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
            {
            }
            else
            {
                if (this.ColumnCount == 0)
                {
                    return;
                }
                DataGridView.HitTestInfo hitTest = this.HitTest(e.X, e.Y);
                if (hitTest == null)
                {
                    return;
                }
                if (hitTest.Type != DataGridViewHitTestType.Cell)
                {
                    return;
                }
                DataGridViewCell dgvc = Columns[0].DataGridView[hitTest.ColumnIndex, hitTest.RowIndex];
                Columns[0].DataGridView.CurrentCell = dgvc;
            }
        }

        /// <summary>
        /// Drop時の処理し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AdaptWaitingList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Effect != DragDropEffects.Move)
                {
                    return;
                }
                if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    return;
                }
                if (!e.Data.GetDataPresent(DSSDataGridView.cADAPT_TYPE))
                {
                    return;
                }

                object data = e.Data.GetData(DataFormats.FileDrop);
                if (data == null)
                {
                    return;
                }

                string[] paths = data as string[];
                if (paths == null)
                {
                    return;
                }

                if (!IsOnline())
                {
                    // Adaptation Waiting List is offline
                    Log.Output(Log.LogType.Info, MethodBase.GetCurrentMethod(), "Adaptation Waiting List is Off-line");
                    ShowMessageCanNotAddToAdaptationWaitingList();
                    return;
                }

                AddToAdaptationWaitingList(paths);
            }
            catch (Exception ex)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), ex.Message, ex);
            }
        }

        /// <summary>
        /// DragOver時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdaptWaitingLis_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent(DSSDataGridView.cADAPT_TYPE))
            {
                return;
            }
            DSSDataObject dataObject = e.Data as DSSDataObject;
            if (dataObject == null)
            {
                return;
            }
            if (dataObject.Device != null)
            {
                return;
            }
            if (e.Data.GetData(DataFormats.FileDrop) == null)
            {
                return;
            }
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Handles each path on its own. The path is resolved to a dictation, queued with AddItem,
        /// and only after a successful add is the source removed with DeleteDictationFileForDNS, so
        /// a queued file is moved rather than copied. Failures are logged and the loop goes on with
        /// the next path.
        /// </summary>
        private void AddToAdaptationWaitingList(string[] filePaths)
        {
            FileOperation fo = AppCoreModule.GetFileOperation();
            if (fo == null)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "AppCoreModule.GetFileOperation is null.");
                return;
            }
            foreach (var filePath in filePaths)
			{
				try
				{
					DictationReference dictation;
					ResultCode ret = FileOperation.GetDictationFromPathForDNS(filePath, out dictation);
					if (dictation == null || ret != ResultCode.SUCCESS)
					{
						Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "FileOperation.GetDictationFromPathForDNS()=[{0}] filePath=[{1}]", ret.ToString(), filePath);
						continue;
					}

					if (!AddItem(dictation))
					{
						continue;
					}

					ret = fo.DeleteDictationFileForDNS(dictation.FilePath);
					if (ret != ResultCode.SUCCESS)
					{
						Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "fo.DeleteDictationFileForDNS()=[{0}] file=[{1}]", ret.ToString(), dictation.FilePath);
					}
				}
				catch (Exception ex)
				{
					Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), ex.Message, ex);
				}
			}
		}

        /// <summary>
        /// Returns false without changing anything unless the file exists, options are available,
        /// uiEnableVR and uiDoAdaptation both equal 1, and the dictation is in the Recording
        /// process with Ready status. A true result means a row was queued.
        /// </summary>
        public bool AddItem(DictationReference dictation)
        {
            Log.Output(Log.LogType.Info, MethodBase.GetCurrentMethod(), dictation.FilePath);

            if (!File.Exists(dictation.FilePath))
            {
                return false;
            }

            CfgWfVRGeneral item = null;
            if (UtilDataManager.GetInstance().OptionManager == null)
            {
                return false;
            }
            UtilDataManager.GetInstance().OptionManager.GetCfgWfVRGeneral(out item);

            if (item == null)
            {
                return false;
            }

            if (item.uiEnableVR != 1 || item.uiDoAdaptation != 1)
            {
                return false;
            }

            if (dictation.DictationProcess != DictationProcess.Recording || dictation.DictationStatus != DictationStatus.Ready)
            {
                return false;
            }

            // When options or the folder configuration are missing, this path is empty.
            // CreateDirectory then throws, which leads to the error message and a false result.
            string TMPPath = GetWaitingListFolderPath();
            try
            {
                if (!Directory.Exists(TMPPath))
                {
                    Directory.CreateDirectory(TMPPath);
                }
            }
            catch (Exception ex)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), ex.Message, ex);
                MessageBox.Show(Glossary.GetString(3973), Glossary.GetString(3936), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            string RandomFolderName = string.Empty;
            string randomPath = string.Empty;
            string accDocumentName = string.Empty;

            try
            {
                // Draws random names until one is unused. The new subfolder becomes the row's
                // RandomFolder key.
                do
                {
                    RandomFolderName = Path.GetRandomFileName();
                    randomPath = Path.Combine(TMPPath, RandomFolderName);
                }
                while (System.IO.Directory.Exists(randomPath));
                Directory.CreateDirectory(randomPath);

                // Copies three files into the subfolder: the dictation under its own file name,
                // the VR work document under its own name, and the management file named as the
                // copied dictation path plus .xml.
                string dictationFilePath = Path.Combine(randomPath, dictation.FileName);
                File.Copy(dictation.FilePath, dictationFilePath, true);

                string acc_path = dictation.VRWorkDoc;
                accDocumentName = Path.GetFileName(acc_path);
                string accDocumentPath = Path.Combine(randomPath, accDocumentName);
                File.Copy(acc_path, accDocumentPath, true);

                string cache_path = dictation.FilePath + ManagementFileExtention;
                string file_path_w_vr = dictationFilePath + ManagementFileExtention;
                File.Copy(cache_path, file_path_w_vr, true);
            }
            catch (Exception ex)
            {
                // On any copy failure the partly filled subfolder is deleted, so no half-copied
                // entry remains. A failure of that cleanup is only logged.
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), ex.Message, ex);
                try
                {
                    if (Directory.Exists(randomPath))
                    {
                        DirectoryInfo dir = new DirectoryInfo(randomPath);
                        dir.Delete(true);
                    }
                }
                catch (Exception ex2)
                {
                    Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), ex2.Message, ex2);
                }
                return false;
            }
            VRDataGridViewRow newRow = new VRDataGridViewRow();

            try
            {
                // Folder holds the directory part of OriginalLocation, or an empty string when
                // there is none. A path that Path.GetDirectoryName rejects makes the add fail.
                if (string.IsNullOrEmpty(dictation.OriginalLocation))
                {
                    newRow.Folder = string.Empty;
                }
                else
                {
                    newRow.Folder = Path.GetDirectoryName(dictation.OriginalLocation);
                }
            }
            catch (Exception ex)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), dictation.OriginalLocation, ex);
                return false;
            }
            newRow.Author = dictation.AuthorID;
            newRow.AccDocument = accDocumentName;
            newRow.DictationPath = dictation.FileName;
            newRow.RandomFolder = RandomFolderName;
            // A new entry starts with status 0 and error 0, so UpdateItem shows no status icon and
            // no detail text.
            newRow.AdaptationStatus = 0;
            newRow.ErrorID = 0;
            newRow.ErrorDetail = string.Empty;

            // UpdateItem touches grid rows, so from a worker thread it is marshalled to the UI
            // thread with Invoke, which waits for it to finish. The final true makes UpdateItem
            // sort the list by author after inserting.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    UpdateItem(newRow, true, false, true);
                }));
            }
            else
            {
                UpdateItem(newRow, true, false, true);
            }
            return true;
        }

        /// <summary>
        /// Load的にデータを復帰時の追加処理
        /// </summary>
        /// <param name="row"></param>
        public void AddItem(VRDataGridViewRow row, bool isCheckData = true)
        {
            string TMPpath = this.GetWaitingListFolderPath(row.RandomFolder);
            string tmppathdictaion = Path.Combine(TMPpath, row.DictationPath);
            string tmppathAcc = Path.Combine(TMPpath, row.AccDocument);

            try
			{
				if (isCheckData)
				{
					if (!Directory.Exists(TMPpath))
					{
						return;
					}
					if (!File.Exists(tmppathdictaion) || !File.Exists(tmppathAcc))
					{
						Directory.Delete(TMPpath, true);
						return;
					}
				}
			}
			catch
			{
				return;
			}

            UpdateItem(row, true, false, false);
        }

        /// <summary>
        /// 音声認識ファイルおよび音声認識テキストファイルを削除
        /// </summary>
        /// <param name="row"></param>
        private void DeleteDictation(VRDataGridViewRow row)
        {
            string tmpPath = GetWaitingListFolderPath(row.RandomFolder);													// 送り先フォルダ名を取得
            if (Directory.Exists(tmpPath))
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(tmpPath);
                    dir.Delete(true);
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// 行にデータをセットする
        /// </summary>
        /// <param name="row"></param>
        /// <param name="create"></param>
        public void UpdateItem(VRDataGridViewRow row, bool create, bool addToTop, bool isAddToWaitingList = false)
        {
            ExtensionIcon icon = AppCoreModule.GetExtensionIcon();

            // Check existence in table
            if (create && GetRow(row.RandomFolder) != null)
            {
                return;
            }

            DataGridViewCell cell;
            int ascOrDesc;
            int index = 0;

            // The loop counter is both the ColumnTypeID and the position in Columns, so cell i
            // always belongs to creation column i. The loop stops early if the grid has fewer
            // columns.
            for (ascOrDesc = 0; ascOrDesc < ColumnKeyLength; ++ascOrDesc)
            {
                if (index >= Columns.Count)
                {
                    break;
                }
                DataGridViewColumn column = Columns[index++];
                if (column == null)
                {
                    continue;
                }
                cell = null;
                if (!create)
                {
                    try
                    {
                        cell = ((VRDataGridViewRow)row).Cells[column.Index];
                    }
                    catch
                    {
                    }
                }

                ColumnTypeID columnTypeID = (ColumnTypeID)ascOrDesc;
                switch (columnTypeID)
                {
                    #region｜項目のセット
                    case ColumnTypeID.FileName:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        ((DataGridViewIconTextCell)cell).IconImage = GetFileIcon(row.DictationPath);
                        cell.Value = row.DictationPath;
                        break;
                    case ColumnTypeID.AdaptationStatus:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        // Status 1 and status 2 each get their own icon and Glossary text; any
                        // other value shows no icon and an empty string.
                        if (row.AdaptationStatus == 1)
                        {
                            ((DataGridViewIconTextCell)cell).IconImage = Accessor.GetImage("DM_TM_Icon_VocAdaptFinished_16");
                            row.AdaptationStatusString = Glossary.GetString(3974);
                        }
                        else if (row.AdaptationStatus == 2)
                        {
                            ((DataGridViewIconTextCell)cell).IconImage = Accessor.GetImage("DM_TM_Icon_AdaptationComplete_16");
                            row.AdaptationStatusString = Glossary.GetString(3975);
                        }
                        else
                        {
                            ((DataGridViewIconTextCell)cell).IconImage = null;
                            row.AdaptationStatusString = string.Empty;
                        }
                        cell.Value = row.AdaptationStatusString;
                        break;
                    case ColumnTypeID.Details:
                        if (create)
                        {
                            cell = new DataGridViewLinkCell();
                        }
                        // A positive known error ID fills AdaptationDetail from detailStrID. A
                        // positive unknown ID leaves the previous AdaptationDetail untouched. Zero
                        // or a negative ID clears it.
                        if (row.ErrorID > 0)
                        {
                            if (errorIDs.Contains(row.ErrorID))
                            {
                                int detailIndex = (int)errorIDs[row.ErrorID];
                                row.AdaptationDetail = Glossary.GetString(VRResultGridView.detailStrID[detailIndex]);

                            }
                        }
                        else
                        {
                            row.AdaptationDetail = string.Empty;
                        }
                        cell.Value = row.AdaptationDetail;
                        break;
                    case ColumnTypeID.Author:
                        if (create)
                        {
                            cell = new DataGridViewTextBoxCell();
                        }
                        cell.Value = row.Author;
                        break;
                    default:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        break;
                    #endregion
                }
                // Every cell ends up holding a string: null becomes "" and other objects are
                // converted with ToString.
                if (cell.Value == null)
                {
                    cell.Value = "";
                }
                else if (!(cell.Value is string))
                {
                    cell.Value = cell.Value.ToString();
                }
                if (create)
                {
                    ((VRDataGridViewRow)row).Cells.Add(cell);
                }
            }

            // An ErrorID of -1 is stored back as 0 after the cells are built; its Details cell was
            // already empty because -1 is not positive.
            if (row.ErrorID == -1)
            {
                row.ErrorID = 0;
            }

            if (create)
            {
                SetDefaultRowStyle(row);
                try
                {
                    // rowAdding stays set while the row is inserted and is cleared in finally, so
                    // clickTimer_Tick skips its work during the insert.
                    rowAdding = true;
                    if (addToTop)
                    {
                        Rows.Insert(0, row);
                    }
                    else
                    {
                        Rows.Add(row);
                    }
                }
                finally
                {
                    rowAdding = false;
                }
                // Only adds that come from AddItem(DictationReference) re-sort by author. Restored
                // rows keep the order in which they were added.
                if (isAddToWaitingList)
                {
                    SortAscendingAuthor();
                }
                UpdateFolderGeneral();
            }

            // 存在するObject、削除と追加
            try
            {
                // Removing first lets Add replace an existing entry for the same key instead of
                // throwing. A null key makes both calls throw, and that exception is swallowed.
                objIDs.Remove(row.RandomFolder);
                objIDs.Add(row.RandomFolder, row);
            }
            catch (Exception ex)
            {
            }

            // Applies to both newly created and updated rows. Once status reaches 2, the
            // subfolder, the objIDs entry and the grid row are all removed, so the row never stays
            // listed.
            if (row.AdaptationStatus == 2)						// 調整終了した場合、WaitinglistからDictation、Acc と vad.xmlを削除
            {
                DeleteDictation(row);
                RemoveObjID(row.RandomFolder);										// Table群を更新
                Rows.RemoveAt(row.Index);
                UpdateFolderGeneral();
            }
        }

        /// <summary>
        /// リストをリフレッシュ
        /// </summary>
        public void Reflesh()
        {
            try
            {
                // 一時的にレイアウトを停止する
                this.SuspendLayout();
                // With no rows, a blank row is pushed through UpdateItem and the grid is cleared
                // with Clear(false) before returning, so no filtering or selection restore runs.
                if (Rows.Count == 0)
                {
                    VRDataGridViewRow temp = new VRDataGridViewRow();
                    temp.DictationPath = String.Empty;
                    temp.Author = String.Empty;
                    temp.AccDocument = String.Empty;
                    temp.Folder = string.Empty;
                    temp.RandomFolder = string.Empty;
                    temp.AdaptationStatus = 0;
                    temp.ErrorID = 0;
                    temp.ErrorDetail = string.Empty;
                    UpdateItem(temp, true, true, false);
                    Clear(false);
                    return;
                }
                List<VRDataGridViewRow> rows = new List<VRDataGridViewRow>();
                List<bool> selected = new List<bool>();
                foreach (VRDataGridViewRow row in Rows)
                {
                    rows.Add(row);
                    selected.Add(row.Selected);
                }
                int currentIndex = -1;
                if (CurrentRow != null)
                {
                    currentIndex = CurrentRow.Index;
                }

                Clear(false);

                VRDataGridViewRowFilter filter = new VRDataGridViewRowFilter(filterInfo);
                int showCount = 0;
                int firstIndex = -1;
                // Example: three rows where the filter passes rows 1 and 2 gives showCount 2 and
                // firstIndex 1. When offline, each visible row is hidden again and showCount falls
                // back to 0, while firstIndex keeps the first row that passed the filter.
                for (int index = 0; index < rows.Count; ++index)
                {
                    VRDataGridViewRow temp = new VRDataGridViewRow();
                    temp.Author = rows[index].Author;
                    temp.AccDocument = rows[index].AccDocument;
                    temp.Folder = rows[index].Folder;
                    temp.RandomFolder = rows[index].RandomFolder;
                    temp.AdaptationStatus = rows[index].AdaptationStatus;
                    temp.AdaptationStatusString = rows[index].AdaptationStatusString;
                    temp.AdaptationDetail = rows[index].AdaptationDetail;
                    temp.DictationPath = rows[index].DictationPath;
                    temp.ErrorID = rows[index].ErrorID;
                    temp.ErrorDetail = rows[index].ErrorDetail;
                    if (filter.IsFiltering(temp))
                    {
                        temp.Visible = true;
                        showCount++;
                        if (firstIndex == -1)
                        {
                            firstIndex = index;
                        }
                    }
                    else
                    {
                        temp.Visible = false;
                    }
                    bool isOnline = true;
                    // The online state is checked again for each row. Offline rows are added
                    // without the disk check, because AddItem receives isOnline as isCheckData.
                    if (!IsOnline())
                    {
                        isOnline = false;
                        if (temp.Visible)
                        {
                            temp.Visible = false;
                            showCount--;
                        }
                    }
                    // AddItem may return without adding a row when file checks fail, so the
                    // selection is only restored on a row that is actually in the grid.
                    AddItem(temp, isOnline);
                    if (temp.Index >= 0)
                    {
                        temp.Selected = selected[index];
                    }
                }
                // Gives the base the old current row index, the number of visible rows and the
                // first original index that passed the filter, so it can choose the new current
                // cell.
                ResetCurrentCell(currentIndex, showCount, firstIndex);
                UpdateFolderGeneral();
            }
            finally
            {
                // レイアウトを再開する
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// A rebuild here is a full Reflesh.
        /// </summary>
        public override void RebuildRow()
        {
            Reflesh();
        }

        #region ＩＦフィル---VR4.0 MediaViewerView.cs

        /// <summary>
        /// 列に入ってるDataを取必要オブジェクト
        /// </summary>
        public List<VRDataGridViewRow> AllDictations
        {
            // Returns a new list in grid order on each call; rows that are not VRDataGridViewRow
            // are skipped.
            get
            {
                List<VRDataGridViewRow> list = new List<VRDataGridViewRow>();
                foreach (DataGridViewRow row in Rows)
                {
                    VRDataGridViewRow dictation = row as VRDataGridViewRow;
                    if (dictation != null)
                    {
                        list.Add(dictation);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 選択された列に入ってるDataを取リオブジェクト
        /// </summary>
        public List<VRDataGridViewRow> SelectedDictations
        {
            // Follows the order of SelectedRows, which can differ from grid order.
            get
            {
                List<VRDataGridViewRow> list = new List<VRDataGridViewRow>();

                foreach (DataGridViewRow row in SelectedRows)
                {
                    VRDataGridViewRow dictation = row as VRDataGridViewRow;
                    if (dictation != null)
                    {
                        list.Add(dictation);
                    }
                }

                return list;
            }
        }
        #endregion

        /// <summary>
        /// 選択された項目を削除
        /// </summary>
        public void RemoveSelectedDictations()
        {
            foreach (DataGridViewRow row in SelectedRows)
            {
                VRDataGridViewRow dictation = row as VRDataGridViewRow;
                if (dictation != null)
                {
                    RemoveObjID(dictation.RandomFolder);											// Table群を更新
                    Rows.RemoveAt(dictation.Index);
                    DeleteDictation(dictation);                                                     // 音声認識ファイルおよび音声認識テキストファイルを削除
                }
            }
            UpdateFolderGeneral();
        }

        /// <summary>
        /// 送り先変更が対象
        /// </summary>
        /// <param name="isMovedDictations"></param>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        public void ChangeFolder(bool isMovedDictations, string oldPath, string newPath = null)
        {
            Cursor temp = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (isMovedDictations)
                {
                    MoveAllDictations(oldPath, newPath);												// 全ファイルを移動
                }
                else
                {
                    ClearDictations();																	// Listを消去
                }
            }
            finally
            {
                Cursor.Current = temp;                
            }
        }

        /// <summary>
        /// Each row moves from oldPath plus its RandomFolder to the same name under newPath. For
        /// example, oldPath D:\old and RandomFolder k3j.x give D:\old\k3j.x. Rows stay in the grid,
        /// and a failed move is logged while the loop continues.
        /// </summary>
        public void MoveAllDictations(string oldPath, string newPath = null)
        {
            foreach (DataGridViewRow row in Rows)
            {
                VRDataGridViewRow dictation = row as VRDataGridViewRow;
                if (dictation != null)
                {
                    string srcPath = string.Empty;
                    string dstPath = string.Empty;

                    try
                    {
                        srcPath = Path.Combine(oldPath, dictation.RandomFolder);
                        if (string.IsNullOrEmpty(newPath))
                        {
                            //変更先空で指定されたらAdaptationWaitingListの場所を使う
                            dstPath = GetWaitingListFolderPath(dictation.RandomFolder);
                        }
                        else
                        {
                            dstPath = Path.Combine(newPath, dictation.RandomFolder);
                        }
                        MoveFolder(srcPath, dstPath);                        
                    }
                    catch (Exception ex)    //すでに ファルダが存在します などの例外
                    {
                        string msg = string.Format("In move folder [{0}] to [{1}]", srcPath, dstPath);
                        Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), msg, ex);
                    }
                }
            }
        }

        /// <summary>
        /// A missing source is a no-op. Files are copied into the destination before the source
        /// folder is deleted. FileInfo.CopyTo does not overwrite, so an existing target file
        /// throws, the source is kept, and the exception reaches the caller.
        /// </summary>
        private void MoveFolder(string sourcePath, string destPath)
        {
            try
            {
                DirectoryInfo srcDir = new DirectoryInfo(sourcePath);
                if (!srcDir.Exists)
                {
                    return;
                }
                if (Directory.Exists(destPath) == false)
                {
                    Directory.CreateDirectory(destPath);
                }
                //copying first... then delete ...
                foreach (var file in srcDir.EnumerateFiles())
                {
                    string newPath = System.IO.Path.Combine(destPath, file.Name);
                    file.CopyTo(newPath);
                }
                srcDir.Delete(true);            //frderの削除
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// AdaptationWaitingList内の認識済みファイルを解決する
        /// </summary>
        public void ClearDictations()
        {
            foreach (DataGridViewRow row in Rows)											// 認識済みファイルを解決する
            {
                VRDataGridViewRow dictation = row as VRDataGridViewRow;
                if (dictation != null)
                {
                    DeleteDictation(dictation);
                }
            }
            objIDs.Clear();
            Rows.Clear();                   //クリアしないと、シェア先をListから追加してしまう
            UpdateFolderGeneral();
        }

        /// <summary>
        /// AdaptationWaitingListのパスを返す。
        /// </summary>
        /// <param name="randomFolderName"></param>
        /// <returns></returns>
        public string GetWaitingListFolderPath(string randomFolderName = null)
        {
            var om = UtilDataManager.GetInstance().OptionManager;
            if (om == null)
            {
                return String.Empty;
            }

            uint id;
            if (UtilDataManager.GetInstance().ModuleType == ModuleType.DM)
            {
                id = 24;
            }
            else
            {
                id = 130;
            }

            CfgFdFolder folder = null;
            om.GetCfgFdFolder(id, out folder);
            if (folder == null)
            {
                return String.Empty;
            }

            string ret;
            if (!om.Alias2Dir(folder.strPath, out ret))
            {
                ret = folder.strPath;
            }

            if (!string.IsNullOrEmpty(randomFolderName))
            {
                ret = Path.Combine(ret, randomFolderName);
            }
            return ret;
        }
        /// <summary>
        /// Does nothing until a FolderChangedAction has been set.
        /// </summary>
        private void UpdateFolderGeneral()
        {
            if (folderChangedAction != null)
            {
                this.folderChangedAction.Invoke(FolderType.AdaptationWaitingList);
            }
        }
        /// <summary>
        /// Re-applies saved visibility to every column except the file-name column, which always
        /// keeps its state. Columns without a saved item are left unchanged. The foreach casts each
        /// column to DataGridViewTextBoxColumn, so any other column type would throw.
        /// </summary>
        internal void SetColumnsToDisplay()
        {
            Hashtable table = UtilDataManager.GetInstance().GetListViewItems(FolderType.AdaptationWaitingList);
            if (table == null)
            {
                return;
            }
            foreach (DataGridViewTextBoxColumn column in Columns)
            {
                var uII = GetMatchListItem(table, column.Index);
                if (GetColumnType(column) == ColumnType.FileName)
                {
                    continue;
                }
                if (uII == null)
                {
                    continue;
                }
                if (uII.uiEnabled == 1)
                {
                    column.Visible = true;
                }
                else
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Works like the list-based overload but reads uiOrder from each column's saved item,
        /// skipping columns without one. Out-of-range orders never match an index, so the clamp
        /// branch is not reached.
        /// </summary>
        internal void SetColumnsOrder()
        {
            ordering = true;
            Hashtable table = UtilDataManager.GetInstance().GetListViewItems(FolderType.AdaptationWaitingList);
            if (table != null)
            {
                for (int index = 0; index < Columns.Count; ++index)
                {
                    foreach (DataGridViewColumn column in Columns)
                    {
                        var uII = GetMatchListItem(table, column.Index);
                        if (uII == null)
                        {
                            continue;
                        }
                        var type = GetColumnType(column.Index);
                        uint order = uII.uiOrder;
                        if (order != index)
                        {
                            continue;
                        }
                        if (order >= Columns.Count)
                        {
                            column.DisplayIndex = (Columns.Count - 1);
                        }
                        else
                        {
                            column.DisplayIndex = (int)order;
                        }
                        break;
                    }
                }
            }
            ordering = false;
        }
        /// <summary>
        /// Sorts by the Author column in ascending order; used after each file queued through
        /// AddItem(DictationReference).
        /// </summary>
        private void SortAscendingAuthor()
        {
            Sort(ColumnType.Author, false, false, System.Windows.Forms.SortOrder.Ascending);
        }

        /// <summary>
        /// オンラインかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsOnline()
        {
            if (folder == null)
            {
                return true;
            }

            if (folder.IsNetworkFolder)
            {
                //ネットワーク(FolderServie)上のフォルダ
                if (!folder.IsOnline)
                {
                    //NWが切れた or FolderServiceが切れた
                    return false;
                }
            }
            else
            {
                //ローカルフォルダ
                if (folder.IsOnline)
                {
                    //ShareOnlineはTrueになっていると思うが、ShareOfflineはFalseになっているはず。なので下でチェック
                    if (folder.TargetPath != null && !string.IsNullOrEmpty(folder.TargetPath.PathIs))
                    {
                        if (!Directory.Exists(folder.TargetPath.PathIs))
                        {
                            //ShareOffline になった
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The last online state seen by RefleshAtOnlineChanged. It starts true, so a list that is
        /// offline at first use refreshes once.
        /// </summary>
        private bool isOnline = true;

        /// <summary>
        /// Refreshes only on a change of state. Example: the field is true and IsOnline returns
        /// false, so Reflesh hides the rows and the field becomes false; later offline checks do
        /// nothing until the folder is back online.
        /// </summary>
        private void RefleshAtOnlineChanged()
        {
            //OnlineからOfflineまたはOfflineからOnlineになった際はリフレッシュ
            if (IsOnline())
            {
                if (!isOnline)
                {
                    Reflesh();
                    isOnline = true;
                }
            }
            else
            {
                if (isOnline)
                {
                    Reflesh();
                    isOnline = false;
                }
            }
        }

        /// <summary>
        /// Static, so it can be shown without an instance; the title has its access key stripped.
        /// </summary>
        public static void ShowMessageCanNotAddToAdaptationWaitingList()
        {
            string msgStr = Glossary.GetString(4588);
            string msgTitle = Glossary.GetStringTrimAccesskey(4254);
            MessageBox.Show(msgStr, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        // DataGridViewのセルがクリックされたときの処理
        protected override void clickTimer_Tick(object sender, System.EventArgs e)
        {
            clickTimer.Stop();

            if ((rowAdding) || (sorting))
            {
                return;
            }

            RefleshAtOnlineChanged();

            if (currentCellChangedEvent != null)
            {
                currentCellChangedEvent(this, e);
            }
        }

        /// <summary>
        /// 画面出しタイミングでリストをリフレッシュ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdaptationWaitingList_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                RefleshAtOnlineChanged();
            }
        }

        /// <summary>
        /// SRRefrenceオブジェクトを持ってきて、AdaptationWaitingListに足す
        /// GeneralSetting実行時に利用
        /// </summary>
        /// <param name="srList"></param>
        public void SetSRReferenceList(ObservableCollection<SRReference> srList)
        {
            foreach (var sr in srList)
            {
                VRDataGridViewRow row = new VRDataGridViewRow();
                row.DictationPath = sr.DictationPath;
                row.Author = sr.AuthorID;
                row.AccDocument = sr.TextPath;
                row.Folder = sr.FolderPath;
                row.RandomFolder = sr.RandomFolderPath;
                row.AdaptationStatus = sr.Status;
                row.ErrorID = sr.ErrID;
                row.ErrorDetail = sr.ErrDetail;
                AddItem(row, false);
            }
        }

        /// <summary>
        /// AdaptationWaitingListの中身をSRReferenceクラスで返す
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<SRReference> GetSRReferenceList()
        {
            ObservableCollection<SRReference> ret = new ObservableCollection<SRReference>();
            foreach (DataGridViewRow row in Rows)
            {
                VRDataGridViewRow vrRow = row as VRDataGridViewRow;
                if (vrRow != null)
                {
                    SRReference sr = new SRReference();
                    sr.DictationPath = vrRow.DictationPath;
                    sr.TextPath = vrRow.AccDocument;
                    sr.AuthorID = vrRow.Author;
                    sr.FolderPath = vrRow.Folder;
                    sr.RandomFolderPath = vrRow.RandomFolder;
                    sr.Status = vrRow.AdaptationStatus;
                    sr.ErrID = vrRow.ErrorID;
                    sr.ErrDetail = vrRow.ErrorDetail;
                    ret.Add(sr);
                }
            }
            return ret;
        }
    }
}
