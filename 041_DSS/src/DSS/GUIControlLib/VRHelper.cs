/*
 * Holds the voice-recognition manager and a grid that shows the progress of voice profile
 * optimization. VREditorManager keeps one static VRManager. It hooks its DNS cleanup-finished
 * event to a notice sent to FileOperation, and later detaches and disposes it.
 * WorkItemPropertiesUtility decides which dictations get the exclamation mark.
 * AdaptationProgressList is a three-column, read-only grid whose rows are kept in the objIDs
 * hashtable under each row's RandomFolder. It listens to FileOperation's VocAdaptProgress and
 * VocAdaptFinished events, updates rows through UpdateItem, and on finish, cancel or fatal error
 * calls the DisposeVRManager delegate and drives the dialog set through AdaptationDlg.
 * removeEvents detaches those handlers.
 */
namespace DSS.GUIControlLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    using DSS.DictationLib;
    using DSS.DictationXMLLib;
    using DSS.FileOperationLib;
    using ModuleType = OptionManagement.ModuleType;
    using DSS.GUIResourceLib;
    using DSS.UtilityLib;
    using OptionManagement;
    
    using VRELib;

    using VoiceRec = VRELib.VRManager;

    /// <summary>
    /// Manager for VR Manager
    /// </summary>
    public static class VREditorManager
    {
        /// <summary>
        /// VR manager for background VR
        /// </summary>
        public static VRELib.VRManager VRManager { get; set; }

        /// <summary>
        /// Subscribe event to clean up action for background VR object
        /// </summary>
        public static void SubscribeToCleanUpEventForBackgrondVR()
        {
            // Failures are only logged, so callers never see an exception from this method.
            try
            {
                // Call this after VRManager has been assigned. While it is null, nothing is
                // subscribed.
                if (VRManager != null)
                {
                    VRManager.DNSCleanUpFinishedEvent += DnsCleanUpFinishedForBackgrondVR;
                }
            }
            catch (Exception ex)
            {
                System.Reflection.MethodBase log_mb = System.Reflection.MethodBase.GetCurrentMethod();
                VRLog.Output(VRLog.LogType.Error, log_mb, ex.Message);
            }
        }

        /// <summary>
        /// Notify to background VR that dns cleanup finished for editor VR.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DnsCleanUpFinishedForBackgrondVR(object sender, System.EventArgs e)
        {
            System.Reflection.MethodBase log_mb = System.Reflection.MethodBase.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, log_mb, "Dns Cleanup finished event occured.");

            try
            {
                // If no FileOperation is available, the event is logged but nobody is notified.
                FileOperation fo = AppCoreModule.GetFileOperation();
                if (fo != null)
                {
                    fo.NotifyVRManagerCleanUpFinish();
                    VRLog.Output(VRLog.LogType.Info, log_mb, "Notified to Background VR");
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, log_mb, ex.Message);
            }
        }

        /// <summary>
        /// Dispose VR manager
        /// </summary>
        public static void DisposeVRManager()
        {
            try
            {
                if (VRManager != null)
                {
                    // The handler is detached before Dispose, and the property is cleared so later
                    // calls do nothing.
                    VRManager.DNSCleanUpFinishedEvent -= DnsCleanUpFinishedForBackgrondVR;
                    VRManager.Dispose();
                    VRManager = null;
                }
            }
            catch (Exception ex)
            {
                System.Reflection.MethodBase log_mb = System.Reflection.MethodBase.GetCurrentMethod();
                VRLog.Output(VRLog.LogType.Error, log_mb, ex.Message);
            }
        }
    }

    /// <summary>
    /// Helper for dictation reference
    /// </summary>
    public class WorkItemPropertiesUtility
    {
        public static bool IsExclamationmarkDictation(DSS.DictationLib.WorkItemProperties item)
        {
            bool ret = false;
            // All four tests must hold: Transcription module, a dictation item, not yet dictated,
            // and RebuildManagefile exactly 1. A RebuildManagefile of 2 or 0 returns false.
            if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.Transcription &&
                item.ObjectKind == WorkItemKind.Dictation &&
                item.DictationProcess == DictationProcess.notDictated &&
                item.RebuildManagefile == 1)
            {
                ret = true;
            }
            return ret;
        }
    }

	/// <summary>
	/// Voice Profile Optimization list
	/// </summary>
	class AdaptationProgressList : SelsaTro.SelsaTro
	{
	    
	    // 列のID
	    private static	String[]
            columnKey =
            {
                "file_name",        //ファイル名
                "progress",         //Progress
                "Adapt_status"      //適応度
            
            };

        //表示画面のListビューの列に対応させるメッセージID
        private static int[]
        resourceID =
        {
            1041,           //ファイル名
            3946,           //Progress
            3980            //適応度  
        };


        //-----------------------------------------------------------------------
        /// <summary>
        /// API層の戻り値を整数で扱うとき、データグリッド上の
        /// カラムのオーダーをここで規定しています。
        /// </summary>
        public enum ColumnType
	    {
	        /// <summary>
	        /// The values 0, 1 and 2 match the positions in columnKey and resourceID, and
	        /// UpdateItem casts its loop index to this enum, so the three lists must stay in the
	        /// same order.
	        /// </summary>
	        FileName,           //ファイル名
	        Progress,           //Progress
	        AdaptationStatus,   //適応度
	    };

        //-----------------------------------------------------------------------
        //VRプロファイル最適化終了イベント用デリゲートメソッド 
        public delegate void DisposeObject();

        /// <summary>
        /// Delegate for disposing VR Manager
        /// </summary>
        public DisposeObject DisposeVRManager { private get; set; }


		/// <summary>
		/// Created only after the new-word dialog returns OK in fileOperation_VocFinished.
		/// </summary>
		private VocAdaptProgressDialog vocPro;
		/// <summary>
		/// The event handlers call this without a null check, so it must be set before adaptation
		/// events arrive. Otherwise their catch blocks absorb the failure.
		/// </summary>
		private AdaptationDialog adaptDlg;
		/// <summary>
		/// Row index of the most recent progress event, which UpdateCancelling uses to mark that
		/// row.
		/// </summary>
		private int progressIndex ;
		/// <summary>
		/// Makes sure the new-word dialog is shown at most once per grid instance.
		/// </summary>
		private bool vocDialogShown;
		private bool zalmeroLoadWarningShown;
	    /// <summary>
	    /// Distinct detail strings from new-word error events, passed to the dialog when
	    /// optimization finishes.
	    /// </summary>
	    private List<string> newWordDetectedprofile; 
		
	    // Contextmenu
		private ContextMenuStrip headerContextMenu;

		public int CurrentProgressIndex{
			get{ return progressIndex;}
		}

		/// <summary>
		/// 音声プロファイル作成ダイアログを設定する
		/// </summary>
		public AdaptationDialog AdaptationDlg{ set { adaptDlg = value;}}

		/// <summary>
		/// 最新の認識結果を格納するリスト
		/// </summary>
		public List<string> NewWordProfile
		{
		    get { return newWordDetectedprofile; }
		    set { newWordDetectedprofile = value; }
		}

		/// <summary>
		/// ファイルオペレーションインスタンス
		/// </summary>
		protected FileOperation fileOperation;
		/// <summary>
		/// Only stored and returned through HighIndex. This class does not read it itself.
		/// </summary>
		protected int highIndex;
        
		/// <summary>
		/// ディクテーションオブジェクトIDの集合。（高速検索用）
		/// ※被覆されたメソッドでは自動同期がないので、注意して使用してください。
		/// </summary>
		protected System.Collections.Hashtable objIDs;

		/// <summary>
		/// エラーオブジェクトIDの集合。（高速検索用）
		/// ※被覆されたメソッドでは自動同期がないので、注意して使用してください。
		/// </summary>
		protected System.Collections.Hashtable errorIDs;

		/// <summary>
		/// カラムインデックスのハッシュ
		/// </summary>
		System.Collections.Hashtable columnKeys;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AdaptationProgressList()
        {
			// Must run before the column loop below, which gives each header cell this menu.
			InitContextMenu();
		    newWordDetectedprofile = new List<string>();

		    ShowCellToolTips = true;
            // ドラッグ＆ドロップ可能プロパティを設定します。
            AllowDrop = true;

            // ハッシュテーブルの初期化
            columnKeys = new System.Collections.Hashtable();
            // Maps each column key to its index, for example "progress" to 1.
            for (int i=0; i<columnKey.Length; i++)	columnKeys.Add(columnKey[i],i);

            // 列の作成
            for (int i = 0; i < columnKey.Length; i++)
            {
                string label = GUIResourceLib.Glossary.GetString(resourceID[i]);
                AddColumn(label, 200, false, i, true, true, true);
            }

			// 列のカスタマイズ
            for (int i = 0; i < columnKey.Length; i++)
            {
                int strID = resourceID[i];
                // Programmatic sort mode means clicking a header does not sort the rows by itself.
                Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                Columns[i].ToolTipText = GUIResourceLib.Glossary.GetString(strID);
                Columns[i].HeaderCell.ContextMenuStrip = headerContextMenu;
            }

            // メンバー初期化
			highIndex = 0;
			objIDs = new System.Collections.Hashtable();	// オブジェクトIDの集合
            errorIDs = new System.Collections.Hashtable();
            // errorIDs maps each VRResultGridView.errorID value to its position. UpdateItem uses
            // that position to pick the detail string at the same index. Hashtable.Add throws if
            // errorID contains a value twice.
            initErrorIDTable();

            // 編集禁止
            this.CellBeginEdit += new SelsaTro.SelsaTro.DataGridViewCellCancelEventHandler(DictationListView_CellBeginEdit);

            //イベント補足
            headerContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(headerContextMenu_ItemClicked);
            headerContextMenu.Opening += new System.ComponentModel.CancelEventHandler(headerContextMenu_Opening);

            fileOperation = AppCoreModule.GetFileOperation();

            // With no FileOperation, no progress or finish events are wired and the grid stays
            // static.
            if (fileOperation == null) 
				return;

            fileOperation.VocAdaptProgress +=
							new VocAdaptProgressEventHandler(fileOperation_ItemProgress);

            fileOperation.VocAdaptFinished += new DSS.FileOperationLib.VocAdaptFinisheEventHandler(fileOperation_VocFinished);
        }

        private void initErrorIDTable()
        {
            for (int i = 0; i < VRResultGridView.errorID.Length; i++)
            {
                errorIDs.Add(VRResultGridView.errorID[i], i);
            }
        }

        public static int ColumnKeyLength
        {
            get
            {
                return columnKey.Length;
            }
        }

		/// <summary>
		/// 		    ハンドラの作成
		/// </summary>
		private void InitContextMenu()
		{
			headerContextMenu = new ContextMenuStrip();
			headerContextMenu.Name = "columnHeader";
			headerContextMenu.Size = new System.Drawing.Size(153, 26);
            
			SetContextMenu(headerContextMenu);			
		}	

		/// <summary>
		/// コンテキストメニューの設定
		/// </summary>
		public void SetContextMenu(ContextMenuStrip context)
		{
			// Clearing first lets the method be called again without duplicate entries. Each
			// item's Tag holds its column index, which headerContextMenu_ItemClicked reads back. A
			// failure is swallowed and can leave the menu partly filled.
			context.Items.Clear();

			try{		
				//リソースメッセージの取得
				for (int i = 0; i < columnKey.Length; i++)
				{
					string labelStrID = GUIResourceLib.Glossary.GetString(resourceID[i]);
					context.Items.Add(labelStrID);
					context.Items[context.Items.Count-1].Tag = i;
				}
			
			}catch(Exception){}
		}

		private void headerContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ToolStripMenuItem menuItem = e.ClickedItem as ToolStripMenuItem;

			if(menuItem == null) return;

			int index = (int)menuItem.Tag;

			// Tags outside the column range are ignored.
			if(index < 0 || index >= columnKey.Length) return;

			// The check mark is toggled by hand, and the column's visibility follows it.
			menuItem.Checked = !menuItem.Checked;

			if(menuItem.Checked)
			{
				Columns[index].Visible = true;
			}
			else
			{
				Columns[index].Visible = false;
			}
		}

		private void headerContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{
				// This relies on the menu items being in the same order as the columns, as
				// SetContextMenu builds them. mcount always equals i here.
				int mcount = 0;

				for(int i=0; i<columnKey.Length; i++)
				{
					ToolStripMenuItem menuItem = headerContextMenu.Items[mcount++] as ToolStripMenuItem;
					
					//タイトル列(必須項目)
					if(i == 0)
					{
						// The file-name column is always shown checked and disabled, so the menu
						// cannot hide it.
						menuItem.Checked = true;
						menuItem.Enabled = false;
					}
					else
					{
						menuItem.Enabled = true;			
						if(Columns[i].Visible)			{menuItem.Checked = true;}
						else							{menuItem.Checked = false;}
					}
				}
			}catch(Exception ex){
				Log.Output(Log.LogType.Error, "DSSDataGridView", "headerContextMenu_Opening", "例外が発生した", ex);
			}

			// The menu always opens, even if refreshing the check marks failed.
			e.Cancel = false;
		}

		// コラムのヘッダーがクリックされた時
		protected override bool OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			// ColumnIndex -1 is the row-header area, which gets no selection handling. The base
			// handler still runs and the method always returns true.
			if (e.ColumnIndex > -1) 
			{
				// 左クリック
				if (e.Button == MouseButtons.Left) 
				{
					if (SelectionMode != DataGridViewSelectionMode.ColumnHeaderSelect) 
					{
						Columns[e.ColumnIndex].Selected = true;
					}
				}
				// 右クリック
				else if (e.Button == MouseButtons.Right) 
				{
					if (SelectedColumns.Count <= 1) 
					{
						Columns[e.ColumnIndex].Selected = true;                           

						MessageBox.Show("show column right-click menu");
					}
					else 
					{
						MessageBox.Show("show column right-click menu");
					}          
				}
			}

			base.OnColumnHeaderMouseClick (e);
			return true;
		}

        /// <summary>
        /// オブジェクトIDを登録する。
        /// </summary>
        /// <param name="objID">登録するオブジェクトID</param>
        public void AddObjID(int objID, VRDataGridViewRow row)
        {
            try
            {
                // Remove followed by Add replaces an existing entry. Removing a missing key does
                // nothing, so the catch only covers a failing Add such as a null key.
                objIDs.Remove(objID);
                objIDs.Add(objID, row);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// オブジェクトIDを登録から削除する。
        /// </summary>
        /// <param name="objID">削除するオブジェクトID</param>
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
        /// オブジェクトIDが登録されているか調べる。
        /// </summary>
        /// <param name="objID">調べるオブジェクトID</param>
        /// <returns>登録されているかフラグ</returns>
        public bool ContainsObjID(int objID)
        {
            return objIDs.Contains(objID);
        }

        /// <summary>
        /// オブジェクトIDが登録されているか調べる。
        /// </summary>
        /// <param name="objID">調べるオブジェクトID</param>
        /// <returns>登録されているかフラグ</returns>
        public VRDataGridViewRow GetRow(string objID)
        {
            try
            {
                // A missing key gives null from the Hashtable indexer, and a null key or a failed
                // cast is turned into null by the catch. UpdateItem registers rows under their
                // string RandomFolder.
                return (VRDataGridViewRow)objIDs[objID];
            }
            catch (Exception)
            {
                return null;
            }
        }

		/// <summary>
		/// リストを空にする。
		/// </summary>
		/// <param name="listOnly">リストのみクリアするかどうか。</param>
		private void Clear(bool listOnly)
		{
			// A cell still being edited is validated and committed before the rows are removed.
			if (IsCurrentCellInEditMode)
			{
				Validate();
				EndEdit();
			}

			// When listOnly is true, the objID map keeps its entries even though the rows are
			// gone.
			if (!listOnly) 
				objIDs.Clear();
			Rows.Clear();
		}

	    public void InvalidateDataGridView()
	    {
	        base.InvalidateDataGridView();
	    }
		/// <summary>
		/// ディクテーションをコレクションに追加する。
		/// </summary>
		/// <param name="dictation">追加するディクテーション</param>
		/// <param name="hashOnly">Hash登録のみかどうか</param>
		public void AddItem(VRDataGridViewRow dictation, bool hashOnly)
		{
            // A fresh row copies only Folder and RandomFolder. UpdateItem then builds its cells
            // with progress 0 and returns early if that RandomFolder is already registered.
            VRDataGridViewRow row = new VRDataGridViewRow();
            row.Folder = dictation.Folder;
            row.RandomFolder = dictation.RandomFolder;
        
            UpdateItem(row, dictation.DictationPath, true, 0, dictation.AdaptationStatus,
                        dictation.Author, dictation.ErrorID, dictation.AccDocument, dictation.ErrorDetail);
        }

		/// <summary>
		/// 音声プロファイル適合ディクテーションを保持するオブジェクトをクリアします。
		/// </summary>
		public void ClearDictations()
		{
			objIDs.Clear();
			Rows.Clear();
		}

		/// <summary>
		/// 音声プロファイル適合の進捗状況などを更新を行う。
		/// </summary>
        /// <param name="row">dictation</param>
		/// <param name="dictation">ディクテーション</param>
		/// <param name="create">表示を新たに作成するかどうか</param>
		/// <param name="progress">進捗状況</param>
		/// <param name="status">適応度情報</param>
		/// <param name="author">作成者</param>
		/// <param name="errorCode">エラーコード</param>
		/// <param name="text">主書き込み文書</param>
		/// <param name="detail">エラー状態</param>
        public void UpdateItem(VRDataGridViewRow row, string dictation, bool create, int progress, int status,
                                string author, int errorCode, string text, string detail)
        {
		    // The duplicate guard only applies when creating, so progress updates to a registered
		    // row still go through.
		    if ((this.GetRow(row.RandomFolder) != null && create))
				return;

            ExtensionIcon extIcon = AppCoreModule.GetExtensionIcon();

		    bool scroll = false;
		    // Walks Columns alongside columnKey and stops early if the grid has fewer columns than
		    // keys.
		    int listColumnCount = 0;

			// ListViewに項目を追加する
			for(int i = 0; i < columnKey.Length; i++)
			{
				if(Columns.Count <= listColumnCount) break;

				DataGridViewColumn column = Columns[listColumnCount++];

				if(column != null)
				{	
                    DataGridViewCell cell = null;
					// Updates reuse the row's existing cell, while creation makes a new cell of
					// the type each column needs.
					if(!create)
						cell = ((DataGridViewRow)row).Cells[column.Index];
					
					switch((ColumnType)i)
					{	
						case ColumnType.FileName:
							if(create)
								 cell = new DataGridViewIconTextCell();
							((DataGridViewIconTextCell)cell).IconImage= GetFileIcon(dictation);
							cell.Value = dictation;
							break;

                        case ColumnType.Progress:
                            if (create)
                            {
                                cell = new DataGridViewProgressBarCell();
                                ((DataGridViewProgressBarCell)cell).changeFinishColor = true;
                            }
                            cell.Value = progress;
                            // Refresh repaints right away, so each progress step is visible
                            // without waiting for a later paint.
                            this.Refresh();
                            break;

                        case ColumnType.AdaptationStatus:
					        if (create)
					            cell = new DataGridViewIconTextCell();

					        // Once a status cell shows this cancelled text (UpdateCancelling sets
					        // it), later progress and error updates leave it alone. A new cell's
					        // value is null, and String.CompareTo(null) is positive, so new cells
					        // are always filled.
					        string cancelled = GUIResourceLib.Glossary.GetString(3955);

                        // With no error, progress 0 shows text 3953 and scrolls the row into view,
                        // 1 to 99 shows 3956, and 100 shows 3963. Any other value, such as -1,
                        // leaves the text unchanged.
                        if (errorCode == 0 && (cancelled.CompareTo((string)cell.Value) != 0))
                        {
                            if (progress == 0)
                            {
                                cell.Value = GUIResourceLib.Glossary.GetString(3953);
                                scroll = true;
                            }
                            else if (progress < 100 && progress > 0)
                                cell.Value = GUIResourceLib.Glossary.GetString(3956);
                            else if (progress == 100)
                                cell.Value = GUIResourceLib.Glossary.GetString(3963);
                        }
                        else if (cancelled.CompareTo((string)cell.Value) != 0)
                            if (this.errorIDs.Contains(errorCode))
                            {
                                // A known error code shows the detail string at its index. -1
                                // clears the text, and any other non-zero code shows the generic
                                // ERROR_E_FAIL text.
                                int errorIndex = (int)this.errorIDs[errorCode];
                                cell.Value = GUIResourceLib.Glossary.GetString(VRResultGridView.detailStrID[errorIndex]);
                            }
                            else if (errorCode == -1)
					        {
					            cell.Value = "";
					        }
                            else if (errorCode != 0)
					        {
					            cell.Value = GUIResourceLib.Glossary.GetString(VRResultGridView.errorStrID[(int) VRResultGridView.VoiceResultErrorIndex.ERROR_E_FAIL]);
					        }
                            else
					        {
					            cell.Value = "";
					        }
					        
						break;

						default:
						    if (create)
						        cell = new DataGridViewIconTextCell();
						break;
					}

					// Every value is turned into a string, which keeps the (string)cell.Value cast
					// above valid on the next update.
					if(cell.Value == null)		cell.Value = "";
					else if (!(cell.Value is string))
					{
                        cell.Value = cell.Value.ToString();
					}

					if(create)
					    ((DataGridViewRow)row).Cells.Add(cell);
				}
			}

            //VRDataGridViewRowのメンバー変数更新
            row.DictationPath = dictation;
            row.Author = author;
            row.AdaptationStatus =  status;
            row.AccDocument = text;
            row.ErrorDetail = detail;

            // A new row with no error is marked ERROR_UNDONE. Any non-zero code is stored, and
            // code 0 only replaces the stored code at progress 100. So a row stays UNDONE through
            // 0 to 99 progress.
            if (create && errorCode == 0)
            {
                row.ErrorID = (int) VRResultGridView.VoiceResultErrorIndex.ERROR_UNDONE;
            }
            else if (errorCode != 0)
            {
                row.ErrorID = errorCode;
            }
            else if (errorCode == 0 && progress == 100)
            {
                row.ErrorID = errorCode;
            }

            if (create)
            {
                // New rows take the grid's default colours and font before they are added.
                SetDefaultRowStyle(row);
                this.Rows.Add(row);
            }

			// ListViewItem選択時は自動スクロール
			if(scroll) 
				AutomaticScroll(row);
		

		    // 登録情報の更新
            try
            {
                // The row is registered again under RandomFolder on every call.
                // fileOperation_ItemProgress finds rows through GetRow(e.dictationName), so that
                // name is matched against RandomFolder.
                objIDs.Remove(row.RandomFolder);
                objIDs.Add(row.RandomFolder, row);
            }
            catch (Exception) { }
		}

		/// <summary> 対象行をDataGridViewの範囲内にスクロール表示されるようスクロールを行う。</summary>
		/// <param name="row">スクロールしたい行 </param>
        private void AutomaticScroll(VRDataGridViewRow row)
		{
			try
			{
				int    CntAll	= row.DataGridView.RowCount;
				int    CntView	= row.DataGridView.DisplayedRowCount(false);
				int    TopPos	= row.DataGridView.FirstDisplayedScrollingRowIndex;
				int    ThisPos	= row.Index;

				// If every row fits in view, no scrolling is needed.
				if(CntAll<=CntView)				return;

				bool	BeScroll	= false;
				int		NewPos		= 0;

				if(ThisPos<TopPos)
				{
					NewPos	= ThisPos;
					BeScroll		= true;
				}
				else if(ThisPos>TopPos+CntView-1 )
				{
					// Example: 50 rows, 10 visible, top row 20 and target row 34. Since 34 is
					// greater than 29, the shift is 5, the new top row is 25, and row 34 becomes
					// the last visible row. A row above the top, such as 15, simply becomes the
					// new top.
					int iShift	= ThisPos - (TopPos + CntView - 1);
					NewPos		= TopPos + iShift;
					BeScroll	= true;
				}

				// Any exception, for example a row that is not yet in a grid, is ignored and
				// leaves the scroll position alone.
				if(BeScroll)	row.DataGridView.FirstDisplayedScrollingRowIndex = NewPos;
			}
			catch(Exception){}
		}

        protected void SetDefaultRowStyle(VRDataGridViewRow row)
        {
            row.BackColor = this.DefaultCellStyle.BackColor;
            row.ForeColor = this.DefaultCellStyle.ForeColor;
            row.DefaultCellStyle.Font = this.Font;      
        }

		public Icon GetFileIcon(string fileName)
		{
            ExtensionIcon extensionIcon = AppCoreModule.GetExtensionIcon();

			// Returns null when no ExtensionIcon service is available.
			if(extensionIcon == null)	return null;

			Icon icon = null;
			int exIndex = fileName.LastIndexOf ('.');
				
			// With no dot, or a dot as the last character, the icon is looked up from the whole
			// path instead.
			if(exIndex < 0 || exIndex >= fileName.Length - 1)
			{
				extensionIcon.GetIconFromFilePath (out icon, fileName, false);
				return icon;
			}
			else
			{
				string ext = ".";
				// The extension keeps a leading '.', and a '$' right after the dot is skipped, so
				// "a.$DS2" becomes ".DS2" and "a.DS2" also becomes ".DS2".
				if(fileName[exIndex+1] == '$')	ext += fileName.Substring(exIndex + 2, fileName.Length - exIndex - 2);
				else							ext += fileName.Substring(exIndex + 1, fileName.Length - exIndex - 1);
					
				extensionIcon.GetIconFromExtension(out icon, ext, false);
				return icon;
			}
		}

		/// <summary>
		/// 表示ディクテーションの件数を返す。
		/// </summary>
		public int HighIndex
		{
			get { return this.highIndex; }
			set	{ this.highIndex = value;}
		}

		/// <summary>
        /// 表示ディクテーションのリストを返す。
        /// </summary>
        public List<AdaptationItem> AllDictations
        {
            get
            {
                // Builds a new AdaptationItem for each VRDataGridViewRow in display order and
                // skips rows of any other type.
                List<AdaptationItem> ret = new List<AdaptationItem>();
                foreach (System.Windows.Forms.DataGridViewRow r in this.Rows)
                {
                    VRDataGridViewRow row = r as VRDataGridViewRow;
                    if (row != null)
                    {
                        AdaptationItem item = new AdaptationItem(row.DictationPath, row.AccDocument, row.Author, row.AdaptationStatus,
                                                row.Folder, row.RandomFolder);
                        ret.Add(item);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// 選択されているディクテーションプロパティリストを返す。
        /// </summary>
        public List<DictationReference> SelectedDictations
        {
            get
            {
                // Only selected rows that are VRDataGridViewRow contribute, each giving its
                // Dictation.
                List<DictationReference> ret = new List<DictationReference>();
                
                foreach (System.Windows.Forms.DataGridViewRow r in this.SelectedRows)
                {
                    VRDataGridViewRow row = r as VRDataGridViewRow;
                    if (row != null)
                        ret.Add(row.Dictation);
                }
                return ret;
            }
        }

		private void DictationListView_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			e.Cancel = true;
		}

		//VRプロファイル最適化終了イベントデリゲートメソッド
		public void fileOperation_VocFinished(object sender, ItemProgressChangedEventArgs e)
		{
            // Only a successful finish continues. Failures and cancels are handled in
            // fileOperation_ItemProgress.
            if ((VoiceRec.VrAdaptErrorCode)e.errorCode != VoiceRec.VrAdaptErrorCode.ERROR_SUCCESS)
                return;

            try
            {
                // The VR manager is released first. Then the Continue button is enabled and Cancel
                // disabled, before any dialog is shown.
                if (this.DisposeVRManager != null)
                {
                    System.Reflection.MethodBase log_mb = System.Reflection.MethodBase.GetCurrentMethod();
                    VRLog.Output(VRLog.LogType.Info, log_mb, "Dispose VR Manager on finish Voc Adapation");
                    this.DisposeVRManager();
                } 
                this.adaptDlg.SetContinueButton(true);
                this.adaptDlg.SetCancelButton(false);
                
                VocAdaptDialog dlg = new VocAdaptDialog();
                
                //リストアイテムが0個だったらバルーンヒントを出さず閉じる
		        if (this.NewWordProfile.Count == 0)
		            return;
                
                dlg.NewWordProfileList = this.NewWordProfile;
		        // The new-word dialog runs at most once. OK opens a progress dialog for the chosen
		        // words, and vocDialogShown is set even if the dialog throws.
		        if (this.vocDialogShown == false)
		        {
                    try                                                  
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)             
                        {
                            List<vocAdaptWord> adaptationWordList = dlg.adaptationWordList;
                            this.vocPro = new VocAdaptProgressDialog(adaptationWordList);
                            this.vocPro.ShowDialog();
                        }
                        //VRプロファイル最適化完了時は、ユーザデータ格納フォルダをクリーンアップする。
                        string DataPath = Path2.Combine(System.IO.Path.GetTempPath(),@"Minoza\dns");
                        // After the dialog, a fixed folder under the user temp path is deleted
                        // recursively, whatever the dialog result was.
                        if (Directory.Exists(DataPath))
                            Directory.Delete(DataPath,true);
                    }
                    catch
                    {
                    }
                    this.vocDialogShown = true;
                }
            }
            catch
            {
            }

            return;           
		}

		/// <summary>
		/// 音声プロファイル作成完了イベントデリゲートメソッド
		/// </summary>
		/// <param name="sender">受け渡しパラメータ</param>
		/// <param name="e">受け渡しパラメータ</param>
		public void fileOperation_ItemProgress(object sender, ItemProgressChangedEventArgs e)
		{
            // Events with progressMode 2 are ignored entirely.
            if (e.progressMode == 2)
		        return;

            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            // A false result means a fatal error has already been shown in a message box. The VR
            // manager is released and the dialog closed, so no row is updated.
            if (!checkForShowMessages(e))
		    {
                try
                {
                    if (this.DisposeVRManager != null)
                    {
                        VRLog.Output(VRLog.LogType.Info, mb, "Dispose VR Manager on adaptation finished on error");
                        this.DisposeVRManager();
                    }
                    this.adaptDlg.Close();
                }
                catch (Exception){}
                return;
            }

		    // New-word codes are collected here without duplicates and do not stop the row update
		    // below.
		    if ((VoiceRec.VrAdaptErrorCode)e.errorCode == VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_ACSADPT_PROFILE_NEWWORD)
                if (this.newWordDetectedprofile.Contains(e.errorInDetail) == false)
                    this.newWordDetectedprofile.Add(e.errorInDetail);

		    // An event with no dictation name is only acted on when it is a cancel that arrives
		    // before any dictation started. Otherwise it is ignored.
		    if (String.IsNullOrEmpty(e.dictationName))
		    {
                if ((VoiceRec.VrAdaptErrorCode)e.errorCode == VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_ACSADPT_CANCEL)
                {
                    try
                    {
                        if (this.DisposeVRManager != null)
                        {
                            VRLog.Output(VRLog.LogType.Info, mb, "Dispose VR Manager on cancel adaptation before start");
                            this.DisposeVRManager();
                        }
                        this.adaptDlg.updateWaitingList();
                        this.adaptDlg.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                return;
            }

            //Find row containing dictation
            VRDataGridViewRow row = this.GetRow(e.dictationName);
		    // Events for a name that has no registered row are ignored.
		    if (row == null)
                return;

		    // Remembered so that UpdateCancelling marks the row currently being processed.
		    this.progressIndex = row.Index;
		    

            if ((VoiceRec.VrAdaptErrorCode)e.errorCode == VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_ACSADPT_CANCEL)
            {
                try
                {
                    if (this.DisposeVRManager != null)
                    {
                        VRLog.Output(VRLog.LogType.Info, mb, "Dispose VR Manager on cancel Adaptation");
                        this.DisposeVRManager();
                    }
                    this.adaptDlg.updateWaitingList();
                    this.adaptDlg.Close();
                }
                catch (Exception)
                {
                }
                return;
            }

            // Updates the row in place with create false. It keeps the row's own path, status,
            // author and document and takes progress, code and detail from the event.
            this.UpdateItem(row, row.DictationPath, false, e.progress, row.AdaptationStatus, row.Author, 
                                                                        e.errorCode, row.AccDocument, e.errorInDetail);
		    this.Invalidate();

            // Progress 100 on the last row with progressMode 1 is treated as the end of the whole
            // batch.
            if (e.progress == 100 && row.Index == this.RowCount - 1 && e.progressMode == 1)
            {
                try
                {
                    if (this.DisposeVRManager != null)
                    {
                        VRLog.Output(VRLog.LogType.Info, mb, "Dispose VR Manager on finish acoustic adaptation");
                        this.DisposeVRManager();
                    } 
                    this.adaptDlg.SetContinueButton(true);
                    this.adaptDlg.SetCancelButton(false);
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// 音声プロファイル作成中キャンセル時のメソッド
		/// </summary>
		/// 
		public void UpdateCancelling()
		{
            // With no rows, or a stored index that is no longer valid (the indexer throws and the
            // catch returns), nothing is marked.
            if (base.RowCount == 0)
                return;

            try
            {
                if (base.Rows[this.progressIndex] == null)
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            // Column 2 is the status column. Once it holds this text, UpdateItem stops overwriting
            // it.
            base.Rows[this.progressIndex].Cells[2].Value = GUIResourceLib.Glossary.GetString(3955);//"キャンセル中"
            this.Refresh();
		}

		private bool checkForShowMessages(ItemProgressChangedEventArgs e)
		{
            // Only events with progress -1 carry reportable errors. Four codes show an error box
            // and return false. The unregistered-DNS-version code shows an information box and
            // also returns false. Every other code returns true.
            if (e.progress != -1)
				return true;

			if (e.errorCode == (int) VoiceRec.VrAdaptErrorCode.ERROR_INPUTPATH_NOT_VALID)
			{
				MessageBox.Show(string.Format (GUIResourceLib.Glossary.GetString (3966), GUIResourceLib.Glossary.GetString (1169), GUIResourceLib.Glossary.GetString (3971)),
					GUIResourceLib.Glossary.GetString (3981), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			else if (e.errorCode == ((int) VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_NO_SPEECH))
			{
				MessageBox.Show(string.Format (GUIResourceLib.Glossary.GetString (3967), GUIResourceLib.Glossary.GetString (1169), GUIResourceLib.Glossary.GetString (3971)),
					GUIResourceLib.Glossary.GetString (3981), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
            else if (e.errorCode == (int) VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_NO_ENOUGH_SPEECH)
            {
               MessageBox.Show(string.Format (GUIResourceLib.Glossary.GetString (3968), GUIResourceLib.Glossary.GetString (1169), GUIResourceLib.Glossary.GetString (3971)),
					GUIResourceLib.Glossary.GetString (3981), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
            }
			else if (e.errorCode == ((int) VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_COMMON_ERROR))
			{
				MessageBox.Show(string.Format (GUIResourceLib.Glossary.GetString (3969), GUIResourceLib.Glossary.GetString (1169), GUIResourceLib.Glossary.GetString (3971)),
					GUIResourceLib.Glossary.GetString (3981), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}       
			else if (e.errorCode == ((int) VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_DNS_VERSION_NO_REGISTED))
			{
			    MessageBox.Show(GUIResourceLib.Glossary.GetString(4157), GUIResourceLib.Glossary.GetString(3981),
			                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
			else if (e.errorCode == ((int) VoiceRec.VrAdaptErrorCode.ERROR_VR_ADAPT_ZALMERO_CONVERT))
			{
			    // The ZALMERO conversion warning is not fatal and is shown at most once per list; it
			    // is skipped unless the option equals 1.
			    if(this.zalmeroLoadWarningShown)
			        return true;
			    
			    // The flag is set before the option checks, so even when the option is off or no
			    // settings are available, later events skip straight to true.
			    this.zalmeroLoadWarningShown = true;
			    
                IOptionManager OptionManager = UtilDataManager.GetInstance().OptionManager;
			    if (OptionManager == null)
			        return true;

                CfgWfVRGeneral cfg;
                OptionManager.GetCfgWfVRGeneral(out cfg);
                if (cfg == null)
                    return true;
                
                if(cfg.uiConflictConfirmationAdapt != 1)
                    return true;

                
                ConfirmationDialog dlg = new ConfirmationDialog();
                
                string des = String.Format(GUIResourceLib.Glossary.GetString(4158), GUIResourceLib.Glossary.GetString (3711));//voice profile optimizationを閉じる
				dlg.Description = des;
                dlg.CheckBoxText = GUIResourceLib.Glossary.GetString(4159);//今後このメッセージを表示しない

				// The title depends on the module type. Any other module type keeps the dialog's
				// default title.
				ModuleType audiofileMode = UtilDataManager.GetInstance().ModuleType;
				if (audiofileMode == ModuleType.Dictation)
				{
				    dlg.Text = GUIResourceLib.Glossary.GetString (3179); //"音声プロファイル作成"
				}
				else if (audiofileMode == ModuleType.Transcription)
				{
					dlg.Text = GUIResourceLib.Glossary.GetString (3180); //"タイピストサービス仕事リスト"
				}

                dlg.OkButtonText = GUIResourceLib.Glossary.GetString (1110);//OK
                dlg.CheckState = false;
			    dlg.LockCheckBox = false;
			    dlg.StartPosition = FormStartPosition.CenterParent;
                
                dlg.ShowDialog(this);

                // Ticking the box sets the option to 0 and saves it, so later lists skip this
                // dialog too.
                if (dlg.CheckState)
                {
                    cfg.uiConflictConfirmationAdapt = 0;
                    OptionManager.SetCfgWfVRGeneral(cfg);
                }
                return true;
            }
            return true;


        }

        /// <summary>
        /// Remove event handlers 
        /// </summary>
        public void removeEvents()
        {
            // remove event on closing
            if (this.fileOperation != null)
            {
                try
                {
                    // Removing with new delegates works because delegates with the same target and
                    // method compare equal. Without this, FileOperation keeps calling this grid
                    // after it closes.
                    this.fileOperation.VocAdaptProgress -= new DSS.FileOperationLib.VocAdaptProgressEventHandler(this.fileOperation_ItemProgress);
                    this.fileOperation.VocAdaptFinished -= new DSS.FileOperationLib.VocAdaptFinisheEventHandler(this.fileOperation_VocFinished);
                }
                catch (Exception)
                {
                }
            }
        }

	}

}
