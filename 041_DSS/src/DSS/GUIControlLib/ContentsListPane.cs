/*
 * Shows one list at a time, under a title bar, for the folder picked in the tree.
 * DSSTreeView_AfterSelect looks up a list already made for the folder and device (GetTargetView)
 * or builds one (CreateView), swaps it into the fill area with ShowView, reapplies the shared
 * inline edit and filter settings, retitles the pane, and then fills the list through AddItems.
 * contentsDataGridView is the list on show, listViewNone keeps the designer's grid for when no
 * folder is chosen, and listViews holds every list built so far. A change reported by one list is
 * copied to the others by DSSDataGridView_ListChange. MainClosed records the folder and file of
 * the last list's current row in the user settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;

using DSS.DictationLib;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.FileOperationLib;
using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;


namespace DSS.GUIControlLib
{
    public partial class ContentsListPane : ListPaneBase
    {
        const int WM_USER = 0x0400;
        /// <summary>
        /// WM_USER is the Win32 base for private window messages; OR-ing in 0x5000 gives 0x5400.
        /// </summary>
        const int WM_START_ADD_ITEMS = WM_USER | 0x5000; 

        /// <summary>
        /// Every list made by CreateView, in creation order; in this file entries are only added.
        /// GetTargetView searches it, Views copies it, and the inline edit and list change handlers
        /// walk it.
        /// </summary>
        System.Collections.ArrayList listViews;
        /// <summary>
        /// The designer's grid, kept after ShowView replaces contentsDataGridView. AfterSelect
        /// shows it when no folder is chosen, and CreateView copies its GridLines.
        /// </summary>
        DSSDataGridView listViewNone;
        /// <summary>
        /// Row index last set through selectDataGridView; it starts at 0.
        /// </summary>
        int index;
        public delegate void EventOperationFunction();
        public delegate void ListChangeEventHandler(object sender, ListChangeEventArgs e);
        EventOperationFunction playFunction;
        EventOperationFunction voiceRecognitionFunction;
        EventOperationFunction textCorrectionWindowFunction;
        /// <summary>
        /// Add ItemSが2つあった場合、最初のListが初期選択可能化を判断するのに必要
        /// </summary>
        bool firstSelecting = false;

        /// <summary>
        /// Set by AfterSelect only for folder lists, never for the designer grid, and read by
        /// MainClosed to save the last selection.
        /// </summary>
        GeneralDataGridView lastSelectView = null;         //前回選択されたビュー

        ListChangeEventHandler _dgtDocumentListChange; //リスト変更ハンドラ

        /// <summary>
        /// Win32 PostMessage queues Msg for the window's thread and returns at once; a nonzero
        /// result means it was queued.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Unicode)]
        public static extern int PostMessage([In] IntPtr hWnd, [In, MarshalAs(UnmanagedType.U4)] uint Msg, [In, MarshalAs(UnmanagedType.U4)] uint wParam, [In, MarshalAs(UnmanagedType.U4)] uint lParam);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContentsListPane()
        {
            // Must run first: every line below sets properties on controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Theme colours replace the designer's system colours; CreateView applies the same
            // title bar and selection colours to each list it builds, so all lists match.
            titleBarToolStrip.BackColor = titleBarBgColor;
            contentsDataGridView.GridColor = titleBarBgColor;
            visibleInformationPanel.BackColor = splitterColor;
            contentsDataGridView.DefaultCellStyle.SelectionBackColor = selectionColor;

            // ChangeTitle falls back to this same glossary entry when the folder has no name.
            titleLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1425);
            filterOnOffButton.ToolTipText = DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey(1462);
            inlineEditButton.ToolTipText = DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey(1463);

            // Created before any AfterSelect can reach CreateView, which adds to it.
            listViews = new System.Collections.ArrayList();

            hideLeftButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_LeftArrow_22");
            hideRightButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_RightArrow_22");
            filterOnOffButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_FilterOff1_22");
            inlineEditButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_InlineEditOff_22");
            pctVisibleInformation.Image = DSS.GUIResourceLib.Accessor.GetImage("HideBottom");

            // Captured before ShowView first reassigns contentsDataGridView; after that, this
            // field is the only reference to the designer grid.
            listViewNone = contentsDataGridView;
            firstSelecting = false;
            lastSelectView = null;

            this.Load += new System.EventHandler(ContentsListPane_Load);
        }

        /// <summary>
        /// Handlers are stored in _dgtDocumentListChange.
        /// </summary>
        public event ListChangeEventHandler DocumentListChange
        {
            add{_dgtDocumentListChange += value;}
            remove { _dgtDocumentListChange -= value; }
        }

        /// <summary>
        /// Write-only; DSSTreeView_PlayStart calls the stored function when one is set.
        /// </summary>
        public EventOperationFunction PlayFunction
        {
            set{playFunction = value;}
        }

        public event EventHandler PlayStartEvent
        {
            add {}
            remove {}
        }

        public EventOperationFunction VoiceRecognitionFunction
        {
            set{ voiceRecognitionFunction = value;}
        }

        public EventOperationFunction TextCorrectionWindowFunction
        {
            set { textCorrectionWindowFunction = value; }
        }

        /// <summary>
        /// The list on show; ShowView replaces it whenever another folder is picked.
        /// </summary>
        public override DSSDataGridView CurrentView
        {
            get
            {
                return contentsDataGridView;
            }
        }

        /// <summary>
        /// Gives vrResultGridView while the recognition queue is shown, else the list on show; the
        /// filter and accessibility code use this one so they act on the grid the user sees.
        /// </summary>
        public override GeneralDataGridView CurrentViewEx
        {
            get
            {
                if (isRecognitionQueueShown) return vrResultGridView;
                return contentsDataGridView;
            }
        }

        /// <summary>
        /// Each assignment adds another MouseUp handler to the picture box; handlers added here
        /// cannot be removed through this property.
        /// </summary>
        public System.Windows.Forms.MouseEventHandler VisibleUnderViewMouseUp
        {
            set {
                pctVisibleInformation.MouseUp += value;
            }
        }

        public bool visiblePctInformation
        {
            set {
                visibleInformationPanel.Visible = value;
            }
        }

        /// <summary>
        /// Picture box size at origin (0,0), in the picture's own coordinates; its location in the
        /// panel is not used. A 15×15 picture gives (0, 0, 15, 15).
        /// </summary>
        public Rectangle HideRect
        {
            get {
                return new Rectangle
                {
                    X = 0,
                    Y = 0,
                    Width = pctVisibleInformation.Width,
                    Height = pctVisibleInformation.Height,
                };
            }
        }

        /// <summary>
        /// Each assignment adds another Click handler; earlier ones stay.
        /// </summary>
        public System.EventHandler VisibleLeftViewClick
        {
            set {
                hideLeftButton.Click += value;
            }
        }

        public System.EventHandler VisibleRightViewClick
        {
            set {
                hideRightButton.Click += value;
            }
        }

        /// <summary>
        /// true shows the up arrow on the bottom strip, false the down arrow.
        /// </summary>
        public bool HideButtonUp
        {
            set {
                if (value)
                {
                    pctVisibleInformation.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_UpArrow1_22"); 
                }
                else 
                {
                    pctVisibleInformation.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DownArrow1_22"); 
                }
            }
        }

        /// <summary>
        /// true shows a left arrow on hideLeftButton, false a right arrow.
        /// </summary>
        public bool HideButtoLeft
        {
            set {
                if (value)
                {
                    hideLeftButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_LeftArrow_22");
                }
                else
                {
                    hideLeftButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_RightArrow_22");
                }
            }
        }

        /// <summary>
        /// true shows a right arrow on hideRightButton, false a left arrow.
        /// </summary>
        public bool HideButtoRight
        {
            set {
                if (value)
                {
                    hideRightButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_RightArrow_22");
                }
                else 
                {
                    hideRightButton.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_LeftArrow_22");
                }
            }
        }

        /// <summary>
        /// フィルターボタン取得
        /// </summary>
        public ToolStripButton ContentsFilter
        {
            get
            {
                return filterOnOffButton;
            }
        }

        /// <summary>
        /// インライン編集ボタン取得
        /// </summary>
        public ToolStripButton ContentsInline
        {
            get
            {
                return inlineEditButton;
            }
        }

        /// <summary>
        /// 書き起こし開始
        /// </summary>
        public void StartTranscription()
        {
        }

        /// <summary>
        /// Dictation情報が選択されているインデックスを取得
        /// </summary>
        public List<int> SelectedDictationIndexs
        {
            // Rows that are not DSSDataGridViewRow are dropped; an empty list results when nothing
            // is selected.
            get
            {
                // Iterate directly over SelectedRows
                return contentsDataGridView.SelectedRows.Cast<System.Windows.Forms.DataGridViewRow>() // Cast to general DataGridViewRow first
                                                      .OfType<DSSDataGridViewRow>() // Filter using OfType
                                                      .Select(danRow => danRow.Index) // Select the Index from DSSDataGridViewRow
                                                      .ToList();
            }
        }

        /// <summary>
        /// 件数
        /// </summary>
        public int TotalCount
        {
            get { 
                // RowCount counts every row of the list on show, hidden rows included.
                return contentsDataGridView.RowCount; 
                
            }
        }

        /// <summary>
        /// 指定インデックスのDictation情報取得
        /// </summary>
        public DictationReference GetDictation(int index)
        {
            // An index outside 0..RowCount-1 gives null, as does a row of another type, or a row
            // whose WorkItem is not a DictationReference (the as cast yields null).
            if ( contentsDataGridView.RowCount <= index)
            {
                return null;
            }

            if (index < 0)
            {
                return null;
            }

            if (!(contentsDataGridView.Rows[index] is DSSDataGridViewRow dgRow))
            {
                return null;
            }
            return dgRow.WorkItem as DictationReference;
        }

        /// <summary>
        /// The setter deselects the row at the old index and selects the new one; other selected
        /// rows stay selected. With RowCount 5 and index 2, value 4 deselects row 2 and selects row
        /// 4; value 5 is ignored.
        /// </summary>
        public int selectDataGridView
        {
            get { return index; }
            set {
                // The guard checks both the old index and the new value before Rows[] is used.
                if (contentsDataGridView.RowCount <= index || contentsDataGridView.RowCount <= value)
                {
                    return;
                }
                contentsDataGridView.Rows[index].Selected = false;
                index = value;
                contentsDataGridView.Rows[index].Selected = true;
            }
        }

        public override List<DSSDataGridView> Views
        {
            get
            {
                // A copy, so callers cannot change listViews; the designer grid is never in it.
                List<DSSDataGridView> views = new List<DSSDataGridView>();
                foreach (DSSDataGridView view in listViews)
                {
                    views.Add(view);
                }
                return views;
            }
        }

        public override List<GeneralDataGridView> ViewsEx
        {
            get
            {
                List<GeneralDataGridView> views = new List<GeneralDataGridView>();
                // The same lists as Views, upcast.
                views.AddRange(Views);
                return views;
            }
        }

        /// <summary>
        /// インライン編集を有効するか
        /// </summary>
        public uint InlineEditEnable
        {
            // 0 when VPN compliance applies to the current list's device or when no user settings
            // exist; otherwise the stored uiInlineEdit. inlineEditButton_Click treats only 1 as
            // on.
            get 
            { 
                if(CommonMethods.IsApplyVPNCompliant(this.CurrentView.Device)) return 0;
                var usrOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
                if (usrOtherSettings != null) return usrOtherSettings.uiInlineEdit;
                return 0; 
            }   
            set
            {
                // Writes are dropped in the same two cases that make the getter return 0.
                if (CommonMethods.IsApplyVPNCompliant(this.CurrentView.Device)) return;
                var usrOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
                if (usrOtherSettings != null) usrOtherSettings.uiInlineEdit = value;
            }
        }

        public bool InlineEditEnableChange
        {
            get { return this.inlineEditButton.Enabled; }
            // The setter reapplies the stored inline setting to every list before enabling or
            // disabling the button; Enabled alone does not change read-only state.
            set
            {
                inlineEditButton_Click(this,new EventArgs());
                this.inlineEditButton.Enabled = value;
            }
        }

        /// <summary>
        /// Accessibilityアップデート
        /// </summary>
        private void UpdateAccessibilityGridViewName()
        {
            // Keeps the accessible name of whichever grid is visible in step with the title bar
            // text.
            CurrentViewEx.SetDataGridViewAccessibleName(this.titleLabel.Text);
        }
        /// <summary>
        /// .NET Toolsのため存在する
        /// </summary>
        /// <returns></returns>
        public List<DictationReference> selecteDictationMethod()
        {
            // Returns the SelectedDictations list as is.
            return  this.SelectedDictations;
        }

        /// <summary>
        /// リストパーンタイトル更新
        /// </summary>
        public void ChangeTitle()
        {
                //まずは名前取得
            StringBuilder buf = new StringBuilder();
            // With no folder name, the default title is shown and logged, and the accessible name
            // is not updated, so it keeps its previous text.
            if (contentsDataGridView == null || contentsDataGridView.Folder == null || contentsDataGridView.Folder.TargetName == null)
            {
                titleLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1425);
                Log.Output(Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(), "フォルダー名関連オブジェクトがnull");
                return;
            }
            buf.Append(this.contentsDataGridView.Folder.TargetName.NameIs);
            //&を&&に変換する
            string title = buf.ToString();
            // ToolStripLabel treats a single & as a mnemonic prefix; "R&D" becomes "R&&D" so it
            // displays as "R&D".
            title = title.Replace("&", "&&");

            titleLabel.Text = title;
            UpdateAccessibilityGridViewName();
        }

        /// <summary>
        /// The list made for the folder (same type and id) when it was shown before; null if none.
        /// </summary>
        protected override DSSDataGridView GetTargetView(FolderReference folder)
        {
            // A null device matches any device, so the first list of the same folder type and ID
            // is returned whatever its recorder.
            return GetTargetView(folder, null);
        }

        private DSSDataGridView GetTargetView(FolderReference folder, DSS.DeviceOperation.Device device)
        {
            if (folder == null)
            {
                return null;
            }
            // First match in creation order wins; lists of two recorders with the same folder type
            // and ID are told apart only when a device is passed, compared with ==.
            foreach (DSSDataGridView view in listViews)
            {
                if (view.Folder != null
                    && view.Folder.FolderType == folder.FolderType
                    && view.Folder.FolderID == folder.FolderID
                    && (device == null || view.Device == device))
                {
                    return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes the list of the node's folder: logs for a log folder, documents for a document
        /// folder, else dictations (with the node's recorder for a recorder's folder). It looks like
        /// the designer's grid, is kept in listViews and hears the other lists' changes.
        /// </summary>
        private DSSDataGridView CreateView(DSSTreeNode node)
        {
            FolderReference folder = node.TreeFolder;
            DSSDataGridView view;
            if (DSSTreeView.IsLogFolder(folder.FolderType))
            {
                view = new LogListView(folder);
            }
            else if (DSSTreeView.IsDocumentFolder(folder.FolderType))
            {
                view = new DocumentListView(folder, false);
            }
            else
            {
                view = new DictationListView(folder, node.TreeDevice, false);
            }
            view.Node = node;
            view.Dock = DockStyle.Fill;
            view.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            view.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view.MultiSelect = true;
            view.GridLines = listViewNone.GridLines;
            view.GridColor = titleBarBgColor;
            view.DefaultCellStyle.SelectionBackColor = selectionColor;
            // Hidden until ShowView, so the new list does not cover the one on show.
            view.Visible = false;
            // Every list reports to DSSDataGridView_ListChange, which copies the change to the
            // others.
            view.ListChanged += new ListChangeEventHandler(DSSDataGridView_ListChange);
            // Assignment rather than +=, so this handler replaces any the view already had.
            view.CurrentCellChangedEvent = new EventHandler(listView_CurrentCellChanged);
            listViews.Add(view);
            // Added to Controls here, so ShowView's Contains check normally finds it already
            // present.
            this.Controls.Add(view);
            return view;
        }

        /// <summary>
        /// Shows the view in the pane in place of the one shown (the views share the fill area).
        /// </summary>
        private void ShowView(DSSDataGridView view)
        {
            // Same list: only make sure it is visible and skip the relayout.
            if (view == contentsDataGridView)
            {
                view.Visible = true;
                return;
            }
            // Hiding the old list and showing the new one is laid out once; finally resumes layout
            // even if a step throws.
            this.SuspendLayout();
            try
            {
                contentsDataGridView.Visible = false;
                // From here every member that uses contentsDataGridView acts on the new list.
                contentsDataGridView = view;
                if (!this.Controls.Contains(view))
                {
                    this.Controls.Add(view);
                }
                // the fill control is laid out last: it goes to the front of the docking order
                view.BringToFront();
                view.Visible = true;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 画面上に表示しているか
        /// </summary>
        /// <returns></returns>
        public override bool SelectLastSelectedItem()
        {
            //表示されていなかったら終了
            if (!contentsDataGridView.Visible) return false;

            //フォーカスを持っていく
            contentsDataGridView.Focus();
            // true after focusing the list on show; false when it is hidden. The selection itself
            // is not changed.
            return true;
        }

        /// <summary>
        /// データリフレッシュ
        /// </summary>
        public override void DataRefresh()
        {
            //デザインのレイアウトを一時停止する
            try
            {
                // Layout is suspended during the rebuild and resumed in finally even if the
                // refresh throws; the title is rebuilt from the folder's current name.
                this.contentsDataGridView.SuspendLayout();

                this.contentsDataGridView.MemoryCurrentRow();
                this.contentsDataGridView.DataRefresh(false);
                
                ChangeTitle();
            }
            finally
            {
                this.contentsDataGridView.ResumeLayout();
            }
        }

        /// <summary>
        /// 山分け再計算
        /// </summary>
        public void StartReOpenDictation()
        {
            reopendictationevent();
        }

        public delegate  void ReOpenDictation();
        public event ReOpenDictation reopendictationevent;

        /// <summary>
        /// Optionから取得する設定を変える時の操作
        /// </summary>
        public override void RestoreOptionManagerData()
        {
            // The list on show reloads its options first.
            contentsDataGridView.RestoreOptionManagerData();
            // rows that lag behind a font size chosen since are read again (the other lists' when next shown)
            if (IsFontChanged()) DataRefresh();

            // Other lists get the DictationColor bit through |=, so flags already pending on them
            // are kept; AddItems applies them through ExcuteListChange when the list is next
            // shown.
            foreach (DSSDataGridView view in Views)
            {
                if (view != CurrentView)
                {
                    view.ListChangeValue |= GeneralDataGridView.ListChange.DictationColor;
                }
            }
        }

        private void visibleInformationPanel_SizeChanged(object sender, EventArgs e)
        {
            Size visibleSize = visibleInformationPanel.Size;

            // Puts the picture's right edge at the panel's horizontal middle: a width of 268 gives
            // X = 134 - 15 = 119.
            int iWidth = visibleSize.Width / 2;

            Point point = new Point();
            int iPictureWidth = pctVisibleInformation.Size.Width;
            point.Y = 0;
            point.X = iWidth - iPictureWidth;
            pctVisibleInformation.Location = point;
        }

        public void Sort(GeneralDataGridView.ColumnType type,FolderType folderType)
        {
            // Sorts only the list on show by the column type, passing the fixed flags and
            // SortOrder.None through.
            this.contentsDataGridView.Sort(type,true,false,SortOrder.None);
        }

        public void FilterOnOff(bool status)
        {
            this.filterOnOffButton_Click(null,null);
        }

        public void ChangeSelect(int Index)
        {
            int i = 0;
            // An Index at or past RowCount is ignored. Otherwise every row is deselected and then
            // only Index is selected: with 4 rows and Index 2, rows 0, 1 and 3 end up off and row
            // 2 on.
            if (contentsDataGridView.RowCount <= Index)
            {
                return;
            }

            for (i = 0; i < contentsDataGridView.RowCount; i++)
            {
                contentsDataGridView.Rows[i].Selected = false;
            }
            contentsDataGridView.Rows[Index].Selected = true;
        }

        #region WndProc Handnlers
        /// <summary>
        /// 通知を受けアイテムを追加する
        /// </summary>
        private void AddItems()
        {
            bool firstAddItems = contentsDataGridView.FirstAddItems;
            if (!contentsDataGridView.FirstAddItems)   //まだ追加されていないとき
            {
                contentsDataGridView.Rows.Clear();
                // The filter is switched off while rows are added so that every item is loaded;
                // the FilterOn change is then queued, replacing any pending value, and applied by
                // ExcuteListChange below.
                bool isFilterOn = contentsDataGridView.FilterOn;
                contentsDataGridView.FilterOn = false;
                contentsDataGridView.AddItems(true);
                contentsDataGridView.MemoryCurrentRow();
                if (isFilterOn) contentsDataGridView.ListChangeValue = GeneralDataGridView.ListChange.FilterOn;
                contentsDataGridView.FirstAddItems = true;
            }
            else if (IsFontChanged())
            {
                // a kept list whose rows lag behind the font size chosen since it was shown
                DataRefresh();
            }

            // Applies any change queued while the list was hidden, such as the colour flag from
            // RestoreOptionManagerData.
            contentsDataGridView.ExcuteListChange();

            // The first row is selected only on a list's first fill, so a list shown again keeps
            // its selection.
            if (!firstAddItems && !firstSelecting)
            {
                //先頭行を選択する
                contentsDataGridView.SelectFirstItem();
            }

            // Raises currentCellChangedEvent once the list is filled, if a handler is set.
            if (currentCellChangedEvent != null) currentCellChangedEvent(this, new EventArgs());

        }
        #endregion

        /// <summary>
        /// 終了処理直前に呼ばれる
        /// </summary>
        public override void MainClosed()
        {
            // Each missing piece ends the method without changing the settings.
            var fileOperation = AppCoreModule.GetFileOperation();
            if (fileOperation == null) return;

            //設定の保存
            OptionManagement.UsrOtherSettings otherSetting = UtilDataManager.GetInstance().UserOtherSettings;
            if (otherSetting == null)
            {
                Log.Output(Log.LogType.Error, "ContentsListPane","MainClosed", "OtherSettingの情報が取得されなかった");
                return;
            }

            if (lastSelectView == null)
            {
                return;
            }
            if (lastSelectView.Folder == null)
            {
                return;
            }
            // Nothing is saved when there is no current cell, when its row is past the end, or
            // when no row is selected.
            if ((lastSelectView.CurrentCell == null || lastSelectView.CurrentCell.RowIndex >= lastSelectView.RowCount) || lastSelectView.SelectedRows.Count == 0)
            {
                return;
            }
            
            
            // Rows of any other type give null and stop the save.
            SelsaTro.RenteTecRow selectedRow = lastSelectView.Rows[lastSelectView.CurrentCell.RowIndex] as SelsaTro.RenteTecRow;
            if (selectedRow == null)
            {
                return;
            }

            //現在のフォルダーとその中で最後に選択していたアイテムのファイル名
            FolderReference folder = null;
            string fileName = string.Empty;

            //どのリストか
            if (selectedRow is DSSDataGridViewRow)
            {
                DSSDataGridViewRow currentRow = selectedRow as DSSDataGridViewRow;
                //選択されていない場合は最初に選択されていたものに切り替えるための処理
                if (!lastSelectView.SelectedRows.Contains(selectedRow))
                {
                    currentRow = lastSelectView.SelectedRows[0] as DSSDataGridViewRow;
                }

                if (currentRow == null)
                {
                    return;
                }
                folder = currentRow.Folder;
                // File name precedence: dictation, then document, then log; empty when the row has
                // none.
                if (currentRow.Dictation != null) 
                {
                    fileName = currentRow.Dictation.FileName;
                }
                else if (currentRow.Document != null)
                {
                    fileName = currentRow.Document.FileName;
                }
                else if(currentRow.Log != null)
                {
                    fileName = currentRow.Log.FileName;
                }
            }

            if (folder == null)
            {
                return;
            }
            uint optionFolderType = 0;
            // The folder is turned into an option folder type; on any result other than Success
            // nothing is saved.
            var er = fileOperation.GetOptionFolderType(out optionFolderType, folder);
            if (er != ResultCode.Success)
            {
                return;
            }
            // Only the in-memory settings object is updated here.
            otherSetting.uiLastSelectFolder = optionFolderType;
            otherSetting.strLastSelectFile = fileName;
        }

        /// <summary>
        /// true when the rows disagree on font size, or when the first row's size (the font set's
        /// regular size when there are no rows) differs from the regular font now chosen. Rows at
        /// 9, 9, 10 give true at the third row; rows all at 9 with a current font of 10 also give
        /// true.
        /// </summary>
        private bool IsFontChanged()
        {
            float baseFontSize = 0;
            foreach (DataGridViewRow row in contentsDataGridView.Rows)
            {
                if (baseFontSize == 0)
                {
                    baseFontSize = row.DefaultCellStyle.Font.Size;
                }
                else if (baseFontSize != row.DefaultCellStyle.Font.Size)
                {
                    return true;
                }
            }
            if (baseFontSize == 0)
            {
                baseFontSize = contentsDataGridView.FontSet.GetFont(System.Drawing.FontStyle.Regular).Size;
            }
            float nowFontSize = this.contentsDataGridView.GetFont(System.Drawing.FontStyle.Regular).Size;
            if (baseFontSize != nowFontSize)
            {
                return true;
            }
            return false;
        }

        private bool IsFilterChanged()
        {

            // true when FilterVisible and FilterOn disagree.
            bool isFilterOn = contentsDataGridView.FilterVisible;
            bool filter = contentsDataGridView.FilterOn;
            if (isFilterOn != filter)
            {
                return true;
            }

            return false;
        }

        private void ContentsListPane_Load(object sender, System.EventArgs e)
        {
        }  

        protected override void WndProc(ref Message m) 
         {
              base.WndProc(ref m);        
         }

        public void DSSTreeView_DragDrop(object sender, DragEventArgs e)
        {
            string[] asFile = (string[])(e.Data.GetData(DataFormats.FileDrop));
        }

        /// <summary>
        /// A folder was selected in the tree: its list (made the first time) is shown, titled with
        /// the folder's name, and filled once the selection has finished; without a folder the
        /// empty designer grid is shown.
        /// </summary>
        public override void DSSTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A null argument or a node that is not a DSSTreeNode shows the designer grid.
            DSSTreeNode node = (e == null) ? null : e.Node as DSSTreeNode;
            DSSDataGridView view = listViewNone;
            if (node != null && node.TreeFolder != null)
            {
                // An existing list is reused before a new one is made, so each folder keeps its
                // list and rows between selections.
                view = GetTargetView(node.TreeFolder, node.TreeDevice) ?? CreateView(node);
            }
            ShowView(view);
            // Receives the folder, or null when there is no node.
            ShowRecognitionQueue(node == null ? null : node.TreeFolder);
            // the inline edit and filter settings hold for every list
            inlineEditButton_Click(this, EventArgs.Empty);
            // The filter is toggled only when the list's FilterVisible differs from the setting
            // uiFilter == 1; missing settings count as off.
            if (view.FilterVisible != (UtilDataManager.GetInstance().UserOtherSettings != null && UtilDataManager.GetInstance().UserOtherSettings.uiFilter == 1))
            {
                filterOnOffButton_Click(this, EventArgs.Empty);
            }
            ChangeTitle();
            // For the designer grid, lastSelectView is left unchanged and nothing is filled.
            if (view == listViewNone)
            {
                return;
            }
            lastSelectView = view;
            // The rows are added after the tree has finished its selection (the original posted
            // WM_START_ADD_ITEMS to itself for this), so the tree is drawn first.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(AddItems));
            }
            else
            {
                // Without a window handle BeginInvoke would throw InvalidOperationException, so
                // the list is filled at once.
                AddItems();
            }
        }

        /// <summary>
        /// インライン編集ボタンを押したときの操作
        /// </summary>
        public void inlineEditButton_Click(object sender, EventArgs e)
        {
            MethodBase currmethod = System.Reflection.MethodBase.GetCurrentMethod();
            bool switchOn=false;
            // Inline edit turns on only when the setting is 1 and data loss prevention is off.
            if (InlineEditEnable == 1)
            {
                if (DSS.UtilityLib.DataLossPrevention.Enables)
                {
                    Log.Output(Log.LogType.Info, currmethod, "InlineOff (Data Loss Prevention:ON)");
                    switchOn = false;
                }
                else
                {
                    Log.Output(Log.LogType.Info, currmethod, "InlineOn");
                    switchOn = true;
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, currmethod, "InlineOff");
                switchOn = false;
            }
            bool readOnly = !switchOn;
            // The designer grid is not in listViews, so it is set here; a folder list on show is
            // also in listViews and gets the call twice.
            contentsDataGridView.SetAllColumnReadOnly(readOnly);
            foreach (DSSDataGridView view in listViews)
            {
                view.SetAllColumnReadOnly(readOnly);
            }
        }

        public void filterOnOffButton_Click(object sender, EventArgs e)
        {
            MethodBase currmethod = System.Reflection.MethodBase.GetCurrentMethod();
            bool visible=false;
            // visible comes from the stored setting, not from the button state; missing settings
            // leave it false.
            var usrOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
            if(usrOtherSettings!=null)
            {
                if (usrOtherSettings.uiFilter == 1)
                {
                    visible = true;
                    Log.Output(Log.LogType.Info, currmethod, "FilterOn");
                }
                else
                {
                    visible = false;
                    Log.Output(Log.LogType.Info, currmethod, "FilterOff");
                }
            }

            try
            {
                // The selections are captured before the filter row is shown or hidden and are
                // reapplied at the end.
                List<DictationReference> selectedDictations = SelectedDictations;
                List<DocumentReference> selectedDocuments = SelectedDocuments;
                List<LogReference> selectedLogs = SelectedLogs;

                int iColumnIndex = 0;
                DataGridViewRow row = null;

                if (CurrentViewEx != null)
                {
                    if (CurrentViewEx.CurrentCell != null)
                    {
                        // The current column and row are remembered so that the current cell can
                        // be put back after the toggle.
                        iColumnIndex = CurrentViewEx.CurrentCell.ColumnIndex;
                        row = CurrentViewEx.CurrentRow;
                    }
                }

                // Only the list on show is toggled, and only while it is visible.
                foreach (GeneralDataGridView iView in new GeneralDataGridView[] { contentsDataGridView })
                {
                    if (iView.Visible)
                    {
                        if (iView.FilterVisible != visible)
                        {
                            iView.FilterVisible = visible;

                        }
                    }
                }

                if (CurrentViewEx != null)
                {
                    if (CurrentViewEx.CurrentCell != null)
                    {
                        // The old cell is restored when its column still exists, is not column 0,
                        // and its row is still in the list; otherwise column 1 of the current row
                        // is used.
                        if ((iColumnIndex < CurrentViewEx.ColumnCount) && (iColumnIndex != 0) && (CurrentViewEx.Rows.Contains(row)))
                        {

                            CurrentViewEx.CurrentCell = row.Cells[iColumnIndex];
                        }
                        else if (CurrentViewEx.CurrentRow != null)
                        {
                            CurrentViewEx.CurrentCell = CurrentViewEx.CurrentRow.Cells[1];
                        }
                        else
                        {
                            CurrentViewEx.CurrentCell = CurrentViewEx.CurrentRow.DataGridView[1, 0];
                        }
                    }
                }

                if (selectedDictations != null)
                {
                    this.SetDictationSelectItem(selectedDictations);
                }

                if (selectedDocuments != null)
                {
                    this.SetDocumentSelectItem(selectedDocuments);
                }

                if (selectedLogs != null)
                {
                    this.SetLogSelectItem(selectedLogs);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a click never propagates an exception.
                Log.Output(Log.LogType.Error, currmethod, String.Empty, ex);
            }

        }

        private void DSSTreeView_PlayStart(object sender, EventArgs e)
        {
            // Calls the function set through PlayFunction; with none set, nothing happens.
            if (playFunction != null)
            {
                playFunction();
            }
        }

        private void FileEventOperation_VoiceRecognitionStartEvent(object sender, EventArgs e)
        {
            // Calls the function set through VoiceRecognitionFunction, if one is set.
            if (voiceRecognitionFunction != null)
            {
                voiceRecognitionFunction();
            }
        }

        private void FileEventOperation_TextCorrectionWindowStartEvent(object sender, EventArgs e)
        {
            // Calls the function set through TextCorrectionWindowFunction, if one is set.
            if (textCorrectionWindowFunction != null)
            {
                textCorrectionWindowFunction();
            }
        }

        /// <summary>
        /// 全リストのリスト変更を通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DSSDataGridView_ListChange(object sender, ListChangeEventArgs e)
        {
            foreach (DSSDataGridView view in listViews)
            {
                if (view != contentsDataGridView) {
                    // Plain assignment replaces any pending change on the other lists
                    // (RestoreOptionManagerData adds with |= instead); the list that reported the
                    // change is skipped.
                    view.ListChangeValue = e.ListChangeInfo;
                }
            }
        }

    }
}
