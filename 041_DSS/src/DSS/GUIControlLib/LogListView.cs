/*
 * Shows the logs of one folder as rows. AddItems asks the file operation for the folder's logs
 * through filterInfo, and AddItem builds each row with UpdateItem. AddItem places high-priority
 * rows above the others and records each row in objIDs under the log's object ID. UpdateItem walks
 * the column types that the folder's visible table marks, fills one cell for each shown column,
 * and turns every value into text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The list of a log folder: one read-only row per log (LogReference) of the folder, in the
    /// columns the folder's visible table shows. The pane counts, reads and selects logs only in
    /// this view (ListPaneBase's SelectedLogsCount, AllLogs, SelectedLogs, SetLogSelectItem).
    /// </summary>
    internal class LogListView : DSSDataGridView
    {
        // No column of a log is edited in place.
        private static bool[] enablesInlineEditList = new bool[GeneralDataGridView.ColumnKeyLength];

        /// <summary>
        /// The list of the logs of the folder.
        /// </summary>
        public LogListView(FolderReference folder)
        {
            // UpdateItem reads Folder.FolderType to choose the visible table.
            this.Folder = folder;
            this.ReadOnly = true;

            InitListView(null, false);
            this.SelectionChanged += new EventHandler(DSSDataGriddView_SelectionChanged);
            this.CurrentCellChanged += new EventHandler(GeneralDataGriddView_CurrentCellChanged);
            // A log is only looked at: no menu of file commands.
            this.ContextMenuStrip = null;
        }

        public override bool[] EnableInlineEditTable
        {
            // Every entry is false, the default of a new bool array, for all ColumnKeyLength
            // column types.
            get { return enablesInlineEditList; }
        }

        /// <summary>
        /// Fills the row's cells from the log, in the order of the visible columns (create: the
        /// cells are made and added; else the row's cells are set again).
        /// </summary>
        public void UpdateItem(DSSDataGridViewRow row, LogReference log, bool create)
        {
            // i runs over the column types and j over the grid's columns: each type the table does
            // not mark None takes the next column. Example: with only types 1 and 2 shown, type 1
            // fills Columns[0] and type 2 fills Columns[1].
            VisibleType[] tableColumn = GetVisibleTable(Folder.FolderType);
            int j = 0;
            for (int i = 0; i < GeneralDataGridView.ColumnKeyLength && i < tableColumn.Length; i++)
            {
                if (tableColumn[i] == VisibleType.None)
                {
                    continue;
                }
                // When more types are shown than there are columns, the remaining types get no
                // cells.
                if (j >= Columns.Count)
                {
                    break;
                }
                DataGridViewColumn column = Columns[j++];
                // On update the existing cell of that column is rewritten in place; on create, the
                // switch makes a new cell.
                DataGridViewCell cell = create ? null : row.Cells[column.Index];
                switch ((GeneralDataGridView.ColumnType)i)
                {
                    case GeneralDataGridView.ColumnType.Priority:
                        if (create)
                        {
                            cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Priority);
                            ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                            ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                            // The row's Priority is recorded only when the row is made, not on
                            // later updates.
                            row.Priority = log.PriorityStatus;
                        }
                        // UpdateTagItem is handed "1" for a high-priority log and "0" for any
                        // other status.
                        UpdateTagItem(cell, log.PriorityStatus == DssPriorityStatus.High ? "1" : "0");
                        break;

                    case GeneralDataGridView.ColumnType.Encrypted:
                        if (create)
                        {
                            cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Encrypted);
                            ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                            ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                        }
                        UpdateTagItem(cell, log.IsEncrypted ? "1" : "0");
                        break;

                    case GeneralDataGridView.ColumnType.FileName:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        ((DataGridViewIconTextCell)cell).IconImage = GetFileIcon(log.FileName);
                        cell.Value = log.FileName;
                        break;

                    case GeneralDataGridView.ColumnType.Jobnumber:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        cell.Value = log.JobNumber;
                        break;

                    case GeneralDataGridView.ColumnType.Author:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        cell.Value = log.AuthorID;
                        break;

                    case GeneralDataGridView.ColumnType.WorkType:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        cell.Value = log.WorkTypeID;
                        break;

                    case GeneralDataGridView.ColumnType.Transcriptionist:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        cell.Value = log.TypistID;
                        break;

                    case GeneralDataGridView.ColumnType.TranscriptionStarted:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        // A date equal to DateTime.MinValue shows as empty text; see DateText.
                        cell.Value = DateText(log.TranscriptionStartedDate);
                        break;

                    case GeneralDataGridView.ColumnType.TranscriptionCompleted:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        cell.Value = DateText(log.TranscriptionCompletedDate);
                        break;

                    case GeneralDataGridView.ColumnType.ProcessStatus:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        // a log's state is shown, never changed: text, not the combo box of the lists
                        cell.Value = GetProcessStatusString(log.DictationProcess, log.DictationStatus);
                        break;

                    case GeneralDataGridView.ColumnType.FileSize:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        cell.Value = GetFileSizeString(log.FileSize);
                        break;

                    // Any other shown column type gets an empty text cell.
                    default:
                        if (create)
                        {
                            cell = new DataGridViewIconTextCell();
                        }
                        break;
                }

                // Every cell ends up holding a string: null becomes "", and any other value
                // becomes its ToString text, e.g. the number 5 becomes "5".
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
                    // New cells are added in the order of the columns j walks, so each lands under
                    // its column.
                    row.Cells.Add(cell);
                }
                // Links the row to the log it shows.
                row.WorkItem = log;
            }
            if (create)
            {
                // The default style is applied only after all the cells exist.
                SetDefaultRowStyle(row);
            }
        }

        private static string DateText(DateTime date)
        {
            // MinValue marks a date that was never set; any other date prints in the current
            // culture's default date and time format.
            return date != DateTime.MinValue ? date.ToString() : "";
        }

        /// <summary>
        /// Adds a row for the log (high priority logs first, in the order they come).
        /// </summary>
        public void AddItem(LogReference log)
        {
            DSSDataGridViewRow gridViewRow = new DSSDataGridViewRow();
            // The row belongs to this list's folder.
            gridViewRow.Folder = this.folder;
            UpdateItem(gridViewRow, log, true);
            // rowAdding is true only while the row goes into Rows.
            this.rowAdding = true;
            if (log.PriorityStatus == DssPriorityStatus.High)
            {
                // highIndex counts the high-priority rows already inserted, so those rows stay on
                // top in arrival order. Example: high A, normal C, high B: A goes in at 0, C is
                // appended, and B goes in at 1, giving A, B, C.
                this.Rows.Insert(this.highIndex, gridViewRow);
                this.highIndex++;
            }
            else
            {
                this.Rows.Add(gridViewRow);
            }
            // Removing the ID first means Add never meets a key that is already there; the newest
            // row replaces any old entry.
            this.objIDs.Remove(log.ObjectID);
            this.objIDs.Add(log.ObjectID, gridViewRow);
            this.rowAdding = false;
        }

        /// <summary>
        /// Lists the folder's logs (force: the folder read again first). With filter the rows
        /// made before are shown again for the logs that pass the filter; else only logs not yet
        /// listed get a row.
        /// </summary>
        public override void AddItems(bool force, bool filter)
        {
            FileOperation fileOp = AppCoreModule.GetFileOperation();
            // Without a file operation or a folder, nothing is listed and the rows stay as they
            // are.
            if (fileOp == null || this.folder == null)
            {
                return;
            }
            if (force)
            {
                fileOp.RefreshFolder(this.folder);
            }
            List<LogReference> list;
            // Any result other than Normal, or a null list, leaves the rows unchanged.
            if (fileOp.GetAllLogs(this.folder, filterInfo, out list) != ResultCode.Normal || list == null)
            {
                return;
            }
            // Restarted for this pass, so high-priority rows added now go in from the top.
            this.highIndex = 0;
            foreach (LogReference log in list)
            {
                if (!filter)
                {
                    // Logs already in objIDs are skipped, so a repeated call adds only the new
                    // logs.
                    if (!ContainsObjID(log.ObjectID))
                    {
                        AddItem(log);
                    }
                    continue;
                }
                // A row that objIDs already holds is put back as it was, at the end, whatever its
                // priority, and UpdateItem is not run on it.
                DSSDataGridViewRow row = this.objIDs[log.ObjectID] as DSSDataGridViewRow;
                if (row == null)
                {
                    AddItem(log);
                }
                else
                {
                    this.rowAdding = true;
                    this.Rows.Add((DataGridViewRow)row);
                    this.rowAdding = false;
                }
            }
        }
    }
}
