/*
 * Fills a grid with one row per dictation document of a single folder and lets the user rename a
 * document in place or open it by double-clicking. UpdateItem is the one place that maps document
 * fields to cells: AddItem calls it with create set to true to build a new row, and callers pass
 * false to refresh an existing row's cells. AddItems loads the folder's documents, then either
 * adds the new ones or re-adds rows already built, keyed by object ID in objIDs. High-priority
 * rows are kept above the others through highIndex, which AddItems resets to zero. CellEndEdit
 * writes a renamed file name back through the file operation layer and restores the old name if
 * that fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;
using ModuleType = OptionManagement.ModuleType;
using GeneralDataGridView = DSS.GUIControlLib.GeneralDataGridView;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// DictationコンテナクラスのリストビューのUserControl
    /// </summary>
    internal class DocumentListView : DSSDataGridView
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="readOnly"></param>
        public DocumentListView(DSS.FolderLib.FolderReference folder, bool readOnly)
        {
            // The folder is stored before InitListView runs and before UpdateItem is first called,
            // since both visibility and cell contents depend on Folder.FolderType and
            // Folder.TargetPath.
            this.Folder = folder;
            this.ReadOnly = readOnly;

            // The list is initialized before any handler is attached, so events raised during
            // setup do not reach the handlers below.
            InitListView(null, false);
            //リストビューのイベントハンドラを登録
            this.CellEndEdit += new DataGridViewCellEventHandler(DocumentListView_CellEndEdit);
            // The selection, current-cell and double-click handlers are attached as-is; of these,
            // only the double-click handler has its code in this class.
            this.SelectionChanged += new EventHandler(DSSDataGriddView_SelectionChanged);
            this.CurrentCellChanged += new EventHandler(GeneralDataGriddView_CurrentCellChanged);
            this.MouseDoubleClick += new MouseEventHandler(DSSDataGriddView_MouseDoubleClick);
            // Transcription log and recovered folders get no context menu, so none of its commands
            // can be used from these views.
            if ((folder.FolderType == FolderType.TranscriptionLogFolder) ||
                (folder.FolderType == FolderType.RecoveredFolder))
            {
                this.ContextMenuStrip = null;
            }
        }

        // インライン編集を使用するかどうか（セルにコントロールを載せる場合true）
        private static bool[] enablesInlineEditList = new bool[]
        {
            false, false, false, false, false, false, false, false,
            true,  false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false,
            false,
        };

        /// <summary>
        /// Returns the shared static table, so every instance reports the same flags. Of its 65
        /// entries, only the one at index 8 is true.
        /// </summary>
        public override bool[] EnableInlineEditTable
        {
            get { return enablesInlineEditList; }
        }


        #region リストビュー内部クラスへの取得、操作
        
        /// <summary>
        /// アイテムをdgv_ListViewに更新する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="doc"></param>
        /// <param name="create">SET FALSE WHEN UPDATE</param>
        public void UpdateItem(DSSDataGridViewRow row, DocumentReference doc, bool create)
        {
            // The icon lookup is fetched once per call, before the column loop.
            ExtensionIcon fileIcon = AppCoreModule.GetExtensionIcon();
            // The visibility table is indexed by column type, so its position i matches
            // GeneralDataGridView.ColumnType value i in the loop below.
            VisibleType[] tableColumn = GetVisibleTable(Folder.FolderType);
            // The option items are copied into an array once per call so each OptionItem column
            // can look up its entry; when the document has no option data, the array stays null
            // and is passed on as null.
            DssOptionItem[] options = null;
            if (doc.OptionItemData != null)
                options = doc.OptionItemData.ToArray();
            // i walks every column type, and j walks only the grid's actual columns. For example,
            // if only types 0, 3 and 5 are visible, they fill grid columns 0, 1 and 2 in that
            // order.
            int i = 0, j = 0;
            while(i < GeneralDataGridView.ColumnKeyLength)
            {
                // Hidden column types have no grid column, so they consume an i without advancing
                // j.
                if (tableColumn[i] != VisibleType.None)
                {
                    // Stops once the grid has fewer columns than the visibility table marks as
                    // visible, so a column is never indexed past the end.
                    if (j >= Columns.Count)
                        break;
                    // The next grid column is taken in order, which assumes the grid's columns
                    // were created in the same order as the visible column types.
                    DataGridViewColumn column = Columns[j++];
                    if (column != null)
                    {
                        // In create mode each case builds its own cell type; in update mode the
                        // row's existing cell for that column is reused, so its type must already
                        // match the case.
                        DataGridViewCell cell = null;
                        if (!create)
                            cell = row.Cells[column.Index];

                        // The loop index is cast to the column type, so each case fills the cell
                        // for the field of that type.
                        switch ((GeneralDataGridView.ColumnType)i)
                        {

                            case GeneralDataGridView.ColumnType.LocationStatus:
                                // Icon combo cells carry the two choices "1" and "0", and
                                // UpdateTagItem chooses between them; the same pattern repeats for
                                // the other icon columns.
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.LocationStatus);
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                                }
                                // 二重登録フラグの表示
                                if ((UtilDataManager.GetInstance().ModuleType != ModuleType.Player) && (Folder.TargetPath != null))
                                {
                                    // "1" marks a local document whose own folder path differs
                                    // from this view's target path (a copy listed here, as in the
                                    // dictation list). The flag is set only outside
                                    // the Player module and only when the folder has a target
                                    // path; otherwise the cell keeps its existing tag.
                                    if ((doc.Location == LocationStatus.LocalItem) && (doc.FolderPath != Folder.TargetPath.PathIs))
                                        UpdateTagItem(cell, "1");
                                    else
                                        UpdateTagItem(cell, "0");
                                }

                                break;

                            // The priority level is shown as text in a combo cell whose dropdown
                            // display is turned off.
                            case GeneralDataGridView.ColumnType.PriorityLevel:
                                if (create)
                                {
                                    cell = new DataGridViewTextComboBoxCell();
                                    // Combobox表示禁止
                                    ((DataGridViewTextComboBoxCell)cell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                    // Adds the choices 0 through 15, sixteen values, matching the
                                    // range check below.
                                    for (int h = 0; h <= 15; h++)
                                        ((DataGridViewTextComboBoxCell)cell).Items.Add(h.ToString());
                                }
                                // Levels outside 0 to 15 are shown as "7". For example, -1 shows
                                // "7" while 12 shows "12".
                                if ((doc.PriorityLevel < 0) || (doc.PriorityLevel > 15))
                                {
                                    cell.Value = "7";
                                }
                                else
                                {
                                    cell.Value = doc.PriorityLevel.ToString();
                                }
                                break;

                            case GeneralDataGridView.ColumnType.VoiceRecognition:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.VoiceRecognition);
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                                }
                                // A true flag selects the "1" choice; false selects "0".
                                if (doc.VoiceRecognition == true)
                                {
                                    UpdateTagItem(cell, "1");
                                }
                                else
                                {
                                    UpdateTagItem(cell, "0");
                                }
                                break;

                            // High priority selects "1" and Normal selects "0". Any other status
                            // leaves the tag as it was, which for a new cell is its initial state.
                            case GeneralDataGridView.ColumnType.Priority:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Priority);
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                                    // The row's Priority is set only when the row is created;
                                    // later updates change the icon but not this property.
                                    row.Priority = doc.PriorityStatus;
                                }
                                if (doc.PriorityStatus == DssPriorityStatus.High)
                                {
                                    UpdateTagItem(cell, "1");
                                }
                                else if (doc.PriorityStatus == DssPriorityStatus.Normal)
                                {
                                    UpdateTagItem(cell, "0");
                                }
                                break;

                            // Locked and encrypted flags follow the same "1"/"0" mapping as voice
                            // recognition.
                            case GeneralDataGridView.ColumnType.Locked:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Locked);
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                                }
                                if (doc.IsLocked == true)
                                {
                                    UpdateTagItem(cell, "1");
                                }
                                else
                                {
                                    UpdateTagItem(cell, "0");
                                }
                                break;

                            case GeneralDataGridView.ColumnType.Encrypted:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Encrypted);
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                                }
                                if (doc.IsEncrypted == true)
                                {
                                    UpdateTagItem(cell, "1");
                                }
                                else
                                {
                                    UpdateTagItem(cell, "0");
                                }
                                break;

                            case GeneralDataGridView.ColumnType.InstructionComment:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.InstructionComment);
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("1");
                                    ((DataGridViewIconComboBoxCell)cell).Items.Add("0");
                                }
                                // A null or empty instruction comment name counts as having no
                                // comment.
                                if ((doc.InstructionCommentName != null) && (doc.InstructionCommentName != ""))
                                {
                                    UpdateTagItem(cell, "1");
                                }
                                else
                                {
                                    UpdateTagItem(cell, "0");
                                }
                                break;

                            case GeneralDataGridView.ColumnType.FileName:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                // 拡張子のアイコンを示す
                                ((DataGridViewIconTextCell)cell).IconImage = GetFileIcon(doc.FileName);
                                // The value is the document's file name, and the icon set above is
                                // chosen from that same name.
                                cell.Value = doc.FileName;
                                break;

                            case GeneralDataGridView.ColumnType.Jobnumber:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = doc.JobNumber;
                                break;

                            case GeneralDataGridView.ColumnType.Author:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = doc.AuthorID;
                                break;

                            case GeneralDataGridView.ColumnType.WorkType:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = doc.WorkTypeID;
                                break;

                            case GeneralDataGridView.ColumnType.Transcriptionist:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = doc.TypistID;
                                break;

                            // DateTime.MinValue means the date was never set, so the cell is left
                            // blank; any other date is stored as a DateTime and turned into text
                            // by the string conversion after the switch.
                            case GeneralDataGridView.ColumnType.TranscriptionStarted:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                DateTime started = doc.TranscriptionStartedDate;
                                if (doc.TranscriptionStartedDate != System.DateTime.MinValue)
                                {
                                    cell.Value = doc.TranscriptionStartedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;

                            case GeneralDataGridView.ColumnType.TranscriptionCompleted:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                DateTime completed = doc.TranscriptionCompletedDate;
                                if (doc.TranscriptionCompletedDate != System.DateTime.MinValue)
                                {
                                    cell.Value = doc.TranscriptionCompletedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;

                            // The process-status cell is built with two callbacks, one for the
                            // image and one for the label text, so it can draw an icon beside the
                            // status text.
                            case GeneralDataGridView.ColumnType.ProcessStatus:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextComboBoxCell(GetProcessImage, GetStatusString);
                                }
                                // The combo choices are loaded first, so the value set on the next
                                // line can match one of them.
                                SetProcessStatusComboBoxData((DataGridViewIconTextComboBoxCell)cell, doc, Folder);
                                // The cell value comes from the combo form of the status string,
                                // while the tooltip uses GetProcessStatusString, so the two texts
                                // may differ.
                                cell.Value = GetProcessStatusStringForCombo(doc.DictationProcess, doc.DictationStatus);
                                cell.ToolTipText = GetProcessStatusString(doc.DictationProcess, doc.DictationStatus);
                                break;

                            // The file size is formatted by GetFileSizeString instead of being
                            // stored as a raw number.
                            case GeneralDataGridView.ColumnType.FileSize:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetFileSizeString(doc.FileSize);
                                break;

                            // Each OptionItem column passes its 1-based number (1 to 10) and the
                            // option array, which may be null, to GetOptionItemName.
                            case GeneralDataGridView.ColumnType.OptionItem1:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(1, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem2:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(2, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem3:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(3, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem4:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(4, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem5:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(5, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem6:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(6, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem7:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(7, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem8:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(8, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem9:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(9, options);
                                break;

                            case GeneralDataGridView.ColumnType.OptionItem10:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetOptionItemName(10, options);
                                break;

                            // The Dictation column is filled from the document's LinkFilePath.
                            case GeneralDataGridView.ColumnType.Dictation:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetDocumentString(doc.LinkFilePath);
                                break;

                            // The format text comes from the file name alone.
                            case GeneralDataGridView.ColumnType.FileFormat:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = GetFileFormatString(doc.FileName);
                                break;
                            
                            case GeneralDataGridView.ColumnType.Sender:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                ((DataGridViewIconTextCell)cell).IconImage = GetEmailFTPIcon(doc.ReceiveInfo);
                                // The sender icon and text both come from ReceiveInfo.
                                cell.Value = GetSenderString(doc.ReceiveInfo);
                                break;

                            case GeneralDataGridView.ColumnType.ReceivedDate:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                // With no ReceiveInfo the value is not touched. A new cell then
                                // ends up as "" after the null check below, while an existing cell
                                // keeps its old text.
                                if (doc.ReceiveInfo != null)
                                {
                                    if (doc.ReceiveInfo.DelivDate != System.DateTime.MinValue)
                                    {
                                        cell.Value = doc.ReceiveInfo.DelivDate;
                                    }
                                    else
                                    {
                                        cell.Value = "";
                                    }
                                }
                                break;

                            case GeneralDataGridView.ColumnType.Receiver:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                // Outbox folders show the pending send reservation; all other
                                // folders show the last completed send.
                                if (DSSTreeView.IsOutboxFolder(Folder))
                                {
                                    ((DataGridViewIconTextCell)cell).IconImage = GetEmailFTPIcon(doc.SendReservationInfo); 
                                    cell.Value = GetReceiverString(doc.SendReservationInfo);
                                }
                                else
                                {                                    
                                    ((DataGridViewIconTextCell)cell).IconImage = GetEmailFTPIcon(doc.LastSentInfo);
                                    cell.Value = GetReceiverString(doc.LastSentInfo);
                                }
                                break;

                            case GeneralDataGridView.ColumnType.SentDate:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                // Uses the same outbox rule as the Receiver column. As with the
                                // received date, a missing info object leaves the cell's current
                                // value in place.
                                if (DSSTreeView.IsOutboxFolder(Folder))
                                {
                                    if (doc.SendReservationInfo != null)
                                    {
                                        if (doc.SendReservationInfo.DelivDate != System.DateTime.MinValue)
                                        {
                                            cell.Value = doc.SendReservationInfo.DelivDate;
                                        }
                                        else
                                        {
                                            cell.Value = "";
                                        }
                                    }
                                }
                                else
                                {
                                    if (doc.LastSentInfo != null)
                                    {
                                        if (doc.LastSentInfo.DelivDate != System.DateTime.MinValue)
                                        {
                                            cell.Value = doc.LastSentInfo.DelivDate;
                                        }
                                        else
                                        {
                                            cell.Value = "";
                                        }
                                    }
                                }
                                break;

                            // The Location column is filled from FilePath.
                            case GeneralDataGridView.ColumnType.Location:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = doc.FilePath;
                                break;

                            // Column types without a case get a blank text cell when created and
                            // are left alone on update.
                            default:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                break;
                        }

                        // string以外はすべて文字列にする
                        if (cell.Value == null)
                        {
                            // A null value becomes "", so every cell holds a string after this
                            // step.
                            cell.Value = "";
                        }
                        else if (!(cell.Value is string))
                        {
                            // Non-string values, including the DateTime values set above, are
                            // converted with ToString, so dates follow the current culture's
                            // default format.
                            cell.Value = cell.Value.ToString();
                        }
                        // 作成の場合は行に新しいセルを追加
                        if (create)
                        {
                            // Cells are appended in the same order as the grid's columns, so a new
                            // row's cell index matches its column index.
                            row.Cells.Add(cell);
                        }

                        // The document is attached to the row, which is how the event handlers get
                        // back from a row to its document.
                        row.WorkItem = doc;
                    }
                }
                i++;
            }
            // Default styling is applied only to new rows; refreshing a row leaves its style as it
            // is.
            if (create)
                SetDefaultRowStyle(row);
        }
        #endregion


        #region リストビューの生成と操作
        /// <summary>
        /// 新しいdocumentをリストビューに追加する
        /// </summary>
        /// <param name="doc"></param>
        public void AddItem(DSS.DictationLib.DocumentReference doc)
        {
            // Uses this view's own folder and always inserts the row into the grid.
            AddItem(this.folder, doc, false);
        }
        /// <summary>
        /// 新しいdocumentをリストビューに追加する
        /// hashOnly:dubilcate
        /// </summary>
        /// <param name="doc"></param>
        public void AddItem(FolderReference folder, DSS.DictationLib.DocumentReference doc, bool hashOnly)
        {
            // The row's folder is set before UpdateItem fills it; the double-click handler later
            // opens documents with this folder.
            DSSDataGridViewRow gridViewRow = new DSSDataGridViewRow();
            gridViewRow.Folder = folder;
            // Builds every cell of the new row in create mode.
            UpdateItem(gridViewRow, doc, true);
            // 優先度とソートに応じて挿入位置を調整して行追加
            this.rowAdding = true;
            // When hashOnly is true, the row is built and registered under its object ID but not
            // placed in the grid; AddItems with filtering on can later re-add it from that
            // registry.
            if (!hashOnly)
            {
                // High-priority rows are inserted at highIndex and the others are appended, so
                // high-priority rows stay grouped at the top in the order they arrive.
                if (doc.PriorityStatus == DssPriorityStatus.High)
                {
                    // 優先度順
                    this.Rows.Insert(this.highIndex, gridViewRow);
                    // For example, after two high-priority rows highIndex is 2, so a third one
                    // goes in at position 2, below the first two and above all normal rows.
                    this.highIndex++;
                }
                else
                {
                    this.Rows.Add(gridViewRow);
                }
            }
            
            // Any existing entry for the object ID is removed before the new row is stored, so a
            // repeated ID points to the latest row instead of failing on a duplicate key.
            // Exceptions from this step are caught and ignored.
            try
            {
                this.objIDs.Remove(doc.ObjectID);
                this.objIDs.Add(doc.ObjectID, gridViewRow);
            }
            catch (Exception)
            {
            }
            // rowAdding is lowered only after both the grid insertion and the registry update are
            // done.
            this.rowAdding = false;
        }

        /// <summary>
        /// AddItems in explorer.
        /// </summary>
        /// <param name="force"></param>
        /// <param name="filter"></param>
        public override void AddItems(bool force, bool filter)
        {
            // The filter applied is the filterInfo field; the filter parameter only picks which of
            // the two branches below runs.
            List<DocumentReference> list = null;
            // On any result other than Normal, or when no list comes back, the method returns
            // before any counter or row is touched.
            ResultCode retCode = GetAllDocuments(force, filterInfo, out list);
            if (retCode != ResultCode.Normal)
            {
                return;
            }
            if (list == null)
            {
                return;
            }
            // The finished count is cleared before rows are added and recalculated at the end.
            if (Node != null)
            {
                Node.FinishedCount = 0;
            }
            // Resetting to zero makes the next high-priority row go in at the top of the grid.
            this.highIndex = 0;// 優先度行追加位置リセット
            // Without filtering, only documents whose object ID is not yet registered are added,
            // so calling this again does not add duplicates.
            if (!filter)
            {
                foreach (DSS.DictationLib.DocumentReference doc in list)
                {
                    if (!ContainsObjID(doc.ObjectID))
                    {
                        AddItem(doc);
                    }
                }
            }
            else
            {
                // With filtering, rows already in the registry are put back in the grid as they
                // are, without rebuilding their cells.
                foreach (DSS.DictationLib.DocumentReference doc in list)
                {
                    try
                    {
                        // If the lookup yields no row, the document is added as new. Any exception
                        // while handling one document is caught, and that document is skipped.
                        DSSDataGridViewRow row = this.objIDs[doc.ObjectID] as DSSDataGridViewRow;
                        if (row == null)
                        {
                            AddItem(doc);
                        }
                        else
                        {
                            // Rows reused this way are always appended, so they are not placed
                            // above normal rows by priority and highIndex is not changed.
                            this.rowAdding = true;
                            this.Rows.Add((DataGridViewRow)row);
                            this.rowAdding = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The tree node's finished count is recalculated once, after all rows are in place.
            if (Node != null)
            {
                Node.CalcFinishedAllCount();
            }
        }
        #endregion


        #region イベントハンドラ
    
        /// <summary>
        /// CellEndEdit イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentListView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means the event is not for a data cell.
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
            {
                return;
            }
            // Also guards against indexes that point past the current rows or columns.
            if (RowCount <= e.RowIndex || Columns.Count <= e.ColumnIndex)
            {
                return;
            }
            // Rows that are not DSSDataGridViewRow, and rows with no DocumentReference attached,
            // are ignored.
            DSSDataGridViewRow row = this.Rows[e.RowIndex] as DSSDataGridViewRow;
            if (row == null)
            {
                return;
            }
            DSS.DictationLib.DocumentReference doc = row.WorkItem as DSS.DictationLib.DocumentReference;
            if (doc == null)
            {
                return;
            }
            DataGridViewCell cell = row.Cells[e.ColumnIndex];
            bool fileUpdated = false;
            // The old name is saved first so the document and the cell can be restored if the
            // rename fails later.
            string oldFileName = doc.FileName;

            // The column type is looked up from the column index, not from the loop order used in
            // UpdateItem.
            GeneralDataGridView.ColumnType columnType = (GeneralDataGridView.ColumnType)this.GetColumnType(e.ColumnIndex);
            switch (columnType)
            {
                // Only the FileName column leads to a change; every other listed column type
                // leaves the document as it is.
                case GeneralDataGridView.ColumnType.FileName:
                    // 拡張子を加えて、必要があれば販編を加える
                    string fileName = DictationListView.ExtensionCheck(doc.FileName, (string)cell.Value);
                    // ファイル名がoldfilenameと同じか、新ファイル名があるか
                    if (!CommonMethods.ConfirmLockedFileRenaming(doc, fileName))
                    {
                        // If the rename is not confirmed, the cell goes back to the current name
                        // and nothing is written.
                        cell.Value = doc.FileName;
                        break;
                    }
                    // The document's name is changed before the file operation runs and is put
                    // back below if that operation fails.
                    doc.FileName = fileName;
                    cell.Value = doc.FileName;
                    fileUpdated = true;
                    break;

                case GeneralDataGridView.ColumnType.LocationStatus:
                    // tagなので変更不可
                    break;

                case GeneralDataGridView.ColumnType.PriorityLevel:
                    break;

                case GeneralDataGridView.ColumnType.VoiceRecognition:
                    break;

                case GeneralDataGridView.ColumnType.Priority:
                    break;

                case GeneralDataGridView.ColumnType.Locked:
                    break;

                case GeneralDataGridView.ColumnType.Encrypted:
                    break;

                case GeneralDataGridView.ColumnType.InstructionComment:
                    break;

                case GeneralDataGridView.ColumnType.Dictation:
                    break;

                case GeneralDataGridView.ColumnType.FileFormat:
                    break;

                // These columns fall through to one break, so edits to them are not written back
                // to the document.
                case GeneralDataGridView.ColumnType.Jobnumber:
                case GeneralDataGridView.ColumnType.Author:
                case GeneralDataGridView.ColumnType.WorkType:
                case GeneralDataGridView.ColumnType.Transcriptionist:
                case GeneralDataGridView.ColumnType.ProcessStatus:
                    break;
            }
            // The file operation layer is called only when a name was accepted. If none is
            // available, the method returns and the document keeps the new name.
            if (fileUpdated)
            {
                FileOperation fileOper = AppCoreModule.GetFileOperation();
                if (fileOper == null)
                {
                    return;
                }
                CommandSpecification _cs = null;
                if (columnType == GeneralDataGridView.ColumnType.FileName)
                {
                    // A failed rename puts back both the document's name and the cell, then shows
                    // the error for the returned code.
                    ResultCode retCode = fileOper.ChangeFileName(doc, out _cs);
                    if (retCode != ResultCode.Normal)
                    {
                        doc.FileName = oldFileName;
                        cell.Value = doc.FileName;
                        CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, retCode);
                    }
                }
                else
                {
                    fileOper.EditDocument(doc, out _cs);
                }
            }
       
        }

        /// <summary>
        /// MouseDoubleClick イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DSSDataGriddView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Documents in shared, mirroring, user, transcription log, recovered and recycle
            // folders are never opened by double-click.
            if (this.Folder != null)
            {
                // 共有フォルダのものは開かない
                if (Folder.FolderType == FolderType.Sharing ||
                    Folder.FolderType == FolderType.MirroringFolder ||
                    Folder.FolderType == FolderType.UserFolder ||
                    Folder.FolderType == FolderType.TranscriptionLogFolder ||
                    Folder.FolderType == FolderType.RecoveredFolder ||
                    Folder.FolderType == FolderType.RecycleBox)
                {
                    return;
                }
            }

            // The row is found from the pointer position; a click outside any row, or on a row
            // without a document, does nothing.
            DSSDataGridViewRow row = GetRow(e.X, e.Y);
            if (row == null)
            {
                return;
            }
            DSS.DictationLib.DocumentReference doc = row.WorkItem as DSS.DictationLib.DocumentReference;
            if (doc == null)
            {
                return;
            }
            // 編集中ならなにもしない。
            if (IsCurrentCellInEditMode == true)
            {
                // A double-click while a cell is being edited does not open the document.
                return;
            }

            // A document with no file path is not opened.
            if (doc.FilePath != null && doc.FilePath != "")
            {                
                try
                {
                    // A missing file is turned into an exception so it takes the same logging and
                    // warning path as a failure inside OpenDocument.
                    if (!System.IO.File.Exists(doc.FilePath))
                    {
                        throw new System.IO.FileNotFoundException();
                    }

                    CommandSpecification _cs;
                    // The document is opened with the row's own folder, not the view's Folder.
                    ResultCode retCode = fileOperation.OpenDocument(row.Folder, doc, out _cs);
                    // The result code is passed to the error display as it comes back, with no
                    // check for Normal here.
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, retCode);
                }
                catch (Exception ex)
                {
                    // Every exception in the try block is logged and shown with the same warning
                    // text, whatever its cause.
                    Log.Output(Log.LogType.Error, "DocumentListView", "DSSDataGriddView_MouseDoubleClick", "ダブルクリックしたDictationのDocumentLinkPathにファイルが存在しない", ex);
                    MessageBox.Show(Glossary.GetString(2900), Glossary.GetString(1038),
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

    }
}
