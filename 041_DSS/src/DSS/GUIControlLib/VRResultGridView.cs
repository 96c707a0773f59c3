/*
 * Shows speech recognition results in a grid with one row per dictation and four columns: file
 * name, result, detail link and date. The columns are built from the saved column settings of the
 * speech recognition queue list. Rows enter through AddItem and UpdateItem, which fill the cells
 * from each row's ErrorID using the parallel error tables. Each row is also registered by object
 * ID in objIDs, so later progress events can find and replace it. fileOperation_ItemProgress and
 * ApplyItemFromSourceDictation keep the rows in step with recognition and file moves. Reflesh
 * rebuilds every row through the current filter, all under one shared static lock.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;

using OptionManagement;
using DSS.DssFormat;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Grid of speech recognition rows built on GeneralDataGridView. It uses the inherited objIDs
    /// map, filter state, Sort, RemoveRow and clickTimer. Columns are always created in ColumnKey
    /// order, so a column's Index equals its ColumnKey position.
    /// </summary>
    public class VRResultGridView : GeneralDataGridView
    {
        /// <summary>
        /// One item per column, with Tag holding the column position. The item's checked state
        /// mirrors the visibility of that column.
        /// </summary>
        private ContextMenuStrip headerContextMenu;
        /// <summary>
        /// Taken from AppCoreModule in the constructor. When it is null, no progress or change
        /// events are subscribed. IsMovedFile also uses it to look up folders.
        /// </summary>
        protected FileOperation fileOperation;
        protected int highIndex;

        /// <summary>
        /// Keys of the saved list-view settings. Position i is also ColumnTypeID i, indexes
        /// ResourceID, and fixes the order in which columns are created.
        /// </summary>
        static private string[] ColumnKey = { "file_name", "speech_recognition_result", "speech_recognition_detail", "speech_recognition_date" };
        /// <summary>
        /// Header text resource for each ColumnKey position. It must stay the same length as
        /// ColumnKey, because both arrays are walked with the same index.
        /// </summary>
        static private int[] ResourceID = { 1041, 3961, 3962, 1019 };
        /// <summary>
        /// Static, so it is shared by every instance. ApplyItemFromSourceDictation clears it after
        /// removing a row. The next clickTimer_Tick then skips RemoveNotExistItem once and sets it
        /// back to true.
        /// </summary>
        static private bool IsShowItemDeleteMessage = true;

        /// <summary>
        /// Maps each ColumnKey string to its position. It is filled once in the constructor.
        /// </summary>
        private Hashtable columnKeys;
        /// <summary>
        /// Menu actions supplied by the owner through the write-only properties below. Any of them
        /// may be null, and the matching cell menu item then gets no click handler.
        /// </summary>
        private EventHandler remove;
        private EventHandler requeue;
        private EventHandler details;
        private EventHandler clearQueue;
        /// <summary>
        /// Called each time the cell menu opens to decide whether an item is enabled. A null check
        /// leaves that item enabled.
        /// </summary>
        private EnableCheck removeCheck;
        private EnableCheck requeueCheck;
        private EnableCheck detailsCheck;
        private EnableCheck clearQueueCheck;

        /// <summary>
        /// Values 0 to 3 equal the ColumnKey positions. The constructor and UpdateItem cast their
        /// loop index to this type.
        /// </summary>
        public enum ColumnTypeID
        {
            FileName = 0,
            Result,
            Detail,
            Date,
        }
        public delegate bool EnableCheck();

        /// <summary>
        /// Maps the local column IDs to the base ColumnType, which indexes filters and
        /// EnablesFilter. InitColumnIdToType fills it before any column is built.
        /// </summary>
        private Dictionary<ColumnTypeID, ColumnType> columnIdToType = new Dictionary<ColumnTypeID, ColumnType>();
        static private int ColumnKeyLength { get { return ColumnKey.Length; } }

        /// <summary>
        /// errorID, errorStrID, detailStrID, solutionStrID_DM and solutionStrID_TM are parallel
        /// arrays. errorIDs maps an error code to its index here, so code 32 gives index 13 and
        /// selects 4444, 4170 and 4447. All five must stay the same length and order.
        /// </summary>
        /// <summary>
        /// Named entries of the result tables: ERROR_E_FAIL is the index in errorStrID (and the
        /// parallel tables) of the general failure (code 1), whose texts also stand for codes the
        /// tables lack; ERROR_UNDONE is the result code of a row whose recognition has not run yet
        /// (the waiting state, shown with the normal style).
        /// </summary>
        public enum VoiceResultErrorIndex
        {
            ERROR_E_FAIL = 0,
            ERROR_UNDONE = 30,
        }
        /// <summary>
        /// Only codes listed here get table texts. In both detail dialogs, any other nonzero code
        /// falls back to entry 0; showDetail first handles code 30 on its own. Code 0 (success) is
        /// deliberately absent.
        /// </summary>
        public static int[] errorID = { 1, 2, 4, 5, 9, 12, 14, 18, 19, 20, 25, 10, 11, 32 };//0 is defalt ID.
        public static int[] errorStrID = { 4035, 4036, 4038, 4039, 4040, 4041, 4042, 4043, 4044, 4045, 4046, 4186, 4189, 4444};
        public static int[] detailStrID = { 4163, 4164, 4165, 4166, 4167, 4168, 4169, 4170, 4171, 4172, 4168, 4185, 4192, 4170 };
        public static int[] solutionStrID_DM = { 4047, 4048, 4049, 4050, 4052, 4053, 4054, 4047, 4055, 4056, 4057, 4187, 4191, 4447 };
        public static int[] solutionStrID_TM = { 4047, 4048, 4049, 4051, 4052, 4053, 4054, 4047, 4055, 4056, 4057, 4187, 4191, 4447 };

        /// <summary>
        /// Raised with null sender and null args when a row is double-clicked.
        /// </summary>
        private System.EventHandler playStartEvent;
        /// <summary>
        /// Declared with new, so it hides the base event of the same name. Handlers attached
        /// through a base-typed reference go to the base event, not to this one.
        /// </summary>
        public new event System.EventHandler PlayStartEvent
        {
            add { playStartEvent += value; }
            remove { playStartEvent -= value; }
        }

        private ContextMenuStrip cellContextMenu;
        /// <summary>
        /// Set by any mouse-down and consumed by the first left-button MouseMove, so each press
        /// starts at most one drag.
        /// </summary>
        private bool drag;
        /// <summary>
        /// Client position of the last mouse-down. MouseMove hit-tests this point to pick the row
        /// to drag.
        /// </summary>
        private Point dragPoint;
		/// <summary>
		/// Image resource for each cell menu position, read with the same index as the labels in
		/// cellContextMenu_Opening. A null entry gives an item without an image.
		/// </summary>
		private static string[] contextMenuImages =
		{
			"DM_TM_Icon_VR_TB_VR_Requeue_22",
			"DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22",
			null,
			null,
			null,
			"DM_TM_Icon_VR_TB_VR_ClearQueue_22",

		};
        private static bool[] ContextMenuperiod =
        {
            false,
            false,
            false,
            false,
            false
        };
		protected Hashtable errorIDs;

        /// <summary>
        /// Static, so every grid instance shares one lock. It serialises Reflesh, progress-driven
        /// row replacement and SetSRReferenceList.
        /// </summary>
        private static object rowAccessLocker = new object();

        /// <summary>
        /// The order of setup matters. columnIdToType must be filled before the column loop,
        /// headerContextMenu must exist before headers point to it and its events are wired, and
        /// errorIDs must be filled before any UpdateItem reads it.
        /// </summary>
        public VRResultGridView()
        {
			InitColumnIdToType();
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.AllowDrop = true;
            this.ShowCellToolTips = true;
            this.IsAutoSelectFirstRow = false;
            this.DoubleBuffered = true;
            // Sized from the base column keys. The loop below then overwrites one entry per found
            // setting, indexed by the base ColumnType.
            filters = GetInitializedFilters(GeneralDataGridView.ColumnKey);
            IsOnlyInformationView = true;
            IsShowItemDeleteMessage = true;

            // The user's font size is applied before the header height is measured from the
            // regular font.
            float size = UtilDataManager.GetInstance().UserMainWindow.flFontSize;
            this.FontSet.UpdateSize(size);

            InitContextMenu();
            ContextMenuStrip = cellContextMenu;
            columnKeys = new Hashtable();
            for (int i = 0; i < ColumnKeyLength; i++)
            {
                columnKeys.Add(ColumnKey[i], i);
            }
            //set column head
            Hashtable items = UtilDataManager.GetInstance().GetListViewItems(FolderType.SpeechRecognitionQueue);
            double headerHeight = FontSet.GetFont(FontStyle.Regular).GetHeight();
            SetHeaderColumnHeight(false, (float)headerHeight);

            // Collects one saved display index per column that has a setting. If any column lacks
            // a setting, the list is shorter than Columns and SetColumnsOrder leaves the default
            // order.
            List<int> orderIndexList = new List<int>();
            for (int i = 0; i < ColumnKeyLength; i++)
            {
                // info is null when no saved setting exists. The column then stays visible and
                // unfiltered, with the default width.
                UsrWcMainWindowListItem info = GetMatchListItem(items, ColumnKey[i]);
                ColumnType columntype = columnIdToType[(ColumnTypeID)i];
                bool isVisible = true;
                bool selectedBool = false;
                if (info != null)
                {
                    if (info.uiFilter == 1)
                    {
                        selectedBool = true;
                    }
                    else
                    {
                        selectedBool = false;
                    }
                    // Stores the saved filter flag under the base column type, not under the
                    // column position.
                    filters[(int)columntype] = info.uiFilter;
                    if (info.uiEnabled == 1)
                    {
                        isVisible = true;
                    }
                    else
                    {
                        isVisible = false;
                    }
                    orderIndexList.Add((int)info.uiOrder);
                }
                string hstr;
                try
                {
                    // sizing is held true while the column is added. The finally block resets it
                    // even if Glossary or AddColumn throws.
                    this.sizing = true;
                    bool hasFilter = EnablesFilter(columntype);
                    hstr = Glossary.GetString(ResourceID[i]);

                    // The saved width is used when settings were found; otherwise the grid's
                    // default column width applies.
                    int width = (info != null) ? (int)info.uiWidth : new DataGridViewColumn().Width;
                    AddColumn(hstr, width, selectedBool, (int)columntype, true, true, hasFilter);

                    if (columntype == ColumnType.FileName)
                    {
                        // Records where the file name column landed. With the fixed ColumnKey
                        // order, this is position 0.
                        this.FileNameIndex = this.Columns.Count - 1;
                    }
                }
                finally
                {
                    this.sizing = false;
                }
                // AddColumn appends, so the last column is the one just created.
                DataGridViewColumn column = Columns[Columns.Count - 1];
                column.SortMode = DataGridViewColumnSortMode.Automatic;
                column.ToolTipText = hstr;
                column.Visible = isVisible;
                // All headers share the one header menu, so right-clicking any header shows the
                // full column list.
                column.HeaderCell.ContextMenuStrip = headerContextMenu;
            }
            // Applies the saved display order only after all columns exist, because it compares
            // against Columns.Count.
            SetColumnsOrder(orderIndexList);

            highIndex = 0;
            errorIDs = new Hashtable();
            dragPoint = new Point();
            drag = false;
            initErrorIDTable();

            this.SelectionChanged += new SelsaTro.SelsaTro.EventHandler(GeneralDataGriddView_SelectionChanged);
            this.CellBeginEdit += new SelsaTro.SelsaTro.DataGridViewCellCancelEventHandler(DictationListView_CellBeginEdit);
            this.CellContentClick += new SelsaTro.SelsaTro.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.MouseDown += new SelsaTro.SelsaTro.MouseEventHandler(VRResultGridView_MouseDown);
            this.MouseMove += new SelsaTro.SelsaTro.MouseEventHandler(VRResultGridView_MouseMove);
            this.CurrentCellChanged += new SelsaTro.SelsaTro.EventHandler(GeneralDataGriddView_CurrentCellChanged);
            this.ColumnDisplayIndexChanged += new SelsaTro.SelsaTro.DataGridViewColumnEventHandler(GeneralDataGriddView_ColumnDisplayIndexChanged);
            this.ColumnWidthChanged += new SelsaTro.SelsaTro.DataGridViewColumnEventHandler(GeneralDataGriddView_ColumnWidthChanged);
            this.MouseDoubleClick += new SelsaTro.SelsaTro.MouseEventHandler(VRResultGridView_MouseDoubleClick);

            this.VisibleChanged += new System.EventHandler(GeneralDataGridView_VisibleChanged);
            this.SortCompare += new SelsaTro.SelsaTro.DataGridViewSortCompareEventHandler(GeneralDataGridView_SortCompare);
            this.Sorted += new SelsaTro.SelsaTro.EventHandler(GeneralDataGridView_Sorted);
            this.FilterButtonMouseClick += new SelsaTro.SelsaTro.FilterButtonEventHandler(GeneralDataGridView_FilterClick);
            this.filterPanel.CancelClick += new System.EventHandler(filterPanelCancelButton_Click);
            this.filterPanel.OkClick += new System.EventHandler(filterPanelOkButton_Click);
            this.headerContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(headerContextMenu_ItemClicked);
            headerContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.headerContextMenu_Opening);
            CellContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cellContextMenu_Opening);

            // Without a file operation object the grid still works, but it receives no live
            // progress or change updates.
            fileOperation = AppCoreModule.GetFileOperation();
            if (fileOperation == null)
            {
                return;
            }
            fileOperation.ItemProgressChanged += new DSS.FileOperationLib.ItemProgressChangedEventHandler(fileOperation_ItemProgress);
            fileOperation.ChangeCompleted += new DSS.FileOperationLib.ChangeCompletedEventHandler(SourceDictationChanged);
        }

        /// <summary>
        /// Maps each result code to its index in the parallel tables. For example, code 9 maps to
        /// index 4. A duplicate code in errorID would make Hashtable.Add throw during construction.
        /// </summary>
        private void initErrorIDTable()
        {
            for (int i = 0; i < errorID.Length; i++)
            {
                errorIDs.Add(errorID[i], i);
            }
        }

        /// <summary>
        /// Write-only injection points. The values are read only when the cell menu opens, so they
        /// can be replaced at any time.
        /// </summary>
        public EventHandler RemoveHandler
        {
            set
            {
                remove = value;
            }
        }
        public EventHandler ReQueueHandler
        {
            set
            {
                requeue = value;
            }
        }
        public EventHandler DetailsHandler
        {
            set
            {
                details = value;
            }
        }
        public EventHandler ClearQueueHandler
        {
            set
            {
                clearQueue = value;
            }
        }
        public EnableCheck RemoveCheckHandler
        {
            set
            {
                removeCheck = value;
            }
        }
        public EnableCheck RequeueCheckHandler
        {
            set
            {
                requeueCheck = value;
            }
        }
        public EnableCheck DetailCheckHandler
        {
            set
            {
                detailsCheck = value;
            }
        }
        public EnableCheck ClearQueueCheckHandler
        {
            set
            {
                clearQueueCheck = value;
            }
        }

        /// <summary>
        /// Raises PlayStartEvent only when GetRow finds a row at the click position. Double-clicks
        /// on headers or on empty space are ignored.
        /// </summary>
        private void VRResultGridView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.GetRow(e.X, e.Y) != null)
            {
                if (playStartEvent != null)
                {
                    playStartEvent(null, null);
                }
            }
        }

		/// <summary>
		/// A fixed one-to-one mapping. Calling it a second time would throw on the duplicate keys.
		/// </summary>
		private void InitColumnIdToType()
		{
			columnIdToType.Add(ColumnTypeID.FileName, ColumnType.FileName);
			columnIdToType.Add(ColumnTypeID.Result, ColumnType.SpeechRecognitionResult);
			columnIdToType.Add(ColumnTypeID.Detail, ColumnType.SpeechRecognitionDetail);
			columnIdToType.Add(ColumnTypeID.Date, ColumnType.SpeechRecognitionDate);
		}

        /// <summary>
        /// The header menu gets its column titles at once. The cell menu is left empty because it
        /// is rebuilt on every Opening.
        /// </summary>
        private void InitContextMenu()
        {
            headerContextMenu = new ContextMenuStrip();
            headerContextMenu.Name = "columnHeader";
            headerContextMenu.Size = new System.Drawing.Size(153, 26);
            SetContextMenu(headerContextMenu);
            cellContextMenu = new ContextMenuStrip();
            cellContextMenu.Name = "cellContextMenu";
            cellContextMenu.Size = new System.Drawing.Size(153, 26);
        }
		/// <summary>
		/// Adds one item per column titled from ResourceID, with Tag set to the column position,
		/// which headerContextMenu_ItemClicked reads back. Any exception stops the loop and leaves
		/// the items added so far.
		/// </summary>
		public void SetContextMenu(ContextMenuStrip context)
		{
			context.Items.Clear();
			try
			{
				for (int i = 0; i < ColumnKeyLength; i++)
				{
					string columnTitle = Glossary.GetString((int)ResourceID[i]);
					context.Items.Add(columnTitle);							
					context.Items[context.Items.Count - 1].Tag = i;
				}
			}
			catch (Exception)
			{
				;
			}
		}
		public ContextMenuStrip CellContextMenu 
		{
			get { return cellContextMenu; }
		}

        /// <summary>
        /// Looks the row up by object ID in objIDs. Any failure in the lookup or the cast yields
        /// null, which callers treat as "not in the grid".
        /// </summary>
        public VRDataGridViewRow GetRow(int objID)
        {
            try
            {
                return (VRDataGridViewRow)objIDs[objID];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the cells and appends the row at the end. A row whose object ID is already
        /// registered is ignored.
        /// </summary>
        public void AddItem(VRDataGridViewRow row)
        {
            UpdateItem(row, true, true);
        }
        /// <summary>
        /// With create true, builds a new cell per column and then adds the row to Rows. With
        /// create false, rewrites the values of the existing cells in place. Both paths register
        /// the row in objIDs under its ObjectID. Cells are matched to columns by position, which
        /// relies on the ColumnKey creation order.
        /// </summary>
        public void UpdateItem(VRDataGridViewRow row, bool create, bool addToEnd)
        {
            if (create)
            {
                // A second row with the same object ID is dropped silently.
                if (GetRow(row.ObjectID) != null)
                {
                    return;
                }
            }

            int index = 0;
            for (int i = 0; i < ColumnKeyLength; i++)
            {
                // Stops early if the grid has fewer columns than ColumnKey has entries.
                if (index >= Columns.Count)
                {
                    break;
                }
                DataGridViewColumn column = Columns[index++];
                if (column != null)
                {
                    DataGridViewCell cell = null;
                    if (!create)
                    {
                        // In update mode the existing cell is reused, so its style and type stay
                        // unchanged.
                        cell = row.Cells[column.Index];
                    }

                    switch ((ColumnTypeID)i)
                    {
                        case ColumnTypeID.FileName:
                            UpdateFileNameCell(ref cell, row, create);
                            break;
                        case ColumnTypeID.Result:
                            if (create)
                            {
                                cell = new DataGridViewIconTextCell();
                            }
                            // Chooses one of three result texts: code 0 is success, code 30
                            // (ERROR_UNDONE) is waiting, and every other code is failure.
                            if (row.ErrorID == 0)
                            {
                                row.SpeechRecognitionResult = Glossary.GetString(3963);//音声認識成功
                            }
                            else if (row.ErrorID == 30)
                            {
                                row.SpeechRecognitionResult = Glossary.GetString(4179);//始終待ち
                            }
                            else
                            {
                                row.SpeechRecognitionResult = Glossary.GetString(1562);//音声認識失敗
                            }
                            cell.Value = row.SpeechRecognitionResult;
                            break;
                        case ColumnTypeID.Detail:
                            if (create)
                            {
                                cell = new DataGridViewLinkCell();
                            }
                            // A positive code found in errorIDs takes its text from detailStrID;
                            // for example, code 9 gives index 4 and detailStrID[4]. A positive
                            // code not in the table keeps whatever SpeechRecognitionDetail already
                            // held, and zero or a negative code clears it.
                            if (row.ErrorID > 0)
                            {
                                if (errorIDs.Contains(row.ErrorID))
                                {
                                    int errID = (int)errorIDs[row.ErrorID];
                                    row.SpeechRecognitionDetail = Glossary.GetString(detailStrID[errID]);
                                }
                            }
                            else
                            {
                                row.SpeechRecognitionDetail = String.Empty;
                            }
                            cell.Value = row.SpeechRecognitionDetail;
                            break;
                        case ColumnTypeID.Date:
                            if (create)
                            {
                                cell = new DataGridViewIconTextCell();
                            }
                            cell.Value = row.DateTime.ToString();
                            break;
                        default:
                            if (create)
                            {
                                cell = new DataGridViewIconTextCell();
                            }
                            break;
                    }
                    // After this step every cell value is a string. A null value becomes empty and
                    // any other object becomes its ToString().
                    if (cell.Value == null)
                    {
                        cell.Value = "";
                    }
                    else if (cell.Value is string == false)
                    {
                        cell.Value = cell.Value.ToString();
                    }
                    // add create if the cell succeed
                    if (create)
                    {
                        row.Cells.Add(cell);
                    }
                    // Success depends only on ErrorID. It is set once per column, and the value is
                    // the same each time.
                    if (row.ErrorID == 0)
                    {
                        row.Success = true;
                    }
                    else
                    {
                        row.Success = false;
                    }
                }
            }
            if (create)
            {
                // Styles are chosen only when the row is created: codes 0 and 30 get the normal
                // style, all others the error style. An in-place update keeps the earlier style
                // even if the code changed.
                if (row.ErrorID == 0 || row.ErrorID == 30)
                {
                    SetDefaultRowStyle(row);
                }
                else
                {
                    SetErrorRowStyle(row);
                }
                
                try
                {
                    // rowAdding makes clickTimer_Tick return early while the insert runs. The
                    // finally block clears it even if the insert throws.
                    rowAdding = true;
                    // Progress updates pass false here, so newly finished results appear at the
                    // top until the next Sort.
                    if (addToEnd)
                    {
                        Rows.Add(row);
                    }
                    else
                    {
                        Rows.Insert(0, row);
                    }
                }
                finally
                {
                    rowAdding = false;
                }
            }
            try
            {
                // Removing and then adding replaces any earlier mapping for the ID. Exceptions are
                // swallowed, so a failed registration leaves the row visible but not findable
                // through GetRow.
                objIDs.Remove(row.ObjectID);
                objIDs.Add(row.ObjectID, row);
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Rows with a failed recognition get a salmon background with the grid's normal text color
        /// and regular font.
        /// </summary>
        protected void SetErrorRowStyle(VRDataGridViewRow row)
        {
            row.BackColor = Color.Salmon;
            row.ForeColor = DefaultCellStyle.ForeColor;
            Font f = GetFont(FontStyle.Regular);
            row.DefaultCellStyle.Font = f;
        }

        /// <summary>
        /// Rebuilds every row under rowAccessLocker. It snapshots the rows and their selection,
        /// clears the grid, and re-adds copies whose Visible flag comes from the current filter. It
        /// then restores the selection and current cell and sorts. Layout is suspended for the
        /// whole run and resumed in finally.
        /// </summary>
        public void Reflesh()
        {
            try
            {
                this.SuspendLayout();
                lock (rowAccessLocker)
                {
                    // With no rows, a placeholder row with ObjectID 1 is added and then cleared at
                    // once, and nothing further is rebuilt.
                    if (Rows.Count == 0)
                    {
                        VRDataGridViewRow r = new VRDataGridViewRow();
                        r.DictationPath = String.Empty;
                        r.ObjectID = 1;
                        r.FileName = String.Empty;
                        r.Priority = DssPriorityStatus.Normal;
                        r.Author = String.Empty;
                        r.DateTime = DateTime.Now;
                        r.ErrorID = 0;
                        r.ErrorDetail = String.Empty;

                        AddItem(r);

                        this.Clear(false);
                        return;
                    }

                    // The rows and their selected flags are copied into parallel lists before
                    // Clear, since Clear empties Rows.
                    List<VRDataGridViewRow> rows = new List<VRDataGridViewRow>();
                    List<bool> select = new List<bool>();
                    foreach (VRDataGridViewRow objRow in this.Rows)
                    {
                        rows.Add(objRow);
                        select.Add(objRow.Selected);
                    }
                    int currentRowIndex = -1;
                    if (this.CurrentRow != null)
                    {
                        currentRowIndex = this.CurrentRow.Index;
                    }
                    this.Clear(false);

                    VRDataGridViewRowFilter vrFilter = new VRDataGridViewRowFilter(filterInfo);
                    int showCount = 0;
                    int firstRowIndex = -1;
                    for (int i = 0; i < rows.Count; i++)
                    {
                        VRDataGridViewRow p = new VRDataGridViewRow();
                        p.DictationPath = rows[i].DictationPath;
                        p.ObjectID = rows[i].ObjectID;
                        p.FileName = rows[i].FileName;
                        p.Priority = rows[i].Priority;
                        p.Author = rows[i].Author;
                        p.DateTime = rows[i].DateTime;
                        p.ErrorID = rows[i].ErrorID;
                        p.SpeechRecognitionResult = rows[i].SpeechRecognitionResult;
                        p.SpeechRecognitionDetail = rows[i].SpeechRecognitionDetail;
                        p.ErrorDetail = rows[i].ErrorDetail;
                        // A row that passes the filter is shown and counted. For example, if only
                        // the second of three rows passes, showCount is 1 and firstRowIndex is 1,
                        // which ResetCurrentCell uses.
                        if (vrFilter.IsFiltering(p))
                        {
                            p.Visible = true;
                            showCount = showCount + 1;
                            if (firstRowIndex == -1)
                            {
                                firstRowIndex = i;
                            }
                        }
                        else
                        {
                            p.Visible = false;
                        }
                        AddItem(p);
                        // Selection is restored by position, since each copy is appended at the
                        // same index i it held before.
                        Rows[i].Selected = select[i];
                    }
                    ResetCurrentCell(currentRowIndex, showCount, firstRowIndex);
                    this.Sort();
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        /// <summary>
        /// A full rebuild through Reflesh is the only way rows are rebuilt here.
        /// </summary>
        public override void RebuildRow()
        {
            this.Reflesh();
        }
        /// <summary>
        /// Returns the paths of every row, including rows hidden by the filter.
        /// </summary>
        public List<string> AllDictations
        {
            get
            {
                List<string> list = new List<string>();
                foreach (DataGridViewRow r in Rows)
                {
                    VRDataGridViewRow vrRow = r as VRDataGridViewRow;
                    if (vrRow != null)
                    {
                        list.Add(vrRow.DictationPath);
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// Only selected rows count, in the order of SelectedRows.
        /// </summary>
        public List<string> SelectedDictations
        {
            get
            {
                List<string> list = new List<string>();
                foreach (DataGridViewRow r in SelectedRows)
                {
                    VRDataGridViewRow vrRow = r as VRDataGridViewRow;
                    if (vrRow != null)
                    {
                        list.Add(vrRow.DictationPath);
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// Each selected row goes through the base RemoveRow.
        /// </summary>
        public void RemoveSelectedDictations()
        {
            foreach (DataGridViewRow r in SelectedRows)
            {
                VRDataGridViewRow vrRow = r as VRDataGridViewRow;
                if (vrRow != null)
                {
                    RemoveRow(vrRow);
                }
            }
        }
        public void removeRows(List<VRDataGridViewRow> delRows)
        {
            foreach (VRDataGridViewRow row in delRows)
            {
                RemoveRow(row);
            }
        }
        /// <summary>
        /// Runs only when exactly one row is selected. Code 2 appends ErrorDetail to the table
        /// text, code 30 shows a fixed waiting text with no solution, and other unknown nonzero
        /// codes fall back to entry 0. The solution table is chosen by module type.
        /// </summary>
        public void showDetail()
        {
            if (SelectedRows.Count == 1)
            {
                VRDataGridViewRow vrRow = SelectedRows[0] as VRDataGridViewRow;
                VRResultDetailDialog dlg = new VRResultDetailDialog();
                DataGridViewCell cell;
                // Cells 0 and 1 are the file name and result cells because of the fixed creation
                // order. Display reordering does not change cell indexes.
                cell = this.Rows[vrRow.Index].Cells[0];
                dlg.FileName = cell.Value.ToString();
                cell = this.Rows[vrRow.Index].Cells[1];
                dlg.Status = cell.Value.ToString();
                if (errorIDs.Contains(vrRow.ErrorID))
                {
                    int index = (int)errorIDs[vrRow.ErrorID];
                    if (vrRow.ErrorID != 2)
                    {
                        dlg.Details = Glossary.GetString(errorStrID[index]);
                    }
                    else
                    {
                        dlg.Details = Glossary.GetString(errorStrID[index]) + vrRow.ErrorDetail;
                    }
                    if(UtilDataManager.GetInstance().ModuleType == ModuleType.DM)
                    {
                        dlg.Solution = Glossary.GetString(solutionStrID_DM[index]);
                    }
                    else
                    {
                        dlg.Solution = Glossary.GetString(solutionStrID_TM[index]);
                    }
                }
                else if (vrRow.ErrorID == 30)
                {
                    dlg.Details = Glossary.GetString(4042);
                }
                else if (vrRow.ErrorID != 0)
                {
                    dlg.Details = Glossary.GetString(errorStrID[0]);
                    dlg.Solution = Glossary.GetString(solutionStrID_DM[0]);
                }
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Clears the ID map together with the rows, so GetRow stops returning rows that are gone.
        /// </summary>
        public void ClearDictations()
        {
            objIDs.Clear();
            Rows.Clear();
        }
        /// <summary>
        /// Uses the column's Index as its ColumnKey position, which the creation order guarantees.
        /// </summary>
        protected override UsrWcMainWindowListItem GetUsrWcMainWindowListItem(DataGridViewColumn column)
        {
            Hashtable items = UtilDataManager.GetInstance().GetListViewItems(FolderType.SpeechRecognitionQueue);
            if (items == null)
            {
                return null;
            }

            return GetMatchListItem(items, ColumnKey[column.Index]);
        }

        /// <summary>
        /// orderIndexList[k] is the saved display index of column k. For each target index in turn,
        /// the first column whose saved value matches is moved there. For example, a saved list of
        /// 2,0,1,3 places column 1 first, then column 2, then column 0, then column 3.
        /// </summary>
        private void SetColumnsOrder(List<int> orderIndexList)
        {
            if (orderIndexList.Count < this.Columns.Count)
            {
                return;
            }

            try
            {
                // ordering is held true during the moves and reset in finally.
                this.ordering = true;
                for (int destDisplayIndex = 0; destDisplayIndex < this.Columns.Count; destDisplayIndex++)
                {
                    int orderIndex = 0;
                    foreach (DataGridViewColumn c in this.Columns)
                    {
                        GetColumnType(c);

                        int displayIndex = orderIndexList[orderIndex++];
                        if (displayIndex == destDisplayIndex)
                        {
                            if (displayIndex >= this.Columns.Count)
                            {
                                c.DisplayIndex = this.Columns.Count - 1;
                                break;
                            }
                            c.DisplayIndex = displayIndex;
                            break;
                        }
                    }
                }
            }
            finally
            {
                this.ordering = false;
            }
        }

        /// <summary>
        /// If the change moved the dictation into a speech recognition folder, the row takes the
        /// new path, name, priority and author, and is updated in place. Any other change removes
        /// the row and suppresses the next missing-item check.
        /// </summary>
        protected override void ApplyItemFromSourceDictation(VRDataGridViewRow row, FileOperationLib.ChangeCompletedEventArgs.CommandType command, WorkItemProperties destFile)
        {
            if (IsMovedFile(command, destFile))
            {
                row.DictationPath = destFile.FilePath;
                row.FileName = destFile.FileName;
                row.Priority = destFile.PriorityStatus;
                row.Author = destFile.AuthorID;
                UpdateItem(row, false, false);
            }
            else
            {
                // 移動でなければListからは削除する
                RemoveRow(row);
                IsShowItemDeleteMessage = false;
            }
        }
        /// <summary>
        /// VR state requests never count as moves. Otherwise the destination folder is resolved
        /// from its path, and the result is true only for the speech recognition folder types
        /// listed below. A null destination or an unresolved folder gives false.
        /// </summary>
        private bool IsMovedFile(FileOperationLib.ChangeCompletedEventArgs.CommandType command, WorkItemProperties destFile)
        {
            switch (command)
            {
                case FileOperationLib.ChangeCompletedEventArgs.CommandType.RequestContinueVRState:
                case FileOperationLib.ChangeCompletedEventArgs.CommandType.RequestPauseVRState:
                case FileOperationLib.ChangeCompletedEventArgs.CommandType.RequestResumeVRState:
                case FileOperationLib.ChangeCompletedEventArgs.CommandType.RequestReturnVRStateToBeforePause:
                    return false; // do nothing
            }

            // 移動先が音声認識フォルダでなければ、移動ではない
            if (destFile == null)
            {
                return false;
            }
            FolderReference f;
            fileOperation.GetFolderReferenceFromPath(out f, destFile.FolderPath, false);
            if (f == null)
            {
                return false;
            }
            bool isDictationFolder = false;
            switch (f.FolderType)
            {
                case FolderType.SpeechRecognition_ErrorQueue:
                case FolderType.SpeechRecognition_HoldQueue:
                case FolderType.SpeechRecognition_InWork:
                case FolderType.SpeechRecognition_PauseQueue:
                case FolderType.SpeechRecognitionQueue:
                case FolderType.SpeechRecognition_OutWork:
                case FolderType.SpeechRecognition_UserErrorQueue:
                case FolderType.SpeechRecognition_WaitQueue:
                case FolderType.SpeechRecognition_WaitInWork:
                    isDictationFolder = true;
                    break;
                default:
                    isDictationFolder = false;
                    break;
            }
            return isDictationFolder;
        }


        /// <summary>
        /// Toggles the clicked column's visibility and writes the new state into the saved setting
        /// object as uiEnabled 1 or 0. Columns[index] relies on Tag matching the column position.
        /// If no setting is found, nothing changes, including the check mark.
        /// </summary>
        private void headerContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem clickedItem = e.ClickedItem as ToolStripMenuItem;
            if (clickedItem == null)
            {
                return;
            }
            int index = (int)clickedItem.Tag;
            if (index < 0 || index >= ColumnKeyLength)
            {
                return;
            }

            Hashtable items = UtilDataManager.GetInstance().GetListViewItems(FolderType.SpeechRecognitionQueue);
            if (items == null)
            {
                return;
            }
            UsrWcMainWindowListItem item = GetMatchListItem(items, ColumnKey[index]);

            if (item == null)
            {
                return;
            }

            clickedItem.Checked = !clickedItem.Checked;
            if (clickedItem.Checked == true)
            {
                Columns[index].Visible = true;
                item.uiEnabled = 1;
            }
            else
            {
                Columns[index].Visible = false;
                item.uiEnabled = 0;
            }

        }

        /// <summary>
        /// Syncs the check marks with column visibility each time the menu opens. The first item is
        /// forced checked and disabled, so the file name column can never be hidden. Exceptions are
        /// logged and the menu still opens.
        /// </summary>
        private void headerContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int i;
                int index = 0;
                for (i = 0; i < ColumnKeyLength; i++)
                {
                    ToolStripMenuItem menu = headerContextMenu.Items[index++] as ToolStripMenuItem;

                    if (i == 0)
                    {
                        menu.Checked = true;
                        menu.Enabled = false;
                        continue;
                    }
                    else
                    {
                        menu.Enabled = true;
                    }
                    if (Columns[i].Visible)
                    {
                        menu.Checked = true;
                    }
                    else
                    {
                        menu.Checked = false;
                    }
                }

            }
            catch (Exception exp)
            {
                Log.Output(Log.LogType.Error, "DSSDataGridView", "headerContextMenu_Opening",
                    "例外が発生した", exp
                    );
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Rebuilds the cell menu on every opening, so the enable checks reflect the current
        /// selection and state. Labels, images, handlers and checks are aligned by position, and
        /// the empty labels at positions 2 and 4 become separators.
        /// </summary>
        private void cellContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
			string[] images = null;
				images = contextMenuImages;
            bool[] period = null;
                period = ContextMenuperiod;
            string[] str = new string[]{
            Glossary.GetString(3938), //再投入
            Glossary.GetString(3952), //ワークフローから取り除く
            "",
            Glossary.GetString(3965), //詳細
            "",
            Glossary.GetString(3964),//キューを空にする	
            };
            EventHandler[] evtHandler = new EventHandler[] {
                requeue,
                remove,
                null,
                details,
                null,
                clearQueue
            };
            EnableCheck[] check = new EnableCheck[]{
                requeueCheck,
                removeCheck,
                null,
                detailsCheck,
                null, // 区切り
                clearQueueCheck
            };
            SetContextMenu(str, period, images, evtHandler, check);
            e.Cancel = false;
        }

        /// <summary>
        /// Empty labels become "-" items, which the strip turns into separators. Every other label
        /// gets its image, its click handler and, if a check exists, an Enabled value from that
        /// check. A null check array throws on the first labelled item; the exception is logged and
        /// the items added so far remain.
        /// </summary>
        public void SetContextMenu(string[] list, bool[] period, string[] images, EventHandler[] events, EnableCheck[] check)
        {
            cellContextMenu.Items.Clear();
            if (list == null)
            {
                return;
            }
            int i = 0;
            try
            {
                foreach (string s in list)
                {
					if (s == "")
					{
						cellContextMenu.Items.Add("-");
					}
					else
					{
                        Image img = (images == null)? null : (images[i] == null)? null : Accessor.GetImage(images[i]);
                        // Wraps the owner's handler in a new EventHandler. A null entry leaves the
                        // item without a click action.
                        System.EventHandler ev = (events == null)? null : (events[i] == null)? null : new System.EventHandler(events[i]);
                        cellContextMenu.Items.Add(s.ToString(), img, ev);
                        if (check[i] != null)
                        {
                            this.cellContextMenu.Items[cellContextMenu.Items.Count - 1].Enabled = check[i]();
                        }
                    }
                    i++;
                }

            }
            catch (Exception exp)
            {
                Log.Output(Log.LogType.Error, "DSSDataGridView", "SetContextMenu(int[] list,...)",
                    "例外が発生した", exp);
                return;
            }
        }

        /// <summary>
        /// Cancels every edit, so the user cannot change any cell in place.
        /// </summary>
        private void DictationListView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Handles only progressMode 0. Error messages are checked first; they appear when progress
        /// is -1. At 100, the finished item's row is added or replaced, and workitem fields are
        /// preferred over vrItem fields when present. Error code 15 never changes the grid.
        /// </summary>
        public void fileOperation_ItemProgress(object sender, FileOperationLib.ItemProgressChangedEventArgs e)
        {
            if (e.progressMode == 0)
            {
                checkForShowMessages(e);
                if (e.progress == 100)
                {
                    if (e.vrItem != null)
                    {
                        lock (rowAccessLocker)
                        {
                            VRDataGridViewRow oldRow = GetRow(e.vrItem.objectID);
                            // Not shown yet, so the new row is inserted at the top. The method
                            // returns before Sort, which leaves it at the top.
                            if (oldRow == null)
                            {
                                VRDataGridViewRow newRow = new VRDataGridViewRow();
                                if (e.workitem != null)
                                {
                                    newRow.DictationPath = e.workitem.FilePath;
                                    newRow.ObjectID = e.vrItem.objectID;
                                    newRow.Priority = e.workitem.PriorityStatus;
                                    newRow.Author = e.workitem.AuthorID;
                                    newRow.FileName = e.workitem.FileName;
                                    newRow.WorktypeID = e.workitem.WorkTypeID;
                                }
                                else
                                {
                                    newRow.DictationPath = e.vrItem.dictationPath;
                                    newRow.ObjectID = e.vrItem.objectID;
                                    newRow.Priority = (DssPriorityStatus)e.vrItem.priority;
                                    newRow.Author = e.vrItem.author;
                                    newRow.FileName = e.vrItem.filename;
                                }
                                newRow.DateTime = e.endDateTime;
                                newRow.ErrorID = e.errorCode;
                                newRow.ErrorDetail = e.errorInDetail;
                                
                                if (e.errorCode != 15)
                                {
                                    UpdateItem(newRow, true, false);
                                }
                                return;
                            }
                            else
                            {
                                VRDataGridViewRow newRow = new VRDataGridViewRow();
                                if (e.workitem != null)
                                {
                                    newRow.DictationPath = e.workitem.FilePath;
                                    newRow.ObjectID = e.vrItem.objectID;
                                    newRow.Priority = e.workitem.PriorityStatus;
                                    newRow.Author = e.workitem.AuthorID;
                                    newRow.FileName = e.workitem.FileName;
                                }
                                else
                                {
                                    newRow.DictationPath = e.vrItem.dictationPath;
                                    newRow.ObjectID = e.vrItem.objectID;
                                    newRow.Priority = (DssPriorityStatus)e.vrItem.priority;
                                    newRow.Author = e.vrItem.author;
                                    newRow.FileName = e.vrItem.filename;
                                }
                                newRow.DateTime = e.endDateTime;
                                newRow.ErrorID = e.errorCode;
                                newRow.ErrorDetail = e.errorInDetail;
                                if (e.errorCode != 15)
                                {
                                    // The ID is removed from the map before re-adding, otherwise
                                    // UpdateItem's create check would find the old row and drop
                                    // the new one.
                                    this.RemoveObjID(e.vrItem.objectID);
                                    this.Rows.RemoveAt(oldRow.Index);
                                    UpdateItem(newRow, true, false);
                                }
                            }
                            // Sort runs only on the replace path, because the add path has already
                            // returned.
                            this.Sort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the drag start for any button. A plain right-click on a cell also makes that
        /// cell current, so the cell menu acts on the clicked row. Ctrl or Shift right-clicks keep
        /// the current selection.
        /// </summary>
        private void VRResultGridView_MouseDown(object sender, MouseEventArgs e)
        {
            dragPoint.X = e.X;
            dragPoint.Y = e.Y;
            drag = true;
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control || (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                return;
            }
            if (ColumnCount == 0)
            {
                return;
            }
            DataGridView.HitTestInfo info = this.HitTest(e.X, e.Y);
            if (info == null || info.Type != DataGridViewHitTestType.Cell)
            {
                return;
            }
            DataGridViewCell cell = Columns[0].DataGridView[info.ColumnIndex, info.RowIndex];
            Columns[0].DataGridView.CurrentCell = cell; 
        }

        /// <summary>
        /// Starts a move drag of the row under the mouse-down point on the first left-button move
        /// after the press. drag is cleared either way, so holding the button and moving further
        /// starts no second drag.
        /// </summary>
        private void VRResultGridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (!drag)
            {
                return;
            }

            if (this.HitTest(dragPoint.X, dragPoint.Y).RowIndex > -1)
            {
                int index = this.HitTest(dragPoint.X, dragPoint.Y).RowIndex;
                this.DoDragDrop(this.Rows[index], DragDropEffects.Move);
            }
            else
            {
                drag = false;
                return;
            }
            drag = false;
        }

        /// <summary>
        /// Column 2 is the detail link column by creation order, and e.ColumnIndex is not changed
        /// by display reordering. Codes 2 and 11 append ErrorDetail to the text, code 32 formats
        /// ErrorDetail into it, and other listed codes use the text alone. Unlisted nonzero codes,
        /// including 30, fall back to entry 0.
        /// </summary>
        private void dataGridView1_CellContentClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                VRResultDetailDialog dlg = new VRResultDetailDialog();
                DataGridViewCell cell;
                cell = this.Rows[e.RowIndex].Cells[0];
                dlg.FileName = cell.Value.ToString();
                cell = this.Rows[e.RowIndex].Cells[1];
                dlg.Status = cell.Value.ToString();
                VRDataGridViewRow vrRow = this.Rows[e.RowIndex] as VRDataGridViewRow;
                if (errorIDs.Contains(vrRow.ErrorID))
                {
                    int index = (int)errorIDs[vrRow.ErrorID];
                    if (vrRow.ErrorID == 2 || vrRow.ErrorID == 11)
                    {
                        dlg.Details = Glossary.GetString(errorStrID[index]) + vrRow.ErrorDetail;
                    }
                    else if (vrRow.ErrorID == 32)
                    {
                        dlg.Details = String.Format(Glossary.GetString(errorStrID[index]), vrRow.ErrorDetail);
                    }
                    else
                    {
                        dlg.Details = Glossary.GetString(errorStrID[index]);
                    }

                    if(UtilDataManager.GetInstance().ModuleType == ModuleType.DM)
                    {
                        dlg.Solution = Glossary.GetString(solutionStrID_DM[index]);
                    }
                    else
                    {
                        dlg.Solution = Glossary.GetString(solutionStrID_TM[index]);
                    }
                }
                else if (vrRow.ErrorID != 0)
                {
                    dlg.Details = Glossary.GetString(errorStrID[0]);
                    dlg.Solution = Glossary.GetString(solutionStrID_DM[0]);
                }
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Stops the timer first, so each click is handled once. The tick is skipped while rows are
        /// being added or sorted. The missing-item check runs only if no removal has suppressed it,
        /// and the flag is then re-armed before the current-cell event fires.
        /// </summary>
        protected override void clickTimer_Tick(object sender, EventArgs e)
        {
            this.clickTimer.Stop();
            if (rowAdding || sorting)
            {
                return;
            }
            if (IsShowItemDeleteMessage == true)
            {
                RemoveNotExistItem();
            }
            IsShowItemDeleteMessage = true;
            if (this.currentCellChangedEvent != null)
            {
                currentCellChangedEvent(this, e);
            }
        }
        
        /// <summary>
        /// Adds one row per reference under the shared lock, skipping object IDs that are already
        /// shown. File name, priority, author and work type are read through the WorkItemProperties
        /// view. Sort runs once at the end.
        /// </summary>
        public void SetSRReferenceList(System.Collections.ObjectModel.ObservableCollection<SRReference> srList)
        {
            lock (rowAccessLocker)
            {
                foreach (SRReference sr in srList)
                {
                    VRDataGridViewRow r = new VRDataGridViewRow();
                    r.DictationPath = sr.DictationPath;
                    r.ObjectID = sr.ObjID;
                    r.FileName = ((DictationLib.WorkItemProperties)sr).FileName;
                    r.Priority = ((DictationLib.WorkItemProperties)sr).PriorityStatus;
                    r.Author = ((DictationLib.WorkItemProperties)sr).AuthorID;
                    r.DateTime = sr.DateTime;
                    r.ErrorID = sr.ErrID;
                    r.ErrorDetail = sr.ErrDetail;
                    r.WorktypeID = ((DictationLib.WorkItemProperties)sr).WorkTypeID;
                    AddItem(r);
                }
                this.Sort();
            }
        }
        /// <summary>
        /// Builds new references from the rows, copying path, IDs, error, date, priority and
        /// author. Hidden rows are included.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SRReference> GetSRReferenceList()
        {
            System.Collections.ObjectModel.ObservableCollection<SRReference> srList = new System.Collections.ObjectModel.ObservableCollection<SRReference>();
            foreach (DataGridViewRow r in Rows)
            {
                VRDataGridViewRow vrRow = r as VRDataGridViewRow;
                if (vrRow != null)
                {
                    SRReference sr = new SRReference();
                    sr.DictationPath = vrRow.DictationPath;
                    sr.ObjID = vrRow.ObjectID;
                    sr.ErrID = vrRow.ErrorID;
                    sr.ErrDetail = vrRow.ErrorDetail;
                    sr.DateTime = vrRow.DateTime;
                    ((DictationLib.WorkItemProperties)sr).PriorityStatus = vrRow.Priority;
                    ((DictationLib.WorkItemProperties)sr).AuthorID = vrRow.Author;
                    srList.Add(sr);
                }
            }
            return srList;
        }
        
		//--------------------------------------------------------------------
		// エラー時にメッセージを出力
		//--------------------------------------------------------------------
		private void checkForShowMessages(FileOperationLib.ItemProgressChangedEventArgs e)
		{
			// Acts only on failure reports with progress -1, and each known error code shows its
			// own message. Code 28 shows a dialog only while uiConflictConfirmationBGVR is 1. Code
			// 31 shows a message only when the license check fails.
			if (e.progress != -1)
			{
				return;
			}
			if (e.errorCode == 3)
			{
                // The message template is filled with two more resource strings before it is
                // shown.
                string msg = string.Format(DSS.GUIResourceLib.Glossary.GetString(3966), Glossary.GetString(1169), Glossary.GetString(3971));//ダウンロードの件: 制限サイズを越えています。
				MessageBox.Show(msg, Glossary.GetString(3970), MessageBoxButtons.OK, MessageBoxIcon.Error);//エラー
			}
			else if (e.errorCode == 6)
			{
                string msg = string.Format(DSS.GUIResourceLib.Glossary.GetString(3967), Glossary.GetString(1169), Glossary.GetString(3971));//ダウンロードの仕: 環境フォルダに十分な空き容量がありません。空き容量を確保した後、ワークフローを再実行してください。
				MessageBox.Show(msg, Glossary.GetString(3970), MessageBoxButtons.OK, MessageBoxIcon.Error);//エラー
			}
			else if (e.errorCode == 7)
			{
                string msg = string.Format(DSS.GUIResourceLib.Glossary.GetString(3968), Glossary.GetString(1169), Glossary.GetString(3971));//ダウンロードの件: 環境フォルダが取得できません。システム管理者に連絡してください。
				MessageBox.Show(msg, Glossary.GetString(3970), MessageBoxButtons.OK, MessageBoxIcon.Error);//エラー
			}
			else if (e.errorCode == 8)
			{
                string msg = string.Format(DSS.GUIResourceLib.Glossary.GetString(3969), Glossary.GetString(1169), Glossary.GetString(3971));//ダウンロードの件: 環境フォルダの削除に失敗しました。システム管理者に連絡してください。
				MessageBox.Show(msg, Glossary.GetString(3970), MessageBoxButtons.OK, MessageBoxIcon.Error);//エラー
			}
            else if (e.errorCode == 27)
            {
                MessageBox.Show(Glossary.GetString(4157),
                Glossary.GetString(3970), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (e.errorCode == 29)
            {
                MessageBox.Show("Could not create Default Template file.",
                Glossary.GetString(3970), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if(e.errorCode == 28)
            {
                OptionManager manager = UtilDataManager.GetInstance().OptionManager;                
                if(manager != null)
                {                   
                    CfgWfVRGeneral vrGeneral;
                    manager.GetCfgWfVRGeneral(out vrGeneral);                    

                    if(vrGeneral != null)
                    {
                        if (vrGeneral.uiConflictConfirmationBGVR == 1)
                        {
                            ConfirmationDialog dialog = new ConfirmationDialog();
                            string message = String.Format(DSS.GUIResourceLib.Glossary.GetString(4158),Glossary.GetString(3702));
                            dialog.Description = message;
                            dialog.CheckBoxText = DSS.GUIResourceLib.Glossary.GetString(4159);

                            // The dialog title depends on the module. Any module other than DM or
                            // TM keeps the default title.
                            ModuleType type = UtilDataManager.GetInstance().ModuleType;
                            if(type == ModuleType.DM)
                            {
                                dialog.Text = DSS.GUIResourceLib.Glossary.GetString(3179);
                            }
                            else if(type == ModuleType.TM)
                            {
                                dialog.Text = DSS.GUIResourceLib.Glossary.GetString(3180);
                            }
                            dialog.OkButtonText = Glossary.GetString(1110);//監視を停止
                            dialog.CheckState = false;
                            dialog.LockCheckBox = false;
                            dialog.StartPosition = FormStartPosition.CenterParent;
                            dialog.ShowDialog(this);
                            // Ticking the box sets uiConflictConfirmationBGVR to 0 and saves it,
                            // so later code-28 reports show no dialog.
                            if (dialog.CheckState == true)
                            {
                                vrGeneral.uiConflictConfirmationBGVR = 0;
                                manager.SetCfgWfVRGeneral(vrGeneral);
                            }
                        }
                    }
                }              
            }
            else if (e.errorCode == 31)
            {
                if(!CommonMethods.GetLicenseCheck())
                {
                    CommonMethods.LicenseEnptyMessageShow();                  
                }
            }		
			return;
		}

        /// <summary>
        /// Reapplies the saved visibility to every column that has a setting. The file name column
        /// is always left visible.
        /// </summary>
        internal void SetColumnsToDisplay()
        {
            Hashtable items = UtilDataManager.GetInstance().GetListViewItems(FolderType.SpeechRecognitionQueue);
            if (items == null)
            {
                return;
            }
            foreach (DataGridViewTextBoxColumn column in this.Columns)
            {
                UsrWcMainWindowListItem info = GetMatchListItem(items, column.Index);
                if (GetColumnType(column) != ColumnType.FileName)
                {
                    if (info != null)
                    {
                        if (info.uiEnabled == 1)
                        {
                            column.Visible = true;
                        }
                        else
                        {
                            column.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like the private overload, but it reads uiOrder from the current settings for each
        /// column and skips columns without a setting. A saved index at or past the column count is
        /// clamped to the last display slot.
        /// </summary>
        internal void SetColumnsOrder()
        {
            ordering = true;

            Hashtable items = UtilDataManager.GetInstance().GetListViewItems(FolderType.SpeechRecognitionQueue);
            if (items != null)
            {
                for (int destDisplayIndex = 0; destDisplayIndex < this.Columns.Count; destDisplayIndex++)
                {
                    foreach (DataGridViewColumn c in this.Columns)
                    {
                        UsrWcMainWindowListItem info = GetMatchListItem(items, c.Index);
                        if (info != null)
                        {
                            ColumnType columntype = GetColumnType(c);
                            uint displayIndex = info.uiOrder;
                            if (displayIndex == destDisplayIndex)
                            {
                                if ((int)displayIndex >= this.Columns.Count)
                                {
                                    c.DisplayIndex = this.Columns.Count - 1;
                                    break;
                                }
                                else
                                {
                                    c.DisplayIndex = (int)displayIndex;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            ordering = false;
        }
    }
}
