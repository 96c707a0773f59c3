/*
 * A grid control that shows the dictations of one folder and lets the user edit and open them.
 * UpdateItem builds a new row, or refreshes an existing one, cell by cell from a
 * DictationReference. AddItem and AddItems put those rows into the grid and into the objIDs
 * lookup, which the filtered path of AddItems later reuses. CellBeginEdit records the value a cell
 * held before editing, and CellEndEdit writes the new value back to the dictation (to every
 * selected row if the user agrees) and saves it through the file operation. A double click picks
 * one of playback, voice recognition, text correction, transcription or opening the linked
 * document, and raises the matching event for the host form to handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.DeviceOperation;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Many members used here, such as Folder, Device, objIDs, highIndex, rowAdding, optionIDs,
    /// edittedItem, fileOperation and node, are not declared in this class, so they come from
    /// DSSDataGridView or its bases. The constructor sets Folder before anything reads it.
    /// </summary>
    public class DictationListView : DSSDataGridView
    {
        /// <summary>
        /// Signature of reopendictationevent. UpdateItem raises that event while refreshing a
        /// selected row whose encryption state no longer matches the icon shown in its Encrypted
        /// cell.
        /// </summary>
        public delegate void ReOpenDictation();
        /// <summary>
        /// Private backing fields for the three public events declared below. The double click
        /// handler raises them with a null sender and null event arguments, so subscribers must not
        /// read either one.
        /// </summary>
        private event EventHandler playStartEvent;
        private event EventHandler voiceRecognitionStartEvent;
        private event EventHandler textCorrectionWindowStartEvent;

        /// <summary>
        /// Raised with no arguments on a double click while the module type is
        /// TranscriptionWorkflow, after the adaptation-folder check has passed.
        /// </summary>
        public event TranscriptionEvent transcriptionvent;
        public delegate void TranscriptionEvent();

        /// <summary>
        /// Raised from UpdateItem only for a selected row whose encryption state has changed, so
        /// the host can reopen that dictation.
        /// </summary>
        public event ReOpenDictation reopendictationevent;
        /// <summary>
        /// Static, so it is shared by every instance in the process: only the first
        /// DictationListView ever built passes true to InitListView, and each later instance passes
        /// false.
        /// </summary>
        static private bool IsFirstInitialize = true;

        /// <summary>
        /// Author text captured in CellBeginEdit. CellEndEdit restores it when the edited author ID
        /// fails the Ver3 author check and the check returns an empty string.
        /// </summary>
        private string previousAuthor = "";
        /// <summary>
        /// Work type text captured in CellBeginEdit and passed to GetAdjustedString in CellEndEdit
        /// together with the newly entered value.
        /// </summary>
        private string previousWorkType = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DictationListView(FolderReference folder, Device device, bool readOnly)
        {
            // Folder must be set before InitListView and before UpdateItem, since both depend on
            // its FolderType. A null folder is not accepted here, because the context-menu check
            // below reads folder.FolderType directly.
            Folder = folder;
            ReadOnly = readOnly;
            this.Device = device;

            // The first construction passes true, and the static flag is cleared right after. A
            // second view therefore always initializes with false, even when the first view was
            // built in another window.
            InitListView(null, IsFirstInitialize);
            IsFirstInitialize = false;

            // Edits are handled as a pair. CellBeginEdit saves the old Author, WorkType or option
            // item text into fields, and CellEndEdit reads those fields, so the two handlers must
            // stay subscribed together.
            base.CellBeginEdit += new DataGridViewCellCancelEventHandler(DictationListView_CellBeginEdit);
            base.CellEndEdit += new DataGridViewCellEventHandler(DictationListView_CellEndEdit);

            // The selection and current-cell handlers subscribed here are not declared in this
            // class; only the edit and double click handlers are.
            base.SelectionChanged += new EventHandler(DSSDataGriddView_SelectionChanged);

            base.CurrentCellChanged += new EventHandler(GeneralDataGriddView_CurrentCellChanged);

            base.MouseDoubleClick += new MouseEventHandler(DSSDataGriddView_MouseDoubleClick);

            // No handlers are attached at construction. The three events only become non-null when
            // a caller subscribes through the public accessors below.
            playStartEvent = null;
            voiceRecognitionStartEvent = null;
            textCorrectionWindowStartEvent = null;

            // Trash, completed-not-downloaded outbox, smart and search-result folders get no
            // context menu at all, so a right click in these folders offers nothing.
            if (folder.FolderType == DSS.FileOperationLib.FolderType.TrashNormal
                || folder.FolderType == DSS.FileOperationLib.FolderType.TrashDownload
                || folder.FolderType == FolderType.OutboxCompletedNotDownload
                || folder.FolderType == FolderType.Smart
                || folder.FolderType == FolderType.SearchResults)
            {
                ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Custom accessors forward subscriptions to the private field, so only this class can
        /// raise the event, and it does so from the double click handler.
        /// </summary>
        public event EventHandler PlayStartEvent
        {
            add { playStartEvent += value; }
            remove { playStartEvent -= value; }
        }

        public event EventHandler VoiceRecognitionStartEvent
        {
            add { voiceRecognitionStartEvent += value; }
            remove { voiceRecognitionStartEvent -= value; }
        }

        public event EventHandler TextCorrectionWindowStartEvent
        {
            add { textCorrectionWindowStartEvent += value; }
            remove { textCorrectionWindowStartEvent -= value; }
        }

        /// <summary>
        /// Picks the per-column inline-edit flags. A VolatileAdaptation folder gets the all-false
        /// table, so no cell can be edited in place there. Every other folder type, and a null
        /// Folder, gets the mixed table.
        /// </summary>
        public override bool[] EnableInlineEditTable
        {
            get
            {
                //セル内編集できる項目
                if (Folder != null && Folder.FolderType == FolderType.VolatileAdaptation)
                {
                    return enablesInlineEditListForAdaptation;
                }

                return enablesInlineEditList;      
            }
        }

        /// <summary>
        /// One flag per column position, 65 entries in all, matching the size of the adaptation
        /// table. A true entry allows in-place editing of that column.
        /// </summary>
        private static bool[] enablesInlineEditList =
        {
            false, false, true,  true,  false, false, false, false, true,  false,
            false, false, true,  false, true,  false, false, false, false, false,
            false, false, false, false, false, false, true,  true,  false, false,
            false, true,  true,  true,  true,  true,  true,  true,  true,  true,
            true,  false, false, false, false, false, false, false, false, false,
            false, false, false, false, false, false, false, false, false, false,
            false, false, false, false, false,
        };

        /// <summary>
        /// The language initializes every element of a new bool array to false, so in an adaptation
        /// folder no column is inline-editable.
        /// </summary>
        private static bool[] enablesInlineEditListForAdaptation = new bool[65];

        /// <summary>
        /// 選択インデックス数を取得する
        /// </summary>
        public override int SelectedDictationNum
        {
            get
            {
                // Counts whole selected rows only. Cells selected without their whole row selected
                // are not included.
                return base.SelectedRows.Count;
            }
        }

        /// <summary>
        /// リストのアイテムを更新する
        /// </summary>
        public void UpdateItem(DSSDataGridViewRow row, DictationReference dictation, bool create)
        {
            // Case-insensitive compare, so "memo.dra" and "memo.DRA" both set isDra. The flag
            // changes only the Length and AudioFormat columns, which show fixed DRA strings
            // instead of values read from the dictation.
            bool isDra = (string.Compare(Path.GetExtension(dictation.FileName), ".DRA", true) == 0)? true: false;

            AppCoreModule.GetExtensionIcon();

            //可視状態を取得
            VisibleType[] visibleTable = GetVisibleTable(Folder.FolderType);


            //各カラムの値を更新する
            int colorder;

            //optionItemI列の参照データ取得
            DssOptionItem[] optionItems = null;
            // OptionItemData may be null. In that case optionItems stays null and
            // GetOptionItemName receives null for all ten option columns.
            if (dictation.OptionItemData != null)
            {
                optionItems = dictation.OptionItemData.ToArray();
            }

            int columnIndex = 0;

            // Walks every possible column key in order. columnIndex moves forward only for visible
            // keys, so the visible keys map in order onto the grid's columns. For example, if keys
            // 0 and 2 are visible and key 1 is hidden, key 2 fills grid column 1.
            for (colorder = 0; colorder < GeneralDataGridView.ColumnKeyLength; colorder++)
            {             
                if (visibleTable[colorder] != VisibleType.Invisible)
                {
                    // Stops once there are more visible keys than grid columns, so no cell is
                    // built for a column the grid lacks.
                    if (columnIndex >= Columns.Count)
                    {
                        break;
                    }

                    DataGridViewColumn column = Columns[columnIndex++];//末端の列IDを取得する

                    DataGridViewCell cell = null;

                    if (column != null)
                    {
                        // On refresh the existing cell at the same grid column is reused and only
                        // its value or tag changes. On create, cell stays null until the matching
                        // case builds one. Every case, including default, builds a cell, so cell
                        // is never null when it is used below.
                        if (!create)
                        {
                            cell = row.Cells[column.Index];
                        }

                        // The loop counter is cast to ColumnType. This means each key's position
                        // must equal its enum value.
                        switch ((ColumnType)colorder)
                        {
                            // Icon combo cells hold the two items "1" and "0". UpdateTagItem then
                            // chooses which one the icon shows. Several columns below follow this
                            // same on/off pattern.
                            case ColumnType.LocationStatus:
                                if(create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.LocationStatus);

                                    (cell as DataGridViewIconComboBoxCell).Items.Add(1.ToString());
                                    (cell as DataGridViewIconComboBoxCell).Items.Add(0.ToString());
                                }
                                // set location icon
                                if ((UtilDataManager.GetInstance().ModuleType != OptionManagement.ModuleType.TranscriptionWorkflow))
                                {
                                    // Shows "1" only for a local item whose folder path differs
                                    // from this folder's target path. When the module type is
                                    // TranscriptionWorkflow, no tag is set at all, so a new cell
                                    // keeps no tag.
                                    if ((dictation.Location == LocationStatus.LocalItem) && 
                                        (dictation.FolderPath != Folder.TargetPath.PathIs))
                                    {
                                        UpdateTagItem(cell, 1.ToString());
                                    }
                                    else
                                    {
                                        UpdateTagItem(cell, 0.ToString());
                                    }
                                }

                                break;
                            case ColumnType.PriorityLevel:
                                if (create)
                                {
                                    cell = new DataGridViewTextComboBoxCell();
                                    ((DataGridViewComboBoxCell)cell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                                    // Sixteen string items, "0" through "15". CellEndEdit later
                                    // turns the chosen item back into a number with
                                    // Convert.ToByte.
                                    for (int i = 0; i <= 15; i++)
                                    {
                                        ((DataGridViewComboBoxCell)cell).Items.Add(i.ToString());
                                    }
                                }

                                // An out-of-range level is shown as the middle value "7" rather
                                // than rejected. For example, a level of 20 displays as 7. The
                                // dictation itself is left unchanged.
                                if (dictation.PriorityLevel < 0
                                    || dictation.PriorityLevel > 15)
                                {
                                    cell.Value = "7";
                                }
                                else
                                {
                                    cell.Value = dictation.PriorityLevel.ToString();
                                }
                                break;
                            case ColumnType.VoiceRecognition:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.VoiceRecognition);

                                    (cell as DataGridViewIconComboBoxCell).Items.Add(1.ToString());
                                    (cell as DataGridViewIconComboBoxCell).Items.Add(0.ToString());
                                }

                                if (dictation.VoiceRecognition)
                                {
                                    UpdateTagItem(cell, 1.ToString());
                                }
                                else
                                {
                                    UpdateTagItem(cell, 0.ToString());
                                }
                                break;
                            case ColumnType.Priority:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Priority);

                                    (cell as DataGridViewIconComboBoxCell).Items.Add(1.ToString());
                                    (cell as DataGridViewIconComboBoxCell).Items.Add(0.ToString());

                                    // The row's Priority is set only when the row is created. A
                                    // refresh changes the icon but not row.Priority.
                                    row.Priority = dictation.PriorityStatus;
                                }

                                // Only High and Normal update the tag. Any other priority status
                                // leaves the current tag as it is, and a new cell keeps no tag.
                                if (dictation.PriorityStatus == DssPriorityStatus.High)
                                {
                                    UpdateTagItem(cell, 1.ToString());
                                }
                                else if (dictation.PriorityStatus == DssPriorityStatus.Normal)
                                {
                                    UpdateTagItem(cell, 0.ToString());
                                }
                                break;
                            case ColumnType.Locked:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Locked);

                                    (cell as DataGridViewIconComboBoxCell).Items.Add(1.ToString());
                                    (cell as DataGridViewIconComboBoxCell).Items.Add(0.ToString());
                                }

                                if (dictation.IsLocked)
                                {
                                    UpdateTagItem(cell, 1.ToString());
                                }
                                else
                                {
                                    UpdateTagItem(cell, 0.ToString());
                                }
                                break;
                            case ColumnType.Encrypted:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.Encrypted);

                                    (cell as DataGridViewIconComboBoxCell).Items.Add(1.ToString());
                                    (cell as DataGridViewIconComboBoxCell).Items.Add(0.ToString());
                                }
                                else
                                {
                                    // On refresh of a selected row, compare the encryption flag
                                    // with the tag still shown. For example, if the dictation is
                                    // now encrypted but the tag is "0", the reopen event fires.
                                    // The check must run before UpdateTagItem below, because that
                                    // call overwrites the tag being compared.
                                    if (base.Rows[cell.RowIndex].Selected)
                                    {
                                        if (dictation.IsEncrypted && cell.Tag.ToString().Equals("0") || !dictation.IsEncrypted && cell.Tag.ToString().Equals("1"))
                                        {
                                            if (reopendictationevent != null)
                                            {
                                                reopendictationevent();
                                            }
                                        }
                                    }
                                }

                                if (dictation.IsEncrypted)
                                {
                                    UpdateTagItem(cell, 1.ToString());
                                }
                                else
                                {
                                    UpdateTagItem(cell, 0.ToString());
                                }
                                break;
                            case ColumnType.InstructionComment:
                                if (create)
                                {
                                    cell = new DataGridViewIconComboBoxCell(DataGridViewIconComboBoxCell.IconType.InstructionComment);

                                    (cell as DataGridViewIconComboBoxCell).Items.Add(1.ToString());
                                    (cell as DataGridViewIconComboBoxCell).Items.Add(0.ToString());
                                }

                                // A null or empty instruction comment name both mean there is no
                                // comment, so the icon shows "0".
                                if (dictation.InstructionCommentName != null && dictation.InstructionCommentName != "")
                                {
                                    UpdateTagItem(cell, 1.ToString());
                                }
                                else
                                {
                                    UpdateTagItem(cell, 0.ToString());
                                }
                                break;

                            // GetFileIcon also reports, through isDir and isValid, whether the
                            // item is a directory and whether it is valid. Only a
                            // MailReceiveFolder uses these to set the network and disabled-folder
                            // flags on the cell.
                            case ColumnType.FileName:
                                {
                                    if (create)
                                    {
                                        cell = new DataGridViewIconTextCell();
                                    }

                                    bool isDir =false;
                                    bool isValid = false;
                                    //FILE の状況（無効？有効？リモート？）アイコンを取得。
                                    (cell as DataGridViewIconTextCell).IconImage =GetFileIcon(dictation, out isDir, out isValid);

                                    //FILE がリモートフォルダ下のファイルである
                                    if (Folder.FolderType == FolderType.MailReceiveFolder)
                                    {
                                        (cell as DataGridViewIconTextCell).NetWork = isDir;
                                        (cell as DataGridViewIconTextCell).DisabledFolder = !isValid;
                                    }

                                    (cell as DataGridViewIconTextCell).RebuildXml = false;
                                    // RebuildXml is reset to false before the check. This way a
                                    // refresh clears the marker once WorkItemPropertiesUtility no
                                    // longer flags the dictation.
                                    if (WorkItemPropertiesUtility.IsExclamationmarkDictation(dictation))
                                    {
                                        (cell as DataGridViewIconTextCell).RebuildXml = true;
                                    }

                                    cell.Value = dictation.FileName;
                                }
                                break;
                            case ColumnType.Jobnumber:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = dictation.JobNumber;
                                break;
                            // The module type decides the cell kind at creation. In the
                            // DictationWorkflow module the Author column gets a drop-down author
                            // combo; every other module gets plain text.
                            case ColumnType.Author:
                                {
                                    OptionManagement.ModuleType mtype = UtilDataManager.GetInstance().ModuleType;
                                    if (create)
                                    {
                                        if (mtype == OptionManagement.ModuleType.DictationWorkflow)
                                        {
                                            cell = new DataGridViewAuthorComboBoxCell();
                                            ((DataGridViewComboBoxCell)cell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                        }
                                        else
                                        {
                                            cell = new DataGridViewIconTextCell();
                                        }
                                    }

                                    if (mtype == OptionManagement.ModuleType.DictationWorkflow)
                                    {
                                        // Fills the drop-down with choices based on the
                                        // dictation's AuthorID. The cell value is set to the same
                                        // ID right after.
                                        SetDropDownComboBoxData(cell as DataGridViewDropDownComboBoxCell, dictation.AuthorID);
                                    }

                                    cell.Value = dictation.AuthorID;                                        
                                }
                                break;
                            case ColumnType.WorkType:
                                {
                                    OptionManagement.ModuleType mtype = UtilDataManager.GetInstance().ModuleType;
                                    if (create)
                                    {
                                        // Same choice as the Author column: a work type combo in
                                        // the DictationWorkflow module and plain text otherwise.
                                        if (mtype == OptionManagement.ModuleType.DictationWorkflow)
                                        {
                                            cell = new DataGridViewWorkTypeComboBoxCell();
                                            ((DataGridViewComboBoxCell)cell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                        }
                                        else
                                        {
                                            cell = new DataGridViewIconTextCell();
                                        }
                                    }

                                    if (mtype == OptionManagement.ModuleType.DictationWorkflow)
                                    {
                                        SetDropDownComboBoxData(cell as DataGridViewDropDownComboBoxCell, dictation.WorkTypeID);
                                    }

                                    cell.Value = dictation.WorkTypeID;                                       
                                }                                   
                                break;
                            case ColumnType.Created:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // DateTime.MinValue marks a date that was never set, and such a
                                // date shows as an empty cell. The same rule holds for every date
                                // column below.
                                if (dictation.CreatedDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.CreatedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;
                            case ColumnType.Completed:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.CompletedDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.CompletedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;
                            case ColumnType.Downloaded:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.DownloadDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.DownloadDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;
                            case ColumnType.DeletedDate:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.DeletedDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.DeletedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;
                            case ColumnType.BackupedDate:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.BackupDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.BackupDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }

                                break;
                            case ColumnType.Transcriptionist:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = dictation.TypistID;
                                break;
                            case ColumnType.TranscriptionStarted:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.TranscriptionStartedDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.TranscriptionStartedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;
                            case ColumnType.TranscriptionCompleted:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.TranscriptionCompletedDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.TranscriptionCompletedDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }

                                break;
                            case ColumnType.Comment:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                cell.Value = dictation.Notes;
                                break;
                            case ColumnType.ProcessStatus:
                                if (create)
                                {
                                    // The process status combo receives two delegates. It uses
                                    // them to draw each item's image and text from the shared
                                    // DSSDataGridView helpers.
                                    cell = new DataGridViewIconTextComboBoxCell(new DataGridViewIconTextComboBoxCell.GetImage(DSSDataGridView.GetProcessImage), new DataGridViewIconTextComboBoxCell.GetString(DSSDataGridView.GetStatusString));
                                }
                                SetProcessStatusComboBoxData(cell as DataGridViewIconTextComboBoxCell, dictation, Folder);

                                // The cell holds the combo form of the process and status pair,
                                // while the tooltip below holds the full process status text.
                                cell.Value = GetProcessStatusStringForCombo(dictation.DictationProcess, dictation.DictationStatus);

                                SetProcessStatusComboBoxData(cell as DataGridViewIconTextComboBoxCell, dictation, Folder);

                                (cell as DataGridViewIconTextComboBoxCell).ToolTipText = DSSDataGridView.GetProcessStatusString(dictation.DictationProcess, dictation.DictationStatus);
                                break;
                            case ColumnType.Length:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // DRA files show a fixed length string instead of a value computed
                                // from RecordingTime.
                                if (isDra)
                                {
                                    cell.Value = GetLengthString_ForDRA();
                                }
                                else
                                {                                  
                                    cell.Value = GetLengthString(dictation.RecordingTime);
                                }
                                break;
                            case ColumnType.FileSize:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetFileSizeString(dictation.FileSize);
                                break;
                            // The label column gets no value. A new cell therefore ends up as ""
                            // through the null check after the switch, and a refreshed cell keeps
                            // whatever it held.
                            case ColumnType.LebelOfOptionItem:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                break;
                            case ColumnType.OptionItem1:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // Option columns 1 to 10 read item numbers 1 to 10 from
                                // optionItems. CellBeginEdit keeps their old text in optionIDs[0]
                                // to optionIDs[9].
                                cell.Value = GetOptionItemName(1, optionItems);

                                break;
                            case ColumnType.OptionItem2:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(2, optionItems);

                                break;
                            case ColumnType.OptionItem3:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(3, optionItems);

                                break;
                            case ColumnType.OptionItem4:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(4, optionItems);

                                break;
                            case ColumnType.OptionItem5:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(5, optionItems);

                                break;
                            case ColumnType.OptionItem6:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(6, optionItems);

                                break;
                            case ColumnType.OptionItem7:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(7, optionItems);

                                break;
                            case ColumnType.OptionItem8:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(8, optionItems);

                                break;
                            case ColumnType.OptionItem9:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(9, optionItems);

                                break;
                            case ColumnType.OptionItem10:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOptionItemName(10, optionItems);

                                break;
                            case ColumnType.Document:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                string strDocumentLinked = null;

                                // An adaptation folder always shows the voice recognition work
                                // document. Other folders prefer the linked document and fall back
                                // to VRWorkDoc only when LinkFilePath is null, empty or
                                // whitespace.
                                if (this.Folder.FolderType == FolderType.VolatileAdaptation)
                                {
                                    strDocumentLinked = dictation.VRWorkDoc;
                                }
                                else
                                {
                                    strDocumentLinked = dictation.LinkFilePath;
                                    if (string.IsNullOrWhiteSpace(strDocumentLinked))
                                    {
                                        strDocumentLinked = dictation.VRWorkDoc;
                                    }
                                }

                                cell.Value = GetDocumentString(strDocumentLinked);

                                break;
                            case ColumnType.FileFormat:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // The file format column is derived from the file name alone, not
                                // from the dictation's audio data.
                                cell.Value = GetFileFormatString(dictation.FileName);
                                break;
                            case ColumnType.AudioFormat:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (isDra)
                                {
                                    cell.Value = GetAudioFormat_ForDRA();
                                }
                                else
                                {
                                    cell.Value = GetAudioFormat(dictation);
                                }
                                break;
                            case ColumnType.OriginalLocation:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetOriginalLocationString(dictation.OriginalLocationFolderName, dictation.OriginalLocation);
                                break;
                            case ColumnType.Receiver:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // Outbox folders show where the dictation is due to be sent, from
                                // SendReservationInfo. All other folders show where it was last
                                // sent, from LastSentInfo. The icon marks whether that target is
                                // e-mail or FTP.
                                if (DSSTreeView.IsOutboxFolder(Folder))
                                {
                                    //送信先がメールかファイルか
                                    (cell as DataGridViewIconTextCell).IconImage = GetEmailFTPIcon(dictation.SendReservationInfo);
                                    //送信先
                                    cell.Value = GetReceiverString(dictation.SendReservationInfo);
                                }
                                else
                                {
                                    (cell as DataGridViewIconTextCell).IconImage = GetEmailFTPIcon(dictation.LastSentInfo);

                                    cell.Value = GetReceiverString(dictation.LastSentInfo);
                                }
                                break;
                            case ColumnType.SentDate:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (DSSTreeView.IsOutboxFolder(Folder))
                                {
                                    // When the send info is null, the value is left untouched. A
                                    // new cell then becomes "", while a refreshed cell keeps its
                                    // previous date.
                                    if (dictation.SendReservationInfo != null)
                                    {
                                        if(dictation.SendReservationInfo.DelivDate != DateTime.MinValue)
                                        {
                                            cell.Value = dictation.SendReservationInfo.DelivDate;
                                        }
                                        else
                                        {
                                            cell.Value = "";
                                        }
                                    }
                                }
                                else
                                {
                                    if (dictation.LastSentInfo != null)
                                    {
                                        if (dictation.LastSentInfo.DelivDate != DateTime.MinValue)
                                        {
                                            cell.Value = dictation.LastSentInfo.DelivDate;
                                        }
                                        else
                                        {
                                            cell.Value = "";
                                        }
                                    }
                                }
                                break;
                            case ColumnType.Sender:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                (cell as DataGridViewIconTextCell).IconImage = GetEmailFTPIcon(dictation.ReceiveInfo);

                                cell.Value = GetSenderString(dictation.ReceiveInfo);
                                break;
                            case ColumnType.ReceivedDate:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // A null ReceiveInfo leaves the value unchanged, with the same
                                // effect as the sent-date column: a new cell shows "" and a
                                // refreshed cell keeps its old value.
                                if (dictation.ReceiveInfo != null)
                                {
                                    if (dictation.ReceiveInfo.DelivDate != DateTime.MinValue)
                                    {
                                        cell.Value = dictation.ReceiveInfo.DelivDate;
                                    }
                                    else
                                    {
                                        cell.Value = "";
                                    }
                                }
                                break;
                            case ColumnType.Forworded:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                if (dictation.ForwardDate != DateTime.MinValue)
                                {
                                    cell.Value = dictation.ForwardDate;
                                }
                                else
                                {
                                    cell.Value = "";
                                }
                                break;
                            case ColumnType.Location:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                // Shows the raw FilePath with no formatting applied.
                                cell.Value = dictation.FilePath;
                                break;
                            case ColumnType.DSSLicense:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }

                                cell.Value = GetDSSLicenseString(dictation.LicenseID);
                                break;
                            default:
                                if (create)
                                {
                                    cell = new DataGridViewIconTextCell();
                                }
                                break;
                        }

                        // Normalizes every value to a string unless it is already a string or an
                        // Image. For example, a DateTime becomes its ToString text. CellBeginEdit
                        // and CellEndEdit depend on this, because they return early for any cell
                        // whose value is not a string.
                        if (cell.Value == null)
                        {
                            cell.Value = "";
                        }
                        else if (!(cell.Value is string) && !(cell.Value is Image))
                        {
                            cell.Value = cell.Value.ToString();
                        }

                        // Cells are appended only on creation, in visible-column order. This keeps
                        // the cell at each index aligned with Columns[index].
                        if (create)
                        {
                            row.Cells.Add(cell);
                        }

                        // Binds the dictation to the row. The edit handlers and the double click
                        // handler read it back through row.WorkItem.
                        row.WorkItem = dictation;
                    }
                }
            }

            if (create)
            {
                // The default style is applied only to a new row. ChangeRowViewStyle then runs on
                // every call, so a refresh can restyle the row after a change in priority,
                // process, status, link or overdue state.
                SetDefaultRowStyle(row);
            }

            ChangeRowViewStyle(row, dictation.PriorityStatus, dictation.DictationProcess, dictation.DictationStatus, dictation.LinkFilePath, dictation.Overdue);

            if (create)
            {
                // Process and Status on the row are recorded only at creation. A refresh does not
                // update them.
                row.Process = dictation.DictationProcess;
                row.Status = dictation.DictationStatus;
            }
        }

        /// <summary>
        /// リストを設定する
        /// </summary>
        /// <param name="doc">ファイル情報</param>
        public void AddItem(DictationReference doc)
        {
            // Convenience overload that both shows the row and registers it in objIDs.
            AddItem(doc, false);
        }

        /// <summary>
        /// リストを設定する
        /// </summary>
        /// <param name="dictation">ファイル情報</param>
        /// <param name="hashOnly"></param>
        public void AddItem(DictationReference dictation, bool hashOnly)
        {
            // DRA dictations are listed only in the RecTemplate and RecTemplateUPLOADING folders.
            // Every other folder skips them silently. ToLower makes the check case-insensitive, so
            // "A.DRA" is skipped too.
            if (Path.GetExtension(dictation.FileName).ToLower() == ".dra" &&
                Folder.FolderType != FolderType.RecTemplate &&
                Folder.FolderType != FolderType.RecTemplateUPLOADING)
            {
                return;
            }

            // 行を作成する
            DSSDataGridViewRow newrow = new DSSDataGridViewRow();
            newrow.Folder = Folder;
            // The row is fully built, with its cells, WorkItem and style, before it is inserted
            // into the grid.
            UpdateItem(newrow, dictation, true);

            // 行を追加する
            rowAdding = true;

            // With hashOnly true the row is built and registered in objIDs but not shown. The
            // filtered path of AddItems can later add that row to the grid.
            if (!hashOnly)
            {
                // High-priority rows are inserted at highIndex, which keeps them grouped at the
                // top in arrival order. For example, with highIndex at 2 the row becomes the third
                // row and highIndex moves to 3. Normal rows go to the end.
                if (dictation.PriorityStatus == DssPriorityStatus.High)
                {
                    Rows.Insert(highIndex, newrow);
                    highIndex++;
                }
                else
                {
                    Rows.Add(newrow);
                }
            }

            try
            {
                // Removing before adding lets the newest row replace any earlier entry for the
                // same ObjectID. Any exception from the lookup is swallowed, so the row stays in
                // the grid even if registration fails.
                objIDs.Remove(dictation.ObjectID);
                objIDs.Add(dictation.ObjectID, newrow);	// objIDとVariableを検索ハッシュに登録
            }
            catch (Exception)
            {
            }

            // rowAdding is true only while the row is being inserted and registered.
            rowAdding = false;
        }

        /// <summary>
        /// 編集ファイル数などの表示更新
        /// </summary>
        /// <param name="force">強制更新フラグ</param>
        public void CalcSumContents(bool force)
        {
            // Refreshes the tree node's count of items that still need work. It returns without
            // change if there is no file operation or no node.
            FileOperation fop = AppCoreModule.GetFileOperation();

            if (fop == null) return;
            if (node == null) return;
            int oldFinished = node.FinishedCount;
            
            if (Folder == null)
            {
                // With no folder the count is simply zero. An adaptation folder counts dictations
                // for adaptation, and every other folder counts dictations that still need
                // transcription.
                node.FinishedCount = 0;
            }
            else if (Folder.FolderType == FolderType.VolatileAdaptation)
            {
                //Number of Transcribing for adaptation
                node.FinishedCount = fop.GetDictationCountForAdaptation(Folder);
            }
            else
            {
                //Number of Transcribing
                node.FinishedCount = fop.GetDictationCountOfNeedToTranscribe(Folder);
            }

            // The node recomputes its total from the new count. It is repainted only when
            // FinishedCount actually changed, which avoids needless redraws.
            node.CalcFinishedAllCount();

            if (oldFinished != node.FinishedCount)
            {
                node.Invalidate();
            }
        }

        /// <summary>
        /// リストにアイテムを追加する
        /// </summary>
        /// <param name="force">強制表示フラグ</param>
        /// <param name="filter">フィルタ表示フラグ</param>
        public override void AddItems(bool force, bool filter)
        {
            // ファイルオペレーションから取得する
            List<DictationReference> resultDictationsList = null;//そのファイルの中にある、条件に合う情報を取得
            // If fetching fails or returns a null list, the method logs and returns before
            // highIndex is reset or any row is added or sorted.
            if (ResultCode.Success != GetAllDictations(force, filterInfo, out resultDictationsList)
             || null == resultDictationsList)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "AddItems", "FileOperationのGetAllDictationが失敗。あるいは取得したDictationが１つもない");
                return;
            }

            // Restarts grouping of high-priority rows at the top, so the first High dictation
            // added goes to index 0.
            highIndex = 0;

            // Full rebuild. The node count is zeroed, a new row is built for each dictation, and
            // then the count is recalculated from the file operation.
            if (!filter)
            {
                if (Node != null) Node.FinishedCount = 0;
                foreach (DictationReference dtc in resultDictationsList)	// リストを作成
                {
                    AddItem(dtc);
                }
                CalcSumContents(false);
            }
            else
            {
                // Filtered refresh. Cached rows are looked up by ObjectID and put back into the
                // grid. Only a null lookup result builds a new row through AddItem. Any exception
                // for a dictation skips it silently, and rowAdding may then stay true.
                foreach (DictationReference dtc in resultDictationsList)	// リストを作成
                {
                    try
                    {
                        DSSDataGridViewRow row = (objIDs[dtc.ObjectID]) as DSSDataGridViewRow;
                        if (row == null)
                        {
                            AddItem(dtc);
                            continue;
                        }
                        rowAdding = true;
                        // A reused row is appended at the end regardless of priority. The Sort
                        // call below puts it in order.
                        Rows.Add(row);
                        rowAdding = false;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Both paths end with a sort, so the final order comes from the grid's sort settings
            // rather than from insertion order.
            Sort();
        }

        /// <summary>
        /// セルの編集開始
        /// </summary> 
        private void DictationListView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A negative index means a header cell, which has no dictation to edit.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "選択されたアイテムがない。リターン");
                return;
            }

            if (Rows.Count <= e.RowIndex || Columns.Count <= e.ColumnIndex)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "指定されたインデックスが範囲外。リターン");
                return;
            }

            // クリックしたアイテムを取得
            DSSDataGridViewRow row = Rows[e.RowIndex] as DSSDataGridViewRow;
            if (row == null)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "Rowの型がDSSDataGridViewRow型でない。リターン");
                return;
            }

            DictationReference doc = row.WorkItem as DictationReference;
            if (doc == null)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "RowにDictation情報がない。リターン");
                return;
            }

            DataGridViewCell cell = row.Cells[e.ColumnIndex];
            // A null value is turned into "" first. Any other non-string value, such as an Image,
            // ends the handler without recording anything.
            if (cell.Value == null)
            {
                cell.Value = "";
            }
            if (!(cell.Value is string))
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "Cellの型が文字列でない。リターン");
                return;
            }

            // Saves the value the cell held before editing, for CellEndEdit to use. The author is
            // saved only when the dictation has a non-null Author, and the work type only when
            // WorkTypeID is non-null. Option item N is saved in optionIDs[N-1]; for example,
            // OptionItem3 goes into optionIDs[2].
            switch (GetColumnType(e.ColumnIndex))
            {
                case (int)GeneralDataGridView.ColumnType.Author:
                    if (doc.Author != null)
                    {
                        previousAuthor = cell.Value.ToString();
                    }
                    break;
                case (int)GeneralDataGridView.ColumnType.WorkType:
                    if (doc.WorkTypeID != null)
                    {
                        previousWorkType = cell.Value.ToString();
                    }
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem1:
                    optionIDs[0] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem2:
                    optionIDs[1] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem3:
                    optionIDs[2] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem4:
                    optionIDs[3] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem5:
                    optionIDs[4] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem6:
                    optionIDs[5] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem7:
                    optionIDs[6] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem8:
                    optionIDs[7] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem9:
                    optionIDs[8] = cell.Value.ToString();
                    break;
                case (int)GeneralDataGridView.ColumnType.OptionItem10:
                    optionIDs[9] = cell.Value.ToString();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// セルの編集終了
        /// </summary>
        private void DictationListView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {         
            // The same guards as in CellBeginEdit. When any of them fails, nothing is written back
            // or saved.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "選択されたアイテムがない。リターン");
                return;
            }

            if (Rows.Count <= e.RowIndex || Columns.Count <= e.ColumnIndex)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "指定されたインデックスが範囲外。リターン");
                return;
            }

            // クリックしたアイテムを取得
            DSSDataGridViewRow row = Rows[e.RowIndex] as DSSDataGridViewRow;
            if (row == null)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "Rowの型がDSSDataGridViewRow型でない。リターン");
                return;
            }

            DictationReference doc = row.WorkItem as DictationReference;
            if (doc == null)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "RowにDictation情報がない。リターン");
                return;
            }

            DataGridViewCell cell = row.Cells[e.ColumnIndex];
            if (cell.Value == null)
            {
                cell.Value = "";
            }
            if (!(cell.Value is string))
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "Cellの型が文字列でない。リターン");
                return;
            }

            // By default only the edited row is updated. itemCount grows to the number of selected
            // rows only when the user confirms.
            int itemCount = 1;
            bool isExecAll = false;

            //複数選択された場合、確認ダイアログでYesなら選択中の全行に適用
            if (edittedItem && 
                SelectedRows.Count > 1 &&
                GetColumnType(e.ColumnIndex) != (int)ColumnType.Document)
            {               
                // The flag is cleared before the dialog so the question is asked once per edit. On
                // Yes, the value in the edited cell is applied to every selected row. Document
                // column edits never trigger this prompt.
                edittedItem = false;
                if (MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2836),
                                           "",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    isExecAll = true;
                    itemCount = SelectedRows.Count;
                }

            }

            // In multi-row mode, cell still refers to the cell the user edited, so its value is
            // written into each selected dictation. For example, three selected rows and a
            // Priority value of "1" make all three dictations High.
            for (int itemIdx = 0; itemIdx < itemCount; itemIdx++)
            {
                if (isExecAll)
                {
                    // A selected row that is not a DSSDataGridViewRow, or that has no dictation,
                    // is skipped, and the loop moves to the next selected row.
                    row = SelectedRows[itemIdx] as DSSDataGridViewRow;
                    if (row == null)
                    {
                        continue;
                    }

                    doc = row.WorkItem as DictationReference;
                    if (doc == null)
                    {
                        continue;
                    }
                }

                // Only cases that set isChanged lead to a save below. Any column not listed falls
                // to default and writes nothing.
                bool isChanged = false;

                switch (GetColumnType(e.ColumnIndex))
                {
                    case (int)ColumnType.PriorityLevel:
                        // The value is one of the combo items "0" to "15", so Convert.ToByte gets
                        // a number that fits in a byte. For example, "12" becomes 12.
                        doc.PriorityLevel = Convert.ToByte(cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.Priority:
                        // "1" raises only a Normal dictation to High, and "0" lowers only a High
                        // one to Normal. A dictation already in the target state, or in some other
                        // state, is not saved.
                        if ((string)cell.Value == "1")
                        {
                            if (doc.PriorityStatus == DssPriorityStatus.Normal)
                            {
                                doc.PriorityStatus = DssPriorityStatus.High;
                                isChanged = true;
                            }
                        }
                        else if ((string)cell.Value == "0")
                        {
                            if (doc.PriorityStatus == DssPriorityStatus.High)
                            {
                                doc.PriorityStatus = DssPriorityStatus.Normal;
                                isChanged = true;
                            }
                        }
                        break;

                    case (int)ColumnType.FileName:

                        //Check edit right
                        if (!CommonMethods.GetCommandCarry(doc, Folder, MainCommand.Properties))
                        {
                            cell.Value = doc.FileName;
                            return;
                        }

                        //Dictation after transcription cannot be changed.
                        CommonMethods.showDialogResult result = CommonMethods.isShowDialogOfUnacceptableStatus(doc, Folder, MainCommand.Properties);
                        // On True, the dictation is reset to Incomplete and NotTranscribed and
                        // saved at once, before the rename goes ahead. On False, the old name is
                        // restored and this row is left unsaved. Any other result goes straight to
                        // the rename.
                        if (result == CommonMethods.showDialogResult.True)
                        {
                            CommandSpecification lockCommand = null;
                            doc.DictationProcess = DictationProcess.Incomplete;
                            doc.DictationStatus = DictationStatus.NotTranscribed;
                            fileOperation.EditDictation(doc, out lockCommand, true);
                        }
                        else if (result == CommonMethods.showDialogResult.False)
                        {
                            cell.Value = doc.FileName;
                            break;
                        }

                        // The typed name is normalized so that it keeps the original extension.
                        // See ExtensionCheck for worked examples.
                        string reNamedFileName = ExtensionCheck(doc.FileName, (cell.Value as string));           

                        // Show confirmation dialog.
                        if (CommonMethods.ConfirmLockedFileRenaming(doc, reNamedFileName) == false)
                        {                            
                            // If the user declines the locked-file prompt, the displayed name is
                            // restored and the dictation keeps its name.
                            cell.Value = doc.FileName;
                            break;
                        }

                        //If there is no problem, the file name change
                        doc.FileName = reNamedFileName;
                        cell.Value = doc.FileName;
                        isChanged = true;

                        break;

                    case (int)ColumnType.Author:
                        if (doc.Author != null)
                        {
                            // Clearing the cell clears the AuthorID. Other text goes through the
                            // Ver3 author ID check. If the check yields an empty result, the
                            // author held before the edit is restored; otherwise the checked
                            // string is stored.
                            if (cell.Value.ToString() == "")
                            {
                                doc.AuthorID = cell.Value.ToString();
                            }
                            else
                            {
                                StringCheck.CheckStringResult chkRes = StringCheck.CheckVer3AuthorIDString(cell.Value.ToString(), 0);
                                if (chkRes.resultCheckStr.Equals(""))
                                {
                                    doc.AuthorID = previousAuthor;
                                }
                                else
                                {
                                    doc.AuthorID = chkRes.resultCheckStr;
                                }
                            }

                            isChanged = true;
                        }
                        break;

                    case (int)ColumnType.WorkType:
                        if (doc.WorkTypeID != null)
                        {
                            // An empty entry clears the work type. Otherwise GetAdjustedString
                            // combines the old and new text. SetOptionItems then applies the
                            // option items for the resulting work type.
                            if (cell.Value.ToString() == "")
                            {
                                doc.WorkTypeID = cell.Value.ToString();
                            }
                            else
                            {
                                doc.WorkTypeID = GetAdjustedString(previousWorkType, cell.Value.ToString());
                            }

                            SetOptionItems(doc.WorkTypeID, doc);
                        }

                        // The work type row is saved even when WorkTypeID was null and nothing in
                        // that branch ran.
                        isChanged = true;

                        break;

                    case (int)ColumnType.Comment:
                        // Notes are stored as the checked string returned by CheckNotesString, not
                        // as the raw cell text.
                        StringCheck.CheckStringResult notesResult = StringCheck.CheckNotesString((string)cell.Value, 0);
                        doc.Notes = notesResult.resultCheckStr;
                        isChanged = true;
                        break;

                    case (int)ColumnType.ProcessStatus:

                        //a transcription is running or a transcription has already done.
                        CommonMethods.showDialogResult retRes = CommonMethods.isShowDialogOfUnacceptableStatus(doc, Folder, MainCommand.Properties);
                        // If the status dialog returns False, the display is reset to the current
                        // process and status and nothing is saved.
                        if (retRes == CommonMethods.showDialogResult.False)
                        {
                            cell.Value = GetProcessStatusStringForCombo(doc.DictationProcess, doc.DictationStatus);
                        }
                        else
                        {
                            DictationProcess process = doc.DictationProcess;
                            DictationStatus status = doc.DictationStatus;
                            // Parsing starts from the current values. If the combo text cannot be
                            // parsed, process and status may keep their old values, and the
                            // comparison below then finds no change.
                            DSSDataGridView.GetProcessStatusEnumValue((string)cell.Value, ref process, ref status);

                            if ((doc.DictationProcess != process) || (doc.DictationStatus != status))
                            {
                                // The ChangeStatus right is checked only when the value actually
                                // changes. A denial restores the display and returns, which ends
                                // any multi-row loop.
                                if (!CommonMethods.GetCommandCarry(doc, Folder, MainCommand.ChangeStatus))
                                {
                                    cell.Value = DSSDataGridView.GetProcessStatusStringForCombo(doc.DictationProcess, doc.DictationStatus);
                                    return;
                                }

                                doc.DictationProcess = process;
                                doc.DictationStatus = status;
                                isChanged = true;
                            }
                        }
                        break;

                    case (int)ColumnType.OptionItem1:
                        // The old option text saved in CellBeginEdit is passed along with the new
                        // text, so SetOptionItemName can identify the entry being replaced.
                        DSSDataGridView.SetOptionItemName(1, doc, optionIDs[0], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem2:
                        DSSDataGridView.SetOptionItemName(2, doc, optionIDs[1], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem3:
                        DSSDataGridView.SetOptionItemName(3, doc, optionIDs[2], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem4:
                        DSSDataGridView.SetOptionItemName(4, doc, optionIDs[3], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem5:
                        DSSDataGridView.SetOptionItemName(5, doc, optionIDs[4], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem6:
                        DSSDataGridView.SetOptionItemName(6, doc, optionIDs[5], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem7:
                        DSSDataGridView.SetOptionItemName(7, doc, optionIDs[6], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem8:
                        DSSDataGridView.SetOptionItemName(8, doc, optionIDs[7], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem9:
                        DSSDataGridView.SetOptionItemName(9, doc, optionIDs[8], (string)cell.Value);
                        isChanged = true;
                        break;

                    case (int)ColumnType.OptionItem10:
                        DSSDataGridView.SetOptionItemName(10, doc, optionIDs[9], (string)cell.Value);
                        isChanged = true;
                        break;

                    default:
                        break;
                }


                // Saving is done row by row inside the loop, so in multi-row mode each selected
                // dictation is written on its own.
                if (isChanged)
                {
                    // ファイルオペレーションから取得する
                    FileOperation fop = AppCoreModule.GetFileOperation();
                    // Without a file operation the edit stays only in memory. The handler returns,
                    // so any remaining selected rows are neither updated nor saved.
                    if (fop == null)
                    {
                        Log.Output(Log.LogType.Error, "DictationListView", "DictationlistView_CellEndEdit", "FileOperationObjectがNULL");
                        return;
                    }

                    CommandSpecification lockCommand = null;

                    if (GetColumnType(e.ColumnIndex) == (int)ColumnType.FileName)
                    {
                        ResultCode result = ResultCode.Success;
                        // A rename goes through ChangeFileName. Its failure code is shown to the
                        // user, but the dictation object already holds the new name.
                        result = fop.ChangeFileName(doc, out lockCommand);
                        if (result != ResultCode.Success)
                        {
                            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
                        }
                    }
                    else if (GetColumnType(e.ColumnIndex) == (int)ColumnType.ProcessStatus)
                    {
                        // Process and status edits call EditDictation with true, the same flag
                        // used when the rename path resets a transcribed dictation. All other
                        // columns pass false.
                        fop.EditDictation(doc, out lockCommand, true);
                    }
                    else
                    {
                        fop.EditDictation(doc, out lockCommand, false);

                    }
                }
            }
        }

        /// <summary>
        /// 拡張子チェック
        /// </summary>
        public static string ExtensionCheck(string beforeName,
                                            string afterName)
        {
            // 末尾の空白を削除する
            afterName = afterName.TrimEnd();

            // 入力されていなかったら元に戻す
            if (string.IsNullOrEmpty(afterName))
                return beforeName;

            // Starts as the old name. If extension parsing throws, the catch only logs, and the
            // old name is returned unchanged.
            string renamedFile = beforeName;// 変更後のファイル名

            try
            {
                // 拡張子を取得
                string beforeExt = Path.GetExtension(beforeName);
                // Examples with an old name of "rec.DS2": "memo" becomes "memo.DS2", "memo.ds2"
                // stays "memo.ds2" because the compare ignores case, and "memo.txt" becomes
                // "memo.txt.DS2". The extension can therefore never be changed by renaming.
                string afterExt = Path.GetExtension(afterName);

                // 入力情報に拡張子情報がない場合
                if (string.IsNullOrEmpty(afterExt))
                {
                    //入力情報と変更前の拡張子を含めて取得
                    renamedFile = afterName + beforeExt;
                }
                else if (string.Compare(beforeExt, afterExt, true) == 0)
                {
                    //入力情報に変更前の拡張子情報がある場合はそのまま
                    renamedFile = afterName;
                }
                else
                {
                    //入力情報に違う拡張子が入っている場合は入力情報ともとの拡張子を含めて取得
                    renamedFile = afterName + beforeExt;
                }
            }
            catch (Exception ex)
            {
                 // Only the log entry records the failure, and the caller receives beforeName as
                 // if nothing had been typed.
                 Log.Output(Log.LogType.Error, "DictationListView", "RenameCheck", string.Empty, ex);
            }

            return renamedFile;
        }

        /// <summary>
        /// ダブルクリックしたアイテムを再生する
        /// </summary>
        private void DSSDataGriddView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // クリックしたアイテムを取得
            DSSDataGridViewRow row = GetRow(e.X, e.Y);
            // GetRow maps the mouse position to a row. A click on empty space or on a header
            // yields null.
            if (row == null)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "ダブルクリックされたオブジェクトがDSSDataGridViewRowでない");
                return; //アイテムが選択されていない
            }

            DictationReference dictation = row.WorkItem as DictationReference;
            if (dictation == null)
            {
                Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "ダブルクリックされたオブジェクトがDictation情報を持たない");
                return; //ファイル情報がない
            }

            //セルの編集状態時ダブルクリックイベントを無視
            if (base.IsCurrentCellInEditMode)
            {
                return;
            }

            //Checking VPN
            if (CommonMethods.IsApplyVPNCompliant(Device))
            {
                return;
            }

            //Play dictation
            if (Folder != null && Folder.FolderType == FolderType.VolatileAdaptation)
            {
                if (playStartEvent != null)
                {
                    playStartEvent(null, null);
                }
                return;
            }

            // In the transcription workflow module, a double click only asks the host to start
            // transcription. None of the document or recognition checks below apply.
            if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.TranscriptionWorkflow)
            {
                if (transcriptionvent != null)
                {
                    transcriptionvent();
                }
                return;
            }
            else
            {
                if (Folder != null)
                {
                    // These folder types ignore the double click entirely.
                    switch (Folder.FolderType)
                    {
                        case FolderType.Smart:
                        case FolderType.WorkNormalRecTemplate:
                        case FolderType.WorkNormalRecTemplateUploading:
                        case FolderType.WorkNormalRecTemplateLater:
                        case FolderType.RecTemplateLater:
                        case FolderType.AfterSalesSearchResult:
                            return;
                    }
                }

                //再生
                if (string.IsNullOrWhiteSpace(dictation.LinkFilePath)
                    && string.IsNullOrWhiteSpace(dictation.VRWorkDoc))
                {
                    if (playStartEvent != null)
                    {
                        playStartEvent(null, null);
                    }
                    return;
                }

                // A DRA file in a RecTemplate folder that is still recording, with status NoStatus
                // or Transcribing, recognition done, an existing VRWorkDoc file and not locked,
                // asks the host to start voice recognition.
                if (Folder.FolderType == FolderType.RecTemplate
                    && dictation.DictationProcess == DictationProcess.Recording)
                {
                    if(dictation.DictationStatus == DictationStatus.NoStatus || 
                        dictation.DictationStatus == DictationStatus.Transcribing) 
                    {
                        if (dictation.RecognitionDone == true
                          && File.Exists(dictation.VRWorkDoc) == true //File は存在する。
                            && string.Compare(Path.GetExtension(dictation.FileName), ".DRA", true) == 0 //draだ。
                           && dictation.IsLocked != true)  //作成中ではない。
                        {
                            //recognise置く。
                            Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", ".draファイルがダブルクリックされた");
                            if (voiceRecognitionStartEvent != null)
                            {
                                voiceRecognitionStartEvent(null, null);
                            }
                            return;
                        }
                    }
                }


                // If either document file exists, recognition is done and the file is not a DRA,
                // the text correction window is requested instead of opening the document.
                if (File.Exists(dictation.LinkFilePath)
                    || File.Exists(dictation.VRWorkDoc))
                {
                    if (dictation.RecognitionDone == true
                        && string.Compare(Path.GetExtension(dictation.FileName), ".DRA", true) != 0) //draではない。
                    {
                        //TCW置く。
                        Log.Output(Log.LogType.Info, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "TCW対象ファイルがダブルクリックされた");
                        if (textCorrectionWindowStartEvent != null)
                        {
                            textCorrectionWindowStartEvent(null, null);
                        }
                        return;
                    }
                }

                // ドキュメントを開く
                if (File.Exists(dictation.LinkFilePath))
                {
                    try
                    {
                        CommandSpecification lockCommand;
                        // The result code is always handed to ErrorMessageShow, which decides
                        // whether to show an error. An exception during the open is logged as
                        // fatal and shown with the same message box as a missing file.
                        ResultCode result = fileOperation.OpenDocument(this.Folder, dictation, out lockCommand);
                        CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
                    }
                    catch (Exception ex)
                    {
                        Log.Output(Log.LogType.Fatal, "DictationListView", "DSSDataGriddView_MouseDoubleClick", "ダブルクリックしたDictationのDocumentLinkPathにファイルが存在しない", ex);
                        MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2900), DSS.GUIResourceLib.Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    Log.Output(Log.LogType.Warn, "DictationListView", "DSSDataGriddView_MouseDoubleClick", string.Format("DictationのDocumentLinkPathにファイルが存在しない - {0}", dictation.LinkFilePath));

                    MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(2900), DSS.GUIResourceLib.Glossary.GetString(1038),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
            }
        }

        /// <summary>
        /// Sets a fixed 9-point Arial font with no automatic scaling. Layout is suspended around
        /// the property changes so the grid lays out only once.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleMode = AutoScaleMode.None;
            this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            base.Name = "DictationListView";
            base.ResumeLayout(false);
        }

    }
}
