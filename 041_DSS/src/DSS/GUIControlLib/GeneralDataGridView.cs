/*
 * Base grid shared by the dictation, document and speech-recognition lists. A column is identified
 * by its ColumnType, whose integer value indexes both ColumnKey, the option item keys, and the
 * visible table. GetListViewItems builds the columns from that table and applies the option items'
 * visibility, width, filter and order. Rows are registered by ObjectID in objIDs; AddItems and
 * RebuildRow are empty here, and GetAllDictations or GetAllDocuments read the folder with the
 * filter built by filterInfo. Column order, width and filter changes made by the user are written
 * back to the option items and announced through ListChanged. Current-cell changes are held back
 * by clickTimer until adding and sorting are over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using OptionManagement;
using DSS.DssFormat;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ディクテーション・文書の一覧（DSSDataGridView）と音声認識・辞書適用の一覧（VRResultGridView、
	/// AdaptationWaitingList）の共通部分です。列の種別とオプションの項目キー、フィルタ、並び替え、
	/// 行の登録表（ObjectID → 行）、セル表示用の文字列を受け持ちます。
	/// </summary>
	public class GeneralDataGridView : SelsaTro.SelsaTro
	{
		#region 列の種別

		/// <summary>
		/// 列の種別です。値は ColumnKey（オプションの項目キー）と一覧の表示状態テーブルの添字です。
		/// </summary>
		public enum ColumnType
		{
			/// <summary>
			/// The values run from 0 without gaps in the same order as ColumnKey. Inserting or
			/// moving a member here shifts every later key and visible-table index.
			/// </summary>
			LocationStatus = 0,
			IconStatus,
			VoiceRecognition,
			PriorityLevel,
			Priority,
			Encrypted,
			InstructionComment,
			Locked,
			FileName,
			Jobnumber,
			OriginalLocation,
			Department,
			Author,
			WorkType,
			Created,
			Completed,
			Downloaded,
			DeletedDate,
			BackupedDate,
			Transcriptionist,
			Targeted,
			TranscriptionStarted,
			TranscriptionCompleted,
			ProcessStatus,
			Comment,
			Length,
			FileSize,
			LebelOfOptionItem,
			OptionItem1,
			OptionItem2,
			OptionItem3,
			OptionItem4,
			OptionItem5,
			OptionItem6,
			OptionItem7,
			OptionItem8,
			OptionItem9,
			OptionItem10,
			Document,
			Dictation,
			FileFormat,
			AudioFormat,
			Sender,
			Receiver,
			SentDate,
			ReceivedDate,
			Forworded,
			Location,
			DSSLicense,
			Destination,
			ABFlag,
			DoSpeechRecognition,
			Progress,
			AdaptationStatus,
			AdaptationDetail,
			SpeechRecognitionResult,
			SpeechRecognitionDetail,
			SpeechRecognitionDate,
		}

		/// <summary>
		/// 列の種別ごとのオプションの項目キー（ColumnType の値の順）。FileOperationLib.WorkItemFilter が読むキーと同じです。
		/// </summary>
		public static readonly string[] ColumnKey =
		{
			"location_status", "Icon Status", "voice_recognition", "priority_level", "priority",
			"encrypted", "instruction_comment", "locked", "file_name", "job_number",
			"original_location", "Department", "author", "work_type", "created",
			"completed", "downloaded", "deleted_date", "backuped_date", "transcriptionist",
			"targeted", "transcription_started", "transcription_completed", "process_status", "comment",
			"length", "file_size", "label_of_option_item",
			"label_of_option_item1", "label_of_option_item2", "label_of_option_item3", "label_of_option_item4", "label_of_option_item5",
			"label_of_option_item6", "label_of_option_item7", "label_of_option_item8", "label_of_option_item9", "label_of_option_item10",
			"document", "dictation", "file_format", "audio_format", "sender",
			"receiver", "sent_date", "received_date", "forworded", "location",
			"dss_license", "destination", "ab_flag", "do_speech_recognition", "progress",
			"adaptation_status", "adaptation_detail", "speech_recognition_result", "speech_recognition_detail", "speech_recognition_date",
		};

		/// <summary>
		/// 列の種別の数
		/// </summary>
		public static int ColumnKeyLength
		{
			// Column-building loops stop at this length, so a ColumnType beyond the end of
			// ColumnKey never gets a column.
			get { return ColumnKey.Length; }
		}

		/// <summary>
		/// 一覧の変更内容（ListChangeValue に積み、ExcuteListChange でまとめて反映します）
		/// </summary>
		[Flags]
		public enum ListChange
		{
			/// <summary>
			/// Flags can be combined; for example, Filter | Width is 0x11. OrderChange and
			/// VisibleChange are the same values as Order and Visible.
			/// </summary>
			None = 0,
			Filter = 0x01,
			Order = 0x02,
			Visible = 0x04,
			LabelChange = 0x08,
			Width = 0x10,
			DictationColor = 0x20,
			FilterOn = 0x40,
			FilterOff = 0x80,
			OrderChange = Order,
			VisibleChange = Visible,
		}

		/// <summary>
		/// 列の値の比較（フィルタ一覧と並び替えで使用）
		/// </summary>
		public delegate int CompareFunc(object x, object y);

		#endregion

		/// <summary>kbps の表記</summary>
		protected const string cKBPS = "kbps";
		/// <summary>kHz の表記</summary>
		protected const string cKHZ = "kHz";
		/// <summary>クリック（セル移動）の通知を遅らせる間隔（ミリ秒）</summary>
		private const int cCLICK_TIMER_INTERVAL = 50;
		/// <summary>キー入力による検索で続けて入力したとみなす間隔（ミリ秒）</summary>
		private const int cSEARCH_KEY_INTERVAL = 1000;

		#region フィールド

		/// <summary>ObjectID → 行</summary>
		protected Hashtable objIDs = new Hashtable();
		/// <summary>表示中のフォルダ</summary>
		protected FolderReference folder;
		/// <summary>表示中のフォルダのツリーノード</summary>
		protected DSSTreeNode node;
		/// <summary>列の種別ごとのフィルタ状態（オプションの uiFilter）</summary>
		protected uint[] filters;
		/// <summary>フィルタ選択パネル</summary>
		protected FilterPanel filterPanel;
		/// <summary>フィルタパネルを表示している列</summary>
		private DataGridViewColumn filterColumn;
		/// <summary>行の追加中</summary>
		protected bool rowAdding;
		/// <summary>並び替え中</summary>
		protected bool sorting;
		/// <summary>プログラムによる列幅の変更中</summary>
		protected bool sizing;
		/// <summary>プログラムによる列順の変更中</summary>
		protected bool ordering;
		/// <summary>優先度の高い行を差し込む位置</summary>
		protected int priorityIndex;
		/// <summary>積まれた一覧の変更</summary>
		protected ListChange listChange;
		/// <summary>選択項目の変化を通知するハンドラ</summary>
		protected SelsaTro.SelsaTro.EventHandler selectionChangedEvent;
		/// <summary>カレントセルの変化を通知するハンドラ</summary>
		protected System.EventHandler currentCellChangedEvent;
		/// <summary>カレントセルの変化の通知を遅らせるタイマ</summary>
		protected Timer clickTimer;
		/// <summary>キー入力による検索の文字列</summary>
		protected string searchKey = "";
		/// <summary>キー入力による検索の最後の入力時刻</summary>
		protected DateTime lastPressDateTime = DateTime.Now;

		private bool gridLines = true;
		private bool filterOn = true;
		private bool firstAddItems;
		/// <summary>
		/// A value of -1 means there is no file-name column; GeneralDataGridView_KeyPress then does
		/// nothing.
		/// </summary>
		private int fileNameIndex = -1;
		/// <summary>MemoryCurrentRow で記憶した行の ObjectID</summary>
		private object memorizedObjectID;
		/// <summary>GetFont で作ったフォント（大きさ・スタイルごと）</summary>
		private readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

		#endregion

		/// <summary>
		/// 一覧の変更を他の一覧へ伝えるイベント
		/// </summary>
		public event ContentsListPane.ListChangeEventHandler ListChanged;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GeneralDataGridView()
		{
			// All entries start at 0, meaning no column has a filter.
			filters = GetInitializedFilters(ColumnKey);

			// The panel is a hidden child of the grid until GeneralDataGridView_FilterClick fills
			// and shows it.
			filterPanel = new FilterPanel();
			filterPanel.Visible = false;
			this.Controls.Add(filterPanel);

			clickTimer = new Timer();
			clickTimer.Interval = cCLICK_TIMER_INTERVAL;
			clickTimer.Tick += new System.EventHandler(clickTimer_Tick);

			this.KeyPress += new KeyPressEventHandler(GeneralDataGridView_KeyPress);
			// Lets Rows_CollectionChanged reselect the row remembered by MemoryCurrentRow when an
			// equal item is added back.
			this.Rows.CollectionChanged += new CollectionChangeEventHandler(Rows_CollectionChanged);
		}

		#region プロパティ

		/// <summary>
		/// 表示中のフォルダ
		/// </summary>
		[Browsable(false)]
		public FolderReference Folder
		{
			get { return folder; }
			set { folder = value; }
		}

		/// <summary>
		/// 表示中のフォルダのツリーノード（件数の表示に使用）
		/// </summary>
		[Browsable(false)]
		public DSSTreeNode Node
		{
			get { return node; }
			set { node = value; }
		}

		/// <summary>
		/// 罫線を表示するか
		/// </summary>
		public bool GridLines
		{
			get { return gridLines; }
			set
			{
				gridLines = value;
				this.CellBorderStyle = value ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.None;
			}
		}

		/// <summary>
		/// 行の取得でフィルタを適用するか
		/// </summary>
		public bool FilterOn
		{
			get { return filterOn; }
			// filterInfo reads this; when it is false, rows are fetched without any filter.
			set { filterOn = value; }
		}

		/// <summary>
		/// 最初の行の追加が済んだか
		/// </summary>
		public bool FirstAddItems
		{
			get { return firstAddItems; }
			set { firstAddItems = value; }
		}

		/// <summary>
		/// ファイル名の列のインデックス
		/// </summary>
		protected int FileNameIndex
		{
			get { return fileNameIndex; }
			set { fileNameIndex = value; }
		}

		/// <summary>
		/// 選択項目の変化を通知するハンドラ
		/// </summary>
		public SelsaTro.SelsaTro.EventHandler SelectionChangedEvent
		{
			set { selectionChangedEvent = value; }
		}

		/// <summary>
		/// カレントセルの変化を通知するハンドラ
		/// </summary>
		public System.EventHandler CurrentCellChangedEvent
		{
			set { currentCellChangedEvent = value; }
		}

		/// <summary>
		/// 選択されているディクテーション
		/// </summary>
		public List<DictationReference> SelectedDictations
		{
			get
			{
				List<DictationReference> list = new List<DictationReference>();
				// Only DSSDataGridViewRow rows holding a DictationReference are returned, in
				// SelectedRows order. Document rows and VRDataGridViewRow rows are skipped.
				foreach (DataGridViewRow r in this.SelectedRows)
				{
					DSSDataGridViewRow row = r as DSSDataGridViewRow;
					if (row != null && row.WorkItem is DictationReference)
					{
						list.Add((DictationReference)row.WorkItem);
					}
				}
				return list;
			}
		}

		/// <summary>
		/// 行の取得に使うフィルタ設定。フィルタが無効か、どの列にもフィルタがないときは null です。
		/// </summary>
		protected UsrWcMainWindowListView filterInfo
		{
			get
			{
				if (!filterOn)
				{
					return null;
				}
				Hashtable items = new Hashtable();
				bool filtered = false;
				// The first column of each type decides that key's item. The view is built only
				// when at least one item has uiFilter 1; for example, three columns with no filter
				// give null, and the caller then reads unfiltered.
				foreach (DataGridViewColumn column in this.Columns)
				{
					UsrWcMainWindowListItem item = GetUsrWcMainWindowListItem(column);
					if (item == null)
					{
						continue;
					}
					string key = ColumnKey[(int)GetColumnType(column)];
					if (!items.ContainsKey(key))
					{
						items.Add(key, item);
						filtered |= (item.uiFilter == 1);
					}
				}
				if (!filtered)
				{
					return null;
				}
				// The XML is only an empty classification/items skeleton needed to construct the
				// view; the real items are put into cntItems afterwards.
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("classification");
				root.AppendChild(doc.CreateElement("items"));
				doc.AppendChild(root);
				UsrWcMainWindowListView view = new UsrWcMainWindowListView(root);
				view.cntItems = items;
				return view;
			}
		}

		#endregion

		#region 列

		/// <summary>
		/// 列の種別ごとのフィルタ状態を、すべてフィルタなしで作ります。
		/// </summary>
		protected uint[] GetInitializedFilters(string[] keys)
		{
			return new uint[keys.Length];
		}

		/// <summary>
		/// 列の種別を取得します。
		/// </summary>
		public ColumnType GetColumnType(DataGridViewColumn column)
		{
			// The column's Index is used rather than DisplayIndex, so dragging a column to another
			// position does not change its type.
			return (ColumnType)GetColumnType(column.Index);
		}

		/// <summary>
		/// 列にフィルタボタンを付けるか。並び替え・比較のできる列に付けます。
		/// </summary>
		protected bool EnablesFilter(ColumnType type)
		{
			// These three column types get no filter button; every other type gets one.
			switch (type)
			{
				case ColumnType.Progress:
				case ColumnType.LebelOfOptionItem:
				case ColumnType.IconStatus:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// オプションの項目表からキーの項目を取得します。
		/// </summary>
		/// <summary>redraws the grid (its rows and header) where it is shown</summary>
		public new void InvalidateDataGridView()
		{
			base.InvalidateDataGridView();
		}

		public static UsrWcMainWindowListItem GetMatchListItem(Hashtable items, string key)
		{
			// The Hashtable indexer gives null for a missing key, and the as cast gives null for
			// an entry of another type.
			if (items == null || key == null)
			{
				return null;
			}
			return items[key] as UsrWcMainWindowListItem;
		}

		/// <summary>
		/// オプションの項目表から、指定位置の列の種別の項目を取得します。
		/// </summary>
		protected UsrWcMainWindowListItem GetMatchListItem(Hashtable items, int columnIndex)
		{
			// An out-of-range index gives null instead of throwing.
			if (columnIndex < 0 || columnIndex >= this.Columns.Count)
			{
				return null;
			}
			return GetMatchListItem(items, ColumnKey[GetColumnType(columnIndex)]);
		}

		/// <summary>
		/// 列に対応するオプションの項目。一覧ごとに項目表が異なるので派生クラスで返します。
		/// </summary>
		protected virtual UsrWcMainWindowListItem GetUsrWcMainWindowListItem(DataGridViewColumn column)
		{
			if (folder == null)
			{
				return null;
			}
			// The item table depends on the folder's type, so the same column type can map to
			// different items in different folders.
			return GetMatchListItem(UtilDataManager.GetInstance().GetListViewItems(folder.FolderType), column.Index);
		}

		/// <summary>
		/// 表示中のフォルダのオプション項目を取得し、列がなければ作成して、表示・幅・フィルタ・並び順を反映します。
		/// </summary>
		/// <returns>オプションの項目表（ないときは null）</returns>
		protected Hashtable GetListViewItems()
		{
			if (folder == null)
			{
				return null;
			}
			Hashtable items = UtilDataManager.GetInstance().GetListViewItems(folder.FolderType);
			DSSDataGridView.VisibleType[] visible = DSSDataGridView.GetVisibleTable(folder.FolderType);
			// Without a visible table for the folder type, no columns are built or adjusted, and
			// the raw items are returned.
			if (visible == null)
			{
				return items;
			}

			// sizing and ordering make ColumnWidthChanged and ColumnDisplayIndexChanged ignore the
			// changes below instead of writing them back as user edits. The previous values are
			// restored in finally, so a caller that had already set them keeps them.
			bool sizingBefore = sizing;
			bool orderingBefore = ordering;
			sizing = true;
			ordering = true;
			try
			{
				// Columns are created only when the grid has none. Later calls, for example after
				// the folder changes, only reapply the options to the existing columns.
				if (this.Columns.Count == 0)
				{
					for (int i = 0; i < ColumnKeyLength && i < visible.Length; i++)
					{
						// Types marked NonVisible get no column at all, so they cannot be shown
						// later from the options.
						if (visible[i] == DSSDataGridView.VisibleType.NonVisible)
						{
							continue;
						}
						string header = Glossary.GetString(DSSDataGridView.GetResourceID(i));
						AddColumn(header, cDEFAULT_WIDTH, false, i, true, true, EnablesFilter((ColumnType)i));
						DataGridViewColumn added = this.Columns[this.Columns.Count - 1];
						added.SortMode = DataGridViewColumnSortMode.Automatic;
						added.ToolTipText = header;
						if ((ColumnType)i == ColumnType.FileName)
						{
							// Remembers the file-name column for the type-ahead search in
							// GeneralDataGridView_KeyPress.
							fileNameIndex = added.Index;
						}
					}
				}

				List<KeyValuePair<int, DataGridViewColumn>> order = new List<KeyValuePair<int, DataGridViewColumn>>();
				foreach (DataGridViewColumn column in this.Columns)
				{
					int type = GetColumnType(column.Index);
					// The visible table is indexed by column type, not by column position.
					DSSDataGridView.VisibleType flags = visible[type];
					UsrWcMainWindowListItem item = GetMatchListItem(items, ColumnKey[type]);
					// The defaults come from the table: the DefaultVisible bit decides visibility,
					// and the OrderMask bits give the display order.
					bool show = (flags & DSSDataGridView.VisibleType.DefaultVisible) != 0;
					int displayOrder = (int)(flags & DSSDataGridView.VisibleType.OrderMask);
					if (item != null)
					{
						// 表示不可能な列はオプションによらず既定の表示のまま
						if ((flags & DSSDataGridView.VisibleType.DisableNonVisible) == 0)
						{
							show = (item.uiEnabled == 1);
						}
						if (item.uiWidth > 0)
						{
							column.Width = (int)item.uiWidth;
						}
						// The filters array and the header's filter mark are both taken from
						// uiFilter, so they match what GetListViewItems read.
						filters[type] = item.uiFilter;
						SetColumnInfo(column.Index, item.uiFilter == 1);
						displayOrder = (int)item.uiOrder;
					}
					column.Visible = show;
					order.Add(new KeyValuePair<int, DataGridViewColumn>(displayOrder, column));
				}
				// List.Sort is not stable, so columns with equal order values may come out in
				// either order.
				order.Sort(delegate (KeyValuePair<int, DataGridViewColumn> a, KeyValuePair<int, DataGridViewColumn> b) { return a.Key.CompareTo(b.Key); });
				for (int i = 0; i < order.Count; i++)
				{
					// Example: three columns with order values 5, 0 and 2 get DisplayIndex 2, 0
					// and 1.
					order[i].Value.DisplayIndex = i;
				}
			}
			finally
			{
				sizing = sizingBefore;
				ordering = orderingBefore;
			}
			return items;
		}

		/// <summary>新しく作る列の幅</summary>
		private const int cDEFAULT_WIDTH = 100;

		/// <summary>
		/// 列の並び順を設定します。表示位置 i に、並び順の値が i の列を置きます。列の数に足りない指定は反映しません。
		/// </summary>
		protected void SetColumnsOrder(List<int> orderIndexList)
		{
			// orderIndexList[i] holds the wanted display position of column i. Example: [2, 0, 1]
			// puts column 1 first, column 2 second and column 0 last. A list shorter than the
			// column count is ignored.
			if (orderIndexList == null || orderIndexList.Count < this.Columns.Count)
			{
				return;
			}
			try
			{
				// ordering makes GeneralDataGriddView_ColumnDisplayIndexChanged skip these moves
				// instead of saving them to the options.
				ordering = true;
				for (int dest = 0; dest < this.Columns.Count; dest++)
				{
					for (int i = 0; i < this.Columns.Count; i++)
					{
						if (orderIndexList[i] == dest)
						{
							this.Columns[i].DisplayIndex = Math.Min(dest, this.Columns.Count - 1);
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
		/// 指定の列の種別で並び替えます。
		/// </summary>
		/// <param name="type">列の種別</param>
		/// <param name="ascending">昇順か</param>
		/// <param name="toggle">同じ列で並んでいるときは逆順にするか</param>
		/// <param name="order">指定があればその順（None のときは ascending に従う）</param>
		public void Sort(ColumnType type, bool ascending, bool toggle, SortOrder order)
		{
			foreach (DataGridViewColumn column in this.Columns)
			{
				if (GetColumnType(column) != type)
				{
					continue;
				}
				// An explicit order wins, then toggle on the already sorted column, then
				// ascending. Example: toggle on a column sorted Ascending gives Descending. Only
				// the first column of the type is sorted; if there is none, nothing happens.
				ListSortDirection direction = ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
				if (order == SortOrder.Ascending)
				{
					direction = ListSortDirection.Ascending;
				}
				else if (order == SortOrder.Descending)
				{
					direction = ListSortDirection.Descending;
				}
				else if (toggle && this.SortedColumn == column)
				{
					direction = (this.SortOrder == SortOrder.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
				}
				Sort(column, direction);
				return;
			}
		}

		/// <summary>
		/// 現在の並び替えの列と順で並べ直します。
		/// </summary>
		public void Sort()
		{
			DataGridViewColumn column = this.SortedColumn;
			if (column == null)
			{
				return;
			}
			// Re-sorting with the same column applies current cell values. With no sorted column
			// nothing happens, and any order other than Descending counts as ascending.
			Sort(column, (this.SortOrder == SortOrder.Descending) ? ListSortDirection.Descending : ListSortDirection.Ascending);
		}

		#endregion

		#region 行

		/// <summary>
		/// 全行を削除します。
		/// </summary>
		/// <param name="keepObjIDs">ObjectID の登録表を残すか（残した行はフィルタの適用し直しで再利用します）</param>
		public void Clear(bool keepObjIDs)
		{
			this.Rows.Clear();
			if (!keepObjIDs)
			{
				// Keeping objIDs lets the next AddItems with filter set reuse rows that are
				// registered but no longer in the grid.
				objIDs.Clear();
			}
		}

		/// <summary>
		/// 登録表から ObjectID を除きます。
		/// </summary>
		public void RemoveObjID(object objID)
		{
			objIDs.Remove(objID);
		}

		/// <summary>
		/// 行を削除し、登録表からも除きます。
		/// </summary>
		protected void RemoveRow(VRDataGridViewRow row)
		{
			if (row == null)
			{
				return;
			}
			// The ObjectID is removed from the registry even when the row is already detached. The
			// grid is touched only while the row is still attached.
			objIDs.Remove(row.ObjectID);
			if (row.DataGridView != null)
			{
				this.Rows.Remove(row);
			}
		}

		/// <summary>
		/// ファイルがなくなった行を削除します。
		/// </summary>
		protected void RemoveNotExistItem()
		{
			// Rows are collected first and removed afterwards, because removing while enumerating
			// Rows would change the collection being walked. Rows without a path are kept.
			List<VRDataGridViewRow> removes = new List<VRDataGridViewRow>();
			foreach (DataGridViewRow r in this.Rows)
			{
				VRDataGridViewRow row = r as VRDataGridViewRow;
				if (row != null && !string.IsNullOrEmpty(row.DictationPath) && !File.Exists(row.DictationPath))
				{
					removes.Add(row);
				}
			}
			foreach (VRDataGridViewRow row in removes)
			{
				RemoveRow(row);
			}
		}

		/// <summary>
		/// ファイル名のセルを作成・更新します。
		/// </summary>
		protected void UpdateFileNameCell(ref DataGridViewCell cell, VRDataGridViewRow row, bool create)
		{
			// The ref parameter lets a new cell replace the caller's. A cell that is not a
			// DataGridViewIconTextCell gets only its value and no icon.
			if (create || cell == null)
			{
				cell = new DataGridViewIconTextCell();
			}
			DataGridViewIconTextCell iconCell = cell as DataGridViewIconTextCell;
			if (iconCell != null)
			{
				iconCell.IconImage = GetFileIcon(row.DictationPath);
			}
			cell.Value = row.FileName;
		}

		/// <summary>
		/// 座標の行を取得します（行のないところは null）。
		/// </summary>
		protected DataGridViewRow GetRow(int x, int y)
		{
			DataGridView.HitTestInfo hit = HitTest(x, y);
			// A hit on a header or on empty space has a RowIndex outside the rows, so it returns
			// null.
			if (hit == null || hit.RowIndex < 0 || hit.RowIndex >= this.Rows.Count)
			{
				return null;
			}
			return this.Rows[hit.RowIndex];
		}

		/// <summary>
		/// 行の標準の色とフォントを設定します。
		/// </summary>
		protected void SetDefaultRowStyle(SelsaTro.RenteTecRow row)
		{
			row.BackColor = DefaultCellStyle.BackColor;
			row.ForeColor = DefaultCellStyle.ForeColor;
			// The font comes from GetFont's cache, so the rows share one Font object per size and
			// style.
			row.DefaultCellStyle.Font = GetFont(FontStyle.Regular);
		}

		/// <summary>
		/// 行の最初の表示セルをカレントセルにします。
		/// </summary>
		protected void SetCurrentCell(DataGridViewRow row)
		{
			if (row == null || !row.Visible)
			{
				return;
			}
			// Cells are scanned in column index order, not display order, so the current cell is
			// the first visible cell by index.
			foreach (DataGridViewCell cell in row.Cells)
			{
				if (cell.Visible)
				{
					this.CurrentCell = cell;
					return;
				}
			}
		}

		/// <summary>
		/// 行を作り直した後のカレントセルを決めます。元の行が表示されていればその行、なければ最初の表示行です。
		/// </summary>
		protected void ResetCurrentCell(int currentIndex, int showCount, int firstIndex)
		{
			// Example: if the old current row 4 is now hidden and firstIndex is 0, row 0 becomes
			// current. If nothing is shown, there is no current cell.
			if (showCount == 0)
			{
				this.CurrentCell = null;
				return;
			}
			if (currentIndex >= 0 && currentIndex < this.Rows.Count && this.Rows[currentIndex].Visible)
			{
				SetCurrentCell(this.Rows[currentIndex]);
			}
			else if (firstIndex >= 0 && firstIndex < this.Rows.Count)
			{
				SetCurrentCell(this.Rows[firstIndex]);
			}
		}

		/// <summary>
		/// カレント行を記憶します。同じ項目の行が次に追加されたときにその行を選択します。
		/// </summary>
		public void MemoryCurrentRow()
		{
			// Only one row is remembered; a later call replaces it, and a grid with no current row
			// clears it.
			memorizedObjectID = (this.CurrentRow != null) ? GetObjectID(this.CurrentRow) : null;
		}

		private static object GetObjectID(DataGridViewRow row)
		{
			// DSSDataGridViewRow is tested first and uses its work item's ObjectID.
			// VRDataGridViewRow uses its own ObjectID. Any other row gives null and never matches.
			DSSDataGridViewRow dssRow = row as DSSDataGridViewRow;
			if (dssRow != null && dssRow.WorkItem != null)
			{
				return dssRow.WorkItem.ObjectID;
			}
			VRDataGridViewRow vrRow = row as VRDataGridViewRow;
			if (vrRow != null)
			{
				return vrRow.ObjectID;
			}
			return null;
		}

		private void Rows_CollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			// The match is a one-shot: after the first added row with an equal ObjectID is
			// selected, memorizedObjectID is cleared.
			if (memorizedObjectID == null || e.Action != CollectionChangeAction.Add)
			{
				return;
			}
			DataGridViewRow row = e.Element as DataGridViewRow;
			if (row == null || !memorizedObjectID.Equals(GetObjectID(row)))
			{
				return;
			}
			memorizedObjectID = null;
			this.ClearSelection();
			row.Selected = true;
			SetCurrentCell(row);
		}

		/// <summary>
		/// 行を作り直します。
		/// </summary>
		public virtual void RebuildRow()
		{
		}

		/// <summary>
		/// フォルダの項目を取得して行を追加します。
		/// </summary>
		/// <param name="force">最新の状態を読み直すか</param>
		/// <param name="filter">登録表に残した行を再利用するか（フィルタの適用し直し）</param>
		public virtual void AddItems(bool force, bool filter)
		{
		}

		/// <summary>
		/// 表示中のフォルダのディクテーションを取得します。
		/// </summary>
		protected ResultCode GetAllDictations(bool force, UsrWcMainWindowListView filterSetting, out List<DictationReference> list)
		{
			// list is null on failure. force refreshes the folder before reading it, so the list
			// reflects files changed outside the program.
			list = null;
			FileOperation fileOp = AppCoreModule.GetFileOperation();
			if (fileOp == null || folder == null)
			{
				return ResultCode.Failed;
			}
			if (force)
			{
				fileOp.RefreshFolder(folder);
			}
			return fileOp.GetAllDictations(folder, filterSetting, out list);
		}

		/// <summary>
		/// 表示中のフォルダの文書を取得します。
		/// </summary>
		protected ResultCode GetAllDocuments(bool force, UsrWcMainWindowListView filterSetting, out List<DocumentReference> list)
		{
			// Same steps as GetAllDictations, but for documents.
			list = null;
			FileOperation fileOp = AppCoreModule.GetFileOperation();
			if (fileOp == null || folder == null)
			{
				return ResultCode.Failed;
			}
			if (force)
			{
				fileOp.RefreshFolder(folder);
			}
			return fileOp.GetAllDocuments(folder, filterSetting, out list);
		}

		/// <summary>
		/// ファイル操作の完了を行に反映します。
		/// </summary>
		protected void SourceDictationChanged(object sender, ChangeCompletedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				// The file operation may report from another thread. The call is posted to the UI
				// thread and the caller does not wait.
				this.BeginInvoke(new ChangeCompletedEventHandler(SourceDictationChanged), sender, e);
				return;
			}
			if (e.ChangedFileList == null)
			{
				return;
			}
			foreach (ChangedFile changed in e.ChangedFileList)
			{
				// Matching rows are collected first, so ApplyItemFromSourceDictation can change
				// the grid without disturbing the enumeration. Paths match without regard to case,
				// and one file can update several rows.
				List<VRDataGridViewRow> rows = new List<VRDataGridViewRow>();
				foreach (DataGridViewRow r in this.Rows)
				{
					VRDataGridViewRow row = r as VRDataGridViewRow;
					if (row != null && string.Equals(row.DictationPath, changed.SourceFilePath, StringComparison.OrdinalIgnoreCase))
					{
						rows.Add(row);
					}
				}
				foreach (VRDataGridViewRow row in rows)
				{
					ApplyItemFromSourceDictation(row, e.Command, changed.DestFile);
				}
			}
		}

		/// <summary>
		/// 行の元のディクテーションに行われたファイル操作を行に反映します。
		/// </summary>
		protected virtual void ApplyItemFromSourceDictation(VRDataGridViewRow row, ChangeCompletedEventArgs.CommandType command, WorkItemProperties destFile)
		{
		}

		#endregion

		#region 通知・イベント

		/// <summary>
		/// 一覧の変更を ListChanged で通知します。
		/// </summary>
		protected void CallListChangeEvent(ListChange change)
		{
			// Nothing is sent when no handler is attached.
			if (ListChanged != null)
			{
				ListChangeEventArgs e = new ListChangeEventArgs();
				e.ListChangeInfo = change;
				ListChanged(this, e);
			}
		}

		/// <summary>
		/// カレントセルの変化を通知し直します。
		/// </summary>
		public void NotifyCurrentCellChanged()
		{
			if (currentCellChangedEvent != null)
			{
				currentCellChangedEvent(this, EventArgs.Empty);
			}
		}

		protected void GeneralDataGriddView_SelectionChanged(object sender, EventArgs e)
		{
			if (selectionChangedEvent != null)
			{
				selectionChangedEvent(this, e);
			}
		}

		/// <summary>
		/// カレントセルの変化は、行の追加・並び替えが終わってから通知するためタイマで遅らせます。
		/// </summary>
		protected void GeneralDataGriddView_CurrentCellChanged(object sender, EventArgs e)
		{
			// Stop then Start restarts the 50 ms interval. A burst of changes, such as those
			// caused while rows are added, therefore yields a single notification after the last
			// one.
			clickTimer.Stop();
			clickTimer.Start();
		}

		protected virtual void clickTimer_Tick(object sender, EventArgs e)
		{
			clickTimer.Stop();
			// A tick that comes while rows are being added or sorted is dropped rather than
			// retried; only a later cell change starts the timer again.
			if (rowAdding || sorting)
			{
				return;
			}
			NotifyCurrentCellChanged();
		}

		/// <summary>
		/// ユーザーが列を並べ替えたとき、並び順をオプションに記録します。
		/// </summary>
		protected void GeneralDataGriddView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// Moves made by GetListViewItems or SetColumnsOrder set ordering and are not saved.
			if (ordering)
			{
				return;
			}
			// Every column's DisplayIndex is recorded, not just the moved one, because one move
			// shifts the others.
			foreach (DataGridViewColumn column in this.Columns)
			{
				UsrWcMainWindowListItem item = GetUsrWcMainWindowListItem(column);
				if (item != null)
				{
					item.uiOrder = (uint)column.DisplayIndex;
				}
			}
			CallListChangeEvent(ListChange.Order);
		}

		/// <summary>
		/// ユーザーが列幅を変えたとき、幅をオプションに記録します。
		/// </summary>
		protected void GeneralDataGriddView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// Width changes made by GetListViewItems set sizing and are not saved.
			if (sizing)
			{
				return;
			}
			UsrWcMainWindowListItem item = GetUsrWcMainWindowListItem(e.Column);
			if (item != null)
			{
				item.uiWidth = (uint)e.Column.Width;
			}
			CallListChangeEvent(ListChange.Width);
		}

		protected void GeneralDataGridView_VisibleChanged(object sender, EventArgs e)
		{
			// Hiding the grid closes an open filter panel and cancels a pending current-cell
			// notification.
			if (!this.Visible)
			{
				filterPanel.Visible = false;
				clickTimer.Stop();
			}
		}

		/// <summary>
		/// 列の種別に応じて値を比較します。
		/// </summary>
		protected void GeneralDataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			// sorting is set on every comparison and stays set until GeneralDataGridView_Sorted,
			// which keeps clickTimer_Tick quiet meanwhile.
			sorting = true;
			CompareFunc func = GetCompareFunc(GetColumnType(e.Column));
			// Setting Handled makes the grid use this result instead of its own comparison.
			e.SortResult = func(e.CellValue1, e.CellValue2);
			e.Handled = true;
		}

		protected void GeneralDataGridView_Sorted(object sender, EventArgs e)
		{
			sorting = false;
			DataGridViewColumn column = this.SortedColumn;
			if (column == null)
			{
				return;
			}
			UsrWcMainWindowListItem item = GetUsrWcMainWindowListItem(column);
			// The current cell is set again on the current row after the sort, but only for a
			// column that has an option item.
			if (item != null && this.CurrentRow != null)
			{
				SetCurrentCell(this.CurrentRow);
			}
		}

		/// <summary>
		/// フィルタボタンが押された列の値の一覧をフィルタパネルに出します。
		/// </summary>
		protected void GeneralDataGridView_FilterClick(object sender, global::SelsaTro.FilterButtonEvent.FilterButtonMouseClickEventArgs e)
		{
			DataGridViewColumn column = (e.ColumnIndex >= 0 && e.ColumnIndex < this.Columns.Count) ? this.Columns[e.ColumnIndex] : null;
			if (column == null)
			{
				return;
			}
			ColumnType type = GetColumnType(column);
			UsrWcMainWindowListItem item = GetUsrWcMainWindowListItem(column);
			List<string> selected = new List<string>();
			// The values already in the filter come from strSpecify, split on ';', and start out
			// checked in the panel.
			if (item != null && item.uiFilter == 1 && item.strSpecify != null)
			{
				selected.AddRange(item.strSpecify.Split(';'));
			}

			List<FilterList> values = new List<FilterList>();
			List<string> seen = new List<string>();
			// Distinct values are collected from every row, hidden ones included, so values
			// filtered out can be checked again. A null cell counts as "".
			foreach (DataGridViewRow row in this.Rows)
			{
				object value = row.Cells[column.Index].Value;
				string text = (value == null) ? "" : value.ToString();
				if (seen.Contains(text))
				{
					continue;
				}
				seen.Add(text);
				FilterList list = new FilterList();
				list.ListValue = text;
				list.Addition = text;
				list.Checked = selected.Contains(text);
				values.Add(list);
			}
			values.Sort(new CompareValue(type));

			filterPanel.Clear();
			foreach (FilterList list in values)
			{
				filterPanel.AddMenuItem(list, type, list.Checked);
			}
			filterColumn = column;
			Rectangle rect = GetColumnDisplayRectangle(column.Index, false);
			// The left edge is kept inside the grid. Example: grid width 500, panel width 200 and
			// column left 400 give x 300.
			filterPanel.Location = new Point(Math.Max(0, Math.Min(rect.Left, this.Width - filterPanel.Width)), rect.Bottom);
			filterPanel.Visible = true;
			filterPanel.BringToFront();
		}

		/// <summary>
		/// フィルタパネルで選んだ値を列のフィルタにして、行を作り直します。
		/// </summary>
		protected void filterPanelOkButton_Click(object sender, EventArgs e)
		{
			filterPanel.Visible = false;
			if (filterColumn == null)
			{
				return;
			}
			List<FilterList> lists = new List<FilterList>();
			filterPanel.SelectedMenu(ref lists);
			UsrWcMainWindowListItem item = GetUsrWcMainWindowListItem(filterColumn);
			int type = GetColumnType(filterColumn.Index);
			if (item != null)
			{
				// With nothing selected the filter is switched off; strSpecify is left as it was.
				if (lists.Count == 0)
				{
					item.uiFilter = 0;
				}
				else
				{
					// The selected values are joined with ';'. For example, "A" and "B" give
					// "A;B", which GeneralDataGridView_FilterClick splits again.
					StringBuilder specify = new StringBuilder();
					foreach (FilterList list in lists)
					{
						if (specify.Length > 0)
						{
							specify.Append(';');
						}
						specify.Append((string)list.ListValue);
					}
					item.uiFilter = 1;
					item.strKind = "selected";
					item.strSpecify = specify.ToString();
				}
				// filters mirrors uiFilter for the column's type, and SetColumnInfo then marks the
				// header as filtered or not.
				filters[type] = item.uiFilter;
			}
			SetColumnInfo(filterColumn.Index, lists.Count > 0);
			filterColumn = null;
			// The rows are rebuilt before ListChanged is raised, so other lists are told only
			// after this one shows the new filter.
			RebuildRow();
			CallListChangeEvent(ListChange.Filter);
		}

		protected void filterPanelCancelButton_Click(object sender, EventArgs e)
		{
			filterPanel.Visible = false;
			filterColumn = null;
		}

		/// <summary>
		/// 文字キーの入力で、ファイル名がその文字列で始まる行を選択します。間を置かずに続けて入力した文字はつなげて探します。
		/// </summary>
		private void GeneralDataGridView_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters such as Backspace and Enter are left to the grid.
			if (char.IsControl(e.KeyChar) || fileNameIndex < 0 || fileNameIndex >= this.Columns.Count)
			{
				return;
			}
			DateTime now = DateTime.Now;
			// Keys typed less than one second apart are joined. Example: "a" then "b" within a
			// second search for "ab"; after a pause, "b" starts a new search.
			if ((now - lastPressDateTime).TotalMilliseconds > cSEARCH_KEY_INTERVAL)
			{
				searchKey = "";
			}
			lastPressDateTime = now;
			searchKey += e.KeyChar;

			// The first visible row, in Rows order, whose file name starts with the text is
			// selected, ignoring case. With no match the key is not handled, and the text still
			// grows.
			foreach (DataGridViewRow row in this.Rows)
			{
				object value = row.Cells[fileNameIndex].Value;
				if (row.Visible && value != null && value.ToString().StartsWith(searchKey, StringComparison.CurrentCultureIgnoreCase))
				{
					this.ClearSelection();
					row.Selected = true;
					SetCurrentCell(row);
					e.Handled = true;
					return;
				}
			}
		}

		#endregion

		#region 表示

		/// <summary>
		/// ユーザー設定の文字の大きさのフォントを取得します。
		/// </summary>
		public Font GetFont(FontStyle style)
		{
			// The default size is 9 when the main window settings are missing or give no positive
			// size.
			float size = 9.0f;
			UsrWcMainWindow mainWindow = UtilDataManager.GetInstance().UserMainWindow;
			if (mainWindow != null && mainWindow.flFontSize > 0)
			{
				size = mainWindow.flFontSize;
			}
			// Example key: "10.5/Bold". Invariant culture keeps the decimal point the same across
			// locales, so one size always maps to one key.
			string key = size.ToString(CultureInfo.InvariantCulture) + "/" + style;
			Font font;
			if (!fonts.TryGetValue(key, out font))
			{
				// The family comes from FontSet's regular font, and only size and style vary. The
				// fonts are owned by this grid and disposed in Dispose.
				font = new Font(FontSet.GetFont(FontStyle.Regular).FontFamily, size, style);
				fonts.Add(key, font);
			}
			return font;
		}

		/// <summary>
		/// ファイルの種類のアイコン（16x16）
		/// </summary>
		public object GetFileIcon(string fileName)
		{
			Icon icon;
			// The icon comes from the shared ExtensionIcon cache at 16x16; ToBitmap makes a new
			// bitmap on every call.
			AppCoreModule.GetExtensionIcon().GetIconFromFilePath(out icon, fileName, false);
			return (icon == null) ? null : icon.ToBitmap();
		}

		/// <summary>
		/// 送信先・送信元がメールか FTP かのアイコン
		/// </summary>
		public static Image GetEmailFTPIcon(Delivery info)
		{
			if (info == null)
			{
				return null;
			}
			// E-mail is tested before FTP, so a delivery with both shows the e-mail icon.
			if (info.EMail != null)
			{
				return Accessor.GetImage("DM_TM_Icon_E_mail_22");
			}
			if (info.FTP != null)
			{
				return Accessor.GetImage("DM_TM_Icon_FTP_22");
			}
			return null;
		}

		/// <summary>
		/// 送信先の表示文字列（メールは宛先、FTP はプロファイル名）
		/// </summary>
		public static string GetReceiverString(Delivery info)
		{
			if (info == null)
			{
				return "";
			}
			if (info.EMail != null)
			{
				return info.EMail.GetReceiverName();
			}
			if (info.FTP != null && info.FTP.Profiles != null)
			{
				// The names of all FTP profiles are joined with ';'.
				return string.Join(";", info.FTP.Profiles.Names().ToArray());
			}
			return "";
		}

		/// <summary>
		/// 送信元の表示文字列（メールは差出人、FTP はプロファイル名）
		/// </summary>
		public static string GetSenderString(Delivery info)
		{
			if (info == null)
			{
				return "";
			}
			if (info.EMail != null)
			{
				return info.EMail.From ?? "";
			}
			if (info.FTP != null && info.FTP.Profile != null)
			{
				return info.FTP.Profile;
			}
			return "";
		}

		/// <summary>
		/// 録音の長さ（ミリ秒）の表示文字列 h:mm:ss
		/// </summary>
		public static string GetLengthString(int length)
		{
			// Example: 3725000 ms gives "1:02:05". Negative lengths show as "0:00:00", and hours
			// are not capped, so 90000000 ms gives "25:00:00".
			TimeSpan time = TimeSpan.FromMilliseconds(Math.Max(0, length));
			return string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
		}

		/// <summary>
		/// ファイルサイズの表示文字列（KB、切り上げ）
		/// </summary>
		public static string GetFileSizeString(long size)
		{
			// Sizes are rounded up to whole KB. For example, 1 byte gives 1 KB, 1024 gives 1 KB,
			// 1025 gives 2 KB and 0 gives 0 KB. Digit grouping follows the current culture.
			long kb = (Math.Max(0, size) + 1023) / 1024;
			return kb.ToString("#,0", CultureInfo.CurrentCulture) + " KB";
		}

		/// <summary>
		/// ファイル形式の表示文字列（拡張子の大文字）
		/// </summary>
		public static string GetFileFormatString(string fileName)
		{
			string extension = Path.GetExtension(fileName ?? "");
			// Example: "memo.dss" gives "DSS". A name without an extension gives "".
			return extension.TrimStart('.').ToUpperInvariant();
		}

		/// <summary>
		/// 関連付けられた文書の表示文字列（文書のファイル名、なければ空）
		/// </summary>
		public static string GetDocumentString(string linkFilePath)
		{
			if (string.IsNullOrEmpty(linkFilePath))
			{
				return "";
			}
			return Path.GetFileName(linkFilePath);
		}

		/// <summary>
		/// 録音形式の表示文字列
		/// </summary>
		public static string GetAudioFormat(DictationReference dictation)
		{
			return (dictation == null) ? "" : dictation.AudioFormatString;
		}

		/// <summary>
		/// ライセンスの表示文字列
		/// </summary>
		public static string GetDSSLicenseString(DssLicenseID licenseID)
		{
			// Unknown shows as blank; any other ID shows its enum name.
			return (licenseID == DssLicenseID.Unknown) ? "" : licenseID.ToString();
		}

		/// <summary>
		/// 元の場所の表示文字列（フォルダ名、なければパス）
		/// </summary>
		public static string GetOriginalLocationString(string folderName, string location)
		{
			if (!string.IsNullOrEmpty(folderName))
			{
				return folderName;
			}
			return location ?? "";
		}

		/// <summary>
		/// 番号（1 から）のオプションアイテムの値
		/// </summary>
		public static string GetOptionItemName(int number, DssOptionItem[] items)
		{
			// number is 1-based, so number 1 reads items[0]. Out-of-range numbers give "".
			if (items == null || number < 1 || number > items.Length)
			{
				return "";
			}
			return items[number - 1].Name ?? "";
		}

		/// <summary>
		/// 処理・状態の組み合わせのコンボボックス用の値（"処理,状態"）
		/// </summary>
		public static string GetProcessStatusStringForCombo(DictationProcess process, DictationStatus status)
		{
			// The enum names are joined with a comma, for example "process,status" for the two
			// values.
			return string.Format("{0},{1}", process, status);
		}

		/// <summary>
		/// コンボボックス用の値から処理と状態を取得します。読めないときは変更しません。
		/// </summary>
		public static void GetProcessStatusEnumValue(string value, ref DictationProcess process, ref DictationStatus status)
		{
			DictationProcess p;
			DictationStatus s;
			// When the value cannot be read, process and status keep what the caller passed in.
			if (ProcessStatusString.GetValue(value, out p, out s))
			{
				process = p;
				status = s;
			}
		}

		/// <summary>
		/// 列の種別の値の比較。日付・数値の列はその大きさで、それ以外は文字列で比べます。
		/// </summary>
		public static CompareFunc GetCompareFunc(ColumnType type)
		{
			// Dates compare as dates, numeric columns by their leading number, and Length by its
			// h:mm:ss value; every other type compares as text.
			switch (type)
			{
				case ColumnType.Created:
				case ColumnType.Completed:
				case ColumnType.Downloaded:
				case ColumnType.DeletedDate:
				case ColumnType.BackupedDate:
				case ColumnType.Targeted:
				case ColumnType.TranscriptionStarted:
				case ColumnType.TranscriptionCompleted:
				case ColumnType.SentDate:
				case ColumnType.ReceivedDate:
				case ColumnType.Forworded:
				case ColumnType.SpeechRecognitionDate:
					return CompareDate;
				case ColumnType.PriorityLevel:
				case ColumnType.Jobnumber:
				case ColumnType.FileSize:
				case ColumnType.Progress:
					return CompareNumber;
				case ColumnType.Length:
					return CompareLength;
				default:
					return CompareText;
			}
		}

		private static int CompareText(object x, object y)
		{
			// Null counts as "", and case is ignored under the current culture.
			return string.Compare((x == null) ? "" : x.ToString(), (y == null) ? "" : y.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		private static int CompareDate(object x, object y)
		{
			DateTime dx, dy;
			bool hasX = ToDate(x, out dx);
			bool hasY = ToDate(y, out dy);
			if (hasX && hasY)
			{
				return dx.CompareTo(dy);
			}
			// When only one side parses as a date, the side that parses sorts after the other. Two
			// values that don't parse compare equal.
			return hasX.CompareTo(hasY);
		}

		private static bool ToDate(object value, out DateTime date)
		{
			if (value is DateTime)
			{
				date = (DateTime)value;
				return true;
			}
			return DateTime.TryParse((value == null) ? "" : value.ToString(), out date);
		}

		private static int CompareNumber(object x, object y)
		{
			return LeadingNumber(x).CompareTo(LeadingNumber(y));
		}

		private static double LeadingNumber(object value)
		{
			string text = (value == null) ? "" : value.ToString();
			StringBuilder digits = new StringBuilder();
			// Digits and dots are collected, commas are skipped, and leading non-digits are passed
			// over; the first other character after the digits ends the number. Example: "1,234
			// KB" gives 1234 and "High 3" gives 3.
			foreach (char c in text)
			{
				if (char.IsDigit(c) || c == '.')
				{
					digits.Append(c);
				}
				else if (c != ',' && digits.Length > 0)
				{
					break;
				}
			}
			double number;
			// Text with no number gives -1, so blank cells sort before 0.
			return double.TryParse(digits.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : -1;
		}

		private static int CompareLength(object x, object y)
		{
			return ToSeconds(x).CompareTo(ToSeconds(y));
		}

		private static long ToSeconds(object value)
		{
			long seconds = 0;
			// Example: "1:02:05" gives ((1 * 60) + 2) * 60 + 5 = 3725. A part that doesn't parse
			// counts as 0.
			foreach (string part in ((value == null) ? "" : value.ToString()).Split(':'))
			{
				long n;
				long.TryParse(part, out n);
				seconds = seconds * 60 + n;
			}
			return seconds;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				clickTimer.Dispose();
				// The fonts were created by GetFont and are owned only by this grid, so they are
				// disposed here with the timer.
				foreach (Font font in fonts.Values)
				{
					font.Dispose();
				}
				fonts.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
